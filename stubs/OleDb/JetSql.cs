// Stand-in for System.Data.OleDb (the Jet SQL dialect): Jet/Access cannot run on Mono, so the work is handed
// to SQLite through Mono.Data.Sqlite. This turns the Jet SQL the product sends into SQLite SQL, only as far
// as the product uses it:
//   ? and @name markers -> ? (bound by position), @@IDENTITY -> last_insert_rowid(), SELECT [DISTINCT] TOP n ->
//   LIMIT n, "text" -> 'text', #date# -> 'yyyy-MM-dd HH:mm:ss', + next to a text literal -> ||, a / b -> a *1.0/ b
//   (Jet divides as floating point), x.Order -> x.[Order], Len/UCase/TimeValue -> length/upper/time,
//   DatePart and Now as SQLite functions, UPDATE (a INNER JOIN b ...) SET a.x = ... -> JoinUpdate.
// SQLite itself takes TRUE/FALSE, [brackets], LIKE with %, and parenthesised joins.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private static readonly Dictionary<string, string> Renamed = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Len", "length" }, { "UCase", "upper" }, { "TimeValue", "time" },
        };

        private static readonly Regex UpdateJoin = new Regex(
            @"^\s*UPDATE\s*(?<from>.*?\bJOIN\b.*?)\s+SET\s+(?<set>.*?)(?:\s+WHERE\s+(?<where>.*))?$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private static readonly Regex Column = new Regex(@"\[?(?<table>\w+)\]?\.\[?(?<column>\w+)\]?");

        internal static void RegisterFunctions()
        {
            SqliteFunction.RegisterFunction(typeof(DatePartFunction));
            SqliteFunction.RegisterFunction(typeof(NowFunction));
        }

        internal static string Translate(string jet)
        {
            var sql = new StringBuilder();
            string top = null, lastWord = null;
            bool afterText = false;
            for (int i = 0; i < jet.Length; )
            {
                char c = jet[i];
                int start = i, end = c == '[' || c == '#' ? jet.IndexOf(c == '[' ? ']' : '#', i + 1) : -1;
                DateTime date;
                if (char.IsWhiteSpace(c))
                {
                    sql.Append(c);
                    i++;
                    continue;
                }
                if (c == '\'' || c == '"')
                {
                    var text = new StringBuilder();
                    for (i++; i < jet.Length && (jet[i] != c || (i + 1 < jet.Length && jet[i + 1] == c)); i++)
                    {
                        if (jet[i] == c)
                            i++; // a doubled quote stands for one
                        text.Append(jet[i]);
                    }
                    sql.Append('\'').Append(text.Replace("'", "''")).Append('\'');
                    i++;
                    afterText = true;
                    continue;
                }
                if (c == '#' && end > 0 && DateTime.TryParse(jet.Substring(i + 1, end - i - 1), CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    sql.Append('\'').Append(date.ToString(DateFormat, CultureInfo.InvariantCulture)).Append('\'');
                    i = end + 1;
                }
                else if (c == '[' && end > 0)
                {
                    sql.Append(jet, i, end + 1 - i);
                    i = end + 1;
                }
                else if (c == '@' || c == '_' || char.IsLetter(c))
                {
                    for (i++; i < jet.Length && (char.IsLetterOrDigit(jet[i]) || jet[i] == '_' || jet[i] == '@'); i++) { }
                    string word = jet.Substring(start, i - start);
                    if (word.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase))
                        sql.Append("last_insert_rowid()");
                    else if (c == '@')
                        sql.Append('?');
                    else if (word.Equals("TOP", StringComparison.OrdinalIgnoreCase) && (lastWord == "SELECT" || lastWord == "DISTINCT"))
                    {
                        for (; i < jet.Length && (char.IsWhiteSpace(jet[i]) || char.IsDigit(jet[i])); i++) { }
                        top = jet.Substring(start + 3, i - start - 3).Trim();
                    }
                    else if (Renamed.ContainsKey(word) && NextIs(jet, i, '('))
                        sql.Append(Renamed[word]);
                    else if (sql.Length > 0 && sql[sql.Length - 1] == '.')
                        sql.Append('[').Append(word).Append(']'); // Labor.Order
                    else
                        sql.Append(word);
                    lastWord = word.ToUpperInvariant();
                }
                else if (c == '+' && (afterText || NextIs(jet, i + 1, '\'') || NextIs(jet, i + 1, '"')))
                {
                    sql.Append("||");
                    i++;
                }
                else
                {
                    sql.Append(c == '/' ? "*1.0/" : c.ToString());
                    i++;
                }
                afterText = false;
            }
            string result = sql.ToString().TrimEnd(' ', '\t', '\r', '\n', ';');
            return top == null ? result : result + " LIMIT " + top;
        }

        // whether the first character at or after i that is not white space is c
        private static bool NextIs(string text, int i, char c)
        {
            for (; i < text.Length && char.IsWhiteSpace(text[i]); i++) { }
            return i < text.Length && text[i] == c;
        }

        internal static int CountMarkers(string sql)
        {
            int count = 0;
            bool inText = false;
            foreach (char c in sql)
            {
                if (c == '\'')
                    inText = !inText;
                else if (c == '?' && !inText)
                    count++;
            }
            return count;
        }

        // Jet's UPDATE over a join, e.g. UPDATE (a INNER JOIN b ON ...) SET a.x = a.x + b.y WHERE ...: the target
        // is the table named on the left of the first SET item. Select reads the joined rows (the values of the
        // other tables that the SET items use, then the target's rowid); Update is run once per row read, so an
        // expression on the target's own columns (StockLength + mc.Length) adds up over its joined rows as in Jet.
        internal class JoinUpdate
        {
            public string Select;
            public string Update;
        }

        internal static JoinUpdate SplitJoinUpdate(string sql)
        {
            Match match = UpdateJoin.Match(sql);
            if (!match.Success)
                return null;
            string target = Column.Match(match.Groups["set"].Value).Groups["table"].Value;
            var columns = new List<string>();
            var sets = new List<string>();
            foreach (string item in match.Groups["set"].Value.Split(','))
            {
                string[] sides = item.Split(new[] { '=' }, 2);
                string value = Column.Replace(sides[1], m =>
                {
                    if (m.Groups["table"].Value.Equals(target, StringComparison.OrdinalIgnoreCase))
                        return m.Value;
                    columns.Add(m.Value);
                    return "?";
                });
                sets.Add(Column.Match(sides[0]).Groups["column"].Value + " = " + value);
            }
            // the target's rowid does not pass through SQLite's parenthesised joins, a column does
            string from = Regex.Replace(match.Groups["from"].Value, @"\[?\b" + target + @"\b\]?(?!\]?\s*\.)",
                "(SELECT rowid AS JetRowId, * FROM " + target + ") AS " + target, RegexOptions.IgnoreCase);
            columns.Add(target + ".JetRowId");
            return new JoinUpdate
            {
                Select = "SELECT " + string.Join(", ", columns) + " FROM " + from +
                         (match.Groups["where"].Success ? " WHERE " + match.Groups["where"].Value : ""),
                Update = "UPDATE " + target + " SET " + string.Join(", ", sets) + " WHERE rowid = ?",
            };
        }

        [SqliteFunction(Name = "DatePart", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class DatePartFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[1] == null || args[1] is DBNull)
                    return DBNull.Value;
                DateTime date = Convert.ToDateTime(args[1], CultureInfo.InvariantCulture);
                switch (Convert.ToString(args[0]).ToLowerInvariant())
                {
                    case "yyyy": return date.Year;
                    case "m": return date.Month;
                    case "d": return date.Day;
                    case "h": return date.Hour;
                    case "n": return date.Minute;
                    case "s": return date.Second;
                    default: throw new ArgumentException("DatePart interval not supported: " + args[0]);
                }
            }
        }

        [SqliteFunction(Name = "Now", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class NowFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture);
            }
        }
    }
}
