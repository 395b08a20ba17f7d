// STAND-IN for Microsoft ReportViewer's local report engine (Microsoft.Reporting.WinForms: ReportViewer,
// LocalReport, ReportDataSource, ReportParameter, SubreportProcessing, Warning), which is not served for this
// machine and does not run on Mono. Only the members the report builders call. LocalReport reads the .rdlc
// view named by ReportPath and Render("PDF") writes a real PDF (through PDFsharp) of what the view says:
// its text boxes (titles, parameters), its tables (header row, one detail row per row of the data set the
// table names, the columns and widths the view gives) and its subreports. As the real engine does, it refuses
// parameters the view does not declare and a render without a data source for each data set the view declares.
// The viewer control (ReportViewer.RefreshReport) renders the report to a PDF file in the temp folder (named after
// the view) and shows the page count, that file and the data sources it was given as plain tables.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode
    {
        Local,
        Remote
    }

    public class RenderingCompleteEventArgs : EventArgs
    {
        internal RenderingCompleteEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }

    public delegate void RenderingCompleteEventHandler(object sender, RenderingCompleteEventArgs e);

    public class ReportViewer : UserControl
    {
        private readonly LocalReport localReport = new LocalReport();
        private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9) };
        private int currentPage = 1;

        public ReportViewer()
        {
            Controls.Add(view);
        }

        public LocalReport LocalReport
        {
            get { return localReport; }
        }

        public ProcessingMode ProcessingMode { get; set; }
        public bool ShowBackButton { get; set; }
        public bool ShowCredentialPrompts { get; set; }
        public bool ShowDocumentMapButton { get; set; }

        public int CurrentPage
        {
            get { return currentPage; }
            set { currentPage = Math.Max(1, Math.Min(value, localReport.GetTotalPages())); }
        }

        public event RenderingCompleteEventHandler RenderingComplete;

        /// <summary>Renders the report (PDF in the temp folder) and shows it; an error is shown in the view, as the real control does.</summary>
        public void RefreshReport()
        {
            Exception error = null;
            try
            {
                view.Text = localReport.RenderToFile();
                view.Select(0, 0);
                currentPage = 1;
            }
            catch (Exception ex)
            {
                error = ex;
                view.Text = "An error occurred during local report processing." + Environment.NewLine + ex.Message;
            }
            RenderingComplete?.Invoke(this, new RenderingCompleteEventArgs(error));
        }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        public ReportDataSource this[string name]
        {
            get { return this.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new List<string> { value };
        }

        public string Name { get; set; }
        public List<string> Values { get; private set; }
    }

    public class Warning
    {
        public string Message { get; set; }
    }

    public class SubreportProcessingEventArgs : EventArgs
    {
        internal SubreportProcessingEventArgs(string reportPath)
        {
            ReportPath = reportPath;
            DataSources = new ReportDataSourceCollection();
        }

        public string ReportPath { get; private set; }
        public ReportDataSourceCollection DataSources { get; private set; }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class LocalReport
    {
        private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private Assembly resourceAssembly;
        private string embeddedResource;
        private int totalPages;

        public string ReportPath { get; set; }

        /// <summary>A view embedded in the assembly that names it (the caller's, as the real engine takes it).</summary>
        public string ReportEmbeddedResource
        {
            get { return embeddedResource; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                embeddedResource = value;
                resourceAssembly = Assembly.GetCallingAssembly();
            }
        }

        public int GetTotalPages()
        {
            return totalPages;
        }

        public ReportDataSourceCollection DataSources
        {
            get { return dataSources; }
        }

        public event SubreportProcessingEventHandler SubreportProcessing;

        public void SetParameters(IEnumerable<ReportParameter> reportParameters)
        {
            var declared = new HashSet<string>(Rdl.Elements(LoadDefinition(null), "ReportParameter").Select(p => (string)p.Attribute("Name")), StringComparer.OrdinalIgnoreCase);
            foreach (ReportParameter parameter in reportParameters)
            {
                if (!declared.Contains(parameter.Name))
                {
                    throw new InvalidOperationException(string.Format("An attempt was made to set a report parameter '{0}' that is not defined in this report.", parameter.Name));
                }
                parameters[parameter.Name] = parameter.Values.FirstOrDefault();
            }
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException(string.Format("The rendering extension '{0}' is not available here; only PDF is.", format));
            }
            var writer = new PdfReportWriter(LoadDefinition(null));
            Render(writer, writer.Report, dataSources);
            totalPages = writer.PageCount;
            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];
            return writer.Save();
        }

        /// <summary>Renders to a PDF file in the temp folder; returns the text of the view: pages, file, data sources as plain tables.</summary>
        internal string RenderToFile()
        {
            string mimeType, encoding, extension;
            string[] streams;
            Warning[] warnings;
            string file = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(embeddedResource ?? ReportPath) + ".pdf");
            rendered.Clear();
            File.WriteAllBytes(file, Render("PDF", null, out mimeType, out encoding, out extension, out streams, out warnings));
            var text = new StringBuilder(string.Format("Page 1 of {0}    {1}", totalPages, file)).AppendLine();
            foreach (ReportDataSource source in dataSources.Concat(rendered))
            {
                var table = source.Value as System.Data.DataTable;
                text.AppendLine().AppendLine(source.Name);
                if (table == null) continue;
                text.AppendLine(string.Join("\t", table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName)));
                foreach (System.Data.DataRow row in table.Rows)
                {
                    text.AppendLine(string.Join("\t", row.ItemArray.Select(v => Convert.ToString(v))));
                }
            }
            return text.ToString();
        }

        private readonly List<ReportDataSource> rendered = new List<ReportDataSource>();

        /// <summary>The view itself (name null) or a subreport next to it: a file by ReportPath, or a resource by ReportEmbeddedResource.</summary>
        private XElement LoadDefinition(string name)
        {
            if (embeddedResource != null)
            {
                string resource = name == null ? embeddedResource : embeddedResource.Substring(0, embeddedResource.LastIndexOf('.', embeddedResource.Length - 6) + 1) + name + ".rdlc";
                using (Stream stream = resourceAssembly.GetManifestResourceStream(resource))
                {
                    if (stream == null)
                    {
                        throw new FileNotFoundException(string.Format("The report definition '{0}' could not be found.", resource), resource);
                    }
                    return XDocument.Load(stream).Root;
                }
            }
            string path = name == null ? ReportPath : Path.Combine(Path.GetDirectoryName(ReportPath), name + ".rdlc");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                throw new FileNotFoundException(string.Format("The report definition '{0}' could not be found.", path), path);
            }
            return XDocument.Load(path).Root;
        }

        /// <summary>Writes the report items of the definition in their order, with the data sources given for it.</summary>
        private void Render(PdfReportWriter writer, XElement report, ReportDataSourceCollection sources)
        {
            var data = new Rdl(report, sources, parameters);
            foreach (XElement item in Rdl.Elements(report, "Body").First().Elements().Where(e => e.Name.LocalName == "ReportItems").SelectMany(e => e.Elements()))
            {
                switch (item.Name.LocalName)
                {
                    case "Textbox":
                        writer.WriteText(data.Evaluate(Rdl.Value(item), null, null, Rdl.Format(item)), Rdl.FontSize(item), Rdl.IsBold(item));
                        break;
                    case "Tablix":
                        WriteTable(writer, data, item);
                        break;
                    case "Subreport":
                        string name = (string)Rdl.Elements(item, "ReportName").First();
                        var e = new SubreportProcessingEventArgs(name);
                        SubreportProcessing?.Invoke(this, e);
                        rendered.AddRange(e.DataSources);
                        Render(writer, LoadDefinition(name), e.DataSources);
                        break;
                }
            }
        }

        /// <summary>A table: its rows without field references once (the first one, the header, again on each page), the others once per row of its data set.</summary>
        private static void WriteTable(PdfReportWriter writer, Rdl data, XElement tablix)
        {
            string dataSet = (string)Rdl.Elements(tablix, "DataSetName").First();
            double[] widths = Rdl.Elements(tablix, "TablixColumn").Select(c => Rdl.Length((string)Rdl.Elements(c, "Width").First(), 72)).ToArray();
            bool first = true;
            foreach (XElement row in Rdl.Elements(tablix, "TablixRow"))
            {
                XElement[] cells = Rdl.Elements(row, "TablixCell").Select(c => Rdl.Elements(c, "Textbox").FirstOrDefault()).ToArray();
                bool detail = cells.Any(c => c != null && Rdl.Value(c).Contains("Fields!") && !Rdl.Value(c).Contains("("));
                foreach (System.Data.DataRow dataRow in detail ? data.Rows(dataSet) : new List<System.Data.DataRow> { null })
                {
                    string[] texts = cells.Select(c => c == null ? "" : data.Evaluate(Rdl.Value(c), dataSet, dataRow, Rdl.Format(c))).ToArray();
                    writer.WriteRow(widths, texts, Rdl.FontSize(cells.FirstOrDefault(c => c != null)), first && !detail, cells.Select(c => c != null && Rdl.IsBarCode(c)).ToArray());
                }
                first = false;
            }
            writer.EndTable();
        }
    }
}
