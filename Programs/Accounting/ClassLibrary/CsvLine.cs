/*
 * Builds and splits one CSV line. Strings are quoted with their inner quotes doubled, other values
 * are formatted with the invariant culture, and Split removes the quoting again.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Accounting.ClassLibrary
{
	/// <summary>One line of the cost accounting CSV files: fields separated by commas, text in quotes, numbers invariant.</summary>
	internal static class CsvLine
	{
		public static string Join(params object[] fields)
		{
			StringBuilder line = new StringBuilder();
			for (int i = 0; i < fields.Length; i++)
			{
				if (i > 0) line.Append(',');
				// Only strings are quoted. For example, Join("a,b", 1.5) gives the quoted a,b
				// followed by ,1.5, so the comma in the text is not read as a separator.
				if (fields[i] is string) line.Append('"').Append(((string)fields[i]).Replace("\"", "\"\"")).Append('"');
				else line.Append(string.Format(CultureInfo.InvariantCulture, "{0}", fields[i]));
			}
			return line.ToString();
		}

		public static string[] Split(string line)
		{
			List<string> fields = new List<string>();
			StringBuilder field = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < line.Length; i++)
			{
				char c = line[i];
				// Inside quotes, a doubled quote is one literal quote; any other quote turns
				// quoting on or off, and commas inside quotes stay part of the field.
				if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
				else if (c == '"') quoted = !quoted;
				else if (c == ',' && !quoted) { fields.Add(field.ToString()); field.Length = 0; }
				else field.Append(c);
			}
			// The last field is added after the loop, so n commas give n+1 fields and an empty
			// line gives one empty field.
			fields.Add(field.ToString());
			return fields.ToArray();
		}

		public static double Double(string text)
		{
			return text.Length == 0 ? 0 : double.Parse(text, CultureInfo.InvariantCulture);
		}
	}
}
