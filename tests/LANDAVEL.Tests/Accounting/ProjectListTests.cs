/*
 * Tests Project's own load, insert, update and delete against the accounting database without
 * opening a window. AddJob, which other tests also use, builds a job with one row in each of its
 * child tables and a cut in the cut log linked to it. Deleting a project can then be checked table
 * by table with Count.
 */
using System;
using System.Linq;
using Accounting.ClassLibrary;
using Xunit;

namespace LANDAVEL.Tests.Accounting
{
	/// <summary>
	/// The project list of the main window (A2): the projects it shows, a project's details, delete. Deleting a
	/// project takes its jobs with everything they hold, in one transaction, and frees their cuts in the cut log.
	/// </summary>
	[Collection("WinForms")]
	public class ProjectListTests
	{
		/// <summary>A job with a vehicle, a cut (in the cut log as taken into the job) and its material, labor and a fixed price.</summary>
		internal static int AddJob(int projectId, string thumbnail)
		{
			// The job's material cut points to InventoryId 0. The Cuts row goes to the cut log,
			// through the Cuts overload, with the job's id in JobID.
			int jobId = AccountingDb.Insert("insert into Job (ProjectId, Title, Status, Username) values (?, 'Ford Focus', 0, 'boss')", projectId);
			AccountingDb.Execute("insert into JobVehicle (JobId, Make, Model, [Year]) values (?, 'Ford', 'Focus', 2014)", jobId);
			int jobCutsId = AccountingDb.Insert("insert into JobCuts (JobId, Title, Width, Length, ThumbnailFile) values (?, 'Ford_Focus', 24, 60, ?)", jobId, thumbnail);
			AccountingDb.Execute("insert into MaterialCuts (JobCutsId, InventoryId, Length, Price) values (?, 0, 5, 10)", jobCutsId);
			AccountingDb.Execute("insert into JobLabor (JobId, Name, Price) values (?, 'Side windows', 100)", jobId);
			AccountingDb.Execute("insert into JobFixPrice (JobId, LaborName, FilmType, Price) values (?, 'Side windows', '20%', 80)", jobId);
			AccountingDb.Execute(new Cuts(), "insert into Cuts (Title, ThumbnailFile, JobID) values ('Ford_Focus', ?, ?)", thumbnail, jobId);
			return jobId;
		}

		private static int Count(string table)
		{
			// The table name is joined into the SQL, so only the fixed names below are passed.
			return Convert.ToInt32(AccountingDb.Scalar("select count(*) from " + table));
		}

		[Fact]
		public void ProjectList_ShowsTheProjects_AndOneProjectsDetails()
		{
			AccountingDb.Fresh();
			Project project = new Project { Description = "Ford Focus tint", Created = new DateTime(2024, 3, 1, 10, 0, 0) };
			int first = project.InsertProject();
			project = new Project { Description = "Fleet", Status = ProjectStatus.Closed, Total = 350.5 };
			int second = project.InsertProject();

			var projects = new Project().LoadProjects().Cast<Project>().ToList();
			// Projects load in insertion order, first then second.
			Assert.Equal(new[] { first, second }, projects.Select(p => p.Id));
			Assert.Equal("Closed", projects[1].StatusName);
			Assert.Equal(new DateTime(2024, 3, 1, 10, 0, 0), projects[0].Created);

			Project details = new Project { Id = second };
			details.LoadProject();
			Assert.Equal("Fleet", details.Description);
			Assert.Equal(350.5, details.Total);
			// The status change is written by UpdateProject and read back through a new object.
			details.Status = ProjectStatus.Invoice;
			details.UpdateProject();
			details = new Project { Id = second };
			details.LoadProject();
			Assert.Equal(ProjectStatus.Invoice, details.Status);
		}

		[Fact]
		public void DeleteProject_DeletesItsJobs_AndFreesTheirCuts()
		{
			AccountingDb.Fresh();
			AccountingDb.FreshCutlog();
			int customerId = AccountingDb.Insert("insert into ProjectCustomer (Name) values ('Joe')");
			int projectId = AccountingDb.Insert("insert into Project (Created, Status, CustomerId, Description) values (?, 0, ?, 'two cars')", DateTime.Now, customerId);
			// Two jobs go on the project to delete and one on another project, whose rows must all
			// survive.
			AddJob(projectId, "cut1.jpg");
			AddJob(projectId, "cut2.jpg");
			int otherProject = AccountingDb.Insert("insert into Project (Created, Status, Description) values (?, 0, 'other')", DateTime.Now);
			int otherJob = AddJob(otherProject, "cut3.jpg");

			Project project = new Project { Id = projectId };
			project.LoadProject();
			project.DeleteProject();

			Assert.Equal(new[] { otherProject }, new Project().LoadProjects().Cast<Project>().Select(p => p.Id));
			foreach (string table in new[] { "Job", "JobVehicle", "JobCuts", "MaterialCuts", "JobLabor", "JobFixPrice" })
			{
				// One row is left in each table: the other project's job.
				Assert.Equal(1, Count(table));
			}
			// The project's customer is deleted with it.
			Assert.Equal(0, Count("ProjectCustomer"));
			// The two deleted jobs' cuts stay in the cut log with JobID set to null, while cut3
			// keeps its job.
			Assert.Equal(2, Convert.ToInt32(AccountingDb.Scalar(new Cuts(), "select count(*) from Cuts where JobID is null")));
			Assert.Equal(otherJob, Convert.ToInt32(AccountingDb.Scalar(new Cuts(), "select JobID from Cuts where ThumbnailFile = 'cut3.jpg'")));
		}
	}
}
