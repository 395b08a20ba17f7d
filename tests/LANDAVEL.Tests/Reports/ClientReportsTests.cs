/*
 * Runs the client reports over cut log rows seeded in the constructor and checks the text or CSV
 * they produce. Each test sets the period on a filter control and changes other controls by name
 * where needed. It then hands CollectData to RunToText, or to Run for the CSV file. The
 * constructor seeds five cuts on four days, and the last of them falls after the period.
 */
using System;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.Reports.Controls;
using Mono.Data.Sqlite;
using Xunit;
using ReportKind = LANDAVEL.Client.Reports.Model.Enum.Reports;
using static LANDAVEL.Tests.Reports.ReportRun;

namespace LANDAVEL.Tests.Reports
{
    /// <summary>The client reports over the cut log the FD stand-in and the LogService fill: cut log extended (PDF and CSV),
    /// cuts summary, employee vs cuts, run through ReportContoller with their filters.</summary>
    [Collection("WinForms")]
    public class ClientReportsTests
    {
        private static readonly DateTime Day = new DateTime(2026, 1, 5);

        public ClientReportsTests()
        {
            MakeClientDatabases(
                "INSERT INTO Users (Username, FullName) VALUES ('bob', 'Bob Smith');" +
                "INSERT INTO Cuts (OrderID, OrderType, VIN, FDCode, [Timestamp], Title, Width, Length, Username, ThumbnailFile) VALUES " +
                "(1, 0, 'VIN1', 'A1', '2026-01-05 09:00:00', 'Ford_Focus_SE_2014_[S]_(A1)', 24, 60, 'bob', 'a1.jpg'), " +
                "(1, 0, 'VIN1', 'A2', '2026-01-06 10:00:00', 'Ford_Focus_SE_2014_[F]_(A2)', 30, 48, 'bob', 'a2.jpg'), " +
                "(2, 0, 'VIN2', 'B1', '2026-01-07 13:30:00', 'Honda_Civic_LX_2018_[S]_(B1)', 20, 36, 'ann', 'b1.jpg'), " +
                "(2, 0, 'VIN2', 'A1', '2026-01-07 14:30:00', 'Ford_Focus_SE_2014_[S]_(A1)', 24, 60, 'ann', 'b2.jpg'), " +
                "(3, 0, 'VIN3', 'C1', '2026-01-08 08:00:00', 'Toyota_Camry_SE_2020_[S]_(C1)', 12, 12, 'bob', 'c1.jpg')");
        }

        /// <summary>
        /// Covers the seeded day through two days later, which leaves out the VIN3 cut made the day
        /// after.
        /// </summary>
        private static T Period<T>(T filter) where T : ReportFilter
        {
            Control<DateTimePicker>(filter, "dateTimePickerDateStart").Value = Day;
            Control<DateTimePicker>(filter, "dateTimePickerDateFinish").Value = Day.AddDays(2);
            return filter;
        }

        [Fact]
        public void Cut_log_extended_by_vin_lists_the_cuts_of_the_period_with_their_totals()
        {
            string text = RunToText(ReportKind.ClientFDCutLogExt, Period(new ReportFDCutLogExtClient(null, null)).CollectData());

            Assert.Contains("Cut log extended by VIN", text);
            Assert.Contains("Film Shop", text);
            // 4 cuts of 5-7 January: 60 + 48 + 36 + 60 in = 17 ft, 10 + 10 + 5 + 10 sq ft
            Assert.Contains("Total length, ft: 17 ", text);
            Assert.Contains("Total area, sq ft: 35 ", text);
            // VIN2 has two cuts, both on the finish day.
            Assert.Contains("VIN2 2 01/07/2026", text);
            Assert.DoesNotContain("VIN3", text);
        }

        [Fact]
        public void Cut_log_extended_of_chosen_orders_by_order()
        {
            var filter = Period(new ReportFDCutLogExtClient(null, null));
            Control<ComboBox>(filter, "comboBoxGroupBy").SelectedItem = "OrderID";
            // Order 1 holds the first two cuts: 60 + 48 = 108 in = 9 ft, and 10 + 10 = 20 sq ft.
            Control<TextBox>(filter, "textBoxOrders").Text = "1";
            string text = RunToText(ReportKind.ClientFDCutLogExt, filter.CollectData());

            // Grouping by OrderID switches the title to "by order".
            Assert.Contains("Cut log extended by order", text);
            Assert.Contains("Total length, ft: 9 ", text);
            Assert.Contains("Total area, sq ft: 20 ", text);
            Assert.DoesNotContain("VIN2", text);
        }

        [Fact]
        public void Cut_log_extended_as_csv_holds_one_block_per_vin()
        {
            // Run with "csv" returns the produced file as its second element.
            string file = (string)Run(ReportKind.ClientFDCutLogExt, Period(new ReportFDCutLogExtClient(null, null)).CollectData(), "csv")[1];
            try
            {
                Assert.EndsWith(".csv", file);
                string csv = System.IO.File.ReadAllText(file);
                Assert.StartsWith("CutLog Extended Report", csv);
                Assert.Contains("VIN1", csv);
                Assert.Contains("VIN2", csv);
                Assert.Contains("Honda_Civic_LX_2018_[S]_(B1)", csv);
                Assert.DoesNotContain("Toyota", csv);
            }
            finally
            {
                System.IO.File.Delete(file);
                // Any PDF of the same name is deleted as well; File.Delete does nothing when the
                // file is missing.
                System.IO.File.Delete(System.IO.Path.ChangeExtension(file, ".pdf"));
            }
        }

        [Fact]
        public void Cuts_summary_counts_the_cuts_per_pattern()
        {
            string text = RunToText(ReportKind.ClientCutsSummary, Period(new ReportCutsSummaryFilter(false)).CollectData());

            Assert.Contains("Cuts summary From: 01/05/2026 To: 01/07/2026", text);
            // A1 was cut twice (10 ft, 20 sq ft), A2 and B1 once
            Assert.Contains("A1 REG 2 10.00 20", text);
            Assert.Contains("A2 REG 1 4.00 10", text);
            // B1 is 20 × 36 in = 720 sq in = 5 sq ft over 3 ft.
            Assert.Contains("B1 REG 1 3.00 5", text);
            Assert.Contains("Cuts: 4 Area, sq ft: 35.00", text);
        }

        [Fact]
        public void Employee_vs_cuts_keeps_to_the_working_hours_and_the_employee()
        {
            var filter = Period(new ReportEmpMaterialFilter(null, null));
            // Today plus 9.5 hours puts the start time picker at 09:30, which drops the 09:00 cut
            // of the same user.
            Control<DateTimePicker>(filter, "dateTimePickerTimeStart").Value = DateTime.Today.AddHours(9.5);
            // The employee is given by user name, and the report shows the full name from Users.
            Control<TextBox>(filter, "textBoxEmployee").Text = "bob";
            // A2 cut again at 11:00: alike cuts make one row
            using (var connection = new SqliteConnection("Data Source=" + LANDAVELClientFolders.CutlogDBFullFileName))
            {
                connection.Open();
                new SqliteCommand("INSERT INTO Cuts (OrderID, OrderType, VIN, FDCode, [Timestamp], Title, Width, Length, Username, ThumbnailFile) VALUES " +
                    "(1, 0, 'VIN1', 'A2', '2026-01-06 11:00:00', 'Ford_Focus_SE_2014_[F]_(A2)', 30, 48, 'bob', 'a3.jpg')", connection).ExecuteNonQuery();
            }
            string text = RunToText(ReportKind.EployeeVSCuts, filter.CollectData());

            Assert.Contains("Employee: Bob Smith", text);
            // only bob's two A2 cuts of 10:00 and 11:00 are within 09:30-17:00: 2 cuts, 8 ft, 20 sq ft
            Assert.Contains("2 Bob Smith Ford_Focus_SE_2014", text);
            // Both A2 cuts share title and size, so they make one row of 48 + 48 = 96 in = 8 ft.
            Assert.Contains("A2 REG 8.00 20", text);
            // B1 was cut by another user, so the employee filter keeps it out.
            Assert.DoesNotContain("B1", text);
            Assert.Contains("Area, sq ft: 20.00", text);
        }
    }
}
