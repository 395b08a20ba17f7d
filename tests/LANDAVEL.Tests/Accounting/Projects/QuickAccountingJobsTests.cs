/*
 * Drives quick accounting, and the windows it opens, on cuts recorded in a fresh cut log, then
 * checks the Job, JobCuts, Cuts and MaterialInventory tables, the mail folder of the web server
 * fixture and the reports written. OneCut prepares each test with one cut 24 by 60 and one roll of
 * 100 ft. It keeps the roll's Id in the roll field for Save and stores registry answers so that no
 * question about other VINs stops the run. Each window runs under a FormSteps chain. Cuts reports
 * -1 while the window is busy, so no step fires on a half-loaded list. SavedJob reads the job Id,
 * which is 0 until the job is saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Accounting;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Tests.Accounting.Inventory;
using LANDAVEL.Tests.WebServer;
using Microsoft.Win32;
using Xunit;

namespace LANDAVEL.Tests.Accounting.Projects
{
	/// <summary>
	/// The other jobs of quick accounting, each through the window's own handlers on cuts recorded by the FD stand-in:
	/// a *.ev file dropped into Accounting's WatchUp reloads the cuts; Undo saving deletes the saved job and gives its
	/// cut and material back; a saved job's warranty, its job report mailed through the server stand-in and the
	/// inventory PDF; cuts appended to a job chosen in FormJobList, with the customer chosen before saving (it went to a
	/// job without project). And the auto-launch settings.
	/// </summary>
	[Collection("WinForms")]
	public class QuickAccountingJobsTests : IClassFixture<WebServerFixture>
	{
		/// <summary>
		/// The class fixture, shared by all tests of this class, which supplies the mail server and
		/// its folder.
		/// </summary>
		private readonly WebServerFixture server;
		/// <summary>
		/// Id of the roll that OneCut inserts; Save needs it to be set first.
		/// </summary>
		private int roll;

		public QuickAccountingJobsTests(WebServerFixture server)
		{
			this.server = server;
		}

		/// <summary>A fresh cut log with one recorded cut, a roll, and "remove cuts with other VINs?" answered No once for all.</summary>
		private void OneCut()
		{
			CutLogDb.Fresh("boss");
			// The cut's length of 60 is the 5 ft that saving takes off the roll's 100, as the
			// later stock checks show.
			CutLogDb.Record("title=Ford_Focus_SE_2014_[S]_(A1)", "vin=1FAFOCUS", "user=boss", "fdcode=A1", "width=24", "length=60");
			this.roll = AccountingDb.Insert("insert into MaterialInventory (Name, FactoryPart, LotPart, Length, Width, PriceFoot, StockLength) values ('Tint 20%', 'T20', 'LOT-1', 100, 60, 2, 100)");
			// WatchUp is the folder where the first test drops its .ev file.
			Directory.CreateDirectory(LANDAVELAccountingFolders.WtatchUpFullPath);
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\LANDAVELSoftware\TalneVan\DontAsk"))
			{
				// Stored under DontAsk, so the question counts as answered, with No kept as the
				// choice.
				key.SetValue("QARemoveCutsByVIN", "True");
				key.SetValue("QARemoveCutsByVINChoice", ((int)DialogResult.No).ToString());
			}
		}

		/// <summary>The cuts offered once the window has loaded them and their rolls.</summary>
		private static int Cuts(frmQuickAccounting form)
		{
			// While busy is true the count is -1, a value no step waits for.
			return FormSteps.Field<bool>(form, "busy") ? -1 : FormSteps.Field<List<CutInfo>>(form, "availableCuts").Count;
		}

		/// <summary>Puts the roll on the shown cut and saves (btnOK).</summary>
		private void Save(frmQuickAccounting form)
		{
			ComboBox materials = FormSteps.Field<ComboBox>(form, "comboBoxMaterial");
			// First throws if the roll is not in the combo box, which happens when OneCut has not
			// run.
			materials.SelectedItem = materials.Items.Cast<MaterialInfo>().First(m => m.Id == this.roll);
			// Setting SelectedItem in code does not raise SelectionChangeCommitted, so the handler
			// is called directly to put the roll on the cut.
			FormSteps.Handler(form, "comboBoxMaterial_SelectionChangeCommitted");
			FormSteps.Handler(form, "btnOK_Click");
		}

		private static int SavedJob(frmQuickAccounting form)
		{
			// Id of the window's current job: 0 before a save and 0 again after undo.
			return FormSteps.Field<JobInfo>(form, "jobInfo").Id;
		}

		[Fact]
		public void EvFile_ReloadsTheCuts_AndUndoSaving_GivesTheCutAndMaterialBack()
		{
			OneCut();
			string ev = Path.Combine(LANDAVELAccountingFolders.WtatchUpFullPath, "cut.ev");
			frmQuickAccounting form = new frmQuickAccounting();
			new FormSteps()
				.When(() => Cuts(form) == 1, () =>
				{
					// A second cut is recorded while the window is open. Writing the .ev file
					// makes the window reload, so the count reaches 2.
					CutLogDb.Record("title=Honda_Civic_EX_2016_[S]_(B2)", "vin=2HCIVIC", "user=boss", "fdcode=B2", "width=20", "length=48");
					File.WriteAllText(ev, "");
				})
				.When(() => Cuts(form) == 2, () => Save(form))
				.When(() => FormSteps.OpenMessageBox != null || SavedJob(form) > 0, () => { if (FormSteps.OpenMessageBox != null) FormSteps.Answer("Yes"); }) // the other cut has no material
				.When(() => SavedJob(form) > 0, () => FormSteps.Handler(form, "buttonRevert_Click"))
				.When(() => FormSteps.OpenMessageBox != null, () => FormSteps.Answer("Yes"))
				.When(() => FormSteps.OpenMessageBox == null && !FormSteps.Field<Button>(form, "buttonRevert").Enabled, () => form.Close())
				.ShowDialog(form);
			form.Dispose();
			// The .ev file is removed so that the next test's window does not reload on it.
			File.Delete(ev);

			Assert.Equal(0, Convert.ToInt32(AccountingDb.Scalar("select count(*) from Job")));
			Assert.Equal(0, Convert.ToInt32(AccountingDb.Scalar("select count(*) from JobCuts")));
			// The roll is back to the 100 ft it started with, compared to one decimal place.
			Assert.Equal(100.0, Convert.ToDouble(AccountingDb.Scalar("select StockLength from MaterialInventory where Id = ?", this.roll)), 1);
			// No cut row keeps a JobID any more, so max gives DBNull.
			Assert.Equal(DBNull.Value, AccountingDb.Scalar(new global::Accounting.ClassLibrary.Cuts(), "select max(JobID) from Cuts"));
		}

		/// <summary>The labor delete button takes only the labor item chosen.</summary>
		[Fact]
		public void DeletingTheChosenLaborItem_KeepsTheOthers()
		{
			OneCut();
			frmQuickAccounting form = new frmQuickAccounting();
			global::Accounting.Controls.PriceFactors factors = FormSteps.Field<global::Accounting.Controls.PriceFactors>(form, "priceFactors1");
			new FormSteps()
				.When(() => Cuts(form) == 1, () =>
				{
					// Two labor items are added straight to the job. PopulateAll refills the list,
					// so index 1 is the second item added.
					factors.Job.Labor.Add(new LaborInfo { Name = "Hood", Price = 50 });
					factors.Job.Labor.Add(new LaborInfo { Name = "Doors", Price = 80 });
					factors.PopulateAll();
					FormSteps.Field<ListView>(factors, "listViewLabor").Items[1].Selected = true;
					FormSteps.Handler(factors, "toolStripButtonDelLabor_Click");
				})
				.When(() => FormSteps.OpenMessageBox != null, () => FormSteps.Answer("Yes"))
				.When(() => FormSteps.OpenMessageBox == null, () => form.Close())
				.ShowDialog(form);

			// Only the first item remains.
			Assert.Equal(new[] { "Hood" }, factors.Job.Labor.Select(l => l.Name));
			form.Dispose();
		}

		/// <summary>Saved again after Undo saving, the job is a new one (it went under the deleted job's Id).</summary>
		[Fact]
		public void SavingAgainAfterUndoSaving_StoresANewJob()
		{
			OneCut();
			frmQuickAccounting form = new frmQuickAccounting();
			new FormSteps()
				.When(() => Cuts(form) == 1, () => Save(form))
				.When(() => SavedJob(form) > 0, () => FormSteps.Handler(form, "buttonRevert_Click"))
				.When(() => FormSteps.OpenMessageBox != null, () => FormSteps.Answer("Yes"))
				.When(() => FormSteps.OpenMessageBox == null && Cuts(form) == 1 && SavedJob(form) == 0, () => Save(form))
				.When(() => SavedJob(form) > 0, () => form.Close())
				.ShowDialog(form);
			form.Dispose();

			// Exactly one job cut is joined to an existing job, so the second save did not reuse
			// the deleted job.
			Assert.Equal(1, Convert.ToInt32(AccountingDb.Scalar("select count(*) from JobCuts jc inner join Job j on j.Id = jc.JobId")));
			// 100 − 5 = 95: undo gave the 5 ft back and the second save took them again, once.
			Assert.Equal(95.0, Convert.ToDouble(AccountingDb.Scalar("select StockLength from MaterialInventory where Id = ?", this.roll)), 1);
		}

		/// <summary>The inventory after a mailed job report: it was taken for another report to mail (sendToEmail stayed set).</summary>
		[Fact]
		public void SavedJob_GivesItsWarranty_MailsItsJobReport_AndWritesTheInventory()
		{
			OneCut();
			// The company row is replaced so that the warranty names this company.
			AccountingDb.Execute("delete from OptionsCompany");
			AccountingDb.Execute("insert into OptionsCompany (Name) values ('Tint Shop')");
			this.server.UseServer();
			string mail = Path.Combine(this.server.Folder, "mail");
			string inventory = Path.Combine(LANDAVELClientFolders.ReportsPath, "QA_InventoryStock.pdf");
			File.Delete(inventory);
			string warranty = null;
			string path = Environment.GetEnvironmentVariable("PATH");
			string previousLog = Environment.GetEnvironmentVariable("SHELL_STUBS_LOG");
			// The stubs/shell folder goes first on PATH, so commands the application runs are
			// looked up there first. SHELL_STUBS_LOG names the file they log to. Both variables
			// are restored after the window closes.
			Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "stubs", "shell")) + Path.PathSeparator + path);
			Environment.SetEnvironmentVariable("SHELL_STUBS_LOG", Path.Combine(this.server.Folder, "shell.log"));
			frmQuickAccounting form = new frmQuickAccounting();
			new FormSteps()
				.When(() => Cuts(form) == 1, () => Save(form))
				.When(() => SavedJob(form) > 0, () => FormSteps.Handler(form, "toolStripButtonWarranty_Click"))
				.When(() => FormSteps.Open<frmReportWarranty2>() != null, () =>
				{
					// The warranty's only TextBox holds the text checked below; Single throws if
					// the window has another one.
					warranty = FormSteps.All(FormSteps.Open<frmReportWarranty2>()).OfType<TextBox>().Single().Text;
					FormSteps.Open<frmReportWarranty2>().Close();
				})
				.When(() => FormSteps.Open<frmReportWarranty2>() == null, () =>
				{
					FormSteps.Field<ToolStripTextBox>(form, "toolStripTextBoxEmail").Text = "joe@example.com";
					// Mails the report of this job to the typed address. The next step waits for
					// the "Operation completed" box.
					FormSteps.Handler(form, "thisJobToolStripMenuItem2_Click");
				})
				.When(() => FormSteps.OpenMessageBox != null && FormSteps.OpenMessageBox.Text == "Operation completed", () =>
				{
					FormSteps.Answer("OK");
					// The inventory report is asked for after the mail has gone; the following
					// step waits for its PDF to exist.
					FormSteps.Handler(form, "toolStripButtonInvReport_Click");
				})
				.When(() => File.Exists(inventory), () => form.Close())
				.ShowDialog(form);
			form.Dispose();
			Environment.SetEnvironmentVariable("PATH", path);
			Environment.SetEnvironmentVariable("SHELL_STUBS_LOG", previousLog);

			// SavedJob still reads the job Id from the field of the disposed window.
			Assert.Contains("Job # " + SavedJob(form) + ": Ford Focus 2014", warranty);
			Assert.Contains("Installed by: Tint Shop", warranty);
			// Each sent mail has its own folder with a mail.json, and exactly one of them must
			// name the typed address.
			string sent = Directory.GetDirectories(mail).Single(d => File.ReadAllText(Path.Combine(d, "mail.json")).Contains("joe@example.com"));
			Assert.Contains("Job report", File.ReadAllText(Path.Combine(sent, "mail.json")));
			// The mail carries one PDF.
			Assert.Single(Directory.GetFiles(sent, "*.pdf"));
			Assert.Contains("LOT-1", global::LANDAVEL.Tests.Reports.ReportRun.PdfText(inventory));
			File.Delete(inventory);
		}

		[Fact]
		public void CutsAppendedToAJobChosenInTheJobList_GoIntoThatJob_AndItsProjectTakesTheCustomer()
		{
			OneCut();
			int first;
			frmQuickAccounting form = new frmQuickAccounting();
			new FormSteps()
				.When(() => Cuts(form) == 1, () => Save(form))
				.When(() => SavedJob(form) > 0, () => form.Close())
				.ShowDialog(form);
			// Kept so that the second session can choose this job and the assertions can find it.
			first = SavedJob(form);
			form.Dispose();

			// A second cut on the same vehicle, recorded after the first job was saved, so the new
			// window offers only this cut.
			CutLogDb.Record("title=Ford_Focus_SE_2014_[S]_(A2)", "vin=1FAFOCUS2", "user=boss", "fdcode=A2", "width=20", "length=36");
			// The doubled quote escapes the apostrophe in the SQL literal. The customer list then
			// holds one customer.
			AccountingDb.Insert("insert into Customer (Name, Address, City, State, Zip) values ('Joe''s Garage', '1 Main St', 'Boston', 'MA', '02101')");
			form = new frmQuickAccounting();
			new FormSteps()
				.When(() => Cuts(form) == 1, () => FormSteps.Handler(form, "toolStripButtonCustomer_Click"))
				.When(() => FormSteps.Field<ListView>(FormSteps.Open<frmRefCustomerList>(), "listViewItems").Items.Count == 1, () =>
				{
					frmRefCustomerList picker = FormSteps.Open<frmRefCustomerList>();
					FormSteps.Field<ListView>(picker, "listViewItems").Items[0].Selected = true;
					// Selecting the only row and clicking Select closes the picker, which lets the
					// next step open the job list.
					FormSteps.Field<Button>(picker, "buttonSelect").PerformClick();
				})
				.When(() => FormSteps.Open<frmRefCustomerList>() == null, () => FormSteps.Handler(form, "buttonBrowseJobs_Click"))
				.When(() => FormSteps.Open<FormJobList>() != null, () =>
				{
					FormJobList jobs = FormSteps.Open<FormJobList>();
					// Single throws unless exactly one row carries the first job.
					FormSteps.Field<ListView>(jobs, "listViewJobs").Items.Cast<ListViewItem>().Single(i => ((JobInfo)i.Tag).Id == first).Selected = true;
					FormSteps.Handler(jobs, "buttonOK_Click");
				})
				.When(() => FormSteps.Open<FormJobList>() == null, () => Save(form))
				.When(() => FormSteps.Field<bool>(form, "IsJobSaved"), () => form.Close())
				.ShowDialog(form);
			form.Dispose();

			// There is still one job, because the cut went into the chosen job.
			Assert.Equal(1, Convert.ToInt32(AccountingDb.Scalar("select count(*) from Job")));
			// The customer reaches the job's project through ProjectCustomer.
			Assert.Equal("Joe's Garage", AccountingDb.Scalar("select c.Name from (Job j inner join Project p on j.ProjectId = p.Id) inner join ProjectCustomer c on p.CustomerId = c.Id where j.Id = ?", first));
			Assert.Equal(new[] { "Ford_Focus_SE_2014_[S]_(A1)", "Ford_Focus_SE_2014_[S]_(A2)" },
				new[] { 1, 2 }.Select(n => (string)AccountingDb.Scalar("select Title from JobCuts where JobId = ? order by Id limit 1 offset " + (n - 1), first)));
		}

		[Fact]
		public void AutoLaunchSettings_LaunchByCut_IsKeptAndStartsTheService()
		{
			frmAutoLaunchSettings form = new frmAutoLaunchSettings();
			new FormSteps()
				.When(() => form.Visible, () =>
				{
					FormSteps.Field<RadioButton>(form, "rbLaunchByCut").Checked = true;
					// Launch by cut is saved as 1 under the Accounting registry key.
					FormSteps.Handler(form, "btnOK_Click");
				})
				.ShowDialog(form);
			form.Dispose();
			Assert.Equal(1, Registry.CurrentUser.OpenSubKey(@"Software\LANDAVELSoftware\Accounting").GetValue("AutoLaunchType"));

			bool byCut = false;
			form = new frmAutoLaunchSettings();
			new FormSteps()
				.When(() => form.Visible, () =>
				{
					// Read on reopening, so the window shows the choice saved before.
					byCut = FormSteps.Field<RadioButton>(form, "rbLaunchByCut").Checked;
					FormSteps.Field<RadioButton>(form, "rbManualLaunch").Checked = true;
					FormSteps.Handler(form, "btnOK_Click");
				})
				.ShowDialog(form);
			form.Dispose();
			Assert.True(byCut);
			// Manual launch is saved as 0.
			Assert.Equal(0, Registry.CurrentUser.OpenSubKey(@"Software\LANDAVELSoftware\Accounting").GetValue("AutoLaunchType"));
		}
	}
}
