using System;
using System.IO;
using System.Linq;
using Accounting.ClassLibrary;
using LANDAVEL.Client.Config;

namespace LANDAVEL.Tests.Accounting
{
	/// <summary>
	/// The Accounting DB of the tests (LANDAVELAccountingFolders.DBFullPath under the tests' root), made afresh by
	/// the program's own UpgradeDB, and the client cut log beside it; rows are written through the data classes' Command.
	/// </summary>
	internal static class AccountingDb
	{
		public static void Fresh()
		{
			// File.Delete does not throw when the file is missing, so this works on the first run
			// too; with the file gone, UpgradeDB builds every table from nothing.
			File.Delete(LANDAVELAccountingFolders.DBFullPath);
			new UpgradeDB().Upgrade();
		}

		/// <summary>A fresh client cut log (the program does not make it: the client's deployment does).</summary>
		public static void FreshCutlog()
		{
			File.Delete(LANDAVELClientFolders.CutlogDBFullFileName);
			// Dispose closes the handle that File.Create leaves open, so the statements below can
			// open the empty file.
			File.Create(LANDAVELClientFolders.CutlogDBFullFileName).Dispose();
			string script = File.ReadAllText(Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, "Schema", "ClientCutLog.sql"));
			// Whole-line -- comments are removed before the split on ';', so a semicolon inside
			// one cannot cut a statement in two.
			string sql = string.Join("\n", script.Split('\n').Where(l => !l.TrimStart().StartsWith("--")));
			foreach (string statement in sql.Split(';').Where(s => s.Trim().Length > 0))
			{
				Execute(new Cuts(), statement);
			}
		}

		public static void Execute(string sql, params object[] values)
		{
			Execute(new Config(), sql, values);
		}

		/// <summary>Inserts the row ("insert into Table ...") into the Accounting DB; returns its Id.</summary>
		public static int Insert(string sql, params object[] values)
		{
			Execute(new Config(), sql, values);
			// The table name is the third word: "insert into Labor (Name) ..." splits to insert,
			// into, Labor. max(Id) is the new row's Id only while nothing else inserts in between.
			return Convert.ToInt32(Scalar("select max(Id) from " + sql.Split(' ', '(')[2]));
		}

		public static object Scalar(string sql, params object[] values)
		{
			return Scalar(new Config(), sql, values);
		}

		public static void Execute(DB_Object db, string sql, params object[] values)
		{
			Prepare(db, sql, values);
			db.Command.ExecuteNonQuery();
			db.SetDBState(false);
		}

		public static object Scalar(DB_Object db, string sql, params object[] values)
		{
			Prepare(db, sql, values);
			object value = db.Command.ExecuteScalar();
			db.SetDBState(false);
			return value;
		}

		private static void Prepare(DB_Object db, string sql, object[] values)
		{
			db.SetDBState(true);
			db.Command.CommandText = sql;
			db.Command.Parameters.Clear();
			foreach (object value in values)
			{
				db.Command.Parameters.AddWithValue("?", value);
			}
		}
	}
}
