using System.Linq;
using System.Windows.Forms;
using Accounting;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Tests.Accounting.Inventory;
using Xunit;

namespace LANDAVEL.Tests.Accounting
{
	/// <summary>
	/// Select cuts for a job (J12, frmCutsList) from the client cut log, with cuts recorded by the FD stand-in:
	/// the list with thumbnails, the job-free filter, ticking a cut ticks its compatible cuts (same VIN), Select
	/// hands them to the job with its title and VIN; a closed job cannot take cuts.
	/// </summary>
	[Collection("WinForms")]
	public class CutsListTests
	{
		[Fact]
		public void CutsList_SelectsCompatibleCuts_IntoTheJob()
		{
			CutLogDb.Fresh("boss");
			CutLogDb.Record("title=Ford_Focus_SE_2014_[S]_(A1)", "vin=1FAFOCUS", "user=boss", "fdcode=A1");
			CutLogDb.Record("title=Ford_Focus_SE_2014_[S]_(A2)", "vin=1FAFOCUS", "user=boss", "fdcode=A2");
			CutLogDb.Record("title=Honda_Civic_LX_2016_[S]_(A1)", "vin=2HGCIVIC", "user=boss", "fdcode=A1");
			CutLogDb.Record("title=Honda_Civic_LX_2016_[S]_(A2)", "vin=2HGCIVIC", "user=boss", "fdcode=A2");
			// Civic A2 is given to job 7, so the job-free list shows 3 of the 4 cuts.
			AccountingDb.Execute(new global::Accounting.ClassLibrary.Cuts(), "update Cuts set JobID = 7 where FDCode = 'A2' and VIN = '2HGCIVIC'");

			JobInfo job = new JobInfo { Status = LANDAVELJobStatus.New };
			using (frmCutsList frm = new frmCutsList { TheJob = job })
			{
				frm.Show();
				CutLogDb.Pump();
				ListView list = CutLogDb.Field<ListView>(frm, "listViewCuts");
				Assert.Equal(3, list.Items.Count);
				CutLogDb.Field<CheckBox>(frm, "checkBoxJobFree").Checked = false;
				CutLogDb.Pump();
				// All four cuts show, each with its thumbnail image.
				Assert.Equal(4, list.Items.Count);
				Assert.Equal(4, list.SmallImageList.Images.Count);
				CutLogDb.Field<CheckBox>(frm, "checkBoxJobFree").Checked = true;
				CutLogDb.Pump();
				Assert.Equal(3, list.Items.Count);

				// Ticking one Focus cut also ticks the other cut of the same VIN.
				list.Items.Cast<ListViewItem>().First(i => i.SubItems[3].Text == "1FAFOCUS").Checked = true;
				Assert.Equal(new[] { "1FAFOCUS", "1FAFOCUS" }, list.CheckedItems.Cast<ListViewItem>().Select(i => i.SubItems[3].Text));

				CutLogDb.Call(frm, "buttonSelect_Click", null, null);
				Assert.Equal(DialogResult.OK, frm.DialogResult);
			}
			Assert.Equal(2, job.Cuts.Count);
			Assert.All(job.Cuts, c => Assert.Equal("1FAFOCUS", c.VIN));
			Assert.Equal("1FAFOCUS", job.Vehicle.Vin);
			// The job takes its title and vehicle VIN from the selected cuts.
			Assert.StartsWith("Ford_Focus_SE_2014", job.Title);

			using (frmCutsList frm = new frmCutsList { TheJob = new JobInfo { Status = LANDAVELJobStatus.Close } })
			{
				frm.Show();
				CutLogDb.Pump();
				// A closed job offers no Select.
				Assert.False(CutLogDb.Field<Button>(frm, "buttonSelect").Visible);
			}
		}

		/// <summary>A cut of another VIN is refused with a message, and stays out of the job (Mono's ListView ticked it all the same).</summary>
		[Fact]
		public void CutsList_RefusesACutOfAnotherVin()
		{
			CutLogDb.Fresh("boss");
			CutLogDb.Record("title=Toyota_Camry_LE_2015_[S]_(A1)", "vin=4TCAMRY", "user=boss", "fdcode=A1");
			CutLogDb.Record("title=Honda_Civic_LX_2016_[S]_(A1)", "vin=2HGCIVIC", "user=boss", "fdcode=A1");
			JobInfo job = new JobInfo { Status = LANDAVELJobStatus.New };
			// Not in a using block; it is shown modally by FormSteps and disposed after that
			// returns.
			frmCutsList frm = new frmCutsList { TheJob = job };
			ListView list = CutLogDb.Field<ListView>(frm, "listViewCuts");
			// Tick the Camry cut, then the Civic one; answer the refusal with OK; press Select
			// once only one cut is still ticked.
			new FormSteps()
				.When(() => list.Items.Count == 2, () => list.Items.Cast<ListViewItem>().First(i => i.SubItems[3].Text == "4TCAMRY").Checked = true)
				.When(() => list.CheckedItems.Count == 1, () => list.Items.Cast<ListViewItem>().First(i => i.SubItems[3].Text == "2HGCIVIC").Checked = true)
				.When(() => FormSteps.OpenMessageBox != null, () => FormSteps.Answer("OK"))
				.When(() => FormSteps.OpenMessageBox == null && list.CheckedItems.Count == 1, () => CutLogDb.Call(frm, "buttonSelect_Click", null, null))
				.ShowDialog(frm);
			frm.Dispose();
			// Only the first VIN's cut reaches the job.
			Assert.Equal("4TCAMRY", job.Cuts.Single().VIN);
		}
	}
}
