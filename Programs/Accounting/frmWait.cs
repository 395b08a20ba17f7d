using System;
using System.Drawing;
using System.Windows.Forms;
using TalneVan.Helpers;

namespace Accounting
{
	/// <summary>
	/// The small "Please wait..." window shown while a list loads or a report is built.
	/// </summary>
	public class frmWait : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelWait;

		public frmWait()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelWait = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelWait
			// 
			this.labelWait.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelWait.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelWait.Name = "labelWait";
			this.labelWait.Text = "Please wait...";
			this.labelWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmWait
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(220, 60);
			this.ControlBox = false;
			this.Controls.Add(this.labelWait);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "frmWait";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		/// <summary>Shows the window over the middle of the owner and paints it at once.</summary>
		public void ShowCenter(Form owner)
		{
			this.StartPosition = FormStartPosition.Manual;
			this.Location = new Point(owner.Left + (owner.Width - this.Width) / 2, owner.Top + (owner.Height - this.Height) / 2);
			this.Show(owner);
			this.Refresh();
		}

		/// <summary>Hides the window from any thread.</summary>
		public void HideForm()
		{
			AsyncFormHelper.HideForm(this);
		}
	}
}
