/*
 * Runs a project from creation to invoice in frmProject with FormSteps. It reaches frmJob, the cut
 * list, frmCutsMaterial and frmMaterialList through the windows' own buttons, then checks the
 * accounting database, the cut log and the PDFs written. The job's invoice PDF is opened by
 * launching explorer.exe; with the stubs/shell folder first on PATH, that launch appends a line to
 * the file named by SHELL_STUBS_LOG, and the test takes the PDF path from that line. The second
 * test checks that an invoice started by a limited user totals the jobs of every user, with PATH,
 * SHELL_STUBS_LOG and Program.CurrentUser restored in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Accounting;
using Accounting.ClassLibrary;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
using LANDAVEL.Tests.Accounting.Inventory;
using LANDAVEL.Tests.Reports;
using Xunit;

namespace LANDAVEL.Tests.Accounting.Projects
{
	/// <summary>
	/// Project maintenance (frmProject, opened directly: frmMain is not compiled): a new project asks for its customer,
	/// then for its first job (frmJob), whose cut is taken from the cut log (a cut recorded by the FD stand-in) on a roll
	/// (frmCutsMaterial), with the vehicle of its title, and whose labor and fixed price are priced; the closed job lets the project go to Invoice; the job's invoice PDF is built by
	/// the report tool's builder and opened through the explorer stand-in; the project's invoice (frmReportInvoice2) is
	/// written; deleting a job frees its cut.
	/// </summary>
	[Collection("WinForms")]
	public class ProjectTests
	{
		[Fact]
		public void NewProject_TakesCustomerAndJobWithItsCut_GoesToInvoice_AndWritesTheInvoices()
		{
			CutLogDb.Fresh("boss");
			// One cut of width 24 and length 60 by user boss, given as key=value pairs; its title
			// later gives the job's vehicle.
			CutLogDb.Record("title=Ford_Focus_SE_2014_[S]_(A1)", "vin=1FAFOCUS", "user=boss", "fdcode=A1", "width=24", "length=60");
			AccountingDb.Insert("insert into Customer (Name, Address, City, State, Zip) values ('Joe''s Garage', '1 Main St', 'Boston', 'MA', '02101')");
			// A roll with 100 in stock, which the cut must reduce.
			int roll = AccountingDb.Insert("insert into MaterialInventory (Name, FactoryPart, LotPart, Length, Width, PriceRoll, PriceFoot, StockLength, Cut) values ('Tint 20%', 'T20-60', 'LOT-1', 100, 60, 200, 2, 100, 0)");

			// A unique log name, so that runs do not read each other's lines.
			string shellLog = Path.Combine(Path.GetTempPath(), "landavel-shell-" + Guid.NewGuid().ToString("N") + ".log");
			string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "stubs", "shell"));
			string path = Environment.GetEnvironmentVariable("PATH");
			// Both old values are kept so they can be restored in finally.
			string previousLog = Environment.GetEnvironmentVariable("SHELL_STUBS_LOG");
			Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + path);
			Environment.SetEnvironmentVariable("SHELL_STUBS_LOG", shellLog);
			try
			{
				Project project = new Project { Created = DateTime.Now, Description = "Focus tint" };
				frmProject form = new frmProject(project);
				DataGridView grid = FormSteps.Field<DataGridView>(form, "dataGridView1");
				// Until the picker opens, Open returns null and Field throws; FormSteps counts a
				// throwing condition as false, so the step simply waits.
				new FormSteps()
					.When(() => FormSteps.Field<ListView>(FormSteps.Open<frmRefCustomerList>(), "listViewItems").Items.Count == 1, () =>
					{
						frmRefCustomerList picker = FormSteps.Open<frmRefCustomerList>();
						FormSteps.Field<ListView>(picker, "listViewItems").Items[0].Selected = true;
						FormSteps.Field<Button>(picker, "buttonSelect").PerformClick();
					})
					.When(() => FormSteps.Open<frmJob>() != null, () => FormSteps.Handler(FormSteps.Open<frmJob>(), "buttonCuts_Click"))
					.When(() => FormSteps.Field<ListView>(FormSteps.Open<frmCutsList>(), "listViewCuts").Items.Count == 1, () =>
					{
						frmCutsList cuts = FormSteps.Open<frmCutsList>();
						// The cut is checked rather than selected before the select handler runs.
						FormSteps.Field<ListView>(cuts, "listViewCuts").Items[0].Checked = true;
						FormSteps.Handler(cuts, "buttonSelect_Click");
					})
					.When(() => FormSteps.Open<frmCutsList>() == null && FormSteps.Field<ListBox>(FormSteps.Open<frmJob>(), "listBoxCuts").Items.Count == 1, () =>
						FormSteps.Handler(FormSteps.Open<frmJob>(), "buttonRolls_Click"))
					.When(() => FormSteps.Open<frmCutsMaterial>() != null, () =>
					{
						FormSteps.Field<ListView>(FormSteps.Open<frmCutsMaterial>(), "listViewCuts").Items[0].Selected = true;
						FormSteps.Handler(FormSteps.Open<frmCutsMaterial>(), "buttonMaterial_Click");
					})
					.When(() => FormSteps.Field<ListView>(FormSteps.Open<frmMaterialList>(), "listViewMaterial").Items.Count == 1, () =>
					{
						FormSteps.Field<ListView>(FormSteps.Open<frmMaterialList>(), "listViewMaterial").Items[0].Selected = true;
						FormSteps.Handler(FormSteps.Open<frmMaterialList>(), "buttonSelect_Click");
					})
					.When(() => FormSteps.Open<frmMaterialList>() == null, () => FormSteps.Field<Button>(FormSteps.Open<frmCutsMaterial>(), "buttonOK").PerformClick())
					.When(() => FormSteps.Open<frmCutsMaterial>() == null, () =>
					{
						frmJob job = FormSteps.Open<frmJob>();
						// Two labor items are added: 100 for side windows and a 250 revenue item
						// limited to a vehicle and film type. Closing the job and pressing OK then
						// returns to the project.
						job.TheJob.LaborType = (int)LaborType.ByCar;
						job.TheJob.Labor.Add(new LaborInfo { Name = "Side windows", Price = 100 });
						job.TheJob.Labor.Add(new LaborInfo { Name = "Tint", VehicleFilter = "Ford Focus", FilmType = "20%", Price = 250, IsRevenue = true });
						FormSteps.Field<CheckBox>(job, "checkBoxClosed").Checked = true;
						FormSteps.Handler(job, "buttonOK_Click");
					})
					.When(() => FormSteps.Open<frmJob>() == null && grid.Rows.Count == 1, () =>
						FormSteps.Field<ToolStripButton>(form, "toolStripButtonInvoice").PerformClick())
					.When(() => project.Status == ProjectStatus.Invoice, () =>
					{
						// The job invoice handler builds the PDF and opens it, which creates the
						// shell log the next step waits for.
						grid.Rows[0].Selected = true;
						FormSteps.Handler(form, "invoiceToolStripMenuItem_Click");
					})
					.When(() => File.Exists(shellLog), () => form.Close())
					.ShowDialog(form);
				// frmProject is not in a using block, so it is disposed here after its dialog
				// ends.
				form.Dispose();

				Assert.Equal("Joe's Garage", AccountingDb.Scalar("select c.Name from Project p inner join ProjectCustomer c on p.CustomerId = c.Id where p.Id = ?", project.Id));
				Assert.Equal(1, Convert.ToInt32(AccountingDb.Scalar("select Status from Job where ProjectId = ?", project.Id)));
				Assert.Equal("Ford_Focus_SE_2014_[S]_(A1)", AccountingDb.Scalar("select jc.Title from JobCuts jc inner join Job j on jc.JobId = j.Id where j.ProjectId = ?", project.Id));
				double material = Convert.ToDouble(AccountingDb.Scalar("select AmountMaterial from Job where ProjectId = ?", project.Id));
				Assert.True(material > 0);
				// The job's amount is 250, the revenue item's price, not 100 + 250.
				Assert.Equal(250.0, Convert.ToDouble(AccountingDb.Scalar("select Amount from Job where ProjectId = ?", project.Id)));
				// the roll chosen for the cut (frmCutsMaterial) gives its material, the vehicle is taken from the cut's title
				Assert.Equal(roll, Convert.ToInt32(AccountingDb.Scalar("select InventoryId from MaterialCuts")));
				// The cut was taken from the roll's stock.
				Assert.True(Convert.ToDouble(AccountingDb.Scalar("select StockLength from MaterialInventory where Id = ?", roll)) < 100);
				Assert.Equal("Focus", AccountingDb.Scalar("select Model from JobVehicle"));
				// with a fixed-price item it is a fixed-price job (the report tool's Job summary takes those)
				Assert.True(Convert.ToBoolean(AccountingDb.Scalar("select IsFixPrice from Job where ProjectId = ?", project.Id)));
				Project stored = new Project { Id = project.Id };
				stored.LoadProject();
				Assert.Equal(250.0, stored.Total);
				int jobId = Convert.ToInt32(AccountingDb.Scalar("select Id from Job where ProjectId = ?", project.Id));
				// The cut log row now carries the job's id.
				Assert.Equal(jobId, Convert.ToInt32(AccountingDb.Scalar(new Cuts(), "select JobID from Cuts")));

				string line = File.ReadAllLines(shellLog).Last();
				// The text after "explorer.exe ", with its quotes trimmed, is the PDF's path.
				string pdf = line.Substring(line.IndexOf("explorer.exe ") + "explorer.exe ".Length).Trim('"');
				Assert.StartsWith("Invoice", Path.GetFileName(pdf));
				Assert.Contains("_" + jobId + "_", Path.GetFileName(pdf));
				string text = ReportRun.PdfText(pdf);
				Assert.Contains("Joe's Garage", text);
				// its vehicle, its cut on the roll, the fixed price and the total
				Assert.Contains("Ford Focus", text);
				Assert.Contains("Tint 20%", text);
				Assert.Contains("Fixed price: 250.00", text);
				File.Delete(pdf);

				frmReportInvoice2 invoice = new frmReportInvoice2 { ReportType = InvoiceReportType.Invoice, TheProject = project };
				// The window writes its PDF when shown; the step closes it once FileName is set.
				new FormSteps().When(() => invoice.FileName.Length > 0, () => invoice.Close()).ShowDialog(invoice);
				Assert.Contains("Side windows", ReportRun.PdfText(invoice.FileName));
				File.Delete(invoice.FileName);
				invoice.Dispose();

				// Deleting the job removes its JobCuts row and sets the cut's JobID back to
				// DBNull.
				Program.AccountingService.DeleteJob(jobId);
				Assert.Equal(0, Convert.ToInt32(AccountingDb.Scalar("select count(*) from JobCuts")));
				Assert.Equal(DBNull.Value, AccountingDb.Scalar(new Cuts(), "select JobID from Cuts"));
			}
			finally
			{
				// Restored even when an assertion fails, so later tests see the usual PATH.
				Environment.SetEnvironmentVariable("PATH", path);
				Environment.SetEnvironmentVariable("SHELL_STUBS_LOG", previousLog);
				File.Delete(shellLog);
			}
		}

		[Fact]
		public void Invoice_ByALimitedUser_TotalsTheJobsOfEveryUser()
		{
			CutLogDb.Fresh("boss");
			int customer = AccountingDb.Insert("insert into ProjectCustomer (Name) values ('Joe''s Garage')");
			int projectId = AccountingDb.Insert("insert into Project (Created, Status, CustomerId, Total, Description) values (?, 0, ?, 0, 'Two cars')", DateTime.Now, customer);
			// Two closed jobs by different users: 100 by cutter and 150 by boss.
			AccountingDb.Execute("insert into Job (ProjectId, Title, Description, Status, Amount, Username) values (?, 'Focus', '', 1, 100, 'cutter')", projectId);
			AccountingDb.Execute("insert into Job (ProjectId, Title, Description, Status, Amount, Username) values (?, 'Civic', '', 1, 150, 'boss')", projectId);
			// The previous user is kept and restored in finally.
			UserInfo boss = Program.CurrentUser;
			Program.CurrentUser = new UserInfo(0, "cutter", "", "Joe") { Role = UserRole.LimitedUser, CanCut = true };
			try
			{
				Project project = new Project { Id = projectId };
				project.LoadProject();
				frmProject form = new frmProject(project);
				// The grid waits for one row because the limited user sees only their own job; the
				// expected project total is 100 + 150 = 250.
				new FormSteps()
					.When(() => FormSteps.Field<DataGridView>(form, "dataGridView1").Rows.Count == 1, () =>
						FormSteps.Field<ToolStripButton>(form, "toolStripButtonInvoice").PerformClick())
					.When(() => project.Status == ProjectStatus.Invoice, () => form.Close())
					.ShowDialog(form);
				form.Dispose();
			}
			finally
			{
				Program.CurrentUser = boss;
			}

			// the limited user sees only the own job, the project's total is of all its jobs
			Assert.Equal(250.0, Convert.ToDouble(AccountingDb.Scalar("select Total from Project where Id = ?", projectId)));
		}
	}
}
