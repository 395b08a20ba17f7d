/*
 * Lets the user pick a roll of material for each cut in a list. Setting Cuts fills the list view,
 * a parallel list of the cuts and a Materials array of the same length, so row index, cut index
 * and material index all refer to the same cut. The Material... button or a double-click opens the
 * material list in select mode, sized to the selected cut. The chosen roll goes into Materials and
 * into the row's Roll column. Go moves the selection one row back or forward for the Prev/Next
 * handlers.
 */
using System;
using System.Windows.Forms;

using Accounting.ClassLibrary;

namespace Accounting
{
	/// <summary>
	/// Chooses the roll of each cut of a list (Cuts, widths and lengths in inches): the material list in select
	/// mode offers the rolls wide and long enough for the current cut; Prev/Next step through the cuts.
	/// Materials holds the roll chosen per cut (null: none yet).
	/// </summary>
	public class frmCutsMaterial : Form
	{
		private ListView listViewCuts = new ListView();
		private Button buttonMaterial = new Button();
		private Button buttonOK = new Button();
		private JobCutsCollection cuts;
		/// <summary>
		/// Keeps the cuts in list order so a row index finds its cut directly.
		/// </summary>
		private System.Collections.Generic.List<JobCuts> cutList = new System.Collections.Generic.List<JobCuts>();

		/// <summary>
		/// One slot per cut, in list order; a slot stays null until a roll is chosen.
		/// </summary>
		public MaterialInventory[] Materials { get; private set; }

		public JobCutsCollection Cuts
		{
			get { return this.cuts; }
			set
			{
				this.cuts = value;
				// Each set creates a new array, so rolls picked for an earlier list are dropped.
				this.Materials = new MaterialInventory[value.Count];
				this.listViewCuts.Items.Clear();
				this.cutList.Clear();
				foreach (JobCuts cut in value)
				{
					this.cutList.Add(cut);
					ListViewItem item = new ListViewItem(cut.Title);
					item.SubItems.Add(cut.Width.ToString());
					item.SubItems.Add(cut.Length.ToString());
					// Placeholder for the Roll column, filled in by SetMaterial.
					item.SubItems.Add("");
					this.listViewCuts.Items.Add(item);
				}
			}
		}

		public frmCutsMaterial()
		{
			this.Text = "Material of the cuts";
			this.listViewCuts.View = View.Details;
			this.listViewCuts.FullRowSelect = true;
			this.listViewCuts.MultiSelect = false;
			this.listViewCuts.Dock = DockStyle.Fill;
			this.listViewCuts.Columns.Add("Cut", 160);
			this.listViewCuts.Columns.Add("Width\"", 60);
			this.listViewCuts.Columns.Add("Length\"", 60);
			this.listViewCuts.Columns.Add("Roll", 160);
			// A double-click does the same as the Material... button.
			this.listViewCuts.DoubleClick += new EventHandler(this.buttonMaterial_Click);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 34;
			this.buttonMaterial.Text = "Material...";
			this.buttonMaterial.Click += new EventHandler(this.buttonMaterial_Click);
			this.buttonOK.Text = "OK";
			this.buttonOK.DialogResult = DialogResult.OK;
			buttons.Controls.AddRange(new Control[] { this.buttonMaterial, this.buttonOK });
			this.Controls.Add(this.listViewCuts);
			this.Controls.Add(buttons);
			this.AcceptButton = this.buttonOK;
			this.Size = new System.Drawing.Size(480, 320);
			this.StartPosition = FormStartPosition.CenterParent;
		}

		private int CurrentIndex
		{
			// -1 when no row is selected.
			get { return this.listViewCuts.SelectedIndices.Count > 0 ? this.listViewCuts.SelectedIndices[0] : -1; }
		}

		private void buttonMaterial_Click(object sender, EventArgs e)
		{
			int index = this.CurrentIndex;
			// Nothing happens unless a row is selected.
			if (index < 0)
				return;
			JobCuts cut = this.cutList[index];
			frmMaterialList materials = new frmMaterialList();
			materials.SelectMode = true;
			materials.FrmCuts = this;
			// The width is rounded up to whole inches and the length converted from inches to
			// feet. A cut of 58.2 by 30 inches asks for width 59 and length 2.5.
			materials.CutsWidth = (int)Math.Ceiling(cut.Width);
			materials.CutsLength = cut.Length / 12.0;
			// Prev and Next are offered only when the cut has a neighbour: the first cut has no
			// Prev and the last has no Next.
			materials.IsPrev = index > 0;
			materials.IsNext = index < this.cuts.Count - 1;
			if (materials.ShowDialog(this) == DialogResult.OK)
				this.SetMaterial(index, materials.TheMaterial);
			materials.Dispose();
		}

		private void SetMaterial(int index, MaterialInventory material)
		{
			this.Materials[index] = material;
			// Column 3 is Roll. It shows the roll's name and lot part, or nothing when the roll is
			// null.
			this.listViewCuts.Items[index].SubItems[3].Text = material == null ? "" : material.Name + " " + material.LotPart;
		}

		private void Go(int step)
		{
			// With no row selected, CurrentIndex is -1, so Go(1) selects the first cut and Go(-1)
			// does nothing.
			int index = this.CurrentIndex + step;
			if (index < 0 || index >= this.cuts.Count)
				return;
			// The old selection is cleared before the new row is selected, so CurrentIndex then
			// reads the new row.
			this.listViewCuts.SelectedIndices.Clear();
			this.listViewCuts.Items[index].Selected = true;
		}

		public void buttonGoPrev_Click(object sender, EventArgs e)
		{
			this.Go(-1);
		}

		public void buttonGoNext_Click(object sender, EventArgs e)
		{
			this.Go(1);
		}
	}
}
