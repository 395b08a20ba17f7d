/*
 * Prints one purchase order with a local RDLC report. On load, the order's items fill a DataTable
 * and the order and its vendor become report parameters. The report is then rendered to PDF bytes,
 * written to PO_<id>.pdf in the reports folder and drawn by the viewer. ThePO must be set before
 * the form is shown, and Open does nothing while ReportFile is still null.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Accounting.ClassLibrary;
using LANDAVEL.Client.Config;
using Microsoft.Reporting.WinForms;
using TalneVan;

namespace Accounting
{
	/// <summary>
	/// The printout of a purchase order (ThePO): the view ReportViewerPO.rdlc filled with the order's items, the
	/// order and its vendor as parameters, rendered as PDF into the reports folder and shown in the viewer; Open shows the PDF.
	/// </summary>
	public class frmReportPO2 : Form
	{
		private ReportViewer reportViewer = new ReportViewer();
		private Label labelFile = new Label();

		public PO ThePO { get; set; }

		/// <summary>The PDF written.</summary>
		public string ReportFile { get; private set; }

		public frmReportPO2()
		{
			this.Text = "Purchase Order";
			Button buttonOpen = new Button();
			buttonOpen.Text = "Open";
			buttonOpen.Dock = DockStyle.Right;
			// Quoted so that a path with spaces reaches explorer.exe as one argument.
			buttonOpen.Click += delegate { if (this.ReportFile != null) Process.Start("explorer.exe", "\"" + this.ReportFile + "\""); };
			this.labelFile.Dock = DockStyle.Fill;
			this.labelFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.reportViewer.Dock = DockStyle.Fill;
			Panel bar = new Panel();
			bar.Dock = DockStyle.Bottom;
			bar.Height = 30;
			bar.Controls.Add(this.labelFile);
			bar.Controls.Add(buttonOpen);
			this.Controls.Add(this.reportViewer);
			this.Controls.Add(bar);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Size = new System.Drawing.Size(720, 300);
			this.Load += new EventHandler(this.frmReportPO2_Load);
		}

		private void frmReportPO2_Load(object sender, EventArgs e)
		{
			try
			{
				DataTable items = new DataTable("POItem");
				this.ThePO.POItemAdapter().Fill(items);
				Vendor vendor = this.ThePO.TheVendor;
				LocalReport report = this.reportViewer.LocalReport;
				report.ReportPath = Path.Combine(LANDAVELClientFolders.RDLCPath, "ReportViewerPO.rdlc");
				// This name must match the dataset named in the .rdlc, or the report's table gets
				// no data.
				report.DataSources.Add(new ReportDataSource("DatasetPO_POItem", items));
				// Trim removes commas and spaces left at the ends by empty vendor fields. With
				// only Name "Acme" set, "Acme, , ,  " becomes "Acme", but empty fields between
				// filled ones still leave ", ," inside.
				report.SetParameters(new ReportParameter[] {
					new ReportParameter("PONumber", this.ThePO.Id.ToString()),
					new ReportParameter("Created", this.ThePO.DateCreated.ToShortDateString()),
					new ReportParameter("Status", this.ThePO.Status.ToString()),
					new ReportParameter("Total", this.ThePO.Amount.ToString("c")),
					new ReportParameter("Vendor", string.Format("{0}, {1}, {2}, {3} {4}", vendor.Name, vendor.Address, vendor.City, vendor.State, vendor.Zip).Trim(',', ' ')) });

				string mimeType, encoding, extension;
				string[] streams;
				Warning[] warnings;
				// The same LocalReport is rendered here and drawn later by the viewer, so the file
				// and the screen use one set of data and parameters.
				byte[] pdf = report.Render("PDF", null, out mimeType, out encoding, out extension, out streams, out warnings);
				// There is one file per order id, so printing the same order again overwrites the
				// earlier PDF.
				this.ReportFile = Path.Combine(LANDAVELClientFolders.ReportsPath, string.Format("PO_{0}.pdf", this.ThePO.Id));
				File.WriteAllBytes(this.ReportFile, pdf);
				this.labelFile.Text = this.ReportFile;
				this.reportViewer.RefreshReport();
				this.Text = "Purchase Order # " + this.ThePO.Id;
			}
			catch (Exception ex)
			{
				// Errors go to the shared handler under the Accounting application name and are
				// then shown; the label and the title stay as they were.
				ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}
	}
}
