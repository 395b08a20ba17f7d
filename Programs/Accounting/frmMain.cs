/*
 * Main window of the accounting application. At load it upgrades the database, requires a login,
 * loads the user's options and the open customer, then fills a read-only grid with projects, each
 * row carrying its Project object in Tag. Grid selection enables the Details and Delete buttons;
 * New, Details and Delete reload the whole list afterwards and keep the current sort. Menus and
 * toolbar open modal dialogs for references, inventory, settings, users, sync and reports, and
 * most handlers log and show errors instead of letting them propagate. A 500 ms timer blinks the
 * setup-wizard button while wizard steps are pending, and closing the form switches the database
 * user back for limited users.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Security.Cryptography;
using System.Data;
using System.Text;
using Microsoft.Win32;

using TalneVan;
using TalneVan.Helpers;
using Accounting.ClassLibrary;
using Accounting.Controllers;
using Accounting.Model;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.Reports.Providers;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
using LANDAVEL.Client.Framework;
using LANDAVEL.Client.Framework.UI;
using ValsaVex.Core;

namespace Accounting {
	public class frmMain : Form {
		/// <summary>
		/// When another instance posts WM_SHOWFIRSTINSTANCE, this window is brought to the front.
		/// The message still goes on to the base handler so normal processing is kept.
		/// </summary>
		protected override void WndProc(ref Message message) {
			if (message.Msg == Program.WM_SHOWFIRSTINSTANCE) Program.ShowToFront(Handle);
			base.WndProc(ref message);
		}

		private MainMenu mainMenu1;
		private MenuItem menuItem1;
		private MenuItem menuItem8;
		private MenuItem mnuFileExit;
		private MenuItem menuItem2;
		private MenuItem menuItemProjectNew;
		private MenuItem menuItemToolsOptions;
		private MenuItem menuItem9;
		private MenuItem menuItemToolsRefLabor;
		private MenuItem menuItemToolsRefMaterial;
		private Button buttonNew;
		private Button buttonDetails;
		private Button toolStripButtonDelCuts;
		
		private System.ComponentModel.IContainer components;
		private MenuItem menuItemToolsRefCity;
		private MenuItem menuItemToolsRefState;
		private MenuItem menuItemToolsRefZip;
		private MenuItem menuItemToolsRefColor;
		private MenuItem menuItemToolsRefVendor;
		private MenuItem menuItem3;
		private MenuItem menuItemInventoryPOList;
		private MenuItem menuItemInventoryMaterials;
		private MenuItem menuItemInventoryNewPO;
		private StatusBar statusBarForm;
		private StatusBarPanel statusBarPanelCount;
		private MenuItem menuItemToolsRefCustomer;
		private System.Windows.Forms.Timer timerForm;
		private ImageList imageList1;
		private MenuItem menuItemFilmType;
		private MenuItem menuItemCostAccounting;
		private MenuItem menuItemRefreshPL;
		private ToolStrip toolStrip1;
		private ToolStripButton toolStripButtonQS;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolStripButtonRefresh;
		private MenuItem menuItem5;
		private MenuItem menuItem6;
		private MenuItem menuItem7;
		private MenuItem menuItem10;
		private MenuItem menuItem11;
		private MenuItem menuItemAutoLaunchSettings;
		private ToolStripButton toolStripButtonLogout;
		private MenuItem menuItem12;
		private DataGridView dataGridView1;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripButton toolStripButtonWizard;
		private MenuItem menuItem4;
		/// <summary>
		/// Holds the projects from the most recent LoadProjectList call and is replaced on every
		/// reload.
		/// </summary>
		private ProjectCollection ProjectCollection;
		
		//Store current selected list item index
		private int _selectedIndex = -1;
		/// <summary>
		/// Wait window shared by the refresh handler and the finally blocks. Each of them disposes
		/// it and sets it back to null, so a later refresh creates a new one.
		/// </summary>
		private frmWait _frm = null;
		
		/// <summary>
		/// Orders ListViewItem objects by the Project kept in each item's Tag. The column number
		/// picks the field: 0 Id, 1 Created, 2 Status, 3 Total, 4 Description.
		/// </summary>
		private class ListViewItemComparer : IComparer {
			private int _col = 0;
			private bool _isOrderAsc = false;
		
			public ListViewItemComparer(int column, bool isOrderAsc) {
				_col = column;
				_isOrderAsc = isOrderAsc;
			}
		
			#region IComparer Members
		
			/// <summary>
			/// Both arguments must be ListViewItem objects whose Tag is a Project, or the casts
			/// throw. For Id, Status and Total the result is 0 when X is smaller and 1 otherwise.
			/// Created and Description use the framework compare and can return negative values.
			/// Example: Id 3 against 5 gives 0 in ascending order.
			/// </summary>
			public int Compare(object x, object y) 
			{
				int result = 0;
				Project projectX = (Project)((ListViewItem)x).Tag;
				Project projectY = (Project)((ListViewItem)y).Tag;
		
				// Compare the items in the corresponding column.
				if (_col == 0) { // Id column
					int valueX = projectX.Id;
					int valueY = projectY.Id;
		
					result = (valueX < valueY) ? 0 : 1;
				}
		
				if (_col == 1) { // Created column
					DateTime valueX = projectX.Created;
					DateTime valueY = projectY.Created;
		
					result = DateTime.Compare(valueX, valueY);
				}
		
				if (_col == 2) { // Status column
					int valueX = (int)projectX.Status;
					int valueY = (int)projectY.Status;
		
					result = (valueX < valueY) ? 0 : 1;
				}
		
				if (_col == 3) { // Total column
					// Total is cast to int here, so fractions are dropped before comparing; 10.9
					// and 10.2 both become 10.
					int valueX = (int)projectX.Total;
					int valueY = (int)projectY.Total;
		
					result = (valueX < valueY) ? 0 : 1;
				}
		
				if (_col == 4) { // Description column
					string valueX = projectX.Description;
					string valueY = projectY.Description;
		
					result = string.Compare(valueX, valueY);
				}
				
				// In descending order a result of 1 becomes 0 and any other value becomes 1. The
				// Id example of 3 against 5 therefore gives 1.
				if (!_isOrderAsc)
					result = (result == 1) ? 0 : 1;
		
				return result;
			}
		
			#endregion
		}
		
		/// <summary>
		/// Stays false unless something else sets it. While false, the Portal menu sends the hashed
		/// customer key; when true it opens the plain portal address.
		/// </summary>
		private bool m_bIsNotSynchronizer = false;

		/// <summary>
		/// Builds the five grid columns after the designer setup: # 50, Created 150, Status 100 and
		/// Total 100 pixels, all with automatic header sorting, then Description, which fills the
		/// remaining width. LoadProjectList adds cell values in this same column order.
		/// </summary>
		public frmMain() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			DataGridViewColumn column = new DataGridViewColumn();
			DataGridViewCell	cell = new DataGridViewTextBoxCell();
			column.CellTemplate = cell;
			column.Width = 50;
			column.HeaderText = "#";
			column.SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView1.Columns.Add(column);
			
			column = new DataGridViewColumn();
			cell = new DataGridViewTextBoxCell();
			column.CellTemplate = cell;
			column.Width = 150;
			column.HeaderText = "Created";
			column.SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView1.Columns.Add(column);
			
			column = new DataGridViewColumn();
			cell = new DataGridViewTextBoxCell();
			column.CellTemplate = cell;
			column.Width = 100;
			column.HeaderText = "Status";
			column.SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView1.Columns.Add(column);
			
			column = new DataGridViewColumn();
			cell = new DataGridViewTextBoxCell();
			column.CellTemplate = cell;
			column.Width = 100;
			column.HeaderText = "Total";
			column.SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView1.Columns.Add(column);
			
			column = new DataGridViewColumn();
			cell = new DataGridViewTextBoxCell();
			column.CellTemplate = cell;
			column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			column.HeaderText = "Description";
			dataGridView1.Columns.Add(column);
		}
		
		/// <summary>
		/// Disposes the designer container, and through it the menu, timer, image list and context
		/// menu, before the base form cleans up.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing)
				if(components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuFileExit = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemProjectNew = new System.Windows.Forms.MenuItem();
			this.menuItemCostAccounting = new System.Windows.Forms.MenuItem();
			this.menuItemRefreshPL = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemInventoryMaterials = new System.Windows.Forms.MenuItem();
			this.menuItemInventoryNewPO = new System.Windows.Forms.MenuItem();
			this.menuItemInventoryPOList = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItemToolsOptions = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItemToolsRefLabor = new System.Windows.Forms.MenuItem();
			this.menuItemToolsRefMaterial = new System.Windows.Forms.MenuItem();
			this.menuItemToolsRefColor = new System.Windows.Forms.MenuItem();
			this.menuItemToolsRefCity = new System.Windows.Forms.MenuItem();
			this.menuItemToolsRefState = new System.Windows.Forms.MenuItem();
			this.menuItemToolsRefZip = new System.Windows.Forms.MenuItem();
			this.menuItemToolsRefVendor = new System.Windows.Forms.MenuItem();
			this.menuItemToolsRefCustomer = new System.Windows.Forms.MenuItem();
			this.menuItemFilmType = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItemAutoLaunchSettings = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.buttonNew = new System.Windows.Forms.Button();
			this.buttonDetails = new System.Windows.Forms.Button();
			this.toolStripButtonDelCuts = new System.Windows.Forms.Button();
			this.statusBarForm = new System.Windows.Forms.StatusBar();
			this.statusBarPanelCount = new System.Windows.Forms.StatusBarPanel();
			this.timerForm = new System.Windows.Forms.Timer(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonQS = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonWizard = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonLogout = new System.Windows.Forms.ToolStripButton();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).BeginInit();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem2,
            this.menuItem3,
            this.menuItem8,
            this.menuItem7,
            this.menuItem12,
            this.menuItem4});
			this.mainMenu1.MenuItems.Add(new System.Windows.Forms.MenuItem("Portal", new System.EventHandler(this.menuItem_url_Click)) { Name = "menuItem_url" });
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFileExit});
			this.menuItem1.Text = "File";
			// 
			// mnuFileExit
			// 
			this.mnuFileExit.Index = 0;
			this.mnuFileExit.Text = "Exit";
			this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemProjectNew,
            this.menuItemCostAccounting,
            this.menuItemRefreshPL});
			this.menuItem2.Text = "Project";
			// 
			// menuItemProjectNew
			// 
			this.menuItemProjectNew.Index = 0;
			this.menuItemProjectNew.Text = "New Project";
			this.menuItemProjectNew.Click += new System.EventHandler(this.menuItemProjectNew_Click);
			// 
			// menuItemCostAccounting
			// 
			this.menuItemCostAccounting.Index = 1;
			this.menuItemCostAccounting.Text = "Cost Accounting";
			this.menuItemCostAccounting.Click += new System.EventHandler(this.menuItemCostAccounting_Click);
			// 
			// menuItemRefreshPL
			// 
			this.menuItemRefreshPL.Index = 2;
			this.menuItemRefreshPL.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.menuItemRefreshPL.Text = "Refresh Project List";
			this.menuItemRefreshPL.Click += new System.EventHandler(this.menuItemRefreshPL_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemInventoryMaterials,
            this.menuItemInventoryNewPO,
            this.menuItemInventoryPOList});
			this.menuItem3.Text = "Inventory";
			// 
			// menuItemInventoryMaterials
			// 
			this.menuItemInventoryMaterials.Index = 0;
			this.menuItemInventoryMaterials.Text = "Materials";
			this.menuItemInventoryMaterials.Click += new System.EventHandler(this.menuItemInventoryMaterials_Click);
			// 
			// menuItemInventoryNewPO
			// 
			this.menuItemInventoryNewPO.Index = 1;
			this.menuItemInventoryNewPO.Text = "Purchase Order  New";
			this.menuItemInventoryNewPO.Click += new System.EventHandler(this.menuItemInventoryNewPO_Click);
			// 
			// menuItemInventoryPOList
			// 
			this.menuItemInventoryPOList.Index = 2;
			this.menuItemInventoryPOList.Text = "Purchase Orders  List";
			this.menuItemInventoryPOList.Click += new System.EventHandler(this.menuItemInventoryPOList_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 3;
			this.menuItem8.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemToolsOptions,
            this.menuItem9,
            this.menuItem5,
            this.menuItem6,
            this.menuItem10,
            this.menuItem11,
            this.menuItemAutoLaunchSettings});
			this.menuItem8.Text = "Tools";
			// 
			// menuItemToolsOptions
			// 
			this.menuItemToolsOptions.Index = 0;
			this.menuItemToolsOptions.Text = "Options...";
			this.menuItemToolsOptions.Click += new System.EventHandler(this.menuItemToolsOptions_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 1;
			this.menuItem9.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemToolsRefLabor,
            this.menuItemToolsRefMaterial,
            this.menuItemToolsRefColor,
            this.menuItemToolsRefCity,
            this.menuItemToolsRefState,
            this.menuItemToolsRefZip,
            this.menuItemToolsRefVendor,
            this.menuItemToolsRefCustomer,
            this.menuItemFilmType});
			this.menuItem9.Text = "References";
			// 
			// menuItemToolsRefLabor
			// 
			this.menuItemToolsRefLabor.Index = 0;
			this.menuItemToolsRefLabor.Text = "Labor";
			this.menuItemToolsRefLabor.Click += new System.EventHandler(this.menuItemToolsRefLabor_Click);
			// 
			// menuItemToolsRefMaterial
			// 
			this.menuItemToolsRefMaterial.Index = 1;
			this.menuItemToolsRefMaterial.Text = "Material";
			this.menuItemToolsRefMaterial.Click += new System.EventHandler(this.menuItemToolsRefMaterial_Click);
			// 
			// menuItemToolsRefColor
			// 
			this.menuItemToolsRefColor.Index = 2;
			this.menuItemToolsRefColor.Text = "Color";
			this.menuItemToolsRefColor.Click += new System.EventHandler(this.menuItemToolsRefColor_Click);
			// 
			// menuItemToolsRefCity
			// 
			this.menuItemToolsRefCity.Index = 3;
			this.menuItemToolsRefCity.Text = "City";
			this.menuItemToolsRefCity.Click += new System.EventHandler(this.menuItemToolsRefCity_Click);
			// 
			// menuItemToolsRefState
			// 
			this.menuItemToolsRefState.Index = 4;
			this.menuItemToolsRefState.Text = "State";
			this.menuItemToolsRefState.Click += new System.EventHandler(this.menuItemToolsRefState_Click);
			// 
			// menuItemToolsRefZip
			// 
			this.menuItemToolsRefZip.Index = 5;
			this.menuItemToolsRefZip.Text = "Zip";
			this.menuItemToolsRefZip.Click += new System.EventHandler(this.menuItemToolsRefZip_Click);
			// 
			// menuItemToolsRefVendor
			// 
			this.menuItemToolsRefVendor.Index = 6;
			this.menuItemToolsRefVendor.Text = "Vendor";
			this.menuItemToolsRefVendor.Click += new System.EventHandler(this.menuItemToolsRefVendor_Click);
			// 
			// menuItemToolsRefCustomer
			// 
			this.menuItemToolsRefCustomer.Index = 7;
			this.menuItemToolsRefCustomer.Text = "Customer";
			this.menuItemToolsRefCustomer.Click += new System.EventHandler(this.menuItemToolsRefCustomer_Click);
			// 
			// menuItemFilmType
			// 
			this.menuItemFilmType.Index = 8;
			this.menuItemFilmType.Text = "Film Type";
			this.menuItemFilmType.Click += new System.EventHandler(this.menuItemFilmType_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 3;
			this.menuItem6.Text = "Cuts linker";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 4;
			this.menuItem10.Text = "-";
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 5;
			this.menuItem11.Text = "Global settings";
			this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
			// 
			// menuItemAutoLaunchSettings
			// 
			this.menuItemAutoLaunchSettings.Index = 6;
			this.menuItemAutoLaunchSettings.Text = "Quick Accounting Auto Launch...";
			this.menuItemAutoLaunchSettings.Click += new System.EventHandler(this.menuItemAutoLaunchSettings_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 4;
			this.menuItem7.Text = "Reports";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 5;
			this.menuItem12.Text = "Sync inventory";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			// 
			// buttonNew
			// 
			this.buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNew.Location = new System.Drawing.Point(925, 491);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(75, 23);
			this.buttonNew.TabIndex = 3;
			this.buttonNew.Text = "New";
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// buttonDetails
			// 
			this.buttonDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDetails.Enabled = false;
			this.buttonDetails.Location = new System.Drawing.Point(845, 491);
			this.buttonDetails.Name = "buttonDetails";
			this.buttonDetails.Size = new System.Drawing.Size(75, 23);
			this.buttonDetails.TabIndex = 2;
			this.buttonDetails.Text = "Details";
			this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
			// 
			// toolStripButtonDelCuts
			// 
			this.toolStripButtonDelCuts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.toolStripButtonDelCuts.Enabled = false;
			this.toolStripButtonDelCuts.Location = new System.Drawing.Point(765, 491);
			this.toolStripButtonDelCuts.Name = "toolStripButtonDelCuts";
			this.toolStripButtonDelCuts.Size = new System.Drawing.Size(75, 23);
			this.toolStripButtonDelCuts.TabIndex = 1;
			this.toolStripButtonDelCuts.Text = "Delete";
			this.toolStripButtonDelCuts.Click += new System.EventHandler(this.toolStripButtonDelCuts_Click);
			// 
			// statusBarForm
			// 
			this.statusBarForm.Location = new System.Drawing.Point(0, 520);
			this.statusBarForm.Name = "statusBarForm";
			this.statusBarForm.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelCount});
			this.statusBarForm.ShowPanels = true;
			this.statusBarForm.Size = new System.Drawing.Size(1000, 22);
			this.statusBarForm.TabIndex = 4;
			// 
			// statusBarPanelCount
			// 
			this.statusBarPanelCount.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelCount.Name = "statusBarPanelCount";
			this.statusBarPanelCount.Text = "Count:";
			this.statusBarPanelCount.Width = 983;
			// 
			// timerForm
			// 
			this.timerForm.Interval = 500;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "Car.png");
			this.imageList1.Images.SetKeyName(4, "Calc.png");
			this.imageList1.Images.SetKeyName(5, "report.png");
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonQS,
            this.toolStripSeparator1,
            this.toolStripButtonRefresh,
            this.toolStripButtonWizard,
            this.toolStripButtonLogout});
			this.toolStrip1.Items.Insert(1, new System.Windows.Forms.ToolStripButton("Quick Reports", global::Accounting.Properties.Resources.pdf, this.toolStripButtonOldReports_Click, "toolStripButtonOldReports"));
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1000, 25);
			this.toolStrip1.TabIndex = 6;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButtonQS
			// 
			this.toolStripButtonQS.Image = global::Accounting.Properties.Resources.Search;
			this.toolStripButtonQS.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonQS.Name = "toolStripButtonQS";
			this.toolStripButtonQS.Size = new System.Drawing.Size(96, 22);
			this.toolStripButtonQS.Text = "Quick Search";
			this.toolStripButtonQS.Click += new System.EventHandler(this.toolStripButtonQS_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonRefresh
			// 
			this.toolStripButtonRefresh.Image = global::Accounting.Properties.Resources.arrow_refresh;
			this.toolStripButtonRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonRefresh.Name = "toolStripButtonRefresh";
			this.toolStripButtonRefresh.Size = new System.Drawing.Size(66, 22);
			this.toolStripButtonRefresh.Text = "Refresh";
			this.toolStripButtonRefresh.Click += new System.EventHandler(this.toolStripButtonRefresh_Click);
			// 
			// toolStripButtonWizard
			// 
			this.toolStripButtonWizard.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButtonWizard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonWizard.Image = global::Accounting.Properties.Resources.wand;
			this.toolStripButtonWizard.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonWizard.Name = "toolStripButtonWizard";
			this.toolStripButtonWizard.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonWizard.Text = "Setup Wizard";
			this.toolStripButtonWizard.Click += new System.EventHandler(this.toolStripButtonWizard_Click);
			// 
			// toolStripButtonLogout
			// 
			this.toolStripButtonLogout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButtonLogout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonLogout.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLogout.Image")));
			this.toolStripButtonLogout.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonLogout.Name = "toolStripButtonLogout";
			this.toolStripButtonLogout.Size = new System.Drawing.Size(52, 22);
			this.toolStripButtonLogout.Text = "Log out";
			this.toolStripButtonLogout.Visible = false;
			this.toolStripButtonLogout.Click += new System.EventHandler(this.toolStripButtonLogout_Click);
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
			this.dataGridView1.Location = new System.Drawing.Point(0, 28);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(1000, 457);
			this.dataGridView1.TabIndex = 7;
			this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
			this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
			this.dataGridView1.Click += new System.EventHandler(this.dataGridView1_Click);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 6;
			this.menuItem4.Text = "Users";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// frmMain
			// 
            this.AcceptButton = this.buttonNew;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1000, 542);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusBarForm);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.toolStripButtonDelCuts);
            this.Controls.Add(this.buttonDetails);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.MinimumSize = new System.Drawing.Size(740, 500);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LANDAVEL Accounting";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.frmMain_Layout);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		#region WindowUI Actions
		/// <summary>
		/// Uses the same path as the New button, so the list is refreshed after a save.
		/// </summary>
		private void menuItemProjectNew_Click(object sender, EventArgs e) {
			buttonNew_Click(sender, e);	//Launch New project window
		}

		/// <summary>
		/// Closing raises FormClosing, which may cancel the close for a limited user.
		/// </summary>
		private void mnuFileExit_Click(object sender, EventArgs e) {
			try {
				Close();		//Close main window
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The using block disposes the materials window when the dialog returns. SelectMode false
		/// opens it for browsing rather than for picking an item.
		/// </summary>
		private void menuItemInventoryMaterials_Click(object sender, EventArgs e) {
			try {
				//Launch Materials window
				using (frmMaterialList frm = new frmMaterialList()) {
					frm.SelectMode	= false;
					frm.ShowDialog(this);
				}
			}
			catch (Exception ex) {
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void menuItemInventoryNewPO_Click(object sender, EventArgs e) {
			try {
				//Launch New P.O. window
				frmPO frm = new frmPO();
				frm.ShowDialog(this);
			}
			catch (Exception ex) {
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void menuItemInventoryPOList_Click(object sender, EventArgs e) {
			try {
				//Launch PO List window
				FormPOList frm = new FormPOList();
				frm.ShowDialog();
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
			}
		}

		/// <summary>
		/// Options are opened for the logged-in user, so this needs Program.CurrentUser, which the
		/// Load handler sets after login.
		/// </summary>
		private void menuItemToolsOptions_Click(object sender, EventArgs e) {
			try {
				frmOptions frm = new frmOptions(Program.CurrentUser.Username);
				frm.ShowDialog(this);		//Launch Options window
				frm.Dispose();	//Release all resources in use
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
			}
		}

		private void menuItemCostAccounting_Click(object sender, EventArgs e) {
			try {
				//Launch Cost Accounting window
				frmCostAccounting frm = new frmCostAccounting();
				frm.ShowDialog();
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
			}
		}

		/// <summary>
		/// This handler and the other reference-list handlers below follow one pattern: show the
		/// list modally over this window, dispose it, and on failure show the message and log it.
		/// </summary>
		private void menuItemToolsRefLabor_Click(object sender, EventArgs e) {
			try {
				//Launch Labor References window
				frmRefLaborList frm = new frmRefLaborList();
				frm.ShowDialog(this);
				frm.Dispose();
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
			}
		}

		private void menuItemToolsRefMaterial_Click(object sender, EventArgs e) {
			try {
				//Launch Material References window
				frmRefMaterialList frm = new frmRefMaterialList();
				frm.ShowDialog(this);
				frm.Dispose();
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
			}
		}

		private void menuItemToolsRefColor_Click(object sender, EventArgs e) {
			try {
				//Launch Car Color References window
				frmRefCarColorList frm = new frmRefCarColorList();
				frm.ShowDialog(this);
				frm.Dispose();
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
			}
		}

		private void menuItemToolsRefCity_Click(object sender, EventArgs e) {
			try {
				//Launch City List window
				frmRefCityList frm = new frmRefCityList();
				frm.ShowDialog(this);
				frm.Dispose();
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
			}
		}

		private void menuItemToolsRefState_Click(object sender, EventArgs e) {
			try {
				//Launch State Lis window
				frmRefStateList frm = new frmRefStateList();
				frm.ShowDialog(this);
				frm.Dispose();
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
			}
		}

		private void menuItemToolsRefZip_Click(object sender, EventArgs e) {
			try {
				//Launch Zip List window
				frmRefZipList frm = new frmRefZipList();
				frm.ShowDialog(this);
				frm.Dispose();
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
			}
		}

		private void menuItemToolsRefVendor_Click(object sender, EventArgs e) {
			try {
				//Launch Vendor List window
				frmRefVendorList frm = new frmRefVendorList();
				frm.ShowDialog(this);
				frm.Dispose();
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
			}
		}

		private void menuItemToolsRefCustomer_Click(object sender, EventArgs e) {
			try {
				//Launch Customer List window
				frmRefCustomerList frm = new frmRefCustomerList();
				frm.ShowDialog(this);
				frm.Dispose();
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
			}
		}

		private void menuItemFilmType_Click(object sender, EventArgs e) {
			try {
				//Launch Film Type List window
				frmRefFilmTypeList frm = new frmRefFilmTypeList();
				frm.ShowDialog(this);
				frm.Dispose();
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
			}
		}

		/// <summary>
		/// Startup order matters. The database is upgraded before login, and the login must succeed
		/// before anything uses Program.CurrentUser. Cancelling the login closes the main window,
		/// which ends the application. Once the user is known, options, the stored path, the
		/// last-user registry value, the customer, the window title and the project list are set
		/// up, then the wizard timer and the version-changes window.
		/// </summary>
		private void frmMain_Load(object sender, EventArgs e) {
			try {
				bool bContinue = true;

				UpgradeDB upgradeDB = new UpgradeDB();
				// Returns whether the version changed; if so, the version-changes window is shown
				// at the end of a successful load.
				bool versionChanged = upgradeDB.Upgrade();
				// Lets pending window messages run before the modal login dialog opens.
				Application.DoEvents();

				using (frmLogin frm = new frmLogin()) {
					DialogResult result = frm.ShowDialog(this);
					if (result == DialogResult.OK)
					{
                        // Runs only after a successful login, before any options or projects are
                        // read for that user.
                        DBManager.SwitchToUser();
					}
					else
					{
						bContinue = false;
					}
				}

				if (bContinue) {
					Program.ProgramOptions = new Options(Program.CurrentUser.Username);
					Program.ProgramOptions.LoadOptions();
					Program.ProgramOptions.LoadOptionsSettings();

					//Obtain LANDAVEL path from settingss file and store it in database
					string path = FDFolders.ObtainFDPath();
					// The stored path is updated only when a path is found. The value written is
					// the client database file name, not the path that was read.
					if (!string.IsNullOrEmpty(path)) {
						Program.ProgramOptions.LandavelPath = LANDAVELClientFolders.ClientDBFullFileName;
						Program.ProgramOptions.UpdateOptionsPath();
					}

					AccountingRegistry.SetValue("Accounting", "LastUser", Program.CurrentUser.Username);

					// The customer is loaded only when the client database file exists; otherwise
					// Program.Customer keeps its earlier value.
					if (File.Exists(LANDAVELClientFolders.ClientDBFullFileName)) {
						// load open customer
						ClientCustomerOLEController crlCustomer = new ClientCustomerOLEController();
						crlCustomer.LoadCustomer(ref Program.Customer);
					}

					string exeFile = Application.ExecutablePath;
					FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(exeFile);
					
					// Title format is code name, "Accounting", the product version in brackets,
					// then the user's display name.
					this.Text = string.Format("{0} Accounting [{1}]; {2}", Program.OEMInfo.CodeName, Application.ProductVersion, Program.CurrentUser.DisplayName);

					//Load application logo
					string iconFile = Path.Combine(Application.StartupPath, "accounting.ico");
					// Replaces the built-in icon only when accounting.ico sits next to the
					// executable.
					if (File.Exists(iconFile))
						this.Icon = new Icon(iconFile);

					// Makes the logged-in user's name available through the static UserName field.
					UserName = Program.CurrentUser.Username;

					//Load existing projects
					LoadProjectList();
					// The first display lists the newest Ids first. Later reloads keep whatever
					// sort the user has chosen.
					dataGridView1.Sort(dataGridView1.Columns[0], ListSortDirection.Descending);

					Material tmpMaterial = new Material();
					Options options = new Options(Program.CurrentUser.Username);
					options.LoadOptionsPath();

                    Program.reportingController = new ReportingOLEController(Program.PriceTableService);

					// Compares the username in upper case, so any casing of "aff" keeps the Tools
					// menu visible. Every other user has that menu hidden.
					if (Program.CurrentUser.Username.ToUpper() != "AFF")
					{
						menuItem8.Visible = false;
					}

					// The tick handler is attached here, after login, so the blinking starts only
					// once the main window is in use.
					timerForm.Tick += new EventHandler(timerForm_Tick);
					HandleWizardTimer();
					if (versionChanged)
						ExecuteVersionChangesWindow();
				}
				else {
					Close();
				}
			}
			catch (Exception ex) {
				// store exception information
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
				// Disposes a wait window left open by an earlier failure.
				if (_frm != null) {
					_frm.Dispose();
					_frm = null;
				}
			}
		}

		/// <summary>
		/// The timer runs while at least one wizard step is Pending, since FindIndex returns -1
		/// when none match. Otherwise the button is set unchecked and the timer stops. This runs
		/// again after the wizard closes.
		/// </summary>
		private void HandleWizardTimer() {
			List<WizardStep> steps = new WizardController().GetSteps();
			if (steps.FindIndex(w => w.Status == WizardStepStatus.Pending) >= 0){
				timerForm.Enabled = true;
			}
			else{
				AsyncFormHelper.SetToolStripButtonState(this, toolStripButtonWizard, false, Color.Black);
				timerForm.Enabled = false;
			}
		}

		/// <summary>
		/// Flips the wizard button's checked state on every 500 ms tick, so it blinks once per
		/// second.
		/// </summary>
		private void timerForm_Tick(object sender, EventArgs e) {
			AsyncFormHelper.SetToolStripButtonState(this, toolStripButtonWizard, !toolStripButtonWizard.Checked, Color.Black);
		}

		/// <summary>
		/// Get, sort and display data
		/// </summary>
		private void LoadProjectList() {
			// Reads every project again, then rebuilds the grid rows. The sort column and
			// direction are read before the rows are cleared, so the list keeps its order across
			// reloads. With no sorted column it sorts by column 0, and any order other than
			// Ascending becomes Descending.
			Project project = new Project();
			ProjectCollection = project.LoadProjects();

			int columnIndex       = dataGridView1.SortedColumn == null ? 0 : dataGridView1.SortedColumn.Index;
			ListSortDirection sortDirection = (dataGridView1.SortOrder == SortOrder.Ascending) ? ListSortDirection.Ascending : ListSortDirection.Descending;

			dataGridView1.Rows.Clear();

			foreach (Project proj in ProjectCollection) {
				// Id is added as a number, while Created and Total are added as formatted text
				// (short date and currency), so sorting on those columns compares text.
				dataGridView1.Rows.Add(proj.Id, proj.Created.ToShortDateString(), proj.StatusName,
										string.Format("{0:C}", proj.Total), proj.Description);
				// Each new row keeps its Project in Tag; Details and Delete read the project back
				// from there.
				dataGridView1.Rows[dataGridView1.Rows.Count-1].Tag = proj;
			}

			dataGridView1.Sort(dataGridView1.Columns[columnIndex], sortDirection);
			// Count is the number of grid rows, which matches the number of projects loaded.
			statusBarForm.Panels[0].Text = @"Count: " + dataGridView1.Rows.Count;
		}

		private void listViewProject_Click(object sender, EventArgs e) {
			try {
				Buttons();
			}
			catch (Exception ex) {
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void listViewProject_MouseMove(object sender, MouseEventArgs e) {
			try {
				Buttons();
			}
			catch (Exception ex) {
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void listViewProject_SelectedIndexChanged(object sender, EventArgs e) {
			try {
				Buttons();
			}
			catch (Exception ex) {
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Details and Delete are enabled only while a row is selected. The grid allows only one
		/// selected row at a time.
		/// </summary>
		private void Buttons() {
			if (dataGridView1.SelectedRows.Count <= 0) {
				toolStripButtonDelCuts.Enabled = false;
				buttonDetails.Enabled   = false; 
			}
			else {
				toolStripButtonDelCuts.Enabled = true;
				buttonDetails.Enabled   = true;
			}
		}

		private void listViewProject_Enter(object sender, EventArgs e) {
			try {
				Buttons();
			}
			catch (Exception ex) {
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Create new project
		/// </summary>
		private void buttonNew_Click(object sender, EventArgs e) {
			try {
				Project project = new Project();		// new Project
				frmProject frm = new frmProject(project);
				if (frm.ShowDialog() == DialogResult.Cancel)
					return;	// Cancel == close form

				project = frm.TheProject;
				_selectedIndex	= project.Id;

				LoadProjectList();
			}
			catch (Exception ex) {
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Edit selected project
		/// </summary>
		private void buttonDetails_Click(object sender, EventArgs e) {
			try {
				// Does nothing without a selection. Otherwise the project is reloaded from the
				// database first, so the editor works on current data rather than on the cached
				// list row.
				if (dataGridView1.SelectedRows.Count > 0) {
					Project project = dataGridView1.SelectedRows[0].Tag as Project;
					project.LoadProject();		//Get project data from db

					// Closed projects open only for a MasterUser; everyone else gets a warning and
					// no editor.
					if (project.Status == ProjectStatus.Closed && Program.CurrentUser.Role != UserRole.MasterUser) {
						MessageBox.Show("Project is slosed, only Administrator can modify it.", "Rejected",
										 MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else {
						frmProject frm = new frmProject(project);
						// Cancel returns before the reload, so the grid keeps its current rows.
						if (frm.ShowDialog() == DialogResult.Cancel) return;
						_selectedIndex	= project.Id;

						LoadProjectList();
					}
				}
			}
			catch (Exception ex) {
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
				if (_frm != null) {
					_frm.Dispose();
					_frm = null;
				}
			}
		}

		/// <summary>
		/// Delete selected project
		/// </summary>
		private void toolStripButtonDelCuts_Click(object sender, EventArgs e) {
			try {
				if (dataGridView1.SelectedRows.Count > 0) {
					Project project = dataGridView1.SelectedRows[0].Tag as Project;

					if (project.Status != ProjectStatus.New) {
						MessageBox.Show("You may delete 'New' Projects only.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					DialogResult result = MessageBox.Show("You are about to delete the project. Continue?", "Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (result == DialogResult.Yes) {
						project.DeleteProject();
						LoadProjectList();
					}
				}
			}
			catch (Exception ex) {
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
				if (_frm != null) {
					_frm.Dispose();
					_frm = null;
				}
			}
		}

		private void listViewProject_DoubleClick(object sender, EventArgs e) {
			//Edit selected project
			buttonDetails_Click(sender, e);
		}

		private void ExecuteVersionChangesWindow()
		{
			using (frmVersionChanges frm = new frmVersionChanges())
			{
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Delete and Space call the handlers with null sender and arguments; neither handler reads
		/// them.
		/// </summary>
		private void listViewProject_KeyDown(object sender, KeyEventArgs e) {
			switch (e.KeyCode) {
				case Keys.Delete:
					toolStripButtonDelCuts_Click(null, null);
					break;
				case Keys.Space:
					buttonDetails_Click(null, null);
					break;
			}
		}
		#endregion WindowUI Actions

		/// <summary>
		/// Shows a wait window centered on this form while the list reloads, then closes and
		/// disposes it. If the reload throws, the finally block still disposes it so the next
		/// refresh starts clean.
		/// </summary>
		private void buttonRefresh_Click(object sender, EventArgs e) {
			try {
				if (_frm == null) {
					_frm = new frmWait();
					_frm.ShowCenter(this);
				}

				LoadProjectList();

				if (_frm != null) {
					_frm.Close();
					_frm.Dispose();
					_frm = null;
				}
			}
			catch (Exception ex) {
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
				if (_frm != null) {
					_frm.Dispose();
					_frm = null;
				}
			}
		}

		/// <summary>
		/// Used by the F5 menu item and the toolbar Refresh button. Unlike the refresh handler
		/// above, it shows no wait window.
		/// </summary>
		private void RefreshProjectList() {
			try {
				LoadProjectList();
			}
			catch (Exception ex) {
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void menuItemRefreshPL_Click(object sender, EventArgs e) {
			// Refresh priject list
			RefreshProjectList();
		}

		private void frmMain_Layout(object sender, LayoutEventArgs e) {
			
		}

		private void menuItemAutoLaunchSettings_Click(object sender, EventArgs e) {
			frmAutoLaunchSettings frm = new frmAutoLaunchSettings();
			frm.ShowDialog();
		}

		/// <summary>
		/// Normally loads the stored login data, hashes the customer CD key with Crypt.MD5 and
		/// passes it as the cdk query value of the portal login address. When m_bIsNotSynchronizer
		/// is true, it opens the portal home address instead.
		/// </summary>
		private void menuItem_url_Click(object sender, EventArgs e) 
		{
			string url = "";
			try {
				if (!m_bIsNotSynchronizer) {
					Options options = new Options(Program.CurrentUser.Username);
					options.LoadUserNameAndPassowrdFromLANDAVEL();
					
					string cdKey = options.CustomerCDKey;
					string cdKeyHash = Crypt.MD5(cdKey);
                    url = "http://portal.example/tabid/37/ctl/Login/Default.aspx?cdk=" + cdKeyHash;
				}
				else {
					url = "http://portal.example/";
				}
				
				OpenURL(url);
			}
			catch(Exception ex){
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reads the default value of the htmlfile open command under HKEY_CLASSES_ROOT and returns
		/// the text between its first pair of double quotes. Example: "app.exe" "%1" gives app.exe.
		/// A missing key, or a value without quotes, throws.
		/// </summary>
		private static string GetDefaultBrowserPath()
		{
			string key = @"htmlfile\shell\open\command";
			RegistryKey registrKey = Registry.ClassesRoot.OpenSubKey(key, false);

			return ((string)registrKey.GetValue(null, null)).Split('"')[1];
		}

		/// <summary>
		/// Open URL in Web browser
		/// </summary>
		/// <param name="sUrl">URL</param>
		public static void OpenURL(string sUrl)
		{
			Process p = new Process();
			p.StartInfo.FileName = RunTimeController.GetSystemDefaultBrowser();
			p.StartInfo.Arguments = sUrl;
			p.Start();
		}

		/// <summary>
		/// Hashes the UTF-8 bytes of the string with MD5 and writes each of the 16 hash bytes as
		/// two lowercase hex digits, giving 32 characters; a byte of 10 becomes "0a".
		/// </summary>
		public static string GetMD5String(string originalString) {

            MD5CryptoServiceProvider md5CryptoServiceProvider = new MD5CryptoServiceProvider();
            byte[] resultByteArray = System.Text.Encoding.UTF8.GetBytes(originalString);

            resultByteArray = md5CryptoServiceProvider.ComputeHash(resultByteArray);
 
            StringBuilder stringBuilder = new StringBuilder();
            foreach (byte w in resultByteArray)
                stringBuilder.Append(w.ToString("x2").ToLower());
 
            return stringBuilder.ToString();
		}

		private void toolStripButtonQS_Click(object sender, EventArgs e) {
			frmQS frm = new frmQS();
			DialogResult res = frm.ShowDialog(this);
			frm.Dispose();
		}

		private void toolStripButtonRefresh_Click(object sender, EventArgs e) {
			RefreshProjectList();
		}

		private void toolStripButtonOldReports_Click(object sender, EventArgs e) {
			frmQR frm = new frmQR();
			frm.ShowDialog();
		}

		/// <summary>
		/// Loads the user's stored paths before the cuts linker opens. The linker gets no project
		/// context; all three arguments are null.
		/// </summary>
		private void menuItem6_Click(object sender, EventArgs e) {
			FormCutsLinker frm = null;
			Options options = new Options(Program.CurrentUser.Username);
			options.LoadOptionsPath();
			
			frm = new FormCutsLinker(null, null, null);

			frm.ShowDialog();
		}
		
		/// <summary>
		/// Starts the report tool executable from the install folder. Errors from this handler are
		/// logged under the Nuke application name, not Accounting.
		/// </summary>
		private void menuItem7_Click(object sender, EventArgs e){
			try {
				// obtain exe  path of the report tool
				string applicationFilename = Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, 
				                                    LANDAVELClientFolders.THIRDRDPARTY_REPORTTOOL_EXE_FILENAME);
				
				Process.Start(new ProcessStartInfo(applicationFilename));
			}
			catch(Exception ex){
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				ExcHandler.ProcessException(ex, LANDAVELApplications.Nuke.ToString());
			}
		}

		private void menuItem11_Click(object sender, EventArgs e) {
			try {
				FormGlobalSettings form = new FormGlobalSettings();
				form.ShowDialog();
			}
			catch(Exception ex){
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Deletes the saved GlobalLogin value under the current user's registry key, then closes
		/// the window.
		/// </summary>
		private void toolStripButtonLogout_Click(object sender, EventArgs e) {
			// delete entry from registry with library helper
			RegistryHelper.DeleteValue(Microsoft.Win32.Registry.CurrentUser, 
			                           @"Software\LANDAVELSoftware\TalneVan\SavedControls", 
			                           "GlobalLogin");
			Close();
		}

		/// <summary>
		/// Limited users sync with their own credentials; every other role uses the open customer's
		/// username and password.
		/// </summary>
		private void menuItem12_Click(object sender, EventArgs e) {
			try
			{
				FormInventorySync form = null;
				if (Program.CurrentUser.Role == UserRole.LimitedUser) {
					form = new FormInventorySync(Program.CurrentUser.Username, Program.CurrentUser.Password);
				}
				else
				{
					form = new FormInventorySync(Program.Customer.Username, Program.Customer.Password);
				}
				form.ShowDialog();
			}
			catch(Exception ex)
			{
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// For a limited user the database user is switched back when the window closes. If that
		/// throws, the error is logged and shown and the close is cancelled, so the window stays
		/// open.
		/// </summary>
		void frmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				if (Program.CurrentUser.Role == UserRole.LimitedUser)
				{
					DBManager.SwitchToUser();
				}
			}
			catch(Exception ex)
			{
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
			}	
		}
		
		/// <summary>
		/// Set during Load to the logged-in username; it is static, so it can be read without a
		/// reference to the form.
		/// </summary>
		public static string UserName = "";

		/// <summary>
		/// A right-click on a data row moves the single selection to that row, so the context menu
		/// acts on the row under the pointer. Header clicks arrive with row index -1 and are
		/// ignored.
		/// </summary>
		void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0)
				return;

			if(e.Button == MouseButtons.Right){
				if(dataGridView1.SelectedRows.Count == 1){
					if(dataGridView1.SelectedRows[0].Index >= 0)
						dataGridView1.Rows[dataGridView1.SelectedRows[0].Index].Selected = false;
					if(e.RowIndex >= 0)
						dataGridView1.Rows[e.RowIndex].Selected = true;
				}
			}
		}
		
		void dataGridView1_DoubleClick(object sender, EventArgs e)
		{
			//Edit selected project
			buttonDetails_Click(sender, e);
		}

		/// <summary>
		/// Refreshes the Details and Delete button states after every click in the grid.
		/// </summary>
		void dataGridView1_Click(object sender, EventArgs e)
		{
			Buttons();
		}
		
		/// <summary>
		/// Checks the wizard steps again after the wizard closes, so the button stops blinking once
		/// no step is pending.
		/// </summary>
		void toolStripButtonWizard_Click(object sender, EventArgs e)
		{
			try{
				FormWizard formWizard = new FormWizard();
				formWizard.ShowDialog();
				HandleWizardTimer();
			} catch (Exception ex) {
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		void menuItem4_Click(object sender, EventArgs e)
		{
			try {
				FormUsers formUsers = new FormUsers();
				formUsers.ShowDialog();
			} catch (Exception ex) {
				ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
}

}
