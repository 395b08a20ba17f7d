/*
 * Adds one roll at a time to the material inventory. The scanned text is matched, ignoring case,
 * against the factory part # of each material in the controller's price list. A MaterialInventory
 * is built from that material's name, part, size and prices plus the typed lot #. After
 * InsertMaterialInventory the boxes are cleared and focus returns to the scan box for the next
 * label, and the roll is passed to the rollAdded callback when one was given. Add is the accept
 * button, so pressing Enter adds the roll.
 */
using System;
using System.Windows.Forms;

using Accounting.ClassLibrary;
using LANDAVEL.Client.EntityModel;
using TalneVan;

namespace Accounting
{
	/// <summary>
	/// Puts a roll into the inventory from its label: the scanned factory part # names the material of the price
	/// list (its size and prices), the lot # is the roll's. Each roll added is handed to rollAdded (parameters[0]:
	/// the MaterialInventory); the window stays open for the next roll.
	/// </summary>
	public class FormScanRoll : Form
	{
		private TextBox textBoxScan = new TextBox();
		private TextBox textBoxLot = new TextBox();
		private Label labelResult = new Label();
		/// <summary>
		/// May be null; rolls are then stored without any caller being told.
		/// </summary>
		private LANDAVELDelegates.EventFired rollAdded;

		public FormScanRoll(LANDAVELDelegates.EventFired rollAdded)
		{
			this.rollAdded = rollAdded;
			this.Text = "Scan Roll";
			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.ColumnCount = 2;
			this.textBoxScan.Width = this.textBoxLot.Width = 220;
			this.labelResult.AutoSize = true;
			Button buttonAdd = new Button();
			buttonAdd.Text = "Add";
			buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			Button buttonClose = new Button();
			buttonClose.Text = "Close";
			buttonClose.DialogResult = DialogResult.Cancel;
			table.Controls.AddRange(new Control[] { new Label { Text = "Scan #", AutoSize = true }, this.textBoxScan, new Label { Text = "Lot #", AutoSize = true }, this.textBoxLot, buttonAdd, buttonClose });
			table.Controls.Add(this.labelResult);
			table.SetColumnSpan(this.labelResult, 2);
			this.Controls.Add(table);
			this.AcceptButton = buttonAdd;
			this.CancelButton = buttonClose;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new System.Drawing.Size(340, 130);
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			try
			{
				string scan = this.textBoxScan.Text.Trim();
				Material found = null;
				// The loop does not stop at a match, so when two materials share a part # the last
				// one in the list wins.
				foreach (Material material in Program.accountingController.LoadPriceList())
				{
					if (string.Equals(material.FactoryPart, scan, StringComparison.OrdinalIgnoreCase))
						found = material;
				}
				// Nothing is stored when the part is unknown or the lot is blank; the label says
				// which, and an unknown part is reported first.
				if (found == null || this.textBoxLot.Text.Trim().Length == 0)
				{
					this.labelResult.Text = found == null ? "No material of the price list has this factory part #." : "Enter the lot # of the roll.";
					return;
				}
				MaterialInventory roll = new MaterialInventory();
				roll.Name = found.Name;
				roll.FactoryPart = found.FactoryPart;
				roll.LotPart = this.textBoxLot.Text.Trim();
				roll.Width = found.Width;
				roll.Length = found.Length;
				roll.PriceRoll = found.PriceRoll;
				roll.PriceFoot = found.PriceFoot;
				roll.InsertMaterialInventory();
				this.labelResult.Text = string.Format("Added: {0}, lot {1}", roll.Name, roll.LotPart);
				this.textBoxScan.Clear();
				this.textBoxLot.Clear();
				this.textBoxScan.Focus();
				// Called only after the insert succeeded; an exception from the callback lands in
				// the same catch, with the roll already stored.
				if (this.rollAdded != null)
					this.rollAdded(new object[] { roll });
			}
			catch (Exception ex)
			{
				ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}
	}
}
