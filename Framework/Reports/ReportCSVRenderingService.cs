/*
 * Turns a report model into CSV bytes: a line with title and subtitle, then for each table block
 * its title, a header of its visible columns, and one line per row that is neither hidden nor
 * ignored. Other kinds of block are skipped. Every line goes through Line, which formats values
 * with the invariant culture.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using LANDAVEL.Client.Reports.Interfaces;
using LANDAVEL.Client.Reports.Model;

namespace LANDAVEL.Client.Reports.Controllers
{
    /// <summary>Renders a report model as CSV: per table its title, its column names, then its visible rows.</summary>
    public class ReportCSVRenderingService : IReportRenedringService
    {
        public byte[] RenderReport(ReportModel reportModel)
        {
            var csv = new StringBuilder();
            csv.AppendLine(Line(new object[] { reportModel.Title, reportModel.Subtitle }));
            foreach (TableEntity table in reportModel.Blocks.OfType<TableEntity>())
            {
                csv.AppendLine(Line(new object[] { table.Title }));
                csv.AppendLine(Line(table.Columns.Where(c => !c.Hidden).Select(c => (object)c.Name)));
                foreach (RowEntity row in table.Rows.Where(r => !r.Hidden && !r.IsIgnored))
                {
                    csv.AppendLine(Line(row.Cells.Where(c => !c.Hidden).Select(c => c.Value)));
                }
            }
            var encoding = new UTF8Encoding(true);
            // The UTF-8 byte order mark is put in front of the text.
            return encoding.GetPreamble().Concat(encoding.GetBytes(csv.ToString())).ToArray();
        }

        private static string Line(System.Collections.Generic.IEnumerable<object> values)
        {
            return string.Join(",", values.Select(v =>
            {
                string text = Convert.ToString(v, CultureInfo.InvariantCulture) ?? "";
                // A value holding a comma, quote or line break is wrapped in quotes with inner
                // quotes doubled, so 5"x3, wide becomes "5""x3, wide"; any other value is written
                // as it is.
                return text.IndexOfAny(new[] { ',', '"', '\n', '\r' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
            }));
        }
    }
}
