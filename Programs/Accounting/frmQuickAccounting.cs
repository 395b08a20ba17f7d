/*
 * Runs a Windows Forms dialog that steps through cuts loaded from the accounting service, lets the
 * user attach an inventory material to each cut, fills the vehicle and pricing controls, and saves
 * the result as a job. OnLoad is the central refresh. It reads registry options, loads materials
 * and cuts, links materials to cuts, restores the remembered material, and fills the grid,
 * material fields, status bar and price factors. OnLoad runs on form load, on Undo, and whenever a
 * *.ev file is created or changed in the watched folder. The fields currentCutIndex,
 * availableCuts, materialList and jobInfo are shared by most methods. Saving sets IsJobSaved,
 * which UpdateButtonStatus uses to switch between editing controls and report controls. Reports
 * are built asynchronously through Program.reportingController, and sendToEmail picks what its
 * completion handler does with the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;

using Accounting.ClassLibrary;
using Accounting.Controls;

using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
using static LANDAVEL.Client.EntityModel.LANDAVELDelegates;
using LANDAVEL.Client.Framework;
using LANDAVEL.Client.Framework.Helpers;
using LANDAVEL.Client.Reports.Model.Enum;
using LANDAVEL.Client.Reports.Providers;

using IxvoTia;

using TalneVan;
using TalneVan.Helpers;
using LANDAVEL.Client.Reports.Model;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Data;

namespace Accounting
{
    /// <summary>
    /// Dialog for quick job accounting. Its state lives in the fields below and is rebuilt mainly
    /// through OnLoad and the Populate* methods.
    /// </summary>
    public class frmQuickAccounting : Form
    {
        Label label3;
        private StatusBar statusBarCutsInformation;
        private StatusBarPanel statusBarPanel1;
        private VehicleOptions vehicleOptions1;

        /// <summary>
        /// Index into availableCuts of the cut on screen. LoadCuts sets it to -1 when no cuts are
        /// loaded, and most methods check for &gt;= 0 before indexing. Index 0 is the end reached
        /// by "Go to newest cut", and Count - 1 is the end reached by "Go to oldest".
        /// </summary>
        private int currentCutIndex = 0;
        private JobInfo jobInfo;
        /// <summary>
        /// Cuts returned by LoadAvailableCuts, either for all VINs or for a single VIN when the
        /// same-VIN filter is on. It is replaced on every LoadCuts call.
        /// </summary>
        private List<CutInfo> availableCuts;
        /// <summary>
        /// Watches the accounting watch folder for *.ev files. A change or creation in that folder
        /// triggers a full OnLoad.
        /// </summary>
        private FileSystemWatcher eventWatcher;

        /// <summary>
        /// Filtered copy of materialInventory that is bound to comboBoxMaterial. Its items are
        /// clones, so edits to them do not reach the inventory list. Entry 0 is a blank placeholder
        /// with Id 0, inserted by PopulateMaterialList.
        /// </summary>
        private List<MaterialInfo> materialList;
        /// <summary>
        /// Full material list from GetMaterials, reloaded on every OnLoad. PopulateMaterialList
        /// filters it.
        /// </summary>
        private List<MaterialInfo> materialInventory;
        private PictureBox pictureBoxLastCut;
        private Button btnOK;
        private Button btnCancel;
        private Label label4;
        private Label label7;

        private Label label2;
        private Label label5;
        private Label label100;
        private NumericUpDown numericUpDownLengthAddition;
        private NumericUpDown numericUpDownMaterialMultiplier;
        private TextBox textBoxJob;
        private TextBox textBoxCutLength;
        private PriceFactors priceFactors1;
        private TextBox textBoxRollWidth;
        private CheckBox checkBoxRememberMaterial;
        private TextBox textBoxLot;
        private Button buttonCopyMaterialToAllCuts;

        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonWarranty;
        private Panel panel1;
        private ToolStrip toolStrip2;
        private ToolStripButton toolStripButtonNewer;
        private ToolStripButton toolStripButtonOlder;
        private Panel panel4;
        private ToolStrip toolStrip4;
        private ComboBox comboBoxMaterial;
        private ToolStripButton toolStripButtonInvReport;
        private DataGridView dataGridView1;
        private ToolStripLabel toolStripLabelCutNumber;
        private ToolStripButton toolStripButtonCustomer;
        private Button buttonRevert;
        private ToolStripTextBox toolStripTextBoxEmail;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonCustomerEmail;
        private MenuStrip menuStrip1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButtonIgnoreMatLimits;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButtonWASTE;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonSameVin;
        private ToolStripMenuItem laborReferenceToolStripMenuItem;
        private Button buttonBrowseJobs;
        private ToolStripDropDownButton toolStripDropDownButtonReport;
        private ToolStripMenuItem thisJobToolStripMenuItem;
        private ToolStripMenuItem entireProjectToolStripMenuItem;
        private TextBox textBoxNote;
        private Label label1;
        private ToolStripDropDownButton toolStripDropDownButtonInvoice;
        private ToolStripMenuItem thisJobToolStripMenuItem1;
        private ToolStripMenuItem entireProjectToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripDropDownButton toolStripDropDownButtonSendReport;
        private ToolStripMenuItem thisJobToolStripMenuItem2;
        private ToolStripMenuItem entireProjectToolStripMenuItem2;
        private ToolStripButton toolStripButtonToNewest;
        private ToolStripButton toolStripButtonOldest;
        private Label label6;
        private Button button1;

        /// <summary>
        /// Customer attached to the job's project. It is reset to a new empty instance on Undo, and
        /// its Id decides between insert and update in toolStripButtonCustomer_Click.
        /// </summary>
        private ProjectCustomer customer;
        /// <summary>
        /// Material that RestoreMaterial preselects when the current cut has no linked material.
        /// </summary>
        private MaterialInfo defaultMaterial;

        /// <summary>
        /// True right after a successful save. UpdateButtonStatus uses it to lock editing controls
        /// and enable report, e-mail and Undo controls.
        /// </summary>
        private bool IsJobSaved = false;
        /// <summary>
        /// Starts true and is cleared once the first OnLoad in the Load handler finishes. Handlers
        /// that check it ignore events raised while controls are filled programmatically.
        /// </summary>
        private bool busy;
        /// <summary>
        /// Read by reportController_OperationCompleted to choose between e-mailing a finished
        /// report and opening it. Only SendReport sets it to true; every other report action resets
        /// it to false.
        /// </summary>
        private bool sendToEmail;

        /// <summary>
        /// busy is set before InitializeComponent, so value-changed handlers fired during designer
        /// setup and the first OnLoad return early.
        /// </summary>
        public frmQuickAccounting()
        {
            this.busy = true;
            this.InitializeComponent();

            this.Text = string.Format("{0} [{1}]", this.Text, Application.ProductVersion);

            // Replaces the controller stored on Program, so later code anywhere that uses
            // Program.reportingController reaches this instance.
            Program.reportingController = new ReportingOLEController(Program.PriceTableService);
            Program.reportingController.OperationCompleted +=
                new EventHandler<OperationsEventArgs>(this.reportingController_OperationCompleted);
            Program.reportingController.OperationFailed +=
                new EventHandler<OperationsEventArgs>(this.reportingController_OperationFailed);

            this.sendToEmail = false;

            this.customer = new ProjectCustomer();

            // SynchronizingObject = this makes the watcher raise its events on the form's UI
            // thread, which lets eventWatcher_Changed call OnLoad and touch controls directly.
            // Changed and Created share one handler, so one write to a file can trigger more than
            // one reload.
            this.eventWatcher = new FileSystemWatcher(LANDAVELAccountingFolders.WtatchUpFullPath, "*.ev");
            this.eventWatcher.SynchronizingObject = this;
            this.eventWatcher.EnableRaisingEvents = true;
            this.eventWatcher.Changed += new FileSystemEventHandler(this.eventWatcher_Changed);
            this.eventWatcher.Created += new FileSystemEventHandler(this.eventWatcher_Changed);

            object value = AccountingRegistry.GetValue("Accounting", "AccountingDBPath");
            string dbPath = value == null ? string.Empty : value.ToString();

            // Options are created per user here but only loaded from storage later, in OnLoad.
            Program.ProgramOptions = new Options(Program.CurrentUser.Username);

            // ValueMember is FactoryPart, so every SelectedValue assignment in this class selects
            // a material by its factory part string.
            this.comboBoxMaterial.DisplayMember = "DisplayName";
            this.comboBoxMaterial.ValueMember = "FactoryPart";

            // Builds a two-column key/value grid: a fixed 70-pixel Title column and a Value column
            // that fills the remaining width. PopulateCutInformation fills it as row pairs.
            DataGridViewColumn column = new DataGridViewColumn();
            column.Name = "Title";
            column.Width = 70;
            column.CellTemplate = new DataGridViewTextBoxCell();
            this.dataGridView1.Columns.Add(column);
            column = new DataGridViewColumn();
            column.Name = "Value";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.CellTemplate = new DataGridViewTextBoxCell();
            this.dataGridView1.Columns.Add(column);

            this.priceFactors1.OnChange += new PriceFactors.EventHandler(this.priceFactors1_OnChange);
        }

        /// <summary>
        /// Any price-factor edit marks the job unsaved, re-enables Save and turns the Close button
        /// back into Cancel. UpdateButtonStatus is not called here, so Undo keeps its current
        /// enabled state.
        /// </summary>
        private void priceFactors1_OnChange(object sender, EventArgs e)
        {
            this.btnOK.SetAvailability(true);
            this.IsJobSaved = false;
            this.btnCancel.SetButton("Cancel", true);
        }

        /// <summary>
        /// Subscribed in the constructor. Besides reporting the error, it clears busy so
        /// busy-guarded handlers work again.
        /// </summary>
        private void reportingController_OperationFailed(object sender, OperationsEventArgs e)
        {
            this.ShowMessage(e.State.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.busy = false;
        }

        private void reportController_OperationStarted(object sender, OperationsEventArgs e)
        {

        }

        private void reportController_OperationFailed(object sender, OperationsEventArgs e)
        {
            this.ShowMessage(e.State.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Acts only on ViewReport operations. Their out parameters must hold the report path as a
        /// string and a ReportDataSourceInfo list, plus an optional third element with a
        /// ReportParameter array. The viewer always receives Reports.InventoryStock as its report
        /// kind. busy is cleared whether or not a viewer was opened.
        /// </summary>
        private void reportingController_OperationCompleted(object sender, OperationsEventArgs e)
        {
            object[] values = e.State.OutParameters;
            if (values != null)
            {
                if ((Reports)e.State.Operation == Reports.ViewReport)
                {
                    if (values.Length >= 2 && values[0] is string && values[1] is List<ReportDataSourceInfo>)
                    {
                        Microsoft.Reporting.WinForms.ReportParameter[] parameters = null;
                        if (values.Length == 3)
                            parameters = values[2] as Microsoft.Reporting.WinForms.ReportParameter[];

                        this.ShowDialogForm(new FormViewReport(values[0].ToString(), values[1] as List<ReportDataSourceInfo>, parameters,
                            Reports.InventoryStock));
                    }
                }
            }
            this.busy = false;
        }

        /// <summary>
        /// Any created or changed *.ev file reruns the whole OnLoad sequence. That includes
        /// reloading cuts and possibly replacing jobInfo with the job found by VIN.
        /// </summary>
        private void eventWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            this.OnLoad();
        }

        /// <summary>
        /// The reporting controller is stored on Program and can outlive this form. The handlers
        /// attached in the Load handler are detached here, and the watcher is disposed so it stops
        /// calling OnLoad on a disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Program.reportingController.OperationCompleted -= new EventHandler<OperationsEventArgs>(this.reportController_OperationCompleted);
            Program.reportingController.OperationFailed -= new EventHandler<OperationsEventArgs>(this.reportController_OperationFailed);
            Program.reportingController.OperationStarted -= new EventHandler<OperationsEventArgs>(this.reportController_OperationStarted);
            this.eventWatcher.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills the vehicle control from the current cut only while the control has no make.
        /// Moving to another cut therefore never overwrites a vehicle that is already found or
        /// typed. Nothing happens when no cut is selected.
        /// </summary>
        private void PopulateVehicle(bool forceNew)
        {
            if(this.currentCutIndex>=0)
                if (string.IsNullOrEmpty(this.vehicleOptions1.VehicleInstance.Make.Name))
                {
                    this.vehicleOptions1.VIN = this.availableCuts[this.currentCutIndex].VIN;
                    this.vehicleOptions1.SearchPattern = this.availableCuts[this.currentCutIndex].Title;
                    this.vehicleOptions1.RefreshVehicle();
                }
        }

        /// <summary>
        /// For each cut, takes the first materialList entry with the same Id whose roll width
        /// exceeds the cut width rounded up and whose stock length exceeds the cut length divided
        /// by 12 plus the length addition. Example: a cut 30.5 wide and 96 long with LengthAddition
        /// 1 needs RollWidth &gt; 31 and StockLength &gt; 9. Every cut must already have a non-null
        /// Material, because its Id is read.
        /// </summary>
        private void LinkMaterialToAllCuts()
        {
            for (int i = 0; i < this.availableCuts.Count; i++)
            {
                int index = this.materialList.FindIndex(
                    m => m.Id == this.availableCuts[i].Material.Id 
                    && m.RollWidth > (int)Math.Ceiling(this.availableCuts[i].Width)
                    && m.StockLength > (this.availableCuts[i].Length / 12) + Program.ProgramOptions.LengthAddition);

                // A cut with no match is left with an empty MaterialInfo, which drops its previous
                // material. A matched cut refers to the materialList entry itself, so the
                // multiplier and addition set below also change that shared entry.
                this.availableCuts[i].Material = new MaterialInfo();
                if(index >= 0)
                {
                    this.availableCuts[i].Material = this.materialList[index];
                    this.availableCuts[i].Material.Multiplier = (double)this.numericUpDownMaterialMultiplier.Value;
                    this.availableCuts[i].Material.LengthAddition = (double)this.numericUpDownLengthAddition.Value;
                }
            }
        }

        /// <summary>
        /// The order of steps matters. LoadCuts must run before anything indexes availableCuts.
        /// PopulateMaterialList must run before LinkMaterialToAllCuts and RestoreMaterial, because
        /// both search materialList. jobInfo must exist before PopulateMaterialCut reads its
        /// LengthAddition and MaterialMultiplier.
        /// </summary>
        private void OnLoad()
        {
            try
            {
                // Restores the last invoice e-mail text and the "Show all material widths" toggle
                // from the current user's accounting registry key. Missing values leave the
                // controls unchanged.
                object value = TalneVan.Helpers.RegistryHelper.ReadKey(Registry.CurrentUser, "Software\\AlveNor\\Accounting", "InvoiceEmail");
                if (value != null)
                    this.toolStripTextBoxEmail.Text = value.ToString();

                value = TalneVan.Helpers.RegistryHelper.ReadKey(Registry.CurrentUser, "Software\\AlveNor\\Accounting", "IgnoreLimitMaterial");
                if (value != null)
                    this.toolStripButtonIgnoreMatLimits.Checked = Convert.ToBoolean(value);

                // Options must be loaded before the numeric controls and labor values below copy
                // from them.
                Program.ProgramOptions.LoadOptions();
                Program.ProgramOptions.LoadOptionsSettings();

                materialInventory = Program.accountingController.GetMaterials(null, null, null, 0, 0);

                this.numericUpDownMaterialMultiplier.Value = (decimal)Program.ProgramOptions.MaterialMultiplier;
                this.numericUpDownLengthAddition.Value = (decimal)Program.ProgramOptions.LengthAddition;

                // When the same-VIN filter is on and a cut is selected, reloads only cuts with
                // that cut's VIN; otherwise it reloads all cuts. The old availableCuts is read
                // before LoadCuts replaces it.
                LoadCuts(this.toolStripButtonSameVin.Checked && this.currentCutIndex >= 0 ? this.availableCuts[this.currentCutIndex].VIN : null);

                // jobInfo survives reloads and is created only when null, which happens on the
                // first load and after Undo. When the user name equals the literal tested here,
                // null is passed instead of the name. The same rule is used for every service call
                // in this class.
                if(this.jobInfo == null)
                    this.jobInfo = Program.AccountingService.InitJob(Program.CurrentUser.Username == "AFF" ? null : Program.CurrentUser.Username);

                this.jobInfo.LaborMultiplier = Program.ProgramOptions.LaborMultiplier;
                this.jobInfo.LaborRate = Program.ProgramOptions.LaborRate;
                
                PopulateVehicle(false);

                PopulateCutInformation();
                UpdateButtonStatus();

                PopulateMaterialList();
                LinkMaterialToAllCuts();

                RestoreMaterial();
                
                PopulateMaterialCut();
                PopulateStatusBar();

                // When the first cut's VIN already belongs to a job, that job replaces jobInfo,
                // including one just created by InitJob, and saving adds cuts to it. Otherwise the
                // job box shows that a new job will be created.
                if (this.availableCuts.Count > 0)
                {
                    JobInfo tmpInfo = Program.AccountingService.GetJobByVIN(this.availableCuts[0].VIN, Program.CurrentUser.Username == "AFF" ? null : Program.CurrentUser.Username);
                    if (tmpInfo != null)
                    {
                        this.jobInfo = tmpInfo;
                        this.textBoxJob.Text = this.jobInfo.Vehicle.DisplayName;
                    }
                    else
                        this.textBoxJob.Text = "<new job will be craeted>";
                }

                PopulatePriceFactors();

                this.priceFactors1.PopulateAll();
            }
            catch (Exception ex)
            {
                ExcHandler.ProcessException(ex, LANDAVELApplications.ACCOUNTING.ToString());
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Attaches the completion, failure and start handlers for the shared controller. Dispose
        /// detaches the same three. busy is cleared only after the first OnLoad, so events raised
        /// while filling controls are ignored.
        /// </summary>
        private void frmQuickAccounting_Load(object sender, EventArgs e)
        {
            try
            {
                Program.reportingController.OperationCompleted += new EventHandler<OperationsEventArgs>(this.reportController_OperationCompleted);
                Program.reportingController.OperationFailed += new EventHandler<OperationsEventArgs>(this.reportController_OperationFailed);
                Program.reportingController.OperationStarted += new EventHandler<OperationsEventArgs>(this.reportController_OperationStarted);
                this.OnLoad();
                this.busy = false;
            }
            catch (Exception exc)
            {
                this.ErrorShow(exc);
            }
        }

        private void ErrorShow(Exception exc)
        {
            ExcHandler.ProcessException(exc, LANDAVELApplications.ACCOUNTING.ToString());
            MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Unless "Show all material widths" is checked, keeps materials whose roll width exceeds
        /// the current cut width rounded up and whose stock length exceeds the cut length divided
        /// by 12 plus LengthAddition. Example: a cut 48.2 by 120 with addition 2 keeps RollWidth
        /// &gt; 49 and StockLength &gt; 12. When the button is checked or no cut is selected, both
        /// thresholds drop to 0 and only the addition applies.
        /// </summary>
        private void PopulateMaterialList()
        {
            this.materialList = new List<MaterialInfo>();
            foreach (MaterialInfo m in materialInventory.FindAll(
                m => m.RollWidth > ((!this.toolStripButtonIgnoreMatLimits.Checked && this.currentCutIndex >= 0) ? (int)Math.Ceiling(this.availableCuts[this.currentCutIndex].Width):0) &&
                m.StockLength > ((!this.toolStripButtonIgnoreMatLimits.Checked && this.currentCutIndex >= 0) ? this.availableCuts[this.currentCutIndex].Length / 12:0) + Program.ProgramOptions.LengthAddition))
            {
                this.materialList.Add((MaterialInfo)m.Clone());
            }

            // Placeholder entry at index 0 with Id 0. ApplyMaterialToCuts treats Id 0 as "no
            // material", and the WASTE handler requires SelectedIndex > 0.
            this.materialList.Insert(0, new MaterialInfo(0, string.Empty, string.Empty, string.Empty, 0.0, 0, 0, 0.0, string.Empty));

            this.comboBoxMaterial.DataSource = this.materialList;

            // After rebinding, reselects the entry whose FactoryPart matches the current cut's
            // material, if the filtered list still contains it.
            if(this.currentCutIndex >=0)
            {
                if (this.availableCuts[this.currentCutIndex].Material != null)
                {
                    MaterialInfo mi = this.materialList.Find(m => m.FactoryPart == this.availableCuts[currentCutIndex].Material.FactoryPart);
                    if (mi != null)
                        this.comboBoxMaterial.SelectedItem = mi;
                }
            }
        }

        /// <summary>
        /// The grid is cleared even when no cut is selected, so it shows nothing in that case. The
        /// picture box keeps its previous image whenever the thumbnail file is missing.
        /// </summary>
        private void PopulateCutInformation()
        {
            this.dataGridView1.Rows.Clear();
            if (this.currentCutIndex >= 0)
            {
                // The path is FDCutlogPath followed by a separator, "Thumbnails", another
                // separator and the file name, so FDCutlogPath is used without a trailing
                // separator.
                string full_thumb_path = string.Format("{0}{2}Thumbnails{2}{1}", Program.FDCutlogPath, this.availableCuts[this.currentCutIndex].ThumbnailFileName, System.IO.Path.DirectorySeparatorChar);
                if (System.IO.File.Exists(full_thumb_path))
                {
                    Image source = Image.FromFile(full_thumb_path);
                    // Scales to the box width and keeps the aspect ratio. Example: a 400x300
                    // source in a 152-pixel-wide box becomes 152x114.
                    this.pictureBoxLastCut.Image = FDAppController.ResizeImage(source, new Size(this.pictureBoxLastCut.Width,
                        (int)(((double)source.Height * (double)this.pictureBoxLastCut.Width) / source.Width)));
                }

                // The ID row gets a " (WASTE)" suffix for wasted cuts. Because it is row 0, the
                // red bold style below is applied to it.
                this.dataGridView1.Rows.Add(new object[] { "ID", string.Format("{0}{1}", 
                    this.availableCuts[this.currentCutIndex].CutID,
                    this.availableCuts[this.currentCutIndex].IsWaste ? " (WASTE)":string.Empty) });
                this.dataGridView1.Rows.Add(new object[] { "Title", this.availableCuts[this.currentCutIndex].Title });
                this.dataGridView1.Rows.Add(new object[] { "Timestamp", this.availableCuts[this.currentCutIndex].TimeStamp });
                this.dataGridView1.Rows.Add(new object[] { "W x L",
                    string.Format("{0:F2}\" x {1:F2}\", SQFT: {2:F2}", this.availableCuts[this.currentCutIndex].Width,
                    this.availableCuts[this.currentCutIndex].Length, this.availableCuts[this.currentCutIndex].SqFt) });
                this.dataGridView1.Rows.Add(new object[] { "Order", string.Format("{0}: {1} ({2})", this.availableCuts[this.currentCutIndex].OrderId,
                    this.availableCuts[this.currentCutIndex].OrderType.ShortName,
                    this.availableCuts[this.currentCutIndex].OrderType.FullName) });

                if(this.availableCuts[this.currentCutIndex].IsWaste)
                {
                    this.dataGridView1.Rows[0].DefaultCellStyle.ForeColor = Color.Red;
                    this.dataGridView1.Rows[0].DefaultCellStyle.Font = 
                        new Font(this.dataGridView1.Font, FontStyle.Bold);
                }

                // Shows a one-based position, for example "3/10" when currentCutIndex is 2 of 10
                // cuts.
                this.toolStripLabelCutNumber.Text = string.Format("{0}/{1}", this.currentCutIndex + 1, this.availableCuts.Count);
                // Syncs the WASTE toggle to the cut. This also undoes a click on that toggle that
                // the user declined.
                this.toolStripButtonWASTE.Checked = this.availableCuts[this.currentCutIndex].IsWaste;
            }
        }

        /// <summary>
        /// Remembers the shown cut's ID only when a cut is shown and the combo has a selection.
        /// After the reload, it tries to find that cut again and reapply the selected material. If
        /// the cut is gone, for example because the VIN filter now excludes it, FindIndex leaves
        /// currentCutIndex at -1.
        /// </summary>
        private void LoadCuts(string vin)
        {
            DateTime dtStart = DateTime.Now;
            int currentCutId = -1;
            if (this.comboBoxMaterial.SelectedItem != null && this.currentCutIndex >= 0)
            {
                currentCutId = this.availableCuts[this.currentCutIndex].CutID;
            }

            // Passing a null user or a null VIN array to the service means no filter on that
            // field.
            this.availableCuts = Program.AccountingService.LoadAvailableCuts(Program.CurrentUser.Username == "AFF" ? null : Program.CurrentUser.Username, string.IsNullOrEmpty(vin) ? null : new string[] { vin }, null);

            if (currentCutId >= 0)
            {
                this.currentCutIndex = this.availableCuts.FindIndex(c=> c.CutID == currentCutId);
                if (this.currentCutIndex >= 0)
                    this.ApplyMaterialToCuts(currentCutId, this.comboBoxMaterial.SelectedItem as MaterialInfo);
            }
            else
            {
                if (this.availableCuts.Count > 0)
                    this.currentCutIndex = 0;
                else
                    this.currentCutIndex = -1;
            }
        }

        /// <summary>
        /// A cut counts as having material only when Material is non-null and has a non-empty
        /// LotPart. Checks run in this order: at least one such cut; a confirmation if only some
        /// cuts have one; required make, model and year, where the first empty field is highlighted
        /// and validation stops with no message; and finally an optional confirmation controlled by
        /// a don't-ask setting.
        /// </summary>
        private bool ValidateForm()
        {
            List<CutInfo> mcuts = this.availableCuts.FindAll(
                c => c.Material != null && !string.IsNullOrEmpty(c.Material.LotPart));

            if (mcuts.Count == 0)
            {
                MessageBox.Show("At least one cut must have an assigned material in order to complete the job",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (mcuts.Count > 0 && mcuts.Count < this.availableCuts.Count)
            {
                if (MessageBox.Show("Some cuts do not have material applied. Continue anyway?", "Confirmation",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return false;
            }

            if (string.IsNullOrEmpty(this.vehicleOptions1.textBoxMake.Text.Trim()))
            {
                ControlHelper.HighlightRequiredControl(this.vehicleOptions1.textBoxMake, Color.Red);
                return false;
            }
            if (string.IsNullOrEmpty(this.vehicleOptions1.textBoxModel.Text.Trim()))
            {
                ControlHelper.HighlightRequiredControl(this.vehicleOptions1.textBoxModel, Color.Red);
                return false;
            }
            if (string.IsNullOrEmpty(this.vehicleOptions1.textBoxYear.Text.Trim()))
            {
                ControlHelper.HighlightRequiredControl(this.vehicleOptions1.textBoxYear, Color.Red);
                return false;
            }

            DialogResult dialogResult = DialogResult.None;
            // When DontAsk returns true for this key, an extra prompt appears if any cut has a
            // null Material.
            bool check_all = IxvoTia.LANDAVELMessageBox.DontAsk("QAForceAllCutsWithMaterial", ref dialogResult);
            if (check_all)
            {
                if (this.availableCuts.FindAll(c => c.Material == null).Count > 0)
                {
                    if (MessageBox.Show("Some cuts do not have material applied. Continue?", "Confirmation",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only cuts with a lot part whose CutID is not already in jobInfo.Cuts are added. Saving
        /// twice, or saving after Browse jobs merged cuts, therefore does not duplicate them.
        /// </summary>
        private void CollectJobBeforeSave()
        {
            this.jobInfo.Username = Program.CurrentUser.Username;
            this.jobInfo.Vehicle = this.vehicleOptions1.VehicleInstance;
            this.jobInfo.Cuts.AddRange(this.availableCuts.FindAll(c => c.Material != null && !string.IsNullOrEmpty(c.Material.LotPart)
                && this.jobInfo.Cuts.FindIndex(fc => fc.CutID == c.CutID) == -1));

            // A vehicle with no make gets a "Job #<Id>" title; otherwise the vehicle display name
            // is the title.
            if (this.jobInfo.Vehicle.Make.Name == string.Empty)
                this.jobInfo.Title = string.Format("Job #{0}", this.jobInfo.Id, this.jobInfo.Vehicle.DisplayName);
            else
                this.jobInfo.Title = string.Format(this.jobInfo.Vehicle.DisplayName);

            // A blank note keeps any description already on the job, for example one copied by
            // Browse jobs.
            if (this.textBoxNote.Text.Trim() != string.Empty)
                this.jobInfo.Description = this.textBoxNote.Text.Trim();

            // A job without a project gets a new project with NEW status. Its CustomerId is 0 when
            // no customer object exists.
            if (this.jobInfo.Project == null)
                this.jobInfo.Project = new ProjectInfo()
                {
                    Id = this.jobInfo.ProjectId,
                    Status = LANDAVELProjectStatus.NEW,
                    CreatedAt = DateTime.Now,
                    CustomerId = this.customer == null ? 0 : this.customer.Id,
                    Description = this.jobInfo.Vehicle.DisplayName
                };
        }

        /// <summary>
        /// The wait window is created before the try block so both the success path and the catch
        /// can close it. A failed validation returns before the window is shown. The cut list is
        /// collected, costs are recalculated and only then is the job written, so the stored job
        /// carries the recalculated costs.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            frmWait wait = new frmWait();
            try
            {
                if (!ValidateForm())
                    return;

                wait.ShowCenter(this);

                this.CollectJobBeforeSave();
                AccountingHelper.RecalculateCostsWithinJob(this.jobInfo);
                Program.AccountingService.UpdateJob(this.jobInfo);
                this.IsJobSaved = true;
                this.UpdateButtonStatus();
                this.btnOK.Enabled = false;
                this.btnCancel.Text = "Close";
                wait.Close();
            }
            catch (Exception exc)
            {
                wait.Close();
                this.ErrorShow(exc);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// Callers move currentCutIndex before calling this. It refreshes navigation, grid, vehicle
        /// and material list, then relinks the cut's material to the rebuilt list. The cut's width
        /// and length set that list's filter.
        /// </summary>
        private void GotoCutByIndex(int index)
        {
            try
            {
                this.UpdateButtonStatus();
                this.PopulateCutInformation();
                this.PopulateVehicle(false);
                this.PopulateMaterialList();

                // Replaces the cut's Material with the materialList entry of the same Id, or with
                // an empty MaterialInfo when the filtered list lacks it.
                bool materialFound = LinkCutMaterialWithInventoryMaterial(this.availableCuts[this.currentCutIndex]);
                PopulateMaterialCut();
                PopulateStatusBar();
            }
            catch (Exception exc)
            {
                this.ErrorShow(exc);
            }
        }

        /// <summary>
        /// Newer is disabled at index 0 and Older at the last index; both are disabled when at most
        /// one cut exists. Example: with 5 cuts at index 4, Older is off and Newer is on. The saved
        /// state enables report, e-mail, warranty and Undo controls and disables the editing
        /// controls; the unsaved state reverses this.
        /// </summary>
        private void UpdateButtonStatus()
        {
            if (this.availableCuts.Count <= 1)
            {
                this.toolStripButtonOlder.Enabled = false;
                this.toolStripButtonNewer.Enabled = false;
            }
            else
            {
                if (this.currentCutIndex == this.availableCuts.Count - 1)
                    this.toolStripButtonOlder.Enabled = false;
                else
                    this.toolStripButtonOlder.Enabled = true;

                if (this.currentCutIndex == 0)
                    this.toolStripButtonNewer.Enabled = false;
                else
                    this.toolStripButtonNewer.Enabled = true;
            }

            this.toolStripDropDownButtonInvoice.Enabled = this.IsJobSaved;
            this.toolStripDropDownButtonReport.Enabled = this.IsJobSaved;
            this.toolStripDropDownButtonSendReport.Enabled = this.IsJobSaved;
            this.toolStripButtonWarranty.Enabled = this.IsJobSaved;
            this.toolStripTextBoxEmail.Enabled = this.IsJobSaved;
            this.toolStripButtonCustomerEmail.Enabled = this.IsJobSaved;

            this.toolStripButtonWASTE.Enabled = !this.IsJobSaved;
            this.vehicleOptions1.Enabled = !this.IsJobSaved;
            this.comboBoxMaterial.Enabled = !this.IsJobSaved;
            this.buttonRevert.Enabled = this.IsJobSaved;
            this.priceFactors1.Enabled = !this.IsJobSaved;
            this.buttonBrowseJobs.Enabled = !this.IsJobSaved;
            this.textBoxNote.Enabled = !this.IsJobSaved;
            this.panel4.Enabled = !this.IsJobSaved;
            this.toolStrip2.Enabled = !this.IsJobSaved;
        }

        /// <summary>
        /// Prompts only when the job is unsaved while Undo is still enabled. That happens when a
        /// saved job is edited afterwards, because the price-factor and customer handlers clear
        /// IsJobSaved without calling UpdateButtonStatus. Only Yes lets the form close. An
        /// exception also cancels closing.
        /// </summary>
        private void frmQuickAccounting_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                if (!this.IsJobSaved && this.buttonRevert.Enabled)
                {
                    DialogResult result = MessageBox.Show("There are unsaved changes. Continue without saving?", this.Text,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            break;
                        case DialogResult.No:
                            e.Cancel = true;
                            break;
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                e.Cancel = true;
                this.ErrorShow(exc);
            }
        }

        /// <summary>
        /// An index of -1 works on all cuts. A material with Id 0, the placeholder, clears every
        /// cut's Material. Any other material gives each cut narrower than the roll its own clone,
        /// carrying the form's multiplier and addition, while wider cuts keep their current
        /// material. Any other index value works on the cut at currentCutIndex.
        /// </summary>
        private void ApplyMaterialToCuts(int index, MaterialInfo material)
        {
            if (index == -1)
            {
                for (int i = 0; i < this.availableCuts.Count; i++)
                {
                    if(material.Id == 0)
                        this.availableCuts[i].Material = null;
                    else
                    {
                        if (this.availableCuts[i].Width < material.RollWidth)
                        {
                            this.availableCuts[i].Material = (MaterialInfo)material.Clone();
                            this.availableCuts[i].Material.Multiplier = (double)this.numericUpDownMaterialMultiplier.Value;
                            this.availableCuts[i].Material.LengthAddition = (double)this.numericUpDownLengthAddition.Value;
                        }
                    }
                }
            }
            else
            {
                if (material.Id > 0)
                {
                    // A cut as wide as the roll is rejected; for example, a 60-inch cut on a
                    // 60-inch roll shows the error. In this single-cut path, multiplier and
                    // addition come from the program options, not from the numeric controls.
                    if (this.availableCuts[this.currentCutIndex].Width >= material.RollWidth)
                    {
                        MessageBox.Show("Material roll width is less than cut width", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    this.availableCuts[this.currentCutIndex].Material = (MaterialInfo)material.Clone();
                    this.availableCuts[this.currentCutIndex].Material = (MaterialInfo)material.Clone();
                    this.availableCuts[this.currentCutIndex].Material.Multiplier = Program.ProgramOptions.MaterialMultiplier;
                    this.availableCuts[this.currentCutIndex].Material.LengthAddition = Program.ProgramOptions.LengthAddition;
                }
            }
        }
        
        /// <summary>
        /// Opens the warranty dialog for the current job Id. Only ApplicationException is caught
        /// here.
        /// </summary>
        private void toolStripButtonWarranty_Click(object sender, EventArgs e)
        {
            try
            {
                frmReportWarranty2 wwnd = new frmReportWarranty2(Program.ProgramOptions);
                wwnd.TheJob = new Job() { Id = this.jobInfo.Id };
                wwnd.ShowDialog(this);
            }
            catch (ApplicationException exc)
            {
                this.ErrorShow(exc);
            }
        }

        /// <summary>
        /// Runs for every completion on the shared controller, alongside
        /// reportingController_OperationCompleted. In e-mail mode it fills the resource template's
        /// placeholders, using "Customer" when no name is known. It then hands values[2] and a
        /// one-element attachment array holding values[1] to the e-mail API, with callbacks to this
        /// form. Otherwise it opens values[1] in Explorer. The path is quoted so spaces survive.
        /// </summary>
        private void reportController_OperationCompleted(object sender, OperationsEventArgs e)
        {
            object[] values = e.State.OutParameters;
            if (values != null)
            {
                if(this.sendToEmail)
                {
                    string msg = Properties.Resources.InvoiceEmailTemplate;
                    msg = msg.Replace("#details#", this.jobInfo.Description);
                    msg = msg.Replace("#customername#", this.customer == null ? "Customer" : (string.IsNullOrEmpty(this.customer.Name) ? "Customer":this.customer.Name));
                    msg = msg.Replace("#timespan#", DateTime.Now.ToString());
                    Program.WebAPIController.StartSendEmail(this.OnStart, this.OnComplete, this.OnFail, values[2].ToString(), msg, "Job report", new string[] { values[1].ToString() });
                }
                else
                {
                    ProcessStartInfo psi = new ProcessStartInfo("explorer.exe");
                    psi.Arguments = string.Format("\"{0}\"", values[1]);
                    Process.Start(psi);
                    Program.ProgressForm.HideForm();
                }
            }
        }

        /// <summary>
        /// The pre-decrement moves the index before the refresh. Staying in range depends on
        /// UpdateButtonStatus disabling Newer at index 0.
        /// </summary>
        private void toolStripButtonNewer_Click(object sender, EventArgs e)
        {
            GotoCutByIndex(--this.currentCutIndex);
        }

        /// <summary>
        /// The pre-increment depends on Older being disabled at the last index.
        /// </summary>
        private void toolStripButtonOlder_Click(object sender, EventArgs e)
        {
            GotoCutByIndex(++this.currentCutIndex);
        }

        /// <summary>
        /// Runs only for user selections, not for programmatic ones, unless it is called directly
        /// as RestoreMaterial does. It fills the lot box, stores the choice, applies the material
        /// to the current cut and passes name and part to price factors. Then come two optional
        /// don't-ask prompts: switch on the same-VIN filter, and advance to the next older cut. The
        /// second applies when the material is not remembered and the cut is not last. With 3 cuts,
        /// it advances from index 1 but not from index 2.
        /// </summary>
        private void comboBoxMaterial_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (comboBoxMaterial.SelectedItem == null)
                return;

            try
            {
                this.textBoxLot.Text = (this.comboBoxMaterial.SelectedItem as MaterialInfo).LotPart;

                RememberMaterial();

                ApplyMaterialToCuts(this.currentCutIndex, this.comboBoxMaterial.SelectedItem as MaterialInfo);
                this.priceFactors1.MaterialName = (this.comboBoxMaterial.SelectedItem as MaterialInfo).Name;
                this.priceFactors1.MaterialFactoryPart = (this.comboBoxMaterial.SelectedItem as MaterialInfo).FactoryPart;
                PopulateMaterialCut();
                PopulateStatusBar();
                UpdateButtonStatus();

                DialogResult dialogResult = DialogResult.None;
                bool check_all = false;

                if(!this.toolStripButtonSameVin.Checked)
                {
                    check_all = IxvoTia.LANDAVELMessageBox.DontAsk("QARemoveCutsByVIN", ref dialogResult);
                    if (check_all)
                    {
                        this.toolStripButtonSameVin.Checked = true;
                        this.toolStripButtonSameVin_Click(sender, e);
                    }
                }

                if (!this.checkBoxRememberMaterial.Checked && !(this.currentCutIndex + 1 > this.availableCuts.Count - 1))
                {
                    check_all = IxvoTia.LANDAVELMessageBox.DontAsk("QASelectMaterial", ref dialogResult);
                    if(check_all)
                    {
                        this.toolStripButtonOlder_Click(sender, e); 
                    }
                }
            }
            catch (Exception exc)
            {
                this.ErrorShow(exc);
            }
        }

        /// <summary>
        /// Explorer is launched right after StartBuildReport returns, with the same folder and
        /// fixed file name that were passed to the build.
        /// </summary>
        private void toolStripButtonInvReport_Click(object sender, EventArgs e)
        {
            try
            {
                this.sendToEmail = false;
                Program.reportingController.StartBuildReport(Reports.InventoryStock,
                        new object[] { "Inventory", "Stock", LANDAVELClientFolders.ReportsPath, "QA_InventoryStock.pdf", null }, false);
                var procStrInfo = new ProcessStartInfo("explorer.exe", Path.Combine(LANDAVELClientFolders.ReportsPath, "QA_InventoryStock.pdf"));
                procStrInfo.CreateNoWindow = true;
                Process.Start(procStrInfo);
            }
            catch(Exception exc)
            {
                this.ErrorShow(exc);
            }
        }

        private void pictureBoxLastCut_Click(object sender, EventArgs e)
        {
        }
        
        private void AutoFillLabor()
        {
        }
        
        /// <summary>
        /// Hands the current jobInfo and user options to the price control. SelectedIndex 0, the
        /// placeholder, also passes the &gt;= 0 test, giving an empty material name.
        /// </summary>
        private void PopulatePriceFactors()
        {
            this.priceFactors1.Enabled = true;
            this.priceFactors1.Job = this.jobInfo;
            this.priceFactors1.PopulateUserFactors(Program.ProgramOptions);
            if (this.comboBoxMaterial.SelectedIndex >= 0)
            {
                this.priceFactors1.MaterialName = (this.comboBoxMaterial.SelectedItem as MaterialInfo).Name;
                this.priceFactors1.MaterialFactoryPart = (this.comboBoxMaterial.SelectedItem as MaterialInfo).FactoryPart;
            }

            this.btnOK.Enabled = true;
            this.UpdateButtonStatus();
        }

        private void statusBarCutsInformation_PanelClick(object sender, StatusBarPanelClickEventArgs e)
        {

        }
        
        /// <summary>
        /// A customer chosen in the list is copied into the form's customer. Id 0 means it is
        /// inserted, otherwise updated, and the resulting Id is stored on the job's project. The
        /// job is marked unsaved, but Undo's enabled state is left as it is.
        /// </summary>
        private void toolStripButtonCustomer_Click(object sender, EventArgs e)
        {
            frmRefCustomerList frm = new frmRefCustomerList();
            frm.SelectMode = true;
            if(frm.ShowDialog() == DialogResult.OK)
            {
                this.IsJobSaved = false;
                this.btnOK.Enabled = true;
                this.customer.Copy(frm.TheCustomer);
                if (this.customer.Id == 0)
                    this.customer.InsertProjectCustomer();
                else
                    this.customer.UpdateProjectCustomer();
                this.jobInfo.Project.CustomerId = this.customer.Id;

                this.toolStripButtonCustomer.Text = this.customer.Contact;
            }
        }

        /// <summary>
        /// Deletes the saved job and nulls jobInfo, so OnLoad creates a new one through InitJob.
        /// Clearing the combo selection first makes LoadCuts skip remembering the current cut, so
        /// the index restarts at 0.
        /// </summary>
        private void buttonRevert_Click(object sender, EventArgs e)
        {
            if(MessageBox.Show("Changes you have made for this job will be canceled. Continue?", "Confirmation",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    Program.AccountingService.DeleteJob(this.jobInfo.Id);
                    this.jobInfo = null; // saved again, it is a new job
                    this.comboBoxMaterial.SelectedIndex = -1;

                    this.customer = new ProjectCustomer();
                    this.toolStripButtonCustomer.Text = "Customer is not specified";
                    this.OnLoad();
                    this.IsJobSaved = false;
                    this.buttonRevert.Enabled = false;
                    this.UpdateButtonStatus();

                    this.btnOK.Enabled = true;
                }
                catch(Exception exc)
                {
                    ExcHandler.ProcessException(exc, LANDAVELApplications.ACCOUNTING.ToString());
                    MessageBox.Show(exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        void OnStart(object[] parameters)
        {
        }

        /// <summary>
        /// Success callback for the e-mail started in reportController_OperationCompleted. It hides
        /// the progress form that SendReport showed.
        /// </summary>
        void OnComplete(object[] parameters)
        {
            Program.ProgressForm.HideForm();
            this.ShowMessage("E-mail sent successfully.", "Operation completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Failure callback. It expects the exception at parameters[1] and logs it before telling
        /// the user.
        /// </summary>
        void OnFail(object[] parameters)
        {
            Program.ProgressForm.HideForm();
            ExcHandler.ProcessException(parameters[1] as Exception, "Accounitng");
            this.ShowMessage("Failed to complete the operation. See application log for details.", "Operation failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void SendReport(bool entireProject)
        {
            try
            {
                Regex emailPattern = new Regex(@"^[_a-z0-9-]+(\.[_a-z0-9-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*(\.[a-z]{2,4})$");
                List<string> validEmailAdr = new List<string>();
                if (this.toolStripTextBoxEmail.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("Specify E-mail", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.toolStripTextBoxEmail.Focus();
                    return;
                }
                string[] emails = this.toolStripTextBoxEmail.Text.Trim().Split(',');
                foreach (string email in emails)
                {
                    if (emailPattern.Match(email.Trim()).Success)
                        validEmailAdr.Add(email.Trim());
                }

                if (validEmailAdr.Count == 0)
                {
                    MessageBox.Show("Invalid e-mail address(es)", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.toolStripTextBoxEmail.Focus();
                    return;
                }

                RegistryHelper.WriteKey(Registry.CurrentUser, "Software\\AlveNor\\Accounting", "InvoiceEmail", this.toolStripTextBoxEmail.Text.Trim());

                // sendToEmail is set before the build starts, so the completion handler takes the
                // e-mail path. DoEvents processes pending messages so the progress form can paint
                // before the 500 ms pause and the build call.
                this.sendToEmail = true;
                Program.ProgressForm.Show();
                Application.DoEvents();
                Thread.Sleep(500);
                Program.reportingController.StartBuildReport(Reports.Invoice,
                    new object[] { jobInfo.Id, this.toolStripTextBoxEmail.Text.Trim(), Reports.Invoice, entireProject }, true);
            }
            catch (Exception exc)
            {
                Program.ProgressForm.HideForm();
                ExcHandler.ProcessException(exc, "Accounting");
                MessageBox.Show(exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Ignored while busy. It requires a valid currentCutIndex, since the current cut's VIN is
        /// read before the reload, then relinks materials and refreshes the views.
        /// </summary>
        private void toolStripButtonFilterVIN_Click(object sender, EventArgs e)
        {
            if (this.busy)
                return;

            this.LoadCuts(this.availableCuts[this.currentCutIndex].VIN);
            LinkMaterialToAllCuts();
            this.PopulateCutInformation();
            this.PopulateMaterialCut();
            this.PopulateStatusBar();
            this.UpdateButtonStatus();
        }

        private void toolStripButtonCustomerEmail_Click(object sender, EventArgs e)
        {
            this.toolStripTextBoxEmail.Text = this.customer.Email;
        }

        /// <summary>
        /// Rebuilds the material list with or without the cut-size limits, then saves the toggle
        /// state for the next OnLoad.
        /// </summary>
        private void toolStripButtonIgnoreMatLimits_Click(object sender, EventArgs e)
        {
            try
            {
                PopulateMaterialList();
                TalneVan.Helpers.RegistryHelper.WriteKey(Registry.CurrentUser, "Software\\AlveNor\\Accounting", "IgnoreLimitMaterial", this.toolStripButtonIgnoreMatLimits.Checked);
            }
            catch(Exception exc)
            {
                ExcHandler.ProcessException(exc, LANDAVELApplications.ACCOUNTING.ToString());
                MessageBox.Show(exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked before this runs, so Checked holds the
        /// requested state. The cut's waste flag changes only when a real material is selected
        /// (index &gt; 0) and the user confirms. The final PopulateCutInformation resets the toggle
        /// from the cut, which undoes the flip after a "No" or when no material is selected.
        /// </summary>
        private void toolStripButtonWASTE_Click(object sender, EventArgs e)
        {
            if(this.comboBoxMaterial.SelectedIndex > 0)
            {
                if(MessageBox.Show(this.toolStripButtonWASTE.Checked ? 
                    "You are about to waste this cut. Continue?":"You are about to get this cut back from waste. Continue?", "Confirmation", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.availableCuts[this.currentCutIndex].IsWaste = this.toolStripButtonWASTE.Checked;
                    this.PopulateCutInformation();
                }
            }
            this.PopulateCutInformation();
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                frmOptions frm = new frmOptions(Program.CurrentUser.Username);
                frm.ShowDialog();
            }
            catch(Exception exc)
            {
                ExcHandler.ProcessException(exc, LANDAVELApplications.ACCOUNTING.ToString());
                MessageBox.Show(exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// During the first OnLoad, busy keeps RestoreMaterial's assignment to Checked from writing
        /// back to the registry.
        /// </summary>
        private void checkBoxRememberMaterial_CheckedChanged(object sender, EventArgs e)
        {
            if (this.busy)
                return; 
            
            RememberMaterial();
        }

        /// <summary>
        /// Stores the selected factory part and the remember flag under Program.RegRootPath, but
        /// only when the combo has a selection.
        /// </summary>
        private void RememberMaterial()
        {
            if (this.comboBoxMaterial.SelectedItem != null)
            {
                RegistryHelper.WriteKey(Registry.CurrentUser, Program.RegRootPath, "QASelectedMaterialFactoryPart", (this.comboBoxMaterial.SelectedItem as MaterialInfo).FactoryPart);
                RegistryHelper.WriteKey(Registry.CurrentUser, Program.RegRootPath, "QARememberMaterial", this.checkBoxRememberMaterial.Checked);
            }
        }

        /// <summary>
        /// Finds the materialList entry with the same Id as the current cut's material. If found,
        /// it selects that entry in the combo and makes it the cut's Material; otherwise the cut
        /// gets an empty MaterialInfo.
        /// </summary>
        private bool LinkCutMaterialWithInventoryMaterial(CutInfo cut)
        {
            bool materialFound = false;
            MaterialInfo material = this.materialList.Find(m => this.availableCuts[this.currentCutIndex].Material != null && m.Id == this.availableCuts[this.currentCutIndex].Material.Id);
            if (material != null)
            {
                this.comboBoxMaterial.SelectedValue = material.FactoryPart;
                this.availableCuts[this.currentCutIndex].Material = material;
            }
            else
                this.availableCuts[this.currentCutIndex].Material = new MaterialInfo();
            return materialFound;
        }

        /// <summary>
        /// With "remember material" on and a stored factory part present, the current cut is
        /// relinked. Otherwise, when the link fails, a default is chosen: first an entry marked
        /// IsDefault, then, if the auto-assign registry flag is set and real materials exist, a
        /// scan starting at materialList[1]. The scan moves to any entry with a narrower roll that
        /// is still wider than the cut and has a shorter roll length.
        /// </summary>
        private void RestoreMaterial()
        {
            object value = TalneVan.Helpers.RegistryHelper.ReadKey(Registry.CurrentUser, Program.RegRootPath, "QARememberMaterial");
            this.checkBoxRememberMaterial.Checked = value != null ? Convert.ToBoolean(value) : false;

            value = TalneVan.Helpers.RegistryHelper.ReadKey(Registry.CurrentUser, Program.RegRootPath, "QAApplyMaterialToAllCuts");

            if (this.checkBoxRememberMaterial.Checked)
            {
                value = TalneVan.Helpers.RegistryHelper.ReadKey(Registry.CurrentUser, Program.RegRootPath, "QASelectedMaterialFactoryPart");
                if (value != null)
                {
                    bool materialFound = LinkCutMaterialWithInventoryMaterial(this.availableCuts[this.currentCutIndex]);

                    if (materialFound)
                        this.comboBoxMaterial_SelectionChangeCommitted(this.comboBoxMaterial, new EventArgs());
                }
            }
            else
            {
                bool materialFound = false;
                if (this.availableCuts.Count > 0)
                {
                    materialFound = LinkCutMaterialWithInventoryMaterial(this.availableCuts[this.currentCutIndex]);
                }

                if (materialFound)
                    comboBoxMaterial_SelectionChangeCommitted(this.comboBoxMaterial, new EventArgs());
                else
                {
                    this.defaultMaterial = this.materialList.Find(m => m.IsDefault);
                    if(this.defaultMaterial == null)
                    {
                        value = TalneVan.Helpers.RegistryHelper.ReadKey(Registry.CurrentUser, Program.RegRootPath, "QAAutoAssignMatByRollW");
                        bool autoAssign = false;
                        if (value != null)
                            autoAssign = Convert.ToBoolean(value);

                        if(this.materialList.Count > 1 & autoAssign)
                        {
                            this.defaultMaterial = this.materialList[1];
                            // Example: list [placeholder, A(60 wide, 150 long), B(54, 100), C(48,
                            // 50)] with a cut 50 wide. The scan starts at A, moves to B (54 < 60,
                            // 54 > 50, 100 < 150), and rejects C because 48 is not above 50.
                            foreach (MaterialInfo mi in this.materialList)
                                if (mi.RollWidth < this.defaultMaterial.RollWidth && mi.RollWidth > this.availableCuts[this.currentCutIndex].Width && mi.RollLength < this.defaultMaterial.RollLength)
                                    this.defaultMaterial = mi;
                        }
                    }

                    // Only preselects the combo when it has no value. A programmatic selection
                    // does not raise SelectionChangeCommitted, so the cut's Material is not set
                    // here.
                    if (this.defaultMaterial != null && comboBoxMaterial.SelectedValue == null)
                    {
                        comboBoxMaterial.SelectedValue = this.defaultMaterial.FactoryPart;
                    }
                }
            }
        }

        private void toolStripButtonSameVin_Click(object sender, EventArgs e)
        {
            this.FilterByVin(false);
        }

        /// <summary>
        /// Clamps an index past the end back to 0, then reloads by the current cut's VIN when the
        /// filter button is checked or ignoreButton is true. It reloads all cuts when neither
        /// holds, and skips the reload entirely when no cuts are loaded.
        /// </summary>
        private void FilterByVin(bool ignoreButton)
        {
            if (this.currentCutIndex > (this.availableCuts.Count - 1))
                this.currentCutIndex = 0;

            if (this.availableCuts.Count != 0)
                this.LoadCuts(this.toolStripButtonSameVin.Checked|ignoreButton ? this.availableCuts[this.currentCutIndex].VIN : null);
            
            this.PopulateCutInformation();
            this.PopulateStatusBar();
            this.UpdateButtonStatus();
        }

        private void laborToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void laborReferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmRefLaborList frm = new frmRefLaborList();
            frm.ShowDialog();
        }

        /// <summary>
        /// Copies the chosen job's Id, description, labor and material settings into the existing
        /// jobInfo, so the next save updates that job. It merges cuts by CutID as clones and
        /// replaces the labor list. The cut index is reset to 0 before the material and pricing
        /// views are refreshed.
        /// </summary>
        private void buttonBrowseJobs_Click(object sender, EventArgs e)
        {
            try
            {
                FormJobList frm = new FormJobList();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (frm.SelectedJob != null)
                    {
                        this.jobInfo.Id = frm.SelectedJob.Id;
                        this.jobInfo.Description = frm.SelectedJob.Description;
                        this.jobInfo.LaborType = frm.SelectedJob.LaborType;
                        this.jobInfo.LaborRate = frm.SelectedJob.LaborRate;
                        this.jobInfo.MaterialMultiplier = frm.SelectedJob.MaterialMultiplier;
                        this.jobInfo.MaterialTolerance = frm.SelectedJob.MaterialTolerance;
                        this.textBoxJob.Text = frm.SelectedJob.Vehicle == null ? frm.SelectedJob.Description : frm.SelectedJob.Vehicle.DisplayName;
                        this.jobInfo.ProjectId = frm.SelectedJob.ProjectId;
                        foreach (var c in frm.SelectedJob.Cuts)
                            if(this.jobInfo.Cuts.FindIndex(fc => 
                                fc.CutID == c.CutID) == -1)
                            this.jobInfo.Cuts.Add(c.Clone() as CutInfo);
                        
                        this.jobInfo.Labor.Clear();
                        this.jobInfo.Labor.AddRange(frm.SelectedJob.Labor);
                        this.PopulateVehicle(false);
                        
                        this.currentCutIndex = 0;
                        this.UpdateButtonStatus();
                        this.PopulateMaterialList();
                        this.PopulateMaterialCut();
                        this.PopulateStatusBar();
                        this.PopulatePriceFactors();
                        this.priceFactors1.PopulateAll();
                    }
                }
            }
            catch(Exception exc)
            {
                ExcHandler.ProcessException(exc, LANDAVELApplications.ACCOUNTING.ToString());
                MessageBox.Show(exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Items under the "Job report" drop-down build Reports.Invoice; items under "Invoice"
        /// build Reports.ExtInvoice. The parameters are the job or project Id, no e-mail, the
        /// report kind and the entire-project flag.
        /// </summary>
        private void thisJobToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.sendToEmail = false;
            Program.reportingController.StartBuildReport(Reports.Invoice,
                new object[] { jobInfo.Id, null, Reports.Invoice, false }, true);
        }

        /// <summary>
        /// Uses the project Id with the entire-project flag set, so jobInfo.Project must exist.
        /// </summary>
        private void entireProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.sendToEmail = false;
            Program.reportingController.StartBuildReport(Reports.Invoice,
                new object[] { jobInfo.Project.Id, null, Reports.Invoice, true }, true);
        }

        private void thisJobToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.sendToEmail = false;
            Program.reportingController.StartBuildReport(Reports.Invoice,
                new object[] { jobInfo.Id, null, Reports.ExtInvoice, false }, true);
        }

        private void entireProjectToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.sendToEmail = false;
            Program.reportingController.StartBuildReport(Reports.Invoice,
                new object[] { jobInfo.Project.Id, null, Reports.ExtInvoice, true }, true);
        }

        private void thisJobToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.SendReport(false);
        }

        private void entireProjectToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.SendReport(true);
        }

        /// <summary>
        /// Jumps to index 0, the newest end, and refreshes through GotoCutByIndex. Nothing happens
        /// when no cuts are loaded.
        /// </summary>
        private void toolStripButtonToNewest_Click(object sender, EventArgs e)
        {
            if(this.availableCuts.Count > 0)
            {
                this.currentCutIndex = 0;
                GotoCutByIndex(this.currentCutIndex);
            }
        }

        /// <summary>
        /// Jumps to the last index, the oldest end.
        /// </summary>
        private void toolStripButtonOldest_Click(object sender, EventArgs e)
        {
            if(this.availableCuts.Count > 0)
            {
                this.currentCutIndex = this.availableCuts.Count - 1;
                GotoCutByIndex(this.currentCutIndex);
            }
        }

        /// <summary>
        /// Fills roll, lot and cut length only when the cut has a material with a lot part, and
        /// clears them otherwise. The numeric controls always take jobInfo's values, not the cut's.
        /// Once busy is false, their ValueChanged handlers copy those values into the current cut's
        /// material.
        /// </summary>
        private void PopulateMaterialCut()
        {
            if(this.currentCutIndex >= 0)
            {
                if (this.availableCuts[this.currentCutIndex].Material != null &&
                    !string.IsNullOrEmpty(this.availableCuts[this.currentCutIndex].Material.LotPart))
                {
                    this.textBoxRollWidth.Text = this.availableCuts[this.currentCutIndex].Material.RollWidth.ToString();
                    this.textBoxLot.Text = this.availableCuts[this.currentCutIndex].Material.LotPart;
                    this.textBoxCutLength.Text = string.Format("{0:F2}", this.availableCuts[this.currentCutIndex].Length);
                }
                else
                {
                    this.textBoxCutLength.Text = string.Empty;
                    this.textBoxRollWidth.Text = string.Empty;
                    this.textBoxLot.Text = string.Empty;
                }
            }

            this.numericUpDownLengthAddition.Enabled = true;
            this.numericUpDownLengthAddition.Value = (decimal)this.jobInfo.LengthAddition;
            this.numericUpDownMaterialMultiplier.Enabled = true;
            this.numericUpDownMaterialMultiplier.Value = (decimal)this.jobInfo.MaterialMultiplier;
        }

        /// <summary>
        /// Counts only cuts whose material has a lot part, the same rule ValidateForm and
        /// CollectJobBeforeSave use, for example "Cuts with Material: 2; Total number of cuts: 5".
        /// </summary>
        private void PopulateStatusBar()
        {
            this.statusBarCutsInformation.Panels[0].Text = string.Format("Cuts with Material: {0}; Total number of cuts: {1}", 
                this.availableCuts.FindAll(c => c.Material != null && !string.IsNullOrEmpty(c.Material.LotPart)).Count, this.availableCuts.Count);
        }

        /// <summary>
        /// Changes only the current cut's material. buttonCopyMaterialToAllCuts spreads the value
        /// to the other cuts.
        /// </summary>
        private void numericUpDownLengthAddition_ValueChanged(object sender, EventArgs e)
        {
            if (this.busy)
                return;
            if(this.currentCutIndex >= 0)
            {
                if (this.availableCuts[this.currentCutIndex].Material != null)
                {
                    this.availableCuts[this.currentCutIndex].Material.LengthAddition = (double)this.numericUpDownLengthAddition.Value;
                }
            }
        }

        /// <summary>
        /// Same rule as the length addition: only the current cut, and it is ignored while busy.
        /// </summary>
        private void numericUpDownMaterialMultiplier_ValueChanged(object sender, EventArgs e)
        {
            if (this.busy)
                return;
            if (this.currentCutIndex >= 0)
            {
                if (this.availableCuts[this.currentCutIndex].Material != null)
                {
                    this.availableCuts[this.currentCutIndex].Material.Multiplier = (double)this.numericUpDownMaterialMultiplier.Value;
                }
            }
        }

        /// <summary>
        /// After ApplyMaterialToCuts(-1), the loop sets the form's addition and multiplier on every
        /// cut that has a material. That includes cuts too wide for the roll, which kept their old
        /// material.
        /// </summary>
        private void buttonCopyMaterialToAllCuts_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("You are about to apply material settings to all cuts. Continue?", "Confirmation",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.ApplyMaterialToCuts(-1, this.comboBoxMaterial.SelectedItem as MaterialInfo);
                for (int i = 0; i < this.availableCuts.Count; i++)
                {
                    if (this.availableCuts[i].Material != null)
                    {
                        this.availableCuts[i].Material.LengthAddition = (double)this.numericUpDownLengthAddition.Value;
                        this.availableCuts[i].Material.Multiplier = (double)this.numericUpDownMaterialMultiplier.Value;
                    }
                }

                this.PopulateMaterialCut();
                this.PopulateStatusBar();
            }
        }

        /// <summary>
        /// Shown follows Load, so busy is already false and the filter handler below is not
        /// skipped. The stored don't-ask answer for "QARemoveCutsByVIN" is used when present;
        /// otherwise the user is asked once. Nothing is asked when the current cut has no VIN.
        /// </summary>
        private void frmQuickAccounting_Shown(object sender, EventArgs e)
        {
            try
            {
                bool v = false;
                if(this.availableCuts.Count > 0 && this.currentCutIndex >=0 && !string.IsNullOrEmpty(this.availableCuts[this.currentCutIndex].VIN))
                {
                    DialogResult dialogResult = DialogResult.None;
                    bool check_all = IxvoTia.LANDAVELMessageBox.DontAsk("QARemoveCutsByVIN", ref dialogResult);
                    if(check_all)
                    {
                        if (dialogResult == DialogResult.Yes)
                            v = true;
                        else
                            v = false;
                    }
                    else
                    {
                        Application.DoEvents();
                        if(new IxvoTia.LANDAVELMessageBox("Remove cuts with other VINs?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, this,
                            "QARemoveCutsByVIN").ShowDialog() == DialogResult.Yes)
                        {
                            v = true;
                        }
                    }
                }
                                                
                if(v)
                {
                    this.toolStripButtonSameVin.Checked = true;
                    this.toolStripButtonFilterVIN_Click(sender, new EventArgs());
                }
            }
            catch(Exception exc)
            {
                ExcHandler.ProcessException(exc, LANDAVELApplications.ACCOUNTING.ToString());
                MessageBox.Show(exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts a fresh job from InitJob without deleting or saving the current one; the cuts are
        /// left as they are. A later OnLoad, for example one triggered by the watcher, may replace
        /// it again with the job found by the first cut's VIN.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.jobInfo = Program.AccountingService.InitJob(Program.CurrentUser.Username == "AFF" ? null : Program.CurrentUser.Username);
            this.textBoxJob.Text = "<new job will be craeted>";
        }

        /// <summary>
        /// Designer layout and event wiring. Save, the report drop-downs, warranty, e-mail, Undo
        /// and both numeric controls start disabled until loading or saving enables them.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmQuickAccounting));
            VehicleEntity vehicleEntity1 = new VehicleEntity();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.label4 = new Label();
            this.label7 = new Label();
            this.label3 = new Label();
            this.statusBarCutsInformation = new StatusBar();
            this.statusBarPanel1 = new StatusBarPanel();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButtonWarranty = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripButtonCustomerEmail = new ToolStripButton();
            this.toolStripTextBoxEmail = new ToolStripTextBox();
            this.toolStripDropDownButtonSendReport = new ToolStripDropDownButton();
            this.thisJobToolStripMenuItem2 = new ToolStripMenuItem();
            this.entireProjectToolStripMenuItem2 = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripDropDownButtonInvoice = new ToolStripDropDownButton();
            this.thisJobToolStripMenuItem1 = new ToolStripMenuItem();
            this.entireProjectToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.toolStripDropDownButtonReport = new ToolStripDropDownButton();
            this.thisJobToolStripMenuItem = new ToolStripMenuItem();
            this.entireProjectToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.panel1 = new Panel();
            this.dataGridView1 = new DataGridView();
            this.toolStrip2 = new ToolStrip();
            this.toolStripButtonSameVin = new ToolStripButton();
            this.toolStripButtonToNewest = new ToolStripButton();
            this.toolStripButtonNewer = new ToolStripButton();
            this.toolStripLabelCutNumber = new ToolStripLabel();
            this.toolStripButtonOlder = new ToolStripButton();
            this.toolStripButtonOldest = new ToolStripButton();
            this.toolStripButtonCustomer = new ToolStripButton();
            this.pictureBoxLastCut = new PictureBox();
            this.panel4 = new Panel();
            this.textBoxLot = new TextBox();
            this.buttonCopyMaterialToAllCuts = new Button();
            this.textBoxCutLength = new TextBox();
            this.label5 = new Label();
            this.numericUpDownLengthAddition = new NumericUpDown();
            this.textBoxRollWidth = new TextBox();
            this.numericUpDownMaterialMultiplier = new NumericUpDown();
            this.label2 = new Label();
            this.checkBoxRememberMaterial = new CheckBox();
            this.label100 = new Label();
            this.comboBoxMaterial = new ComboBox();
            this.toolStrip4 = new ToolStrip();
            this.toolStripButtonInvReport = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripButtonIgnoreMatLimits = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripButtonWASTE = new ToolStripButton();
            this.textBoxJob = new TextBox();
            this.buttonBrowseJobs = new Button();
            this.buttonRevert = new Button();
            this.menuStrip1 = new MenuStrip();
            this.settingsToolStripMenuItem = new ToolStripMenuItem();
            this.laborReferenceToolStripMenuItem = new ToolStripMenuItem();
            this.textBoxNote = new TextBox();
            this.label1 = new Label();
            this.priceFactors1 = new PriceFactors();
            this.vehicleOptions1 = new VehicleOptions();
            this.label6 = new Label();
            this.button1 = new Button();
            ((ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.toolStrip2.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxLastCut)).BeginInit();
            this.panel4.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownLengthAddition)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownMaterialMultiplier)).BeginInit();
            this.toolStrip4.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new Point(645, 626);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 23);
            this.btnOK.TabIndex = 23;
            this.btnOK.Text = "Save";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(731, 626);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(88, 23);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(195, 54);
            this.label4.Name = "label4";
            this.label4.Size = new Size(33, 13);
            this.label4.TabIndex = 26;
            this.label4.Text = "Roll \"";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(235, 54);
            this.label7.Name = "label7";
            this.label7.Size = new Size(63, 13);
            this.label7.TabIndex = 28;
            this.label7.Text = "Cut length \"";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(8, 31);
            this.label3.Name = "label3";
            this.label3.Size = new Size(44, 13);
            this.label3.TabIndex = 34;
            this.label3.Text = "Material";
            // 
            // statusBarCutsInformation
            // 
            this.statusBarCutsInformation.Location = new Point(0, 655);
            this.statusBarCutsInformation.Name = "statusBarCutsInformation";
            this.statusBarCutsInformation.Panels.AddRange(new StatusBarPanel[] {
            this.statusBarPanel1});
            this.statusBarCutsInformation.ShowPanels = true;
            this.statusBarCutsInformation.Size = new Size(821, 16);
            this.statusBarCutsInformation.TabIndex = 49;
            this.statusBarCutsInformation.Text = "statusBarCutsInformation";
            this.statusBarCutsInformation.PanelClick += new StatusBarPanelClickEventHandler(this.statusBarCutsInformation_PanelClick);
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.Name = "statusBarPanel1";
            this.statusBarPanel1.Width = 752;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripButtonWarranty,
            this.toolStripSeparator1,
            this.toolStripButtonCustomerEmail,
            this.toolStripTextBoxEmail,
            this.toolStripDropDownButtonSendReport,
            this.toolStripSeparator2,
            this.toolStripDropDownButtonInvoice,
            this.toolStripDropDownButtonReport});
            this.toolStrip1.Location = new Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(821, 25);
            this.toolStrip1.TabIndex = 55;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonWarranty
            // 
            this.toolStripButtonWarranty.Enabled = false;
            this.toolStripButtonWarranty.Image = global::Accounting.Properties.Resources.pdf;
            this.toolStripButtonWarranty.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonWarranty.Name = "toolStripButtonWarranty";
            this.toolStripButtonWarranty.Size = new Size(75, 22);
            this.toolStripButtonWarranty.Text = "Warranty";
            this.toolStripButtonWarranty.Click += new EventHandler(this.toolStripButtonWarranty_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolStripButtonCustomerEmail
            // 
            this.toolStripButtonCustomerEmail.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCustomerEmail.Enabled = false;
            this.toolStripButtonCustomerEmail.Image = global::Accounting.Properties.Resources.customergreen;
            this.toolStripButtonCustomerEmail.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonCustomerEmail.Name = "toolStripButtonCustomerEmail";
            this.toolStripButtonCustomerEmail.Size = new Size(23, 22);
            this.toolStripButtonCustomerEmail.Text = "toolStripButton1";
            this.toolStripButtonCustomerEmail.ToolTipText = "Use customer's e-mail";
            this.toolStripButtonCustomerEmail.Click += new EventHandler(this.toolStripButtonCustomerEmail_Click);
            // 
            // toolStripTextBoxEmail
            // 
            this.toolStripTextBoxEmail.TextBox.MinimumSize = new Size(150, 0); // Mono lays the box out by the width of its text
            this.toolStripTextBoxEmail.BorderStyle = BorderStyle.FixedSingle;
            this.toolStripTextBoxEmail.Name = "toolStripTextBoxEmail";
            this.toolStripTextBoxEmail.Size = new Size(150, 25);
            // 
            // toolStripDropDownButtonSendReport
            // 
            this.toolStripDropDownButtonSendReport.DropDownItems.AddRange(new ToolStripItem[] {
            this.thisJobToolStripMenuItem2,
            this.entireProjectToolStripMenuItem2});
            this.toolStripDropDownButtonSendReport.Enabled = false;
            this.toolStripDropDownButtonSendReport.Image = global::Accounting.Properties.Resources.envelope;
            this.toolStripDropDownButtonSendReport.ImageTransparentColor = Color.Magenta;
            this.toolStripDropDownButtonSendReport.Name = "toolStripDropDownButtonSendReport";
            this.toolStripDropDownButtonSendReport.Size = new Size(89, 22);
            this.toolStripDropDownButtonSendReport.Text = "Job report";
            // 
            // thisJobToolStripMenuItem2
            // 
            this.thisJobToolStripMenuItem2.Name = "thisJobToolStripMenuItem2";
            this.thisJobToolStripMenuItem2.Size = new Size(144, 22);
            this.thisJobToolStripMenuItem2.Text = "This job";
            this.thisJobToolStripMenuItem2.Click += new EventHandler(this.thisJobToolStripMenuItem2_Click);
            // 
            // entireProjectToolStripMenuItem2
            // 
            this.entireProjectToolStripMenuItem2.Name = "entireProjectToolStripMenuItem2";
            this.entireProjectToolStripMenuItem2.Size = new Size(144, 22);
            this.entireProjectToolStripMenuItem2.Text = "Entire project";
            this.entireProjectToolStripMenuItem2.Click += new EventHandler(this.entireProjectToolStripMenuItem2_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // toolStripDropDownButtonInvoice
            // 
            this.toolStripDropDownButtonInvoice.DropDownItems.AddRange(new ToolStripItem[] {
            this.thisJobToolStripMenuItem1,
            this.entireProjectToolStripMenuItem1,
            this.toolStripMenuItem2});
            this.toolStripDropDownButtonInvoice.Enabled = false;
            this.toolStripDropDownButtonInvoice.Image = global::Accounting.Properties.Resources.pdf;
            this.toolStripDropDownButtonInvoice.ImageTransparentColor = Color.Magenta;
            this.toolStripDropDownButtonInvoice.Name = "toolStripDropDownButtonInvoice";
            this.toolStripDropDownButtonInvoice.Size = new Size(74, 22);
            this.toolStripDropDownButtonInvoice.Text = "Invoice";
            // 
            // thisJobToolStripMenuItem1
            // 
            this.thisJobToolStripMenuItem1.Name = "thisJobToolStripMenuItem1";
            this.thisJobToolStripMenuItem1.Size = new Size(144, 22);
            this.thisJobToolStripMenuItem1.Text = "This job";
            this.thisJobToolStripMenuItem1.Click += new EventHandler(this.thisJobToolStripMenuItem1_Click);
            // 
            // entireProjectToolStripMenuItem1
            // 
            this.entireProjectToolStripMenuItem1.Name = "entireProjectToolStripMenuItem1";
            this.entireProjectToolStripMenuItem1.Size = new Size(144, 22);
            this.entireProjectToolStripMenuItem1.Text = "Entire project";
            this.entireProjectToolStripMenuItem1.Click += new EventHandler(this.entireProjectToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(141, 6);
            // 
            // toolStripDropDownButtonReport
            // 
            this.toolStripDropDownButtonReport.DropDownItems.AddRange(new ToolStripItem[] {
            this.thisJobToolStripMenuItem,
            this.entireProjectToolStripMenuItem,
            this.toolStripMenuItem3});
            this.toolStripDropDownButtonReport.Enabled = false;
            this.toolStripDropDownButtonReport.Image = global::Accounting.Properties.Resources.pdf;
            this.toolStripDropDownButtonReport.ImageTransparentColor = Color.Magenta;
            this.toolStripDropDownButtonReport.Name = "toolStripDropDownButtonReport";
            this.toolStripDropDownButtonReport.Size = new Size(89, 22);
            this.toolStripDropDownButtonReport.Text = "Job report";
            // 
            // thisJobToolStripMenuItem
            // 
            this.thisJobToolStripMenuItem.Name = "thisJobToolStripMenuItem";
            this.thisJobToolStripMenuItem.Size = new Size(144, 22);
            this.thisJobToolStripMenuItem.Text = "This job";
            this.thisJobToolStripMenuItem.Click += new EventHandler(this.thisJobToolStripMenuItem_Click);
            // 
            // entireProjectToolStripMenuItem
            // 
            this.entireProjectToolStripMenuItem.Name = "entireProjectToolStripMenuItem";
            this.entireProjectToolStripMenuItem.Size = new Size(144, 22);
            this.entireProjectToolStripMenuItem.Text = "Entire project";
            this.entireProjectToolStripMenuItem.Click += new EventHandler(this.entireProjectToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(141, 6);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Controls.Add(this.toolStrip2);
            this.panel1.Controls.Add(this.pictureBoxLastCut);
            this.panel1.Location = new Point(0, 52);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(819, 148);
            this.panel1.TabIndex = 56;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = SystemColors.Window;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Location = new Point(161, 30);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new Size(655, 113);
            this.dataGridView1.TabIndex = 54;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
            this.toolStripButtonSameVin,
            this.toolStripButtonToNewest,
            this.toolStripButtonNewer,
            this.toolStripLabelCutNumber,
            this.toolStripButtonOlder,
            this.toolStripButtonOldest,
            this.toolStripButtonCustomer});
            this.toolStrip2.Location = new Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new Size(819, 25);
            this.toolStrip2.TabIndex = 53;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripButtonSameVin
            // 
            this.toolStripButtonSameVin.CheckOnClick = true;
            this.toolStripButtonSameVin.Image = global::Accounting.Properties.Resources.funnel;
            this.toolStripButtonSameVin.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonSameVin.Name = "toolStripButtonSameVin";
            this.toolStripButtonSameVin.Size = new Size(120, 22);
            this.toolStripButtonSameVin.Text = "All with same VIN";
            this.toolStripButtonSameVin.ToolTipText = "Filter cuts with same VIN";
            this.toolStripButtonSameVin.Click += new EventHandler(this.toolStripButtonSameVin_Click);
            // 
            // toolStripButtonToNewest
            // 
            this.toolStripButtonToNewest.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToNewest.Image = ((Image)(resources.GetObject("toolStripButtonToNewest.Image")));
            this.toolStripButtonToNewest.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonToNewest.Margin = new Padding(155, 1, 0, 2);
            this.toolStripButtonToNewest.Name = "toolStripButtonToNewest";
            this.toolStripButtonToNewest.Size = new Size(23, 22);
            this.toolStripButtonToNewest.Text = "toolStripButton1";
            this.toolStripButtonToNewest.ToolTipText = "Go to newest cut";
            this.toolStripButtonToNewest.Click += new EventHandler(this.toolStripButtonToNewest_Click);
            // 
            // toolStripButtonNewer
            // 
            this.toolStripButtonNewer.Image = global::Accounting.Properties.Resources.arrow_left;
            this.toolStripButtonNewer.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonNewer.Margin = new Padding(10, 1, 0, 2);
            this.toolStripButtonNewer.Name = "toolStripButtonNewer";
            this.toolStripButtonNewer.Size = new Size(61, 22);
            this.toolStripButtonNewer.Text = "Newer";
            this.toolStripButtonNewer.ToolTipText = "Go to the cut made after current one";
            this.toolStripButtonNewer.Click += new EventHandler(this.toolStripButtonNewer_Click);
            // 
            // toolStripLabelCutNumber
            // 
            this.toolStripLabelCutNumber.Name = "toolStripLabelCutNumber";
            this.toolStripLabelCutNumber.Size = new Size(0, 22);
            // 
            // toolStripButtonOlder
            // 
            this.toolStripButtonOlder.Image = global::Accounting.Properties.Resources.arrow_right;
            this.toolStripButtonOlder.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonOlder.Name = "toolStripButtonOlder";
            this.toolStripButtonOlder.Size = new Size(56, 22);
            this.toolStripButtonOlder.Text = "Older";
            this.toolStripButtonOlder.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.toolStripButtonOlder.ToolTipText = "Go to the cut made before current one";
            this.toolStripButtonOlder.Click += new EventHandler(this.toolStripButtonOlder_Click);
            // 
            // toolStripButtonOldest
            // 
            this.toolStripButtonOldest.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOldest.Image = ((Image)(resources.GetObject("toolStripButtonOldest.Image")));
            this.toolStripButtonOldest.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonOldest.Margin = new Padding(10, 1, 0, 2);
            this.toolStripButtonOldest.Name = "toolStripButtonOldest";
            this.toolStripButtonOldest.Size = new Size(23, 22);
            this.toolStripButtonOldest.Text = "toolStripButton1";
            this.toolStripButtonOldest.ToolTipText = "Go to oldest";
            this.toolStripButtonOldest.Click += new EventHandler(this.toolStripButtonOldest_Click);
            // 
            // toolStripButtonCustomer
            // 
            this.toolStripButtonCustomer.Alignment = ToolStripItemAlignment.Right;
            this.toolStripButtonCustomer.Image = global::Accounting.Properties.Resources.customergreen;
            this.toolStripButtonCustomer.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonCustomer.Name = "toolStripButtonCustomer";
            this.toolStripButtonCustomer.Size = new Size(161, 22);
            this.toolStripButtonCustomer.Text = "Customer is not specified";
            this.toolStripButtonCustomer.ToolTipText = "Specify customer information for job";
            this.toolStripButtonCustomer.Click += new EventHandler(this.toolStripButtonCustomer_Click);
            // 
            // pictureBoxLastCut
            // 
            this.pictureBoxLastCut.BackColor = SystemColors.Window;
            this.pictureBoxLastCut.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBoxLastCut.Location = new Point(3, 30);
            this.pictureBoxLastCut.Name = "pictureBoxLastCut";
            this.pictureBoxLastCut.Size = new Size(152, 113);
            this.pictureBoxLastCut.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBoxLastCut.TabIndex = 4;
            this.pictureBoxLastCut.TabStop = false;
            this.pictureBoxLastCut.Click += new EventHandler(this.pictureBoxLastCut_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.textBoxLot);
            this.panel4.Controls.Add(this.buttonCopyMaterialToAllCuts);
            this.panel4.Controls.Add(this.textBoxCutLength);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.numericUpDownLengthAddition);
            this.panel4.Controls.Add(this.textBoxRollWidth);
            this.panel4.Controls.Add(this.numericUpDownMaterialMultiplier);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.checkBoxRememberMaterial);
            this.panel4.Controls.Add(this.label100);
            this.panel4.Controls.Add(this.comboBoxMaterial);
            this.panel4.Controls.Add(this.toolStrip4);
            this.panel4.Controls.Add(this.label7);
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Location = new Point(0, 206);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(408, 132);
            this.panel4.TabIndex = 59;
            // 
            // textBoxLot
            // 
            this.textBoxLot.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxLot.Location = new Point(11, 74);
            this.textBoxLot.Name = "textBoxLot";
            this.textBoxLot.ReadOnly = true;
            this.textBoxLot.Size = new Size(181, 20);
            this.textBoxLot.TabIndex = 52;
            // 
            // buttonCopyMaterialToAllCuts
            // 
            this.buttonCopyMaterialToAllCuts.Location = new Point(197, 100);
            this.buttonCopyMaterialToAllCuts.Name = "buttonCopyMaterialToAllCuts";
            this.buttonCopyMaterialToAllCuts.Size = new Size(208, 23);
            this.buttonCopyMaterialToAllCuts.TabIndex = 51;
            this.buttonCopyMaterialToAllCuts.Text = "Copy to all cuts";
            this.buttonCopyMaterialToAllCuts.UseVisualStyleBackColor = true;
            this.buttonCopyMaterialToAllCuts.Click += new EventHandler(this.buttonCopyMaterialToAllCuts_Click);
            // 
            // textBoxCutLength
            // 
            this.textBoxCutLength.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxCutLength.Location = new Point(238, 74);
            this.textBoxCutLength.Name = "textBoxCutLength";
            this.textBoxCutLength.ReadOnly = true;
            this.textBoxCutLength.Size = new Size(62, 20);
            this.textBoxCutLength.TabIndex = 50;
            this.textBoxCutLength.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(304, 54);
            this.label5.Name = "label5";
            this.label5.Size = new Size(34, 13);
            this.label5.TabIndex = 49;
            this.label5.Text = "Add \"";
            // 
            // numericUpDownLengthAddition
            // 
            this.numericUpDownLengthAddition.BorderStyle = BorderStyle.FixedSingle;
            this.numericUpDownLengthAddition.DecimalPlaces = 1;
            this.numericUpDownLengthAddition.Enabled = false;
            this.numericUpDownLengthAddition.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLengthAddition.Location = new Point(306, 74);
            this.numericUpDownLengthAddition.Name = "numericUpDownLengthAddition";
            this.numericUpDownLengthAddition.Size = new Size(46, 20);
            this.numericUpDownLengthAddition.TabIndex = 48;
            this.numericUpDownLengthAddition.ValueChanged += new EventHandler(this.numericUpDownLengthAddition_ValueChanged);
            // 
            // textBoxRollWidth
            // 
            this.textBoxRollWidth.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxRollWidth.Location = new Point(198, 74);
            this.textBoxRollWidth.Name = "textBoxRollWidth";
            this.textBoxRollWidth.ReadOnly = true;
            this.textBoxRollWidth.Size = new Size(32, 20);
            this.textBoxRollWidth.TabIndex = 47;
            this.textBoxRollWidth.TabStop = false;
            // 
            // numericUpDownMaterialMultiplier
            // 
            this.numericUpDownMaterialMultiplier.BorderStyle = BorderStyle.FixedSingle;
            this.numericUpDownMaterialMultiplier.DecimalPlaces = 1;
            this.numericUpDownMaterialMultiplier.Enabled = false;
            this.numericUpDownMaterialMultiplier.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMaterialMultiplier.Location = new Point(357, 74);
            this.numericUpDownMaterialMultiplier.Name = "numericUpDownMaterialMultiplier";
            this.numericUpDownMaterialMultiplier.Size = new Size(45, 20);
            this.numericUpDownMaterialMultiplier.TabIndex = 46;
            this.numericUpDownMaterialMultiplier.TabStop = false;
            this.numericUpDownMaterialMultiplier.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaterialMultiplier.ValueChanged += new EventHandler(this.numericUpDownMaterialMultiplier_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(349, 54);
            this.label2.Name = "label2";
            this.label2.Size = new Size(57, 13);
            this.label2.TabIndex = 45;
            this.label2.Text = "$ Multiplier";
            // 
            // checkBoxRememberMaterial
            // 
            this.checkBoxRememberMaterial.AutoSize = true;
            this.checkBoxRememberMaterial.Location = new Point(11, 104);
            this.checkBoxRememberMaterial.Name = "checkBoxRememberMaterial";
            this.checkBoxRememberMaterial.Size = new Size(108, 17);
            this.checkBoxRememberMaterial.TabIndex = 44;
            this.checkBoxRememberMaterial.Text = "Remeber material";
            this.checkBoxRememberMaterial.UseVisualStyleBackColor = true;
            this.checkBoxRememberMaterial.CheckedChanged += new EventHandler(this.checkBoxRememberMaterial_CheckedChanged);
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Location = new Point(8, 54);
            this.label100.Name = "label100";
            this.label100.Size = new Size(32, 13);
            this.label100.TabIndex = 42;
            this.label100.Text = "Lot #";
            // 
            // comboBoxMaterial
            // 
            this.comboBoxMaterial.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBoxMaterial.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBoxMaterial.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMaterial.FormattingEnabled = true;
            this.comboBoxMaterial.Location = new Point(73, 28);
            this.comboBoxMaterial.Name = "comboBoxMaterial";
            this.comboBoxMaterial.Size = new Size(329, 21);
            this.comboBoxMaterial.TabIndex = 41;
            this.comboBoxMaterial.SelectionChangeCommitted += new EventHandler(this.comboBoxMaterial_SelectionChangeCommitted);
            // 
            // toolStrip4
            // 
            this.toolStrip4.Items.AddRange(new ToolStripItem[] {
            this.toolStripButtonInvReport,
            this.toolStripSeparator3,
            this.toolStripButtonIgnoreMatLimits,
            this.toolStripSeparator4,
            this.toolStripButtonWASTE});
            this.toolStrip4.Location = new Point(0, 0);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Size = new Size(408, 25);
            this.toolStrip4.TabIndex = 0;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // toolStripButtonInvReport
            // 
            this.toolStripButtonInvReport.Image = global::Accounting.Properties.Resources.pdf;
            this.toolStripButtonInvReport.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonInvReport.Name = "toolStripButtonInvReport";
            this.toolStripButtonInvReport.Size = new Size(77, 22);
            this.toolStripButtonInvReport.Text = "Inventory";
            this.toolStripButtonInvReport.ToolTipText = "Material inventory report";
            this.toolStripButtonInvReport.Click += new EventHandler(this.toolStripButtonInvReport_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 25);
            // 
            // toolStripButtonIgnoreMatLimits
            // 
            this.toolStripButtonIgnoreMatLimits.CheckOnClick = true;
            this.toolStripButtonIgnoreMatLimits.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonIgnoreMatLimits.Image = ((Image)(resources.GetObject("toolStripButtonIgnoreMatLimits.Image")));
            this.toolStripButtonIgnoreMatLimits.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonIgnoreMatLimits.Name = "toolStripButtonIgnoreMatLimits";
            this.toolStripButtonIgnoreMatLimits.Size = new Size(139, 22);
            this.toolStripButtonIgnoreMatLimits.Text = "Show all material widths";
            this.toolStripButtonIgnoreMatLimits.ToolTipText = "Ignore cut width and show all material widths from inventory";
            this.toolStripButtonIgnoreMatLimits.Click += new EventHandler(this.toolStripButtonIgnoreMatLimits_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 25);
            // 
            // toolStripButtonWASTE
            // 
            this.toolStripButtonWASTE.CheckOnClick = true;
            this.toolStripButtonWASTE.Image = global::Accounting.Properties.Resources.trash;
            this.toolStripButtonWASTE.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonWASTE.Name = "toolStripButtonWASTE";
            this.toolStripButtonWASTE.Size = new Size(59, 22);
            this.toolStripButtonWASTE.Text = "Waste";
            this.toolStripButtonWASTE.ToolTipText = "Waste current cut";
            this.toolStripButtonWASTE.Click += new EventHandler(this.toolStripButtonWASTE_Click);
            // 
            // textBoxJob
            // 
            this.textBoxJob.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxJob.Location = new Point(122, 545);
            this.textBoxJob.Multiline = true;
            this.textBoxJob.Name = "textBoxJob";
            this.textBoxJob.ReadOnly = true;
            this.textBoxJob.Size = new Size(517, 23);
            this.textBoxJob.TabIndex = 62;
            // 
            // buttonBrowseJobs
            // 
            this.buttonBrowseJobs.Location = new Point(731, 545);
            this.buttonBrowseJobs.Name = "buttonBrowseJobs";
            this.buttonBrowseJobs.Size = new Size(88, 23);
            this.buttonBrowseJobs.TabIndex = 61;
            this.buttonBrowseJobs.Text = "Browse jobs...";
            this.buttonBrowseJobs.UseVisualStyleBackColor = true;
            this.buttonBrowseJobs.Click += new EventHandler(this.buttonBrowseJobs_Click);
            // 
            // buttonRevert
            // 
            this.buttonRevert.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonRevert.Enabled = false;
            this.buttonRevert.Location = new Point(0, 626);
            this.buttonRevert.Name = "buttonRevert";
            this.buttonRevert.Size = new Size(80, 23);
            this.buttonRevert.TabIndex = 61;
            this.buttonRevert.Text = "Undo saving";
            this.buttonRevert.Click += new EventHandler(this.buttonRevert_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.settingsToolStripMenuItem,
            this.laborReferenceToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(821, 24);
            this.menuStrip1.TabIndex = 62;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Options";
            this.settingsToolStripMenuItem.Click += new EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // laborReferenceToolStripMenuItem
            // 
            this.laborReferenceToolStripMenuItem.Name = "laborReferenceToolStripMenuItem";
            this.laborReferenceToolStripMenuItem.Size = new Size(101, 20);
            this.laborReferenceToolStripMenuItem.Text = "Labor reference";
            this.laborReferenceToolStripMenuItem.Click += new EventHandler(this.laborReferenceToolStripMenuItem_Click);
            // 
            // textBoxNote
            // 
            this.textBoxNote.Location = new Point(122, 574);
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.Size = new Size(517, 20);
            this.textBoxNote.TabIndex = 63;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 577);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 13);
            this.label1.TabIndex = 64;
            this.label1.Text = "Notes";
            // 
            // priceFactors1
            // 
            this.priceFactors1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.priceFactors1.Job = null;
            this.priceFactors1.LaborMultiplier = 1D;
            this.priceFactors1.LaborRate = 1D;
            this.priceFactors1.Location = new Point(0, 344);
            this.priceFactors1.MaterialFactoryPart = null;
            this.priceFactors1.MaterialName = null;
            this.priceFactors1.Name = "priceFactors1";
            this.priceFactors1.Size = new Size(817, 195);
            this.priceFactors1.TabIndex = 0;
            this.priceFactors1.Vehicle = null;
            this.priceFactors1.VehicleType = null;
            // 
            // vehicleOptions1
            // 
            this.vehicleOptions1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.vehicleOptions1.CutTitle = null;
            this.vehicleOptions1.Location = new Point(414, 206);
            this.vehicleOptions1.Name = "vehicleOptions1";
            this.vehicleOptions1.PatternType = null;
            this.vehicleOptions1.SearchPattern = null;
            this.vehicleOptions1.Size = new Size(405, 132);
            this.vehicleOptions1.TabIndex = 50;
            vehicleEntity1.Color = "";
            vehicleEntity1.JobId = 0;
            vehicleEntity1.Stock = "";
            vehicleEntity1.VehicleId = 0;
            vehicleEntity1.Vin = "";
            vehicleEntity1.Year = 0;
            this.vehicleOptions1.VehicleInstance = vehicleEntity1;
            this.vehicleOptions1.VIN = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 550);
            this.label6.Name = "label6";
            this.label6.Size = new Size(96, 13);
            this.label6.TabIndex = 65;
            this.label6.Text = "Append cuts to job";
            // 
            // button1
            // 
            this.button1.Location = new Point(645, 545);
            this.button1.Name = "button1";
            this.button1.Size = new Size(80, 23);
            this.button1.TabIndex = 66;
            this.button1.Text = "Set new";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // frmQuickAccounting
            // 
            this.AllowDrop = true;
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(821, 671);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxNote);
            this.Controls.Add(this.buttonBrowseJobs);
            this.Controls.Add(this.textBoxJob);
            this.Controls.Add(this.priceFactors1);
            this.Controls.Add(this.buttonRevert);
            this.Controls.Add(this.vehicleOptions1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusBarCutsInformation);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmQuickAccounting";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Quick Accounting";
            this.Load += new EventHandler(this.frmQuickAccounting_Load);
            this.Shown += new EventHandler(this.frmQuickAccounting_Shown);
            this.Closing += new CancelEventHandler(this.frmQuickAccounting_Closing);
            ((ISupportInitialize)(this.statusBarPanel1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxLastCut)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((ISupportInitialize)(this.numericUpDownLengthAddition)).EndInit();
            ((ISupportInitialize)(this.numericUpDownMaterialMultiplier)).EndInit();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
