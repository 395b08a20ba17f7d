/*
 * Reads and writes the Accounting options kept in three tables of the Accounting database: the
 * shared paths, the one company row and the price settings of the user passed to the constructor.
 * LoadOptions runs the three loads in turn. The paths and settings keep their initial defaults
 * wherever a table has no row or a column is null. Each Update method writes one table: the
 * company is replaced by a delete then an insert, and the settings are updated or inserted
 * depending on whether the user already has a row. LoadUserNameAndPassowrdFromLANDAVEL points the
 * object at another database for one query and puts the Accounting path back afterwards.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>
	/// The options of Accounting: the paths of the client databases and the company logo (table OptionsPath, one
	/// row for all users), the company printed on reports (table OptionsCompany, one row) and the price settings of
	/// one user (table OptionsSettings).
	/// </summary>
	public class Options : DB_Object
	{
		private string _username = "";
		/// <summary>
		/// These client DB file names stay in use until LoadOptionsPath finds non-null values in
		/// OptionsPath.
		/// </summary>
		private string _landavelPath = LANDAVELClientFolders.ClientDBFullFileName;
		private string _cutlogPath = LANDAVELClientFolders.CutlogDBFullFileName;
		private double _laborRate = 0;
		/// <summary>
		/// The multipliers default to 1 and the rate, length addition and days to 0; these are the
		/// values kept when the user has no OptionsSettings row.
		/// </summary>
		private double _laborMultiplier = 1;
		private double _materialMultiplier = 1;
		private double _lengthAddition = 0;
		private int _cutDays = 0;

		/// <summary>The client DB (car makes, models, years).</summary>
		public string LandavelPath
		{
			get { return this._landavelPath; }
			set { this._landavelPath = value; }
		}
		/// <summary>The client cut log DB.</summary>
		public string CutlogPath
		{
			get { return this._cutlogPath; }
			set { this._cutlogPath = value; }
		}
		public double LaborRate
		{
			get { return this._laborRate; }
			set { this._laborRate = value; }
		}
		public double LaborMultiplier
		{
			get { return this._laborMultiplier; }
			set { this._laborMultiplier = value; }
		}
		public double MaterialMultiplier
		{
			get { return this._materialMultiplier; }
			set { this._materialMultiplier = value; }
		}
		/// <summary>Inches added to the length of each cut.</summary>
		public double LengthAddition
		{
			get { return this._lengthAddition; }
			set { this._lengthAddition = value; }
		}
		/// <summary>How many days back the cuts are listed (0: all).</summary>
		public int CutDays
		{
			get { return this._cutDays; }
			set { this._cutDays = value; }
		}

		/// <summary>The company logo printed on reports.</summary>
		public string LogoPath { get; set; }
		public string CompanyName { get; set; }
		public string Address { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Zip { get; set; }
		public string Phone { get; set; }
		public string Fax { get; set; }
		public string Contact { get; set; }

		/// <summary>The CD key of the client's licence holder (LoadUserNameAndPassowrdFromLANDAVEL).</summary>
		public string CustomerCDKey { get; set; }

		public Options(string username) : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
			this._username = username;
		}

		public void LoadOptions()
		{
			this.LoadOptionsPath();
			this.LoadOptionsCompany();
			this.LoadOptionsSettings();
		}

		/// <summary>Reads the licence holder of the LANDAVEL client from the client registry DB.</summary>
		public void LoadUserNameAndPassowrdFromLANDAVEL()
		{
			// FullPath points at the client registry DB only while this query runs; the finally
			// puts the Accounting path back even when the query throws, so later calls on this
			// object go to the Accounting database again.
			string accountingPath = this.FullPath;
			this.FullPath = System.IO.Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.REGDB_FILENAME);
			try
			{
				this.SetDBState(true);
				this.Command.CommandText = "Select top 1 CDKey From Customer";
				this.Command.CommandType = CommandType.Text;
				this.Command.Parameters.Clear();
				// Convert.ToString turns a null or DBNull result, such as an empty Customer table
				// gives, into an empty string rather than null.
				this.CustomerCDKey = Convert.ToString(this.Command.ExecuteScalar());
				this.SetDBState(false);
			}
			finally
			{
				this.FullPath = accountingPath;
			}
		}

		public void LoadOptionsPath()
		{
			this.SetDBState(true);
			// Only the first row is read; UpdateOptionsPath has no Where clause and writes its
			// values to every row of this table.
			this.Command.CommandText = "Select top 1 LandavelPath, CutlogPath, LogoPath From OptionsPath";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();

			OleDbDataReader reader = this.Command.ExecuteReader();
			if (reader.Read())
			{
				if (!reader.IsDBNull(0)) this._landavelPath = reader.GetString(0);
				if (!reader.IsDBNull(1)) this._cutlogPath = reader.GetString(1);
				if (!reader.IsDBNull(2)) this.LogoPath = reader.GetString(2);
			}
			reader.Close();
			this.SetDBState(false);
		}

		public void LoadOptionsCompany()
		{
			this.SetDBState(true);
			this.Command.CommandText = "Select top 1 Name, Address, City, State, Zip, Phone, Fax, Contact From OptionsCompany";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();

			OleDbDataReader reader = this.Command.ExecuteReader();
			if (reader.Read())
			{
				// Convert.ToString turns null columns into empty strings, so after a read no
				// company field is null; with no row the fields keep their previous values.
				this.CompanyName = Convert.ToString(reader[0]);
				this.Address = Convert.ToString(reader[1]);
				this.City = Convert.ToString(reader[2]);
				this.State = Convert.ToString(reader[3]);
				this.Zip = Convert.ToString(reader[4]);
				this.Phone = Convert.ToString(reader[5]);
				this.Fax = Convert.ToString(reader[6]);
				this.Contact = Convert.ToString(reader[7]);
			}
			reader.Close();
			this.SetDBState(false);
		}

		/// <summary>Stores the company (the table holds one row).</summary>
		public void UpdateOptionsCompany()
		{
			this.SetDBState(true);
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			// Deleting every row first keeps OptionsCompany at a single row, whatever it held
			// before.
			this.Command.CommandText = "delete from OptionsCompany";
			this.Command.ExecuteNonQuery();
			this.Command.CommandText = "insert into OptionsCompany (Name, Address, City, State, Zip, Phone, Fax, Contact) values (?,?,?,?,?,?,?,?)";
			// The values are added in the order of the insert's column list; all eight share the
			// name @Value, which works because the ? marks bind by position, and null fields are
			// stored as "".
			foreach (string value in new string[] { this.CompanyName, this.Address, this.City, this.State, this.Zip, this.Phone, this.Fax, this.Contact })
			{
				this.Command.Parameters.Add("@Value", OleDbType.VarChar, 255).Value = value ?? "";
			}
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}

		public void LoadOptionsSettings()
		{
			this.SetDBState(true);
			StringBuilder sqls = new StringBuilder();
			sqls.Append("Select LaborRate, LaborMultiplier, MaterialMultiplier, LengthAddition, CutDays ");
			sqls.Append("From OptionsSettings ");
			sqls.Append("Where Username=?");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@Username", OleDbType.VarChar, 255).Value = this._username;

			OleDbDataReader reader = this.Command.ExecuteReader();
			if (reader.Read())
			{
				// GetDouble and GetInt32 need the columns to be double and integer; a null column
				// leaves that setting at its current value.
				if (!reader.IsDBNull(0)) this._laborRate = reader.GetDouble(0);
				if (!reader.IsDBNull(1)) this._laborMultiplier = reader.GetDouble(1);
				if (!reader.IsDBNull(2)) this._materialMultiplier = reader.GetDouble(2);
				if (!reader.IsDBNull(3)) this._lengthAddition = reader.GetDouble(3);
				if (!reader.IsDBNull(4)) this._cutDays = reader.GetInt32(4);
			}
			reader.Close();
			this.SetDBState(false);
		}

		/// <summary>Stores the user's price settings (his row is made on the first save).</summary>
		public void UpdateOptionsSettings()
		{
			this.SetDBState(true);
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			// The count decides the statement: a user's first save finds 0 rows and inserts, and
			// every later save updates; Username comes last in both statements, so one parameter
			// list serves either.
			this.Command.CommandText = "Select count(*) From OptionsSettings Where Username=?";
			this.Command.Parameters.Add("@Username", OleDbType.VarChar, 255).Value = this._username;
			bool exists = Convert.ToInt32(this.Command.ExecuteScalar()) > 0;
			this.Command.CommandText = exists
				? "update OptionsSettings set LaborRate=?, LaborMultiplier=?, MaterialMultiplier=?, LengthAddition=?, CutDays=? where Username=?"
				: "insert into OptionsSettings (LaborRate, LaborMultiplier, MaterialMultiplier, LengthAddition, CutDays, Username) values (?,?,?,?,?,?)";
			// The count query's Username parameter is cleared, or it would bind to the first ? of
			// the statement that follows.
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@LaborRate", OleDbType.Double).Value = this._laborRate;
			this.Command.Parameters.Add("@LaborMultiplier", OleDbType.Double).Value = this._laborMultiplier;
			this.Command.Parameters.Add("@MaterialMultiplier", OleDbType.Double).Value = this._materialMultiplier;
			this.Command.Parameters.Add("@LengthAddition", OleDbType.Double).Value = this._lengthAddition;
			this.Command.Parameters.Add("@CutDays", OleDbType.Integer).Value = this._cutDays;
			this.Command.Parameters.Add("@Username", OleDbType.VarChar, 255).Value = this._username;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}

		public void UpdateOptionsPath()
		{
			this.SetDBState(true);
			// Every row of OptionsPath is updated; nothing is inserted, so the values are stored
			// only if the table already holds a row.
			this.Command.CommandText = "update OptionsPath set LandavelPath=?, CutlogPath=?, LogoPath=?";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@LandavelPath", OleDbType.VarChar, 255).Value = this._landavelPath;
			this.Command.Parameters.Add("@CutlogPath", OleDbType.VarChar, 255).Value = this._cutlogPath;
			// A null LogoPath is stored as DBNull; the cast to object lets ?? combine a string
			// with DBNull.Value.
			this.Command.Parameters.Add("@LogoPath", OleDbType.VarChar, 255).Value = (object)this.LogoPath ?? DBNull.Value;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}
	}
}
