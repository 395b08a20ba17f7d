/*
 * Shows the cost accounting report in a ReportViewer fed by a dataset handed in by the caller. On
 * Load a wait window is shown while PrepareReport binds the embedded report definition to the
 * CostAccounting table and hooks the subreport and render handlers. RefreshReport then renders,
 * and every subreport is given the Material table.
 */
using Accounting.Datasets;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Accounting
{
	public class frmReportCostAccounting2 : System.Windows.Forms.Form
	{
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
		private DatasetCostAccounting dsCostAccounting;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Makes the page jump in reportViewer_RenderingComplete run only after the first render.
		/// </summary>
		private bool firstRenderDone = false;

		public frmReportCostAccounting2(DatasetCostAccounting dsData)
		{
			InitializeComponent();

			// Replaces the empty dataset created by InitializeComponent with the caller's data.
			dsCostAccounting = dsData;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmReportCostAccounting2));
            this.dsCostAccounting = new Accounting.Datasets.DatasetCostAccounting();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.dsCostAccounting)).BeginInit();
            this.SuspendLayout();
            // 
            // dsCostAccounting
            // 
            this.dsCostAccounting.DataSetName = "DatasetCostAccounting";
            this.dsCostAccounting.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsCostAccounting.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer.Location = new System.Drawing.Point(0, 0);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowBackButton = false;
            this.reportViewer.ShowCredentialPrompts = false;
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.Size = new System.Drawing.Size(480, 350);
            this.reportViewer.TabIndex = 0;
            // 
            // frmReportCostAccounting2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(480, 350);
            this.Controls.Add(this.reportViewer);
            this.Name = "frmReportCostAccounting2";
            this.ShowInTaskbar = false;
            this.Text = "Cost accounting report";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmReportCostAccounting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dsCostAccounting)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void PrepareReport()
		{
			this.reportViewer.LocalReport.ReportEmbeddedResource = "Accounting.Reports.ReportViewerCostAccounting.rdlc";		
			// The data source name must match the dataset name used in the report definition.
			this.reportViewer.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DatasetCostAccounting_CostAccounting", this.dsCostAccounting.Tables["CostAccounting"]));
			this.reportViewer.LocalReport.SubreportProcessing +=  new Microsoft.Reporting.WinForms.SubreportProcessingEventHandler(this.LocalReport_SubreportProcessing);            
			this.reportViewer.ProcessingMode = Microsoft.Reporting.WinForms.ProcessingMode.Local;
			this.reportViewer.RenderingComplete  +=new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.reportViewer_RenderingComplete);
		}

        private void LocalReport_SubreportProcessing(object sender, Microsoft.Reporting.WinForms.SubreportProcessingEventArgs e)
        {
			// Every subreport gets the same Material table, whichever subreport is being
			// processed.
			e.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DatasetCostAccounting_Material", this.dsCostAccounting.Tables["Material"]));
        }

        private void reportViewer_RenderingComplete(object sender, Microsoft.Reporting.WinForms.RenderingCompleteEventArgs e)
		{
			if(!firstRenderDone) 
			{
				firstRenderDone = true;
				try
				{
					// On the first render, jumps to the last page and back to page 1; any
					// exception is ignored.
					reportViewer.CurrentPage = reportViewer.LocalReport.GetTotalPages();
					reportViewer.CurrentPage = 1;
					reportViewer.Invalidate();
				}
				catch{}
			}
			firstRenderDone = true;
		}

		private void frmReportCostAccounting_Load(object sender, System.EventArgs e)
		{
			frmWait frm = new frmWait();

			try
			{
				frm.ShowCenter(this);
				PrepareReport();
				frm.Close();
				frm.Dispose();
			}
			catch (ApplicationException ex)
			{
				ErrorShow(ex.Message);
			}
			finally
			{
				if(!frm.IsDisposed)
				{
					frm.Dispose();
				}
			}

			// Runs even when preparing the report failed.
			reportViewer.RefreshReport();
		}

		private void ErrorShow(string ErrorMessage)
		{
			MessageBox.Show(ErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
