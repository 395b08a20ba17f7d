/*
 * Reads model years as integers from the client database: checking one year, listing active years,
 * or listing the distinct years of JobCuts vehicles for a make and model. Each method runs one
 * query on the inherited Command between SetDBState(true) and SetDBState(false). The list methods
 * hand the open reader to CarYearCollection, which makes one CarYear per row.
 */
using System.Text;
using System.Data;
using System.Data.OleDb;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	public class CarYear:DB_Object
	{
		private int _name=0;
		public int Name
		{
			get { return this._name; }
			set { this._name = value; }
		}
		public CarYear():base()
		{
			this.FullPath = LANDAVELClientFolders.ClientDBFullFileName;
            this.Password = "<DB_PASSWORD>";
		}
		/// <summary>
		/// Queries for the current Name as a year and, if a row exists, writes back the same value,
		/// so Name ends unchanged either way. The column must read as a 32-bit integer for
		/// GetInt32.
		/// </summary>
		public void LoadCarYear()
		{
			this.SetDBState(true);
			
			StringBuilder sqls = new StringBuilder();
			sqls.Append("SELECT distinct [Year] as Name ");
			sqls.Append("FROM CarYear ");
			sqls.Append("where [Year] = ?");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();

            this.Command.Parameters.Add("@Name", OleDbType.Integer).Value = _name;

			OleDbDataReader reader = this.Command.ExecuteReader();
			if (reader.HasRows)
			{
				if (reader.Read())
				{
					if (!reader.IsDBNull(0)) _name = reader.GetInt32(0);
				}
			}
			reader.Close();
			this.SetDBState(false);
		}
		public CarYearCollection LoadCarYears()
		{
			return LoadCarYears(0);
		}
		/// <summary>
		/// A positive year keeps only years at or after it, newest first; 0 or a negative value
		/// lists every active year. For example, 2005 yields 2005 and later in descending order.
		/// </summary>
		public CarYearCollection LoadCarYears(int year) 
		{
            Log.Write(this, "LoadCarYears");
			this.SetDBState(true);
			
			StringBuilder sqls = new StringBuilder();
			sqls.Append("SELECT distinct [Year] as Name ");
			sqls.Append("FROM CarYear ");
			sqls.Append("where Active=true ");
			this.Command.Parameters.Clear();
			if (year>0) 
			{
				sqls.Append("and [Year] >= ? ");
				Command.Parameters.Add("@Year", OleDbType.Integer).Value = year;
			}
			sqls.Append("ORDER BY [Year] desc");
			Command.CommandText = sqls.ToString();
			Command.CommandType = CommandType.Text;

			OleDbDataReader reader = Command.ExecuteReader();
			CarYearCollection coll = new CarYearCollection(reader);
			reader.Close();
			SetDBState(false);
			return coll;
		}
        /// <summary>
        /// Both arguments go to LIKE as given and are bound by position, Make then Model. Unlike
        /// LoadCarYears, results come back in ascending year order.
        /// </summary>
        public CarYearCollection LoadCarYearsFromJobCuts(string Make, string Model)
        {
            Log.Write(this, "LoadCarYearsFromJobCuts");
            this.SetDBState(true);

            StringBuilder sqls = new StringBuilder();
            sqls.Append("SELECT distinct JobVehicle.[Year] as Name ");
            sqls.Append("FROM JobCuts inner join JobVehicle on JobVehicle.JobID=JobCuts.JobID ");
            sqls.Append("where JobVehicle.Make LIKE ? AND JobVehicle.Model LIKE ? ");
            this.Command.Parameters.Clear();

            this.Command.Parameters.Add("@Make", OleDbType.VarChar, 255).Value = Make;
            this.Command.Parameters.Add("@Model", OleDbType.VarChar, 255).Value = Model;
            
            sqls.Append("ORDER BY JobVehicle.[Year]");
            Command.CommandText = sqls.ToString();
            Command.CommandType = CommandType.Text;

            OleDbDataReader reader = Command.ExecuteReader();
            CarYearCollection coll = new CarYearCollection(reader);
            reader.Close();
            SetDBState(false);
            return coll;
        }
	}
	public class CarYearCollection:System.Collections.CollectionBase
	{
		public CarYearCollection():base()
		{
		}
		public CarYearCollection(OleDbDataReader reader):base()
		{
            Log.Write(this, "CarYearCollection");
			if (reader.HasRows)
			{
				while ( reader.Read() ) 
				{
					CarYear car = new CarYear();
					if (!reader.IsDBNull(0)) car.Name = reader.GetInt32(0);
					this.InnerList.Add( car );
				}
			}
		}
	}
}
