/*
 * Extends the generic list for labor prices. A fixed-price ListView is docked under the labor
 * rows, and a Print button opens the labor price report. In SelectMode, Load gives checkboxes to
 * exactly one of the two lists, and SelectItems reads back that same list. LoadItems reloads the
 * fixed prices with each labor search when IsViewFixPrice is set. frmRefLabor edits one labor and
 * a grid with a row for each film type. Setting TheLabor fills every control. SaveObject stores
 * the labor and then its prices, keyed by film type id.
 */
#region using...
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Accounting.ClassLibrary;
#endregion

namespace Accounting
{
	/// <summary>
	/// The labor price list (frmMain › Tools › References › Labor, the report tool's Labor button by reflection,
	/// quick accounting). IsViewFixPrice also shows the fixed prices per film type (those of the job's material:
	/// MaterialName / MaterialFactoryPart). In SelectMode the ticked labors (TheLabor) or, with SelectFixPrice,
	/// the ticked fixed prices (TheFixPrice) are returned to the job's price factors. Print shows the list as the quick
	/// report "Price setup" (frmReportQuick2, QuickReportType.LaborPrice, which nothing else opens).
	/// </summary>
	public class frmRefLaborList : frmRefList
	{
		/// <summary>
		/// Hidden unless IsViewFixPrice is set; each row keeps its FixPrice in Tag, which
		/// SelectItems reads back.
		/// </summary>
		private System.Windows.Forms.ListView listViewFixPrice;

		/// <summary>
		/// These flags are read in the Load handler, so they must be set before the form is shown.
		/// </summary>
		public bool IsViewFixPrice { get; set; }
		public bool SelectFixPrice { get; set; }
		/// <summary>
		/// MaterialName and MaterialFactoryPart are passed as the filter to LoadFixPrices.
		/// </summary>
		public string MaterialName { get; set; }
		public string MaterialFactoryPart { get; set; }
		/// <summary>
		/// TheLabor stays null until a labor pick succeeds, and TheFixPrice stays null until a
		/// fixed-price pick succeeds.
		/// </summary>
		public List<Labor> TheLabor = null;
		public List<FixPrice> TheFixPrice = null;

		public frmRefLaborList() : base("Labor", "Name", "Description", "Hours", "Price")
		{
			this.listViewFixPrice = new System.Windows.Forms.ListView();
			this.listViewFixPrice.Columns.Add("Labor", 180);
			this.listViewFixPrice.Columns.Add("Film Type", 180);
			this.listViewFixPrice.Columns.Add("Fix Price", 100);
			this.listViewFixPrice.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.listViewFixPrice.FullRowSelect = true;
			this.listViewFixPrice.GridLines = true;
			this.listViewFixPrice.Height = 150;
			this.listViewFixPrice.Name = "listViewFixPrice";
			this.listViewFixPrice.View = System.Windows.Forms.View.Details;
			this.listViewFixPrice.Visible = false;
			this.Controls.Add(this.listViewFixPrice);
			// The order in Controls decides how docked controls share the edges, so this index
			// places the price list against the filling labor list and the bottom button panel.
			this.Controls.SetChildIndex(this.listViewFixPrice, 1);
			// Print takes the sixth slot (4 + 5 × 80), after the five base buttons placed at 4 + i
			// × 80.
			Button buttonPrint = new Button { Name = "buttonPrint", Text = "Print", Location = new System.Drawing.Point(4 + 5 * 80, 6), Size = this.buttonClose.Size };
			// The using block disposes the report once its modal dialog returns.
			buttonPrint.Click += delegate { using (frmReportQuick2 report = new frmReportQuick2 { ReportType = QuickReportType.LaborPrice }) report.ShowDialog(this); };
			this.buttonClose.Parent.Controls.Add(buttonPrint);
			this.Load += new EventHandler(this.frmRefLaborList_Load);
		}

		private void frmRefLaborList_Load(object sender, EventArgs e)
		{
			// In SelectMode only one list gets checkboxes: the fixed prices when SelectFixPrice is
			// set, the labors otherwise. Outside SelectMode neither list has checkboxes.
			this.listViewItems.CheckBoxes = this.SelectMode && !this.SelectFixPrice;
			this.listViewFixPrice.CheckBoxes = this.SelectMode && this.SelectFixPrice;
			this.listViewFixPrice.Visible = this.IsViewFixPrice;
			// Adding and deleting are hidden while picking.
			this.buttonNew.Visible = this.buttonDelete.Visible = !this.SelectMode;
			if (this.IsViewFixPrice) LoadFixPrices();
		}

		protected override IEnumerable LoadItems(string name, bool isWholeMatch)
		{
			LaborCollection labors = new Labor().LoadLabors(name, isWholeMatch);
			// The fixed prices reload on every search, but the search text does not filter them;
			// only the material filter does.
			if (this.IsViewFixPrice) LoadFixPrices();
			return labors;
		}

		private void LoadFixPrices()
		{
			this.listViewFixPrice.Items.Clear();
			// The labor id is 0 here, with the material filter. The labor dialog instead passes
			// its own Id and nulls.
			foreach (FixPrice fixPrice in new FixPrice().LoadFixPrices(0, this.MaterialName, this.MaterialFactoryPart))
			{
				ListViewItem row = new ListViewItem(new string[] { fixPrice.LaborName, fixPrice.FilmTypeName, fixPrice.Price.ToString("0.00") });
				row.Tag = fixPrice;
				this.listViewFixPrice.Items.Add(row);
			}
		}

		protected override string[] ItemTexts(object item)
		{
			Labor labor = (Labor)item;
			return new string[] { labor.Name, labor.Description, labor.Hours.ToString("0.00"), labor.Price.ToString("0.00") };
		}

		protected override bool EditItem(object item)
		{
			Labor labor = (Labor)item ?? new Labor();
			// Only stored labors (Id above zero) are loaded before the dialog opens.
			if (labor.Id > 0) labor.LoadLabor();
			frmRefLabor frm = new frmRefLabor();
			frm.TheLabor = labor;
			DialogResult result = frm.ShowDialog(this);
			frm.Dispose();
			return result == DialogResult.OK;
		}

		protected override void DeleteItem(object item)
		{
			((Labor)item).DeleteLabor();
		}

		protected override bool SelectItems(List<object> items)
		{
			// With SelectFixPrice set, the items from the base are ignored and the checked
			// fixed-price rows are returned.
			if (this.SelectFixPrice)
			{
				this.TheFixPrice = new List<FixPrice>();
				foreach (ListViewItem row in this.listViewFixPrice.CheckedItems) this.TheFixPrice.Add((FixPrice)row.Tag);
				// When no row is checked, false makes the base show its warning and keep the list
				// open.
				return this.TheFixPrice.Count > 0;
			}
			// Here items holds the checked labor rows, or the selected row when none is checked.
			this.TheLabor = items.ConvertAll(i => (Labor)i);
			return this.TheLabor.Count > 0;
		}
	}

	/// <summary>The Labor dialog: name (required), description, hours, price and its fixed price per film type.</summary>
	public class frmRefLabor : frmRefFields
	{
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.TextBox textBoxDescription;
		private System.Windows.Forms.NumericUpDown numericUpDownHours;
		private System.Windows.Forms.NumericUpDown numericUpDownPrice;
		private System.Windows.Forms.DataGridView dataGridViewFixPrice;
		private Labor _labor = null;

		public frmRefLabor() : base("Labor")
		{
			this.textBoxName = AddField("Name:", new TextBox());
			this.textBoxDescription = AddField("Description:", new TextBox());
			this.numericUpDownHours = AddNumber("Hours:", 2, 10000);
			this.numericUpDownPrice = AddNumber("Price:", 2, 1000000);
			// A height of 150 takes six layout rows in AddField.
			this.dataGridViewFixPrice = AddField("Fix prices:", new DataGridView(), 150);
			this.dataGridViewFixPrice.AllowUserToAddRows = false;
			this.dataGridViewFixPrice.AllowUserToDeleteRows = false;
			this.dataGridViewFixPrice.RowHeadersVisible = false;
			this.dataGridViewFixPrice.Columns.Add("FilmType", "Film Type");
			this.dataGridViewFixPrice.Columns.Add("Price", "Price");
			this.dataGridViewFixPrice.Columns[0].ReadOnly = true;
			// The Price column's value type is double, so the grid keeps an entered price as a
			// number for SaveObject.
			this.dataGridViewFixPrice.Columns[1].ValueType = typeof(double);
		}

		public Labor TheLabor
		{
			get { return this._labor; }
			set
			{
				// Setting this fills every control at once. NumericUpDown throws when Value is
				// outside 0 to Maximum, so this holds for hours 0–10000 and price 0–1000000.
				this._labor = value;
				this.textBoxName.Text = value.Name;
				this.textBoxDescription.Text = value.Description;
				this.numericUpDownHours.Value = (decimal)value.Hours;
				this.numericUpDownPrice.Value = (decimal)value.Price;
				Dictionary<int, double> prices = new Dictionary<int, double>();
				// A new labor has no stored prices, so every film type row starts at 0.
				if (value.Id > 0)
					foreach (FixPrice fixPrice in new FixPrice().LoadFixPrices(value.Id, null, null)) prices[fixPrice.FilmTypeId] = fixPrice.Price;
				this.dataGridViewFixPrice.Rows.Clear();
				foreach (FilmType filmType in new FilmType().LoadFilmTypes("", false))
				{
					double price;
					// TryGetValue leaves price at 0 when a film type has no stored fixed price.
					// For example, stored prices {3: 12.5} and film types 1 and 3 give rows of 0
					// and 12.5.
					prices.TryGetValue(filmType.Id, out price);
					int row = this.dataGridViewFixPrice.Rows.Add(filmType.Name, price);
					// The film type id in Tag is the key that SaveObject writes back.
					this.dataGridViewFixPrice.Rows[row].Tag = filmType.Id;
				}
			}
		}

		protected override bool IsNewObject
		{
			get { return this._labor.Id == 0; }
		}

		protected override bool SaveObject()
		{
			// The check comes first, so nothing is stored while the name is empty.
			if (!Required(this.textBoxName, "Labor Name")) return false;
			// EndEdit commits a cell still being edited, so its value is read below.
			this.dataGridViewFixPrice.EndEdit();
			this._labor.Name = this.textBoxName.Text.Trim();
			this._labor.Description = this.textBoxDescription.Text.Trim();
			this._labor.Hours = (double)this.numericUpDownHours.Value;
			this._labor.Price = (double)this.numericUpDownPrice.Value;
			// The labor is stored before its prices, which are keyed by _labor.Id as read after
			// the insert or update.
			if (this._labor.Id > 0) this._labor.UpdateLabor();
			else this._labor.InsertLabor();
			Hashtable prices = new Hashtable();
			foreach (DataGridViewRow row in this.dataGridViewFixPrice.Rows)
				prices[(int)row.Tag] = Convert.ToDouble(row.Cells[1].Value ?? 0);
			new FixPrice().SaveFixPrices(this._labor.Id, prices);
			return true;
		}
	}
}
