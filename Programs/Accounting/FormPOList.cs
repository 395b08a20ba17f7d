/*
 * Lists the purchase orders that PO.LoadPOs returns, one row each with number, creation date,
 * vendor, amount and status, and keeps each PO itself in its row's Tag. New, Open and a double
 * click all go through OpenPO. OpenPO shows frmPO modally with the chosen id (0 for a new order),
 * disposes it and reloads the whole list so edits show. The list loads on Load. When ForceNew is
 * set, Shown then opens a new order at once, so the list is already filled behind it.
 */
using System;
using System.Windows.Forms;

using Accounting.ClassLibrary;
using TalneVan;

namespace Accounting
{
	/// <summary>
	/// The purchase orders (newest first): New opens an empty one in frmPO, Open (or a double click) the one chosen.
	/// ForceNew: a new order is opened as soon as the list shows.
	/// </summary>
	public class FormPOList : Form
	{
		private ListView listViewPO = new ListView();

		/// <summary>
		/// Read on Shown only, so it must be set before the form is shown to have any effect.
		/// </summary>
		public bool ForceNew { get; set; }

		public FormPOList()
		{
			this.Text = "Purchase Orders";
			this.listViewPO.View = View.Details;
			this.listViewPO.FullRowSelect = true;
			this.listViewPO.MultiSelect = false;
			this.listViewPO.HideSelection = false;
			this.listViewPO.Dock = DockStyle.Fill;
			this.listViewPO.Columns.Add("#", 50);
			this.listViewPO.Columns.Add("Created", 90);
			this.listViewPO.Columns.Add("Vendor", 180);
			this.listViewPO.Columns.Add("Amount", 90, HorizontalAlignment.Right);
			this.listViewPO.Columns.Add("Status", 90);
			this.listViewPO.DoubleClick += new EventHandler(this.buttonOpen_Click);
			Button buttonNew = new Button();
			buttonNew.Text = "New";
			buttonNew.Click += new EventHandler(this.buttonNew_Click);
			Button buttonOpen = new Button();
			buttonOpen.Text = "Open";
			buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
			Button buttonClose = new Button();
			buttonClose.Text = "Close";
			buttonClose.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 34;
			buttons.Controls.AddRange(new Control[] { buttonNew, buttonOpen, buttonClose });
			this.Controls.Add(this.listViewPO);
			this.Controls.Add(buttons);
			this.CancelButton = buttonClose;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Size = new System.Drawing.Size(540, 380);
			this.Load += delegate { this.LoadPOList(); };
			this.Shown += new EventHandler(this.FormPOList_Shown);
		}

		private void LoadPOList()
		{
			try
			{
				// Cleared first because OpenPO calls this again after each dialog; without it
				// every row would be added again.
				this.listViewPO.Items.Clear();
				foreach (PO order in new PO().LoadPOs())
				{
					ListViewItem item = new ListViewItem(order.Id.ToString());
					item.SubItems.Add(order.DateCreated.ToShortDateString());
					item.SubItems.Add(order.TheVendor.Name);
					item.SubItems.Add(order.Amount.ToString("c"));
					// EditClosedPO gets a readable text; every other status shows its enum name.
					item.SubItems.Add(order.Status == POStatus.EditClosedPO ? "Closed (edited)" : order.Status.ToString());
					item.Tag = order;
					this.listViewPO.Items.Add(item);
				}
			}
			catch (Exception ex)
			{
				ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private void OpenPO(int id)
		{
			frmPO form = new frmPO();
			form.PurchaseOrderID = id;
			form.ShowDialog(this);
			form.Dispose();
			this.LoadPOList();
		}

		private void FormPOList_Shown(object sender, EventArgs e)
		{
			if (this.ForceNew)
				this.OpenPO(0);
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			this.OpenPO(0);
		}

		private void buttonOpen_Click(object sender, EventArgs e)
		{
			// With nothing selected, which can happen with the Open button, this does nothing;
			// MultiSelect is off, so item 0 is the only selection.
			if (this.listViewPO.SelectedItems.Count > 0)
				this.OpenPO(((PO)this.listViewPO.SelectedItems[0].Tag).Id);
		}
	}
}
