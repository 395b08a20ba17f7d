/*
 * Exercises the report tool end to end against SQLite databases rebuilt from the schema scripts
 * before every test. The constructor points the client at the test web server, recreates the cut
 * log, client and registration databases with fixed rows, and deletes the remembered report
 * filters from the registry, so each test starts from the same state. Tests build a Cut log filter
 * control, turn it into filter data with CollectData and hand that to Run, which starts the
 * controller's background run and blocks until one of its callbacks fires. The produced PDF is
 * read back as words, and sent mail is checked in the folders the test server writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Reports;
using LANDAVEL.Client.Reports.Controllers;
using LANDAVEL.Client.Reports.Controls;
using LANDAVEL.Client.Reports.Model;
using LANDAVEL.Tests.WebServer;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;
using TalneVan;
using UglyToad.PdfPig;
using Xunit;
using FormSteps = LANDAVEL.Tests.Accounting.Inventory.FormSteps;
using ReportKind = LANDAVEL.Client.Reports.Model.Enum.Reports;

namespace LANDAVEL.Tests.Reports
{
    /// <summary>
    /// The report tool (005): the report window, a report run in the background (and mailed), the filter choices it
    /// remembers, and the report "Cut log", on the client databases made from the schemas. Forms: run under Xvfb.
    /// </summary>
    [Collection("WinForms")]
    public class ReportToolTests : IClassFixture<WebServerFixture>
    {
        /// <summary>
        /// The registration database lives in the client data folder; the owner's-lock test adds a
        /// row to it directly, so it is kept as a field.
        /// </summary>
        private static readonly string RegDB = Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.REGDB_FILENAME);
        /// <summary>
        /// First day of every Cut log range in these tests; the filter ends two days later, so the
        /// fourth cut, dated the day after that, falls outside it.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 1, 5);
        private readonly WebServerFixture server;

        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs before every test and each
        /// one gets freshly made databases.
        /// </summary>
        public ReportToolTests(WebServerFixture server)
        {
            this.server = server;
            server.UseServer();
            // Four cuts in three orders: A1 and A2 by one user, B1 at 23:30 on the last day of the
            // range, and C1 the day after the range; only the last must be left out of the report.
            Make(LANDAVELClientFolders.CutlogDBFullFileName, "ClientCutLog.sql",
                "INSERT INTO Users (Username, FullName) VALUES ('bob', 'Bob Smith');" +
                "INSERT INTO Cuts (OrderID, OrderType, VIN, FDCode, [Timestamp], Title, Width, Length, Username, ThumbnailFile) VALUES " +
                "(1, 0, 'VIN1', 'A1', '2026-01-05 09:00:00', 'Ford_Focus_SE_2014_[S]_(A1)', 24, 60, 'bob', 'a1.jpg'), " +
                "(1, 0, 'VIN1', 'A2', '2026-01-06 10:00:00', 'Ford_Focus_SE_2014_[F]_(A2)', 30, 48, 'bob', 'a2.jpg'), " +
                "(2, 0, 'VIN2', 'B1', '2026-01-07 23:30:00', 'Honda_Civic_LX_2018_[S]_(B1)', 20, 36, 'ann', 'b1.jpg'), " +
                "(3, 0, 'VIN3', 'C1', '2026-01-08 08:00:00', 'Toyota_Camry_SE_2020_[S]_(C1)', 12, 12, 'bob', 'c1.jpg')");
            // The client database gets its schema only, with no rows.
            Make(LANDAVELClientFolders.ClientDBFullFileName, "ClientDB.sql", "");
            // Supplies the customer key, contact details and location, which the report header and
            // the mail sender and body are taken from.
            Make(RegDB, "ClientRegDB.sql",
                "INSERT INTO Customer (CDKey) VALUES ('CD-123');" +
                "INSERT INTO ContactDetails (FirstName, LastName, CompanyName, Email, Phone) VALUES ('Ann', 'Lee', 'Film Shop', 'shop@example.com', '555-0100');" +
                "INSERT INTO Locations ([Type], AddressLine1, City, Zip) VALUES (0, '1 Main St', 'Springfield', '12345')");
            // Passing false lets the delete pass quietly when no filters were remembered yet.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\LANDAVELSoftware\TalneVan\ReportFilters", false);
        }

        /// <summary>
        /// Deletes the file first, so the database holds exactly the schema script plus the given
        /// rows; both are sent as one command text.
        /// </summary>
        private static void Make(string file, string schema, string rows)
        {
            File.Delete(file);
            using (var connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", schema)) + rows, connection).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Searches the whole control tree by name; Single throws when the name matches no control
        /// or more than one.
        /// </summary>
        private static T Control<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>The "Cut log" filter set to 5-7 January 2026, sending to the e-mail when one is given.</summary>
        private static ReportFDCutLogClient CutLogFilter(string email)
        {
            // Both constructor arguments are null here; the filter is used only for its controls
            // and CollectData.
            var filter = new ReportFDCutLogClient(null, null) { Report = ReportKind.ClientFDCutLog };
            Control<DateTimePicker>(filter, "dateTimePickerDateStart").Value = Day;
            Control<DateTimePicker>(filter, "dateTimePickerDateFinish").Value = Day.AddDays(2);
            Control<TextBox>(filter, "textBoxEMail").Text = email ?? "";
            // A null e-mail leaves the send box unticked and the address empty, so the run mails
            // nothing and the result's e-mail slot stays null.
            Control<CheckBox>(filter, "checkBoxSendEmail").Checked = email != null;
            return filter;
        }

        /// <summary>Runs the report as the window does, in the background; the result {report, file, e-mail, last run} or the failure.</summary>
        private static object[] Run(ReportKind report, object[] filterData, out Exception failure)
        {
            // Both callbacks pass the useful value in the second slot of their argument array: the
            // result array on success, the exception on failure.
            object[] result = null;
            Exception error = null;
            var done = new ManualResetEvent(false);
            new ReportContoller().RunReportAsync(report, filterData, new ReportSettingsInfo { ReportId = (int)report },
                p => { result = (object[])p[1]; done.Set(); }, p => { error = (Exception)p[1]; done.Set(); }, null);
            // Fails the test if neither callback fires within 60 seconds, instead of blocking for
            // ever.
            Assert.True(done.WaitOne(60000));
            failure = error;
            return result;
        }

        /// <summary>
        /// Joins the words of each page with spaces and the pages with newlines, so a multi-word
        /// title or label can be matched as one substring.
        /// </summary>
        private static string PdfText(string file)
        {
            using (var pdf = PdfDocument.Open(file))
            {
                return string.Join("\n", pdf.GetPages().Select(p => string.Join(" ", p.GetWords().Select(w => w.Text))));
            }
        }

        [Fact]
        public void CutLog_over_a_date_range_lists_the_cuts_of_that_range()
        {
            Exception failure;
            // No e-mail, so the run writes a PDF only.
            object[] result = Run(ReportKind.ClientFDCutLog, CutLogFilter(null).CollectData(), out failure);

            Assert.Null(failure);
            // Result slots: 1 is the PDF path, 2 the e-mail it was sent to, or null when no mail
            // went out.
            string pdf = (string)result[1];
            Assert.Equal(LANDAVELClientFolders.ReportsPath, Path.GetDirectoryName(pdf));
            Assert.StartsWith("ClientFDCutLog_", Path.GetFileName(pdf));
            Assert.Null(result[2]);
            string text = PdfText(pdf);
            Assert.Contains("Cut log", text);
            Assert.Contains("Film Shop", text);
            Assert.Contains("Ford_Focus_SE_2014_[S]_(A1)", text);
            Assert.Contains("Ford_Focus_SE_2014_[F]_(A2)", text);
            Assert.Contains("Honda_Civic_LX_2018_[S]_(B1)", text);
            // C1's timestamp is the day after the range's last day, so it is excluded, while B1 at
            // 23:30 on that last day is kept because the finish is stretched to 23:59:59.
            Assert.DoesNotContain("Toyota_Camry", text);
            Assert.Contains("Bob Smith", text);
            Assert.Contains("Cuts: 3", text);
            // 24 x 60 in = 10 sq ft, 30 x 48 = 10, 20 x 36 = 5
            Assert.Contains("Area, sq ft: 25.00", text);
            // The PDF sits in the shared reports folder, so each test removes its own.
            File.Delete(pdf);
        }

        [Fact]
        public void A_report_with_an_email_is_sent_through_the_server_with_the_pdf_attached()
        {
            Exception failure;
            object[] result = Run(ReportKind.ClientFDCutLog, CutLogFilter("boss@example.com").CollectData(), out failure);

            Assert.Null(failure);
            Assert.Equal("boss@example.com", result[2]);
            // The test server writes each mail into its own folder with a mail.json; Single picks
            // the one addressed to this recipient and fails if there are none or several.
            string mailFolder = Directory.GetDirectories(Path.Combine(server.Folder, "mail")).Single(d => File.ReadAllText(Path.Combine(d, "mail.json")).Contains("boss@example.com"));
            var mail = JObject.Parse(File.ReadAllText(Path.Combine(mailFolder, "mail.json")));
            // The sender is the shop e-mail from the registration database's contact details.
            Assert.Equal("shop@example.com", (string)mail["From"]);
            Assert.Equal("LANDAVEL Reporting ClientFDCutLog", (string)mail["Subject"]);
            Assert.Contains("ClientFDCutLog", (string)mail["Body"]);
            Assert.Contains("Film Shop, Ann Lee, 555-0100", (string)mail["Body"]);
            // The attachment keeps the file name of the PDF the run produced.
            string attachment = Path.Combine(mailFolder, Path.GetFileName((string)result[1]));
            Assert.Contains("Honda_Civic_LX_2018_[S]_(B1)", PdfText(attachment));
            File.Delete((string)result[1]);

            // Send to E-mail in the report window mails it to the filter's address, its send box left unticked
            string caption = null;
            // The original PATH is kept so it can be put back once the window closes.
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepends the test shell folder, so programs the report window starts through the
            // shell are found there before any system ones.
            Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "stubs", "shell")) + Path.PathSeparator + path);
            using (var form = new FormReporting())
            {
                new FormSteps()
                    .When(() => form.Visible, () =>
                    {
                        var tree = Control<TreeView>(form, "treeView1");
                        // Report nodes are keyed by the report's numeric id, so Find locates the
                        // Cut log node in any branch of the tree.
                        tree.SelectedNode = tree.Nodes.Find(((int)ReportKind.ClientFDCutLog).ToString(), true).Single();
                        Control<DateTimePicker>(form, "dateTimePickerDateStart").Value = Day;
                        Control<TextBox>(form, "textBoxEMail").Text = "desk@example.com";
                        // The send box of the window's filter is never ticked; pressing the
                        // toolbar e-mail button alone must still mail the report to the typed
                        // address.
                        FormSteps.Handler(form, "toolStripButtonEmail_Click");
                    })
                    .When(() => FormSteps.OpenMessageBox != null, () =>
                    {
                        // The caption of the message box that the e-mail button raises is kept for
                        // the assertion after the form has closed.
                        caption = FormSteps.OpenMessageBox.Text;
                        FormSteps.OpenMessageBox.Close();
                        form.Close();
                    })
                    .ShowDialog(form);
            }
            Environment.SetEnvironmentVariable("PATH", path);
            Assert.Equal("Information", caption);
            // Exactly one mail folder names the address typed in the window.
            Assert.Single(Directory.GetDirectories(Path.Combine(server.Folder, "mail")), d => File.ReadAllText(Path.Combine(d, "mail.json")).Contains("desk@example.com"));
        }

        [Fact]
        public void Filter_choices_are_remembered_restored_and_cleared()
        {
            // Starts from a filter with an e-mail set and then changes the length and makes fields
            // before remembering.
            var filter = CutLogFilter("boss@example.com");
            Control<NumericUpDown>(filter, "numericUpDownLength").Value = 1.5m;
            Control<TextBox>(filter, "textBoxMakes").Text = "Ford, Honda";
            filter.RememberChoice();

            var restored = new ReportFDCutLogClient(null, null);
            // A new filter built with null arguments still reads the choices back from the
            // registry.
            Assert.True(restored.RestoreChoice());
            object[] data = restored.CollectData();
            Assert.Equal(Day, data[2]);
            // Only the finish date is stored, and CollectData stretches it to the last second of
            // that day: the range's last day plus 23:59:59.
            Assert.Equal(Day.AddDays(2).Add(new TimeSpan(23, 59, 59)), data[3]);
            // The makes text is split on commas and trimmed, so "Ford, Honda" comes back as two
            // names.
            Assert.Equal(new[] { "Ford", "Honda" }, (string[])data[9]);
            Assert.Equal(1.5m, data[10]);
            Assert.Equal("boss@example.com", data[14]);

            // a run remembers when it ran: the next run may start from there
            Exception failure;
            // One second earlier than now, plus the extra minute below, gives the recorded run
            // time some slack.
            DateTime before = DateTime.Now.AddSeconds(-1);
            // This run uses a fresh filter without makes, yet the remembered makes survive it: a
            // run records only its last-run time.
            Run(ReportKind.ClientFDCutLog, CutLogFilter(null).CollectData(), out failure);
            Assert.Null(failure);
            var next = new ReportFDCutLogClient(null, null);
            next.RestoreChoice();
            Assert.InRange(next.LastRun, before.AddMinutes(-1), DateTime.Now);
            Assert.Equal(new[] { "Ford", "Honda" }, (string[])next.CollectData()[9]);

            next.ClearChoice();
            // After ClearChoice nothing is left to restore, so RestoreChoice returns false.
            Assert.False(new ReportFDCutLogClient(null, null).RestoreChoice());
        }

        [Fact]
        public void The_owners_lock_keeps_the_report_permissions_in_force()
        {
            string globalConfig = Path.Combine(LANDAVELClientFolders.ROOT_FOLDER, "GlobalConfig.json");
            // Removes any saved global configuration, so no effective report permissions are set
            // when the lock is added.
            File.Delete(globalConfig);
            using (var connection = new SqliteConnection("Data Source=" + RegDB))
            {
                connection.Open();
                // A row in ClientLock puts the owner's lock in force; with it and no permissions
                // saved, the run must fail.
                new SqliteCommand("INSERT INTO ClientLock (LockMD5) VALUES ('5ebe2294ecd0e0f08eab7690d2a6ee69')", connection).ExecuteNonQuery();
            }
            try
            {
                Exception failure;
                Run(ReportKind.ClientFDCutLog, CutLogFilter(null).CollectData(), out failure);
                // The failure reaches the test through the error callback of the background run.
                Assert.Contains("privileges", failure.Message);

                // With Customers saved as the effective report permissions, the same Cut log run
                // succeeds under the lock.
                new GlobalConfigInfo { EffectiveReportPermissions = ReportPermissions.Customers }.Save();
                object[] result = Run(ReportKind.ClientFDCutLog, CutLogFilter(null).CollectData(), out failure);
                Assert.Null(failure);
                File.Delete((string)result[1]);
            }
            finally
            {
                // Deleted in finally, so the saved permissions do not carry over to other tests
                // that read the global configuration.
                File.Delete(globalConfig);
            }
        }
    }
}
