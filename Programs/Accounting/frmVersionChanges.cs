using System;
using System.Windows.Forms;

using Accounting.ClassLibrary;

namespace Accounting
{
	/// <summary>
	/// The version window of frmMain (ExecuteVersionChangesWindow): the version of this program and the version the
	/// Accounting DB was last upgraded to (Config.AppVersion, written by UpgradeDB). The product's list of changes is
	/// missing.
	/// </summary>
	public class frmVersionChanges : Form
	{
		private Label labelVersion = new Label();

		public frmVersionChanges()
		{
			Button buttonOK = new Button();
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.SetBounds(230, 70, 80, 25);
			this.labelVersion.SetBounds(10, 10, 300, 50);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(buttonOK);
			this.AcceptButton = buttonOK;
			this.ClientSize = new System.Drawing.Size(320, 105);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Version";
			this.Load += new EventHandler(this.frmVersionChanges_Load);
		}

		private void frmVersionChanges_Load(object sender, EventArgs e)
		{
			Config config = new Config();
			config.LoadConfig();
			this.labelVersion.Text = "LANDAVEL Accounting " + this.GetType().Assembly.GetName().Version + Environment.NewLine + "Database version " + config.AppVersion;
		}
	}
}
