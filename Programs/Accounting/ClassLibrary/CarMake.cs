/*
 * Reads vehicle makes from the client database configured in the constructor: one make by Id, a
 * filtered list of active makes, or the distinct makes found on vehicles joined to JobCuts. Each
 * query method wraps one use of the inherited Command between SetDBState(true) and
 * SetDBState(false), and clears and refills its positional parameters first. CarMakeCollection
 * builds the list results by walking an open reader and turning each row into a CarMake. The
 * calling method closes the reader afterwards.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	public class CarMake:DB_Object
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
		public CarMake():base()
		{
			this.FullPath = LANDAVELClientFolders.ClientDBFullFileName;
            this.Password = "<DB_PASSWORD>";
		}
		/// <summary>
		/// Looks up the make whose MakeID equals the current Id and overwrites Id and Name with the
		/// trimmed values. When no row matches, both fields keep their previous values, so Id must
		/// be set before the call.
		/// </summary>
		public void LoadCarMake()
		{
			this.SetDBState(true);
			
			StringBuilder sqls = new StringBuilder();
			sqls.Append("SELECT MakeID, Name ");
			sqls.Append("FROM CarMake ");
			sqls.Append("where MakeID=?");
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
		public CarMakeCollection LoadCarMakes()
		{
			return LoadCarMakes("",false);
		}
		/// <summary>
		/// Lists active makes ordered by Name. An empty name skips the filter. Otherwise
		/// isWholeMatch true sends name to LIKE unchanged, and false appends % for a prefix match,
		/// so "Fo" becomes "Fo%".
		/// </summary>
		public CarMakeCollection LoadCarMakes(string name, bool isWholeMatch) 
		{
			this.SetDBState(true);
			
			StringBuilder sqls = new StringBuilder();
			sqls.Append("SELECT MakeID, Name ");
			sqls.Append("FROM CarMake ");
			sqls.Append("where Active=true ");
			this.Command.Parameters.Clear();
			if (name.Length>0) 
			{
				sqls.Append("and Name like ? ");
				if (isWholeMatch) Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = name;
				else Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = name + "%";
			}
			sqls.Append("ORDER BY Name");
			Command.CommandText = sqls.ToString();
			Command.CommandType = CommandType.Text;

			OleDbDataReader reader = Command.ExecuteReader();
			CarMakeCollection coll = new CarMakeCollection(reader);
			reader.Close();
			SetDBState(false);
			return coll;
		}
		/// <summary>
		/// Inserts the distinct makes of vehicles that have JobCuts rows at the front of the given
		/// collection, in query order and ahead of anything already there. Every row's Id is the
		/// constant literal from the SELECT, so only Name tells the rows apart.
		/// </summary>
		public void LoadCarMakesFromJobCuts(CarMakeCollection coll)
		{
            Log.Write(this, "LoadCarMakesFromJobCuts");
			SetDBState(true);
			StringBuilder sqls = new StringBuilder();
            sqls.Append("SELECT DISTINCT 'asd' AS Id,JobVehicle.Make AS Name ");
			sqls.Append("FROM JobCuts inner join JobVehicle on JobVehicle.JobId=JobCuts.JobId ");
            sqls.Append("ORDER BY JobVehicle.Make;");

			Command.CommandText = sqls.ToString();
			Command.CommandType = CommandType.Text;

			OleDbDataReader reader = Command.ExecuteReader();
			if (reader.HasRows)
			{
				int j=0;
				while ( reader.Read() )
				{
					CarMake car = new CarMake();
					if (!reader.IsDBNull(0)) car.Id = reader.GetString(0).Trim()+" ";
					if (!reader.IsDBNull(1)) car.Name = reader.GetString(1).Trim()+" ";

                    car.Name = car.Name.Trim();
                    car.Id = car.Id.Trim();
					coll.Insert(j,car);
					j++;
				}

			}
			reader.Close();
			SetDBState(false);
		}
	}
	public class CarMakeCollection:System.Collections.CollectionBase
	{
		public CarMakeCollection():base()
		{
            
		}
		public CarMakeCollection(OleDbDataReader reader):base()
		{
            Log.Write(this, "CarMakeCollection");
            int i=0;
			if (reader.HasRows)
			{
				while ( reader.Read() ) 
				{
					CarMake car = new CarMake();
					if (!reader.IsDBNull(0)) car.Id = reader.GetString(0).Trim();
					if (!reader.IsDBNull(1)) car.Name = reader.GetString(1).Trim();
					this.Insert(i,car);
					i++;
				}
			}
		}
		/// <summary>
		/// Accepts any object, but the indexer casts back to CarMake, so an item of another type
		/// fails when it is read.
		/// </summary>
		public void Insert(int index, object value)
		{
			InnerList.Insert( index, value);
		}
		public CarMake this[int i]
		{
			get
			{
				return (CarMake)this.InnerList[i];
			}
		}
	}
}
