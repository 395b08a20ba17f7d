/*
 * Reads vehicle models from the client database: one model by Id, a filtered list of active
 * models, or the distinct models of vehicles linked to JobCuts for a given make. Each method runs
 * one query on the inherited Command between SetDBState(true) and SetDBState(false). The list
 * methods pass the open reader to CarModelCollection, which turns every row into a CarModel before
 * the reader is closed.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	public class CarModel:DB_Object
	{
		private string _id="";
		private string _name="";
		public string Id
		{
			get { return this._id; }
			set { this._id = value; }
		}
		public string Name
		{
			get { return this._name; }
			set { this._name = value; }
		}
		public CarModel():base()
		{
			this.FullPath = LANDAVELClientFolders.ClientDBFullFileName;
            this.Password = "<DB_PASSWORD>";
		}
		/// <summary>
		/// Fills Id and the trimmed Name from the row whose ModelID equals the current Id. With no
		/// match, the fields are left as they were.
		/// </summary>
		public void LoadCarModel()
		{
			this.SetDBState(true);
			
			StringBuilder sqls = new StringBuilder();
			sqls.Append("SELECT ModelID, Name ");
			sqls.Append("FROM CarModel ");
			sqls.Append("where ModelID=?");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();

            this.Command.Parameters.Add("@Id", OleDbType.VarChar, 255).Value = this._id;

			OleDbDataReader reader = this.Command.ExecuteReader();
			if (reader.HasRows)
			{
				if (reader.Read())
				{
					if (!reader.IsDBNull(0)) _id = reader.GetString(0).Trim();
					if (!reader.IsDBNull(1)) _name = reader.GetString(1).Trim();
				}
			}
			reader.Close();
			this.SetDBState(false);
		}
		public CarModelCollection LoadCarModels()
		{
			return LoadCarModels("",false, "");
		}
		/// <summary>
		/// Filters are appended in the same order as their ? markers because OleDb binds parameters
		/// by position, not by name. makeId goes to LIKE unchanged, so it matches only that exact
		/// value unless the caller includes wildcards. An empty name or makeId drops that filter.
		/// </summary>
		public CarModelCollection LoadCarModels(string name, bool isWholeMatch, string makeId) 
		{
            Log.Write(this, "LoadCarModels");
			this.SetDBState(true);
			
			StringBuilder sqls = new StringBuilder();
			sqls.Append("SELECT ModelID, Name ");
			sqls.Append("FROM CarModel ");
			sqls.Append("where Active=True ");
			this.Command.Parameters.Clear();
			if (name.Length>0) 
			{
				sqls.Append("and Name like ? ");
				if (isWholeMatch) Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = name;
				else Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = name + "%";
			}
			if (makeId.Length>0) 
			{
				sqls.Append("and MakeID like ? ");
				Command.Parameters.Add("@MakeID", OleDbType.VarChar, 255).Value = makeId;
			}
			sqls.Append("ORDER BY Name");
			Command.CommandText = sqls.ToString();
			Command.CommandType = CommandType.Text;

			OleDbDataReader reader = Command.ExecuteReader();
			CarModelCollection coll = new CarModelCollection(reader);
			reader.Close();
			SetDBState(false);
			return coll;
		}
        /// <summary>
        /// Make is passed to LIKE as given. Every row's Id is the constant literal in the SELECT,
        /// and the second column holds the model name, which is what CarModelCollection reads.
        /// </summary>
        public CarModelCollection LoadCarModelsFromJobCuts(string Make)
        {
            Log.Write(this, "LoadCarModels");
            this.SetDBState(true);

            StringBuilder sqls = new StringBuilder();
            sqls.Append(" SELECT DISTINCT '1' AS Id, JobVehicle.Model ");
            sqls.Append(" FROM JobCuts inner join JobVehicle on JobVehicle.JobId=JobCuts.JobID ");
            sqls.Append(" where JobVehicle.Make LIKE ?");
            sqls.Append(" ORDER BY JobVehicle.Model ");
            this.Command.Parameters.Clear();

            Command.Parameters.Add("@Make", OleDbType.VarChar, 255).Value = Make;
            
            Command.CommandText = sqls.ToString();
            Command.CommandType = CommandType.Text;

            OleDbDataReader reader = Command.ExecuteReader();
            CarModelCollection coll = new CarModelCollection(reader);
            reader.Close();
            SetDBState(false);
            return coll;
        }
	}
	public class CarModelCollection:System.Collections.CollectionBase
	{
		public CarModelCollection():base()
		{
		}
		/// <summary>
		/// Unlike Name, Id is stored without trimming. Rows are appended in reader order.
		/// </summary>
		public CarModelCollection(OleDbDataReader reader):base()
		{
            Log.Write(this, "CarModelCollection");
			if (reader.HasRows)
			{
				while ( reader.Read() ) 
				{
					CarModel car = new CarModel();
					if (!reader.IsDBNull(0)) car.Id = reader.GetString(0);
					if (!reader.IsDBNull(1)) car.Name = reader.GetString(1).Trim();
					this.InnerList.Add( car );
				}
			}
		}
	}
}
