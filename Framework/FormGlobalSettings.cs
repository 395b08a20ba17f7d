/*
 * Edits global configuration and per-instance settings in one dialog. Load reads GlobalConfig and
 * iGateSettings, fetches the authors and pattern types, and PopulateSettings copies their values,
 * together with Windows Task Scheduler state, into the controls and three grids. While the busy
 * flag is set, change handlers do nothing. Afterwards each edit goes through OnControlChanged, or
 * OnNetworkSettingsChanged for proxy fields, which records the change and re-enables Save. Author
 * styles are kept as AuthorColor objects in each AuthorInfo.Tag, edited through the grid's context
 * menu or the preview panel, and gathered by Apply. Apply copies the controls back, saves both
 * settings objects and reschedules the update tasks through ConfigurationService.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using TalneVan;
using TalneVan.Helpers;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel.Enum;
using LANDAVEL.Client.Framework.Enums;
using LANDAVEL.Client.Framework.Services;
using Microsoft.Win32.TaskScheduler;
using LANDAVEL.Client.Framework.Helpers;
using LANDAVEL.Client.Framework.LocalDataControllers;

using System.Resources;

namespace LANDAVEL.Client.Framework
{
    /// <summary>
    /// Represents the 'Global IGate Settings' dialog which is used 
    /// in context of the second 'public' user interface
    /// and static (i.e. not depending on pattern code) user-related settings.
    /// </summary>
    public partial class FormGlobalSettings : Form
    {
        #region Local vars

        /// <summary>
        /// Used only by the permission check in Apply, where a true CheckLockMD5 result lets Save
        /// proceed without the general-edit permission bits.
        /// </summary>
        private CryptoOLEController cryptoCtrl;
        /// <summary>
        /// True from construction until the end of Load. While it is set, OnControlChanged and
        /// OnNetworkSettingsChanged ignore events, so filling controls from stored settings neither
        /// marks the dialog as changed nor enables Save.
        /// </summary>
        private bool busy;
        /// <summary>
        /// Weekday selection for automatic updates, one entry per day. It is shared by PopulateTask
        /// (reads the scheduled task), buttonDaysList_Click (edits), PopulateAutoupdateDays
        /// (displays) and Apply (passes it to SetupUpdateTask).
        /// </summary>
        private Dictionary<DaysOfTheWeek, bool> daysOfTheWeekAutoUpdate;
        /// <summary>
        /// Creates the automatic-update and panic-update scheduled tasks in Apply.
        /// </summary>
        private ConfigurationService configurationService;
        /// <summary>
        /// Supplies localized message texts and the Save/Cancel captions.
        /// </summary>
        private ResourceManager resourceManager;

        /// <summary>
        /// Filled in FormGlobalSettings_Load before PopulateSettings runs, which builds one
        /// view-mode row for each entry.
        /// </summary>
        private List<PatternTypeInfo> patternTypes;
        #endregion

        #region Properties

        /// <summary>
        /// Static global configuration information.
        /// </summary>
        public GlobalConfigInfo GlobalConfig { get; set; }

        /// <summary>
        /// Instance-specific user settings
        /// </summary>
        public LANDAVEL.Client.Config.OpennDBToolSettings iGateSettings { get; set; }

        /// <summary>
        /// Defines whether high-level network settings were changed in this dialog
        /// </summary>
        public bool NetworkChangesOccured { get; set; }

        /// <summary>
        /// Defines whether high-level settings was changed in this dialog
        /// </summary>
        public bool ChangesOccured { get; set; }

        /// <summary>
        /// Represents the result of the modal dialog
        /// </summary>
        public DialogResult Result { get; set; }

        /// <summary>
        /// Authors collection
        /// </summary>
        public List<AuthorInfo> Authors { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Instanciates form for editing global iGate settings
        /// </summary>
        public FormGlobalSettings()
        {
            // Set before InitializeComponent so that the handlers it wires stay inert until Load
            // has filled the controls.
            busy = true;
            resourceManager = new ResourceManager("Landavel.Client.Framework.UI.Localization.FormGlobalSettings", System.Reflection.Assembly.GetExecutingAssembly());
            InitializeComponent();
            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.ProgramFiles;
            // Empty settings objects. Their values are loaded in FormGlobalSettings_Load, not
            // here.
            GlobalConfig = new GlobalConfigInfo();
            iGateSettings = new OpennDBToolSettings();
            cryptoCtrl = new CryptoOLEController();
            NetworkChangesOccured = false;
            ChangesOccured = false;
            Result = DialogResult.Cancel;
            // Null tells Load to fetch the author list. A caller may assign Authors before showing
            // the form to supply its own list instead.
            Authors = null;
            configurationService = new ConfigurationService();

            // Create into colored authors DGV
            DataGridViewColumn col = new DataGridViewColumn();
            // The hidden Index column receives the row position and Author the four-character
            // code, matching the CreateCells call in PopulateSettings.
            col.Name = "Index";
            col.Visible = false;
            col.CellTemplate = new DataGridViewTextBoxCell();
            dataGridViewColoredAuthors.Columns.Add(col);
            col = new DataGridViewColumn();
            col.Name = "Author";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.CellTemplate = new DataGridViewTextBoxCell();
            dataGridViewColoredAuthors.Columns.Add(col);

            // Keep the view-mode columns in this order. Apply and the grid handlers address them
            // by index: 0 for the type's short name, 2 for Solid and 3 for Wireframe.
            col = new DataGridViewColumn();
            col.Name = "Type";
            col.Visible = false;
            col.CellTemplate = new DataGridViewTextBoxCell();
            dataGridViewViewMode.Columns.Add(col);
            col = new DataGridViewColumn();
            col.Name = "Name";
            col.HeaderText = "Type name";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.CellTemplate = new DataGridViewTextBoxCell();
            dataGridViewViewMode.Columns.Add(col);
            col = new DataGridViewColumn();
            col.Name = "Fill";
            col.HeaderText = "Solid";
            col.Width = 60;
            col.CellTemplate = new DataGridViewCheckBoxCell();
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewViewMode.Columns.Add(col);
            col = new DataGridViewColumn();
            col.Name = "Stroke";
            col.HeaderText = "Wireframe";
            col.Width = 60;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.CellTemplate = new DataGridViewCheckBoxCell();
            dataGridViewViewMode.Columns.Add(col);


            // All seven days start unselected. PopulateTask marks the ones found in the existing
            // update task's triggers.
            daysOfTheWeekAutoUpdate = new Dictionary<DaysOfTheWeek, bool>();
            daysOfTheWeekAutoUpdate.Add(DaysOfTheWeek.Monday, false);
            daysOfTheWeekAutoUpdate.Add(DaysOfTheWeek.Tuesday, false);
            daysOfTheWeekAutoUpdate.Add(DaysOfTheWeek.Wednesday, false);
            daysOfTheWeekAutoUpdate.Add(DaysOfTheWeek.Thursday, false);
            daysOfTheWeekAutoUpdate.Add(DaysOfTheWeek.Friday, false);
            daysOfTheWeekAutoUpdate.Add(DaysOfTheWeek.Saturday, false);
            daysOfTheWeekAutoUpdate.Add(DaysOfTheWeek.Sunday, false);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// A load error is reported through ExcHandler but does not stop the dialog, which then
        /// shows whatever values the settings objects hold.
        /// </summary>
        void FormGlobalSettings_Load(object sender, EventArgs e)
        {
            try
            {
                this.GlobalConfig.Load();
                this.iGateSettings.Load();
            }
            catch (Exception ex)
            {
                ExcHandler.ProcessException(ex, LANDAVELApplications.iGate.ToString());
            }

            if (this.Authors == null)
            {
                AuthorsOLEController ac = new AuthorsOLEController();
                this.Authors = ac.Select();
                // Adds a pseudo-author with code USER so that the user's own patterns can be
                // styled too.
                this.Authors.Add(new AuthorInfo { Code4 = "USER", ContactDetails = new ContactDetailsInfo() { CompanyName = "My Patterns" } });
            }

            patternTypes = new PatternTypeServices().GetPatternTypes();

            this.PopulateSettings();
            // Cleared only after PopulateSettings, so the control changes it makes are not counted
            // as user edits.
            this.busy = false;

        }
        #endregion
        /// <summary>
        /// Copies stored settings into the controls. It is also called after an import, when busy
        /// is already false, so in that case the updates mark the dialog as changed and enable
        /// Save.
        /// </summary>
        private void PopulateSettings()
        {
            this.textBoxFormTitle.Text = iGateSettings.FormTitle;
            this.checkBoxRememberLastKit.Checked = iGateSettings.RememberLastKit;

            // These unconditional assignments fill the proxy fields even when the proxy is off, so
            // re-enabling it in the dialog shows the stored values. The branch below then sets
            // panel visibility and field enabling.
            this.checkBoxUseProxy.Checked = this.GlobalConfig.EnableProxy;
            this.checkBoxProxyUseCredentials.Checked = this.GlobalConfig.EnableProxyCredentials;
            this.textBoxProxyAddress.Text = GlobalConfig.ProxyAddress;
            this.textBoxProxyPort.Text = this.GlobalConfig.ProxyPort.ToString();
            this.textBoxProxyUsername.Text = this.GlobalConfig.ProxyUsername;
            this.textBoxProxyUsername.Enabled = this.GlobalConfig.EnableProxyCredentials;
            this.textBoxProxyPassword.Text = this.GlobalConfig.ProxyPassword;
            this.textBoxProxyPassword.Enabled = this.GlobalConfig.EnableProxyCredentials;
            this.checkBoxPubPatterns.Checked = this.iGateSettings.AccessPublicPatterns;

            if (this.GlobalConfig.EnableProxy)
            {
                this.checkBoxUseProxy.Checked = true;
                this.panelProxy.Visible = true;
                this.textBoxProxyAddress.Text = this.GlobalConfig.ProxyAddress;
                this.textBoxProxyPort.Text = this.GlobalConfig.ProxyPort.ToString();
                this.checkBoxProxyUseCredentials.Checked = this.GlobalConfig.EnableProxyCredentials;
                if (this.GlobalConfig.EnableProxyCredentials)
                {
                    this.textBoxProxyUsername.Enabled = true;
                    this.textBoxProxyPassword.Enabled = true;
                    this.textBoxProxyUsername.Text = this.GlobalConfig.ProxyUsername;
                    this.textBoxProxyPassword.Text = this.GlobalConfig.ProxyPassword;
                }
                else
                {
                    this.textBoxProxyUsername.Enabled = false;
                    this.textBoxProxyPassword.Enabled = false;
                }
            }
            else
            {
                this.checkBoxUseProxy.Checked = false;
                this.panelProxy.Visible = false;
            }


            this.checkBoxQA.Checked = this.GlobalConfig.EnableQA;
            this.checkBoxFprceSearchTextToCutlog.Checked = GlobalConfig.ForceSearchTextToCutLog;

            this.checkBoxForceVIN.Checked = iGateSettings.ForceVin;
            this.checkBoxDisableVinSkip.Checked = this.iGateSettings.DisableSkipButton;
            this.checkBoxAutoVin.Checked = this.iGateSettings.AutoVin;
            this.checkBoxREmemberVin.Checked = this.iGateSettings.RememberVin;
            this.checkBoxAutoVinButton.Checked = this.iGateSettings.DisableAutoVinButton;

            // Task Scheduler calls can fail, for example when the service is unavailable or access
            // is denied. The catch turns automatic update off in the dialog and disables its
            // panel, instead of failing the whole dialog.
            try
            {
                PopulateTask();
                PopulateAutoupdateDays();
                // The panel follows the checkbox state that PopulateTask left.
                this.panelAutoupdate.Enabled = this.checkBoxAutoUpdate.Checked;
            }
            catch
            {
                this.checkBoxAutoUpdate.Checked = false;
                this.panelAutoupdate.Enabled = false;
                MessageBox.Show(string.Format("Unable to invoke Windows Task Scheduler methods.{0}Panic update will not be available.{0}Check that service is running and you have required permissions.", Environment.NewLine), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            this.checkBoxColoredAuthors.Checked = this.GlobalConfig.UseColoredAuthors;

            dataGridViewColoredAuthors.Rows.Clear();
            if (this.Authors != null)
            {
                // Each row carries its AuthorInfo in Tag, and each author gets an AuthorColor in
                // its own Tag. That is the stored one if present; otherwise it is a new default
                // AuthorColor while the row is shown black on white. Apply writes every
                // AuthorColor tag back, so every listed author ends up in ColoredAuthors.
                for (int k = 0; k < Authors.Count; k++)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(dataGridViewColoredAuthors, k, this.Authors[k].Code4);
                    row.Tag = this.Authors[k];
                    if (GlobalConfig.ColoredAuthors.ContainsKey(this.Authors[k].Code4))
                    {
                        AuthorColor ac = GlobalConfig.ColoredAuthors[this.Authors[k].Code4];
                        row.DefaultCellStyle.ForeColor = ac.ForeColor;
                        row.DefaultCellStyle.BackColor = ac.BackColor;
                        // Derives from the grid's default font and changes only the style.
                        row.DefaultCellStyle.Font = new Font(dataGridViewColoredAuthors.DefaultCellStyle.Font, ac.IsBold ? FontStyle.Bold : FontStyle.Regular);
                        this.Authors[k].Tag = ac;
                    }
                    else
                    {
                        row.DefaultCellStyle.ForeColor = Color.Black;
                        row.DefaultCellStyle.BackColor = Color.White;
                        row.DefaultCellStyle.Font = new Font(dataGridViewColoredAuthors.DefaultCellStyle.Font, FontStyle.Regular);
                        this.Authors[k].Tag = new AuthorColor();
                    }
                    dataGridViewColoredAuthors.Rows.Add(row);
                }
            }



            dataGridViewViewMode.Rows.Clear();
            foreach (PatternTypeInfo type in this.patternTypes)
            {
                // TypesStroke is a comma-separated list of short names, as Apply writes it. With
                // TypesStroke "A,C", type C gives isWireframe true, so its row shows Solid false
                // and Wireframe true, while type B shows Solid true and Wireframe false. The match
                // is exact, so a name padded with spaces is not found.
                bool isWireframe = iGateSettings.TypesStroke.Split(',').Contains(type.ShortName);

                // The values map to the four columns created in the constructor: hidden type key,
                // display name, Solid, Wireframe.
                dataGridViewViewMode.Rows.Add(new object[]{
                    type.ShortName,
                    type.ToString(),
                    !isWireframe,
                    isWireframe
                });
            }

            // The UI grid is rebuilt only when keys exist. With a null or empty UIKeys, any rows
            // already in the grid stay.
            if (iGateSettings.UIKeys != null && iGateSettings.UIKeys.Count > 0)
            {
                dataGridViewUI.Rows.Clear();
                foreach (var kvp in iGateSettings.UIKeys)
                {
                    dataGridViewUI.Rows.Add(new object[] { kvp.Key, kvp.Value });
                }
            }

        }

        /// <summary>
        /// Looks up both scheduled tasks by name, searching all folders. It only copies Task
        /// Scheduler state into controls and the weekday map, and changes no task.
        /// </summary>
        private void PopulateTask()
        {
            using (TaskService tasks = new TaskService())
            {
                Microsoft.Win32.TaskScheduler.Task task = tasks.FindTask(LANDAVELGlobalSettings.PANICUPDATE_TASK_NAME, true);
                // Panic update counts as on whenever its task exists, whether or not that task is
                // enabled.
                checkBoxPanicUpdate.Checked = task != null;

                task = null;
                task = tasks.FindTask(LANDAVELGlobalSettings.AUTOUPDATE_TASK_NAME, true);
                // A missing or disabled update task leaves automatic update unchecked.
                if (task == null || !task.Definition.Settings.Enabled)
                {
                    checkBoxAutoUpdate.Checked = false;
                }

                // A task with no triggers sets no days and no time, even if it is enabled.
                if (task != null && task.Definition.Triggers.Count > 0)
                {
                    checkBoxAutoUpdate.Checked = task.Definition.Settings.Enabled;
                    foreach (Microsoft.Win32.TaskScheduler.Trigger trigger in task.Definition.Triggers)
                    {
                        // Each trigger's DaysOfWeek is looked up as a dictionary key, so only a
                        // trigger for a single day matches an entry. A trigger that combines
                        // several days marks none. Entries are only ever set to true here, never
                        // reset, so a repeated call keeps the days marked earlier.
                        if (this.daysOfTheWeekAutoUpdate.ContainsKey((trigger as Microsoft.Win32.TaskScheduler.WeeklyTrigger).DaysOfWeek))
                        {
                            this.daysOfTheWeekAutoUpdate[(trigger as Microsoft.Win32.TaskScheduler.WeeklyTrigger).DaysOfWeek] = true;
                        }
                    }

                    // Only the hour and minute of the first trigger's start are kept. The date
                    // part has no effect on what is shown, because the picker displays time only.
                    dateTimePickerAutoUpdate.Value = new DateTime(1800, 1, 1, (task.Definition.Triggers[0] as Microsoft.Win32.TaskScheduler.WeeklyTrigger).StartBoundary.Hour, (task.Definition.Triggers[0] as Microsoft.Win32.TaskScheduler.WeeklyTrigger).StartBoundary.Minute, 0);
                }
            }
        }


        /// <summary>
        /// Shows the selected days as a comma-separated list in the dictionary's enumeration order.
        /// For example, Monday and Friday set to true give "Monday,Friday"; with no day selected
        /// the box is emptied.
        /// </summary>
        private void PopulateAutoupdateDays()
        {
            List<string> days = new List<string>();
            foreach (KeyValuePair<DaysOfTheWeek, bool> day in this.daysOfTheWeekAutoUpdate)
            {
                if (day.Value) { days.Add(day.Key.ToString()); }
            }

            this.textBoxAutoUpdateDays.Text = string.Join(",", days.ToArray());
        }

        #region Event Handlers
        /// <summary>
        /// Shows the proxy panel only while the proxy is enabled, and records a network change.
        /// </summary>
        private void checkBoxUseProxy_CheckedChanged(object sender, EventArgs e)
        {
            this.panelProxy.Visible = (sender as CheckBox).Checked;
            this.OnNetworkSettingsChanged(sender, e);
        }

        /// <summary>
        /// Username and password can be edited only while credentials are enabled.
        /// </summary>
        private void checkBoxProxyUseCredentials_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxProxyUsername.Enabled = (sender as CheckBox).Checked;
            this.textBoxProxyPassword.Enabled = (sender as CheckBox).Checked;
            this.OnNetworkSettingsChanged(sender, e);
        }

        /// <summary>
        /// The steps run in this order: permission check, copy the controls into GlobalConfig and
        /// iGateSettings, save both, then rebuild the update task. The update-task step has its own
        /// catch, so settings already saved stay saved. The panic task is set up after the outer
        /// try even when saving failed. Only when every step succeeded does Cancel become Close and
        /// Save get disabled.
        /// </summary>
        private void Apply(bool forcePermissionsCheck)
        {
            bool ok = true;

            try
            {
                // Saving is refused only when forcePermissionsCheck is set, the user lacks the
                // CanEditGlobalCfgGeneral bits, and CheckLockMD5 returns false for a freshly
                // generated GUID string. buttonSave_Click always passes true. The early return
                // skips all saving and scheduling.
                if (((GlobalConfig.EffectivePermissions & ClientMasks.CanEditGlobalCfgGeneral) != ClientMasks.CanEditGlobalCfgGeneral && !cryptoCtrl.CheckLockMD5(Guid.NewGuid().ToString())) && forcePermissionsCheck)
                {
                    MessageBox.Show("You don't have enough previledges to perform this action", "Access denied", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                this.GlobalConfig.EnableProxy = this.checkBoxUseProxy.Checked;
                this.GlobalConfig.ProxyAddress = this.textBoxProxyAddress.Text.Trim();
                // An empty port becomes 0. Non-numeric text makes int.Parse throw, which the outer
                // catch reports, so nothing after this line runs, including both Save calls.
                this.GlobalConfig.ProxyPort = this.textBoxProxyPort.Text.Trim() == string.Empty ? 0 : int.Parse(this.textBoxProxyPort.Text.Trim());
                this.GlobalConfig.EnableProxyCredentials = this.checkBoxProxyUseCredentials.Checked;
                this.GlobalConfig.ProxyUsername = this.textBoxProxyUsername.Text.Trim();
                this.GlobalConfig.ProxyPassword = this.textBoxProxyPassword.Text.Trim();

                this.GlobalConfig.EnableQA = this.checkBoxQA.Checked;
                this.GlobalConfig.EnablePanicModeUpdate = this.checkBoxPanicUpdate.Checked;

                this.iGateSettings.FormTitle = this.textBoxFormTitle.Text.Trim();
                this.iGateSettings.RememberLastKit = this.checkBoxRememberLastKit.Checked;
                this.iGateSettings.AccessPublicPatterns = this.checkBoxPubPatterns.Checked;

                iGateSettings.ForceVin = this.checkBoxForceVIN.Checked;
                iGateSettings.DisableSkipButton = this.checkBoxDisableVinSkip.Checked;
                iGateSettings.AutoVin = this.checkBoxAutoVin.Checked;
                iGateSettings.RememberVin = this.checkBoxREmemberVin.Checked;
                iGateSettings.DisableAutoVinButton = this.checkBoxAutoVinButton.Checked;
                // When the VIN is forced, an empty string is stored under the "vin" control-state
                // key.
                if (iGateSettings.ForceVin)
                {
                    ControlHelper.RememberControlState("vin", string.Empty);
                }
                GlobalConfig.UseColoredAuthors = this.checkBoxColoredAuthors.Checked;
                // Rebuilt from scratch from the author tags, so styles stored for codes not in
                // Authors are dropped.
                GlobalConfig.ColoredAuthors.Clear();
                foreach (AuthorInfo author in this.Authors)
                {
                    if (author.Tag is AuthorColor)
                    {
                        GlobalConfig.ColoredAuthors.Add(author.Code4, author.Tag as AuthorColor);
                    }
                }
                GlobalConfig.ForceSearchTextToCutLog = this.checkBoxFprceSearchTextToCutlog.Checked;


                // Collects the short name (column 0) of each row whose Wireframe cell (column 3)
                // is checked. For three types with only the second set to wireframe, the result is
                // just that one name; with none checked it is an empty string.
                List<string> lstrSelectedTypes = new List<string>();
                for (int k = 0; k < this.dataGridViewViewMode.Rows.Count; k++)
                {
                    if (Convert.ToBoolean(this.dataGridViewViewMode.Rows[k].Cells[3].Value)) // Stroke
                    {
                        lstrSelectedTypes.Add(this.dataGridViewViewMode.Rows[k].Cells[0].Value.ToString());
                    }
                }
                this.iGateSettings.TypesStroke = string.Join(",", lstrSelectedTypes.ToArray());

                this.GlobalConfig.Save();
                this.iGateSettings.Save();

                try
                {
                    // Passes the checkbox, the weekday map and the picker's hour and minute; a
                    // time of 09:00 gives hour 9 and minute 0.
                    this.configurationService.SetupUpdateTask(checkBoxAutoUpdate.Checked, daysOfTheWeekAutoUpdate, dateTimePickerAutoUpdate.Value.Hour, dateTimePickerAutoUpdate.Value.Minute);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Automatic updates schedule: " + ex.Message, LANDAVEL.Client.Framework.Resources.FMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ExcHandler.ProcessException(ex, LANDAVELApplications.LANDAVELClient.ToString());
                    ok = false;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LANDAVEL.Client.Framework.Resources.FMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ExcHandler.ProcessException(ex, LANDAVELApplications.LANDAVELClient.ToString());
                ok = false;
            }
            // The panic task is not set up when RunTimeController reports both IsReallyVista and
            // IsElevated. Skipping it leaves ok unchanged.
            bool panicSchedulerAvailable = true;
            if (RunTimeController.IsReallyVista() && RunTimeController.IsElevated())
            {
                panicSchedulerAvailable = false;
            }

            if (panicSchedulerAvailable)
            {
                try
                {
                    ClientCustomerOLEController customerClient = new ClientCustomerOLEController();
                    CustomerInfo customerInfo = new CustomerInfo();
                    // The customer record is loaded here only to pass its ExpDate to the panic
                    // task setup.
                    customerClient.LoadCustomer(ref customerInfo);
                    this.configurationService.SetupPanicUpdateTask(customerInfo.ExpDate);
                }
                catch (Exception ex)
                {
                    ExcHandler.ProcessException(ex, LANDAVELApplications.LANDAVELClient.ToString());
                    ok = false;
                }
            }
            // OnControlChanged reverses these button changes on the next edit.
            if (ok)
            {
                this.buttonCancel.Text = LANDAVEL.Client.Framework.Resources.FMessages.Close;
                this.buttonSave.Enabled = false;
            }

        }

        /// <summary>
        /// Shows the same ConfigExportError text for every caller, including import and clearing
        /// the cutlog, and logs the exception under the iGate application name.
        /// </summary>
        private void ShowError(Exception exc)
        {
            MessageBox.Show(resourceManager.GetString("ConfigExportError"),
                    resourceManager.GetString("LABEL_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            ExcHandler.ProcessException(exc, LANDAVELApplications.iGate.ToString());
        }

        private void ShowOPerationCompleted()
        {
            MessageBox.Show(resourceManager.GetString("OperationCompleted"),
                  resourceManager.GetString("LABEL_Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }


        private void toolStripButtonApply_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Click runs after the checked state has toggled, so the panel follows the new value.
        /// </summary>
        private void checkBoxAutoUpdate_Click(object sender, EventArgs e)
        {
            this.panelAutoupdate.Enabled = this.checkBoxAutoUpdate.Checked;
        }

        #endregion

        #region Event raisers
        private void OnNetworkSettingsChanged(object sender, EventArgs e)
        {
            // When busy is false, a network edit sets both flags: NetworkChangesOccured here, and
            // ChangesOccured through OnControlChanged.
            if (!this.busy)
            {
                this.NetworkChangesOccured = true;
                OnControlChanged(sender, e);

            }
        }

        private void OnControlChanged(object sender, EventArgs e)
        {
            if (!this.busy)
            {
                // Re-enables Save and restores the Save and Cancel captions that a successful
                // Apply had replaced.
                this.ChangesOccured = true;
                this.buttonSave.Enabled = true;
                this.buttonSave.Text = resourceManager.GetString("BTN_Save");
                this.buttonCancel.Text = resourceManager.GetString("BTN_Cancel");
            }
        }
        #endregion

        private void dataGridViewColoredAuthors_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Right-clicking a row moves the selection to it before the context menu opens,
            // because the menu handlers act on SelectedRows[0]. With MultiSelect off, at most one
            // row is selected.
            if (e.RowIndex >= 0 && e.Button == MouseButtons.Right && dataGridViewColoredAuthors.SelectedRows.Count == 1)
            {
                if (dataGridViewColoredAuthors.SelectedRows[0].Index >= 0)
                {
                    dataGridViewColoredAuthors.Rows[dataGridViewColoredAuthors.SelectedRows[0].Index].Selected = false;
                }
                if (e.RowIndex >= 0)
                {
                    dataGridViewColoredAuthors.Rows[e.RowIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// Replaces the author's AuthorColor with a new one that takes the chosen fore color and
        /// keeps the row's current back color and bold state. It then restyles the row and preview
        /// and marks the dialog changed. Cancelling the color dialog changes nothing.
        /// </summary>
        private void SelectForeColor(object sender)
        {
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                DataGridViewRow row = dataGridViewColoredAuthors.SelectedRows[0];
                AuthorInfo author = row.Tag as AuthorInfo;
                author.Tag = new AuthorColor()
                {
                    ForeColor = colorDialog1.Color,
                    BackColor = row.DefaultCellStyle.BackColor,
                    IsBold = dataGridViewColoredAuthors.SelectedRows[0].DefaultCellStyle.Font != null && row.DefaultCellStyle.Font.Bold
                };
                this.PopulateAuthorColorCode(author);
                this.OnControlChanged(sender, new EventArgs());
            }
        }

        private void selectForeColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SelectForeColor(sender);
        }

        /// <summary>
        /// Like SelectForeColor, but takes the chosen color as the back color and keeps the row's
        /// fore color and bold state.
        /// </summary>
        private void SelectBackColor(object sender)
        {
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                DataGridViewRow row = dataGridViewColoredAuthors.SelectedRows[0];
                AuthorInfo author = row.Tag as AuthorInfo;
                author.Tag = new AuthorColor()
                {
                    ForeColor = row.DefaultCellStyle.ForeColor,
                    BackColor = colorDialog1.Color,
                    IsBold = row.DefaultCellStyle.Font != null && row.DefaultCellStyle.Font.Bold
                };
                this.PopulateAuthorColorCode(author);
                this.OnControlChanged(sender, new EventArgs());

            }
        }

        private void selectBackColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SelectBackColor(sender);
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Resets the author to a default AuthorColor. The tag is still an AuthorColor, so
            // Apply keeps an entry for this author.
            AuthorInfo author = dataGridViewColoredAuthors.SelectedRows[0].Tag as AuthorInfo;
            author.Tag = new AuthorColor();
            this.PopulateAuthorColorCode(author);
            this.OnControlChanged(sender, e);
        }

        private void setBoldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Keeps both colors from the row style and only switches bold on.
            DataGridViewRow row = dataGridViewColoredAuthors.SelectedRows[0];
            AuthorInfo author = row.Tag as AuthorInfo;
            author.Tag = new AuthorColor()
            {
                ForeColor = row.DefaultCellStyle.ForeColor,
                BackColor = row.DefaultCellStyle.BackColor,
                IsBold = true
            };
            this.PopulateAuthorColorCode(author);
            this.OnControlChanged(sender, e);
        }

        private void setNormalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Keeps both colors from the selected row's style and only switches bold off.
            DataGridViewRow row = dataGridViewColoredAuthors.SelectedRows[0];
            AuthorInfo author = row.Tag as AuthorInfo;
            author.Tag = new AuthorColor()
            {
                ForeColor = dataGridViewColoredAuthors.SelectedRows[0].DefaultCellStyle.ForeColor,
                BackColor = dataGridViewColoredAuthors.SelectedRows[0].DefaultCellStyle.BackColor,
                IsBold = false
            };
            this.PopulateAuthorColorCode(author);

            this.OnControlChanged(sender, e);

        }

        private void checkBoxColoredAuthors_CheckedChanged(object sender, EventArgs e)
        {
            this.OnControlChanged(sender, e);
        }

        private void checkBoxFprceSearchTextToCutlog_CheckedChanged(object sender, EventArgs e)
        {
            this.OnControlChanged(sender, e);
        }

        private void toolStripButtonExport_Click(object sender, EventArgs e)
        {
            // Creates the cfg folder under the client root if it is missing, so the dialog can
            // open there. Any failure, including one in the export itself, goes to ShowError.
            try
            {
                folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
                string folder = Path.Combine(LANDAVELClientFolders.ROOT_FOLDER, "cfg");
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                folderBrowserDialog1.SelectedPath = folder;
                folderBrowserDialog1.ShowNewFolderButton = true;
                folderBrowserDialog1.Description = resourceManager.GetString("ConfigExportDialogDescription");

                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    AppSettingsHelper.ExportConfiguration(folderBrowserDialog1.SelectedPath);
                    ShowOPerationCompleted();
                }
            }
            catch (Exception exc)
            {
                ShowError(exc);
            }
        }

        private void toolStripButtonImport_Click(object sender, EventArgs e)
        {
            try
            {
                folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
                folderBrowserDialog1.ShowNewFolderButton = false;
                string folder = Path.Combine(LANDAVELClientFolders.ROOT_FOLDER, "cfg");
                if (Directory.Exists(folder))
                {
                    folderBrowserDialog1.SelectedPath = folder;
                }

                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The folder is accepted only if it holds a file whose name ends with
                    // regkey_1.reg, compared in lower case. After importing, both settings objects
                    // are reloaded and the controls refilled.
                    if (Directory.GetFiles(folderBrowserDialog1.SelectedPath).Any(x => x.ToLower().EndsWith("regkey_1.reg")))
                    {
                        AppSettingsHelper.ImportConfiguration(folderBrowserDialog1.SelectedPath);
                        this.GlobalConfig.Load();
                        this.iGateSettings.Load();
                        this.PopulateSettings();
                        ShowOPerationCompleted();
                    }
                    else
                    {
                        MessageBox.Show(resourceManager.GetString("ERROR_NoCfgFound"),
                            resourceManager.GetString("LABEL_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            catch (Exception exc)
            {
                ShowError(exc);
            }

        }

        private void buttonClearCutlog_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes the trimmed password text to ClientWrapper.ClearCutlog under a wait
                // cursor, which is reset to the default after the call returns.
                AsyncFormHelper.SetCursor(this, Cursors.WaitCursor);
                ClientWrapper wrapper = new ClientWrapper();
                wrapper.ClearCutlog(textBoxCutlogPwd.Text.Trim());
                AsyncFormHelper.SetCursor(this, Cursors.Default);
                ShowOPerationCompleted();
            }
            catch (Exception exc)
            {
                ShowError(exc);
            }
        }

        private void dataGridViewViewMode_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A checkbox cell holds its new value as a pending edit until the cell is left.
            // Committing on click makes CellValueChanged fire at once.
            dataGridViewViewMode.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dataGridViewViewMode_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.OnControlChanged(sender, e);
            // Mono raises CellValueChanged also for an unchanged value: flip only while Solid and Wireframe agree
            if (Convert.ToBoolean(dataGridViewViewMode.Rows[e.RowIndex].Cells[2].Value) != Convert.ToBoolean(dataGridViewViewMode.Rows[e.RowIndex].Cells[3].Value)) return;

            // For example, start with Solid true and Wireframe false. Checking Wireframe makes
            // both true, so case 3 sets Solid to false. That assignment raises CellValueChanged
            // again for column 2, where the values now differ, so the handler returns. Unchecking
            // one box checks the other, so the two stay opposite.
            switch (e.ColumnIndex)
            {
                case 2:
                    dataGridViewViewMode.Rows[e.RowIndex].Cells[3].Value = !Convert.ToBoolean(dataGridViewViewMode.Rows[e.RowIndex].Cells[2].Value);
                    break;
                case 3:
                    dataGridViewViewMode.Rows[e.RowIndex].Cells[2].Value = !Convert.ToBoolean(dataGridViewViewMode.Rows[e.RowIndex].Cells[3].Value);
                    break;
            }
        }

        private void linkLabelAllFill_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each assignment raises CellValueChanged, which clears that row's Wireframe box and
            // marks the dialog changed.
            for (int k = 0; k < dataGridViewViewMode.Rows.Count; k++)
            {
                dataGridViewViewMode.Rows[k].Cells[2].Value = true;
            }
        }

        private void linkLabelAllStroke_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each assignment raises CellValueChanged, which clears that row's Solid box, so every
            // type ends up as wireframe.
            for (int k = 0; k < dataGridViewViewMode.Rows.Count; k++)
            {
                dataGridViewViewMode.Rows[k].Cells[3].Value = true;
            }

        }

        private void buttonDaysList_Click(object sender, EventArgs e)
        {
            // Shows one checkable item per weekday, with the day in its Tag. On OK, each item's
            // check state is copied back into the weekday map and the text box is refreshed;
            // Cancel leaves the map unchanged.
            IxvoTia.FormItemList2 fList = new IxvoTia.FormItemList2();
            fList.List.Columns.Clear();
            fList.List.Columns.Add("Day #", fList.List.Width - 25);
            foreach (KeyValuePair<DaysOfTheWeek, bool> kvp in this.daysOfTheWeekAutoUpdate)
            {
                ListViewItem item = new ListViewItem();
                item.Text = kvp.Key.ToString();
                item.Tag = kvp.Key;
                item.Checked = kvp.Value;
                fList.List.Items.Add(item);
            }

            if (fList.ShowDialog() == DialogResult.OK)
            {
                foreach (ListViewItem item in fList.List.Items)
                {
                    this.daysOfTheWeekAutoUpdate[(DaysOfTheWeek)item.Tag] = item.Checked;
                }
                this.PopulateAutoupdateDays();
            }


        }

        private void dataGridViewUI_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only keys already in UIKeys are updated. An empty or cleared value is replaced by
            // the stored one and written back into the cell, so a key cannot be set to empty.
            // Clearing a cell whose stored value is "Parts" restores "Parts".
            string key = dataGridViewUI.Rows[e.RowIndex].Cells[0].Value.ToString();
            if (iGateSettings.UIKeys.ContainsKey(key))
            {
                string value = dataGridViewUI.Rows[e.RowIndex].Cells[1].Value as string;
                if (string.IsNullOrEmpty(value))
                {
                    value = iGateSettings.UIKeys[key];
                    dataGridViewUI.Rows[e.RowIndex].Cells[1].Value = value;
                }
                iGateSettings.UIKeys[key] = value;
                OnControlChanged(sender, e);
            }


        }

        private Color MakeColorDarker(Color color, float factor = 0.8f)
        {
            // Scales each RGB channel by factor and truncates, keeping alpha. With the default
            // 0.8, (200, 100, 50) becomes (160, 80, 40). Math.Max turns negative results into 0.
            int red = (int)(color.R * factor);
            int green = (int)(color.G * factor);
            int blue = (int)(color.B * factor);
            return Color.FromArgb(color.A, Math.Max(0, red), Math.Max(0, green), Math.Max(0, blue));
        }

        private void dataGridViewColoredAuthors_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Selected rows are drawn by hand so the author's own colors stay visible. The
            // background is painted without the selection highlight and the content with the row
            // style, and a 2-pixel border in a darkened highlight color marks the selection.
            // Handled stops the grid's default painting for these cells.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dataGridViewColoredAuthors.Rows[e.RowIndex].Selected)
            {
                e.Handled = true;

                // 1. Paint the cell background without the selection highlight
                e.PaintBackground(e.CellBounds, false);

                // 2. Paint the cell content using the row's cell style
                e.PaintContent(e.CellBounds);

                // Optional: add border for extra clarity
                using (Pen pen = new Pen(ControlPaint.Dark(SystemColors.Highlight, 0.5f), 2))
                {
                    // Width and height are reduced by one so the right and bottom edges fall
                    // inside the cell bounds.
                    e.Graphics.DrawRectangle(pen, e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
                }
            }
        }

        private void dataGridViewColoredAuthors_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps the preview panel in step with the one selected author.
            if (dataGridViewColoredAuthors.SelectedRows.Count == 1)
            {
                this.PopulateAuthorColorCode(dataGridViewColoredAuthors.SelectedRows[0].Tag as AuthorInfo);

            }
        }

        private void PopulateAuthorColorCode(AuthorInfo author)
        {
            // Applies the author's AuthorColor to the preview (panel back color, label fore color
            // and weight) and to the selected row's style. Callers reach this after reading
            // SelectedRows[0] or after checking that one row is selected.
            DataGridViewRow selectedRow = dataGridViewColoredAuthors.SelectedRows.Count == 1 ? dataGridViewColoredAuthors.SelectedRows[0] : null;

            if (author != null && author.Tag != null && author.Tag is AuthorColor)
            {

                AuthorColor ac = author.Tag as AuthorColor;
                panelAuthorColor.BackColor = ac.BackColor;

                labelAuthorCode.ForeColor = ac.ForeColor;
                labelAuthorCode.Font = new Font(dataGridViewColoredAuthors.DefaultCellStyle.Font, ac.IsBold ? FontStyle.Bold : FontStyle.Regular);

                selectedRow.DefaultCellStyle.ForeColor = ac.ForeColor;
                // SelectionForeColor is set as well, so the text keeps the author's color when the
                // row is drawn selected.
                selectedRow.DefaultCellStyle.SelectionForeColor = ac.ForeColor; 
                selectedRow.DefaultCellStyle.BackColor = ac.BackColor;
                selectedRow.DefaultCellStyle.Font = new Font(dataGridViewColoredAuthors.DefaultCellStyle.Font, ac.IsBold ? FontStyle.Bold : FontStyle.Regular);
            }
            else
            {
                // Without an AuthorColor tag, system colors and a regular font are used for both
                // the preview and the row.
                panelAuthorColor.BackColor = SystemColors.ControlText;
                labelAuthorCode.ForeColor = SystemColors.HighlightText;
                labelAuthorCode.Font = new Font(dataGridViewColoredAuthors.DefaultCellStyle.Font, FontStyle.Regular);

                selectedRow.DefaultCellStyle.ForeColor = SystemColors.ControlText;
                selectedRow.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                selectedRow.DefaultCellStyle.BackColor = SystemColors.HighlightText;
                selectedRow.DefaultCellStyle.Font = new Font(dataGridViewColoredAuthors.DefaultCellStyle.Font, FontStyle.Regular);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Only Save applies changes. The dialog stays open, and Save is disabled once Apply
            // succeeds.
            this.Apply(true);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it. Anything already saved by
            // Save stays saved.
            this.DialogResult = DialogResult.Cancel;
        }

        private void panelAuthorColor_Click(object sender, EventArgs e)
        {
            // Clicking the preview panel edits the back color; clicking its label edits the fore
            // color.
            this.SelectBackColor(sender);
        }

        private void labelAuthorCode_Click(object sender, EventArgs e)
        {
            this.SelectForeColor(sender);
        }
    }
}
