using System;
using System.Windows.Forms;

using Accounting.ClassLibrary;
using TalneVan;

namespace Accounting
{
	/// <summary>
	/// Sync inventory (frmMain): hands the rolls in stock to the plotter software's material list (FD's cut log), where
	/// they are offered for the next cuts. frmMain passes the account it is done for (the user's own for a limited user,
	/// else the LANDAVEL customer's); no server route for an inventory exchange exists, so the account is only shown.
	/// </summary>
	public class FormInventorySync : Form
	{
		private Label labelResult = new Label();

		public FormInventorySync(string username, string password)
		{
			this.Text = "Sync inventory - " + username;
			this.labelResult.Dock = DockStyle.Fill;
			this.labelResult.Text = "The rolls in stock are handed to the plotter software.";
			Button buttonSync = new Button();
			buttonSync.Text = "Sync";
			buttonSync.Click += new EventHandler(this.buttonSync_Click);
			Button buttonClose = new Button();
			buttonClose.Text = "Close";
			buttonClose.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 34;
			buttons.Controls.AddRange(new Control[] { buttonSync, buttonClose });
			this.Controls.Add(this.labelResult);
			this.Controls.Add(buttons);
			this.CancelButton = buttonClose;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new System.Drawing.Size(360, 110);
		}

		private void buttonSync_Click(object sender, EventArgs e)
		{
			try
			{
				Program.AccountingService.SyncMaterialsToCutlog();
				int rolls = new MaterialInventory().LoadMaterials("", "", "", 0, 0, false, true).Count;
				this.labelResult.Text = string.Format("Done: {0} rolls in the inventory.", rolls);
			}
			catch (Exception ex)
			{
				ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
