/*
 * Edits one purchase order item, or, when a lot is set, only that lot's number, in a two-column
 * table of labeled controls built at load time. Picking a price-list material copies its part,
 * size and prices into the controls. OK checks the entries, writes them into the existing item or
 * a new one added to the order, and saves the whole order through the accounting service.
 * PurchaseOrderReference must be set in both modes, the item when editing one and the lot for lot
 * mode.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Accounting.ClassLibrary;
using LANDAVEL.Client.Framework.Model.Accounting;
using TalneVan;

namespace Accounting
{
	/// <summary>
	/// An item of a purchase order (frmPO): the material (from the price list or typed), rolls, size, prices and the
	/// widths each roll is cut into; saved with the order (a new order is saved first). With PurchaseOrderLotReference
	/// set, the lot # of a received roll instead (frmPO saves it).
	/// </summary>
	public class FormPOItemDetails : Form
	{
		private ComboBox comboBoxMaterial = new ComboBox();
		private TextBox textBoxFactoryPart = new TextBox();
		private TextBox textBoxDescription = new TextBox();
		/// <summary>
		/// The ranges give at least one roll, a width up to 999, a length up to 99999, two decimals
		/// for the roll price and four for the foot price.
		/// </summary>
		private NumericUpDown numericUpDownQuantity = Number(1, 9999, 0);
		private NumericUpDown numericUpDownWidth = Number(0, 999, 0);
		private NumericUpDown numericUpDownLength = Number(0, 99999, 0);
		private NumericUpDown numericUpDownPriceRoll = Number(0, 999999, 2);
		private NumericUpDown numericUpDownPriceFoot = Number(0, 99999, 4);
		/// <summary>
		/// These are the four cut widths of a roll; zeros add nothing to the sum checked in
		/// buttonOK_Click.
		/// </summary>
		private NumericUpDown[] numericUpDownCuts = { Number(0, 999, 0), Number(0, 999, 0), Number(0, 999, 0), Number(0, 999, 0) };
		private CheckBox checkBoxInfinite = new CheckBox();
		private TextBox textBoxLotPart = new TextBox();
		private TableLayoutPanel table = new TableLayoutPanel();

		public PurchaseOrder PurchaseOrderReference { get; set; }
		public PurchaseOrderItem PurchaseOrderItemReference { get; set; }
		public PurchaseOrderLot PurchaseOrderLotReference { get; set; }
		/// <summary>The material of the price list chosen for the item (null: typed in).</summary>
		public Material SelectedMaterial { get; private set; }

		public FormPOItemDetails()
		{
			this.Text = "Purchase Order Item";
			this.table.Dock = DockStyle.Fill;
			this.table.ColumnCount = 2;
			this.table.AutoSize = true;
			this.comboBoxMaterial.Width = 260;
			this.comboBoxMaterial.SelectedIndexChanged += new EventHandler(this.comboBoxMaterial_SelectedIndexChanged);
			this.textBoxFactoryPart.Width = this.textBoxDescription.Width = this.textBoxLotPart.Width = 260;
			this.checkBoxInfinite.Text = "Infinite";

			Button buttonOK = new Button();
			buttonOK.Text = "OK";
			buttonOK.Click += new EventHandler(this.buttonOK_Click);
			Button buttonCancel = new Button();
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Height = 34;
			buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOK });
			this.Controls.Add(this.table);
			this.Controls.Add(buttons);
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(400, 420);
			this.Load += new EventHandler(this.FormPOItemDetails_Load);
		}

		private static NumericUpDown Number(decimal min, decimal max, int decimals)
		{
			NumericUpDown number = new NumericUpDown();
			number.Minimum = min;
			number.Maximum = max;
			number.DecimalPlaces = decimals;
			return number;
		}

		/// <summary>
		/// The table has two columns, so each label and control pair fills one row, in the order
		/// Row is called.
		/// </summary>
		private void Row(string label, Control control)
		{
			Label text = new Label();
			text.Text = label;
			text.AutoSize = true;
			text.Anchor = AnchorStyles.Left;
			this.table.Controls.Add(text);
			this.table.Controls.Add(control);
		}

		private void FormPOItemDetails_Load(object sender, EventArgs e)
		{
			try
			{
				if (this.PurchaseOrderLotReference != null)
				{
					// First throws when no item of the order has the lot's item id, and the catch
					// below shows the message.
					PurchaseOrderItem owner = this.PurchaseOrderReference.OrderItems.First(i => i.PurchaseOrderItemID == this.PurchaseOrderLotReference.PurchaseOrderItemID);
					this.Text = "Lot # of " + owner.Name;
					this.Row("Lot #", this.textBoxLotPart);
					this.textBoxLotPart.Text = this.PurchaseOrderLotReference.LotPart;
					// Lot mode returns before the item rows and the price list are added, so only
					// the lot box is shown.
					this.ClientSize = new Size(400, 90);
					return;
				}

				this.Row("Material", this.comboBoxMaterial);
				this.Row("Factory part", this.textBoxFactoryPart);
				this.Row("Description", this.textBoxDescription);
				this.Row("Rolls", this.numericUpDownQuantity);
				this.Row("Width, in", this.numericUpDownWidth);
				this.Row("Length, ft", this.numericUpDownLength);
				this.Row("Price per roll", this.numericUpDownPriceRoll);
				this.Row("Price per foot", this.numericUpDownPriceFoot);
				for (int i = 0; i < 4; i++)
					this.Row("Cut #" + (i + 1) + " width, in", this.numericUpDownCuts[i]);
				this.Row("", this.checkBoxInfinite);
				// Each entry wraps a price-list material, and the combo shows its Name through
				// MaterialItem.ToString.
				foreach (Material material in Program.accountingController.LoadPriceList())
					this.comboBoxMaterial.Items.Add(new MaterialItem(material));

				PurchaseOrderItem item = this.PurchaseOrderItemReference;
				if (item != null)
				{
					this.comboBoxMaterial.Text = item.Name;
					this.textBoxFactoryPart.Text = item.FactoryPart;
					this.textBoxDescription.Text = item.Description;
					// The control's Minimum is 1, so a stored quantity of 0 shows as 1. Any value
					// outside a control's range throws ArgumentOutOfRangeException, which the
					// catch reports.
					this.numericUpDownQuantity.Value = Math.Max(1, item.Quantity);
					this.numericUpDownWidth.Value = item.Width;
					this.numericUpDownLength.Value = item.Length;
					this.numericUpDownPriceRoll.Value = (decimal)item.PriceRoll;
					this.numericUpDownPriceFoot.Value = (decimal)item.PriceFoot;
					// This reads item.Cuts[0] through [3], so the stored array must hold at least
					// four values.
					for (int i = 0; i < 4; i++)
						this.numericUpDownCuts[i].Value = item.Cuts[i];
					this.checkBoxInfinite.Checked = item.Infinite;
				}
			}
			catch (Exception ex)
			{
				ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private void comboBoxMaterial_SelectedIndexChanged(object sender, EventArgs e)
		{
			MaterialItem chosen = this.comboBoxMaterial.SelectedItem as MaterialItem;
			// A typed name that matches no entry leaves SelectedItem null, and SelectedMaterial
			// and the boxes keep what they hold.
			if (chosen == null)
				return;
			this.SelectedMaterial = chosen.Material;
			// The description, quantity and cut widths are not copied.
			this.textBoxFactoryPart.Text = chosen.Material.FactoryPart;
			this.numericUpDownWidth.Value = chosen.Material.Width;
			this.numericUpDownLength.Value = chosen.Material.Length;
			this.numericUpDownPriceRoll.Value = (decimal)chosen.Material.PriceRoll;
			this.numericUpDownPriceFoot.Value = (decimal)chosen.Material.PriceFoot;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.PurchaseOrderLotReference != null)
				{
					// In lot mode only LotPart changes; nothing is saved here.
					this.PurchaseOrderLotReference.LotPart = this.textBoxLotPart.Text.Trim();
					this.DialogResult = DialogResult.OK;
					return;
				}

				string name = this.comboBoxMaterial.Text.Trim();
				int width = (int)this.numericUpDownWidth.Value;
				int[] cuts = this.numericUpDownCuts.Select(n => (int)n.Value).ToArray();
				// Width and length must be non-zero. The length check also keeps the
				// price-per-foot division below from dividing by zero.
				if (name.Length == 0 || width == 0 || this.numericUpDownLength.Value == 0)
				{
					MessageBox.Show("Enter the material, its width and its length.", "Input required", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
				// The cuts must fit the roll. For a width of 60, cuts of 24, 24, 12 and 0 sum to
				// 60 and pass, while 24, 24 and 24 sum to 72 and are refused.
				if (cuts.Sum() > width)
				{
					MessageBox.Show("The cut widths are more than the width of the roll.", "Input required", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}

				PurchaseOrderItem item = this.PurchaseOrderItemReference ?? new PurchaseOrderItem();
				item.Name = name;
				item.FactoryPart = this.textBoxFactoryPart.Text.Trim();
				item.Description = this.textBoxDescription.Text.Trim();
				item.Quantity = (int)this.numericUpDownQuantity.Value;
				item.Width = width;
				item.Length = (int)this.numericUpDownLength.Value;
				item.PriceRoll = (double)this.numericUpDownPriceRoll.Value;
				// A zero foot price is derived from the roll: 300.00 per roll over 150 ft gives
				// 2.0 per foot.
				item.PriceFoot = this.numericUpDownPriceFoot.Value > 0 ? (double)this.numericUpDownPriceFoot.Value : item.PriceRoll / item.Length;
				item.Cuts = cuts;
				item.Infinite = this.checkBoxInfinite.Checked;
				// Only a new item is added to the order; an edited item was changed in place
				// above.
				if (this.PurchaseOrderItemReference == null)
					this.PurchaseOrderReference.OrderItems.Add(item);
				// The whole order is sent to the service. On an error the catch reports it and the
				// dialog stays open.
				Program.AccountingService.UpdatePurchaseOrder(this.PurchaseOrderReference);
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private class MaterialItem
		{
			/// <summary>
			/// This is the price-list material the entry stands for; ToString gives its Name as the
			/// combo's text.
			/// </summary>
			public readonly Material Material;

			public MaterialItem(Material material)
			{
				this.Material = material;
			}

			public override string ToString()
			{
				return this.Material.Name;
			}
		}
	}
}
