using System;
using System.Windows.Forms;

namespace Accounting
{
	/// <summary>
	/// BRIDGE until the vendor dialog of the reference lists (issue 12, References/frmRefAddress.cs) is merged:
	/// Accounting.csproj compiles this file only while that one is absent. The name of a vendor: IsNew inserts
	/// TheVendor, else updates it.
	/// </summary>
	public class frmRefVendor : Form
	{
		private TextBox textBoxName = new TextBox();

		public bool IsNew { get; set; }
		public Accounting.ClassLibrary.Vendor TheVendor { get; set; }

		public frmRefVendor()
		{
			this.Text = "Vendor";
			Button buttonOK = new Button();
			buttonOK.Text = "OK";
			buttonOK.Top = 30;
			buttonOK.Click += delegate
			{
				this.TheVendor.Name = this.textBoxName.Text.Trim();
				if (this.IsNew)
					this.TheVendor.InsertVendor();
				else
					this.TheVendor.UpdateVendor();
				this.DialogResult = DialogResult.OK;
			};
			this.textBoxName.Width = 250;
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(buttonOK);
			this.Load += delegate { this.textBoxName.Text = this.TheVendor.Name; };
			this.ClientSize = new System.Drawing.Size(260, 60);
		}
	}
}
