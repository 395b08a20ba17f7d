using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

using LANDAVEL.Client.Framework.DAL;

namespace Accounting.ClassLibrary
{
	/// <summary>Small helpers of the quick reports: the VIN as shown, and the period / user filters of their queries.</summary>
	public static class Utile
	{
		/// <summary>A VIN as the reports show it: trimmed, upper case; an employee cut ("EmpID:user") has none.</summary>
		public static string GetCorrectVin(string vin)
		{
			if (vin == null) return "";
			vin = vin.Trim();
			if (vin.StartsWith("EmpID:", StringComparison.OrdinalIgnoreCase)) return "";
			return vin.ToUpperInvariant();
		}

		/// <summary>and column between from and to.</summary>
		internal static void AppendPeriod(StringBuilder sqls, OleDbCommand command, string column, DateTime from, DateTime to)
		{
			sqls.Append("and " + column + ">=? and " + column + "<=? ");
			command.Parameters.Add("@From", OleDbType.Date).Value = from;
			command.Parameters.Add("@To", OleDbType.Date).Value = to;
		}

		/// <summary>and column = username, unless the choice is every user (" All Users " of frmQR, or none).</summary>
		internal static void AppendUser(StringBuilder sqls, OleDbCommand command, string column, string username)
		{
			if (username == null || username.Trim().Length == 0 || username.Trim() == "All Users") return;
			sqls.Append("and " + column + "=? ");
			command.Parameters.Add("@Username", OleDbType.VarChar, 255).Value = username;
		}

		/// <summary>The adapter of the query; it opens and closes the connection itself when it fills.</summary>
		internal static OleDbDataAdapter ReportAdapter(DB_Object db, StringBuilder sqls)
		{
			db.Command.CommandText = sqls.ToString();
			db.Command.CommandType = CommandType.Text;
			db.SetDBState(false);
			return new OleDbDataAdapter(db.Command);
		}
	}
}
