/*
 * Reads and writes the AppVersion value of the Config table in the accounting database.
 */
using System.Data;
using System.Data.OleDb;
using System.Text;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>
	/// Class for work with Config Table
	/// </summary>
	public class Config:DB_Object
	{
		/// <summary>
		/// Stays "1.0.0" until LoadConfig finds a non-null value.
		/// </summary>
		private string _appVersion="1.0.0";
		public string AppVersion
		{
			get { return this._appVersion; }
			set { this._appVersion = value; }
		}

		/// <summary>
		/// Points the inherited connection settings at the accounting database path.
		/// </summary>
		public Config():base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<DB_PASSWORD>";
		}
		/// <summary>
		/// Reads AppVersion from the first row returned. An empty table or a null value keeps the
		/// current value.
		/// </summary>
		public void LoadConfig()
		{
			this.SetDBState(true);
			
			StringBuilder sqls = new StringBuilder();
			sqls.Append("Select top 1 AppVersion ");
			sqls.Append("From Config ");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;
			OleDbDataReader reader = this.Command.ExecuteReader();
			if (reader.HasRows)
			{
				if (reader.Read())
				{
					if (!reader.IsDBNull(0)) _appVersion = reader.GetString(0);
				}
			}
			reader.Close();
			this.SetDBState(false);
		}
		/// <summary>
		/// The update has no WHERE clause, so it writes AppVersion into every row of Config.
		/// </summary>
		public void UpdateConfig()
		{
			this.SetDBState(true);
			
			StringBuilder sqls = new StringBuilder();
			sqls.Append("update Config set AppVersion=? ");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();

            this.Command.Parameters.Add("@AppVersion", OleDbType.VarChar, 255).Value = _appVersion;
			Command.ExecuteNonQuery();
			this.SetDBState(false);
		}
	}
}
