/*
 * Fills the accounting and client cut-log databases with one invoiced project, two rolls, labor
 * and cut-log rows. It then drives frmQS, frmQR and frmRefLaborList to produce reports and checks
 * the text of each PDF. Report is the shared driver: it clicks, waits for frmReportQuick2 to show
 * a text naming the PDF, closes both windows and reads the PDF with PdfPig. QuickReport adds the
 * frmQR choices of report, date range and user. Each test calls Data first, so the asserted
 * figures match the rows inserted there.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Accounting;
using Accounting.ClassLibrary;
using LANDAVEL.Tests.Accounting.Inventory;
using UglyToad.PdfPig;
using Xunit;
using Action = System.Action;

namespace LANDAVEL.Tests.Accounting.QuickReports
{
	/// <summary>
	/// The quick search (frmQS) and the quick reports (frmQR) through their own controls: each
	/// report window (frmReportQuick2) is answered as a user would, and its PDF (written to the temp folder by the
	/// report viewer stand-in) is read back and checked against the rows put into the temporary databases.
	/// </summary>
	[Collection("WinForms")]
	public class QuickReportTests
	{
		/// <summary>One invoiced project of today: a Ford Focus with a cut on a roll of Clear 24 (3.5 ft, $7), a cut without material, labor.</summary>
		private static void Data()
		{
			CutLogDb.Fresh("boss");
			// The labor report is run for boss, who owns the job, while ann owns the client
			// cut-log rows.
			AccountingDb.Execute("insert into Users (Username, FullName) values ('boss', 'Boss'), ('ann', 'Ann')");
			int customer = AccountingDb.Insert("insert into ProjectCustomer (Name) values ('Acme Cars')");
			int project = AccountingDb.Insert("insert into Project (Created, Status, CustomerId, Total) values (?, 1, ?, 500)", DateTime.Now, customer);
			int job = AccountingDb.Insert("insert into Job (ProjectId, Title, Amount, Username) values (?, 'Focus job', 500, 'boss')", project);
			AccountingDb.Execute("insert into JobVehicle (JobId, Make, Model, [Year], Vin) values (?, 'Ford', 'Focus', 2014, 'vin123abc')", job);
			// Only this cut has a VIN and a material row; the second cut has neither. The quick
			// search and the summary report both depend on that difference.
			int cut = AccountingDb.Insert("insert into JobCuts (JobId, VIN, Title, [Timestamp], Width, Length) values (?, 'vin123abc', 'Focus front', ?, 24, 40)", job, DateTime.Now);
			AccountingDb.Execute("insert into JobCuts (JobId, Title, [Timestamp], Width, Length) values (?, 'Focus back', ?, 60, 18)", job, DateTime.Now);
			// Stock 96.5 at PriceFoot 2 gives the 193.00 that the in-stock report is expected to
			// show.
			int roll = AccountingDb.Insert("insert into MaterialInventory (Name, FactoryPart, LotPart, Length, Width, PriceRoll, PriceFoot, StockLength) values ('Clear 24', 'C24', 'LOT7', 100, 24, 200, 2, 96.5)");
			// This roll is marked IsWaste, so it is expected to be left out of the in-stock
			// report.
			AccountingDb.Execute("insert into MaterialInventory (Name, FactoryPart, LotPart, Length, Width, PriceRoll, PriceFoot, StockLength, IsWaste) values ('Old black', 'B1', 'LOT1', 100, 60, 200, 2, 50, 1)");
			// The material row: length 3.5 at PriceFoot 2 for a Price of 7, the figures the
			// per-cut reports check.
			AccountingDb.Execute("insert into MaterialCuts (JobCutsId, InventoryId, Name, FactoryPart, LotPart, Width, Length, PriceFoot, Price) values (?, ?, 'Clear 24', 'C24', 'LOT7', 24, 3.5, 2, 7)", cut, roll);
			AccountingDb.Execute("insert into JobLabor (JobId, Name, Hours, Price) values (?, 'Install', 2, 120)", job);
			AccountingDb.Execute("insert into Labor (Name, Description, Hours, Price) values ('Tint removal', 'old film off', 1.5, 45)");
			AccountingDb.Execute(new Cuts(), "insert into Cuts (OrderID, OrderType, VIN, [Timestamp], Title, Width, Length, Username) values (1, 1, 'vin999xyz', ?, 'Civic side', 20, 30, 'ann')", DateTime.Now);
			// Dated 40 days back, so the cut-log report with the chosen date range is expected to
			// leave it out.
			AccountingDb.Execute(new Cuts(), "insert into Cuts (OrderID, OrderType, VIN, [Timestamp], Title, Width, Length, Username) values (2, 1, 'vin000old', ?, 'Old cut', 20, 30, 'ann')", DateTime.Now.AddDays(-40));
		}

		/// <summary>Runs click (which opens the report window modally), closes the report window once it shows the report; returns the text of its PDF.</summary>
		private static string Report(Form owner, string view, Action click)
		{
			// The report window is expected to name this temp file in its text box. Deleting the
			// file first keeps a PDF from an earlier run from being read.
			string file = Path.Combine(Path.GetTempPath(), "Accounting.Reports." + view + ".pdf");
			File.Delete(file);
			string shown = null;
			new FormSteps()
				.When(() => owner.Visible, click)
				.When(() => FormSteps.OpenMessageBox == null && FormSteps.All(FormSteps.Open<frmReportQuick2>()).OfType<TextBox>().First().Text.Length > 0, () =>
				{
					// Taken once the window's first TextBox is non-empty and no message box is
					// open. This text must contain the PDF path.
					shown = FormSteps.All(FormSteps.Open<frmReportQuick2>()).OfType<TextBox>().First().Text;
					FormSteps.Open<frmReportQuick2>().Close();
				})
				.When(() => FormSteps.Open<frmReportQuick2>() == null, () => owner.Close())
				.ShowDialog(owner);
			// shown stays null if the report window never appeared. The shown text is passed as
			// the failure message.
			Assert.True(shown != null && shown.Contains(file), shown);
			// The text of all pages is joined with spaces, so the checks for words work across
			// page breaks.
			using (PdfDocument pdf = PdfDocument.Open(file))
				return string.Join(" ", pdf.GetPages().Select(p => p.Text));
		}

		[Fact]
		public void QuickSearch_FindsTheCarByVinAndCustomer()
		{
			Data();
			using (frmQS frm = new frmQS())
			{
				string text = Report(frm, "ReportViewerQuickInventoryCar", () =>
				{
					// The date filter is switched off, so only the VIN and customer filters apply.
					FormSteps.Field<CheckBox>(frm, "checkBoxDates").Checked = false;
					FormSteps.Field<CheckBox>(frm, "checkBoxVIN").Checked = true;
					// A partial, lower-case VIN and a partial customer name. The report is
					// expected to print the full VIN in upper case.
					FormSteps.Field<TextBox>(frm, "textBoxVIN").Text = "vin123";
					FormSteps.Field<CheckBox>(frm, "checkBoxCustomer").Checked = true;
					FormSteps.Field<TextBox>(frm, "textBoxCustomerName").Text = "Acme";
					FormSteps.Field<Button>(frm, "buttonReport").PerformClick();
				});
				Assert.Contains("Ford", text);
				Assert.Contains("VIN123ABC", text);
				Assert.Contains("Acme Cars", text);
				Assert.Contains("Focus front", text);
				Assert.Contains("Clear 24", text);
				// Focus back has no VIN, so the VIN filter is expected to drop it.
				Assert.DoesNotContain("Focus back", text);
			}
		}

		private static string QuickReport(string radio, string view, string user = null)
		{
			using (frmQR frm = new frmQR())
			{
				return Report(frm, view, () =>
				{
					FormSteps.Field<RadioButton>(frm, radio).Checked = true;
					ComboBox dates = FormSteps.Field<ComboBox>(frm, "comboBoxDate");
					// The date range is set only when the chosen report enables the date box.
					if (dates.Enabled) dates.SelectedIndex = 1;
					// Only the labor report passes a user, and it passes boss.
					if (user != null) FormSteps.Field<ComboBox>(frm, "comboBoxUser").SelectedValue = user;
					FormSteps.Field<Button>(frm, "buttonReport").PerformClick();
				});
			}
		}

		[Fact]
		public void QuickReports_ProduceEachReportFromTheData()
		{
			Data();
			string text = QuickReport("radioButtonInStock", "ReportViewerQuickInventoryMaterial");
			Assert.Contains("LOT7", text);
			Assert.Contains("96.5", text);
			Assert.Contains("193.00", text);
			Assert.DoesNotContain("Old black", text);

			Assert.DoesNotContain("*C24*", QuickReport("radioButtonInStockWithBarCodes", "ReportViewerQuickInventoryMaterialBarCode")); // the scan # as Code 39 bars, not as text

			// The four per-cut reports must all show the cut with a material and that material's
			// length and price.
			foreach (string[] report in new[] { new[] { "radioButtonMaterial", "ReportViewerQuickInventory" }, new[] { "radioButtonCar", "ReportViewerQuickInventoryCar" },
				new[] { "radioButtonVIN", "ReportViewerQuickInventoryVIN" }, new[] { "radioButtonLot", "ReportViewerQuickInventoryLot" } })
			{
				text = QuickReport(report[0], report[1]);
				Assert.Contains("Focus front", text);
				Assert.Contains("Clear 24", text);
				Assert.Contains("3.5", text);
				Assert.Contains("7.00", text);
			}

			text = QuickReport("radioButtonLabor", "ReportViewerQuickLabor", "boss");
			Assert.Contains("Install", text);
			Assert.Contains("120.00", text);

			// sales 500 (the invoiced job), cost of goods 7 (the material), labor 120; the cut without material
			text = QuickReport("radioButtonSummary", "ReportViewerQuickSummary");
			Assert.Contains("Sales: 500", text);
			Assert.Contains("Cost of goods: 7", text);
			Assert.Contains("Labor expenses: 120", text);
			Assert.Contains("Focus back", text);

			// The cut-log report reads the client Cuts rows. Ann's recent cut must appear with its
			// VIN in upper case, and the 40-day-old cut must not.
			text = QuickReport("radioButtonCutLog", "ReportViewerCutLog");
			Assert.Contains("Civic side", text);
			Assert.Contains("VIN999XYZ", text);
			Assert.DoesNotContain("Old cut", text);
		}

		[Fact]
		public void LaborPriceReport_ListsThePriceList()
		{
			Data();
			using (frmRefLaborList frm = new frmRefLaborList())
			{
				// buttonPrint is found by its Name among all the list window's controls.
				string text = Report(frm, "ReportViewerLaborPrice", () => FormSteps.All(frm).OfType<Button>().Single(b => b.Name == "buttonPrint").PerformClick());
				Assert.Contains("Tint removal", text);
				Assert.Contains("old film off", text);
				Assert.Contains("45.00", text);
			}
		}
	}
}
