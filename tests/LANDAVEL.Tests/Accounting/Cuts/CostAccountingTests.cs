using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Accounting;
using UglyToad.PdfPig;
using Xunit;

namespace LANDAVEL.Tests.Accounting
{
	/// <summary>
	/// The cost accounting calculator (frmCostAccounting) through its own buttons: materials from
	/// the price list (frmRefMaterialListMS), a car and its three cuts recorded by the FD stand-in (frmCarCutsList),
	/// the CostItem figures, the report (frmReportCostAccounting2, a PDF by the report viewer stand-in), save and load.
	/// The dialogs it opens are answered by a timer, as a user would.
	/// </summary>
	[Collection("WinForms")]
	public class CostAccountingTests
	{
		/// <summary>Runs answer on the first open window of type T, once, while a dialog is up.</summary>
		private static Timer WhenShown<T>(Action<T> answer) where T : Form
		{
			// Polls every 300 ms from inside the modal loop of the dialog that the button click
			// opens.
			Timer timer = new Timer { Interval = 300 };
			timer.Tick += (s, e) =>
			{
				T frm = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (frm == null) return;
				// Stopped before answering so the answer runs only once, even if the dialog stays
				// open for a while.
				timer.Stop();
				// Lets the dialog's own timer fill its lists before the answer reads them.
				CutLogDb.Pump(300);
				answer(frm);
			};
			timer.Start();
			return timer;
		}

		/// <summary>
		/// The texts of every column of one row, the first column included.
		/// </summary>
		private static string[] Row(ListView list, int index)
		{
			return list.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
		}

		[Fact]
		public void CostAccounting_CostsACar_ReportsIt_AndSavesAndLoadsIt()
		{
			CutLogDb.Fresh("boss");
			// Four materials, of which only the three factory parts starting with C get ticked
			// below.
			AccountingDb.Execute("insert into Material (Name, FactoryPart, Width, Length, PriceFoot, PriceRoll) values ('Clear 24', 'C24', 24, 100, 2, 200), ('Clear 36', 'C36', 36, 100, 3, 300), ('Clear 60', 'C60', 60, 100, 5, 500), ('Black 72', 'B72', 72, 100, 9, 900)");
			CutLogDb.Record("title=Ford_Focus_SE_2014_[S]_(A1)", "width=24", "length=40", "user=boss");
			CutLogDb.Record("title=Ford_Focus_SE_2014_[S]_(A2)", "width=30", "length=36", "user=boss");
			CutLogDb.Record("title=Ford_Focus_SE_2014_[S]_(A3)", "width=60", "length=20", "user=boss");
			string report = Path.Combine(Path.GetTempPath(), "Accounting.Reports.ReportViewerCostAccounting.pdf");
			// The report viewer writes to this fixed name, so the stale file is removed and the
			// PDF opened below must come from this run.
			File.Delete(report);
			// A new name for each run so no earlier save is loaded.
			string csv = Path.Combine(Path.GetTempPath(), "cost-" + Guid.NewGuid().ToString("N") + ".csv");

			using (frmCostAccounting frm = new frmCostAccounting())
			{
				frm.Show();
				CutLogDb.Pump();
				ListView cars = CutLogDb.Field<ListView>(frm, "listViewCuts");
				ListView materials = CutLogDb.Field<ListView>(frm, "listViewMaterial");

				using (WhenShown<frmRefMaterialListMS>(dlg =>
				{
					ListView list = CutLogDb.Field<ListView>(dlg, "listViewMaterial");
					// The item text is the factory part, so B72 stays unticked.
					foreach (ListViewItem item in list.Items) item.Checked = item.Text.StartsWith("C");
					CutLogDb.Field<Button>(dlg, "buttonOK").PerformClick();
				}))
					CutLogDb.Field<Button>(frm, "buttonMaterial").PerformClick();
				Assert.Equal(new[] { "C24", "C36", "C60" }, materials.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));

				using (WhenShown<frmCarCutsList>(dlg =>
				{
					ListView list = CutLogDb.Field<ListView>(dlg, "listViewCuts");
					// Ticked in A1, A2, A3 order, which fills the front, rear and back slots in
					// that order.
					foreach (ListViewItem item in list.Items.Cast<ListViewItem>().OrderBy(i => i.SubItems[4].Text)) item.Checked = true;
					CutLogDb.Field<Button>(dlg, "buttonOK").PerformClick();
				}))
					CutLogDb.Field<Button>(frm, "buttonAddCar").PerformClick();

				// double sides (the default): front 24" cut on 24" film at $2/ft, rear 30" on 36" at $3/ft, both twice,
				// back 60" on 60" at $5/ft; lengths in feet
				Assert.Equal(1, cars.Items.Count);
				global::Accounting.ClassLibrary.CostItem item0 = (global::Accounting.ClassLibrary.CostItem)cars.Items[0].Tag;
				Assert.Equal(new[] { "Focus", "Ford" }, Row(cars, 0).Take(2));
				Assert.Equal(new double[] { 24, 36, 60 }, new[] { item0.FsideWidth, item0.RsideWidth, item0.BsideWidth });
				// 40 in / 12 = 3.333 ft.
				Assert.Equal(40.0 / 12, item0.FsideLength, 6);
				// Rear 36 in = 3 ft long on 36 in (3 ft) film is 9 sq ft, and twice that is 18.
				Assert.Equal(18.0, item0.RSQFT, 6);
				// 40/12·2·2 + 36/12·3·2 + 20/12·5 = 13.33 + 18 + 8.33 = 39.67.
				Assert.Equal(39.67m, Math.Round(item0.TotalCost, 2));

				CutLogDb.Field<CheckBox>(frm, "checkBoxDouble").Checked = false;
				item0 = (global::Accounting.ClassLibrary.CostItem)cars.Items[0].Tag;
				Assert.Equal(1, item0.Cut1Count);
				// With single sides each cut counts once: 6.67 + 9 + 8.33 = 24.
				Assert.Equal(24m, Math.Round(item0.TotalCost, 6));
				// Set back to double so that the report and the saved file carry 39.67.
				CutLogDb.Field<CheckBox>(frm, "checkBoxDouble").Checked = true;

				using (WhenShown<frmReportCostAccounting2>(dlg => dlg.Close()))
					CutLogDb.Field<Button>(frm, "buttonPreview").PerformClick();
				using (PdfDocument pdf = PdfDocument.Open(report))
				{
					string text = string.Join(" ", pdf.GetPages().Select(p => p.Text));
					Assert.Contains("Focus", text);
					Assert.Contains("Clear 36", text);
					Assert.Contains("39.67", text);
				}

				// Save and LoadFromFile are private and are reached through reflection.
				CutLogDb.Call(frm, "Save", csv);
			}

			using (frmCostAccounting frm = new frmCostAccounting())
			{
				frm.Show();
				CutLogDb.Pump();
				CutLogDb.Call(frm, "LoadFromFile", csv);
				ListView cars = CutLogDb.Field<ListView>(frm, "listViewCuts");
				Assert.Equal(1, cars.Items.Count);
				// The double-sides flag comes back from the file, not from the default.
				Assert.True(CutLogDb.Field<CheckBox>(frm, "checkBoxDouble").Checked);
				global::Accounting.ClassLibrary.CostItem item0 = (global::Accounting.ClassLibrary.CostItem)cars.Items[0].Tag;
				Assert.Equal(39.67m, Math.Round(item0.TotalCost, 2));
				Assert.Equal(3, CutLogDb.Field<ListView>(frm, "listViewMaterial").Items.Count);

				// the loaded car is figured again from its saved cuts and materials
				CutLogDb.Field<CheckBox>(frm, "checkBoxDouble").Checked = false;
				item0 = (global::Accounting.ClassLibrary.CostItem)cars.Items[0].Tag;
				Assert.Equal(24m, Math.Round(item0.TotalCost, 6));
			}
			File.Delete(csv);
		}
	}
}
