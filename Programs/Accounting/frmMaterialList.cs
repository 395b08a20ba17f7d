/*
 * Shows material inventory rolls in a sortable list, filtered by scan number, name, lot, minimum
 * width and length and a hide-waste flag, and in select mode lets a caller pick one roll. Load
 * sets menu visibility by user role and, in select mode, the dimension floors from CutsWidth and
 * CutsLength. PopulateList then reads the filter controls and LoadMaterialList fills the rows,
 * each row's Tag holding its MaterialInventory. The list reloads through Load (rerun after a scan
 * or a job step), the Apply filter and Refresh buttons, and after make-default, delete or
 * write-off; typing in a filter box only keeps focus. A picked roll goes into TheMaterial and the
 * form hides with OK so the caller can read it. The _isLoading flag mutes the control change
 * handlers while Load sets values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalneVan;
using Accounting.ClassLibrary;

namespace Accounting
{
	/// <summary>
	/// Summary description for frmMaterialList.
	/// </summary>
	public class frmMaterialList : System.Windows.Forms.Form
	{
		#region Global Vatiables

		private enum Action { Load = 0 }

		private int _widthForm = 0;
		private int _heightForm = 0;

		/// <summary>
		/// When true the form acts as a picker: the Select button is shown, Cancel and Select hide
		/// the form instead of closing it, and write-off is refused.
		/// </summary>
		private bool	_isSelectMode = false;
 		private bool	_isLoading    = false;
		
		/// <summary>
		/// The required minimum cut size; when positive, Load makes these the floors of the width
		/// and length filters so smaller sizes cannot be entered.
		/// </summary>
		private int     _width		= 0;
		private double	_length		= 0D;

		/// <summary>
		/// Form whose previous and next job handlers the job step handlers below call; within this
		/// class it is assigned only through FrmCuts.
		/// </summary>
		private frmCutsMaterial _frmCuts	= null;
		private int				_prevJobCuts= 0;
		private int				_nextJobCuts= 0;
		  
		private	bool			_isPrev		= true;
		private	bool			_isNext		= true;

		/// <summary>
		/// Holds the roll picked in select mode, or the row last acted on by make-default or a job
		/// step.
		/// </summary>
		private Accounting.ClassLibrary.MaterialInventory _theMaterial =  null;

		#endregion

		#region Public variables

		/// <summary>
		/// After Select closes the form with DialogResult.OK, holds the chosen roll, on which
		/// LoadMaterial has already been called.
		/// </summary>
		public Accounting.ClassLibrary.MaterialInventory TheMaterial
		{
			set { _theMaterial  = value; }
			get { return _theMaterial;   }
		}
		/// <summary>
		/// Read only in Load, so a new value takes effect the next time Load runs.
		/// </summary>
		public int CutsWidth
		{
			set { _width  = value;   }
			get { return _width;   }
		}
		public double CutsLength
		{
			set { _length  = value;   }
			get { return _length;     }
		}
		/// <summary>
		/// Must be set before the form loads, because Load decides from it whether the Select
		/// button is shown.
		/// </summary>
		public bool SelectMode { set { _isSelectMode= value;} get { return _isSelectMode;} }

		public frmCutsMaterial  FrmCuts { set { _frmCuts= value;} get { return _frmCuts;} }
		public int  NextJobCuts { set { _nextJobCuts= value;} get { return _nextJobCuts;} }
		public int  PrevJobCuts { set { _prevJobCuts= value;} get { return _prevJobCuts;} }
	
		public bool	 IsPrev { set { _isPrev= value;} get { return _isPrev;} }
		public bool	 IsNext { set { _isNext= value;} get { return _isNext;} }
		#endregion
		private System.Windows.Forms.Button   buttonCancel;

		/// <summary>
		/// Shared sorter whose column and direction the header click handler changes before calling
		/// Sort.
		/// </summary>
		private frmMaterialList.ListViewColumnSorter lvwColumnSorter;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listViewMaterial;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderLength;
		private System.Windows.Forms.ColumnHeader columnHeaderWidth;
		private System.Windows.Forms.ColumnHeader columnHeaderPriceRoll;
		private System.Windows.Forms.ColumnHeader columnHeaderPriceFoot;
		private System.Windows.Forms.ColumnHeader columnHeaderFactoryPart;
		private System.Windows.Forms.Label labelScan;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.StatusBar statusBarForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelCount;
		private System.Windows.Forms.TextBox textBoxScan;
		private System.Windows.Forms.NumericUpDown numericUpDownWidth;
		private System.Windows.Forms.Label labelWidth;
		private System.Windows.Forms.TextBox textBoxLot;
		private System.Windows.Forms.Label labelLot;
		private System.Windows.Forms.Button buttonSelect;
		private System.Windows.Forms.NumericUpDown numericUpDownLength;
		private System.Windows.Forms.Label labelLength;
		private System.Windows.Forms.CheckBox checkBoxNotWaste;
		private System.Windows.Forms.ColumnHeader columnHeaderLot;
		private System.Windows.Forms.ColumnHeader columnHeaderWaste;
		private System.Windows.Forms.CheckBox checkBoxIgnoreDimensions;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem makeDefaultToolStripMenuItem;
		private ColumnHeader columnHeaderIsDefault;
		private ToolStrip toolStrip1;
		private ToolStripButton toolStripButtonScan;
		private ToolStripButton toolStripButton1;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolStripButtonBuy;
		private ToolStripButton toolStripButtonPOList;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem deleteToolStripMenuItem;
		private Button button1;
		private ToolStripMenuItem writeOffToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem2;

		#region Constructor and Destructor

		public frmMaterialList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The sorter starts with SortOrder.None, so it treats every pair as equal and rows
			// keep their load order until a header is clicked.
			lvwColumnSorter = new frmMaterialList.ListViewColumnSorter();
			this.listViewMaterial.ListViewItemSorter = lvwColumnSorter;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMaterialList));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelScan = new System.Windows.Forms.Label();
            this.textBoxScan = new System.Windows.Forms.TextBox();
            this.listViewMaterial = new System.Windows.Forms.ListView();
            this.columnHeaderFactoryPart = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLot = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLength = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWidth = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPriceRoll = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPriceFoot = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWaste = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIsDefault = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.makeDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.writeOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.statusBarForm = new System.Windows.Forms.StatusBar();
            this.statusBarPanelCount = new System.Windows.Forms.StatusBarPanel();
            this.numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
            this.labelWidth = new System.Windows.Forms.Label();
            this.labelLot = new System.Windows.Forms.Label();
            this.textBoxLot = new System.Windows.Forms.TextBox();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.labelLength = new System.Windows.Forms.Label();
            this.numericUpDownLength = new System.Windows.Forms.NumericUpDown();
            this.checkBoxNotWaste = new System.Windows.Forms.CheckBox();
            this.checkBoxIgnoreDimensions = new System.Windows.Forms.CheckBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonScan = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonBuy = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPOList = new System.Windows.Forms.ToolStripButton();
            this.button1 = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLength)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(8, 436);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelScan
            // 
            this.labelScan.AutoSize = true;
            this.labelScan.Location = new System.Drawing.Point(11, 30);
            this.labelScan.Name = "labelScan";
            this.labelScan.Size = new System.Drawing.Size(45, 13);
            this.labelScan.TabIndex = 0;
            this.labelScan.Text = "Scan #:";
            // 
            // textBoxScan
            // 
            this.textBoxScan.Location = new System.Drawing.Point(62, 28);
            this.textBoxScan.Name = "textBoxScan";
            this.textBoxScan.Size = new System.Drawing.Size(88, 20);
            this.textBoxScan.TabIndex = 1;
            this.textBoxScan.TextChanged += new System.EventHandler(this.textBoxScan_TextChanged);
            // 
            // listViewMaterial
            // 
            this.listViewMaterial.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewMaterial.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFactoryPart,
            this.columnHeaderName,
            this.columnHeaderLot,
            this.columnHeaderLength,
            this.columnHeaderWidth,
            this.columnHeaderPriceRoll,
            this.columnHeaderPriceFoot,
            this.columnHeaderWaste,
            this.columnHeaderIsDefault});
            this.listViewMaterial.ContextMenuStrip = this.contextMenuStrip1;
            this.listViewMaterial.FullRowSelect = true;
            this.listViewMaterial.GridLines = true;
            this.listViewMaterial.Location = new System.Drawing.Point(0, 54);
            this.listViewMaterial.MultiSelect = false;
            this.listViewMaterial.Name = "listViewMaterial";
            this.listViewMaterial.Size = new System.Drawing.Size(1052, 376);
            this.listViewMaterial.TabIndex = 10;
            this.listViewMaterial.UseCompatibleStateImageBehavior = false;
            this.listViewMaterial.View = System.Windows.Forms.View.Details;
            this.listViewMaterial.SelectedIndexChanged += new System.EventHandler(this.listViewMaterial_SelectedIndexChanged);
            this.listViewMaterial.DoubleClick += new System.EventHandler(this.listViewMaterial_DoubleClick);
            this.listViewMaterial.Enter += new System.EventHandler(this.listViewMaterial_Enter);
            this.listViewMaterial.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewMaterial_ColumnClick);
            this.listViewMaterial.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewMaterial_MouseMove);
            this.listViewMaterial.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewMaterial_MouseDown);
            this.listViewMaterial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewMaterial_KeyDown);
            this.listViewMaterial.Click += new System.EventHandler(this.listViewMaterial_Click);
            // 
            // columnHeaderFactoryPart
            // 
            this.columnHeaderFactoryPart.Text = "Factory #";
            this.columnHeaderFactoryPart.Width = 191;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 207;
            // 
            // columnHeaderLot
            // 
            this.columnHeaderLot.Text = "Lot #";
            this.columnHeaderLot.Width = 226;
            // 
            // columnHeaderLength
            // 
            this.columnHeaderLength.Text = "Length (ft)";
            this.columnHeaderLength.Width = 62;
            // 
            // columnHeaderWidth
            // 
            this.columnHeaderWidth.Text = "Width (in)";
            this.columnHeaderWidth.Width = 58;
            // 
            // columnHeaderPriceRoll
            // 
            this.columnHeaderPriceRoll.Text = "Price Roll";
            this.columnHeaderPriceRoll.Width = 57;
            // 
            // columnHeaderPriceFoot
            // 
            this.columnHeaderPriceFoot.Text = "Price Foot";
            this.columnHeaderPriceFoot.Width = 65;
            // 
            // columnHeaderWaste
            // 
            this.columnHeaderWaste.Text = "Waste";
            // 
            // columnHeaderIsDefault
            // 
            this.columnHeaderIsDefault.Text = "Default";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.makeDefaultToolStripMenuItem,
            this.toolStripMenuItem1,
            this.writeOffToolStripMenuItem,
            this.toolStripMenuItem2,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(144, 82);
            // 
            // makeDefaultToolStripMenuItem
            // 
            this.makeDefaultToolStripMenuItem.Name = "makeDefaultToolStripMenuItem";
            this.makeDefaultToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.makeDefaultToolStripMenuItem.Text = "Make default";
            this.makeDefaultToolStripMenuItem.Click += new System.EventHandler(this.makeDefaultToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(140, 6);
            this.toolStripMenuItem1.Tag = "MasterUser";
            // 
            // writeOffToolStripMenuItem
            // 
            this.writeOffToolStripMenuItem.Name = "writeOffToolStripMenuItem";
            this.writeOffToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.writeOffToolStripMenuItem.Tag = "MasterUser";
            this.writeOffToolStripMenuItem.Text = "Write off";
            this.writeOffToolStripMenuItem.Click += new System.EventHandler(this.writeOffToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(140, 6);
            this.toolStripMenuItem2.Tag = "MasterUser";
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.deleteToolStripMenuItem.Tag = "MasterUser";
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(156, 30);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(38, 13);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(191, 28);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(93, 20);
            this.textBoxName.TabIndex = 3;
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // statusBarForm
            // 
            this.statusBarForm.Location = new System.Drawing.Point(0, 468);
            this.statusBarForm.Name = "statusBarForm";
            this.statusBarForm.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelCount});
            this.statusBarForm.ShowPanels = true;
            this.statusBarForm.Size = new System.Drawing.Size(1052, 22);
            this.statusBarForm.TabIndex = 16;
            // 
            // statusBarPanelCount
            // 
            this.statusBarPanelCount.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanelCount.Name = "statusBarPanelCount";
            this.statusBarPanelCount.Text = "Count:";
            this.statusBarPanelCount.Width = 1035;
            // 
            // numericUpDownWidth
            // 
            this.numericUpDownWidth.Cursor = System.Windows.Forms.Cursors.Default;
            this.numericUpDownWidth.Location = new System.Drawing.Point(635, 30);
            this.numericUpDownWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownWidth.Name = "numericUpDownWidth";
            this.numericUpDownWidth.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownWidth.TabIndex = 9;
            this.numericUpDownWidth.ValueChanged += new System.EventHandler(this.numericUpDownWidth_ValueChanged);
            this.numericUpDownWidth.Validated += new System.EventHandler(this.numericUpDownWidth_Validated);
            // 
            // labelWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new System.Drawing.Point(562, 32);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(67, 13);
            this.labelWidth.TabIndex = 8;
            this.labelWidth.Text = "Width (in) >=";
            // 
            // labelLot
            // 
            this.labelLot.AutoSize = true;
            this.labelLot.Location = new System.Drawing.Point(290, 32);
            this.labelLot.Name = "labelLot";
            this.labelLot.Size = new System.Drawing.Size(35, 13);
            this.labelLot.TabIndex = 4;
            this.labelLot.Text = "Lot #:";
            // 
            // textBoxLot
            // 
            this.textBoxLot.Location = new System.Drawing.Point(331, 29);
            this.textBoxLot.Name = "textBoxLot";
            this.textBoxLot.Size = new System.Drawing.Size(88, 20);
            this.textBoxLot.TabIndex = 5;
            this.textBoxLot.TextChanged += new System.EventHandler(this.textBoxLot_TextChanged);
            // 
            // buttonSelect
            // 
            this.buttonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelect.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonSelect.Location = new System.Drawing.Point(964, 436);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(75, 23);
            this.buttonSelect.TabIndex = 15;
            this.buttonSelect.Text = "Select";
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // labelLength
            // 
            this.labelLength.AutoSize = true;
            this.labelLength.Location = new System.Drawing.Point(425, 32);
            this.labelLength.Name = "labelLength";
            this.labelLength.Size = new System.Drawing.Size(73, 13);
            this.labelLength.TabIndex = 6;
            this.labelLength.Text = "Length  (ft) >=";
            // 
            // numericUpDownLength
            // 
            this.numericUpDownLength.Cursor = System.Windows.Forms.Cursors.Default;
            this.numericUpDownLength.DecimalPlaces = 1;
            this.numericUpDownLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLength.Location = new System.Drawing.Point(500, 30);
            this.numericUpDownLength.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownLength.Name = "numericUpDownLength";
            this.numericUpDownLength.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownLength.TabIndex = 7;
            this.numericUpDownLength.ValueChanged += new System.EventHandler(this.numericUpDownLength_ValueChanged);
            this.numericUpDownLength.Validated += new System.EventHandler(this.numericUpDownLength_Validated);
            // 
            // checkBoxNotWaste
            // 
            this.checkBoxNotWaste.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxNotWaste.AutoSize = true;
            this.checkBoxNotWaste.Checked = true;
            this.checkBoxNotWaste.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxNotWaste.Location = new System.Drawing.Point(784, 32);
            this.checkBoxNotWaste.Name = "checkBoxNotWaste";
            this.checkBoxNotWaste.Size = new System.Drawing.Size(79, 17);
            this.checkBoxNotWaste.TabIndex = 12;
            this.checkBoxNotWaste.Text = "Hide waste";
            this.checkBoxNotWaste.CheckedChanged += new System.EventHandler(this.checkBoxNotWaste_CheckedChanged);
            // 
            // checkBoxIgnoreDimensions
            // 
            this.checkBoxIgnoreDimensions.AutoSize = true;
            this.checkBoxIgnoreDimensions.Location = new System.Drawing.Point(697, 31);
            this.checkBoxIgnoreDimensions.Name = "checkBoxIgnoreDimensions";
            this.checkBoxIgnoreDimensions.Size = new System.Drawing.Size(81, 17);
            this.checkBoxIgnoreDimensions.TabIndex = 19;
            this.checkBoxIgnoreDimensions.Text = "Ignore limits";
            this.checkBoxIgnoreDimensions.UseVisualStyleBackColor = true;
            this.checkBoxIgnoreDimensions.CheckedChanged += new System.EventHandler(this.numericUpDownWidth_ValueChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonScan,
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.toolStripButtonBuy,
            this.toolStripButtonPOList});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1052, 25);
            this.toolStrip1.TabIndex = 20;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // toolStripButtonScan
            // 
            this.toolStripButtonScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonScan.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonScan.Image")));
            this.toolStripButtonScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonScan.Name = "toolStripButtonScan";
            this.toolStripButtonScan.Size = new System.Drawing.Size(36, 22);
            this.toolStripButtonScan.Text = "Scan";
            this.toolStripButtonScan.ToolTipText = "Scan rolls";
            this.toolStripButtonScan.Click += new System.EventHandler(this.toolStripButtonScan_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton1.Image = global::Accounting.Properties.Resources.arrow_refresh;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(66, 22);
            this.toolStripButton1.Text = "Refresh";
            this.toolStripButton1.ToolTipText = "Refresh the list";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonBuy
            // 
            this.toolStripButtonBuy.Image = global::Accounting.Properties.Resources.add;
            this.toolStripButtonBuy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBuy.Name = "toolStripButtonBuy";
            this.toolStripButtonBuy.Size = new System.Drawing.Size(100, 22);
            this.toolStripButtonBuy.Text = "Purchase new";
            this.toolStripButtonBuy.Click += new System.EventHandler(this.toolStripButtonBuy_Click);
            // 
            // toolStripButtonPOList
            // 
            this.toolStripButtonPOList.Image = global::Accounting.Properties.Resources.application_view_list;
            this.toolStripButtonPOList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPOList.Name = "toolStripButtonPOList";
            this.toolStripButtonPOList.Size = new System.Drawing.Size(80, 22);
            this.toolStripButtonPOList.Text = "Orders list";
            this.toolStripButtonPOList.Click += new System.EventHandler(this.toolStripButtonPOList_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(965, 26);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 21;
            this.button1.Text = "Apply filter";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmMaterialList
            // 
            this.AcceptButton = this.buttonSelect;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(1052, 490);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.checkBoxIgnoreDimensions);
            this.Controls.Add(this.checkBoxNotWaste);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.labelScan);
            this.Controls.Add(this.statusBarForm);
            this.Controls.Add(this.numericUpDownLength);
            this.Controls.Add(this.labelLength);
            this.Controls.Add(this.textBoxLot);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelWidth);
            this.Controls.Add(this.labelLot);
            this.Controls.Add(this.textBoxScan);
            this.Controls.Add(this.listViewMaterial);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.numericUpDownWidth);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "frmMaterialList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Material Inventory";
            this.Load += new System.EventHandler(this.frmMaterial_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLength)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#region Form events 

		private void frmMaterial_Load(object sender, System.EventArgs e)
		{
            try
            {
                // Set while control values are changed below, so the ValueChanged and TextChanged
                // handlers return at once; the finally block clears it even if loading throws.
                _isLoading = true;
                _widthForm = this.Width;
                _heightForm = this.Height;

                // A menu item whose Tag names a role is hidden unless that role is the current
                // user's; untagged items such as Make default stay visible. Nothing here makes a
                // hidden item visible again.
                foreach (ToolStripItem tool in contextMenuStrip1.Items)
                {
                    if (tool.Tag != null && tool.Tag.ToString() != Program.CurrentUser.Role.ToString())
                    {
                        tool.Visible = false;
                    }
                }

                if (_isSelectMode)
                {
                    // Raising Minimum stops the user from filtering below the required size.
                    // Example: CutsWidth 54 and CutsLength 120.5 give floors of 54 and 120.5, and
                    // both filters start at those values.
                    if (_width > 0)
                        this.numericUpDownWidth.Minimum = _width;

                    if (_length > 0D)
                        this.numericUpDownLength.Minimum = (decimal)_length;

                    this.numericUpDownWidth.Value = _width;
                    this.numericUpDownLength.Value = (decimal)_length;
                    this.buttonSelect.Visible = true;
                    // Select starts disabled; Buttons and the list click handler enable it once a
                    // row is selected.
                    this.buttonSelect.Enabled = false;

                    this.MinimumSize = new System.Drawing.Size(450, 200);
                }
                else
                {
                    this.buttonSelect.Visible = false;
                    this.buttonSelect.Enabled = false;

                    this.MinimumSize = new System.Drawing.Size(450, 200);
                }

                // Runs while _isLoading is still set. Because Load is rerun after a scan or a job
                // step, those reruns reset the width and length filters to the cut size before
                // reloading.
                PopulateList();
                _isLoading = false;
            }
            catch (Exception ex)
            {
                TalneVan.ExcHandler.ProcessException(ex, "Accounting");
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _isLoading = false;
            }
		}

		private void frmMaterial_SizeChanged(object sender, System.EventArgs e)
		{

		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
            try
            {
                // In select mode the form is hidden rather than closed, so the caller's instance
                // stays usable and can be shown again.
                if (_isSelectMode)
                {
                    this.Hide();
                }
                if (!_isSelectMode)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                TalneVan.ExcHandler.ProcessException(ex, "Accounting");
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Clears the list, asks a new MaterialInventory for the matching collection and adds one
		/// row per material. Subitems must follow the designer's column order, because the sorter
		/// reads SubItems by column number.
		/// </summary>
		private void LoadMaterialList(string scanPart, string name, string lot, int width, double length, bool isNotZeroPrice, bool isNotShowWaste)
		{
            string caption = scanPart;

			this.listViewMaterial.Items.Clear();
			ClassLibrary.MaterialInventory   material = new ClassLibrary.MaterialInventory();
			ClassLibrary.MaterialInventoryCollection  materialCollection;

            materialCollection = material.LoadMaterials(caption, name, lot, width, length, isNotZeroPrice, isNotShowWaste);
			
			if(materialCollection.Count > 0)
			{
				ListViewItem item;

				// Length uses its own format: the current culture's decimal separator, one decimal
				// digit, and the default group separator of a new NumberFormatInfo, so 1234.56
				// shows as 1,234.6.
				System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
				nfi.NumberDecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
				nfi.NumberDecimalDigits = 1;
					
				foreach(ClassLibrary.MaterialInventory mat in materialCollection)
				{
					item = new ListViewItem(mat.FactoryPart);

					// Cut pieces get their cut number and width appended; for example, Cut 2 and
					// Width 54 add [Cut #2 - 54''] after the name. A Cut of 0 or less adds
					// nothing.
					string displayName = mat.Name + (mat.Cut > 0 ? " [Cut #"+ mat.Cut.ToString() +" - "+ mat.Width.ToString() +"'']" : "");
					item.SubItems.Add(displayName);
					item.SubItems.Add(mat.LotPart);
                    item.SubItems.Add(mat.StockLength.ToString("N", nfi));
					item.SubItems.Add(mat.Width.ToString());
					// Prices use the current culture's currency format, which the sorter later
					// parses back with the currency symbol and thousands separators allowed.
					item.SubItems.Add(mat.PriceRoll.ToString("c"));
					item.SubItems.Add(mat.PriceFoot.ToString("c"));
					item.SubItems.Add(mat.IsWaste ? "yes" : "");
                    item.SubItems.Add(mat.IsDefault ? "yes" : "");

					// The Tag carries the MaterialInventory object itself; select, make-default,
					// delete and write-off all read the row's material from here.
					item.Tag = mat;
					this.listViewMaterial.Items.Add(item);
				}				
			}
			// Updated even when nothing matches, which gives Count: 0.
			this.statusBarForm.Panels[0].Text = "Count: "+ this.listViewMaterial.Items.Count.ToString();
		}

		#endregion

		#region Control Events

		/// <summary>
		/// Clicking the column already sorted flips its direction; clicking another column makes it
		/// the sort column in ascending order.
		/// </summary>
		private void listViewMaterial_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if ( e.Column == lvwColumnSorter.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
				{
					lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
			}
			
			// Perform the sort with these new sort options.
			this.listViewMaterial.Sort();
		}
		private void listViewMaterial_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Select is enabled exactly when a row is selected.
				if(listViewMaterial.SelectedItems.Count > 0)
					buttonSelect.Enabled = true;
				else
					buttonSelect.Enabled = false;
			}
			catch (Exception ex)
			{
				ClassLibrary.Log.Error(this, "listViewMaterial_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		private void textBoxScan_TextChanged(object sender, System.EventArgs e)
		{
            // Typing in a filter box does not reload the list. The handler only keeps focus in the
            // box, and the query runs on Apply filter or Refresh.
            if (_isLoading) return;

			this.textBoxScan.Focus();
		}

		private void listViewMaterial_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			 listViewMaterial_Click(sender, e);
		}
		
		private void textBoxName_TextChanged(object sender, System.EventArgs e)
		{
			if (_isLoading) return;

			this.textBoxName.Focus();
		}

        /// <summary>
        /// Reads the filter controls and passes them to LoadMaterialList. With Ignore limits
        /// checked, width and length are passed as 0, and the zero-price flag is always false. Text
        /// filters are trimmed, so a box holding only spaces passes an empty string.
        /// </summary>
        private void PopulateList()
        {
            string scanPart = this.textBoxScan.Text.Trim();
            string name = this.textBoxName.Text.Trim();
            string lot = this.textBoxLot.Text.Trim();
            // Truncated to an int here; the Validated handler has already rounded a fractional
            // width up when focus left the box.
            int width = (int)numericUpDownWidth.Value;
            double length = (double)numericUpDownLength.Value;

            LoadMaterialList(scanPart, name, lot, checkBoxIgnoreDimensions.Checked ? 0 : width, checkBoxIgnoreDimensions.Checked ? 0 : length, false, checkBoxNotWaste.Checked);
        }

		/// <summary>
		/// Also wired to the Ignore limits check box's CheckedChanged, so toggling that box only
		/// moves focus to the width box; its effect shows at the next reload.
		/// </summary>
		private void numericUpDownWidth_ValueChanged(object sender, System.EventArgs e)
		{
            if (_isLoading) return;

			this.numericUpDownWidth.Focus();
		}

        private void numericUpDownWidth_Validated(object sender, System.EventArgs e)
		{
            if (_isLoading) return;

			// Rounds a typed fractional width up to a whole number, for example 12.3 becomes 13.
			numericUpDownWidth.Value = (int)Math.Ceiling((double)numericUpDownWidth.Value);
		}

        private void numericUpDownLength_Validated(object sender, System.EventArgs e)
		{
            if (_isLoading) return;

			this.numericUpDownLength.Value = this.numericUpDownLength.Value;
		}

        private void numericUpDownLength_ValueChanged(object sender, System.EventArgs e)
		{
            if (_isLoading) return;

			this.numericUpDownLength.Focus();
		}

		private void textBoxLot_TextChanged(object sender, System.EventArgs e)
		{
            if (_isLoading) return;

			this.textBoxLot.Focus();			
		}

		/// <summary>
		/// Double-click acts as Select only in select mode.
		/// </summary>
		private void listViewMaterial_DoubleClick(object sender, System.EventArgs e)
		{
			if(_isSelectMode)
				buttonSelect_Click(sender, e);
		}
		
		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			// Ignored while Load is running.
			if (_isLoading) return;

			try
			{
				if(listViewMaterial.SelectedItems.Count > 0)
				{
					// The chosen material is refreshed with LoadMaterial before the form hides,
					// and DialogResult OK tells the caller a roll was picked. Nothing happens if
					// no row is selected or the form is not in select mode.
					if(_isSelectMode)
					{
						_theMaterial = (ClassLibrary.MaterialInventory)listViewMaterial.SelectedItems[0].Tag;
						_theMaterial.LoadMaterial();
						this.DialogResult = DialogResult.OK;
						this.Hide();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}
		private void listViewMaterial_Enter(object sender, System.EventArgs e)
		{
			try
			{
				Buttons();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}
		/// <summary>
		/// Enables Select from the current selection and, when a row is selected, calls
		/// LoadMaterial on its material. Since the list's Enter, MouseMove and SelectedIndexChanged
		/// all call this, it runs on every mouse move over the list while a row is selected.
		/// </summary>
		private void Buttons()
		{
			if(listViewMaterial.SelectedItems.Count <= 0)
			{
				buttonSelect.Enabled = false;
			}
			else
			{
				buttonSelect.Enabled = true;

				ClassLibrary.MaterialInventory frm = new ClassLibrary.MaterialInventory();

				frm = (ClassLibrary.MaterialInventory)listViewMaterial.SelectedItems[0].Tag;
				frm.LoadMaterial();
			}
		}

		private void listViewMaterial_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				// Space picks the selected row in select mode; buttonSelect_Click does not use its
				// arguments, so nulls are passed.
				case Keys.Space:
					if(_isSelectMode)
						buttonSelect_Click(null, null);
					break;
			}
		}

		private void listViewMaterial_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				Buttons();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		private void listViewMaterial_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				Buttons();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		private void checkBoxPrice_CheckedChanged(object sender, System.EventArgs e)
		{
			this.textBoxScan_TextChanged(null, null);
		}

		/// <summary>
		/// Only moves focus to the scan box; the hide-waste setting takes effect the next time the
		/// list loads.
		/// </summary>
		private void checkBoxNotWaste_CheckedChanged(object sender, System.EventArgs e)
		{
			this.textBoxScan_TextChanged(null, null);
		}

		/// <summary>
		/// Stores the selected row in _theMaterial and has the cuts form step to its previous job.
		/// It then reruns Load, which resets the filters to the current CutsWidth and CutsLength
		/// and reloads the list.
		/// </summary>
		private void buttonGoPrev_Click(object sender, System.EventArgs e)
		{

			if(this.listViewMaterial.SelectedItems.Count > 0)
			{
				_theMaterial = (ClassLibrary.MaterialInventory)listViewMaterial.SelectedItems[0].Tag;
				_theMaterial.LoadMaterial();
			}

			_frmCuts.buttonGoPrev_Click(null, null);

			frmMaterial_Load(null, null);
		}

		/// <summary>
		/// Same steps as the previous-job handler, but moves the cuts form forward.
		/// </summary>
		private void buttonGoNext_Click(object sender, System.EventArgs e)
		{
			if(this.listViewMaterial.SelectedItems.Count > 0)
			{
				_theMaterial = (ClassLibrary.MaterialInventory)listViewMaterial.SelectedItems[0].Tag;
				_theMaterial.LoadMaterial();
			}

			_frmCuts.buttonGoNext_Click(null, null);

			frmMaterial_Load(null, null);
		}

		#endregion

		private void listViewMaterial_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// Compares two rows by the MaterialInventory in their Tags rather than by the displayed
		/// text, choosing the field from the column index given at construction.
		/// </summary>
		private class ListViewItemComparer : IComparer
		{
			private int _col = 0;
			private bool _isOrderAsc = false;
			public ListViewItemComparer(int column, bool isOrderAsc)
			{
				_col = column;
				_isOrderAsc = isOrderAsc;
			}
			public int Compare(object x, object y)
			{
				int returnVal = 0;

				ClassLibrary.MaterialInventory m1 = (ClassLibrary.MaterialInventory)((ListViewItem)x).Tag;
				ClassLibrary.MaterialInventory m2 = (ClassLibrary.MaterialInventory)((ListViewItem)y).Tag;

				if(_col == 0)
				{
					// Factory #
					string scanPart1 = m1.FactoryPart;
					string scanPart2 = m2.FactoryPart;

					returnVal = String.Compare(scanPart1, scanPart2);
				}
				if(_col == 1)
				{
					// Name
					string name1 = m1.Name;
					string name2 = m2.Name;

					returnVal = String.Compare(name1, name2);
				}
				if(_col == 2)
				{
					// Lot
					string lot1 = m1.LotPart;
					string lot2 = m2.LotPart;

					returnVal = String.Compare(lot1, lot2);
				}
				if(_col == 3)
				{
					// Length
					double length1 = m1.StockLength;
					double length2 = m2.StockLength;

					returnVal = length1 >= length2 ? 1 : 0;
				}
				if(_col == 4)
				{
					// Width
					int width1 = m1.Width;
					int width2 = m2.Width;
					returnVal = width1 < width2 ? 0 : 1;
				}
				if(_col == 5)
				{
					// Prize Roll (sort numerically)
					double roll1 = m1.PriceRoll;
					double roll2 = m2.PriceRoll;
					returnVal = roll1 >= roll2 ? 1 : 0;
				}
				if(_col == 6)
				{
					// Prize Foot (sort numerically)
					double foot1 = m1.PriceFoot;
					double foot2 = m2.PriceFoot;
					returnVal = foot1 >= foot2 ? 1 : 0;
				}
				if(_col == 7)
				{
					// Waste
					bool waste1 = m1.IsWaste;
					bool waste2 = m2.IsWaste;
					returnVal = Object.Equals(waste1, waste2) ? 1 : 0;
				}

				if(!_isOrderAsc)
					returnVal = returnVal == 1 ? 0 : 1 ;
		
				return returnVal;
			}

		}

		/// <summary>
		/// This class is an implementation of the 'IComparer' interface.
		/// </summary>
		private class ListViewColumnSorter : System.Collections.IComparer
		{
			/// <summary>
			/// Specifies the column to be sorted
			/// </summary>
			private int ColumnToSort;
			/// <summary>
			/// Specifies the order in which to sort (i.e. 'Ascending').
			/// </summary>
			private System.Windows.Forms.SortOrder OrderOfSort;
			/// <summary>
			/// Case insensitive comparer object
			/// </summary>
			private System.Collections.CaseInsensitiveComparer ObjectCompare;
 
			/// <summary>
			/// Class constructor.  Initializes various elements
			/// </summary>
			public ListViewColumnSorter()
			{
				// Initialize the column to '0'
				ColumnToSort = 0;
 
				// Initialize the sort order to 'none'
				OrderOfSort = System.Windows.Forms.SortOrder.None;
 
				// Initialize the CaseInsensitiveComparer object
				ObjectCompare = new System.Collections.CaseInsensitiveComparer();
			}
 
			/// <summary>
			/// This method is inherited from the IComparer interface.
			/// It compares the two objects passed using a case insensitive comparison.
			/// </summary>
			/// <param name="x">First object to be compared</param>
			/// <param name="y">Second object to be compared</param>
			/// <returns>The result of the comparison. "0" if equal, negative if 'x' 
			/// is less than 'y' and positive if 'x' is greater than 'y'</returns>
			public int Compare(object x, object y) 
			{
				int compareResult;
				System.Windows.Forms.ListViewItem listviewX, listviewY;
         
				// Cast the objects to be compared to ListViewItem objects
				listviewX = (System.Windows.Forms.ListViewItem)x;
				listviewY = (System.Windows.Forms.ListViewItem)y;
         

				// Compare the two items
				switch(ColumnToSort)
				{
					// Length and width are parsed back to decimal from their text so they sort as
					// numbers, for example 9 before 10, which a text comparison would reverse.
					case(3):

						compareResult = ObjectCompare.Compare(
							Convert.ToDecimal(listviewX.SubItems[ColumnToSort].Text),
							Convert.ToDecimal(listviewY.SubItems[ColumnToSort].Text)
							);
						break;
					case(4):

						compareResult = ObjectCompare.Compare(
							Convert.ToDecimal(listviewX.SubItems[ColumnToSort].Text),
							Convert.ToDecimal(listviewY.SubItems[ColumnToSort].Text)
							);
						break;
					// Price cells were written in currency format, so parsing must allow the
					// currency symbol, decimal point and thousands separators; for example,
					// $1,250.00 parses to 1250.
					case(5):
						compareResult = ObjectCompare.Compare(
							decimal.Parse(listviewX.SubItems[ColumnToSort].Text, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands | System.Globalization.NumberStyles.AllowCurrencySymbol),
							decimal.Parse(listviewY.SubItems[ColumnToSort].Text, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands | System.Globalization.NumberStyles.AllowCurrencySymbol)
							);
						break;
					case(6):
						compareResult = ObjectCompare.Compare(
							decimal.Parse(listviewX.SubItems[ColumnToSort].Text, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands | System.Globalization.NumberStyles.AllowCurrencySymbol),
							decimal.Parse(listviewY.SubItems[ColumnToSort].Text, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands | System.Globalization.NumberStyles.AllowCurrencySymbol)
							);
						break;
					// Factory number, name, lot, waste and default compare as case-insensitive
					// text; in ascending order empty cells come before yes.
					default:
						compareResult = ObjectCompare.Compare(
							listviewX.SubItems[ColumnToSort].Text,
							listviewY.SubItems[ColumnToSort].Text
							);
						break;
				}
         
				// Calculate correct return value based on object comparison
				if (OrderOfSort == System.Windows.Forms.SortOrder.Ascending)
				{
					// Ascending sort is selected, return normal result of compare operation
					return compareResult;
				}
				else if (OrderOfSort == System.Windows.Forms.SortOrder.Descending)
				{
					// Descending sort is selected, return negative result of compare operation
					return (-compareResult);
				}
				else
				{
					// Return '0' to indicate they are equal
					return 0;
				}
			}
			
			/// <summary>
			/// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
			/// </summary>
			public int SortColumn
			{
				set
				{
					ColumnToSort = value;
				}
				get
				{
					return ColumnToSort;
				}
			}
			/// <summary>
			/// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
			/// </summary>
			public System.Windows.Forms.SortOrder Order
			{
				set
				{
					OrderOfSort = value;
				}
				get
				{
					return OrderOfSort;
				}
			}
			 
		}

        /// <summary>
        /// Flips the selected material's default flag through the controller, using the value held
        /// in the row, then reloads the list so the Default column shows the change.
        /// </summary>
        private void makeDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listViewMaterial.SelectedItems.Count > 0)
            {
                _theMaterial = (ClassLibrary.MaterialInventory)listViewMaterial.SelectedItems[0].Tag;
                Program.accountingController.SetDefaultMaterial(_theMaterial.Id, !_theMaterial.IsDefault);
                PopulateList();
                textBoxScan.Focus();
            }
        }

        /// <summary>
        /// Opens the scan dialog modally and hands it OnScanRollAdded, which reruns this form's
        /// Load.
        /// </summary>
        private void toolStripButtonScan_Click(object sender, EventArgs e)
        {
            try
            {
                FormScanRoll scanForm = new FormScanRoll(this.OnScanRollAdded);
                scanForm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TalneVan.ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
            }
        }

        private void OnScanRollAdded(object[] parameters)
        {
            this.frmMaterial_Load(null, null);
        }

        /// <summary>
        /// Reloads the list first, then pushes materials to the cut log. A sync failure is logged
        /// and shown as a warning, and the reloaded list stays in place.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            PopulateList();
            try
            {
                Program.AccountingService.SyncMaterialsToCutlog();
            }
            catch (Exception ex)
            {
                TalneVan.ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void toolStripButtonBuy_Click(object sender, EventArgs e)
        {
            try
            {
                // Same dialog as the Orders list button, but with ForceNew set.
                FormPOList form = new FormPOList();
                form.ForceNew = true;
                form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                TalneVan.ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
            }
        }

        private void toolStripButtonPOList_Click(object sender, EventArgs e)
        {
            try
            {
                FormPOList form = new FormPOList();
                form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                TalneVan.ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checks for the MasterUser role here as well as hiding the item in Load, and throws
            // UnauthorizedAccessException for any other role.
            if (Program.CurrentUser.Role != LANDAVEL.Client.EntityModel.Enum.UserRole.MasterUser)
                throw new UnauthorizedAccessException("You are not allowed to perform this operation.");

            List<int> idList = new List<int>();
            // Collects the ids of the selected rows. The list allows one selection, so the count
            // is 0 or 1, and with none selected no prompt appears.
            foreach (ListViewItem item in this.listViewMaterial.SelectedItems)
            {
                idList.Add((item.Tag as ClassLibrary.MaterialInventory).Id);
            }
            if (idList.Count > 0 && MessageBox.Show(string.Format("You are about to delete {0} items. Continue?",idList.Count), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Deletes by id, then reloads so the removed rows disappear.
                Program.AccountingService.DeleteMaterialInventory(idList.ToArray());
                PopulateList();
            }
        }

        /// <summary>
        /// After confirmation, toggles the selected roll between waste and stock: a roll not marked
        /// as waste is written off, and a waste roll is retrieved. It is refused in select mode and
        /// for any role other than MasterUser.
        /// </summary>
        private void writeOffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Program.CurrentUser.Role != LANDAVEL.Client.EntityModel.Enum.UserRole.MasterUser)
                throw new UnauthorizedAccessException("You are not allowed to perform this operation.");

            try
            {
                if (listViewMaterial.SelectedItems.Count > 0 && !_isSelectMode)
                {
                    ClassLibrary.MaterialInventory mat = new ClassLibrary.MaterialInventory();

                    mat = (ClassLibrary.MaterialInventory)listViewMaterial.SelectedItems[0].Tag;
                    // LoadMaterial runs before IsWaste is read, so the branch below uses the state
                    // that call leaves.
                    mat.LoadMaterial();
                    bool doRefresh = false;
                    if (!mat.IsWaste)
                    {
                        DialogResult dr =
                            MessageBox.Show(
                                  "You are goint to Write Off this Material. Continue?",
                            "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes)
                        {
                            mat.WasteMaterialInventory();
                            doRefresh = true;
                        }
                    }
                    else
                    {
                        DialogResult dr =
                            MessageBox.Show(
                                  "You are going to Retrieve from Waste this Material. Continue? ",
                            "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes)
                        {
                            mat.RetrieveMaterialInventory();
                            doRefresh = true;
                        }
                    }
                    // The sync runs only when something changed; if it fails, a warning is shown
                    // and the list still reloads.
                    if (doRefresh)
                    {
                        try { Program.AccountingService.SyncMaterialsToCutlog(); }
                        catch (Exception ex)
                        {
                            TalneVan.ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
                            MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        PopulateList();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Apply filter reloads the list from the current filter values.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.PopulateList();
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }


	}
}
