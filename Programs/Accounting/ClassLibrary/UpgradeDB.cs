using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>
	/// Creates the Accounting DB (LANDAVELAccountingFolders.DBFullPath) from the schema shipped beside the
	/// programs (Schema\Accounting.sql) when it is missing, and upgrades an existing one to it: missing
	/// tables are created (with their seed rows), missing columns added. Config.AppVersion records the
	/// version of the program that did it; Upgrade tells whether that version was another one before.
	/// </summary>
	public class UpgradeDB : DB_Object
	{
		private static readonly Regex CreateTable = new Regex(@"^\s*CREATE\s+TABLE\s+(\w+)\s*\((.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static readonly Regex InsertInto = new Regex(@"^\s*INSERT\s+INTO\s+(\w+)", RegexOptions.IgnoreCase);

		public UpgradeDB() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
		}

		public bool Upgrade()
		{
			Log.Write(this, "Upgrade " + this.FullPath);
			string script = File.ReadAllText(Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, "Schema", "Accounting.sql"));
			string[] statements = string.Join("\n", script.Split('\n').Where(line => !line.TrimStart().StartsWith("--")).ToArray())
				.Split(';').Where(s => s.Trim().Length > 0).ToArray();

			// an empty file is an empty database
			if (!File.Exists(this.FullPath))
				File.Create(this.FullPath).Dispose();

			List<string> created = new List<string>();
			this.SetDBState(true);
			this.StartTransaction();
			try
			{
				foreach (string statement in statements)
				{
					Match table = CreateTable.Match(statement);
					Match insert = InsertInto.Match(statement);
					if (table.Success && !this.Exists(table.Groups[1].Value, "*"))
					{
						this.Execute(statement);
						created.Add(table.Groups[1].Value);
					}
					else if (table.Success)
					{
						foreach (string column in table.Groups[2].Value.Split(',').Select(c => c.Trim()))
						{
							if (!this.Exists(table.Groups[1].Value, column.Split(' ', '\t', '\n')[0]))
								this.Execute(string.Format("ALTER TABLE {0} ADD COLUMN {1}", table.Groups[1].Value, column));
						}
					}
					else if (insert.Success && created.Contains(insert.Groups[1].Value))
					{
						this.Execute(statement);
					}
				}
				this.CommitDB();
			}
			catch
			{
				this.RollbackDB();
				throw;
			}
			finally
			{
				this.SetDBState(false);
			}

			Config config = new Config();
			config.LoadConfig();
			string version = config.AppVersion;
			config.AppVersion = this.GetType().Assembly.GetName().Version.ToString();
			config.UpdateConfig();
			return version != config.AppVersion;
		}

		private void Execute(string sql)
		{
			this.Command.CommandText = sql;
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.ExecuteNonQuery();
		}

		/// <summary>Whether the table (column "*") or its column exists.</summary>
		private bool Exists(string table, string column)
		{
			try
			{
				this.Execute(string.Format("select {0} from {1} where 1=0", column, table));
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
