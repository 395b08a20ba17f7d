/*
 * Tests the report tool's unattended and dialog-driven jobs against seeded client and Accounting
 * databases. Reports are started from saved configurations, through event files, command-line
 * parameters or a hand-off from a second start. Several small dialogs are driven through their
 * private controls. Tests share static state (Program.CmdParameters, the report configuration
 * folder, the filter registry keys, the rules file), so each test resets what it sets. Any modal
 * dialog is answered by a UI timer armed just before the click that opens it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.Reports;
using LANDAVEL.Client.Reports.Controllers;
using LANDAVEL.Client.Reports.Controls;
using LANDAVEL.Client.Framework.Services;
using LANDAVEL.Client.Framework.UI.Forms;
using TalneVan.Helpers;
using Xunit;
using ReportKind = LANDAVEL.Client.Reports.Model.Enum.Reports;
using static LANDAVEL.Tests.Reports.ReportRun;

namespace LANDAVEL.Tests.Reports
{
    /// <summary>The report tool's jobs around the reports: scheduled runs (command line, event files) with saved
    /// configurations, and the small dialogs of the toolbar and the filters. Forms: run under Xvfb.</summary>
    [Collection("WinForms")]
    public class ReportToolJobsTests
    {
        /// <summary>
        /// Start of the filter range used throughout; with a finish two days later, the first two
        /// seeded cuts fall inside the range and the third falls outside it.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 1, 5);

        public ReportToolJobsTests()
        {
            // Seeds the client database with one user and three cuts. The third cut is timestamped
            // after the finish day, which lets the reports' date filtering be checked by its
            // absence ('Toyota' must not appear). The cuts are 24x60 in (10 sq ft), 20x36 in (5 sq
            // ft) and 12x12 in.
            MakeClientDatabases(
                "INSERT INTO Users (Username, FullName) VALUES ('bob', 'Bob Smith');" +
                "INSERT INTO Cuts (OrderID, OrderType, VIN, FDCode, [Timestamp], Title, Width, Length, Username, ThumbnailFile) VALUES " +
                "(1, 0, 'VIN1', 'A1', '2026-01-05 09:00:00', 'Ford_Focus_SE_2014_[S]_(A1)', 24, 60, 'bob', 'a1.jpg'), " +
                "(2, 0, 'VIN2', 'B1', '2026-01-07 13:30:00', 'Honda_Civic_LX_2018_[S]_(B1)', 20, 36, 'bob', 'b1.jpg'), " +
                "(3, 0, 'VIN3', 'C1', '2026-01-08 08:00:00', 'Toyota_Camry_SE_2020_[S]_(C1)', 12, 12, 'bob', 'c1.jpg')");
        }

        /// <summary>The cut log filter's choices of 5-7 January saved as the configuration "Weekly", then forgotten.</summary>
        private static string SaveWeeklyConfiguration()
        {
            // A filter with no parent or controller is enough to set and persist its choices
            // outside the report window.
            var filter = new ReportFDCutLogClient(null, null) { Report = ReportKind.ClientFDCutLog };
            Control<DateTimePicker>(filter, "dateTimePickerDateStart").Value = Day;
            Control<DateTimePicker>(filter, "dateTimePickerDateFinish").Value = Day.AddDays(2);
            // Stores the chosen dates as the filter's remembered choice, which SaveSettings below
            // reads to write the named configuration.
            filter.RememberChoice();
            // no folder yet: saving the configuration makes it
            string folder = Path.Combine(LANDAVELGlobal.ReportCfgPath, filter.Name);
            // Removing any earlier configuration folder leaves exactly one saved configuration,
            // which callers rely on when they use Single().
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            new ReportSettingsController(null).SaveSettings(filter.Name, Path.Combine(folder, "Weekly.reg"));
            // Clears the remembered choice so a later run can only get the date range from the
            // "Weekly" file, not from leftover choices.
            filter.ClearChoice();
            return filter.Name;
        }

        /// <summary>Shows the report window until a new cut log PDF is written; its text.</summary>
        private static string RunWindowUntilReport(Action whileShown)
        {
            // Old cut log PDFs are deleted first so the wait below cannot be satisfied by an
            // earlier run's file.
            Directory.CreateDirectory(LANDAVELClientFolders.ReportsPath);
            foreach (string old in Directory.GetFiles(LANDAVELClientFolders.ReportsPath, "ClientFDCutLog_*.pdf"))
            {
                File.Delete(old);
            }
            var form = new FormReporting();
            try
            {
                form.Show();
                Application.DoEvents();
                // The action starts the run (for example by dropping an event file) only after the
                // window is shown, so the window is there to react to it.
                whileShown();
                string pdf = null;
                // Polls up to 600 times at 100 ms, about a minute, pumping messages each time so
                // the window's handlers can run. Only a file with non-zero length counts as
                // written.
                for (int i = 0; i < 600 && pdf == null; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                    pdf = Directory.GetFiles(LANDAVELClientFolders.ReportsPath, "ClientFDCutLog_*.pdf").FirstOrDefault(f => new FileInfo(f).Length > 0);
                }
                Assert.NotNull(pdf);
                // Waits a further half second after the PDF first has content before reading it.
                Thread.Sleep(500);
                string text = PdfText(pdf);
                File.Delete(pdf);
                return text;
            }
            finally
            {
                // the tray balloon of the scheduled run, shown from the background run, is put away before the window goes
                var tray = (NotifyIcon)typeof(FormReporting).GetField("notifyIcon1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                // The dispose goes through Invoke so it runs on the form's UI thread; the form is
                // closed only after that.
                form.Invoke((MethodInvoker)tray.Dispose);
                form.Close();
                form.Dispose();
                // Forces finalizers of the disposed form and its components to run before the next
                // test starts.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        [Fact]
        public void A_saved_configuration_is_listed_and_a_report_event_file_runs_the_report_with_it()
        {
            // Returns the filter's name, which is both the configuration folder name and the key
            // GetSettings looks up.
            string filterName = SaveWeeklyConfiguration();
            Assert.Equal("Weekly", new ReportSettingsController(null).GetSettings(filterName).Single().Title);
            // An event file named report<N>.ev holds the configuration title as its only content.
            string eventFile = Path.Combine(LANDAVELClientFolders.WtatchUpFullPath, "report15.ev");

            // The window picks up the event file while it is shown and produces the cut log from
            // the "Weekly" configuration.
            string text = RunWindowUntilReport(() => File.WriteAllText(eventFile, "Weekly"));

            // Only the two in-range cuts are counted: the second cut appears, the later third cut
            // does not, and the total is 2.
            Assert.Contains("Honda_Civic_LX_2018_[S]_(B1)", text);
            Assert.DoesNotContain("Toyota", text);
            Assert.Contains("Cuts: 2", text);
            // Waits up to five seconds for the event file to be removed, showing the tool consumes
            // it instead of leaving it to re-trigger.
            for (int i = 0; i < 50 && File.Exists(eventFile); i++)
            {
                Thread.Sleep(100);
            }
            Assert.False(File.Exists(eventFile));
        }

        [Fact]
        public void The_command_line_runs_the_report_with_its_saved_configuration()
        {
            SaveWeeklyConfiguration();
            // report=15 is expected to be the client cut log, since the run is awaited as a
            // ClientFDCutLog PDF; cfg names the saved configuration.
            Program.CmdParameters = ReportCmdParameters.Parse(new[] { "report=15", "cfg=Weekly" });
            try
            {
                // No action is needed: the window starts the run from Program.CmdParameters when
                // it is shown.
                string text = RunWindowUntilReport(() => { });

                Assert.Contains("Ford_Focus_SE_2014_[S]_(A1)", text);
                Assert.DoesNotContain("Toyota", text);
            }
            finally
            {
                // CmdParameters is static and read by every later FormReporting, so it is reset
                // even when an assert fails.
                Program.CmdParameters = new ReportCmdParameters();
            }
        }

        [Fact]
        public void The_clients_report_request_selects_the_report_with_its_days()
        {
            // reportsw selects the report node and reportdays sets how many days back the start
            // date goes. For example, 3 gives today minus 3 days.
            Program.CmdParameters = ReportCmdParameters.Parse(new[] { "reportsw=18", "reportdays=3" });
            var form = new FormReporting();
            try
            {
                form.Show();
                Application.DoEvents();
                // Tree nodes are keyed by the report's numeric value as a string, so "18" is the
                // node for reportsw=18.
                Assert.Equal("18", ((TreeView)form.Controls.Find("treeView1", true).Single()).SelectedNode.Name);
                Assert.Equal(DateTime.Today.AddDays(-3), ((DateTimePicker)form.Controls.Find("dateTimePickerDateStart", true).Single()).Value.Date);
            }
            finally
            {
                Program.CmdParameters = new ReportCmdParameters();
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void A_second_start_hands_its_scheduled_run_to_the_running_tool()
        {
            // a running tool: it listens on the port of the instance file, as SingleInstanceHelper's first start does
            string instanceFile = Path.Combine(LANDAVELClientFolders.TempPath, "ReportTool.instance");
            // Port 0 lets the OS choose a free loopback port; writing that port to the instance
            // file makes Program.Main treat the tool as already running.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            File.WriteAllText(instanceFile, ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            string[] eventFiles = new[] { "report15.ev", "reportsw18_3.ev" }.Select(f => Path.Combine(LANDAVELClientFolders.WtatchUpFullPath, f)).ToArray();
            try
            {
                // the scheduled run as report<N>.ev holding the configuration, the client's report to show as reportsw<N>_<D>.ev (FormReporting's watcher)
                Assert.Equal(0, Program.Main(new[] { "report=15", "cfg=Weekly" }));
                Assert.Equal("Weekly", File.ReadAllText(eventFiles[0]));
                // The client's request becomes reportsw<N>_<D>.ev, here report 18 over 3 days;
                // only its existence is checked.
                Assert.Equal(0, Program.Main(new[] { "reportsw=18", "reportdays=3" }));
                Assert.True(File.Exists(eventFiles[1]));
            }
            finally
            {
                // Restores the static parameters, releases the port and removes the instance file
                // and both event files so later starts are not handed off.
                Program.CmdParameters = new ReportCmdParameters();
                listener.Stop();
                File.Delete(instanceFile);
                foreach (string eventFile in eventFiles)
                {
                    File.Delete(eventFile);
                }
            }
        }

        /// <summary>Answers the next dialog of type T that opens (modal: the handler under test waits on it).</summary>
        private static void WhenShown<T>(Action<T> answer) where T : Form
        {
            // A WinForms timer ticks on the UI thread, so it still fires inside the modal loop
            // that the triggering PerformClick enters and can reach the dialog there.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only a visible form counts, so a form of the same type that is open but hidden
                // is not answered.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    // The timer is stopped and disposed before answering, so each call answers
                    // exactly one dialog.
                    timer.Stop();
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        private static TreeView Tree(FormReporting form)
        {
            // treeView1 is a private field of FormReporting and is read by reflection.
            return (TreeView)typeof(FormReporting).GetField("treeView1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void Roll_width_rules_set_in_their_dialog_round_the_cuts_of_the_job_summary_imitation_also_when_scheduled()
        {
            // Constructed only for the databases its constructor prepares; the job summary reads
            // the Accounting data it seeds.
            new AccountingReportsTests();
            // Starting without a rules file makes the rule added in the dialog the only one, as
            // Single() below requires.
            File.Delete(MeasurementsServices.RulesFile);
            var form = new FormReporting();
            try
            {
                form.Show();
                Application.DoEvents();
                // Selecting the job summary node makes the window show its filter, found next by
                // control name.
                Tree(form).SelectedNode = Tree(form).Nodes.Find(((int)ReportKind.JobSummaryAuto).ToString(), true).Single();
                var filter = Control<ReportJobSummaryExt>(form, "ReportJobSummaryExt");
                Control<DateTimePicker>(filter, "dateTimePickerDateStart").Value = Day;
                Control<DateTimePicker>(filter, "dateTimePickerDateFinish").Value = Day.AddDays(2);

                WhenShown<FormRollWidthRulesList>(dialog =>
                {
                    var grid = dialog.Controls.OfType<DataGridView>().Single();
                    // Adds a rule for pattern type "S" with widths typed unsorted; the filter
                    // keeps them ascending as {36, 60}.
                    grid.Rows.Add("S", "60, 36");
                    dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                // Opens the modal rules dialog, which the timer armed above fills in and confirms.
                Control<Button>(filter, "buttonRollWidths").PerformClick();

                Assert.Equal("1 rule(s) defined", Control<TextBox>(filter, "textBoxRollWidths").Text);
                var rule = new MeasurementsServices().GetRollWidthRoundingRules().Single();
                // The rule is stored against the report it was set in.
                Assert.Equal((int)ReportKind.JobSummaryAuto, rule.ReportID);
                Assert.Equal(new[] { 36.0, 60.0 }, filter.RollWidthsByTypes["S"]);

                // the [S] cuts 24 in wide are counted on a 36 in roll, when the widths are to be rounded up
                Assert.Contains("Sq ft cut: 37 Sq ft full: 37", RunToText(ReportKind.JobSummaryAuto, filter.CollectData()));
                Control<CheckBox>(filter, "checkBoxNormalize").Checked = true;
                string text = RunToText(ReportKind.JobSummaryAuto, filter.CollectData());
                Assert.Contains("Sq ft cut: 37 Sq ft full: 43", text);

                // so are they in a scheduled run, which takes the rules of the report itself
                filter.RememberChoice();
                Assert.Contains("Sq ft cut: 37 Sq ft full: 43", RunToText(ReportKind.JobSummaryAuto, null));
            }
            finally
            {
                form.Close();
                form.Dispose();
                // The rules file is removed so later tests start without rounding rules.
                File.Delete(MeasurementsServices.RulesFile);
            }
        }

        [Fact]
        public void A_price_rule_added_in_the_pricing_dialog_prices_the_cuts_of_the_cut_log()
        {
            using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + LANDAVELClientFolders.ClientDBFullFileName))
            {
                connection.Open();
                // Pattern types are seeded so the rule dialog's combo box has a type with
                // ShortName "S" to select.
                new Mono.Data.Sqlite.SqliteCommand("INSERT INTO PatternTypes (TypeID, FullName, ShortName, SortOrder) VALUES ('1', 'Side windows', 'S', 1), ('2', 'Windshield', 'F', 2)", connection).ExecuteNonQuery();
            }
            var form = new FormPricing(null);
            Guid table;
            try
            {
                form.Show();
                // The dialog is answered with a per-sq-ft price of 2.5 for "S" cuts whose title
                // matches "ford".
                WhenShown<FormPricingEditRule>(dialog =>
                {
                    var types = Control<ComboBox>(dialog, "comboBox2");
                    types.SelectedIndex = types.Items.Cast<LANDAVEL.Client.EntityModel.PatternTypeInfo>().ToList().FindIndex(t => t.ShortName == "S");
                    Control<CheckBox>(dialog, "checkBoxPerSQFTPrice").Checked = true;
                    Control<TextBox>(dialog, "textBoxPerSQFTPrice").Text = "2.5";
                    Control<TextBox>(dialog, "textBoxTrimPattern").Text = "ford";
                    Control<Button>(dialog, "buttonOK").PerformClick();
                });
                Control<Button>(form, "buttonAdd").PerformClick();

                // The price table's id is kept to feed the cut log filter once the pricing form is
                // closed.
                table = form.TableId;
                var rule = (LANDAVEL.Client.EntityModel.PriceTableItemInfo)Control<ListView>(form, "listViewRules").Items.Cast<ListViewItem>().Single().Tag;
                Assert.Equal("S", rule.EntityID);
                // The title pattern is stored upper-cased.
                Assert.Equal("FORD", rule.TitlePattern);
                Assert.Equal(2.5, rule.PerSQFTPrice);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }

            // the cut log priced by that table: the Ford side window cut of 10 sq ft at 2.5
            var filter = new ReportFDCutLogClient(null, null) { Report = ReportKind.ClientFDCutLog };
            Control<DateTimePicker>(filter, "dateTimePickerDateStart").Value = Day;
            Control<DateTimePicker>(filter, "dateTimePickerDateFinish").Value = Day.AddDays(2);
            // The cut log is priced by entering the table's id in the filter's price table box.
            Control<TextBox>(filter, "textBoxPriceTable").Text = table.ToString();
            string text = RunToText(ReportKind.ClientFDCutLog, filter.CollectData());
            // Worked through: the Ford cut is 24 x 60 = 1440 sq in = 10 sq ft at 2.5, giving
            // 25.00. The Honda cut, 20 x 36 = 720 sq in = 5 sq ft, matches no rule and is priced
            // 0.00.
            Assert.Contains("10.00 25.00", text);
            Assert.Contains("5.00 0.00", text);
        }

        [Fact]
        public void A_configuration_exported_to_a_package_is_imported_again()
        {
            new AccountingReportsTests();
            using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + LANDAVELAccountingFolders.DBFullPath))
            {
                connection.Open();
                // One vendor and two materials are added to the Accounting database so their round
                // trip through the package can be checked.
                new Mono.Data.Sqlite.SqliteCommand("INSERT INTO Vendor (Name, Phone) VALUES ('Film Supply', '555-0300');" +
                    "INSERT INTO Material (Name, FactoryPart, Width, Length, PriceFoot, PriceRoll) VALUES ('Tint 20', 'T20', 30, 100, 2, 200), ('Old film', 'O1', 20, 50, 1, 50);", connection).ExecuteNonQuery();
            }
            string filterName = SaveWeeklyConfiguration();
            // Writes a filter's current choices back after SaveWeeklyConfiguration cleared them,
            // so the filter's registry key exists to be exported. The check after import looks for
            // that key.
            new ReportFDCutLogClient(null, null) { Report = ReportKind.ClientFDCutLog }.RememberChoice();
            // A fresh folder per run means the export writes exactly one .fcfg file there.
            string folder = Path.Combine(Path.GetTempPath(), "landavel-cfg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string package;
            using (var export = new FormCfgExport())
            {
                export.Show();
                foreach (string box in new[] { "checkBoxAccounting", "checkBoxVendors", "checkBoxLabor", "checkBoxMaterials", "checkBoxReportsCfg" })
                {
                    Control<CheckBox>(export, box).Checked = true;
                }
                // Chooses to export only materials that are in the inventory; the import check
                // below expects one of the two materials.
                Control<RadioButton>(export, "radioButtonMaterialsInv").Checked = true;
                Control<TextBox>(export, "textBox1").Text = folder;
                Control<Button>(export, "buttonRun").PerformClick();
                package = Directory.GetFiles(folder, "*.fcfg").Single();
                Assert.Equal("Saved to " + package, Control<Label>(export, "labelResult").Text);
            }
            // the next export starts with these choices
            using (var export = new FormCfgExport())
            {
                export.Show();
                Assert.True(Control<CheckBox>(export, "checkBoxLabor").Checked);
                Assert.Equal(folder, Control<TextBox>(export, "textBox1").Text);
            }

            // another installation: an empty Accounting DB, no report configurations
            Make(LANDAVELAccountingFolders.DBFullPath, "Accounting.sql", "");
            Directory.Delete(LANDAVELGlobal.ReportCfgPath, true);
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\LANDAVELSoftware\TalneVan\ReportFilters", false);
            using (var import = new FormCfgImport())
            {
                import.Show();
                var panel = import.Controls.OfType<LANDAVEL.Client.Framework.UI.Controls.CfgExportImpotCtl>().Single();
                Control<TextBox>(import, "textBox1").Text = package;
                // Browsing the package is committed by hand so the form reads its contents.
                // Options follow what the package holds: Labor is on, Inventory cannot be chosen.
                panel.OnBrowseCommited(new object[] { package });
                Assert.True(Control<CheckBox>(import, "checkBoxLabor").Checked);
                Assert.False(Control<CheckBox>(import, "checkBoxInventory").Enabled);
                Control<Button>(import, "buttonRun").PerformClick();
                Assert.Equal("Imported from " + package, Control<Label>(import, "labelResult").Text);
            }

            using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + LANDAVELAccountingFolders.DBFullPath))
            {
                connection.Open();
                Func<string, object> scalar = sql => new Mono.Data.Sqlite.SqliteCommand(sql, connection).ExecuteScalar();
                Assert.Equal("Film Supply", scalar("select Name from Vendor"));
                Assert.Equal(2L, scalar("select count(*) from Labor"));
                Assert.Equal(40.0, scalar("select LaborRate from OptionsSettings where Username = 'bob'"));
                // only the materials of the inventory, and not the inventory itself
                Assert.Equal("Tint 20", scalar("select group_concat(Name) from Material"));
                Assert.Equal(0L, scalar("select count(*) from MaterialInventory"));
            }
            Assert.True(File.Exists(Path.Combine(LANDAVELGlobal.ReportCfgPath, filterName, "Weekly.reg")));
            Assert.NotNull(RegistryHelper.ReadKey(Microsoft.Win32.Registry.CurrentUser, @"Software\LANDAVELSoftware\TalneVan\ReportFilters\" + filterName, "dateTimePickerDateStart"));

            // a client without Accounting takes only the report configurations
            File.Delete(LANDAVELAccountingFolders.DBFullPath);
            Directory.Delete(LANDAVELGlobal.ReportCfgPath, true);
            using (var import = new FormCfgImport())
            {
                import.Show();
                Control<TextBox>(import, "textBox1").Text = package;
                import.Controls.OfType<LANDAVEL.Client.Framework.UI.Controls.CfgExportImpotCtl>().Single().OnBrowseCommited(new object[] { package });
                Control<CheckBox>(import, "checkBoxAccounting").Checked = false;
                Control<Button>(import, "buttonRun").PerformClick();
                Assert.Equal("Imported from " + package, Control<Label>(import, "labelResult").Text);
            }
            Assert.True(File.Exists(Path.Combine(LANDAVELGlobal.ReportCfgPath, filterName, "Weekly.reg")));
            // The export folder is removed; the configuration folder and registry keys are left as
            // the import restored them.
            Directory.Delete(folder, true);
        }
    }
}
