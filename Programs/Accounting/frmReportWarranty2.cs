/*
 * Shows a job's warranty text in a read-only box, in a form built in code. On load the job in
 * TheJob is reloaded, and its id, title and description are formatted into the box with today's
 * date and the company name from the options. A failure shows a message box and leaves the box
 * empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Accounting.ClassLibrary;

namespace Accounting
{
	/// <summary>The warranty card of a job (Quick Accounting › Warranty): the job, its date and the user's company, to print or copy.</summary>
	public class frmReportWarranty2 : System.Windows.Forms.Form
	{
		private readonly Options _options;
		private TextBox textBoxWarranty;

		/// <summary>
		/// Must be set before the form is shown, because Load calls LoadJob on it.
		/// </summary>
		public Job TheJob { get; set; }

		public frmReportWarranty2(Options options)
		{
			this._options = options;
			this.textBoxWarranty = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
			this.Controls.Add(this.textBoxWarranty);
			this.ClientSize = new Size(480, 300);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Warranty";
			this.Load += new EventHandler(this.frmReportWarranty2_Load);
		}

		private void frmReportWarranty2_Load(object sender, EventArgs e)
		{
			try
			{
				this.TheJob.LoadJob();
				this.Text = "Warranty – Job # " + this.TheJob.Id;
				// {0} is a line break. {4:d} prints today in the current culture's short date
				// pattern.
				this.textBoxWarranty.Text = string.Format("WARRANTY{0}{0}Job # {1}: {2}{0}{3}{0}Date: {4:d}{0}Installed by: {5}",
					Environment.NewLine, this.TheJob.Id, this.TheJob.Title, this.TheJob.Description, DateTime.Today, this._options.CompanyName);
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
