// Part of the STAND-IN for Microsoft ReportViewer's local report engine (see LocalReport.cs): reads what an
// .rdlc view says (data sets and their fields, text box values, formats, fonts, lengths) and evaluates the
// plain expressions such a view holds: literals, Parameters!X.Value, Fields!X.Value, First/Sum/Count(Fields!X.Value
// [, "DataSet"]), numbers added with +, IIf(a > b, x, y), joined with &; a text box in the Code 39 font "Free 3 of 9" is a bar code.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Reads an .rdlc view's data sets, fields and text box styling, and evaluates its value
    /// expressions against DataTables bound by data set name. The constructor maps each declared
    /// data set to the supplied source of the same name, throwing when one is missing, and records
    /// which column each field reads. Evaluate splits an expression on &amp; outside quotes and
    /// brackets. Sum then handles IIf with a single &gt; test and the + addition of numeric terms.
    /// Term resolves literals, parameters and field references, with First, Sum and Count working
    /// over the rows not marked deleted. Only this narrow subset of expression syntax is
    /// understood, unlike the real engine, which evaluates Visual Basic expressions.
    /// </summary>
    internal class Rdl
    {
        private static readonly Regex term = new Regex(@"^(?:(?<fn>First|Sum|Count)\()?\s*(?<kind>Fields|Parameters)!(?<name>\w+)\.Value\s*(?:,\s*""(?<ds>[^""]*)"")?\s*\)?$", RegexOptions.IgnoreCase);

        private readonly Dictionary<string, DataTable> tables = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Dictionary<string, string>> fields = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> parameters;

        /// <summary>Binds every data set the view declares to the data source of the same name.</summary>
        public Rdl(XElement report, ReportDataSourceCollection sources, Dictionary<string, string> parameters)
        {
            this.parameters = parameters;
            foreach (XElement dataSet in Elements(report, "DataSet"))
            {
                string name = (string)dataSet.Attribute("Name");
                ReportDataSource source = sources[name];
                if (source == null)
                {
                    throw new InvalidOperationException(string.Format("A data source instance has not been supplied for the data source '{0}'.", name));
                }
                tables[name] = (DataTable)source.Value;
                fields[name] = Elements(dataSet, "Field").ToDictionary(f => (string)f.Attribute("Name"), f => (string)Elements(f, "DataField").FirstOrDefault() ?? (string)f.Attribute("Name"), StringComparer.OrdinalIgnoreCase);
            }
        }

        public static IEnumerable<XElement> Elements(XElement root, string localName)
        {
            return root.Descendants().Where(e => e.Name.LocalName == localName);
        }

        public static string Value(XElement textbox)
        {
            return string.Concat(Elements(textbox, "Value").Select(v => v.Value));
        }

        public static string Format(XElement textbox)
        {
            return (string)Elements(textbox, "Format").FirstOrDefault();
        }

        public static double FontSize(XElement textbox)
        {
            XElement size = textbox == null ? null : Elements(textbox, "FontSize").FirstOrDefault();
            return size == null ? 9 : Length(size.Value, 9);
        }

        /// <summary>The Code 39 bar code font the views use (Free 3 of 9): the text is drawn as bars.</summary>
        public static bool IsBarCode(XElement textbox)
        {
            return (string)Elements(textbox, "FontFamily").FirstOrDefault() == "Free 3 of 9";
        }

        public static bool IsBold(XElement textbox)
        {
            return Elements(textbox, "FontWeight").Any(w => w.Value.StartsWith("Bold", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>An RDL length ("8.5in", "2cm", "10pt") in points.</summary>
        public static double Length(string length, double otherwise)
        {
            Match m = Regex.Match(length ?? "", @"^\s*([\d.]+)\s*(in|cm|mm|pt)\s*$");
            if (!m.Success)
            {
                return otherwise;
            }
            double value = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            switch (m.Groups[2].Value)
            {
                case "in": return value * 72;
                case "cm": return value * 72 / 2.54;
                case "mm": return value * 72 / 25.4;
                default: return value;
            }
        }

        public List<DataRow> Rows(string dataSet)
        {
            return tables[dataSet].Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
        }

        /// <summary>The text of a value expression, for the given row of the given data set (the first row when none).</summary>
        public string Evaluate(string expression, string dataSet, DataRow row, string format)
        {
            if (!expression.StartsWith("="))
            {
                return expression;
            }
            List<string> parts = Split(expression.Substring(1), '&');
            return string.Concat(parts.Select(p => Text(Sum(p, dataSet, row), parts.Count == 1 ? format : null)));
        }

        /// <summary>A term, the sum of the terms joined by + outside quotes and brackets, or IIf(a &gt; b, then, else).</summary>
        private object Sum(string text, string dataSet, DataRow row)
        {
            Match iif = Regex.Match(text.Trim(), @"^IIf\((.*)\)$", RegexOptions.IgnoreCase);
            if (iif.Success)
            {
                List<string> args = Split(iif.Groups[1].Value, ',');
                List<string> test = Split(args[0], '>');
                return Convert.ToDouble(Sum(test[0], dataSet, row) ?? 0) > Convert.ToDouble(Sum(test[1], dataSet, row) ?? 0) ? Sum(args[1], dataSet, row) : Sum(args[2], dataSet, row);
            }
            List<string> terms = Split(text, '+');
            return terms.Count == 1 ? Term(text.Trim(), dataSet, row) : terms.Select(t => Term(t.Trim(), dataSet, row)).Sum(v => v == null || v == DBNull.Value ? 0 : Convert.ToDouble(v));
        }

        private object Term(string text, string dataSet, DataRow row)
        {
            if (text.StartsWith("\""))
            {
                return text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
            }
            double number;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }
            Match m = term.Match(text);
            if (!m.Success)
            {
                // Any other expression, such as another function call or another operator, throws
                // here, where the real report engine would evaluate it as Visual Basic.
                throw new NotSupportedException(string.Format("The expression '{0}' is not supported by this report engine.", text));
            }
            string name = m.Groups["name"].Value;
            if (m.Groups["kind"].Value.Equals("Parameters", StringComparison.OrdinalIgnoreCase))
            {
                string value;
                return parameters.TryGetValue(name, out value) ? value : null;
            }
            string scope = m.Groups["ds"].Success ? m.Groups["ds"].Value : dataSet ?? tables.Keys.FirstOrDefault();
            if (!tables.ContainsKey(scope) || !fields[scope].ContainsKey(name))
            {
                throw new InvalidOperationException(string.Format("The field '{0}' is not declared in the data set '{1}'.", name, scope));
            }
            string column = fields[scope][name];
            List<DataRow> rows = Rows(scope);
            switch (m.Groups["fn"].Value.ToLowerInvariant())
            {
                case "sum":
                    return rows.Where(r => r[column] != DBNull.Value).Sum(r => Convert.ToDouble(r[column]));
                case "count":
                    return rows.Count(r => r[column] != DBNull.Value);
                case "first":
                    row = null;
                    break;
            }
            row = row ?? rows.FirstOrDefault();
            return row == null ? null : row[column];
        }

        private static string Text(object value, string format)
        {
            if (value == null || value == DBNull.Value || value is byte[])
            {
                return "";
            }
            IFormattable formattable = value as IFormattable;
            return formattable != null && !string.IsNullOrEmpty(format) ? formattable.ToString(format, CultureInfo.CurrentCulture) : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>The terms of an expression joined by the separator (&amp;, +) outside quotes and brackets.</summary>
        private static List<string> Split(string expression, char separator)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < expression.Length; i++)
            {
                char c = expression[i];
                if (c == '"') quoted = !quoted;
                else if (!quoted && c == '(') depth++;
                else if (!quoted && c == ')') depth--;
                else if (!quoted && depth == 0 && c == separator)
                {
                    parts.Add(expression.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(expression.Substring(start));
            return parts;
        }
    }
}
