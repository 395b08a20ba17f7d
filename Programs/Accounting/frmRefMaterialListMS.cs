/*
 * Lets the user tick any number of price-list materials and returns them as a collection. On load
 * every material is read into a checkable list, and each row keeps its Material object in Tag. OK
 * copies the objects of the ticked rows into CheckedMaterialColl and closes with DialogResult.OK,
 * but refuses while nothing is ticked. Callers should read CheckedMaterialColl only after an OK
 * result.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using Accounting.ClassLibrary;

namespace Accounting
{
	/// <summary>
	/// Choose several materials of the price list (table Material) for the cost accounting calculator:
	/// the ticked ones are CheckedMaterialColl after OK.
	/// </summary>
	public class frmRefMaterialListMS : Form
	{
		private ListView listViewMaterial;
		private Button buttonOK;
		private Button buttonCancel;
		/// <summary>
		/// Starts empty, not null, so a caller that reads it after Cancel gets an empty collection.
		/// </summary>
		private MaterialCollection _checkedMaterialColl = new MaterialCollection();

		public MaterialCollection CheckedMaterialColl
		{
			get { return this._checkedMaterialColl; }
		}

		public frmRefMaterialListMS()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.listViewMaterial = new ListView();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();

			this.listViewMaterial.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listViewMaterial.CheckBoxes = true;
			this.listViewMaterial.FullRowSelect = true;
			this.listViewMaterial.GridLines = true;
			this.listViewMaterial.Location = new System.Drawing.Point(8, 8);
			this.listViewMaterial.Name = "listViewMaterial";
			this.listViewMaterial.Size = new System.Drawing.Size(560, 264);
			this.listViewMaterial.View = View.Details;
			this.listViewMaterial.Columns.Add("Factory Part", 100);
			this.listViewMaterial.Columns.Add("Name", 180);
			this.listViewMaterial.Columns.Add("Length", 60);
			this.listViewMaterial.Columns.Add("Width", 60);
			this.listViewMaterial.Columns.Add("Price Roll", 70);
			this.listViewMaterial.Columns.Add("Price Foot", 70);

			this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOK.Location = new System.Drawing.Point(408, 280);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 24);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);

			this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(493, 280);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 24);
			this.buttonCancel.Text = "Cancel";

			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(576, 312);
			this.Controls.Add(this.listViewMaterial);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.MinimizeBox = false;
			this.Name = "frmRefMaterialListMS";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Select Materials";
			this.Load += new EventHandler(this.frmRefMaterialListMS_Load);
			this.ResumeLayout(false);
		}

		private void frmRefMaterialListMS_Load(object sender, EventArgs e)
		{
			try
			{
				Log.Write(this, "frmRefMaterialListMS_Load");
				NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
				foreach (Material material in new Material().LoadMaterials("", false))
				{
					ListViewItem item = new ListViewItem(material.FactoryPart);
					item.SubItems.Add(material.Name);
					item.SubItems.Add(material.Length.ToString(nfi));
					item.SubItems.Add(material.Width.ToString(nfi));
					// Uses the currency format of the current culture, so 12.5 shows as $12.50
					// under en-US.
					item.SubItems.Add(material.PriceRoll.ToString("C", nfi));
					item.SubItems.Add(material.PriceFoot.ToString("C", nfi));
					// Keeping the object lets OK return the materials without reloading them or
					// parsing the row text.
					item.Tag = material;
					this.listViewMaterial.Items.Add(item);
				}
			}
			catch (Exception ex)
			{
				Log.Error(this, "frmRefMaterialListMS_Load", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (this.listViewMaterial.CheckedItems.Count == 0)
			{
				MessageBox.Show("At least one material should be selected", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Rebuilt from the ticked rows, in list order, rather than added to the previous
			// collection.
			this._checkedMaterialColl = new MaterialCollection();
			foreach (ListViewItem item in this.listViewMaterial.CheckedItems)
				this._checkedMaterialColl.Add((Material)item.Tag);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
