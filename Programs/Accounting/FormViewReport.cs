using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using LANDAVEL.Client.Config;
using LANDAVEL.Client.Reports.Model;
using LANDAVEL.Client.Reports.Model.Enum;
using Microsoft.Reporting.WinForms;

namespace Accounting
{
	/// <summary>A report of the report tool shown inside Accounting: its view (.rdlc, by file name in the RDLC folder or by path)
	/// with the tables of its data sources (named DataSet_Table) and its parameters.</summary>
	public class FormViewReport : System.Windows.Forms.Form
	{
		private ReportViewer reportViewer1;

		public Reports Report { get; private set; }

		public FormViewReport(string reportName, List<ReportDataSourceInfo> dataSources, ReportParameter[] parameters, Reports report)
		{
			this.Report = report;
			this.reportViewer1 = new ReportViewer { Dock = DockStyle.Fill };
			this.Controls.Add(this.reportViewer1);
			this.Size = new System.Drawing.Size(900, 700);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = report.ToString();
			this.reportViewer1.LocalReport.ReportPath = File.Exists(reportName) ? reportName : Path.Combine(LANDAVELClientFolders.RDLCPath, reportName);
			foreach (ReportDataSourceInfo info in dataSources)
				foreach (string table in info.TableNames)
					this.reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(string.Format("{0}_{1}", info.DS.DataSetName, table), info.DS.Tables[table]));
			if (parameters != null)
				this.reportViewer1.LocalReport.SetParameters(parameters);
			this.Load += new EventHandler(this.FormViewReport_Load);
		}

		private void FormViewReport_Load(object sender, EventArgs e)
		{
			this.reportViewer1.RefreshReport();
		}
	}
}
