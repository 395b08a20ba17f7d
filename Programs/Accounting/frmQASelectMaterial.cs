/*
 * Shows a fixed dialog from which the user picks one material inventory record. LoadMaterialList
 * fetches records into the shared coll cache and fills the list; FilterMaterialList then rebuilds
 * the list from that cache alone, keeping rows whose lot number starts with the typed text and
 * that meet the optional minimum width and length. The cache must therefore be loaded before the
 * form loads or FindMaterialByLotPart runs. Selecting a row enables OK, which reloads that record
 * into SelectedMaterialInventory. UpdateMaterialInventory adjusts stock lengths inside the cache,
 * and a nested comparer sorts rows by the clicked column.
 */
#region Namespaces

using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Accounting.ClassLibrary;

#endregion Namespaces
namespace Accounting
{
	/// <summary>
	/// Summary description for frmQASelectMaterial.
	/// </summary>
	public class frmQASelectMaterial : System.Windows.Forms.Form
	{
		#region Constructors and Destructors
		/// <summary>
		/// The sorter is attached after InitializeComponent because listViewMaterial only exists
		/// once that call has created it.
		/// </summary>
		public frmQASelectMaterial()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			lvwColumnSorter = new ListViewColumnSorter();
			this.listViewMaterial.ListViewItemSorter = (IComparer)this.lvwColumnSorter;
		}
		#endregion Constructors and Destructors

		#region Private Members
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Width and length filters start at -1; FilterMaterialList applies a filter only when its
		/// value is above zero, so a negative or zero value shows every width or length.
		/// </summary>
		private double _filterWidth = -1;
		private double _filterLength = -1;
		/// <summary>
		/// Cache filled by LoadMaterialList and read by FilterMaterialList and
		/// UpdateMaterialInventory; it stays null until LoadMaterialList runs, and filtering before
		/// then fails on coll.Count.
		/// </summary>
		private MaterialInventoryCollection coll = null;
		public System.Windows.Forms.ListView listViewMaterial;
		/// <summary>
		/// Lot text that was last applied as a filter, so Validating rebuilds the list only when
		/// the text has actually changed.
		/// </summary>
		string FilterLotPart = "";
		private MaterialInventory _selectedMaterial = new MaterialInventory();
		private Accounting.ClassLibrary.MaterialCuts _currentMaterialCuts = new MaterialCuts();
		private ListViewColumnSorter lvwColumnSorter;
		#endregion Private Members

		#region Properties
		public double FilterWidth
		{
			get{return _filterWidth;}
			set{_filterWidth = value;}
		}

		/// <summary>
		/// Write-only; the value is read back only through the filter calls inside this form.
		/// </summary>
		public double FilterLength
		{
			set{_filterLength = value;}
		}

		/// <summary>
		/// Filled by buttonOK_Click after the user confirms a row; until then it holds a newly
		/// constructed, unloaded record.
		/// </summary>
		public MaterialInventory SelectedMaterialInventory
		{
			get{return _selectedMaterial;}		
		}
		#endregion Properties

		#region Public Methods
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
			this.listViewMaterial = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLotPart = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLength = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderWidth = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderID = new System.Windows.Forms.ColumnHeader();
			this.textBoxLotPart = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();

			this.SuspendLayout();
			// 
			// listViewMaterial
			// 
			this.listViewMaterial.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.columnHeaderName,
																							   this.columnHeaderLotPart,
																							   this.columnHeaderLength,
																							   this.columnHeaderWidth,
																							   this.columnHeaderID});
			this.listViewMaterial.FullRowSelect = true;
			this.listViewMaterial.GridLines = true;
			this.listViewMaterial.Location = new System.Drawing.Point(16, 48);
			this.listViewMaterial.MultiSelect = false;
			this.listViewMaterial.Name = "listViewMaterial";
			this.listViewMaterial.Size = new System.Drawing.Size(392, 184);
			this.listViewMaterial.TabIndex = 2;
			this.listViewMaterial.View = System.Windows.Forms.View.Details;
			this.listViewMaterial.DoubleClick += new System.EventHandler(this.listViewMaterial_DoubleClick);
			this.listViewMaterial.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewMaterial_ColumnClick);
			this.listViewMaterial.SelectedIndexChanged += new System.EventHandler(this.listViewMaterial_SelectedIndexChanged);
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 6;
			// 
			// columnHeaderLotPart
			// 
			this.columnHeaderLotPart.Text = "Lot #";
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
			// columnHeaderID
			// 
			this.columnHeaderID.Width = 0;
			// 
			// textBoxLotPart
			// 
			this.textBoxLotPart.Location = new System.Drawing.Point(48, 16);
			this.textBoxLotPart.Name = "textBoxLotPart";
			this.textBoxLotPart.Size = new System.Drawing.Size(160, 20);
			this.textBoxLotPart.TabIndex = 43;
			this.textBoxLotPart.Text = "";
			this.textBoxLotPart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxLotPart_KeyPress);
			this.textBoxLotPart.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxLotPart_Validating);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(32, 16);
			this.label9.TabIndex = 44;
			this.label9.Text = "Lot #";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(124, 248);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 45;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new System.Drawing.Point(228, 248);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 46;
			this.buttonOK.Text = "OK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// frmQASelectMaterial
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(424, 286);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.textBoxLotPart);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.listViewMaterial);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmQASelectMaterial";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Material Inventory";
			this.Load += new System.EventHandler(this.frmQASelectMaterial_Load);
			this.ResumeLayout(false);
		}
		#endregion // Windows Form Designer generated code

		#endregion Public Methods

		/// <summary>
		/// OK starts disabled because the rebuilt list has no selection yet. Any failure here,
		/// including an unloaded cache, is shown in a message box instead of stopping the form from
		/// opening.
		/// </summary>
		private void frmQASelectMaterial_Load(object sender, System.EventArgs e)
		{
			try
			{
				buttonOK.Enabled = false;

				FilterMaterialList(textBoxLotPart.Text, _filterWidth, _filterLength);
			}
				
			catch(Exception ex)
			{
				ErrorShow(ex.Message);
			}

		}

		/// <summary>
		/// Replaces the cache with a fresh query and lists every returned record without the lot,
		/// width or length filtering that FilterMaterialList applies afterwards.
		/// </summary>
		public void LoadMaterialList(string lotpart, int width, double length)
		{
			string wc = "";

			listViewMaterial.Items.Clear();

			MaterialInventory mi = new MaterialInventory();
			coll = mi.LoadMaterials(wc, "", lotpart, width, length, false, true);

			if (coll.Count > 0)
			{
				ListViewItem lvi;

				// Formatting uses the current culture's decimal separator with one decimal digit,
				// so a stock length of 1234.56 with a "." separator shows as "1,234.6".
				System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
				nfi.NumberDecimalSeparator =System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
				nfi.NumberDecimalDigits = 1;

				foreach(MaterialInventory miat in coll)
				{


					// A record with a positive cut number gets its cut and width appended; for
					// example cut 3 of width 12 shows as the name followed by " [Cut #3 - 12'']".
					string strMatName = miat.Name + (miat.Cut > 0 ? " [Cut #" + miat.Cut.ToString() + " - " + miat.Width.ToString() + "'']" : "");

					lvi = new ListViewItem(strMatName);
					lvi.SubItems.Add(miat.LotPart);
					lvi.SubItems.Add(miat.StockLength.ToString("N", nfi));
					lvi.SubItems.Add(miat.Width.ToString());
					// The record ID goes into the zero-width fifth column, where buttonOK_Click
					// reads it back.
					lvi.SubItems.Add(miat.Id.ToString());
					lvi.Tag = miat;
					listViewMaterial.Items.Add(lvi);
				}

				// A width of -2 tells the list view to auto-size the column. The ID column is left
				// out so it stays hidden at width 0.
				listViewMaterial.Columns[0].Width = -2;
				listViewMaterial.Columns[1].Width = -2;
				listViewMaterial.Columns[2].Width = -2;
				listViewMaterial.Columns[3].Width = -2;

			}


		}

		/// <summary>
		/// Rebuilds the visible list with the given lot prefix and returns the record in the first
		/// row, in the list's current order, or null when nothing matches. The on-screen list stays
		/// filtered afterwards.
		/// </summary>
		public MaterialInventory FindMaterialByLotPart(string LotPart)
		{

			FilterMaterialList(LotPart, _filterWidth, _filterLength);
			
			if (listViewMaterial.Items.Count > 0)
			return (MaterialInventory)listViewMaterial.Items[0].Tag;
			else
			return null;
		}

		private void textBoxLotPart_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				Log.Write(this, "textBoxLotPart_Validating");
				// After filtering, the first row is selected, which raises SelectedIndexChanged
				// and enables OK.
				if (FilterLotPart != textBoxLotPart.Text)
				{
					FilterMaterialList(textBoxLotPart.Text, _filterWidth, _filterLength);
					FilterLotPart = textBoxLotPart.Text;

					if (listViewMaterial.Items.Count > 0)
						listViewMaterial.Items[0].Selected = true;
				
				}
			}

			catch(Exception ex)
			{
				Accounting.ClassLibrary.Log.Write(ex.Message);
				ErrorShow(ex.Message);
			}

		}

		#region Error Handler
		private void ErrorShow(string err)
		{
			MessageBox.Show(err, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		#endregion ErrorHandler

		/// <summary>
		/// Rows are built from the cache with no new query. A row is skipped when a positive length
		/// filter exceeds the record's Length, or a positive width filter exceeds its Width; with
		/// filterWidth 12, a 10-inch record is dropped. Its lot number must also begin with
		/// LotPart, so an empty LotPart matches every lot.
		/// </summary>
		private void FilterMaterialList(string LotPart, double filterWidth, double filterLength)
		{
			listViewMaterial.Items.Clear();



			if (coll.Count > 0)
			{
				ListViewItem lvi;

				System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
				nfi.NumberDecimalDigits = 1;
				nfi.NumberDecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

				foreach(MaterialInventory miat in coll)
				{
					if (filterLength > 0 && miat.Length < filterLength) continue;
					if (filterWidth > 0 && miat.Width < filterWidth) continue;

					string strMatName = miat.Name + (miat.Cut > 0 ? " [Cut #" + miat.Cut.ToString() + " - " + miat.Width.ToString() + "'']" : "");

					if (miat.LotPart.IndexOf(LotPart) != 0) continue;

					lvi = new ListViewItem(strMatName);
					lvi.SubItems.Add(miat.LotPart);
					lvi.SubItems.Add(miat.StockLength.ToString("N", nfi));
					lvi.SubItems.Add(miat.Width.ToString());
					lvi.SubItems.Add(miat.Id.ToString());
					lvi.Tag = miat;
					listViewMaterial.Items.Add(lvi);
				}

			}
		}

		private void textBoxLotPart_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "textBoxLotPart_KeyPress");

			// Enter moves focus to the list, which makes the text box raise Validating and apply
			// the typed filter.
			if (e.KeyChar == (char)Keys.Return)
				this.listViewMaterial.Focus();

		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// OK is enabled only while a row is selected. If no row is selected, indexing
				// throws and the message box shows the error.
				ListViewItem item = listViewMaterial.SelectedItems[0];

				// The record is reloaded by its ID from the hidden column, so the result reflects
				// the stored record and not the cached row.
				this._selectedMaterial.Id = Convert.ToInt32(item.SubItems[4].Text);
				this._selectedMaterial.LoadMaterial();

			}
				
			catch(Exception ex)
			{
				ErrorShow(ex.Message);
			}
		}

		/// <summary>
		/// Moves a cut's length from one cached record to the record with the given ID. If the cut
		/// already belongs to ID, nothing changes. If it belongs to another record, that record
		/// gets the length back first. If it has no record (0), the length is only taken from ID.
		/// For example, with an old stock of 10, a new stock of 5 and a cut of 8, the old record
		/// becomes 18 and then the check throws, with the old record already changed.
		/// </summary>
		public void UpdateMaterialInventory(int ID, MaterialCuts cut)
		{
			MaterialInventory mi = new MaterialInventory();

			double len = 0;

			if (cut.InventoryId == ID)
				len = 0;
			else 
				if (cut.InventoryId != 0)
			{
				mi = coll.FindByMaterialInventoryID(cut.InventoryId);
				mi.StockLength += cut.Length;
				len = cut.Length;
			}
			else
				len = cut.Length;


			mi = coll.FindByMaterialInventoryID(ID);

			if (mi.StockLength - len < 0)
				throw (new Exception("Length of material is less than length of cut"));

			mi.StockLength = mi.StockLength - len;
		}

		private void listViewMaterial_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				Log.Write(this, "listViewMaterial_DoubleClick");
				// Reuses the OK logic and then closes the dialog with OK, so a double-click acts
				// like selecting a row and pressing OK.
				buttonOK_Click(sender, e);
				this.DialogResult = DialogResult.OK;
				this.Close();

			}
			catch(Exception ex)
			{
				Log.Error(this, "listViewMaterial_DoubleClick", ex);

				ErrorShow(ex.Message);
			}
		}

		/// <summary>
		/// Clicking the sorted column again flips its direction; clicking any other column sorts it
		/// ascending.
		/// </summary>
		private void listViewMaterial_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if ( e.Column == lvwColumnSorter.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.listViewMaterial.Sort();		
		}

		#region ListViewColumnSorter
		///  This class is an implementation of the 'IComparer' interface.
		private class ListViewColumnSorter : IComparer
		{
			///  Specifies the column to be sorted
			private int ColumnToSort;
			///  Specifies the order in which to sort (i.e. 'Ascending').
			private SortOrder OrderOfSort;
			///  Case insensitive comparer object
			private CaseInsensitiveComparer ObjectCompare;

			/// <summary>
			///  Class constructor.  Initializes various elements
			/// </summary>
			public ListViewColumnSorter()
			{
				// Initialize the column to '0'
				ColumnToSort = 0;

				// Initialize the sort order to 'none'
				OrderOfSort = SortOrder.None;

				// Initialize the CaseInsensitiveComparer object
				ObjectCompare = new CaseInsensitiveComparer();
			}

			/// <summary>
			///  This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
			/// </summary>
			/// <param name="x">First object to be compared</param>
			/// <param name="y">Second object to be compared</param>
			/// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
			/// 
			public int Compare(object x, object y)
			{
				int compareResult;
				ListViewItem listviewX, listviewY;

				// Cast the objects to be compared to ListViewItem objects
				listviewX = (ListViewItem)x;
				listviewY = (ListViewItem)y;

				//Compare regular
				switch(ColumnToSort)
				{
					// Length and width text is parsed as decimal so that 10 sorts after 9. Any
					// other column, including the hidden ID column, compares as case-insensitive
					// text.
					case 2:  //Length
						compareResult = ObjectCompare.Compare(Convert.ToDecimal(listviewX.SubItems[ColumnToSort].Text), ( Convert.ToDecimal(listviewY.SubItems[ColumnToSort].Text)));;
						break;
					
					case 3:  //Width
						compareResult = ObjectCompare.Compare(Convert.ToDecimal(listviewX.SubItems[ColumnToSort].Text), ( Convert.ToDecimal(listviewY.SubItems[ColumnToSort].Text)));;
						break;
					
					default:
						compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text); 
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

		#endregion ListViewColumnSorter

		/// <summary>
		/// Keeps OK usable only while a row is selected, which protects buttonOK_Click's read of
		/// the first selected item.
		/// </summary>
		private void listViewMaterial_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listViewMaterial.SelectedItems.Count > 0)
				buttonOK.Enabled = true;
			else
				buttonOK.Enabled = false;
		}

		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderLotPart;
		private System.Windows.Forms.ColumnHeader columnHeaderLength;
		private System.Windows.Forms.ColumnHeader columnHeaderWidth;
		private System.Windows.Forms.ColumnHeader columnHeaderID;
		private System.Windows.Forms.TextBox textBoxLotPart;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
	}
}
