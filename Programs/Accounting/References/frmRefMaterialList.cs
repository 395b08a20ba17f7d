/*
 * Lists materials with their factory part, size and two prices, and edits one material at a time
 * in a field dialog. The list form gives the base list its caption and six column headers. It
 * loads the materials matching a name, by whole or partial match, turns each into six cell texts
 * and opens the dialog to add or change one. The dialog fills its controls from TheMaterial, which
 * must be set before it is shown. On OK it writes the controls back and inserts or updates the
 * record, choosing by the material's Id.
 */
#region using...
using System.Collections;
using System.Windows.Forms;
using Accounting.ClassLibrary;
#endregion

namespace Accounting
{
	/// <summary>The material price list (frmMain › Tools › References › Material).</summary>
	public class frmRefMaterialList : frmRefList
	{
		/// <summary>
		/// The six column headers line up one to one with the six texts ItemTexts returns, so a
		/// column added to one must be added to the other.
		/// </summary>
		public frmRefMaterialList() : base("Material", "Name", "Factory Part", "Width", "Length", "Price Foot", "Price Roll") { }

		protected override IEnumerable LoadItems(string name, bool isWholeMatch)
		{
			return new Material().LoadMaterials(name, isWholeMatch);
		}

		protected override string[] ItemTexts(object item)
		{
			Material m = (Material)item;
			// Prices show two decimals, so a price per foot of 1.5 reads "1.50"; width and length
			// use default number formatting.
			return new string[] { m.Name, m.FactoryPart, m.Width.ToString(), m.Length.ToString(), m.PriceFoot.ToString("0.00"), m.PriceRoll.ToString("0.00") };
		}

		protected override bool EditItem(object item)
		{
			// A null item means a new material with Id 0, which the dialog then inserts; an
			// existing one is reloaded first so the dialog edits its stored values.
			Material material = (Material)item ?? new Material();
			if (material.Id > 0) material.LoadMaterial();
			frmRefMaterial frm = new frmRefMaterial();
			frm.TheMaterial = material;
			// The result is read before Dispose, and true comes back only when the dialog ended
			// with OK.
			DialogResult result = frm.ShowDialog(this);
			frm.Dispose();
			return result == DialogResult.OK;
		}

		protected override void DeleteItem(object item)
		{
			((Material)item).DeleteMaterial();
		}
	}

	/// <summary>The Material dialog: name (required), factory part, width (in), length (ft), prices per foot and per roll.</summary>
	public class frmRefMaterial : frmRefFields
	{
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.TextBox textBoxFactoryPart;
		private System.Windows.Forms.NumericUpDown numericUpDownWidth;
		private System.Windows.Forms.NumericUpDown numericUpDownLength;
		private System.Windows.Forms.NumericUpDown numericUpDownPriceFoot;
		private System.Windows.Forms.NumericUpDown numericUpDownPriceRoll;
		/// <summary>
		/// Set through TheMaterial before the dialog is shown; SaveObject and IsNewObject both
		/// dereference it.
		/// </summary>
		private Material _material = null;

		public frmRefMaterial() : base("Material")
		{
			this.textBoxName = AddField("Name:", new TextBox());
			this.textBoxFactoryPart = AddField("Factory Part:", new TextBox());
			this.numericUpDownWidth = AddNumber("Width (in):", 0, 1000);
			this.numericUpDownLength = AddNumber("Length (ft):", 0, 100000);
			this.numericUpDownPriceFoot = AddNumber("Price Foot:", 4, 100000);
			this.numericUpDownPriceRoll = AddNumber("Price Roll:", 2, 1000000);
		}

		public Material TheMaterial
		{
			get { return this._material; }
			set
			{
				this._material = value;
				this.textBoxName.Text = value.Name;
				this.textBoxFactoryPart.Text = value.FactoryPart;
				// NumericUpDown throws when Value is set outside its Minimum..Maximum, so a stored
				// width, length or price beyond the controls' ranges fails here. Prices are double
				// in the material and decimal in the controls, hence the casts both ways.
				this.numericUpDownWidth.Value = value.Width;
				this.numericUpDownLength.Value = value.Length;
				this.numericUpDownPriceFoot.Value = (decimal)value.PriceFoot;
				this.numericUpDownPriceRoll.Value = (decimal)value.PriceRoll;
			}
		}

		protected override bool IsNewObject
		{
			get { return this._material.Id == 0; }
		}

		protected override bool SaveObject()
		{
			// A blank name stops the save before anything is written to the material, and false
			// keeps the dialog open.
			if (!Required(this.textBoxName, "Material Name")) return false;
			this._material.Name = this.textBoxName.Text.Trim();
			this._material.FactoryPart = this.textBoxFactoryPart.Text.Trim();
			// The (int) casts drop any fraction, so 60.7 would become 60.
			this._material.Width = (int)this.numericUpDownWidth.Value;
			this._material.Length = (int)this.numericUpDownLength.Value;
			this._material.PriceFoot = (double)this.numericUpDownPriceFoot.Value;
			this._material.PriceRoll = (double)this.numericUpDownPriceRoll.Value;
			// This uses the same Id rule as IsNewObject: 0 inserts and above 0 updates.
			if (this._material.Id > 0) this._material.UpdateMaterial();
			else this._material.InsertMaterial();
			return true;
		}
	}
}
