/*
 * This dialog collects a user-chosen material set and a list of cars with their cut sets, and
 * shows what each car costs in that material. Each row in either list view keeps its backing
 * Material or CostItem in Tag, and the delete and report actions read the objects back from there.
 * Choosing new materials or toggling "Double sides" resets the cut counts, recomputes every
 * CostItem against the current material collection and rebuilds the car list. Save writes the
 * materials, then an empty line, then the cost items to one CSV file. Load reads the two sections
 * back in that same order.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.IO;

using Accounting.ClassLibrary;

namespace Accounting
{
	public class frmCostAccounting : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set up in the constructor and attached to their list views; the column-click handlers
		/// change SortColumn and Order on them before calling Sort.
		/// </summary>
		private ListViewColumnSorterMaterial lvwColumnSorterMaterial;
		private ListViewColumnSorterCuts lvwColumnSorterCuts;
		private System.Windows.Forms.Button buttonAddCar;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.ColumnHeader columnHeaderCar;
		private System.Windows.Forms.ColumnHeader columnHeaderFside1;
		private System.Windows.Forms.ColumnHeader columnHeaderFside2;
		private System.Windows.Forms.ColumnHeader columnHeaderRside1;
		private System.Windows.Forms.ColumnHeader columnHeaderRside2;
		private System.Windows.Forms.ColumnHeader columnHeaderFsqft;
		private System.Windows.Forms.ColumnHeader columnHeaderRsqft;
		private System.Windows.Forms.ColumnHeader columnHeaderSQFTprice;
		private System.Windows.Forms.ColumnHeader columnHeaderTotalCost;
		private System.Windows.Forms.ListView listViewCuts;
		private System.Windows.Forms.Button buttonMaterial;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.ColumnHeader columnHeaderMake;
		private System.Windows.Forms.ColumnHeader columnHeaderTitle;
		private System.Windows.Forms.ListView listViewMaterial;
		private System.Windows.Forms.ColumnHeader columnHeaderFactoryPart;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderLength;
		private System.Windows.Forms.ColumnHeader columnHeaderWidth;
		private System.Windows.Forms.ColumnHeader columnHeaderPriceRoll;
		private System.Windows.Forms.ColumnHeader columnHeaderPriceFoot;
		private System.Windows.Forms.ColumnHeader columnHeaderBwidth;
		private System.Windows.Forms.ColumnHeader columnHeaderBlength;
		private System.Windows.Forms.Button buttonPreview;
		private System.Windows.Forms.CheckBox checkBoxDouble;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonLoad;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Built for the current user's name; its settings are read in frmCostAccounting_Load.
		/// </summary>
		Options _options = new Options(Program.CurrentUser.Username);
		/// <summary>
		/// Every number and currency string in both lists is formatted with this current-culture
		/// format, so the sorters' parsing with the current culture reads the same text back.
		/// </summary>
		NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;


		/// <summary>
		/// Replaced whenever new materials are picked or a file is loaded, and handed to every
		/// CostItem so it can compute its cost.
		/// </summary>
		private MaterialCollection CurrentMaterialCollection = new MaterialCollection();
		/// <summary>
		/// Kept in step with the rows of listViewCuts: AddCostItem, FillCarList and
		/// buttonDelete_Click each update both.
		/// </summary>
		private CostItemCollection CurrentCostItemCollection = new CostItemCollection();

		public frmCostAccounting()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// create different sorters during the initializing
			this.lvwColumnSorterMaterial = new ListViewColumnSorterMaterial();
			this.listViewMaterial.ListViewItemSorter = this.lvwColumnSorterMaterial;
			
			this.lvwColumnSorterCuts = new ListViewColumnSorterCuts();
			this.listViewCuts.ListViewItemSorter = this.lvwColumnSorterCuts;
		}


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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCostAccounting));
			this.listViewCuts = new System.Windows.Forms.ListView();
			this.columnHeaderCar = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderMake = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTitle = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFside1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFside2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderRside1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderRside2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderBwidth = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderBlength = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFsqft = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderRsqft = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSQFTprice = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTotalCost = new System.Windows.Forms.ColumnHeader();
			this.buttonAddCar = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonMaterial = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.listViewMaterial = new System.Windows.Forms.ListView();
			this.columnHeaderFactoryPart = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLength = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderWidth = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPriceRoll = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPriceFoot = new System.Windows.Forms.ColumnHeader();
			this.buttonPreview = new System.Windows.Forms.Button();
			this.checkBoxDouble = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonLoad = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listViewCuts
			// 
			this.listViewCuts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCar,
            this.columnHeaderMake,
            this.columnHeaderTitle,
            this.columnHeaderFside1,
            this.columnHeaderFside2,
            this.columnHeaderRside1,
            this.columnHeaderRside2,
            this.columnHeaderBwidth,
            this.columnHeaderBlength,
            this.columnHeaderFsqft,
            this.columnHeaderRsqft,
            this.columnHeaderSQFTprice,
            this.columnHeaderTotalCost});
			this.listViewCuts.FullRowSelect = true;
			this.listViewCuts.GridLines = true;
			this.listViewCuts.Location = new System.Drawing.Point(8, 144);
			this.listViewCuts.Name = "listViewCuts";
			this.listViewCuts.Size = new System.Drawing.Size(776, 176);
			this.listViewCuts.TabIndex = 0;
			this.listViewCuts.UseCompatibleStateImageBehavior = false;
			this.listViewCuts.View = System.Windows.Forms.View.Details;
			this.listViewCuts.SelectedIndexChanged += new System.EventHandler(this.listViewCuts_SelectedIndexChanged);
			this.listViewCuts.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewCuts_ColumnClick);
			// 
			// columnHeaderCar
			// 
			this.columnHeaderCar.Text = "Car Name";
			// 
			// columnHeaderMake
			// 
			this.columnHeaderMake.Text = "Make";
			// 
			// columnHeaderTitle
			// 
			this.columnHeaderTitle.Text = "Title";
			// 
			// columnHeaderFside1
			// 
			this.columnHeaderFside1.Text = "F width (in)";
			// 
			// columnHeaderFside2
			// 
			this.columnHeaderFside2.Text = "F length (ft)";
			// 
			// columnHeaderRside1
			// 
			this.columnHeaderRside1.Text = "R width (in)";
			// 
			// columnHeaderRside2
			// 
			this.columnHeaderRside2.Text = "R length (ft)";
			// 
			// columnHeaderBwidth
			// 
			this.columnHeaderBwidth.Text = "B width (in)";
			// 
			// columnHeaderBlength
			// 
			this.columnHeaderBlength.Text = "B length (ft)";
			// 
			// columnHeaderFsqft
			// 
			this.columnHeaderFsqft.Text = "F SQFT";
			// 
			// columnHeaderRsqft
			// 
			this.columnHeaderRsqft.Text = "R SQFT";
			// 
			// columnHeaderSQFTprice
			// 
			this.columnHeaderSQFTprice.Text = "SQFT price";
			// 
			// columnHeaderTotalCost
			// 
			this.columnHeaderTotalCost.Text = "Total Cost";
			// 
			// buttonAddCar
			// 
			this.buttonAddCar.Location = new System.Drawing.Point(8, 328);
			this.buttonAddCar.Name = "buttonAddCar";
			this.buttonAddCar.Size = new System.Drawing.Size(75, 23);
			this.buttonAddCar.TabIndex = 1;
			this.buttonAddCar.Text = "Add Car";
			this.buttonAddCar.Click += new System.EventHandler(this.buttonAddCar_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(303, 328);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "Close";
			// 
			// buttonMaterial
			// 
			this.buttonMaterial.Location = new System.Drawing.Point(8, 8);
			this.buttonMaterial.Name = "buttonMaterial";
			this.buttonMaterial.Size = new System.Drawing.Size(216, 24);
			this.buttonMaterial.TabIndex = 6;
			this.buttonMaterial.Text = "Change Material Collection";
			this.buttonMaterial.Click += new System.EventHandler(this.buttonMaterial_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Enabled = false;
			this.buttonDelete.Location = new System.Drawing.Point(104, 328);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(176, 24);
			this.buttonDelete.TabIndex = 7;
			this.buttonDelete.Text = "Delete Selected Item";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// listViewMaterial
			// 
			this.listViewMaterial.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFactoryPart,
            this.columnHeaderName,
            this.columnHeaderLength,
            this.columnHeaderWidth,
            this.columnHeaderPriceRoll,
            this.columnHeaderPriceFoot});
			this.listViewMaterial.FullRowSelect = true;
			this.listViewMaterial.GridLines = true;
			this.listViewMaterial.Location = new System.Drawing.Point(232, 8);
			this.listViewMaterial.MultiSelect = false;
			this.listViewMaterial.Name = "listViewMaterial";
			this.listViewMaterial.Size = new System.Drawing.Size(552, 120);
			this.listViewMaterial.TabIndex = 8;
			this.listViewMaterial.UseCompatibleStateImageBehavior = false;
			this.listViewMaterial.View = System.Windows.Forms.View.Details;
			this.listViewMaterial.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewMaterial_ColumnClick);
			// 
			// columnHeaderFactoryPart
			// 
			this.columnHeaderFactoryPart.Text = "Factory #";
			this.columnHeaderFactoryPart.Width = 101;
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 119;
			// 
			// columnHeaderLength
			// 
			this.columnHeaderLength.Text = "Length (ft)";
			this.columnHeaderLength.Width = 76;
			// 
			// columnHeaderWidth
			// 
			this.columnHeaderWidth.Text = "Width (in)";
			this.columnHeaderWidth.Width = 70;
			// 
			// columnHeaderPriceRoll
			// 
			this.columnHeaderPriceRoll.Text = "Price Roll";
			this.columnHeaderPriceRoll.Width = 73;
			// 
			// columnHeaderPriceFoot
			// 
			this.columnHeaderPriceFoot.Text = "Price Foot";
			// 
			// buttonPreview
			// 
			this.buttonPreview.Image = ((System.Drawing.Image)(resources.GetObject("buttonPreview.Image")));
			this.buttonPreview.Location = new System.Drawing.Point(8, 96);
			this.buttonPreview.Name = "buttonPreview";
			this.buttonPreview.Size = new System.Drawing.Size(48, 40);
			this.buttonPreview.TabIndex = 9;
			this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
			// 
			// checkBoxDouble
			// 
			this.checkBoxDouble.Checked = true;
			this.checkBoxDouble.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDouble.Location = new System.Drawing.Point(16, 16);
			this.checkBoxDouble.Name = "checkBoxDouble";
			this.checkBoxDouble.Size = new System.Drawing.Size(104, 24);
			this.checkBoxDouble.TabIndex = 0;
			this.checkBoxDouble.Text = "Double sides";
			this.checkBoxDouble.CheckedChanged += new System.EventHandler(this.checkBoxDouble_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBoxDouble);
			this.groupBox1.Location = new System.Drawing.Point(64, 88);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(160, 48);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Calculation options";
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(648, 328);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(136, 24);
			this.buttonSave.TabIndex = 11;
			this.buttonSave.Text = "Save results in a file";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonLoad
			// 
			this.buttonLoad.Location = new System.Drawing.Point(512, 328);
			this.buttonLoad.Name = "buttonLoad";
			this.buttonLoad.Size = new System.Drawing.Size(128, 24);
			this.buttonLoad.TabIndex = 12;
			this.buttonLoad.Text = "Load from File";
			this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
			// 
			// frmCostAccounting
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(794, 368);
			this.Controls.Add(this.buttonLoad);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonPreview);
			this.Controls.Add(this.listViewMaterial);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonMaterial);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonAddCar);
			this.Controls.Add(this.listViewCuts);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCostAccounting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Cost Accounting";
			this.Load += new System.EventHandler(this.frmCostAccounting_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonAddCar_Click(object sender, System.EventArgs e)
		{
			try 
			{
				#region select T, S, K sets of cuts
				frmCarCutsList frm = new frmCarCutsList();

				if(frm.ShowDialog() == DialogResult.OK)
				{
					int Cut1Count, Cut2Count;
					if(checkBoxDouble.Checked)
					{
						Cut1Count = 2; Cut2Count = 2;
					}
					else
					{
						Cut1Count = 1; Cut2Count = 1;
					}
					// The counts follow the checkbox: checked gives 2 and 2, unchecked gives 1 and
					// 1, so a new car matches the items already in the list.
					CostItem CostItem = new CostItem(frm.Car, frm.Make, frm.Title, frm.CarCutsCollection, CurrentMaterialCollection, Cut1Count, Cut2Count);
					// The item goes into the collection and into the list, so a later rebuild,
					// delete or save sees it in both.
					CurrentCostItemCollection.Add(CostItem);
					AddCostItem(CostItem);
				}
				#endregion 
			}
			catch(Exception ex)
			{
				ErrorShow(ex.Message);
			}
		}

		/// <summary>
		/// Rebuilds the car list from the collection after a recompute or a load, so the rows show
		/// the updated CostItem values.
		/// </summary>
		private void FillCarList()
		{
			listViewCuts.Items.Clear();

			foreach(CostItem CostItem in CurrentCostItemCollection)
			{
				AddCostItem(CostItem);
			}
		}

		/// <summary>
		/// The subitem order must match the headers of listViewCuts and the indexes in
		/// ListViewColumnSorterCuts: 0-2 text, 3-8 dimensions, 9-10 square feet, 11-12 currency.
		/// BSQFT is not shown in the list, but ShowReport copies it into the report.
		/// </summary>
		private void AddCostItem(CostItem costitem)
		{
			ListViewItem lvi = new ListViewItem(costitem.CarName);

			lvi.SubItems.Add(costitem.Make);
			lvi.SubItems.Add(costitem.Title);

			lvi.SubItems.Add(costitem.FsideWidth.ToString(nfi));
			lvi.SubItems.Add(costitem.FsideLength.ToString(nfi));
			lvi.SubItems.Add(costitem.RsideWidth.ToString(nfi));
			lvi.SubItems.Add(costitem.RsideLength.ToString(nfi));
			lvi.SubItems.Add(costitem.BsideWidth.ToString(nfi));
			lvi.SubItems.Add(costitem.BsideLength.ToString(nfi));
			
			lvi.SubItems.Add(costitem.FSQFT.ToString(nfi));
			lvi.SubItems.Add(costitem.RSQFT.ToString(nfi));
			// The "C" format adds the currency symbol, which is why the sorter parses columns 11
			// and 12 with AllowCurrencySymbol.
			lvi.SubItems.Add(costitem.SQFTprice.ToString("C", nfi));
			
			lvi.SubItems.Add(costitem.TotalCost.ToString("C", nfi));
			
			// The Tag holds the CostItem itself, so delete and preview use the object and not the
			// formatted text.
			lvi.Tag = costitem;
			
			listViewCuts.Items.Add(lvi);
		}
		
		private void frmCostAccounting_Load(object sender, System.EventArgs e)
		{
			try 
			{
				// An error while loading options is shown in a message box, and the form still
				// opens.
				_options.LoadOptionsSettings();
			}
			catch(Exception ex)
			{
				ErrorShow(ex.Message);
			}
		}

		private void buttonMaterial_Click(object sender, System.EventArgs e)
		{
			try 
			{
				#region select materials
				frmRefMaterialListMS frm = new frmRefMaterialListMS();

				if(frm.ShowDialog() == DialogResult.OK)
				{
					CurrentMaterialCollection = frm.CheckedMaterialColl;
					buttonAddCar.Enabled = true;

					// A zero-priced entry is appended after the chosen materials.
					// FillMaterialTable hides it because its PriceRoll is 0, so it never appears
					// in the material list or in the report.
					Material NullMaterial = new Material();
					NullMaterial.Width = 0;
					NullMaterial.Length = 0;
					NullMaterial.Name = "Null material";   // for missing materials when use automatic selection method
					NullMaterial.PriceFoot = 0;
					NullMaterial.PriceRoll = 0;
					CurrentMaterialCollection.Add(NullMaterial);

					// Recompute the cars first, then redraw the material table for the new
					// collection.
					ApplyNewMaterialCollection();
					FillMaterialTable();
				}

				#endregion

			}
			catch(Exception ex)
			{
				ErrorShow(ex.Message);
			}
		}

		/// <summary>
		/// For each item, resets Cut1Count and Cut2Count from the checkbox, recomputes the item
		/// against CurrentMaterialCollection, and then redraws all rows. Both the material change
		/// and the checkbox toggle call this.
		/// </summary>
		private void ApplyNewMaterialCollection()
		{

			foreach(CostItem CostItem in CurrentCostItemCollection)
			{
				if(checkBoxDouble.Checked)
				{
					CostItem.Cut1Count = 2;
					CostItem.Cut2Count = 2;
				}
				else
				{
					CostItem.Cut1Count = 1;
					CostItem.Cut2Count = 1;
				}

				CostItem.ApplyNewMaterialCollection(CurrentMaterialCollection);
			}

			FillCarList();
		}


		private void ErrorShow(string err)
		{
			MessageBox.Show(err, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Each selected row is removed from the view, and the CostItem in its Tag is
				// removed from the collection, so a later refill does not bring the row back.
				foreach(ListViewItem lvi in listViewCuts.SelectedItems)
				{
					lvi.Remove();
					CurrentCostItemCollection.Delete((CostItem)lvi.Tag);
				}
			}
			catch(Exception ex)
			{
				ErrorShow(ex.Message);
			}

		}

		private void FillMaterialTable()
		{
			listViewMaterial.Items.Clear();

			foreach(Material Material in CurrentMaterialCollection)
			{
				// Any material whose PriceRoll is 0 is left out, not only the appended entry, and
				// so ShowReport never sees it.
				if(Material.PriceRoll == 0)
				{
					// hide this material, it's a stub
				}
				else
				{
					ListViewItem lvi = new ListViewItem(Material.FactoryPart);

					lvi.SubItems.Add(Material.Name);
					lvi.SubItems.Add(Material.Length.ToString(nfi));
					lvi.SubItems.Add(Material.Width.ToString(nfi));
					lvi.SubItems.Add(Material.PriceRoll.ToString("C", nfi));
					lvi.SubItems.Add(Material.PriceFoot.ToString("C", nfi));

					lvi.Tag = Material;
					listViewMaterial.Items.Add(lvi);
				}
			}
		}

		private void buttonPreview_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Only ApplicationException is reported here; other exception types pass out of
				// the handler.
				ShowReport();
			}
			catch(ApplicationException ex)
			{
				ErrorShow(ex.Message);
			}
			
		}

		/// <summary>
		/// The report is built from the list rows and not from the collections. Its rows therefore
		/// follow the current sort order and leave out the hidden zero-priced materials.
		/// </summary>
		private void ShowReport()
		{

			Datasets.DatasetCostAccounting dsReport = new Datasets.DatasetCostAccounting();

			foreach(ListViewItem lviCut in  listViewCuts.Items)
			{
				CostItem CostItem = (CostItem)lviCut.Tag;

				Datasets.DatasetCostAccounting.CostAccountingRow Row = dsReport.CostAccounting.NewCostAccountingRow();
				Row.CarName = CostItem.CarName;
				Row.Make = CostItem.Make;
				Row.Title = CostItem.Title;
				Row.Flength = CostItem.FsideLength;
				Row.Fwidth = CostItem.FsideWidth;
				Row.Rlength = CostItem.RsideLength;
				Row.Rwidth = CostItem.RsideWidth;
				Row.Blength = CostItem.BsideLength;
				Row.Bwidth = CostItem.BsideWidth;
				Row.Fsqft = CostItem.FSQFT;
				Row.Bsqft = CostItem.BSQFT;
				Row.Rsqft = CostItem.RSQFT;
				Row.SQFTprice = CostItem.SQFTprice;
				Row.TotalCost = CostItem.TotalCost;
				
				dsReport.CostAccounting.Rows.Add(Row);
			}

			foreach(ListViewItem lviMaterial in  listViewMaterial.Items)
			{
				Material Material = (Material)lviMaterial.Tag;

				Datasets.DatasetCostAccounting.MaterialRow Row = dsReport.Material.NewMaterialRow();
				Row.Name = Material.Name;
				Row.Length = Material.Length;
				Row.Width = Material.Width;
				// The prices are converted to decimal for the report row.
				Row.PriceFoot = Convert.ToDecimal(Material.PriceFoot);
				Row.PriceRoll = Convert.ToDecimal(Material.PriceRoll);
				
				dsReport.Material.Rows.Add(Row);
			}

			frmReportCostAccounting2 frmrpt = new frmReportCostAccounting2(dsReport);
			frmrpt.ShowDialog();

		}

		/// <summary>
		/// Toggling the checkbox resets the cut counts of every existing item, not only of new
		/// ones, and recomputes them all.
		/// </summary>
		private void checkBoxDouble_CheckedChanged(object sender, System.EventArgs e)
		{
			ApplyNewMaterialCollection();
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog fDialog = new SaveFileDialog();
			try 
			{
				fDialog.Filter = "Cost Accounting Calculations (*.csv)|*.csv";
				if(fDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					Save(fDialog.FileName);
				}
			}
			catch(Exception ex)
			{
				ErrorShow(ex.Message);
			}
		}

		/// <summary>
		/// The file layout is the material section, an empty line, then the cost-item section;
		/// LoadFromFile reads the sections in this order.
		/// </summary>
		private void Save(string FileName)
		{
			StreamWriter writer = new StreamWriter(FileName, false);
			string str = "";
			
			CurrentMaterialCollection.SaveIntoCsvFile(writer);
			writer.WriteLine(str);
			CurrentCostItemCollection.SaveIntoCSV(writer);
			writer.Close();

		}


		/// <summary>
		/// Reads materials and then cost items from the same reader, so the stream position after
		/// the first section is where the second begins. Unlike buttonMaterial_Click, no
		/// zero-priced material is appended here.
		/// </summary>
		private void LoadFromFile(string FileName)
		{
			using(StreamReader sr = new StreamReader(FileName))
			{
				#region load file
				CurrentMaterialCollection.LoadFromCsvFile(sr);
				FillMaterialTable();
				CurrentCostItemCollection.LoadFromCSV(sr);
				if(CurrentCostItemCollection.Count > 0)
				{
					// The first item decides the checkbox: a Cut1Count of 2 checks it, and any
					// other value clears it. CheckedChanged fires only when the value changes, and
					// it then recomputes every loaded item with the loaded materials.
					CostItem costitem = CurrentCostItemCollection[0];
					if(costitem.Cut1Count == 2)
						checkBoxDouble.Checked = true;
					else
						checkBoxDouble.Checked = false;
				}
				FillCarList();

				#endregion
			}
		}
		private void buttonLoad_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog fDialog = new OpenFileDialog();
			try 
			{
				fDialog.Filter = "Cost Accounting Calculations(*.csv)|*.csv";
				if(fDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					LoadFromFile(fDialog.FileName);
				}
			}
			catch 
			{
				// Every failure, including one from the dialog itself, gives this same message,
				// and the original exception text is not shown.
				ErrorShow("Error importing file! Verify that you loads right file");
			}
		}

		/// <summary>
		/// Delete is enabled only while at least one car row is selected.
		/// </summary>
		private void listViewCuts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listViewCuts.SelectedItems.Count > 0)
			{
				buttonDelete.Enabled = true;
			}
			else
			{
				buttonDelete.Enabled = false;
			}
		}



		// This class is an implementation of the 'IComparer' interface.
		private class ListViewColumnSorterMaterial: ListViewColumnSorterBase
		{

			// Compare the two items if needed
			public override int GetCompareResult(int compareResult, ListViewItem listviewX, ListViewItem listviewY)
			{

				// Columns 0-1 compare as text and 2-3 as integers. The remaining columns hold
				// currency text, for example "$12.50" in a US culture, which is parsed to 12.50
				// and compared as a decimal.
				switch(ColumnToSort)
				{
					case 0:
					case 1:
						compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
						break;
					case 2:
					case 3:
						compareResult = ObjectCompare.Compare(Convert.ToInt32(listviewX.SubItems[ColumnToSort].Text), Convert.ToInt32(listviewY.SubItems[ColumnToSort].Text));
						break;
					default:
						compareResult = ObjectCompare.Compare(decimal.Parse(listviewX.SubItems[ColumnToSort].Text, System.Globalization.NumberStyles.AllowCurrencySymbol|System.Globalization.NumberStyles.AllowThousands|System.Globalization.NumberStyles.AllowDecimalPoint), decimal.Parse(listviewY.SubItems[ColumnToSort].Text, System.Globalization.NumberStyles.AllowCurrencySymbol|System.Globalization.NumberStyles.AllowThousands|System.Globalization.NumberStyles.AllowDecimalPoint));
						break;
				}


				return compareResult;

			}

		}



		// This class is an implementation of the 'IComparer' interface.
		private class ListViewColumnSorterCuts: ListViewColumnSorterBase
		{

			// Compare the two items if needed
			public override int GetCompareResult(int compareResult, ListViewItem listviewX, ListViewItem listviewY)
			{

				// Columns 0-2 compare as text; 3, 5 and 7 as integers; 11-12 as currency decimals.
				// The rest (4, 6, 8, 9, 10) are parsed as doubles in the current culture.
				switch(ColumnToSort)
				{
					case 0:
					case 1:
					case 2:
						compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
						break;
					case 3:
					case 5:
					case 7:
						compareResult = ObjectCompare.Compare(Convert.ToInt32(listviewX.SubItems[ColumnToSort].Text), Convert.ToInt32(listviewY.SubItems[ColumnToSort].Text));
						break;
					case 11:
					case 12:
						compareResult = ObjectCompare.Compare(decimal.Parse(listviewX.SubItems[ColumnToSort].Text, System.Globalization.NumberStyles.AllowCurrencySymbol|System.Globalization.NumberStyles.AllowThousands|System.Globalization.NumberStyles.AllowDecimalPoint), decimal.Parse(listviewY.SubItems[ColumnToSort].Text, System.Globalization.NumberStyles.AllowCurrencySymbol|System.Globalization.NumberStyles.AllowThousands|System.Globalization.NumberStyles.AllowDecimalPoint));
						break;
					default:
						compareResult = ObjectCompare.Compare(double.Parse(listviewX.SubItems[ColumnToSort].Text), double.Parse(listviewY.SubItems[ColumnToSort].Text));
						break;
				}


				return compareResult;

			}

		}



		#region Events handling the sorting of Listview columns
		/// <summary>
		/// Clicking the current sort column flips its direction; clicking another column sorts it
		/// ascending. Sort then reorders the rows through lvwColumnSorterMaterial.
		/// </summary>
		private void listViewMaterial_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if(e.Column == lvwColumnSorterMaterial.SortColumn)
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorterMaterial.Order == SortOrder.Ascending)
					lvwColumnSorterMaterial.Order = SortOrder.Descending; 
				else
					lvwColumnSorterMaterial.Order = SortOrder.Ascending; 
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorterMaterial.SortColumn = e.Column;
				lvwColumnSorterMaterial.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.listViewMaterial.Sort();
		}

		/// <summary>
		/// The car list uses the same rule with its own sorter, so each list keeps its own column
		/// and direction.
		/// </summary>
		private void listViewCuts_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if(e.Column == lvwColumnSorterCuts.SortColumn)
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorterCuts.Order == SortOrder.Ascending)
					lvwColumnSorterCuts.Order = SortOrder.Descending; 
				else
					lvwColumnSorterCuts.Order = SortOrder.Ascending; 
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorterCuts.SortColumn = e.Column;
				lvwColumnSorterCuts.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.listViewCuts.Sort();
		}
		#endregion	
	}
}
