/*
 * Hosts the report tool's main window, with a tree of reports on the left. For the selected node
 * it shows a filter control in the General tab and, for most reports, a schedule control in the
 * Schedule tab. A node can be selected by a click, by command-line parameters or by an event file
 * dropped into the watched folder; each way runs treeView1_AfterSelect, which builds the filter
 * and hands it the roll-width rules and any one-shot period. The Run and e-mail buttons gather the
 * filter's data and pass it to ReportContoller.RunReportAsync, whose callbacks open the output
 * file or say where it was sent. Scheduled runs take the same route but report through tray
 * balloons instead of dialogs.
 */
using LANDAVEL.Client.Framework;
using LANDAVEL.Client.Framework.Helpers;
using LANDAVEL.Client.Framework.Interfaces;
using LANDAVEL.Client.Framework.LocalDataControllers;
using LANDAVEL.Client.Framework.Model;
using LANDAVEL.Client.Framework.Services;
using LANDAVEL.Client.Framework.UI.Forms;
using LANDAVEL.Client.Reports.Controllers;
using LANDAVEL.Client.Reports.Model.Enum;
using TalneVan;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.Reports.Controls;
using LANDAVEL.Client.Reports.Model;
using LANDAVEL.Client.EntityModel;
using IxvoTia;
using System.Diagnostics;
using LANDAVEL.Client.EntityModel.Enum;
using static LANDAVEL.Client.EntityModel.LANDAVELDelegates;
using LANDAVEL.Client.EntityModel.Model.SchedulingUtilityModels;

namespace LANDAVEL.Client.Reports
{
    using Reports = LANDAVEL.Client.Reports.Model.Enum.Reports;

    /// <summary>
    /// Load must run before any selection or run, because it creates the controllers, services and
    /// rule list that treeView1_AfterSelect and RunReport use.
    /// </summary>
    public class FormReporting : Form
    {
        #region STUFF
        /// <summary>
        /// Filter control currently in panel1. It is rebuilt on every tree selection and stays null
        /// when the selected node matches no report case.
        /// </summary>
        LANDAVEL.Client.Reports.Controls.ReportFilter filter = null;
        /// <summary>
        /// Schedule control shown in panel2 for the current report. It stays null for reports built
        /// without one, such as CutsSummaryLinked, EployeeVSCuts and JobSummaryAuto.
        /// </summary>
        LANDAVEL.Client.Reports.Controls.ReportSchedule sch = null;
        /// <summary>
        /// Set by SetEmployeeMode; when it is true, Load disables every toolStrip2 item except the
        /// e-mail button.
        /// </summary>
        bool employeeMode = false;

        /// <summary>
        /// Report of the currently selected tree node, parsed from the node's Name. RunReport and
        /// the command-line copy both use it.
        /// </summary>
        Reports report = Reports.None;
        /// <summary>
        /// Report to select at start, taken from the constructor or from the ReportToShow
        /// command-line parameter.
        /// </summary>
        Reports SelectedReport = Reports.None;
        MeasurementsServices measurementsServices = new MeasurementsServices();

        /// <summary>
        /// Runs reports in the background and reports back through success and error callbacks;
        /// created in Load.
        /// </summary>
        private ReportContoller asyncReportController;
        private ClientV2LocalController controller;
        private CutLogService cutLogService;
        private IxvoTia.FormProgress progress;
        private WebAPIWrapper webApiCtrl;
        private ClientWrapper clientWrapper;
        private bool forceEmailOnly;
        private ClientWrapper ClientWrapper;
        /// <summary>
        /// One-shot period settings. SetSelectedReportSettings fills the list with a single item,
        /// and treeView1_AfterSelect applies item 0 to the new filter and then sets the field to
        /// null, so later selections start without it.
        /// </summary>
        private List<ReportSettingsItemInfo> predefinedSettings;
        /// <summary>
        /// Watches the event folder for new .ev files. Its handler runs on a thread-pool thread,
        /// which is why node selection goes through TreeNodeSelect.
        /// </summary>
        private System.IO.FileSystemWatcher eventFolderWatcher;
        private ReportSettingsItemInfo SelectedReportSettings;
        /// <summary>
        /// Roll-width rounding rules for all reports, loaded once in Load and filtered per report
        /// on each selection.
        /// </summary>
        private List<RollWidthRoundingRule> RollWidthsRules;

        /// <summary>
        /// Signature used to marshal TreeNodeSelect back onto the UI thread through Invoke.
        /// </summary>
        private delegate void TreeNodeSelectDelegate(TreeView tree, TreeNode node);
        #endregion
        #region PROPERTIES
        /// <summary>
        /// Filled from the client wrapper during Load.
        /// </summary>
        CustomerInfo Customer
        {
            get;
            set;
        }
        #endregion
        #region MESSAGES
        /// <summary>
        /// Answers the program's show-first-instance message by bringing this window to the front.
        /// Every message, that one included, still goes on to the base handler.
        /// </summary>
        protected override void WndProc(ref Message message)
        {
            if (message.Msg == Program.WM_SHOWFIRSTINSTANCE)
            {
                Program.ShowToFront(this.Handle);
            }

            base.WndProc(ref message);
        }

        #endregion

        #region INIT
        public FormReporting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the report and settings to open with; the parameterless constructor it chains to
        /// builds the controls first.
        /// </summary>
        public FormReporting(LANDAVEL.Client.Reports.Model.Enum.Reports selectedReport, bool runImmediately, ReportSettingsItemInfo reportSettings) : this()
        {
            this.SelectedReport = selectedReport;
            this.SelectedReportSettings = reportSettings;
        }

        /// <summary>
        /// Reads the global configuration and turns employee mode on only when the lock check
        /// returns false and the effective permissions contain the EmployeeRestrictedMode flag. It
        /// never sets employeeMode back to false.
        /// </summary>
        private void SetEmployeeMode()
        {
            GlobalConfigInfo configInfo = new GlobalConfigInfo();
            configInfo.Load();
            CryptoOLEController crypto = new CryptoOLEController();
            if (!crypto.CheckLockMD5(Guid.NewGuid().ToString()))
            {
                if ((configInfo.EffectivePermissions & PermissionCategoriesLANDAVELClient.EmployeeRestrictedMode) == PermissionCategoriesLANDAVELClient.EmployeeRestrictedMode)
                {
                    employeeMode = true;
                }

            }
        }

        /// <summary>
        /// Builds services and controllers, starts the folder watcher and applies command-line
        /// parameters, all while a Loading progress window is shown. Any exception is logged and
        /// shown in an error box rather than closing the form.
        /// </summary>
        private void FormReporting_Load(object sender, EventArgs e)
        {
            try
            {
                // The progress window is shown and pumped with DoEvents so that it paints before
                // the slower setup below.
                progress = new FormProgress("Loading...");
                progress.Show();
                Application.DoEvents();
                priceTableService = new PriceTableService(new PriceTablesOLEController(), new WebApiProvider());
                SelectedReportSettings = null;
                measurementsServices = new MeasurementsServices();
                toolStripDropDownReport.Visible = false;
                toolStripDropDownButtonEmail.Visible = false;
                SetEmployeeMode();
                asyncReportController = new ReportContoller();
                RollWidthsRules = measurementsServices.GetRollWidthRoundingRules();
                // Only *.ev files placed directly in the watch folder raise Created, since
                // subdirectories are excluded.
                eventFolderWatcher = new System.IO.FileSystemWatcher(LANDAVELClientFolders.WtatchUpFullPath, "*.ev");
                eventFolderWatcher.Created += eventFolderWatcher_Created;
                eventFolderWatcher.IncludeSubdirectories = false;
                eventFolderWatcher.EnableRaisingEvents = true;
                clientWrapper = new ClientWrapper();
                Customer = clientWrapper.GetCustomer();
                webApiCtrl = new WebAPIWrapper();
                ClientWrapper = new ClientWrapper();
                report = Reports.None;
                this.controller = new ClientV2LocalController();
                cutLogService = new CutLogService();
                treeView1.ExpandAll();
                Text = Program.OEM.ProductName + " - " + Text;
                notifyIcon1.BalloonTipTitle = Program.OEM.CompanyName;
                notifyIcon1.Text = string.Format(notifyIcon1.Text, Program.OEM.CodeName);
                // In employee mode every toolStrip2 item except the plain e-mail button is
                // disabled, including Run, the format drop-downs, Pricing and Labor reference.
                if (employeeMode)
                {
                    foreach (ToolStripItem c in toolStrip2.Items)
                    {
                        if (c.Name == this.toolStripButtonEmail.Name)
                            continue;
                        else
                            c.Enabled = !employeeMode;

                    }
                }
                // A report to run is handled first. A command line that names both therefore runs
                // ReportToRun and then shows ReportToShow, which ends up as the selected node.
                if (Program.CmdParameters.ReportToRun != Reports.None)
                {
                    RunScheduledReport();
                }
                if (Program.CmdParameters.ReportToShow != Reports.None)
                {
                    SelectedReport = Program.CmdParameters.ReportToShow;
                    if (SelectedReport != Reports.None)
                    {
                        // A positive day count builds the one-shot period before selecting, so the
                        // filter created on selection receives it. For example, ReportDays 1 gives
                        // yesterday 00:00:00 through today 23:59:59.
                        if (Program.CmdParameters.ReportDays > 0 && SelectedReport != Reports.None)
                        {
                            SetSelectedReportSettings(Program.CmdParameters.ReportDays);
                        }
                        SetSelectedReport(SelectedReport);
                    }
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                TalneVan.ExcHandler.ProcessException(ex, LANDAVELApplications.Reports.ToString());
                TalneVan.Helpers.AsyncFormHelper.ShowMessage(this, ex.Message, "Error"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error
                );
            }
            finally
            {
                // The loading window is hidden and replaced by a Processing instance, which
                // RunReport and FormReporting_Activated use afterwards.
                progress.Hide();
                progress = new FormProgress("Processing...");
            }
        }
        /// <summary>
        /// Selects node in tree, re-entering itself through Invoke when called from another thread,
        /// such as the folder watcher's, since the tree may only be changed on the thread that
        /// created it.
        /// </summary>
        public void TreeNodeSelect(TreeView tree, TreeNode node)
        {
            if (tree.InvokeRequired)
            {
                TreeNodeSelectDelegate passDisableLogin = TreeNodeSelect;
                Invoke(passDisableLogin, new object[] { tree, node });
            }
            else
            {
                tree.SelectedNode = node;
            }
        }

        /// <summary>
        /// Looks the node up by its Name, which holds the report's numeric value, searching all
        /// levels. It selects only when exactly one node matches, so a value with no node changes
        /// nothing, and neither does 0, which both category nodes carry. Selecting raises
        /// treeView1_AfterSelect, which builds the filter.
        /// </summary>
        private void SetSelectedReport(LANDAVEL.Client.Reports.Model.Enum.Reports reportToSelect)
        {
            TreeNode[] foundNodes = this.treeView1.Nodes.Find(((int)reportToSelect).ToString(), true);
            if (foundNodes.Length == 1)
            {
                TreeNodeSelect(treeView1, foundNodes[0]);
            }
        }


        /// <summary>
        /// need this to "emulate" attributes for sch form
        /// </summary>
        private void SetSelectedReportSettings(int days)
        {
            // The period runs from midnight days before today to 23:59:59 today, both written as
            // local-culture date strings. For days 7 it spans from midnight seven days back to the
            // last second of today; days 0 covers today only.
            SelectedReportSettings = new ReportSettingsItemInfo();
            DateTime dtCur = DateTime.Now;
            SelectedReportSettings.Attributes.Add("period", new string[] {
                                new DateTime(dtCur.Year, dtCur.Month, dtCur.Day, 00, 00, 00).Subtract(new TimeSpan(days, 00, 00, 00)).ToString()
                                , new DateTime(dtCur.Year, dtCur.Month, dtCur.Day, 23, 59, 59).ToString()

                            });
            // Wrapped in a one-item list because treeView1_AfterSelect reads predefinedSettings[0]
            // and then clears the field.
            predefinedSettings = new List<ReportSettingsItemInfo> { SelectedReportSettings };
        }
        /// <summary>
        /// Method is triggered when file is placed by job processor
        /// This is our scheduler
        /// </summary>
        private void eventFolderWatcher_Created(object sender, FileSystemEventArgs e)
        {
            // Handles two name patterns. A reportsw<id>_<days>.ev file selects a report with a
            // period, and a report<id>.ev file runs a report using the file's text as the
            // configuration name. The file may already be gone when the event arrives, hence the
            // existence check.
            if (System.IO.File.Exists(e.FullPath))
            {
                if (e.Name.StartsWith("reportsw"))
                {
                    // For reportsw16_7.ev the trimmed name is 16_7, giving id 16 and days 7. A
                    // name without an underscore has no element 1, so the indexing throws. A
                    // non-numeric day count leaves intrdays at 0, so the period covers today only.
                    string reportid = e.Name.Replace("reportsw", string.Empty).Replace(".ev", string.Empty).Split('_')[0];
                    string reportdays = e.Name.Replace("reportsw", string.Empty).Replace(".ev", string.Empty).Split('_')[1];
                    int intreportid = -1; int intrdays = 0;
                    if (int.TryParse(reportid, out intreportid))
                    {
                        int.TryParse(reportdays, out intrdays);
                        SetSelectedReportSettings(intrdays);
                        SetSelectedReport((Reports)intreportid);
                    }
                }
                // A reportsw file also passes this test, but its trimmed name starts with sw and
                // fails the parse, so it is never run here. The half-second wait comes before the
                // file is read, so that a file still being written has time to complete.
                if (e.Name.StartsWith("report"))
                {
                    System.Threading.Thread.Sleep(500);
                    string cfgName = System.IO.File.ReadAllText(e.FullPath);
                    string newname = e.Name.Replace("report", string.Empty).Replace(".ev", string.Empty);
                    int intreport = -1;
                    if (int.TryParse(newname, out intreport))
                    {
                        // Passes the request through the shared command-line parameters, which
                        // RunScheduledReport reads. For report12.ev the id is 12 and the file's
                        // whole text becomes the configuration name. Only a file whose id parses
                        // is deleted; others stay in the folder.
                        Program.CmdParameters.ReportToRun = (Reports)intreport;
                        Program.CmdParameters.ReportCfgName = cfgName;
                        RunScheduledReport();
                        System.Threading.Thread.Sleep(100);
                        System.IO.File.Delete(e.FullPath);
                    }
                }
            }
        }

        /// <summary>
        /// Hides Form.Dispose, so it runs only when called through a FormReporting reference. It
        /// disposes the progress window before the form itself.
        /// </summary>
        public new void Dispose()
        {
            progress.Dispose();
            base.Dispose();
        }
        #endregion
        #region CORE
        /// <summary>
        /// Rebuilds the work area for the chosen node: it resets the toolbar buttons, clears
        /// panel1, and creates the filter and schedule controls the report needs. It then wires in
        /// the roll-width rules and any one-shot period. A node name that matches no case leaves
        /// panel1 empty, so RunReport does nothing for it; errors are logged and shown.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

            try
            {
                toolStripDropDownReport.Visible = false;
                toolStripDropDownButtonEmail.Visible = false;
                panel1.Controls.Clear();
                // Convert.ToInt32 throws for a node Name that is not a number, and the catch below
                // reports that.
                report = (Reports)Convert.ToInt32(e.Node.Name);
                filter = null;
                toolStripButtonRun.Visible = true;
                toolStripButtonEmail.Visible = true;
                sch = null;

                switch (report)
                {

                    case Reports.ClientFDCutLog:
                        filter = new LANDAVEL.Client.Reports.Controls.ReportFDCutLogClient(this.controller, priceTableService);
                        sch = new Controls.ReportSchedule(report);
                        toolStripButtonEmail.Enabled = true;
                        break;
                    case Reports.ClientFDCutLogExt:
                        // Only this report picks an output format through the drop-downs, so the
                        // plain Run and E-mail buttons are hidden in their favour.
                        toolStripDropDownReport.Visible = true;
                        toolStripDropDownButtonEmail.Visible = true;
                        toolStripButtonRun.Visible = false;
                        toolStripButtonEmail.Visible = false;
                        filter = new LANDAVEL.Client.Reports.Controls.ReportFDCutLogExtClient(controller, priceTableService);
                        sch = new Controls.ReportSchedule(report);
                        toolStripButtonEmail.Enabled = true;
                        break;
                    case Reports.ClientCutsSummary:
                        // Receives the e-mail choice from the last RunReport call at the moment it
                        // is built.
                        filter = new LANDAVEL.Client.Reports.Controls.ReportCutsSummaryFilter(forceEmailOnly);
                        sch = new Controls.ReportSchedule(report);
                        toolStripButtonEmail.Enabled = true;
                        break;
                    case Reports.CutsSummaryLinked:
                        // Built from the accounting database path and template folder rather than
                        // the local controller, and without a schedule control.
                        filter = new LANDAVEL.Client.Reports.Controls.ReportCutsSummaryLinkedFilter(LANDAVELAccountingFolders.DBFullPath, LANDAVELAccountingFolders.REPORTS_TEMPLATE_FOLDER);
                        toolStripButtonEmail.Enabled = true;
                        break;
                    case Reports.FDCutLogExtWithMaterial:
                        filter = new LANDAVEL.Client.Reports.Controls.ReportFDCutLogExtAccounting(controller, priceTableService);
                        sch = new Controls.ReportSchedule(report);
                        toolStripButtonEmail.Enabled = true;
                        break;
                    case Reports.InventoryStock:
                        filter = new LANDAVEL.Client.Reports.Controls.ReportInventosyStockFilter(controller);
                        sch = new Controls.ReportSchedule(report);
                        toolStripButtonEmail.Enabled = true;
                        break;
                    case Reports.FilmConsumption:
                    case Reports.FilmConsumptionSummary:
                        filter = new LANDAVEL.Client.Reports.Controls.ReportFilmConsumptionFilter(controller);
                        sch = new Controls.ReportSchedule(report);
                        toolStripButtonEmail.Enabled = true;
                        break;
                    case Reports.JobDetailed:
                    case Reports.JobSummary:
                        filter = new LANDAVEL.Client.Reports.Controls.ReportJobFilter(controller, priceTableService);
                        sch = new Controls.ReportSchedule(report);
                        toolStripButtonEmail.Enabled = true;
                        break;
                    case Reports.EployeeVSCuts:
                        filter = new LANDAVEL.Client.Reports.Controls.ReportEmpMaterialFilter(controller, cutLogService);
                        toolStripButtonEmail.Enabled = true;
                        break;
                    case Reports.JobSummaryAuto:
                        filter = new ReportJobSummaryExt(controller, priceTableService);
                        toolStripButtonEmail.Enabled = true;
                        break;
                    case Reports.LaborSummary:
                        filter = new Controls.ReportLaborSummaryFilter(controller);
                        sch = new Controls.ReportSchedule(report);
                        toolStripButtonEmail.Enabled = true;
                        break;
                    case Reports.LaborVsRevenue:
                        filter = new Controls.ReportLaborVsRevenueFilter();
                        sch = new Controls.ReportSchedule(report);
                        toolStripButtonEmail.Enabled = true;
                        break;
                    case Reports.CutLogLabor:
                        filter = new LANDAVEL.Client.Reports.Controls.ReportFDCutlogLabor(priceTableService,cutLogService);
                        sch = new Controls.ReportSchedule(report);
                        toolStripButtonEmail.Enabled = true;
                        break;

                }

                // Every step below needs a filter. Rules, settings and the click handler are
                // handed to it before it is added to the panel.
                if (filter != null)
                {
                    filter.Report = report;
                    filter.PredefinedSettings = predefinedSettings;
                    if (sch != null)
                    {
                        sch.PredefinedSettings = predefinedSettings;
                    }
                    panel2.Controls.Clear();
                    // Only rules whose ReportID equals the current report's number reach the
                    // filter, and the per-type map is derived from that same subset.
                    filter.RollWidthsRules = RollWidthsRules.FindAll(r => r.ReportID == (int)report);//by default set for current report?????

                    filter.RollWidthsByTypes = MeasurementsHelper.GetRollWithdsByTypes(filter.RollWidthsRules);

                    // Opens the rule list editor. parameters[0] must be the TextBox showing the
                    // rule count, which is updated only on OK. The rules are reloaded from the
                    // dialog and filtered again whatever the result, so after a cancel the filter
                    // still takes its rules from fm.Rules.
                    filter.OnRollWidthsClick += (object[] parameters) =>
                    {
                        FormRollWidthRulesList fm = new FormRollWidthRulesList();
                        fm.SelectedReportID = (Reports)report;
                        if (fm.ShowDialog() == DialogResult.OK)
                        {
                            (parameters[0] as TextBox).Text = string.Format("{0} rule(s) defined", fm.Rules.Count);
                        }

                        filter.RollWidthsRules = fm.Rules.FindAll(r => r.ReportID == (int)report);//by default set for current report?????
                        filter.RollWidthsByTypes = MeasurementsHelper.GetRollWithdsByTypes(filter.RollWidthsRules);
                    };
                    if (sch != null)
                    {
                        panel2.Controls.Add(sch);
                    }
                    panel1.Controls.Add(filter);
                    // The stored choice is restored first, so a predefined period applied after it
                    // is the last value set.
                    filter.RestoreChoice();
                    if (predefinedSettings != null)
                    {
                        // the period of the report asked for (reportsw=N reportdays=D) goes to its filter once
                        filter.SetPredefinedSettings(predefinedSettings[0]);
                        predefinedSettings = null;
                    }
                }
            }
            catch (Exception ex)
            {
                ExcHandler.ProcessException(ex, LANDAVELApplications.Reports.ToString());
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds the selected report. It needs exactly one control in panel1, the filter, and that
        /// filter must pass ValidateCtl. Its CollectData output goes to RunReportAsync together
        /// with the report id and fileType, which is null for the plain buttons. The success
        /// callback shows where the report was sent or opens the saved file in Explorer; the error
        /// callback logs and shows the exception.
        /// </summary>
        private void RunReport(bool sendToEmail, string fileType)
        {
            if (panel1.Controls.Count == 1)
            {
                TalneVan.Helpers.AsyncFormHelper.ShowForm(progress);
                (this.panel1.Controls[0] as ReportFilter).ForceEmailOnly = sendToEmail;
                if (!(this.panel1.Controls[0] as ReportFilter).ValidateCtl())
                {
                    progress.Hide();
                    return;
                }
                // Stored so that a CutsSummary filter built on a later selection starts with the
                // same e-mail choice.
                forceEmailOnly = sendToEmail;
                progress.Show();
                Cursor = Cursors.WaitCursor;
                object[] parameters = (this.panel1.Controls[0] as ReportFilter).CollectData();
                List<ReportSettingsItemInfo> Settings = new List<ReportSettingsItemInfo>();
                asyncReportController.RunReportAsync(report, parameters, new ReportSettingsInfo() { ReportId = (int)report,FileType=fileType},
                    (Parameters) =>
                    {
                        TalneVan.Helpers.AsyncFormHelper.SetCursor(this, Cursors.Default);
                        TalneVan.Helpers.AsyncFormHelper.HideForm(progress);
                        // In the controller's result array, element 2 holds the e-mail recipient
                        // when the report was sent; otherwise element 1 holds the output file
                        // path.
                        object[] result = (Parameters[1] as object[]);
                        if (result[2] != null)
                        {
                            TalneVan.Helpers.AsyncFormHelper.ShowMessage(this, string.Format("Report sent to {0}", result[2])
                                , "Information"
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Information
                            );
                        }
                        else
                        {
                            if (result[1] != null && File.Exists(result[1].ToString()))
                            {
                                // Explorer receives the file path as its argument, which opens the
                                // file with its associated program.
                                Process.Start("explorer.exe", result[1].ToString());
                            }
                        }
                    }, (Parameters) =>
                    {
                        Exception ex = (Parameters[1] as Exception);
                        ExcHandler.ProcessException(ex, LANDAVELApplications.Reports.ToString());
                        TalneVan.Helpers.AsyncFormHelper.HideForm(progress);
                        TalneVan.Helpers.AsyncFormHelper.SetCursor(this, Cursors.Default);
                        TalneVan.Helpers.AsyncFormHelper.ShowMessage(this, ex.Message.ToString(), "Error"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Error
                        );
                    }, null);
            }
        }

        /// <summary>
        /// Runs the report named in Program.CmdParameters.ReportToRun without user input. It
        /// selects the node so the filter shows, and passes the configuration name, if there is
        /// one, as a ReportConfiguration setting with a CfgName attribute. Start and outcome are
        /// shown as tray balloons instead of message boxes.
        /// </summary>
        private void RunScheduledReport()
        {
            LogMessageWithTrayToolTip(string.Format("Starting scheduled report {0}", Program.CmdParameters.ReportToRun), ToolTipIcon.Info);
            SetSelectedReport(Program.CmdParameters.ReportToRun);
            List<ReportSettingsItemInfo> Settings = new List<ReportSettingsItemInfo>();
            if (!string.IsNullOrEmpty(Program.CmdParameters.ReportCfgName))
            {
                ReportSettingsItemInfo ri = new ReportSettingsItemInfo() { Title = "ReportConfiguration" };
                ri.Attributes.Add("CfgName", new string[] { Program.CmdParameters.ReportCfgName });
                Settings.Add(ri);
            }
            // Parameters are null here, so the controller has only the settings list to work from,
            // with no filter data.
            asyncReportController.RunReportAsync(Program.CmdParameters.ReportToRun, null, new ReportSettingsInfo() { ReportId = (int)Program.CmdParameters.ReportToRun, SettingsList = Settings },
                 (Parameters) =>
                 {
                     object[] result = (Parameters[1] as object[]);
                     if (result[2] != null)
                     {
                         LogMessageWithTrayToolTip(string.Format("Report sent to {0}", result[2])
                                , ToolTipIcon.Info
                             );
                     }
                     else
                     {
                         LogMessageWithTrayToolTip(string.Format("Report saved to {0}", result[1])
                             , ToolTipIcon.Info
                         );
                     }
                 }, (Parameters) =>
                 {
                     Exception ex = (Parameters[1] as Exception);

                     LogMessageWithTrayToolTip(ex.Message, ToolTipIcon.Error);

                     ExcHandler.ProcessException(ex, LANDAVELApplications.Reports.ToString());
                 }, null);
            // Cleared as soon as the run is started, not when it finishes, so a later event file
            // or Load sees no pending run.
            Program.CmdParameters.ReportToRun = Reports.None;
        }

        private string ValidateUser()
        {
            string result = null;

            return result;
        }

        #endregion
        #region MENU
        private void toolStripButtonRun_Click(object sender, EventArgs e)
        {

            RunReport(false, null);

        }
        #endregion

        /// <summary>
        /// Opens the pricing dialog modally; errors are logged but not shown.
        /// </summary>
        private void toolStripButtonPricing_Click(object sender, EventArgs e)
        {
            try
            {
                FormPricing form = new FormPricing(webApiCtrl);
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                TalneVan.ExcHandler.ProcessException(ex, LANDAVELApplications.Reports.ToString());
            }
        }

        /// <summary>
        /// Brings the progress window forward when the user returns to this form while it is
        /// visible.
        /// </summary>
        private void FormReporting_Activated(object sender, EventArgs e)
        {
            if (progress.Visible) progress.Activate();
        }

        /// <summary>
        /// Created in Load and handed to the filters built in treeView1_AfterSelect.
        /// </summary>
        private IPriceTableService priceTableService;

        private void toolStripButtonEmail_Click(object sender, EventArgs e)
        {
            RunReport(true, null);
        }

        /// <summary>
        /// Copies a launcher command line for the current report with a one-day period. For report
        /// 16 it reads reportlouncher.exe report=16 days=1, prefixed by the install folder path.
        /// </summary>
        private void toolStripButtonCmd_Click(object sender, EventArgs e)
        {
            try
            {
                string cl = string.Format("reportlouncher.exe report={0} days=1", (int)report);
                string clFinal = Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, cl);
                Clipboard.SetText(clFinal, TextDataFormat.Text);
                MessageBox.Show("The command line text copied to the clipboard", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TalneVan.ExcHandler.ProcessException(ex, LANDAVELApplications.Reports.ToString());
            }
        }
        /// <summary>
        /// Loads the accounting executable by path and creates its labor list form by type name. If
        /// the type is not found, CreateInstance returns null and the ShowDialog call throws, which
        /// the catch reports.
        /// </summary>
        private void toolStripButtonLaborRef_Click(object sender, EventArgs e)
        {
            try
            {
                Assembly refLibLinked = System.Reflection.Assembly.LoadFile(LANDAVELAccountingFolders.ExeFullPath);
                Form frm = (Form)refLibLinked.CreateInstance("Accounting.frmRefLaborList");
                frm.ShowDialog();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TalneVan.ExcHandler.ProcessException(ex, LANDAVELApplications.Reports.ToString());
            }
        }

        /// <summary>
        /// The format menu items each call RunReport with a fixed file type. The first three build
        /// locally; the CSV and PDF items further down send by e-mail.
        /// </summary>
        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunReport(false, "xlsx");
        }

        private void pDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunReport(false, "pdf");
        }

        private void cSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunReport(false, "csv");
        }

        /// <summary>
        /// E-mail variants of the CSV and PDF items; there is no Excel item for e-mail.
        /// </summary>
        private void cSVToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            RunReport(true, "csv");
        }

        private void pDFToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            RunReport(true, "pdf");
        }

        private void exportConfogurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FormCfgExport fm = new FormCfgExport();
                fm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TalneVan.ExcHandler.ProcessException(ex, LANDAVELApplications.Reports.ToString());
            }
        }

        /// <summary>
        /// After the dialog closes, the configuration is reloaded and employeeMode is evaluated
        /// again.
        /// </summary>
        private void globalSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FormGlobalSettings fm = new FormGlobalSettings();
                fm.ShowDialog();
                Program.CONFIG.Load();
                SetEmployeeMode();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TalneVan.ExcHandler.ProcessException(ex, LANDAVELApplications.Reports.ToString());
            }
        }

        private void importConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FormCfgImport fm = new FormCfgImport();
                fm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TalneVan.ExcHandler.ProcessException(ex, LANDAVELApplications.Reports.ToString());
            }
        }

        /// <summary>
        /// Shows message as a five-second tray balloon titled with the company name;
        /// ToolTipIcon.None suppresses it. The tray text is reset each time, replacing the template
        /// text filled in during Load.
        /// </summary>
        private void LogMessageWithTrayToolTip(string message, ToolTipIcon baloonIcon)
        {
            if (baloonIcon != ToolTipIcon.None)
            {
                notifyIcon1.Text = string.Format("{0} Report Tool", Program.OEM.CodeName);
                notifyIcon1.ShowBalloonTip(5000, Program.OEM.CompanyName, message, baloonIcon);
            }
        }

        #region DESIGNER
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private LANDAVEL.Reports.Controls.LANDAVELTreeView treeView1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButtonRun;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonPricing;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripButton toolStripButtonEmail;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem permissionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonLaborRef;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownReport;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonEmail;
        private System.Windows.Forms.ToolStripMenuItem cSVToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exportConfogurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem globalSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importConfigurationToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;

        /// <summary>
        /// Disposes the designer components, among them the tray icon, only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each report node's Name is the numeric Reports value that
        /// SetSelectedReport searches for and treeView1_AfterSelect converts back, so changing a
        /// Name changes which report the node opens. Both category nodes use 0, and Cuts summary
        /// linked gets its Name 5 inline when it is created.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Cut log ");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Cut log extended");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Cuts summary report");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Employee vs cuts");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Cut log with time flag");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Client", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5});
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Cut log extended with material");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Inventory in stock");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Film consumption summary");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Film consumption detailed");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Job summary");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Job detailed");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Job summary (imitation)");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Labor summary");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Labor vs Revenue");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Accounting", new System.Windows.Forms.TreeNode[] {
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14,
            treeNode15,
            new System.Windows.Forms.TreeNode("Cuts summary linked") { Name = "5" }});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReporting));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.permissionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportConfogurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.globalSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new LANDAVEL.Reports.Controls.LANDAVELTreeView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonRun = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownReport = new System.Windows.Forms.ToolStripDropDownButton();
            this.cSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonEmail = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButtonEmail = new System.Windows.Forms.ToolStripDropDownButton();
            this.cSVToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pDFToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonPricing = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLaborRef = new System.Windows.Forms.ToolStripButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 566);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1110, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.permissionsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1110, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // permissionsToolStripMenuItem
            // 
            this.permissionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportConfogurationToolStripMenuItem,
            this.importConfigurationToolStripMenuItem,
            this.toolStripMenuItem2,
            this.globalSettingsToolStripMenuItem});
            this.permissionsToolStripMenuItem.Name = "permissionsToolStripMenuItem";
            this.permissionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.permissionsToolStripMenuItem.Text = "Settings";
            // 
            // exportConfogurationToolStripMenuItem
            // 
            this.exportConfogurationToolStripMenuItem.Name = "exportConfogurationToolStripMenuItem";
            this.exportConfogurationToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.exportConfogurationToolStripMenuItem.Text = "Export configuration...";
            this.exportConfogurationToolStripMenuItem.Click += new System.EventHandler(this.exportConfogurationToolStripMenuItem_Click);
            // 
            // importConfigurationToolStripMenuItem
            // 
            this.importConfigurationToolStripMenuItem.Name = "importConfigurationToolStripMenuItem";
            this.importConfigurationToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.importConfigurationToolStripMenuItem.Text = "Import configuration...";
            this.importConfigurationToolStripMenuItem.Click += new System.EventHandler(this.importConfigurationToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(191, 6);
            // 
            // globalSettingsToolStripMenuItem
            // 
            this.globalSettingsToolStripMenuItem.Name = "globalSettingsToolStripMenuItem";
            this.globalSettingsToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.globalSettingsToolStripMenuItem.Text = "Global settings...";
            this.globalSettingsToolStripMenuItem.Click += new System.EventHandler(this.globalSettingsToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip2);
            this.splitContainer1.Size = new System.Drawing.Size(1110, 542);
            this.splitContainer1.SplitterDistance = 257;
            this.splitContainer1.TabIndex = 2;
            // 
            // treeView1
            // 
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(0, 25);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "15";
            treeNode1.Text = "Cut log ";
            treeNode2.Name = "16";
            treeNode2.Text = "Cut log extended";
            treeNode3.Name = "18";
            treeNode3.Text = "Cuts summary report";
            treeNode4.Name = "1";
            treeNode4.Text = "Employee vs cuts";
            treeNode5.Name = "28";
            treeNode5.Text = "Cut log with time flag";
            treeNode6.Name = "0";
            treeNode6.Text = "Client";
            treeNode6.ToolTipText = "Client reports";
            treeNode7.Name = "20";
            treeNode7.Text = "Cut log extended with material";
            treeNode8.Name = "6";
            treeNode8.Text = "Inventory in stock";
            treeNode9.Name = "12";
            treeNode9.Text = "Film consumption summary";
            treeNode10.Name = "7";
            treeNode10.Text = "Film consumption detailed";
            treeNode11.Name = "9";
            treeNode11.Text = "Job summary";
            treeNode12.Name = "8";
            treeNode12.Text = "Job detailed";
            treeNode13.Name = "25";
            treeNode13.Text = "Job summary (imitation)";
            treeNode14.Name = "26";
            treeNode14.Text = "Labor summary";
            treeNode15.Name = "27";
            treeNode15.Text = "Labor vs Revenue";
            treeNode16.Name = "0";
            treeNode16.Text = "Accounting";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode6,
            treeNode16});
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.Size = new System.Drawing.Size(257, 517);
            this.treeView1.TabIndex = 1;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(257, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(849, 514);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(841, 488);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(835, 482);
            this.panel1.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(841, 488);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Schedule";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(835, 482);
            this.panel2.TabIndex = 0;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonRun,
            this.toolStripDropDownReport,
            this.toolStripSeparator1,
            this.toolStripButtonEmail,
            this.toolStripDropDownButtonEmail,
            this.toolStripSeparator2,
            this.toolStripButtonPricing,
            this.toolStripButtonLaborRef});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(849, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripButtonRun
            // 
            this.toolStripButtonRun.Image = global::LANDAVEL.Client.Reports.Properties.Resources.control_play;
            this.toolStripButtonRun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRun.Name = "toolStripButtonRun";
            this.toolStripButtonRun.Size = new System.Drawing.Size(83, 22);
            this.toolStripButtonRun.Text = "Run report";
            this.toolStripButtonRun.ToolTipText = "Build and show report";
            this.toolStripButtonRun.Click += new System.EventHandler(this.toolStripButtonRun_Click);
            // 
            // toolStripDropDownReport
            // 
            this.toolStripDropDownReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cSVToolStripMenuItem,
            this.pDFToolStripMenuItem,
            this.excelToolStripMenuItem});
            this.toolStripDropDownReport.Image = global::LANDAVEL.Client.Reports.Properties.Resources.control_play;
            this.toolStripDropDownReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownReport.Name = "toolStripDropDownReport";
            this.toolStripDropDownReport.Size = new System.Drawing.Size(92, 22);
            this.toolStripDropDownReport.Text = "Run report";
            // 
            // cSVToolStripMenuItem
            // 
            this.cSVToolStripMenuItem.Image = global::LANDAVEL.Client.Reports.Properties.Resources.csv;
            this.cSVToolStripMenuItem.Name = "cSVToolStripMenuItem";
            this.cSVToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.cSVToolStripMenuItem.Text = "CSV";
            this.cSVToolStripMenuItem.Click += new System.EventHandler(this.cSVToolStripMenuItem_Click);
            // 
            // pDFToolStripMenuItem
            // 
            this.pDFToolStripMenuItem.Image = global::LANDAVEL.Client.Reports.Properties.Resources.pdf;
            this.pDFToolStripMenuItem.Name = "pDFToolStripMenuItem";
            this.pDFToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.pDFToolStripMenuItem.Text = "PDF";
            this.pDFToolStripMenuItem.Click += new System.EventHandler(this.pDFToolStripMenuItem_Click);
            // 
            // excelToolStripMenuItem
            // 
            this.excelToolStripMenuItem.Image = global::LANDAVEL.Client.Reports.Properties.Resources.excel;
            this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            this.excelToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.excelToolStripMenuItem.Text = "Excel";
            this.excelToolStripMenuItem.Visible = false;
            this.excelToolStripMenuItem.Click += new System.EventHandler(this.excelToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonEmail
            // 
            this.toolStripButtonEmail.Image = global::LANDAVEL.Client.Reports.Properties.Resources.envelope;
            this.toolStripButtonEmail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEmail.Name = "toolStripButtonEmail";
            this.toolStripButtonEmail.Size = new System.Drawing.Size(104, 22);
            this.toolStripButtonEmail.Text = "Send to E-mail";
            this.toolStripButtonEmail.ToolTipText = "Build and then send report to specified e-mail";
            this.toolStripButtonEmail.Click += new System.EventHandler(this.toolStripButtonEmail_Click);
            // 
            // toolStripDropDownButtonEmail
            // 
            this.toolStripDropDownButtonEmail.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cSVToolStripMenuItem1,
            this.pDFToolStripMenuItem1});
            this.toolStripDropDownButtonEmail.Image = global::LANDAVEL.Client.Reports.Properties.Resources.envelope;
            this.toolStripDropDownButtonEmail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonEmail.Name = "toolStripDropDownButtonEmail";
            this.toolStripDropDownButtonEmail.Size = new System.Drawing.Size(113, 22);
            this.toolStripDropDownButtonEmail.Text = "Send to E-mail";
            // 
            // cSVToolStripMenuItem1
            // 
            this.cSVToolStripMenuItem1.Image = global::LANDAVEL.Client.Reports.Properties.Resources.csv;
            this.cSVToolStripMenuItem1.Name = "cSVToolStripMenuItem1";
            this.cSVToolStripMenuItem1.Size = new System.Drawing.Size(95, 22);
            this.cSVToolStripMenuItem1.Text = "CSV";
            this.cSVToolStripMenuItem1.Click += new System.EventHandler(this.cSVToolStripMenuItem1_Click);
            // 
            // pDFToolStripMenuItem1
            // 
            this.pDFToolStripMenuItem1.Image = global::LANDAVEL.Client.Reports.Properties.Resources.pdf;
            this.pDFToolStripMenuItem1.Name = "pDFToolStripMenuItem1";
            this.pDFToolStripMenuItem1.Size = new System.Drawing.Size(95, 22);
            this.pDFToolStripMenuItem1.Text = "PDF";
            this.pDFToolStripMenuItem1.Click += new System.EventHandler(this.pDFToolStripMenuItem1_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonPricing
            // 
            this.toolStripButtonPricing.Image = global::LANDAVEL.Client.Reports.Properties.Resources.money_dollar;
            this.toolStripButtonPricing.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPricing.Name = "toolStripButtonPricing";
            this.toolStripButtonPricing.Size = new System.Drawing.Size(64, 22);
            this.toolStripButtonPricing.Text = "Pricing";
            this.toolStripButtonPricing.ToolTipText = "Specify pricing rules";
            this.toolStripButtonPricing.Click += new System.EventHandler(this.toolStripButtonPricing_Click);
            // 
            // toolStripButtonLaborRef
            // 
            this.toolStripButtonLaborRef.Image = global::LANDAVEL.Client.Reports.Properties.Resources.page_white_gear;
            this.toolStripButtonLaborRef.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLaborRef.Name = "toolStripButtonLaborRef";
            this.toolStripButtonLaborRef.Size = new System.Drawing.Size(109, 22);
            this.toolStripButtonLaborRef.Text = "Labor reference";
            this.toolStripButtonLaborRef.Click += new System.EventHandler(this.toolStripButtonLaborRef_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "{0} Report tool";
            this.notifyIcon1.Visible = true;
            // 
            // FormReporting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1110, 588);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReporting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Report tool";
            this.Activated += new System.EventHandler(this.FormReporting_Activated);
            this.Load += new System.EventHandler(this.FormReporting_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
