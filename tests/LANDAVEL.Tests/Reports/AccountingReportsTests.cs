/*
 * Runs the Accounting reports over databases rebuilt for every test. The constructor writes a cut
 * log with four cuts and an accounting database with one project of two jobs, the second at a
 * fixed price, plus their job cuts, material and labor and three rolls, one of them waste. Most
 * tests set a filter control's period with Period and pass it to Report, which sets the report
 * kind and a roll-width rounding rule, runs CollectData and renders the result to text that the
 * test searches. Other tests go through ReportingOLEController, the in-app viewer, or the report
 * window with every report of its tree. Square feet are width times length in inches over 144, or
 * feet times inches over 12.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Helpers;
using LANDAVEL.Client.Framework.Model;
using LANDAVEL.Client.Reports.Controls;
using LANDAVEL.Client.Reports.Model;
using LANDAVEL.Client.Reports.Providers;
using Microsoft.Reporting.WinForms;
using Mono.Data.Sqlite;
using LANDAVEL.Client.Reports;
using Timer = System.Windows.Forms.Timer;
using Xunit;
using FormSteps = LANDAVEL.Tests.Accounting.Inventory.FormSteps;
using ReportKind = LANDAVEL.Client.Reports.Model.Enum.Reports;
using static LANDAVEL.Tests.Reports.ReportRun;

namespace LANDAVEL.Tests.Reports
{
    /// <summary>The Accounting reports over an Accounting DB made from its schema with the rows Accounting's classes write
    /// (a project with two jobs, one at a fixed price,, its vehicle, the cuts taken into it with their material, its labor; the rolls in stock).</summary>
    [Collection("WinForms")]
    public class AccountingReportsTests
    {
        /// <summary>
        /// Start of every period; the seeded cuts fall on this day and the two days after it.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 1, 5);

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from these rows.
        /// </summary>
        public AccountingReportsTests()
        {
            // Cut log: three cuts of one order and VIN belong to job 1, the third repeating the
            // first FD code at 12 in long; one cut of a second order belongs to job 2.
            MakeClientDatabases(
                "INSERT INTO Users (Username, FullName) VALUES ('bob', 'Bob Smith');" +
                "INSERT INTO Cuts (OrderID, OrderType, VIN, FDCode, [Timestamp], Title, Width, Length, Username, ThumbnailFile, JobID) VALUES " +
                "(1, 0, 'VIN1', 'A1', '2026-01-05 09:00:00', 'Ford_Focus_SE_2014_[S]_(A1)', 24, 60, 'bob', 'a1.jpg', 1), " +
                "(1, 0, 'VIN1', 'A2', '2026-01-06 10:00:00', 'Ford_Focus_SE_2014_[F]_(A2)', 30, 48, 'bob', 'a2.jpg', 1), " +
                "(1, 0, 'VIN1', 'A1', '2026-01-06 11:00:00', 'Ford_Focus_SE_2014_[S]_(A1)', 24, 12, 'bob', 'a3.jpg', 1), " +
                "(2, 0, 'VIN2', 'B2', '2026-01-07 13:00:00', 'Honda_Civic_LX_2018_[H]_(B2)', 60, 36, 'bob', 'b2.jpg', 2)");
            // The JobCuts mirror the four cuts, with the third marked waste. MaterialCuts give 5,
            // 4 and 1 ft of the first roll at 2 a foot and 3 ft of the second roll at 10. The
            // third inventory row is a 3 ft offcut marked waste.
            Make(LANDAVELAccountingFolders.DBFullPath, "Accounting.sql",
                "INSERT INTO Users (Username, Password, FullName, CanCut, CanReport, Role) VALUES ('bob', 'x', 'Bob Smith', 1, 1, 1);" +
                "INSERT INTO OptionsCompany (Name, Address, City, State, Zip, Phone, Fax, Contact) VALUES ('Film Shop', '1 Main St', 'Springfield', 'IL', '12345', '555-0100', NULL, 'Ann Lee');" +
                "INSERT INTO Customer (Name, Contact, Address, City, State, Zip, Phone, Email) VALUES ('Acme Cars', 'Joe Doe', '2 Oak St', 'Springfield', 'IL', '12345', '555-0200', 'joe@example.com');" +
                "INSERT INTO ProjectCustomer (Name, Contact, Address, City, State, Zip, Phone, Email) VALUES ('Acme Cars', 'Joe Doe', '2 Oak St', 'Springfield', 'IL', '12345', '555-0200', 'joe@example.com');" +
                "INSERT INTO Project (Created, Status, CustomerId, Total, Description) VALUES ('2026-01-05 08:00:00', 0, 1, 300, 'Focus');" +
                "INSERT INTO Job (ProjectId, Title, Description, LaborMultiplier, MaterialMultiplier, LaborType, LaborRate, Status, Amount, AmountMaterial, AmountLabor, Username) VALUES " +
                "(1, 'Ford Focus', 'Tint', 1, 2, 0, 50, 0, 300, 100, 200, 'bob');" +
                "INSERT INTO Job (ProjectId, Title, Description, LaborMultiplier, MaterialMultiplier, LaborType, LaborRate, Status, Amount, AmountMaterial, AmountLabor, AmountFixPrice, IsFixPrice, Username) VALUES " +
                "(1, 'Honda Civic', 'Clear bra', 1, 1, 0, 50, 0, 250, 30, 50, 250, 1, 'bob');" +
                "INSERT INTO JobVehicle (JobId, Make, Model, [Year], Vin, Stock, Color) VALUES (1, 'Ford', 'Focus', 2014, 'VIN1', 'S1', 'Red');" +
                "INSERT INTO JobCuts (JobId, CutID, OrderID, VIN, Title, FDCode, [Timestamp], Width, Length, IsWaste, ThumbnailFile) VALUES " +
                "(1, 1, 1, 'VIN1', 'Ford_Focus_SE_2014_[S]_(A1)', 'A1', '2026-01-05 09:00:00', 24, 60, 0, 'a1.jpg'), " +
                "(1, 2, 1, 'VIN1', 'Ford_Focus_SE_2014_[F]_(A2)', 'A2', '2026-01-06 10:00:00', 30, 48, 0, 'a2.jpg'), " +
                "(1, 3, 1, 'VIN1', 'Ford_Focus_SE_2014_[S]_(A1)', 'A1', '2026-01-06 11:00:00', 24, 12, 1, 'a3.jpg'), " +
                "(2, 4, 2, 'VIN2', 'Honda_Civic_LX_2018_[H]_(B2)', 'B2', '2026-01-07 13:00:00', 60, 36, 0, 'b2.jpg');" +
                "INSERT INTO MaterialCuts (JobCutsId, InventoryId, Name, FactoryPart, Description, LotPart, Width, Length, PriceFoot, Price) VALUES " +
                "(1, 1, 'Tint 20', 'T20', 'Tint 20%', 'L1', 30, 5, 2, 10), (2, 1, 'Tint 20', 'T20', 'Tint 20%', 'L1', 30, 4, 2, 8), (3, 1, 'Tint 20', 'T20', 'Tint 20%', 'L1', 30, 1, 2, 2), (4, 2, 'Clear 8', 'C8', 'Clear bra', 'L2', 60, 3, 10, 30);" +
                "INSERT INTO MaterialInventory (Name, FactoryPart, Description, LotPart, Length, Width, PriceRoll, PriceFoot, StockLength, IsWaste) VALUES " +
                "('Tint 20', 'T20', 'Tint 20%', 'L1', 100, 30, 200, 2, 90, 0), ('Clear 8', 'C8', 'Clear bra', 'L2', 50, 60, 500, 10, 50, 0), ('Tint 20', 'T20', 'offcut', 'L1', 3, 30, 0, 2, 3, 1);" +
                "INSERT INTO JobLabor (JobId, Name, Hours, Price, Description) VALUES (1, 'Install', 2, 100, 'tint install'), (2, 'Hood', 1, 50, 'bra install');" +
                "INSERT INTO Labor (Name, Description, Hours, Price, [Order]) VALUES ('#default#', 'any cut', 0.5, 25, 0), ('Focus', 'a Focus', 1.5, 75, 1);" +
                "INSERT INTO OptionsSettings (Username, LaborRate, LaborMultiplier, MaterialMultiplier, LengthAddition, CutDays) VALUES ('bob', 40, 1, 1, 0, 7);");
        }

        private static T Period<T>(T filter) where T : ReportFilter
        {
            // Day through two days later covers all four cuts.
            Control<DateTimePicker>(filter, "dateTimePickerDateStart").Value = Day;
            Control<DateTimePicker>(filter, "dateTimePickerDateFinish").Value = Day.AddDays(2);
            return filter;
        }

        private static string Report<T>(ReportKind report, T filter, Action<T> choose = null) where T : ReportFilter
        {
            // The report kind is set before the rounding rule, which carries the same report id.
            filter.Report = report;
            // as the report window does on choosing a node: the roll-width rounding rules of the report (one for [S] cuts)
            filter.RollWidthsByTypes = MeasurementsHelper.GetRollWithdsByTypes(new List<RollWidthRoundingRule> { new RollWidthRoundingRule { ReportID = (int)report, PatternType = "S", RollWidths = new[] { 36.0, 60.0 } } });
            // Runs after the filter is set up, so it can change the filter's controls just before
            // CollectData reads them.
            choose?.Invoke(filter);
            return RunToText(report, filter.CollectData());
        }

        [Fact]
        public void Inventory_in_stock_values_the_rolls_that_are_not_waste()
        {
            string text = Report(ReportKind.InventoryStock, new ReportInventosyStockFilter(null));

            // Clear 8: 50 of 50 ft of a 500 roll, 60 in wide = 250 sq ft; Tint 20: 90 of 100 ft of a 200 roll = 0.9 roll, 225 sq ft, 180
            Assert.Contains("Stock value: 680 ", text);
            Assert.Contains("Clear 8 L2 60 500 1 50.00 250 500", text);
            Assert.Contains("Tint 20 L1 30 200 0.9 90.00 225 180", text);
            // The offcut row is marked waste, so it is not listed.
            Assert.DoesNotContain("offcut", text);
        }

        [Fact]
        public void Film_consumption_detailed_splits_kit_and_waste()
        {
            string text = Report(ReportKind.FilmConsumption, Period(new ReportFilmConsumptionFilter(null)));

            // kit: 24x60 + 30x48 + 60x36 in = 35 sq ft; material 30x(5+4) + 60x3 = 37.5 sq ft, and the waste cut 30x1 = 2.5
            Assert.Contains("Items: 4 Kit sq ft: 35 Waste sq ft: 5 Total sq ft: 40 Kit cost: 190 Waste cost: 10 Total cost: 200", text);
            // Kit cost is kit square feet times the roll's price per foot: 20 × 2 = 40 and 15 × 10
            // = 150, 190 together. Each waste figure of 2.5 sq ft costs 5.
            Assert.Contains("Ford Focus Bob Smith 1 0 2.5 2.5 0 5 5", text);
            Assert.Contains("Ford Focus Bob Smith 2 20 2.5 22.5 40 5 45", text);
            Assert.Contains("Honda Civic Bob Smith 1 15 0 15 150 0 150", text);
        }

        [Fact]
        public void Film_consumption_summary_takes_the_used_film_off_the_stock()
        {
            string text = Report(ReportKind.FilmConsumptionSummary, Period(new ReportFilmConsumptionFilter(null)));

            // square feet: length in feet x width in inches / 12
            Assert.Contains("Clear 8 60 0.06 3.00 15 30 0.94 47.00 235 470", text);
            // First roll: 5 + 4 + 1 = 10 ft of 100 = 0.1 of the roll, 10 × 30 / 12 = 25 sq ft
            // costing 20; 90 ft, 225 sq ft and 180 are left.
            Assert.Contains("Tint 20 30 0.1 10.00 25 20 0.9 90.00 225 180", text);

            // a second roll of the same film, of another length: the 10 ft used are taken off the stock once
            using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + LANDAVELAccountingFolders.DBFullPath))
            {
                connection.Open();
                // Same name, factory part and width as the first roll, with lot L3, 50 ft long at
                // 100 a roll.
                new Mono.Data.Sqlite.SqliteCommand("INSERT INTO MaterialInventory (Name, FactoryPart, Description, LotPart, Length, Width, PriceRoll, PriceFoot, StockLength, IsWaste) VALUES ('Tint 20', 'T20', 'Tint 20%', 'L3', 50, 30, 100, 2, 50, 0)", connection).ExecuteNonQuery();
            }
            text = Report(ReportKind.FilmConsumptionSummary, Period(new ReportFilmConsumptionFilter(null)));
            // The 10 ft now fall on the new roll: 0.2 of its 50 ft, leaving 40 ft, 100 sq ft,
            // worth 80.
            Assert.Contains("Tint 20 30 0.2 10.00 25 20 0.8 40.00 100 80", text);
            // The first roll then shows nothing used and its full 100 ft, 250 sq ft, worth 200.
            Assert.Contains("Tint 20 30 0 0.00 0 0 1 100.00 250 200", text);
        }

        [Fact]
        public void Job_detailed_lists_each_job_with_its_costs_and_revenue()
        {
            string text = Report(ReportKind.JobDetailed, Period(new ReportJobFilter(null, null)));

            Assert.Contains("Film Shop", text);
            Assert.Contains("Jobs: 2", text);
            // the fixed-price Civic: 250 for 30 of film and 50 of labor; the Focus: 300 = 100 material + 200 labor, film 10 + 8 + 2
            Assert.Contains("2 Honda Civic Bob Smith 15 30 50 250 80 170", text);
            // First job: 30 × 10 / 12 = 25 sq ft, film 20, labor 200, amount 300.
            Assert.Contains("Bob Smith 25 20 200 300 300 0", text);
            // 300 + 250 = 550.
            Assert.Contains("Revenue: 550.00", text);
        }

        [Fact]
        public void Job_summary_sums_the_fixed_price_jobs()
        {
            string text = Report(ReportKind.JobSummary, Period(new ReportJobFilter(null, null)));

            // Only the fixed-price job is counted.
            Assert.Contains("Jobs: 1 Work days: 3", text);
            Assert.Contains("Overall revenue: 250 Overall film cost: 32 Overall labor cost: 50", text);
            // The 17.5 sq ft and 32 of film add up as 15 + 2.5 and 30 + 2, the 2.5 sq ft at 2
            // being the waste cut's. Then 82 = 32 + 50 and 168 = 250 − 82.
            Assert.Contains("17.5 32 50 250 82 168", text);

            // orders that are no order numbers: no cut of the period counts, the job itself stays
            string none = Report(ReportKind.JobSummary, Period(new ReportJobFilter(null, null)), f => Control<TextBox>(f, "textBoxOrders").Text = "none");
            // Film cost falls to 0 while revenue and labor stay the same.
            Assert.Contains("Overall revenue: 250 Overall film cost: 0 Overall labor cost: 50", none);
        }

        [Fact]
        public void Labor_summary_prices_the_cuts_by_the_labor_list()
        {
            string text = Report(ReportKind.LaborSummary, Period(new ReportLaborSummaryFilter(null)));

            // the Focus cuts match the labor "Focus" (1.5 h), the Civic falls back to #default# (0.5 h)
            Assert.Contains("Installer: all", text);
            Assert.Contains("VIN1 0 Focus 1.5 1 0 1.5", text);
            Assert.Contains("VIN2 0 #default# 0.5 1 0 0.5", text);
            Assert.Contains("Labor amount: 3.50", text);
        }

        [Fact]
        public void Labor_vs_revenue_of_all_users_when_none_is_given()
        {
            string text = Report(ReportKind.LaborVsRevenue, Period(new ReportLaborVsRevenueFilter()));

            // The 2 hours and the cost of 100 are the Install labor line of the first job.
            Assert.Contains("Users: All Total hours: 2 Total labor cost: 100", text);
            Assert.Contains("VIN1 bob Install 2 50 100", text);

            // "Send to e-mail" hands the address on to the mail of the run
            var filter = Period(new ReportLaborVsRevenueFilter());
            Control<TextBox>(filter, "textBoxEMail").Text = "boss@example.com";
            // Checking checkBox1 makes the run mail its report to the typed address.
            Control<CheckBox>(filter, "checkBox1").Checked = true;
            var controller = new ReportingOLEController(null);
            controller.StartBuildReport(ReportKind.LaborVsRevenue, filter.CollectData(), false);
            // OutParameters is an object array: [1] is the file written, deleted at once, and [2]
            // is the address to mail to.
            object[] result = (object[])controller.OpState.OutParameters;
            File.Delete((string)result[1]);
            Assert.Equal("boss@example.com", result[2]);

            // the users chosen stay when the user picker is cancelled
            TextBox users = Control<TextBox>(filter, "textBoxUsers");
            using (var host = new Form())
            {
                // The filter is placed in a bare form shown modally, so its double-click handler
                // can open the user picker while the steps run.
                host.Controls.Add(filter);
                new FormSteps()
                    .When(() => host.Visible, () =>
                    {
                        users.Text = "bob";
                        // The handler is private, so it is found by reflection and called with the
                        // arguments a double click would bring.
                        typeof(ReportLaborVsRevenueFilter).GetMethod("textBoxUsers_MouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(filter, new object[] { filter, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
                    })
                    .When(() => FormSteps.Open<global::IxvoTia.FormItemList2>() != null, () => FormSteps.Open<global::IxvoTia.FormItemList2>().Close())
                    .When(() => FormSteps.Open<global::IxvoTia.FormItemList2>() == null, () =>
                    {
                        // The user typed before the picker opened is still there.
                        Assert.Equal("bob", users.Text);
                        host.Close();
                    })
                    .ShowDialog(host);
            }
        }

        [Fact]
        public void Labor_vs_revenue_counts_a_fixed_price_once_for_all_cuts_of_its_job()
        {
            using (var connection = new SqliteConnection("Data Source=" + LANDAVELAccountingFolders.DBFullPath))
            {
                connection.Open();
                // A fixed price of 399 for the Install labor of job 1.
                new SqliteCommand("INSERT INTO JobFixPrice (JobId, LaborName, FilmType, Price) VALUES (1, 'Install', 'Tint', 399)", connection).ExecuteNonQuery();
            }

            // the Focus job has three cuts in the period
            Assert.Contains("Total revenue: 399", Report(ReportKind.LaborVsRevenue, Period(new ReportLaborVsRevenueFilter())));
        }

        [Fact]
        public void Cut_log_with_time_flag_totals_the_labor_per_vin_and_user()
        {
            string text = Report(ReportKind.CutLogLabor, Period(new ReportFDCutlogLabor(null, null)));

            // VIN1 has 3 cuts and 3 hours; VIN2 has 1 cut and 0.5 hour.
            Assert.Contains("VIN1 3 3 bob VIN2 1 0.5 bob", text);
            // Totals: 4 cuts, 3.5 hours, (60 + 48 + 12 + 36) / 12 = 13 ft and (1440 + 1440 + 288 +
            // 2160) / 144 = 37 sq ft.
            Assert.Contains("bob 4 3.5 0 13.00 37 0", text);
        }

        [Fact]
        public void Cut_log_extended_with_material_and_as_a_detailed_invoice_to_a_customer()
        {
            string text = Report(ReportKind.FDCutLogExtWithMaterial, Period(new ReportFDCutLogExtAccounting(null, null)));
            // the job cuts and their film, without the waste cut: 5 + 4 + 3 ft, 12.5 + 10 + 15 sq ft, 10 + 8 + 30
            Assert.Contains("Cut log extended with material by VIN", text);
            Assert.Contains("Total length, ft: 12 Total area, sq ft: 37.5 Total price: 48", text);
            // The second roll's line: 3 ft, 3 × 60 / 12 = 15 sq ft, price 30.
            Assert.Contains("Clear 8 (60\") 60 3.00 15 30", text);

            string invoice = Report(ReportKind.FDCutLogExtWithMaterial, Period(new ReportFDCutLogExtAccounting(null, null)), f =>
            {
                // Index 1 of comboBoxForm chooses the invoice form, addressed to the customer with
                // Id 1.
                Control<ComboBox>(f, "comboBoxForm").SelectedIndex = 1;
                Control<NumericUpDown>(f, "numericUpDownCustomer").Value = 1;
            });
            Assert.Contains("Invoice by VIN", invoice);
            Assert.Contains("Acme Cars", invoice);
            // The invoice carries the same total as the cut log.
            Assert.Contains("Total price: 48", invoice);
        }

        [Fact]
        public void Job_summary_imitation_rounds_the_cut_widths_up_to_the_rolls()
        {
            string text = Report(ReportKind.JobSummaryAuto, Period(new ReportJobSummaryExt(null, null)), f => Control<CheckBox>(f, "checkBoxNormalize").Checked = true);

            // rounded up as asked, [S] cuts 24 in wide take a 36 in roll: 24x60 -> 36x60 (15 sq ft), 24x12 -> 36x12 (3): 37 cut, 43 full
            Assert.Contains("Sq ft cut: 37 Sq ft full: 43", text);
            // The first VIN's [S] cuts: 10 + 2 sq ft as cut, 15 + 3 once rounded up.
            Assert.Contains("VIN1 Ford Focus 2014 12 18", text);
            // The second VIN's cut is not an [S] cut, so it stays at 15.
            Assert.Contains("VIN2 Honda Civic 2018 15 15", text);
        }

        /// <summary>A linker table of the cut log (stock numbers of cuts) and its template "Stock" in the templates folder.</summary>
        private static void MakeStockLinker()
        {
            // The cut log gets a StockLink table that puts cuts 1 and 2 under one stock number and
            // cut 4 under another, and a part number for FD code A1.
            using (var connection = new SqliteConnection("Data Source=" + LANDAVELClientFolders.CutlogDBFullFileName))
            {
                connection.Open();
                new SqliteCommand("CREATE TABLE StockLink (CutID INTEGER, Stock_number TEXT); INSERT INTO StockLink VALUES (1, 'S-100'), (2, 'S-100'), (4, 'S-200'); INSERT INTO PartNumber VALUES ('A1', 'P-A1');", connection).ExecuteNonQuery();
            }
            Directory.CreateDirectory(LANDAVELAccountingFolders.REPORTS_TEMPLATE_FOLDER);
            // The template names one field, whose name the report shows as linked column 1.
            var template = new LinkerTemplateInfo { Id = "StockLink", Title = "Stock", Fields = new LinkerFieldCollection { new LinkerFieldInfo { Name = "Stock number" } } };
            using (var stream = File.Create(Path.Combine(LANDAVELAccountingFolders.REPORTS_TEMPLATE_FOLDER, "Stock.xml")))
            {
                // Written as XML to Stock.xml in the templates folder.
                new XmlSerializer(typeof(LinkerTemplateInfo)).Serialize(stream, template);
            }
        }

        [Fact]
        public void Cuts_summary_linked_shows_the_linked_column_of_the_template()
        {
            MakeStockLinker();
            string text = Report(ReportKind.CutsSummaryLinked, Period(new ReportCutsSummaryLinkedFilter(LANDAVELAccountingFolders.DBFullPath, LANDAVELAccountingFolders.REPORTS_TEMPLATE_FOLDER)),
                f => Control<ComboBox>(f, "comboBoxTemplate").SelectedItem = "Stock");

            Assert.Contains("Linked column 1: Stock number", text);
            // Cut 1 with part number P-A1 under S-100: 5 ft, 24 × 60 / 144 = 10 sq ft.
            Assert.Contains("P-A1 S-100 1 5.00 10", text);
            // Cut 4 under S-200: 3 ft, 60 × 36 / 144 = 15 sq ft.
            Assert.Contains("S-200 1 3.00 15", text);
        }

        [Fact]
        public void Job_and_job_invoice_to_the_customer_as_Accounting_asks_for_them()
        {
            var controller = new ReportingOLEController(null);
            // The arguments are the job Id, the address to mail, the report id and false.
            controller.StartBuildReport(ReportKind.Job, new object[] { 1, "joe@example.com", (int)ReportKind.Job, false }, false);
            object[] result = (object[])controller.OpState.OutParameters;
            Assert.Equal("joe@example.com", result[2]);
            string job = PdfText((string)result[1]);
            File.Delete((string)result[1]);
            // the Focus: 5 and 4 ft of Tint 20 at 2 a foot, twice for the material multiplier; 100 of labor
            Assert.Contains("Acme Cars Ford Focus VIN1 100 200 300", job);
            // 5 ft at 2 a foot, times the material multiplier 2, gives 20.
            Assert.Contains("Tint 20 T20 5.00 2 2 20", job);
            Assert.Contains("Subtotal: 300.00 Fixed price: 0.00 Total: 300.00", job);
            Assert.Contains("Install 100 1 1 100", job);

            controller = new ReportingOLEController(null);
            // The second job, with no address to mail.
            controller.StartBuildReport(ReportKind.JobToCustomer, new object[] { 2, null, (int)ReportKind.JobToCustomer, false }, false);
            result = (object[])controller.OpState.OutParameters;
            string invoice = PdfText((string)result[1]);
            File.Delete((string)result[1]);
            // the fixed price 250 spread over material (30) and labor (50): x 3.125
            Assert.Contains("Invoice", invoice);
            Assert.Contains("Film Shop 1 Main St; Springfield; IL; 12345 555-0100", invoice);
            // 30 × 3.125 = 93.75 and 50 × 3.125 = 156.25, which make 250 together.
            Assert.Contains("93.75 156.25 250", invoice);
            // 10 a foot × 3.125 = 31.25, and 3 ft of it come to 93.75.
            Assert.Contains("Clear 8 C8 3.00 31.25 1 93.75", invoice);
            Assert.Contains("Hood 156.25 1 1 156.25", invoice);
            Assert.Contains("Subtotal: 250.00", invoice);
        }

        [Fact]
        public void Cuts_summary_for_the_in_app_viewer_hands_over_its_view_data_and_parameters()
        {
            var controller = new ReportingOLEController(null);
            controller.StartBuildReport(ReportKind.CutsSummary, new object[] { Day, Day.AddDays(2), null, "", "", false }, false);
            object[] result = (object[])controller.OpState.OutParameters;
            // result[0] is the RDLC file name, [1] the data sources and [2] the report parameters.
            Assert.Equal("ReportCutsSummary.rdlc", result[0]);

            // as a viewer shows it: the view with the data and the parameters handed over
            var viewer = new ReportViewer();
            viewer.LocalReport.ReportPath = Path.Combine(LANDAVELClientFolders.RDLCPath, (string)result[0]);
            foreach (ReportDataSourceInfo info in (List<ReportDataSourceInfo>)result[1])
            {
                foreach (string table in info.TableNames)
                {
                    // Each table is added under the data set name and the table name joined by an
                    // underscore; these names must match the data sets of the RDLC.
                    viewer.LocalReport.DataSources.Add(new ReportDataSource(info.DS.DataSetName + "_" + table, info.DS.Tables[table]));
                }
            }
            viewer.LocalReport.SetParameters((ReportParameter[])result[2]);
            string mime, encoding, extension;
            string[] streams;
            Warning[] warnings;
            string file = Path.Combine(Path.GetTempPath(), "cutssummary-" + Guid.NewGuid().ToString("N") + ".pdf");
            // Rendered to PDF in memory and written to a temporary file so that PdfText can read
            // it.
            File.WriteAllBytes(file, viewer.LocalReport.Render("PDF", null, out mime, out encoding, out extension, out streams, out warnings));
            string text = PdfText(file);
            File.Delete(file);
            Assert.Contains("Cuts summary From: 01/05/2026 To: 01/07/2026", text);
            // (1440 + 1440 + 288 + 2160) / 144 = 37 sq ft over all four cuts.
            Assert.Contains("Cuts: 4 Area, sq ft: 37.00", text);
        }

        [Fact]
        public void Every_report_of_the_tree_is_run_from_the_report_window_and_its_pdf_opened()
        {
            MakeStockLinker();
            // The programs in stubs/shell write one line to this file for each file opened, ending
            // in "explorer.exe " and the path.
            string shellLog = Path.Combine(Path.GetTempPath(), "landavel-shell-" + Guid.NewGuid().ToString("N") + ".log");
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "stubs", "shell"));
            string path = Environment.GetEnvironmentVariable("PATH");
            string previousLog = Environment.GetEnvironmentVariable("SHELL_STUBS_LOG");
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + path);
            Environment.SetEnvironmentVariable("SHELL_STUBS_LOG", shellLog);
            var errors = new List<string>();
            // Every 100 ms, each visible window titled "Error" has its controls' text recorded and
            // is closed, so the run goes on to the next report.
            var watch = new Timer { Interval = 100 };
            watch.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Text == "Error").ToList())
                {
                    errors.Add(string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)));
                    box.Close();
                }
            };
            var form = new FormReporting();
            try
            {
                watch.Start();
                form.Show();
                Application.DoEvents();
                var tree = (TreeView)typeof(FormReporting).GetField("treeView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                MethodInfo run = typeof(FormReporting).GetMethod("RunReport", BindingFlags.NonPublic | BindingFlags.Instance);
                var email = (ToolStripItem)typeof(FormReporting).GetField("toolStripDropDownButtonEmail", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // The reports are the second-level nodes of the tree, and each node's Name is the
                // report's numeric id.
                var reports = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => (ReportKind)int.Parse(n.Name)).ToList();
                // The tree holds 15 reports, and 15 log lines are expected at the end.
                Assert.Equal(15, reports.Count);
                foreach (ReportKind report in reports)
                {
                    tree.SelectedNode = tree.Nodes.Find(((int)report).ToString(), true).Single();
                    // the CSV / PDF drop-downs are shown for the cut log extended only, and put away again after it
                    Assert.Equal(report == ReportKind.ClientFDCutLogExt, email.Available);
                    // The filter for the chosen report is the first control in panel1.
                    Control filter = form.Controls.Find("panel1", true).Single().Controls[0];
                    // Only filters that have the control are set; for the others these loops run
                    // zero times.
                    foreach (DateTimePicker start in filter.Controls.Find("dateTimePickerDateStart", true).Cast<DateTimePicker>())
                    {
                        start.Value = Day;
                    }
                    foreach (DateTimePicker finish in filter.Controls.Find("dateTimePickerDateFinish", true).Cast<DateTimePicker>())
                    {
                        finish.Value = Day.AddDays(2);
                    }
                    foreach (ComboBox template in filter.Controls.Find("comboBoxTemplate", true).Cast<ComboBox>())
                    {
                        template.SelectedItem = "Stock";
                    }
                    // The lines logged before this run, so the wait below can spot the new one.
                    int opened = File.Exists(shellLog) ? File.ReadAllLines(shellLog).Length : 0;
                    // Called with false and "pdf"; once the PDF is written it is opened through
                    // the shell.
                    run.Invoke(form, new object[] { false, "pdf" });
                    // Waits up to 300 × 50 ms, about 15 s, pumping messages, until an error window
                    // or a new log line shows up.
                    for (int i = 0; i < 300 && errors.Count == 0 && (!File.Exists(shellLog) || File.ReadAllLines(shellLog).Length == opened); i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    Assert.True(errors.Count == 0, report + ": " + string.Join("; ", errors));
                    string line = File.ReadAllLines(shellLog).Last();
                    // The PDF path follows "explorer.exe " on the last line of the log.
                    string pdf = line.Substring(line.IndexOf("explorer.exe ") + "explorer.exe ".Length);
                    Assert.True(PdfText(pdf).Length > 0, report.ToString());
                    File.Delete(pdf);
                }
                // One file opened per report.
                Assert.Equal(15, File.ReadAllLines(shellLog).Length);
            }
            finally
            {
                // Restores PATH and the log variable even when an assertion has failed.
                watch.Stop();
                form.Close();
                form.Dispose();
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.SetEnvironmentVariable("SHELL_STUBS_LOG", previousLog);
                File.Delete(shellLog);
            }
        }
    }
}
