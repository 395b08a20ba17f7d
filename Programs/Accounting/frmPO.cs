/*
 * Shows and edits one purchase order. On load it fetches the vendor list and either the order
 * named by PurchaseOrderID or a fresh unsaved order, then fills the vendor label, the status
 * controls and the item list. The order's Status drives the rest: DrawForm decides which toggles
 * and buttons are live and which ListView columns exist, and PopulatePOItemList fills rows with
 * order items while Ordered or with one row per lot after that. Status changes, item edits and
 * deletes go through Program.AccountingService and are followed by a reload or a redraw, with
 * DrawForm always run before PopulatePOItemList because it clears the list and rebuilds its
 * columns. Most handlers dereference the shared purchaseOrder field, so it must be assigned by the
 * Load handler first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalneVan;
using System.Data.SqlClient;
using Accounting.ClassLibrary;
using System.Linq;

namespace Accounting
{
    /// <summary>
    /// Purchase order details form.
    /// </summary>
    public class frmPO : System.Windows.Forms.Form
    {

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.GroupBox groupBoxPODetails;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonDetails;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.ListView listViewPOItem;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderQty;
        private System.Windows.Forms.ColumnHeader columnHeaderPriceRoll;
        private System.Windows.Forms.ColumnHeader columnHeaderAmount;
        /// <summary>
        /// InitializeComponent does not create this header; DrawForm makes a new one each time it
        /// lays out the Received, Closed or edit-closed view.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeaderLotPart;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label labelId1;
        private System.Windows.Forms.Label labelCreated1;
        private System.Windows.Forms.Label labelTotal1;
        private System.Windows.Forms.Label labelId;
        private System.Windows.Forms.Label labelTotal;
        private System.Windows.Forms.Button buttonVendor;
        private System.Windows.Forms.Label labelVendor;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Label labelStatus1;
        private System.Windows.Forms.GroupBox groupBoxVendor;
        private System.Windows.Forms.RadioButton radioButtonStatusReceive;
        private System.Windows.Forms.RadioButton radioButtonStatusOrder;
        private System.Windows.Forms.Button buttonReturn;
        private System.Windows.Forms.ColumnHeader columnHeaderStatus;
        /// <summary>
        /// Declared as a CheckBox drawn as a button. InitializeComponent turns AutoCheck off, so
        /// clicking it never toggles it; radioButtonClose_Click sets Checked itself.
        /// </summary>
        private System.Windows.Forms.CheckBox radioButtonStatusClose;
        private ColumnHeader columnHeaderLength;
        /// <summary>
        /// Set by buttonReturn_Click once any selected lot has been processed. Nothing in this form
        /// clears it, so once set it stays set for the life of the form.
        /// </summary>
        private bool WasChanged = false;
        private DateTimePicker dateTimePickerCreated;
        /// <summary>
        /// The order being edited. Adding or deleting items replaces it with a fresh
        /// LoadPurchaseOrder result; other edits change it in place and save it with
        /// UpdatePurchaseOrder.
        /// </summary>
        private LANDAVEL.Client.Framework.Model.Accounting.PurchaseOrder purchaseOrder;
        /// <summary>
        /// Vendor shown in labelVendor. It comes from AvailableVendors on load, or is built from
        /// the vendor list dialog's result in buttonVendor_Click.
        /// </summary>
        private LANDAVEL.Client.Framework.Model.Accounting.Vendor SelectedVendor;
        /// <summary>
        /// Loaded once in frmPO_Load. It resolves the vendor of an existing order and picks the
        /// only vendor for a new order.
        /// </summary>
        private List<LANDAVEL.Client.Framework.Model.Accounting.Vendor> AvailableVendors;
        /// <summary>
        /// True from construction until the Load handler finishes, and true again while each
        /// DrawForm call runs.
        /// </summary>
        public bool IsLoading { get; set; }


        // SORTING
        private bool _isOrderAsc = true;


        /// <summary>
        /// Id of the order to open, set before the form is shown. Any value of 0 or less makes Load
        /// create a new order; exactly 0 also lets Shown open the item dialog when a vendor is
        /// preset.
        /// </summary>
        public int PurchaseOrderID { get; set; }

        #region Constructor
        /// <summary>
        /// Starts with IsLoading true, so the flag reads as loading until frmPO_Load clears it.
        /// </summary>
        public frmPO()
        {
            IsLoading = true; 

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion


        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPO));
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxPODetails = new System.Windows.Forms.GroupBox();
            this.dateTimePickerCreated = new System.Windows.Forms.DateTimePicker();
            this.radioButtonStatusClose = new System.Windows.Forms.CheckBox();
            this.buttonReturn = new System.Windows.Forms.Button();
            this.radioButtonStatusReceive = new System.Windows.Forms.RadioButton();
            this.radioButtonStatusOrder = new System.Windows.Forms.RadioButton();
            this.buttonVendor = new System.Windows.Forms.Button();
            this.groupBoxVendor = new System.Windows.Forms.GroupBox();
            this.labelVendor = new System.Windows.Forms.Label();
            this.labelTotal = new System.Windows.Forms.Label();
            this.labelId = new System.Windows.Forms.Label();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonDetails = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.listViewPOItem = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderQty = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLength = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPriceRoll = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAmount = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.labelTotal1 = new System.Windows.Forms.Label();
            this.labelStatus1 = new System.Windows.Forms.Label();
            this.labelCreated1 = new System.Windows.Forms.Label();
            this.labelId1 = new System.Windows.Forms.Label();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.groupBoxPODetails.SuspendLayout();
            this.groupBoxVendor.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOK.Location = new System.Drawing.Point(384, 376);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBoxPODetails
            // 
            this.groupBoxPODetails.Controls.Add(this.dateTimePickerCreated);
            this.groupBoxPODetails.Controls.Add(this.radioButtonStatusClose);
            this.groupBoxPODetails.Controls.Add(this.buttonReturn);
            this.groupBoxPODetails.Controls.Add(this.radioButtonStatusReceive);
            this.groupBoxPODetails.Controls.Add(this.radioButtonStatusOrder);
            this.groupBoxPODetails.Controls.Add(this.buttonVendor);
            this.groupBoxPODetails.Controls.Add(this.groupBoxVendor);
            this.groupBoxPODetails.Controls.Add(this.labelTotal);
            this.groupBoxPODetails.Controls.Add(this.labelId);
            this.groupBoxPODetails.Controls.Add(this.buttonNew);
            this.groupBoxPODetails.Controls.Add(this.buttonDetails);
            this.groupBoxPODetails.Controls.Add(this.buttonDelete);
            this.groupBoxPODetails.Controls.Add(this.listViewPOItem);
            this.groupBoxPODetails.Controls.Add(this.labelTotal1);
            this.groupBoxPODetails.Controls.Add(this.labelStatus1);
            this.groupBoxPODetails.Controls.Add(this.labelCreated1);
            this.groupBoxPODetails.Controls.Add(this.labelId1);
            this.groupBoxPODetails.Controls.Add(this.buttonPrint);
            this.groupBoxPODetails.Location = new System.Drawing.Point(4, 0);
            this.groupBoxPODetails.Name = "groupBoxPODetails";
            this.groupBoxPODetails.Size = new System.Drawing.Size(460, 360);
            this.groupBoxPODetails.TabIndex = 0;
            this.groupBoxPODetails.TabStop = false;
            // 
            // dateTimePickerCreated
            // 
            this.dateTimePickerCreated.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerCreated.Location = new System.Drawing.Point(64, 35);
            this.dateTimePickerCreated.Name = "dateTimePickerCreated";
            this.dateTimePickerCreated.Size = new System.Drawing.Size(112, 20);
            this.dateTimePickerCreated.TabIndex = 21;
            // 
            // radioButtonStatusClose
            // 
            this.radioButtonStatusClose.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonStatusClose.AutoCheck = false;
            this.radioButtonStatusClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonStatusClose.Location = new System.Drawing.Point(363, 14);
            this.radioButtonStatusClose.Name = "radioButtonStatusClose";
            this.radioButtonStatusClose.Size = new System.Drawing.Size(77, 17);
            this.radioButtonStatusClose.TabIndex = 20;
            this.radioButtonStatusClose.Text = "Closed";
            this.radioButtonStatusClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonStatusClose.Click += new System.EventHandler(this.radioButtonClose_Click);
            this.radioButtonStatusClose.CheckedChanged += new System.EventHandler(this.radioButtonStatusClose_CheckedChanged);
            // 
            // buttonReturn
            // 
            this.buttonReturn.Enabled = false;
            this.buttonReturn.Location = new System.Drawing.Point(96, 328);
            this.buttonReturn.Name = "buttonReturn";
            this.buttonReturn.Size = new System.Drawing.Size(80, 23);
            this.buttonReturn.TabIndex = 17;
            this.buttonReturn.Text = "Return";
            this.buttonReturn.Click += new System.EventHandler(this.buttonReturn_Click);
            // 
            // radioButtonStatusReceive
            // 
            this.radioButtonStatusReceive.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonStatusReceive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonStatusReceive.Location = new System.Drawing.Point(294, 14);
            this.radioButtonStatusReceive.Name = "radioButtonStatusReceive";
            this.radioButtonStatusReceive.Size = new System.Drawing.Size(63, 17);
            this.radioButtonStatusReceive.TabIndex = 4;
            this.radioButtonStatusReceive.Text = "Received";
            this.radioButtonStatusReceive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonStatusReceive.CheckedChanged += new System.EventHandler(this.radioButtonStatusReceive_CheckedChanged);
            // 
            // radioButtonStatusOrder
            // 
            this.radioButtonStatusOrder.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonStatusOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonStatusOrder.Location = new System.Drawing.Point(227, 14);
            this.radioButtonStatusOrder.Name = "radioButtonStatusOrder";
            this.radioButtonStatusOrder.Size = new System.Drawing.Size(61, 17);
            this.radioButtonStatusOrder.TabIndex = 3;
            this.radioButtonStatusOrder.Text = "Ordered";
            this.radioButtonStatusOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonStatusOrder.CheckedChanged += new System.EventHandler(this.radioButtonStatusOrder_CheckedChanged);
            // 
            // buttonVendor
            // 
            this.buttonVendor.Image = ((System.Drawing.Image)(resources.GetObject("buttonVendor.Image")));
            this.buttonVendor.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonVendor.Location = new System.Drawing.Point(20, 64);
            this.buttonVendor.Name = "buttonVendor";
            this.buttonVendor.Size = new System.Drawing.Size(80, 20);
            this.buttonVendor.TabIndex = 10;
            this.buttonVendor.Text = "Vendor";
            this.buttonVendor.Click += new System.EventHandler(this.buttonVendor_Click);
            // 
            // groupBoxVendor
            // 
            this.groupBoxVendor.Controls.Add(this.labelVendor);
            this.groupBoxVendor.Location = new System.Drawing.Point(8, 64);
            this.groupBoxVendor.Name = "groupBoxVendor";
            this.groupBoxVendor.Size = new System.Drawing.Size(440, 72);
            this.groupBoxVendor.TabIndex = 11;
            this.groupBoxVendor.TabStop = false;
            // 
            // labelVendor
            // 
            this.labelVendor.Location = new System.Drawing.Point(8, 24);
            this.labelVendor.Name = "labelVendor";
            this.labelVendor.Size = new System.Drawing.Size(416, 40);
            this.labelVendor.TabIndex = 0;
            this.labelVendor.Text = "...";
            // 
            // labelTotal
            // 
            this.labelTotal.AutoSize = true;
            this.labelTotal.Location = new System.Drawing.Point(304, 40);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(16, 13);
            this.labelTotal.TabIndex = 9;
            this.labelTotal.Text = "...";
            // 
            // labelId
            // 
            this.labelId.AutoSize = true;
            this.labelId.Location = new System.Drawing.Point(56, 16);
            this.labelId.Name = "labelId";
            this.labelId.Size = new System.Drawing.Size(16, 13);
            this.labelId.TabIndex = 1;
            this.labelId.Text = "...";
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(360, 328);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(80, 23);
            this.buttonNew.TabIndex = 16;
            this.buttonNew.Text = "New";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonDetails
            // 
            this.buttonDetails.Location = new System.Drawing.Point(272, 328);
            this.buttonDetails.Name = "buttonDetails";
            this.buttonDetails.Size = new System.Drawing.Size(80, 23);
            this.buttonDetails.TabIndex = 15;
            this.buttonDetails.Text = "Details";
            this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(16, 328);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(72, 23);
            this.buttonDelete.TabIndex = 13;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // listViewPOItem
            // 
            this.listViewPOItem.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderQty,
            this.columnHeaderLength,
            this.columnHeaderPriceRoll,
            this.columnHeaderAmount,
            this.columnHeaderStatus});
            this.listViewPOItem.FullRowSelect = true;
            this.listViewPOItem.GridLines = true;
            this.listViewPOItem.Location = new System.Drawing.Point(8, 144);
            this.listViewPOItem.Name = "listViewPOItem";
            this.listViewPOItem.Size = new System.Drawing.Size(440, 176);
            this.listViewPOItem.TabIndex = 12;
            this.listViewPOItem.UseCompatibleStateImageBehavior = false;
            this.listViewPOItem.View = System.Windows.Forms.View.Details;
            this.listViewPOItem.DoubleClick += new System.EventHandler(this.listViewPOItem_DoubleClick);
            this.listViewPOItem.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewPOItem_ColumnClick);
            this.listViewPOItem.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewPOItem_MouseMove);
            this.listViewPOItem.Click += new System.EventHandler(this.listViewPOItem_Click);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 116;
            // 
            // columnHeaderQty
            // 
            this.columnHeaderQty.Text = "Qty";
            this.columnHeaderQty.Width = 32;
            // 
            // columnHeaderLength
            // 
            this.columnHeaderLength.Text = "Length";
            // 
            // columnHeaderPriceRoll
            // 
            this.columnHeaderPriceRoll.Text = "Price Roll";
            this.columnHeaderPriceRoll.Width = 72;
            // 
            // columnHeaderAmount
            // 
            this.columnHeaderAmount.Text = "Amount";
            this.columnHeaderAmount.Width = 71;
            // 
            // columnHeaderStatus
            // 
            this.columnHeaderStatus.Text = "Status";
            // 
            // labelTotal1
            // 
            this.labelTotal1.AutoSize = true;
            this.labelTotal1.Location = new System.Drawing.Point(251, 40);
            this.labelTotal1.Name = "labelTotal1";
            this.labelTotal1.Size = new System.Drawing.Size(37, 13);
            this.labelTotal1.TabIndex = 8;
            this.labelTotal1.Text = "Total :";
            // 
            // labelStatus1
            // 
            this.labelStatus1.AutoSize = true;
            this.labelStatus1.Location = new System.Drawing.Point(181, 16);
            this.labelStatus1.Name = "labelStatus1";
            this.labelStatus1.Size = new System.Drawing.Size(40, 13);
            this.labelStatus1.TabIndex = 2;
            this.labelStatus1.Text = "Status:";
            // 
            // labelCreated1
            // 
            this.labelCreated1.AutoSize = true;
            this.labelCreated1.Location = new System.Drawing.Point(16, 39);
            this.labelCreated1.Name = "labelCreated1";
            this.labelCreated1.Size = new System.Drawing.Size(50, 13);
            this.labelCreated1.TabIndex = 6;
            this.labelCreated1.Text = "Created :";
            // 
            // labelId1
            // 
            this.labelId1.AutoSize = true;
            this.labelId1.Location = new System.Drawing.Point(16, 16);
            this.labelId1.Name = "labelId1";
            this.labelId1.Size = new System.Drawing.Size(44, 13);
            this.labelId1.TabIndex = 0;
            this.labelId1.Text = "P.O. # :";
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(184, 328);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(80, 23);
            this.buttonPrint.TabIndex = 14;
            this.buttonPrint.Text = "Preview";
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // frmPO
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(470, 403);
            this.Controls.Add(this.groupBoxPODetails);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPO";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Return";
            this.Load += new System.EventHandler(this.frmPO_Load);
            this.Shown += new System.EventHandler(this.frmPO_Shown);
            this.groupBoxPODetails.ResumeLayout(false);
            this.groupBoxPODetails.PerformLayout();
            this.groupBoxVendor.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Button click event handler
        /// <summary>
        /// buttonOK's own DialogResult is Cancel, so when this runs the form is already set to
        /// close as Cancel. Only a pass without an exception reaches the line that changes the
        /// result to OK, so a failed save still closes the dialog but reports Cancel.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only an order with an id above 0 is written here, and only the date picker value
                // is copied onto it before the save.
                if (purchaseOrder.PurchaseOrderID > 0)
                {
                    purchaseOrder.DateCreated = dateTimePickerCreated.Value;
                    Program.AccountingService.UpdatePurchaseOrder(purchaseOrder);
                }
            }
            catch (Exception ex)
            {
                // Each handler follows the same pattern: it logs the exception through ExcHandler
                // under the Accounting application name, then shows the message to the user.
                ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        #endregion


        #region Form loading
        /// <summary>
        /// Vendors are loaded first because both branches below need them, and purchaseOrder is
        /// assigned before any drawing code touches it. The three calls then run in a fixed order:
        /// DrawForm resets the columns and clears the rows, and PopulatePOItemList refills them.
        /// </summary>
        private void frmPO_Load(object sender, System.EventArgs e)
        {
            try
            {
                

                AvailableVendors = Program.AccountingService.LoadVendors();
                if (PurchaseOrderID > 0)
                {
                    purchaseOrder = Program.AccountingService.LoadPurchaseOrder(PurchaseOrderID);
                    // Find returns null when the order's vendor is not in the list, and
                    // PopulateVendor then leaves labelVendor unchanged.
                    SelectedVendor = AvailableVendors.Find(v => v.VendorID == purchaseOrder.VendorID);
                }
                else
                {
                    purchaseOrder = new LANDAVEL.Client.Framework.Model.Accounting.PurchaseOrder();
                    // A single vendor is picked automatically. With none or several, VendorID
                    // keeps whatever the new object starts with. Example: a one-vendor list with
                    // id 7 sets VendorID to 7, and that non-zero id also makes the Shown handler
                    // open the new-item dialog.
                    if (AvailableVendors.Count == 1)
                    {
                        SelectedVendor = AvailableVendors[0];
                        purchaseOrder.VendorID = AvailableVendors[0].VendorID;
                    }
                }
                PopulateVendor();
                DrawForm();
                PopulatePOItemList();

                IsLoading = false; 
            }
            catch (Exception ex)
            {
                ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
                MessageBox.Show(ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                // On failure the form closes as Cancel, so the caller never gets an OK result.
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Fits the header labels, status toggles, buttons and list columns to
        /// purchaseOrder.Status. Setting Checked here raises the status CheckedChanged handlers.
        /// Those handlers switch on the status already stored, so checking the toggle that matches
        /// it does nothing in them. Each if tests a different status, so at most one block runs,
        /// and any other status leaves the controls as they were.
        /// </summary>
        private void DrawForm()
        {
            IsLoading = true;
            labelId.Text = purchaseOrder.PurchaseOrderID.ToString();
            this.Text = "Purchase Order # " + purchaseOrder.PurchaseOrderID.ToString();
            dateTimePickerCreated.Value = purchaseOrder.DateCreated;
            labelTotal.Text = purchaseOrder.Amount.ToString("c");
            

     

            if ((POStatus)purchaseOrder.Status == POStatus.Ordered)
            {
                radioButtonStatusOrder.Enabled = true;
                radioButtonStatusOrder.Checked = true;
                radioButtonStatusReceive.Enabled = true;
                radioButtonStatusReceive.Checked = false;
                radioButtonStatusClose.Enabled = false;
                radioButtonStatusClose.Checked = false;

                listViewPOItem.Items.Clear();
                // The column set differs per status, so it is removed and re-added. The Ordered
                // layout has five columns, matching the five values PopulatePOItemList writes for
                // each order item.
                listViewPOItem.Columns.Clear();
                listViewPOItem.Columns.AddRange(new ColumnHeader[]{
            this.columnHeaderName,
            this.columnHeaderQty,
            this.columnHeaderLength,
            this.columnHeaderPriceRoll,
            this.columnHeaderAmount});
                buttonVendor.Enabled = true;
                buttonVendor.Visible = true;
                groupBoxVendor.Text = "";
                // Items were just cleared, so the selection is empty and both buttons always come
                // out disabled here. listViewPOItem_Click enables them once a row is picked.
                buttonDelete.Enabled = listViewPOItem.SelectedItems.Count != 0;
                buttonDetails.Enabled = listViewPOItem.SelectedItems.Count != 0;
                buttonNew.Enabled = true;
                labelTotal.Text = purchaseOrder.Amount.ToString("c");
            }

            if ((POStatus)purchaseOrder.Status == POStatus.Received)
            {
                radioButtonStatusOrder.Enabled = true;
                radioButtonStatusOrder.Checked = false;
                radioButtonStatusReceive.Enabled = true;
                radioButtonStatusReceive.Checked = true;
                radioButtonStatusClose.Enabled = true;
                radioButtonStatusClose.Checked = false;

                listViewPOItem.Items.Clear();
                listViewPOItem.Columns.Clear();
                // A new header object is made on every redraw. This layout leaves Qty, Price Roll
                // and Status out of the header set.
                columnHeaderLotPart = new ColumnHeader();
                columnHeaderLotPart.Text = "Lot#";
                columnHeaderLotPart.Width = 116;

                listViewPOItem.Columns.AddRange(new ColumnHeader[]{this.columnHeaderName,
                this.columnHeaderLength,
                this.columnHeaderAmount,
                this.columnHeaderLotPart});
                buttonVendor.Enabled = false;
                buttonVendor.Visible = false;
                groupBoxVendor.Text = "Vendor";
                // A received order cannot gain or lose items, while buttonDetails keeps whatever
                // state it had before this redraw.
                buttonDelete.Enabled = false;
                buttonNew.Enabled = false;
            }

            // Closed and edit-closed orders share one read-only layout. The toggle starts checked
            // with the caption Edit, and radioButtonClose_Click swaps it between that and Closed.
            if ((POStatus)purchaseOrder.Status == POStatus.Closed || (POStatus)purchaseOrder.Status == POStatus.EditClosedPO)
            {
                
                radioButtonStatusOrder.Enabled = false;
                radioButtonStatusOrder.Checked = false;
                radioButtonStatusReceive.Enabled = false;
                radioButtonStatusReceive.Checked = false;
                radioButtonStatusClose.Enabled = true;
                radioButtonStatusClose.Checked = true;
                radioButtonStatusClose.Text = "Edit";
                listViewPOItem.Items.Clear();
                listViewPOItem.Columns.Clear();
                columnHeaderLotPart = new ColumnHeader();
                columnHeaderLotPart.Text = "Lot#";
                columnHeaderLotPart.Width = 116;
                listViewPOItem.Columns.AddRange(new ColumnHeader[]{this.columnHeaderName,
                this.columnHeaderLength,
                this.columnHeaderAmount,
                    this.columnHeaderLotPart,this.columnHeaderStatus});
                buttonVendor.Enabled = false;
                buttonVendor.Visible = false;
                groupBoxVendor.Text = "Vendor";
                buttonDelete.Enabled = false;
                buttonDelete.Enabled = false;
                buttonNew.Enabled = false;
            }

            IsLoading = false;
        }
        #endregion


        #region New item
        /// <summary>
        /// Opens the item dialog against the current order. On OK the order is reloaded from the
        /// service rather than patched locally, so the items and total reflect what is stored, and
        /// then everything is redrawn.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            try
            {

                FormPOItemDetails frm = new FormPOItemDetails
                {
                    PurchaseOrderReference = purchaseOrder
                };
                DialogResult result = frm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    var newItem = frm.SelectedMaterial;
                    purchaseOrder = Program.AccountingService.LoadPurchaseOrder(purchaseOrder.PurchaseOrderID);
                    DrawForm();
                    PopulatePOItemList();
                }
            }
            catch (Exception ex)
            {
                ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion

        #region Edit item
        /// <summary>
        /// The dialog gets a different reference depending on status: the order item while Ordered,
        /// or the lot while Received, matching what PopulatePOItemList stored in each row's Tag.
        /// For other statuses nothing opens. Neither branch reloads the order, so the redraw uses
        /// the same in-memory object the dialog was given.
        /// </summary>
        private void buttonDetails_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (listViewPOItem.SelectedItems.Count == 0)
                    return;
                switch ((POStatus)purchaseOrder.Status)
                {
                    case POStatus.Ordered:
                        FormPOItemDetails details1 = new FormPOItemDetails
                        {
                            PurchaseOrderReference = purchaseOrder,
                            PurchaseOrderItemReference = listViewPOItem.SelectedItems[0].Tag as LANDAVEL.Client.Framework.Model.Accounting.PurchaseOrderItem
                        };
                        details1.ShowDialog();
                        DrawForm();
                        PopulatePOItemList();
                        break;

                    case POStatus.Received:
                        FormPOItemDetails details2 = new FormPOItemDetails
                        {
                            PurchaseOrderReference = purchaseOrder,
                            PurchaseOrderLotReference = listViewPOItem.SelectedItems[0].Tag as 
                            LANDAVEL.Client.Framework.Model.Accounting.PurchaseOrderLot
                        };
                        details2.ShowDialog();
                        // In the Received case the order is saved after the dialog closes,
                        // whatever the dialog returned.
                        Program.AccountingService.UpdatePurchaseOrder(purchaseOrder);
                        DrawForm();
                        PopulatePOItemList();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }


        /// <summary>
        /// A double-click takes the same path as the Details button, including its empty-selection
        /// check.
        /// </summary>
        private void listViewPOItem_DoubleClick(object sender, EventArgs e)
        {
            buttonDetails_Click(sender, e);
        }
        #endregion

        #region Edit
        /// <summary>
        /// Rebuilds the rows from purchaseOrder. While Ordered there is one row per order item; for
        /// the later statuses there is one row per lot of each item, so an item with no lots then
        /// shows no row. Each row's Tag holds the item or lot that the Details, Delete and Return
        /// handlers cast back. DrawForm must have set the matching columns first.
        /// </summary>
        private void PopulatePOItemList()
        {
            ListViewItem li;
            switch ((POStatus)purchaseOrder.Status)
            {
                case POStatus.Ordered:
                    listViewPOItem.Items.Clear();
                    buttonDelete.Enabled = false;
                    buttonDetails.Enabled = false;
                    foreach (var item in purchaseOrder.OrderItems)
                    {
                        li = new ListViewItem(item.Name);
                        li.SubItems.Add(item.Quantity.ToString());
                        li.SubItems.Add(item.Length.ToString());
                        li.SubItems.Add(item.PriceRoll.ToString("c"));
                        li.SubItems.Add(item.Amount.ToString("c"));
                        li.Tag = item;
                        listViewPOItem.Items.Add(li);
                    }
                    break;
                case POStatus.Received:
                case POStatus.Closed:
                case POStatus.EditClosedPO:
                    listViewPOItem.Items.Clear();
                    foreach (var item in purchaseOrder.OrderItems)
                    {
                        foreach (var subItem in item.Lots)
                        {
                            li = new ListViewItem(item.Name);
                            li.SubItems.Add(item.Length.ToString());
                            li.SubItems.Add(string.Format("{0:C}", item.PriceRoll));
                            // The lot text is LotPart, with a dash and LotPartN appended only when
                            // LotPartN is non-zero. For example, LotPart "A12" with LotPartN 0
                            // shows "A12", and with LotPartN 3 shows "A12-3".
                            li.SubItems.Add(string.Format("{0}{1}", subItem.LotPart, subItem.LotPartN == 0 ? string.Empty : string.Format("-{0}",subItem.LotPartN)));
                            if (subItem.IsReturned)
                            {
                                li.SubItems.Add("Returned");
                            }
                            else
                            {
                                li.SubItems.Add("Normal");
                            }
                            li.Tag = subItem;
                            listViewPOItem.Items.Add(li);
                        }

                    }
                    break;
            }
        }

        /// <summary>
        /// Both buttons are disabled first, then re-enabled by status. Ordered allows Delete and
        /// Details, Received allows only Details, and Closed allows neither. EditClosedPO has no
        /// case, so both stay off.
        /// </summary>
        private void listViewPOItem_Click(object sender, EventArgs e)
        {
            try
            {
                buttonDelete.Enabled = false;
                buttonDetails.Enabled = false;
                switch ((POStatus)purchaseOrder.Status)
                {
                    case POStatus.Ordered:
                        if (listViewPOItem.SelectedItems.Count > 0)
                        {
                            buttonDelete.Enabled = true;
                            buttonDetails.Enabled = true;
                        }
                        break;
                    case POStatus.Received:
                        if (listViewPOItem.SelectedItems.Count > 0)
                        {
                            buttonDelete.Enabled = false;
                            buttonDetails.Enabled = true;
                        }
                        break;
                    case POStatus.Closed:
                        
                        buttonDelete.Enabled = false;
                        buttonDetails.Enabled = false;
                        break;
                }

            }
            catch (Exception ex)
            {
                ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion

        /// <summary>
        /// Collects the ids of every selected row and, after a yes/no prompt, deletes them in one
        /// service call, then reloads the order so the list and total come from stored data. The
        /// cast expects each Tag to be an order item, which matches the rows only while the order
        /// is Ordered, the one status in which a click enables Delete.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewPOItem.SelectedItems.Count > 0)
                {
                    List<int> ids = new List<int>();

                    foreach (ListViewItem li in listViewPOItem.SelectedItems)
                    {
                        ids.Add((li.Tag as LANDAVEL.Client.Framework.Model.Accounting.PurchaseOrderItem).PurchaseOrderItemID);
                    }

                    if (ids.Count > 0)
                    {
                        if (MessageBox.Show(string.Format("You are about to delete {0} item(s). Contimue?", ids.Count), "Confirmation", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            Program.AccountingService.DeletePurchaseOrderItems(ids.ToArray());
                            purchaseOrder = Program.AccountingService.LoadPurchaseOrder(purchaseOrder.PurchaseOrderID);
                            DrawForm();
                            PopulatePOItemList();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
                MessageBox.Show(ex.Message,
                                    this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        #region Mouse over
        /// <summary>
        /// Any mouse movement over the list while nothing is selected turns Delete and Details off.
        /// </summary>
        private void listViewPOItem_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (listViewPOItem.SelectedItems.Count == 0)
                {
                    buttonDelete.Enabled = false;
                    buttonDetails.Enabled = false;
                    
                }
            }
            catch (Exception ex)
            {
                ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion

        #region Vendor
        /// <summary>
        /// Shows the vendor on three lines: name, address, then city, state and zip. With no vendor
        /// the label keeps its current text.
        /// </summary>
        private void PopulateVendor()
        {
            if (SelectedVendor == null)
            {
            }
            else
            {
                var vendorDetailsText = SelectedVendor.Name + Environment.NewLine +
                                        SelectedVendor.Address + Environment.NewLine +
                                        SelectedVendor.City + ", " + SelectedVendor.State + " " + SelectedVendor.Zip;
                // Trim strips the surrounding whitespace and line breaks. A vendor whose fields
                // are all empty or null therefore reduces to the lone comma between city and
                // state, and the check below clears it.
                vendorDetailsText = vendorDetailsText.Trim();
                if (vendorDetailsText == ",")
                {
                    vendorDetailsText = "";
                }
                labelVendor.Text = vendorDetailsText;
            }
        }

        #endregion

        #region Select vendor
        /// <summary>
        /// Runs the vendor list in select mode with a blank Vendor object. On OK the chosen
        /// vendor's fields are copied into a new model Vendor, shown, and its id is set on the
        /// order. Nothing is saved here; buttonOK_Click writes the order later, and only when it
        /// has an id above 0.
        /// </summary>
        private void buttonVendor_Click(object sender, EventArgs e)
        {
            try
            {
                Vendor vendor = new Vendor();
                var vendorForm = new frmRefVendorList();
                vendorForm.TheVendor = vendor;
                vendorForm.SelectMode = true;
                DialogResult result = vendorForm.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    SelectedVendor = new LANDAVEL.Client.Framework.Model.Accounting.Vendor
                    {
                        VendorID =  vendorForm .TheVendor .Id,
                        Name = vendorForm.TheVendor.Name,
                        Contact = vendorForm.TheVendor.Contact,
                        Address = vendorForm.TheVendor.Address,
                        City = vendorForm.TheVendor.City,
                        State = vendorForm.TheVendor.State,
                        Zip = vendorForm.TheVendor.Zip,
                        Fax = vendorForm.TheVendor.Fax,
                    };
                    PopulateVendor();
                    purchaseOrder.VendorID = SelectedVendor.VendorID;
                }
            }
            catch (Exception ex)
            {
                ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            

        }
        #endregion

        #region Preview
        /// <summary>
        /// Builds a PO object from the current order's id and vendor id, lets LoadPO fill it, and
        /// shows it in the report form as a modal dialog. The form is disposed afterwards because
        /// closing a form shown with ShowDialog does not dispose it.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            try
            {
                var vendorForm = new frmReportPO2();
                var p = new PO();
                p.Id = purchaseOrder.PurchaseOrderID;
                p.VendorId = purchaseOrder.VendorID;
                p.LoadPO();
                vendorForm.ThePO = p;
                vendorForm.ShowDialog(this);
                vendorForm.Dispose();
            }
            catch (Exception ex)
            {
                ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }
        #endregion

        #region Sorting
        
        /// <summary>
        /// Only flips the direction flag; this handler does not reorder the rows.
        /// </summary>
        private void listViewPOItem_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                _isOrderAsc = !_isOrderAsc;
            }
            catch (Exception ex)
            {
                ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion




        /// <summary>
        /// Acts only when the stored status is Received and this toggle becomes checked, meaning
        /// the user is moving the order back to Ordered. If any lot has a LotPart, the user must
        /// confirm, and then every lot record of the order is deleted; declining re-checks Received
        /// and leaves the order unchanged. After that, status 0 is saved and the form is redrawn.
        /// </summary>
        private void radioButtonStatusOrder_CheckedChanged(object sender, EventArgs e)
        {
            switch ((POStatus)purchaseOrder.Status)
            {
                case POStatus.Ordered:
                    break;
                case POStatus.Received:
                    if (radioButtonStatusOrder.Checked)
                    {
                        // True when some item has a lot with a non-empty LotPart. If every lot's
                        // LotPart is empty, there is no prompt and no lots are deleted before the
                        // status changes.
                        bool isFound = 
                            purchaseOrder.OrderItems.FindIndex(i => i.Lots.FindIndex(lt => !string.IsNullOrEmpty(lt.LotPart))>=0)>=0;
                        if (isFound)
                        {
                            if (MessageBox.Show("At least one Lot is not empty. Changing the Order status to [Ordered] will erase all Lots. Continue? ", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                var ids = new List<int>();
                                for (int i = 0; i < purchaseOrder.OrderItems.Count; i++)
                                {
                                    for (int j = 0; j < purchaseOrder.OrderItems[i].Lots.Count; j++)
                                    {
                                        ids.Add(purchaseOrder.OrderItems[i].Lots[j].PurchaseOrderLotID);
                                    }
                                    
                                }
                                if (ids.Count > 0)
                                {
                                    Program.AccountingService.DeletePurchaseOrderLots(ids.ToArray());
                                }
                            }
                            else
                            {
                                // Re-checking Received unchecks this toggle and raises this
                                // handler again. Checked is now false there, so that second call
                                // does nothing.
                                radioButtonStatusReceive.Checked = true;
                                return;
                            }
                            
                        }
                        purchaseOrder.Status = 0;
                        Program.AccountingService.UpdatePurchaseOrder(purchaseOrder);
                        DrawForm();
                        PopulatePOItemList();
                    }
                    break;
                case POStatus.Closed:
                    break;
            }
        }

        /// <summary>
        /// Acts only when the stored status is Ordered and this toggle becomes checked. An order
        /// with no items is refused: Ordered is re-checked, which raises its handler (a no-op for
        /// Ordered orders), and focus moves to the list. Otherwise status 1 is saved and the form
        /// is redrawn for the new status.
        /// </summary>
        private void radioButtonStatusReceive_CheckedChanged(object sender, EventArgs e)
        {
            
            switch ((POStatus)purchaseOrder.Status)
            {
                case POStatus.Ordered:
                    if (radioButtonStatusReceive.Checked)
                    {
                        if (purchaseOrder.OrderItems.Count == 0)
                        {
                            MessageBox.Show("You cannot change status to [Received], bacasue current P.O. has no items.", "Missing data", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            radioButtonStatusOrder.Checked = true;
                            listViewPOItem.Focus();
                        }
                        else
                        {
                            purchaseOrder.Status = 1;
                            Program.AccountingService.UpdatePurchaseOrder(purchaseOrder);
                            DrawForm();
                            PopulatePOItemList();
                        }
                        
                    }
                    break;
                case POStatus.Received:
                    break;
                case POStatus.Closed:
                    break;
            }
        }


        /// <summary>
        /// Turns each selected row's lot Tag into a POLot keyed by its lot, item and order ids, and
        /// loads its stored data. The selection order is kept, so entry i of the result matches
        /// selected row i. Every selected Tag is expected to be a PurchaseOrderLot, as
        /// PopulatePOItemList sets for statuses other than Ordered.
        /// </summary>
        private List<POLot> ReadLegaceLotsFromList()
        {


            List<POLot> rolls = new List<POLot>();

            for (int i = 0; i < listViewPOItem.SelectedItems.Count; i++)
            {
                var purchaseOrderLot = listViewPOItem.SelectedItems[i].Tag as LANDAVEL.Client.Framework.Model.Accounting.PurchaseOrderLot;
                POLot pL = new POLot {
                Id = purchaseOrderLot.PurchaseOrderLotID,
                POItemId = purchaseOrderLot.PurchaseOrderItemID,
                POId= purchaseOrderLot.PurchaseOrderID
                };
                pL.LoadPOLot();
                rolls.Add(pL);
            }
            return rolls;
        }

        #region Return
        /// <summary>
        /// Toggles each selected lot: a lot already marked returned goes back into inventory and is
        /// updated, and any other lot is removed from inventory. The first loop checks every lot
        /// before anything changes, so a single lot that fails CheckInventory while not returned
        /// stops the whole batch untouched. If anything was processed, status 3 is saved and the
        /// rows are rebuilt.
        /// </summary>
        private void buttonReturn_Click(object sender, EventArgs e)
        {
            try
            {

                if (listViewPOItem.SelectedItems.Count == 0)
                    MessageBox.Show("Select at least one item");
                List<POLot> rolls = ReadLegaceLotsFromList();
                for (int i = 0; i < rolls.Count; i++)
                {
                    if (!rolls[i].CheckInventory() && !rolls[i].Returned)
                    {
                        MessageBox.Show("This roll is already in use, you cannot return it", "Stop", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        return;
                    }
                }
                for (int i = 0; i < listViewPOItem.SelectedItems.Count; i++)
                {

                    // rolls and the selection share indices, because ReadLegaceLotsFromList builds
                    // one entry per selected row in order.
                    if (rolls[i].Returned)
                    {
                        rolls[i].Returned = false;
                        rolls[i].PlaceToInventory();
                        rolls[i].UpdatePOLot();
                    }
                    else
                    {
                        rolls[i].RemoveFromInventory();
                    }
                    this.WasChanged = true;
                }
                if (WasChanged)
                {
                    purchaseOrder.Status = 3;
                    Program.AccountingService.UpdatePurchaseOrder(purchaseOrder);
                    PopulatePOItemList();
                }
            }
            catch (AccountingException axce)
            {
                ExcHandler.ProcessException(axce, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
                MessageBox.Show(axce.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
        #endregion

        #region Close
        /// <summary>
        /// Handles the Closed/Edit toggle according to the stored status. From Received, closing is
        /// refused while any lot lacks a LotPart; otherwise status 2 is saved, every lot of the
        /// order is placed into inventory, and a cut log sync is attempted. For Closed or
        /// edit-closed orders, the toggle flips between Edit and Closed only when User.sCanCut and
        /// User.sCanReport are both true, and the Closed state enables Return.
        /// </summary>
        private void radioButtonClose_Click(object sender, EventArgs e)
        {
            buttonDelete.Focus();
            try
            {
                switch ((POStatus)purchaseOrder.Status)
                {
                    case POStatus.Ordered:
                        break;
                    case POStatus.Received:
                        // True when some lot has an empty or null LotPart, the opposite test to
                        // the one in radioButtonStatusOrder_CheckedChanged.
                        bool isFound = purchaseOrder.OrderItems.FindIndex(i => i.Lots.FindIndex(lt => 
                            string.IsNullOrEmpty(lt.LotPart))>=0)>=0;
                        if (isFound)
                        {
                            MessageBox.Show("You cannot close the P.O. without specifying the Lot # for each item.", "Input required", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                        // Unchecking Received raises its handler, which does nothing because the
                        // stored status is still Received at this point.
                        radioButtonStatusReceive.Checked = false;
                        purchaseOrder.Status = 2;
                        Program.AccountingService.UpdatePurchaseOrder(purchaseOrder);
                        // The lots are read fresh through POLot by order id rather than taken from
                        // purchaseOrder, then each one is placed into inventory.
                        POLotCollection rollsList = new POLot { POId = purchaseOrder.PurchaseOrderID }.LoadPOLots();
                        foreach (POLot roll in rollsList)
                        {
                            roll.PlaceToInventory();

                        }

                        // The sync has its own try, so a failure there only shows a warning and
                        // the form still redraws. The status change and the inventory placement
                        // are already done by then.
                        try
                        {
                            Program.AccountingService.SyncMaterialsToCutlog();
                         }
                        catch (Exception ex)
                        {
                            ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
                            MessageBox.Show(ex.Message, Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                       }
                        DrawForm();
                        PopulatePOItemList();
                        // Returns here, so the Focus call after the switch is skipped on this
                        // path.
                        return;
                    case POStatus.Closed:
                    case POStatus.EditClosedPO:
                        if (User.sCanCut && User.sCanReport)
                        {
                            // AutoCheck is off, so Checked still holds the value from before the
                            // click, and this branch sets the new one.
                            if (radioButtonStatusClose.Checked) // off
                            {
                                radioButtonStatusClose.Checked = false;
                                radioButtonStatusClose.Text = "Closed";
                                buttonReturn.Enabled = true;
                            }
                            else // on
                            {
                                radioButtonStatusClose.Checked = true;
                                radioButtonStatusClose.Text = "Edit";
                                buttonReturn.Enabled = false;
                            }
                        }
                        break;
                }
                buttonDelete.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
                radioButtonStatusReceive.Checked = true;
            }
        }
        /// <summary>
        /// For a new order with a preset vendor, opens the new-item dialog once the form is
        /// visible. DoEvents processes pending messages first, so the form can finish painting
        /// before the modal dialog appears.
        /// </summary>
        private void frmPO_Shown(object sender, EventArgs e)
        {
            if (PurchaseOrderID == 0)
            {
                if (purchaseOrder.VendorID != 0)
                {
                    Application.DoEvents();
                    buttonNew_Click(sender, e);
                }
            }
        }
        #endregion

      

        /// <summary>
        /// Raised whenever DrawForm or radioButtonClose_Click sets Checked. The body is empty, so
        /// those assignments cause nothing further here.
        /// </summary>
        private void radioButtonStatusClose_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
