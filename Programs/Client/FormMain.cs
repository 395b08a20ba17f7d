/*
 * Drives the client's main window. It shows local database counts and account dates, starts and
 * cancels data synchronization through ClientSynchronizationService, checks for software updates,
 * and opens helper tools and dialogs. A sync can start from the update buttons, from startup
 * parameters, from a server flag, or when an "iu.ev" file appears in a watched folder. The service
 * reports back through four callbacks that update the status text, progress bars and log grid
 * under one shared lock. buttonIncUpdate.Tag records whether a sync is running, and
 * Program.ClientWSServiceHoster.HoldOn is raised when a sync starts and lowered when the UI is
 * reset. Closing normally hides the window to the tray; only Exit clears CLOSE_TO_TRAY so that a
 * real close can happen.
 */
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
using Landavel.Client.Console.Controllers;
using Landavel.Client.Console.Localization;
using Landavel.Client.Console.Model;
using Landavel.Client.Console.Properties;
using LANDAVEL.Client.Framework;
using LANDAVEL.Client.Framework.Helpers;
using LANDAVEL.Client.Framework.Services;
using TalneVan;
using TalneVan.Helpers;
using IxvoTia.Controls;
using ValsaVex.Core;
using ValsaVex.Core.UI;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Landavel.Client.Console
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Key under HKEY_CURRENT_USER where CheckForSoftwareUpdate reads, and both updater
        /// callbacks write, the "SoftwareUpdateCheckDate" value.
        /// </summary>
        const string registryPath = @"SOFTWARE\LANDAVELSoftware\Client";
        /// <summary>
        /// Set from Program.InCodeResourceManager at the end of the constructor; every localized
        /// message and label on this form is looked up here with Program.culture.
        /// </summary>
        System.Resources.ResourceManager resourceManager;
        #region Properties

        /// <summary>
        /// When true, a real close (CLOSE_TO_TRAY false) first asks the user to confirm; no shown
        /// code sets it to false.
        /// </summary>
        bool ASK_BEFORE_EXIT = true;
        /// <summary>
        /// While true, a user close only hides the window and cancels the close. Exit sets it to
        /// false for one close, and a declined confirmation sets it back to true.
        /// </summary>
        bool CLOSE_TO_TRAY = true;
        /// <summary>
        /// Update checker created in the constructor; its two delegates report back to
        /// SoftwareUpdaterOnComplete and SofwtareUpdaterOnError.
        /// </summary>
        SoftwareUpdater softwareUpdater;
        /// <summary>
        /// Set to true when the registration dialog opens. It is reset to false only after a
        /// completed registration in StartRegistration, and Form1_Load checks it before opening
        /// registration at startup.
        /// </summary>
        bool REGISTER_FORM_IS_OPENED;
        /// <summary>
        /// Account record refreshed by each PopulateDBStat run; Unlock passes it to the
        /// registration service and reads its ExpDate afterwards.
        /// </summary>
        CustomerInfo customer;
        /// <summary>
        /// Watches the client's watch-up folder for new "*.ev" files, which act as commands from
        /// outside the process.
        /// </summary>
        FileSystemWatcher eventFolderWatcher;
        ClientSynchronizationService clientSyncService;
        /// <summary>
        /// Lock shared by the four sync callbacks so that status text, log rows and progress
        /// updates from the service are applied one at a time.
        /// </summary>
        object uiLocker;
        #endregion

        /// <summary>
        /// The lock object must exist before the sync service is built, because the service's
        /// callbacks lock on it.
        /// </summary>
        public FormMain()
        {
            uiLocker = new object();
            InitializeComponent();

            // The service receives four callbacks in a fixed order: complete, fail, information
            // message and progress. They must keep this order to match the service's constructor.
            this.clientSyncService = new ClientSynchronizationService(
                this.SyncSrvOnComplete,
                this.SyncSrvOnFail,
                this.SyncSrvOnInformationMessage,
                this.SyncSrvOnProgress
                );

            //let is watch for events folder 
            this.eventFolderWatcher = new FileSystemWatcher(LANDAVELClientFolders.WtatchUpFullPath, "*.ev");
            // Only files created directly in the folder raise Created. Events are switched on
            // last, after the handler is attached, so no file can arrive before it is handled.
            this.eventFolderWatcher.IncludeSubdirectories = false;
            this.eventFolderWatcher.Created += EventFolderWatcher_Created;
            this.eventFolderWatcher.EnableRaisingEvents = true;

            this.toolStripSplitButtonStatistics.ShowDropDownArrow = false;
            this.toolStripSplitButtonStatistics.Alignment = ToolStripItemAlignment.Right;
            this.REGISTER_FORM_IS_OPENED = false;
            // ClientVersion is the running product version, which the updater uses to judge
            // whether the server offers something newer.
            this.softwareUpdater = new SoftwareUpdater()
            {
                ClientVersion = Application.ProductVersion,
                OnErrorDelegate = this.SofwtareUpdaterOnError,
                OnCompleteDelegate = this.SoftwareUpdaterOnComplete
            };
            this.resourceManager = Program.InCodeResourceManager;
        }

        #region Form events

        /// <summary>
        /// The whole setup sits in one try block. A failure at any step shows a generic error box
        /// and passes the exception to ExcHandler, leaving the later steps undone.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                //heading
                string main_name = Application.ProductVersion.EndsWith(".0") ? string.Join(".", Application.ProductVersion.Split('.').Take(3)) : Application.ProductVersion;
                this.Text = string.Format("{0} Client [{1}]", Program.OEM.ProductName, main_name);
                if (String.Compare(LANDAVEL.Client.EntityModel.Singleton<LANDAVEL.Client.Config.ClientConfiguration>.Instance.Name, "release", true) != 0)
                {
                    this.Text += " [" + LANDAVEL.Client.EntityModel.Singleton<LANDAVEL.Client.Config.ClientConfiguration>.Instance.Name.ToUpper() + "]";
                }
                // The incremental update button starts with its normal caption and enabled, and
                // the package button shows a blue "checking" caption until
                // ClientWSHosterOnComplete reports the server state.
                AsyncFormHelper.SetButton(buttonIncUpdate, resourceManager.GetString("BUTTON_IncUpdate", Program.culture), true);
                AsyncFormHelper.SetToolStripButton(this, toolStripButtonPackage, resourceManager.GetString("BUTTON_ServerChecking", Program.culture), null, false, Color.Blue, true, true);

                // The tray text from resources is used as a format string; its {0} placeholder
                // receives the OEM code name.
                this.notifyIcon1.Text = string.Format(this.notifyIcon1.Text, Program.OEM.CodeName);
                {
                    // An "oem.ico" next to the executable, if present, replaces the tray icon set
                    // by the designer.
                    if (File.Exists(Path.Combine(Application.StartupPath, "oem.ico")))
                    {
                        this.notifyIcon1.Icon = new Icon(Path.Combine(Application.StartupPath, "oem.ico"));
                    }
                }

                //set indicators
                PopulateDBStat();
                //get FD version
                List<FileInfo> foundFDFiles = FDFolders.ObtainAllFDExec();
                //could be more than one, has to mach Test and Release binaries
                if (foundFDFiles.Count > 0)
                {
                    System.Diagnostics.FileVersionInfo fvInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(foundFDFiles[0].FullName);
                    System.Drawing.Icon ico = System.Drawing.Icon.ExtractAssociatedIcon(foundFDFiles[0].FullName);
                    this.toolStripButtonFd.Image = ico.ToBitmap();
                    this.toolStripButtonFd.Text = String.Format("{0} v{1}", fvInfo.ProductName, String.Format("{0}.{1}.{2}", fvInfo.FileMajorPart, fvInfo.FileMinorPart, fvInfo.FileBuildPart));
                    this.toolStripButtonFd.Tag = fvInfo.FileName;
                }

                // Any code name other than the fixed literal (compared in lower case) hides the
                // chat, profile and video tutorial menu items.
                if (Program.OEM.CodeName.ToLower() != "landavel")
                {
                    chatToolStripMenuItem.Visible = false;
                    toolStripMenuItemProfile.Visible = false;
                    videoTutorialsToolStripMenuItem.Visible = false;
                }
                // Startup can request an immediate sync. The flag is cleared before StartSync so
                // it does not run again, and a full online update is chosen when UPDATE_MODE is
                // online_full. An offline package is used when PackageFileName names an existing
                // file.
                if (Program.Parameters.ImmediateUpdate)
                {
                    if (!clientSyncService.SyncIsInProgress)
                    {
                        Program.Parameters.ImmediateUpdate = false;
                        this.StartSync(Program.Parameters.UPDATE_MODE == _updatemode.online_full, File.Exists(Program.Parameters.PackageFileName));
                    }
                }
                // Startup can also request registration; this runs after any immediate sync
                // request has been handled above.
                if (Program.Parameters.StartRegistration)
                {
                    if (!this.REGISTER_FORM_IS_OPENED)
                    {
                        this.StartRegistration(false);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(resourceManager.GetString("MESSAGE_DefaultErrorLog", Program.culture), resourceManager.GetString("LABEL_Exception", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
            }
        }

        /// <summary>
        /// Runs after Load, once the window is first shown.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            // Closing with CLOSE_TO_TRAY set goes through Form1_FormClosing's hide branch.
            // Form.Close reports CloseReason.UserClosing, so the window ends up hidden in the tray
            // rather than exiting.
            if (Program.Parameters.StartMinimized)
            {
                CLOSE_TO_TRAY = true;
                this.Close();
            }
            // The client web service is hosted on every start, minimized or not; its result
            // arrives later in ClientWSHosterOnComplete.
            Program.ClientWSServiceHoster.HostClientWebService(this.ClientWSHosterOnComplete);
        }

        /// <summary>
        /// Minimizing hides the window, so it is reached again only through the tray icon.
        /// </summary>
        private void Form1_ResizeEnd(object sender, EventArgs e)
        {
            if (FormWindowState.Minimized == this.WindowState)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Only user closes are intercepted, and Form.Close counts as one. Other reasons, such as
        /// Windows shutting down, pass through without hiding or asking.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {

                if (this.CLOSE_TO_TRAY)
                {
                    this.Hide();
                    e.Cancel = true;
                }
                else
                {
                    if (this.ASK_BEFORE_EXIT)
                    {
                        if (MessageBox.Show(resourceManager.GetString(LANDAVELMessages.QUESTION_SureToExit.ToString(), Program.culture), resourceManager.GetString(LANDAVELMessages.LABEL_Confirmation.ToString(), Program.culture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            // Declining the exit turns tray mode back on, so later clicks on the
                            // close box hide the window again instead of asking.
                            e.Cancel = true;
                            this.CLOSE_TO_TRAY = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the left button restores the window; the right button shows the tray icon's context
        /// menu.
        /// </summary>
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.WindowState = FormWindowState.Normal;
                // Making the window topmost for the Show call brings it in front of other windows.
                // It is reset at once so the window does not stay above them.
                this.TopMost = true;
                this.Show();
                this.TopMost = false;
                this.Focus();
            }
        }

        #endregion

        #region Custom UI events handling
        /// <summary>
        /// FileSystemWatcher raises this on a thread-pool thread, not the UI thread; all failures
        /// are logged and swallowed.
        /// </summary>
        private void EventFolderWatcher_Created(object sender, FileSystemEventArgs e)
        {
            try
            {
                // The file may already be gone by the time the event is handled, so its existence
                // is checked first.
                if (File.Exists(e.FullPath))
                {
                    // "top.ev" brings the window forward. The two names are checked separately,
                    // each with its own if.
                    if (e.Name == "top.ev")
                    {
                        AsyncFormHelper.ShowForm(this);
                    }
                    if (e.Name == "iu.ev")
                    {
                        // "iu.ev" clears any pending immediate-update request and starts an
                        // incremental online sync, unless one is already running.
                        Program.Parameters.ImmediateUpdate = false;
                        if (!clientSyncService.SyncIsInProgress)
                        {
                            this.StartSync(false, false);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
            }
        }

        /// <summary>
        /// Adds one row to the log grid. Application.DoEvents then processes pending window
        /// messages so the new row can be painted while long work continues on the UI thread.
        /// </summary>
        private void PopulateMessageToLog(object[] data, string source, LANDAVELLogGridMsgType msgType)
        {
            this.landavelLogGrid1.PopulateMessage(data, source, msgType);
            Application.DoEvents();
        }

        /// <summary>
        /// Logs a message with an empty source, and also shows it as a tray balloon unless the icon
        /// is ToolTipIcon.None.
        /// </summary>
        void LogMessageWithTrayToolTip(string message, LANDAVELLogGridMsgType msgType, ToolTipIcon baloonIcon)
        {
            PopulateMessageToLog(new object[] { message }, "", msgType);
            if (baloonIcon != ToolTipIcon.None)
            {
                // The balloon uses a 5000 ms timeout and the OEM company name as its title.
                this.notifyIcon1.ShowBalloonTip(5000, Program.OEM.CompanyName, message, baloonIcon);
            }
        }

        /// <summary>
        /// Opens the registration dialog modally, then rebuilds the action blocks and may offer a
        /// sync. The initialRegister argument is not read in this method.
        /// </summary>
        public void StartRegistration(bool initialRegister)
        {
            try
            {
                // Registration is refused while a sync runs, with an information box and no other
                // change.
                if (clientSyncService.SyncIsInProgress)
                {
                    MessageBox.Show(resourceManager.GetString("MESSAGE_SyncInProgress", Program.culture), resourceManager.GetString(LANDAVEL.Client.EntityModel.LANDAVELMessages.LABEL_Information.ToString(), Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The flag is raised before the modal dialog opens and stays raised unless the
                // completed-registration branch below clears it.
                FormRegistration formReg = new FormRegistration();
                this.REGISTER_FORM_IS_OPENED = true;
                AsyncFormHelper.ShowDialogForm(this, formReg);
                // Counts and dates are refreshed right after the dialog closes, whatever its
                // outcome.
                this.PopulateDBStat();

                //simple check for registration completeness
                Program.ActionBlocks = new List<ActionBlock>();
                // The action block list is replaced with a new list holding the common blocks plus
                // any system issues found for the current OEM.
                ActionBlockController.AddCommonBlocks(Program.ActionBlocks);
                ActionBlockController.CollectSystemIssues(Program.ActionBlocks, Program.OEM);
                // check for activation
                if (Program.ActionBlocks.FindIndex(b => { return b.ActionBlockNumber == 11 && b.Completed == false; }) >= 0)
                {
                    // The sync offer is made only when the list has an incomplete block numbered
                    // 11 and the dialog reports success without error. Any other combination
                    // leaves the startup flag and REGISTER_FORM_IS_OPENED as they are.
                    if (!formReg.IsError && formReg.RegistrationCompleted)
                    {
                        // Clearing these flags keeps Form1_Load from opening registration again.
                        Program.Parameters.StartRegistration = false; //do not execute in Form1_Load anymore
                        this.REGISTER_FORM_IS_OPENED = false;

                        DialogResult answer = AsyncFormHelper.ShowMessage(this, resourceManager.GetString("MESSAGE_RegCompletedSync", Program.culture), resourceManager.GetString("LABEL_Confirmation", Program.culture), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (answer == DialogResult.Yes)
                        {
                            this.StartSync(false, false);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, resourceManager.GetString("LABEL_Exception", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                PopulateMessageToLog(new[] { exc.Message }, "", LANDAVELLogGridMsgType.Error);
            }
        }

        /// <summary>
        /// This function unlock user account with provided code
        /// </summary>
        private void Unlock()
        {
            // The code is trimmed before use, so a box holding only spaces counts as empty and
            // goes to the warning branch.
            if (this.textBoxPasscode.Text.Trim().Length > 0)
            {
                try
                {
                    // Unlocking uses the account record from the last PopulateDBStat call.
                    Program.RegistraionService.UnlockWithProlongationCode(this.textBoxPasscode.Text.Trim(), this.customer);
                    // The refresh must come before the message is built, because it reloads
                    // this.customer, so the new expiry date is shown rather than the old one.
                    this.PopulateDBStat();
                    string message = string.Format(resourceManager.GetString("MESSAGE_ExpDateIsSet", Program.culture), customer.ExpDate);
                    MessageBox.Show(message, resourceManager.GetString("LABEL_Information", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    PopulateMessageToLog(new[] { message }, "", LANDAVELLogGridMsgType.Information);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, resourceManager.GetString("LABEL_Exception", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    PopulateMessageToLog(new[] { exc.Message }, "", LANDAVELLogGridMsgType.Error);
                }
            }
            else //warn
            {
                // An empty code marks the box in red and puts the cursor there; no service call is
                // made.
                ControlHelper.HighlightRequiredControl(this.textBoxPasscode, Color.Red);
                this.textBoxPasscode.Focus();
            }
        }

        /// <summary>
        /// Refreshes the statistics button caption, the statistics tab and the last-sync and expiry
        /// labels. Any failure is sent to ExcHandler and reported in the log and as a tray balloon.
        /// </summary>
        private void PopulateDBStat()
        {
            try
            {
                DBStatistics local = Program.DBStatServices.GetBriefDBStat();
                var indicatorList = new List<string>();
                // Each count becomes "<short label>:<count>". The six parts are joined with "; ",
                // for example "<TypesShort>:12; <AuthorsShort>:3; ...".
                indicatorList.Add(String.Format("{0}:{1}", Localization.MainForm.ResourceManager.GetString("TypesShort", Program.culture), local.TypesList.Count));
                indicatorList.Add(String.Format("{0}:{1}", Localization.MainForm.ResourceManager.GetString("AuthorsShort", Program.culture), local.AuthorsList.Count));
                indicatorList.Add(String.Format("{0}:{1}", Localization.MainForm.ResourceManager.GetString("MakesShort", Program.culture), local.MakesCount));
                indicatorList.Add(String.Format("{0}:{1}", Localization.MainForm.ResourceManager.GetString("ModelsShort", Program.culture), local.ModelsCount));
                indicatorList.Add(String.Format("{0}:{1}", Localization.MainForm.ResourceManager.GetString("PatternsShort", Program.culture), local.PatternsCount));
                indicatorList.Add(String.Format("{0}:{1}", Localization.MainForm.ResourceManager.GetString("FilesShort", Program.culture), local.FilesCount));
                this.toolStripSplitButtonStatistics.Text = String.Join("; ", indicatorList.ToArray());

                // The statistics tab receives its own account record; a second call below loads
                // the one kept in this.customer.
                CustomerInfo customer = Program.AccountServices.GetAccountInformation();
                this.dbStat1.Populate(local, customer);

                this.customer = Program.AccountServices.GetAccountInformation();
                string last_sync = null;
                string exp_date = null;
                try
                {
                    // If the long date formats throw, the catch below falls back to short formats
                    // for the same two values.
                    last_sync = (this.customer.LastSyncDateUTC != null ? DateHelper.FormatLong(this.customer.LastSyncDateUTC.Value.ToLocalTime()) : string.Empty);
                    exp_date = this.customer.ExpDate.ToLocalTime().ToLongDateString();
                }
                catch //other culture exception
                {
                    last_sync = (this.customer.LastSyncDateUTC != null ? DateHelper.FormatShort(this.customer.LastSyncDateUTC.Value.ToLocalTime()) : string.Empty);
                    exp_date = this.customer.ExpDate.Date.ToLocalTime().ToString();
                }
                // Days since the local calendar date of the last sync, rounded by Convert.ToInt32.
                // A sync 2.6 days after that midnight gives 3, and a missing sync date gives 999.
                int days = (this.customer.LastSyncDateUTC != null ? Convert.ToInt32(DateTime.Now.Subtract(this.customer.LastSyncDateUTC.Value.ToLocalTime().Date).TotalDays) : 999);
                // Fewer than 5 days shows green, more than 15 red, and 5 to 15 orange. For example
                // 3 is green, 10 orange, and 999 (never synced) red.
                AsyncFormHelper.SetLabel(this.labelLastSync, last_sync, ((days < 5) ? Color.Green : ((days > 15) ? Color.Red : Color.Orange)));
                DateTime today = DateTime.Now;
                // Compares the expiry with the current local time: later than now goes to the
                // upper branches, and now or past is red.
                if (((this.customer.ExpDate.CompareTo(today) > 0) ? 1 : 0) != 0)
                {
                    // Whole days remaining below 10 are orange. For example 9 days 23 hours gives
                    // Days = 9, orange; 10 days 1 hour gives 10, green.
                    if (((this.customer.ExpDate.Subtract(today).Days < 10) ? 1 : 0) != 0)
                    {
                        AsyncFormHelper.SetLabel(this.labelExpdate, exp_date, Color.Orange);
                    }
                    else
                    {
                        AsyncFormHelper.SetLabel(this.labelExpdate, exp_date, Color.Green);
                    }
                }
                else
                {
                    AsyncFormHelper.SetLabel(this.labelExpdate, exp_date, Color.Red);
                }
            }
            catch (Exception exc)
            {
                ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
                LogMessageWithTrayToolTip(exc.Message, LANDAVELLogGridMsgType.Error, ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// Starts the report tool from the application folder. Report 0 passes no arguments;
        /// otherwise "reportsw=N" is passed, followed by "reportdays=D" when days is not 0.
        /// </summary>
        void ShowReport(int report, int days)
        {
            try
            {
                string reportExePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, LANDAVELClientFolders.THIRDRDPARTY_REPORTTOOL_EXE_FILENAME);
                {
                    // With report 4 and days 0 the argument string is "reportsw=4"; with report 4
                    // and days 30 it is "reportsw=4 reportdays=30".
                    if (report == 0)
                    {
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(reportExePath));
                    }
                    else
                    {
                        if (days == 0)
                        {
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(reportExePath, string.Format("reportsw={0}", report)));
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(reportExePath, string.Format("reportsw={0} reportdays={1}", report, days)));
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                AsyncFormHelper.ShowMessage(this, resourceManager.GetString("MESSAGE_DefaultErrorLog", Program.culture), resourceManager.GetString("LABEL_Exception", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
            }
        }

        /// <summary>
        /// Starts an asynchronous update check; its result comes back in SoftwareUpdaterOnComplete
        /// or SofwtareUpdaterOnError.
        /// </summary>
        private void CheckForSoftwareUpdate(bool interactWithUser)
        {
            // The flag is set before the Busy test, so a check that is already running uses the
            // new value in its callbacks.
            this.softwareUpdater.InteractWithUser = interactWithUser;
            // While a check runs, a second request only warns, and only in interactive mode.
            if (this.softwareUpdater.Busy)
            {
                if (interactWithUser)
                {
                    MessageBox.Show(resourceManager.GetString("MESSAGE_Busy", Program.culture), resourceManager.GetString("LABEL_Busy", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return;
            }
            //read last checking time
            DateTime lastCheckDate = DateTime.MinValue;
            object lastCheckValue = RegistryHelper.ReadKey(Registry.CurrentUser, registryPath, "SoftwareUpdateCheckDate");
            if (lastCheckValue != null)
            {
                lastCheckDate = Convert.ToDateTime(lastCheckValue);
            }
            // The progress bar is shown and the button disabled until one of the two updater
            // callbacks restores them.
            AsyncFormHelper.SetVisibility(this.progressBarSoftwareCheck, true);
            AsyncFormHelper.SetAvailability(this.buttonCheckForUpdate, false);
            this.softwareUpdater.StartCheckForUpdate();
        }

        #endregion

        #region Synchronisation events handling

        /// <summary>
        /// parameters[0] names the asynchronous operation that finished, and parameters[1] carries
        /// its result. Every call ends by storing the check time and re-enabling the check button.
        /// </summary>
        void SoftwareUpdaterOnComplete(params object[] parameters)
        {
            // A finished download either asks the user, in interactive mode, whether to open the
            // upgrade folder in Explorer, or only logs that the patch is ready.
            if (parameters[0].ToString().Contains("DownloadFileAsync"))
            {
                AsyncFormHelper.SetVisibility(this.progressBarSoftwareCheck, false);
                if (this.softwareUpdater.InteractWithUser)
                {
                    DialogResult answer = AsyncFormHelper.ShowMessage(this, string.Format("Patch downloaded and ready to install.{0}Go to executable file?", System.Environment.NewLine), "Success", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (answer == DialogResult.Yes)
                    {
                        // run installation
                        if (Directory.Exists(LANDAVELGlobal.SoftwareUpgradeCurrent))
                        {
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("explorer.exe", LANDAVELGlobal.SoftwareUpgradeCurrent));
                        }
                    }
                }
                else
                {
                    PopulateMessageToLog(new[] { "Patch downloaded and ready to install" }, "Software Updater", LANDAVELLogGridMsgType.Information);
                }
            }
            // For a version query, a negative comparison value means up to date. A non-negative
            // value produces no message here.
            if (parameters[0].ToString().Contains("GetServerSoftwareVersionsAsync"))
            {
                AsyncFormHelper.SetVisibility(this.progressBarSoftwareCheck, false);
                if (Convert.ToInt32(parameters[1]) < 0)//a server version is less than a client version
                {
                    if (this.softwareUpdater.InteractWithUser)
                    {
                        MessageBox.Show("Your software version is up to date", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    PopulateMessageToLog(new[] { "Your software version is up to date" }, "Software Updater", LANDAVELLogGridMsgType.Information);
                }
            }
            //write checking time
            RegistryHelper.WriteKey(Registry.CurrentUser, registryPath, "SoftwareUpdateCheckDate", DateTime.Now);
            // The button and progress bar are restored on every path, including operations matched
            // by neither name test.
            AsyncFormHelper.SetAvailability(this.buttonCheckForUpdate, true);
            AsyncFormHelper.SetVisibility(this.progressBarSoftwareCheck, false);
        }

        /// <summary>
        /// The check time is stored even on failure, and the error is logged as a warning and
        /// passed to ExcHandler. parameters[1] is read as the exception.
        /// </summary>
        void SofwtareUpdaterOnError(params object[] parameters)
        {
            //write checking time
            RegistryHelper.WriteKey(Registry.CurrentUser, registryPath, "SoftwareUpdateCheckDate", DateTime.Now);
            Exception exc = parameters[1] as Exception;
            this.PopulateMessageToLog(new[] { "Software update check was not successfull" }, "Software updater", LANDAVELLogGridMsgType.Warning);
            TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
            if (this.softwareUpdater.InteractWithUser)
            {
                MessageBox.Show("Software update check was not successfull", resourceManager.GetString("LABEL_Exception", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            AsyncFormHelper.SetAvailability(this.buttonCheckForUpdate, true);
            AsyncFormHelper.SetVisibility(this.progressBarSoftwareCheck, false);
        }

        /// <summary>
        /// parameters[0] holds a success flag compared as text, and parameters[1] holds either
        /// error text or the WebServiceFlags from the server.
        /// </summary>
        private void ClientWSHosterOnComplete(params object[] parameters)
        {
            if (Program.ClientWSServiceHoster.WebServiceIsOnline)
            {
                AsyncFormHelper.SetToolStripButton(this, toolStripButtonPackage, resourceManager.GetString("BUTTON_ServerOnline", Program.culture), null, false, Color.Green, true, true);

                // With the service online but the call failed, the button still shows online. Only
                // the error text is passed to ExcHandler, and no flags are read.
                if (parameters[0].ToString().ToLower() == "false")
                {
                    Exception exc = new Exception(parameters[1].ToString());
                    TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
                    return;
                }

                // The kill switch takes precedence: when set, the sync service's kill switch runs
                // and the counts are refreshed. Only without it does ForceUpdate start an
                // incremental online sync.
                WebServiceFlags flags = parameters[1] as WebServiceFlags;
                if (flags.KillSwitch)
                {
                    this.clientSyncService.KillSwitch();
                    this.PopulateDBStat();
                }
                else
                {
                    if (flags.ForceUpdate)
                    {
                        this.StartSync(false, false);
                    }
                }
            }
            else
            {
                // An offline service turns the package button red, and the error text goes both to
                // ExcHandler and to the log grid.
                AsyncFormHelper.SetToolStripButton(this, toolStripButtonPackage, resourceManager.GetString("BUTTON_ServerOffline", Program.culture), null, false, Color.Red, true, true);

                Exception exc = new Exception(parameters[1].ToString());
                TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
                this.PopulateMessageToLog(new[] { parameters[1].ToString() }, "Server", LANDAVELLogGridMsgType.Error);
                return;
            }
        }
        /// <summary>
        /// Let the UI to reflect current state
        /// </summary>
        private void ReinitUIOnDBSyncCompletion(bool dropProgress)
        {
            // Tag 0 returns both update buttons to "start" behaviour, so a later click starts a
            // sync instead of asking to cancel.
            this.buttonIncUpdate.Tag = 0;
            AsyncFormHelper.SetPictureBox(this.pictureBox2, Resources.database, null);
            // Progress bars are cleared only when asked, as after a failure; after a normal
            // completion they keep their last values.
            if (dropProgress)
            {
                AsyncFormHelper.SetProgress(progressBar1, 0);
                AsyncFormHelper.SetProgress(progressBar2, 0);
            }
            AsyncFormHelper.SetPictureBox(this.pictureBox2, Resources.database, null);
            AsyncFormHelper.SetButton(this.buttonIncUpdate, resourceManager.GetString("BUTTON_IncUpdate", Program.culture), true);
            AsyncFormHelper.SetVisibility(this.buttonFullUpdate, true);
            this.PopulateDBStat();

            // Lowers the hold raised in StartSync, as the last step after the UI has been
            // restored.
            Program.ClientWSServiceHoster.HoldOn = false;
        }

        /// <summary>
        /// Runs when the service finishes, whether it completed or was canceled, and holds uiLocker
        /// throughout.
        /// </summary>
        void SyncSrvOnComplete(params object[] parameters)
        {
            lock (uiLocker)
            {
                #region Client sync
                string syncHeading = parameters[0].ToString().Split('>')[0].Replace("<", string.Empty);

                AsyncFormHelper.SetText(this.textBoxStatus, Environment.NewLine);
                // A canceled run only reports the cancel. A completed run is logged with
                // parameters[0] as the source and then deploys.
                if (this.clientSyncService.CancelationRequested)
                {
                    AsyncFormHelper.SetText(this.textBoxStatus, resourceManager.GetString("MESSAGE_CanceledByUser", Program.culture));
                }
                else
                {
                    AsyncFormHelper.SetText(this.textBoxStatus, resourceManager.GetString("MESSAGE_ClientSyncCompleted", Program.culture));
                    PopulateMessageToLog(new[] { resourceManager.GetString("MESSAGE_ClientSyncCompleted", Program.culture) }, parameters[0].ToString(), LANDAVELLogGridMsgType.Information);

                    #region Deploy

                    // Deploy shows a modal dialog while the lock is still held, so the UI reset
                    // below waits until that dialog closes.
                    this.Deploy();

                    #endregion
                }
                this.ReinitUIOnDBSyncCompletion(false);
                #endregion
            }
        }

        /// <summary>
        /// The UI is reset with progress cleared before anything is logged. When parameters[1] is
        /// not an Exception, only the reset happens.
        /// </summary>
        void SyncSrvOnFail(params object[] parameters)
        {
            lock (uiLocker)
            {
                this.ReinitUIOnDBSyncCompletion(true);

                Exception exc = parameters[1] as Exception;

                if (exc != null)
                {
                    this.PopulateMessageToLog(new[] { exc.Message }, parameters[0].ToString(), LANDAVELLogGridMsgType.Error);
                    AsyncFormHelper.SetText(this.textBoxStatus, resourceManager.GetString("MESSAGE_Error", Program.culture));

                    TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
                }
            }
        }

        /// <summary>
        /// parameters[0] is the log source, parameters[1] a step name, and the optional
        /// parameters[2] a state number. Only states 0 to 6 are cast to OperationStates, and any
        /// other value shows nothing.
        /// </summary>
        void SyncSrvOnInformationMessage(params object[] parameters)
        {
            lock (uiLocker)
            {
                var sender = parameters[1].ToString();
                string message = null;
                // Messages with fewer than three parameters leave message null, so nothing is
                // written.
                if (parameters.Length >= 3)
                {
                    int x = 0;
                    if (int.TryParse(parameters[2].ToString(), out x))
                    {
                        if (x >= 0 && x <= 6)
                        {
                            OperationStates os = (OperationStates)x;
                            if (os == OperationStates.Error)
                            {
                                // The step name selects the resource "MESSAGE_<step>". An error
                                // adds " ERROR", giving "<text>   ERROR", and is also logged as an
                                // error row.
                                message = string.Join(" ", resourceManager.GetString("MESSAGE_" + sender, Program.culture), " ERROR");
                                PopulateMessageToLog(new[] { message }, parameters[0].ToString(), LANDAVELLogGridMsgType.Error);
                            }
                            else if (os == OperationStates.Starting)
                            {
                                // Join with a space yields "<text> ... ". For the "ClientSync"
                                // step a line break follows, so its later messages start on a new
                                // line.
                                message = string.Join(" ", resourceManager.GetString("MESSAGE_" + sender, Program.culture), "... ");
                                if (parameters[1].ToString() == "ClientSync")
                                {
                                    message += System.Environment.NewLine;
                                }
                            }
                            else if (os == OperationStates.Completed)
                            {
                                if (parameters[1].ToString() != "ClientSync")//skip for client sync, it is handled by Complete action
                                {
                                    message = string.Format("{0}{1}", resourceManager.GetString("LABEL_Completed", Program.culture), System.Environment.NewLine);
                                }
                            }
                        }
                    }
                }
                // States other than Error, Starting and Completed, and the skipped ClientSync
                // completion, leave message empty, so the status box is not touched.
                if (!string.IsNullOrEmpty(message))
                {
                    AsyncFormHelper.SetText(this.textBoxStatus, message);
                }
            }
        }

        /// <summary>
        /// parameters[1] drives progressBar2 and parameters[2] drives progressBar1; both are
        /// converted to int before being applied.
        /// </summary>
        void SyncSrvOnProgress(params object[] parameters)
        {
            lock (uiLocker)
            {
                AsyncFormHelper.SetProgress(this.progressBar2, Convert.ToInt32(parameters[1]));
                AsyncFormHelper.SetProgress(this.progressBar1, Convert.ToInt32(parameters[2]));
            }
        }
        #endregion
        #region Controls events

        #region Menu
        private void reportingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowReport(0, 0);
        }

        /// <summary>
        /// Stops the hosted web service, then turns off tray mode so that Close goes through the
        /// exit confirmation instead of hiding the window.
        /// </summary>
        private void Exit()
        {
            Program.ClientWSServiceHoster.Stop();
            this.CLOSE_TO_TRAY = false;
            this.Close();
        }

        private void exitToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            this.Exit();
        }

        private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.Exit();
        }

        #endregion

        #region Buttons

        /// <summary>
        /// The settings dialog is modal, and configuration is reloaded only when it reports
        /// changes.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FormGlobalSettings settings = new FormGlobalSettings();
                settings.ShowDialog();
                //if changes made reload config values
                if (settings.ChangesOccured)
                {
                    Program.CONFIG.Load();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(resourceManager.GetString("MESSAGE_DefaultErrorLog", Program.culture), resourceManager.GetString("LABEL_Exception", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
            }
        }

        /// <summary>
        /// Runs the ValsaVex window modally in automatic client-update mode; it is called after
        /// each completed sync and from the deploy button.
        /// </summary>
        public void Deploy()
        {
            try
            {
                RunParameters parameters = new RunParameters()
                {
                    Auto = true,
                    UpdateMode = UpdateModes.UpdateClient
                };
                ValsaVex.Core.UI.FormMain f1 = new ValsaVex.Core.UI.FormMain(parameters) { };
                f1.ShowDialog();
            }
            catch (Exception exc)
            {
                MessageBox.Show(resourceManager.GetString("MESSAGE_DefaultErrorLog", Program.culture), resourceManager.GetString("LABEL_Exception", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
            }
        }

        /// <summary>
        /// Starts the local tech-support program when its file exists; otherwise the system default
        /// browser opens a fixed support web page.
        /// </summary>
        private void toolStripMenuItemLogMeIn_Click(object sender, EventArgs e)
        {
            try
            {
                string pathExe = LANDAVELTechSupportFolders.GetTechSupportActualExePath();
                if (File.Exists(pathExe))
                {
                    RunTimeController rtc = new RunTimeController();
                    System.Diagnostics.Process.Start(rtc.InitProcessStartInfo(pathExe, null, null, null, null));
                }
                else
                {
                    RunTimeController rtc = new RunTimeController();
                    System.Diagnostics.Process.Start(rtc.InitProcessStartInfo(RunTimeController.GetSystemDefaultBrowser(), @"https://www.vendor.example/tech-support", null, null, null));
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(resourceManager.GetString("MESSAGE_DefaultErrorLog", Program.culture), resourceManager.GetString("LABEL_Exception", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
            }
        }

        /// <summary>
        /// Only a successful system check turns the package button green and online; a failed check
        /// leaves its caption as it was.
        /// </summary>
        private void toolStripButtonPackage_Click(object sender, EventArgs e)
        {
            try
            {
                FormCheckSystem form_check = new FormCheckSystem();
                form_check.ShowDialog();
                if (form_check.Result)
                {
                    AsyncFormHelper.SetToolStripButton(this, toolStripButtonPackage, resourceManager.GetString("BUTTON_ServerOnline", Program.culture), null, false, Color.Green, true, true);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(resourceManager.GetString("MESSAGE_DefaultErrorLog", Program.culture), resourceManager.GetString("LABEL_Exception", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
            }
        }

        /// <summary>
        /// Opens Windows Computer Management through mmc.
        /// </summary>
        private void buttonCmpMgmt_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mmc", "compmgmt.msc"));
        }

        /// <summary>
        /// Opens the Windows Network Connections folder.
        /// </summary>
        private void buttonNetwork_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("control.exe", "netconnections"));
        }

        /// <summary>
        /// Opens the folder returned by FDFolders.ObtainFDCutLogPath in Explorer.
        /// </summary>
        private void buttonFDCutlog_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("explorer.exe", FDFolders.ObtainFDCutLogPath()));
        }

        private void buttonDeploy_Click(object sender, EventArgs e)
        {
            Deploy();
        }

        /// <summary>
        /// Tries the code typed in textBoxPasscode through Unlock.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Unlock();
        }

        private void buttonCheckForUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                this.CheckForSoftwareUpdate(true);
            }
            catch (Exception exc)
            {
                AsyncFormHelper.ShowMessage(this, resourceManager.GetString("MESSAGE_DefaultErrorLog", Program.culture), resourceManager.GetString("LABEL_Exception", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
            }
        }

        /// <summary>
        /// Index 2 is tabPage2, which holds dbStat1, because the tabs were added in the order
        /// tabPage1, tabPage3, tabPage2, tabPage4.
        /// </summary>
        private void toolStripSplitButtonStatistics_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 2;
        }

        /// <summary>
        /// forceFullUpdate picks a full rather than incremental online sync, and
        /// downloadPackageFile picks an offline sync from a zip package. A call made while a sync
        /// runs returns at once.
        /// </summary>
        private void StartSync(bool forceFullUpdate, bool downloadPackageFile)
        {
            try
            {
                if (clientSyncService.SyncIsInProgress)
                {
                    return;
                }
                bool proceed = false;

                #region Update type

                // The web service hoster is put on hold before the update type is chosen;
                // ReinitUIOnDBSyncCompletion lowers it again.
                Program.ClientWSServiceHoster.HoldOn = true;
                string path = null;
                string message = resourceManager.GetString("MESSAGE_UpdateWSIncStarted", Program.culture);
                if (downloadPackageFile) //offline
                {
                    message = resourceManager.GetString("MESSAGE_UpdateFVCStarted", Program.culture);
                    this.openFileDialog1.Title = resourceManager.GetString("FORMTITLE_OpenPackage", Program.culture);
                    this.openFileDialog1.Multiselect = false;
                    this.openFileDialog1.Filter = "Data package volume (*.zip)|*.zip";
                    // A file name passed at startup is used once and then cleared, so later
                    // offline runs show the file dialog.
                    this.openFileDialog1.FileName = Program.Parameters.PackageFileName;
                    Program.Parameters.PackageFileName = string.Empty;
                    // An existing preset file skips the dialog. Otherwise the user must pick a
                    // zip, and any result other than OK leaves proceed false.
                    DialogResult dlgResult = File.Exists(this.openFileDialog1.FileName) ? DialogResult.OK : this.openFileDialog1.ShowDialog();
                    if (dlgResult == DialogResult.OK)
                    {
                        path = this.openFileDialog1.FileName;
                        this.tabControl1.SelectedIndex = 0;
                        proceed = true;
                    }
                }
                else //online
                {
                    if (forceFullUpdate)
                    {
                        message = resourceManager.GetString("MESSAGE_UpdateWSFullStarted", Program.culture);
                    }
                    proceed = true;
                }

                #endregion

                #region Synchro process launch

                // When proceed is false, as after a canceled file dialog, nothing is logged and no
                // sync starts.
                if (proceed)
                {
                    this.PopulateMessageToLog(new[] { message }, "DB Sync", LANDAVELLogGridMsgType.Information);
                    //set UI
                    AsyncFormHelper.SetPictureBox(this.pictureBox2, Resources.dbupdate, null);
                    AsyncFormHelper.SetVisibility(this.buttonFullUpdate, false);
                    // Tag 1 plus the "Cancel" caption turn both update buttons into stop buttons
                    // until ReinitUIOnDBSyncCompletion sets Tag back to 0.
                    this.buttonIncUpdate.Tag = 1;
                    AsyncFormHelper.SetButton(this.buttonIncUpdate, "Cancel", true);
                    Thread.Sleep(500);
                    //start sync
                    this.clientSyncService.SynchronizeDataAsync(forceFullUpdate, path);
                }

                #endregion

            }
            catch (Exception exc)
            {
                AsyncFormHelper.ShowMessage(this, resourceManager.GetString("MESSAGE_DefaultErrorLog", Program.culture), resourceManager.GetString("LABEL_Exception", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
            }
        }

        /// <summary>
        /// Asks for confirmation and requests a stop; the service later reports through
        /// SyncSrvOnComplete, where CancelationRequested selects the canceled message.
        /// </summary>
        private void StopSync()
        {
            if (clientSyncService.SyncIsInProgress)
            {
                if (MessageBox.Show("Canceling the update process may cause data integrity issues. Are you sure want to cancel?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.clientSyncService.Stop();
                }
            }
        }

        private void buttonFullUpdate_Click(object sender, EventArgs e)
        {
            // The Tag starts out null, which Convert.ToInt32 turns into 0, so the first click
            // starts a sync; Tag 1 means a sync is running, and the click then asks to cancel.
            if (Convert.ToInt32(this.buttonIncUpdate.Tag) == 1)
            {
                this.StopSync();
                return;
            }
            this.StartSync(true, false);
        }

        /// <summary>
        /// Same Tag test as the full update button; when idle, starts an incremental online sync.
        /// </summary>
        private void buttonIncUpdate_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(this.buttonIncUpdate.Tag) == 1)
            {
                this.StopSync();
                return;
            }
            this.StartSync(false, false);
        }

        private void buttonRegistration_Click(object sender, EventArgs e)
        {
            this.StartRegistration(false);
        }

        /// <summary>
        /// The Tag holds the executable path stored in Form1_Load; the program starts only if that
        /// file still exists.
        /// </summary>
        private void toolStripButtonFd_Click(object sender, EventArgs e)
        {
            if (File.Exists((sender as ToolStripButton).Tag.ToString()))
            {
                RunTimeController rtc = new RunTimeController();
                System.Diagnostics.Process.Start(rtc.InitProcessStartInfo((sender as ToolStripButton).Tag.ToString(), null, null, null, null));
            }
        }

        /// <summary>
        /// Starts an offline sync, which asks for a package file unless a preset one exists.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.StartSync(false, true);
        }

        #endregion
        /// <summary>
        /// The package list opens only while the hosted web service reports online; otherwise a
        /// plain message box is shown.
        /// </summary>
        private void buttonUserPackagesOnServer_Click(object sender, EventArgs e)
        {
            try
            {
                if (Program.ClientWSServiceHoster.WebServiceIsOnline)
                {
                    FormPackageList form_pkg_list = new FormPackageList();
                    form_pkg_list.ShowDialog();
                }
                else
                {
                    MessageBox.Show(resourceManager.GetString("MESSAGE_ServerOffline", Program.culture));
                }
            }
            catch (Exception exc)
            {
                AsyncFormHelper.ShowMessage(this, resourceManager.GetString("MESSAGE_DefaultErrorLog", Program.culture), resourceManager.GetString("LABEL_Exception", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
            }
        }

        /// <summary>
        /// Opens the configured chat address in the default browser; this handler has no try/catch.
        /// </summary>
        private void chatToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(RunTimeController.GetSystemDefaultBrowser(), LANDAVEL.Client.EntityModel.Singleton<LANDAVEL.Client.Config.ClientConfiguration>.Instance.WebChatURL));
        }

        /// <summary>
        /// Opens the configured profile address in the default browser and reports any failure
        /// through the generic error box.
        /// </summary>
        private void toolStripMenuItemProfile_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(RunTimeController.GetSystemDefaultBrowser(), LANDAVEL.Client.EntityModel.Singleton<LANDAVEL.Client.Config.ClientConfiguration>.Instance.WebProfileURL));
            }
            catch (Exception exc)
            {
                AsyncFormHelper.ShowMessage(this, resourceManager.GetString("MESSAGE_DefaultErrorLog", Program.culture), resourceManager.GetString("LABEL_Exception", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
            }
        }

        /// <summary>
        /// Opens a fixed tutorials web page in the default browser and reports any failure the same
        /// way.
        /// </summary>
        private void videoTutorialsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(RunTimeController.GetSystemDefaultBrowser(), "https://www.vendor.example/knowledge-base/video-tutorials"));
            }
            catch (Exception exc)
            {
                AsyncFormHelper.ShowMessage(this, resourceManager.GetString("MESSAGE_DefaultErrorLog", Program.culture), resourceManager.GetString("LABEL_Exception", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
            }
        }
        #endregion
    }
}
