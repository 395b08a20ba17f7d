/*
 * Manages rows of the City table in the accounting database, whereas the vehicle classes use the
 * client database. A City object carries Id and Name, and its methods load, list, insert, update,
 * delete and check for duplicate names, each between SetDBState(true) and SetDBState(false).
 * InsertCity stores the generated Id back on the object, so later UpdateCity or DeleteCity calls
 * target the new row. CityCollection converts a listing reader into City objects.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	public class City:DB_Object
	{
		private int _id=0;
		private string _name="";
		public int Id
		{
			get { return this._id; }
			set { this._id = value; }
		}
		public string Name
		{
			get { return this._name; }
			set { this._name = value; }
		}
		public City():base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<DB_PASSWORD>";
		}
		public void LoadCity()
		{
			this.SetDBState(true);
			
			StringBuilder sqls = new StringBuilder();
			sqls.Append("Select Name ");
			sqls.Append("From City ");
			sqls.Append("Where Id=?");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();

			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = _id;

			OleDbDataReader reader = this.Command.ExecuteReader();
			if (reader.HasRows)
			{
				if (reader.Read())
				{
					if (!reader.IsDBNull(0)) _name = reader.GetString(0);
				}
			}
			reader.Close();
			this.SetDBState(false);
		}
		/// <summary>
		/// The constant "where true" lets each optional filter start with "and". With isWholeMatch
		/// false the name gets a trailing %, so "Spr" lists the cities starting with Spr.
		/// </summary>
		public CityCollection LoadCitys(string name, bool isWholeMatch) 
		{
			this.SetDBState(true);
			
			StringBuilder sqls = new StringBuilder();
			sqls.Append("SELECT Id, Name ");
			sqls.Append("FROM City where true ");
			this.Command.Parameters.Clear();
			if (name.Length>0) 
			{
				sqls.Append("and Name like ? ");
				if (isWholeMatch) Command.Parameters.Add("@Name", OleDbType.VarChar).Value = name;
				else Command.Parameters.Add("@Name", OleDbType.VarChar).Value = name + "%";
			}
			sqls.Append("ORDER BY Name");
			Command.CommandText = sqls.ToString();
			Command.CommandType = CommandType.Text;

			OleDbDataReader reader = Command.ExecuteReader();
			CityCollection coll = new CityCollection(reader);
			reader.Close();
			SetDBState(false);
			return coll;
		}
		/// <summary>
		/// Removes the row with the current Id; the object's own fields are left unchanged.
		/// </summary>
		public void DeleteCity()
		{
			this.SetDBState(true);

			StringBuilder sqls = new StringBuilder();
			sqls.Append("Delete from City where Id=?");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();

			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = _id;

			Command.ExecuteNonQuery();

			this.SetDBState(false);
		}
		/// <summary>
		/// After inserting, reads the largest Id in City and takes it as the new row's Id, storing
		/// it on the object and returning it.
		/// </summary>
		public int InsertCity()
		{
			this.SetDBState(true);
			
			StringBuilder sqls = new StringBuilder();
			sqls.Append("insert into City (Name) values (?)");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();

            this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = _name;
			Command.ExecuteNonQuery();

			sqls.Length = 0;
			sqls.Append("Select max(Id) from City as LastId ");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;
		
			OleDbDataReader reader = this.Command.ExecuteReader();
			if (reader.HasRows)
			{
				if (reader.Read())
				{
					if (!reader.IsDBNull(0)) this._id = reader.GetInt32(0);
				}
			}
			reader.Close();
			this.SetDBState(false);
			return _id;
		}
		/// <summary>
		/// Returns true when a row with an Id other than this object's already has this exact Name.
		/// ExecuteScalar returns null when no row matches.
		/// </summary>
		public bool Exists()
		{
            Log.Write(this, "Exists");
			bool exists = false;
			this.SetDBState(true);
			StringBuilder sqls = new StringBuilder();
			sqls.Append("select Id from City where Name=? and Id <> ?");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();

            this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = _name;
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = _id;
			object obj = this.Command.ExecuteScalar();
			if (obj!=null) exists = true;
                        
			this.SetDBState(false);
			return exists;	
		}
		/// <summary>
		/// Renames the row whose Id is the current Id, with parameters bound in order: Name, then
		/// Id.
		/// </summary>
		public void UpdateCity()
		{
            Log.Write(this, "UpdateCity");
			this.SetDBState(true);
			
			StringBuilder sqls = new StringBuilder();
			sqls.Append("update City set Name=? ");
			sqls.Append("Where Id=?");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();

            this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = _name;
			this.Command.Parameters.Add("@Id", OleDbType.Double).Value = _id;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}
	}
	public class CityCollection:System.Collections.CollectionBase
	{
		/// <summary>
		/// Id is read without a null check, so the first column must hold an integer in every row.
		/// Name stays empty when it is null.
		/// </summary>
		public CityCollection(OleDbDataReader reader):base()
		{
            Log.Write(this, "CityCollection");
			if (reader.HasRows)
			{
				while ( reader.Read() ) 
				{
					City city = new City();
					city.Id = reader.GetInt32(0);
					if (!reader.IsDBNull(1)) city.Name = reader.GetString(1);
					this.InnerList.Add( city );
				}
			}
		}
	}
}
