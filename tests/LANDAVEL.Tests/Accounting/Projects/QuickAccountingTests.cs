/*
 * Takes one recorded cut through frmQuickAccounting, from the VIN question to a saved job and its
 * invoice. It then checks the job, material and stock rows, the job link written back to the
 * client cut log, and the PDF passed to explorer.exe. The FormSteps chain answers every
 * LANDAVELMessageBox with No, picks the roll once the cut is loaded, saves, prints the invoice and
 * closes the form when the shell log appears. PATH and SHELL_STUBS_LOG are changed for the run and
 * restored in finally.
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
using LANDAVEL.Tests.Reports;
using Microsoft.Win32;
using Xunit;

namespace LANDAVEL.Tests.Accounting.Projects
{
	/// <summary>
	/// Quick accounting (frmQuickAccounting, opened directly: the program's "quick" start needs frmMain's Program.Main): a cut
	/// recorded by the FD stand-in is offered, the question about other VINs is answered, a roll of the inventory is chosen
	/// for it, the vehicle comes from the cut's title; Save makes a project and its job with the cut and its material
	/// (taken from the roll's stock); the invoice of the job is written as PDF and opened through the explorer stand-in.
	/// </summary>
	[Collection("WinForms")]
	public class QuickAccountingTests
	{
		[Fact]
		public void RecordedCut_IsAccounted_SavedIntoAJob_AndInvoiced()
		{
			CutLogDb.Fresh("boss");
			CutLogDb.Record("title=Ford_Focus_SE_2014_[S]_(A1)", "vin=1FAFOCUS", "user=boss", "fdcode=A1", "width=24", "length=60");
			int roll = AccountingDb.Insert("insert into MaterialInventory (Name, FactoryPart, LotPart, Length, Width, PriceFoot, StockLength) values ('Tint 20%', 'T20', 'LOT-1', 100, 60, 2, 100)");
			Directory.CreateDirectory(LANDAVELAccountingFolders.WtatchUpFullPath);
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\LANDAVELSoftware\TalneVan\DontAsk"))
			{
				// Clearing every QA-prefixed DontAsk value makes the window ask its questions
				// again, and the first step answers them.
				foreach (string name in key.GetValueNames().Where(n => n.StartsWith("QA"))) key.DeleteValue(name);
			}

			// A unique log name in the temp folder, so the file existing shows a launch made
			// during this run.
			string shellLog = Path.Combine(Path.GetTempPath(), "landavel-shell-" + Guid.NewGuid().ToString("N") + ".log");
			string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "stubs", "shell"));
			string path = Environment.GetEnvironmentVariable("PATH");
			string previousLog = Environment.GetEnvironmentVariable("SHELL_STUBS_LOG");
			// With stubs/shell first in PATH, the explorer.exe launched for the invoice resolves
			// there and writes its command line to this log.
			Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + path);
			Environment.SetEnvironmentVariable("SHELL_STUBS_LOG", shellLog);
			try
			{
				frmQuickAccounting form = new frmQuickAccounting();
				// While a message box is open, its No button is clicked. The cut is handled only
				// once no box is open and exactly one cut is offered.
				new FormSteps()
					.When(() => FormSteps.Open<global::IxvoTia.LANDAVELMessageBox>() != null, () =>
						FormSteps.All(FormSteps.Open<global::IxvoTia.LANDAVELMessageBox>()).OfType<Button>().First(b => b.DialogResult == DialogResult.No).PerformClick())
					.When(() => FormSteps.Open<global::IxvoTia.LANDAVELMessageBox>() == null && FormSteps.Field<List<CutInfo>>(form, "availableCuts").Count == 1, () =>
					{
						// The model is expected to come from the cut's title.
						Assert.Equal("Focus", FormSteps.Field<global::Accounting.Controls.VehicleOptions>(form, "vehicleOptions1").textBoxModel.Text);
						ComboBox materials = FormSteps.Field<ComboBox>(form, "comboBoxMaterial");
						materials.SelectedItem = materials.Items.Cast<MaterialInfo>().First(m => m.Id == roll);
						FormSteps.Handler(form, "comboBoxMaterial_SelectionChangeCommitted");
						FormSteps.Handler(form, "btnOK_Click");
					})
					.When(() => FormSteps.Field<JobInfo>(form, "jobInfo").Id > 0, () => FormSteps.Handler(form, "thisJobToolStripMenuItem_Click"))
					.When(() => File.Exists(shellLog), () => form.Close())
					.ShowDialog(form);
				JobInfo job = FormSteps.Field<JobInfo>(form, "jobInfo");
				form.Dispose();

				Assert.Equal("Ford_Focus_SE_2014_[S]_(A1)", AccountingDb.Scalar("select Title from JobCuts where JobId = ?", job.Id));
				Assert.Equal("LOT-1", AccountingDb.Scalar("select m.LotPart from MaterialCuts m inner join JobCuts jc on m.JobCutsId = jc.Id where jc.JobId = ?", job.Id));
				Assert.True(Convert.ToInt32(AccountingDb.Scalar("select ProjectId from Job where Id = ?", job.Id)) > 0);
				// The stock falls from 100 to 95 after the cut of length 60 is saved.
				Assert.Equal(95.0, Convert.ToDouble(AccountingDb.Scalar("select StockLength from MaterialInventory where Id = ?", roll)), 1);
				// Saving writes the job's Id back into the JobID column of the client cut log's
				// Cuts row.
				Assert.Equal(job.Id, Convert.ToInt32(AccountingDb.Scalar(new global::Accounting.ClassLibrary.Cuts(), "select JobID from Cuts")));

				string line = File.ReadAllLines(shellLog).Last();
				// The PDF path is whatever follows explorer.exe on the last log line, with its
				// surrounding quotes trimmed.
				string pdf = line.Substring(line.IndexOf("explorer.exe ") + "explorer.exe ".Length).Trim('"');
				Assert.Contains("Focus", ReportRun.PdfText(pdf));
				File.Delete(pdf);
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
				Environment.SetEnvironmentVariable("SHELL_STUBS_LOG", previousLog);
				File.Delete(shellLog);
			}
		}
	}
}
