/*
 * Builds the invoice or summary invoice of one project through the shared reporting controller
 * when the window loads. It then shows either the path of the file or the controller's message.
 * TheProject and ReportType must be set before the form is shown. Open stays disabled until a path
 * has come back, and then passes that path to Explorer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Accounting.ClassLibrary;
using LANDAVEL.Client.Reports.Model.Enum;

namespace Accounting
{
	/// <summary>
	/// The invoice of a project (ReportType Invoice) or its summary to the customer (SummaryInvoice): built as PDF by the
	/// report tool's job report builder for the whole project; the window shows where it is and opens it.
	/// </summary>
	public class frmReportInvoice2 : System.Windows.Forms.Form
	{
		private Label labelFile;
		private Button buttonOpen;
		private Button buttonClose;

		public InvoiceReportType ReportType { get; set; }
		public Project TheProject { get; set; }
		/// <summary>The PDF written (empty until it is built).</summary>
		public string FileName { get; private set; }

		public frmReportInvoice2()
		{
			this.labelFile = new Label { Location = new Point(10, 15), Size = new Size(460, 40) };
			this.buttonOpen = new Button { Location = new Point(300, 65), Size = new Size(80, 25), Text = "Open", Enabled = false };
			this.buttonClose = new Button { Location = new Point(390, 65), Size = new Size(80, 25), Text = "Close", DialogResult = DialogResult.Cancel };
			this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
			this.Load += new EventHandler(this.frmReportInvoice2_Load);
			this.Controls.AddRange(new Control[] { this.labelFile, this.buttonOpen, this.buttonClose });
			this.CancelButton = this.buttonClose;
			this.ClientSize = new Size(480, 100);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Invoice";
			// Stays empty when the build returns no out parameters or throws.
			this.FileName = string.Empty;
		}

		private void frmReportInvoice2_Load(object sender, EventArgs e)
		{
			try
			{
				this.Text = string.Format("{0} – Project # {1}", this.ReportType == InvoiceReportType.Invoice ? "Invoice" : "Summary Invoice", this.TheProject.Id);
				// Invoice maps to Reports.Invoice and every other ReportType to
				// Reports.ExtInvoice; this value goes into the parameter array after the project
				// id.
				Reports report = this.ReportType == InvoiceReportType.Invoice ? Reports.Invoice : Reports.ExtInvoice;
				Program.reportingController.StartBuildReport(Reports.Invoice, new object[] { this.TheProject.Id, null, report, true }, false);
				// Out parameters are read from OpState right after the call. Null means no file
				// was made, and OpState.Message gives the reason; Convert.ToString turns a null
				// message into an empty label.
				object[] result = Program.reportingController.OpState.OutParameters;
				if (result == null)
				{
					this.labelFile.Text = Convert.ToString(Program.reportingController.OpState.Message);
					return;
				}
				// The second out parameter holds the path of the file that was written.
				this.FileName = result[1].ToString();
				this.labelFile.Text = this.FileName;
				this.buttonOpen.Enabled = true;
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void buttonOpen_Click(object sender, EventArgs e)
		{
			// The path is quoted so that a folder name with spaces reaches explorer.exe as one
			// argument.
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("explorer.exe", string.Format("\"{0}\"", this.FileName)) { UseShellExecute = false });
		}
	}
}
