/*
 * Zip holds one row of the Zip table, an Id and a Name. It can load, list, insert, update and
 * delete rows, and check for a duplicate name, through the Command of its DB_Object base class.
 * ZipCollection converts the rows of an open reader into Zip objects and is built by LoadZips.
 * Each database method calls SetDBState(true) before it uses Command and SetDBState(false)
 * afterwards. It also clears Parameters, so the ? placeholders, which are bound by position,
 * receive only this call's values. InsertZip reads the new Id back into _id, so the object can be
 * updated or deleted right after it is inserted.
 */
using System;
using System.Text;
using System.Data.OleDb;
using LANDAVEL.Client.Framework;

namespace Accounting.ClassLibrary
{
    public class Zip : LANDAVEL.Client.Framework.DAL.DB_Object
    {
        private int _id = 0;
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        private string _name = "";
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        /// <summary>
        /// Points each Zip, including those that ZipCollection creates, at the configured
        /// accounting database and its password, so any instance can query right away.
        /// </summary>
        public Zip()
        {
            Log.Write(this, "Zip");
            this.FullPath = LANDAVEL.Client.Config.LANDAVELAccountingFolders.DBFullPath;
            this.Password = "<db-password>";
        }
        /// <summary>
        /// Reads only Name for the row whose Id equals _id. If no row matches or Name is NULL,
        /// _name is unchanged.
        /// </summary>
        public void LoadZip()
        {
            Log.Write(this, "LoadZip");
            this.SetDBState(true);
            StringBuilder query = new StringBuilder();
            query.Append("Select Name ");
            query.Append("From Zip ");
            query.Append("Where Id=?");
            this.Command.CommandText = query.ToString();
            this.Command.CommandType = System.Data.CommandType.Text;
            this.Command.Parameters.Clear();
            this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this._id;
            OleDbDataReader reader = this.Command.ExecuteReader();
            if(reader.HasRows)
            {
                if(reader.Read())
                {
                    if(!reader.IsDBNull(0)) this._name = reader.GetString(0);
                }
            }
            reader.Close();
            this.SetDBState(false);
        }
        /// <summary>
        /// Lists zips sorted by Id, optionally filtered by Name. An empty name returns every row,
        /// and isWholeMatch is then ignored.
        /// </summary>
        public ZipCollection  LoadZips(string name, bool isWholeMatch)
        {
            Log.Write(this, "LoadZips");
            this.SetDBState(true);
            StringBuilder query = new StringBuilder();
            query.Append("SELECT Id, Name ");
            query.Append("FROM Zip where true ");
            this.Command.Parameters.Clear();
            if(name.Length > 0)
            {
                query.Append("and Name like ? ");
                // With isWholeMatch the LIKE pattern is the name itself, so only that exact text
                // matches unless it contains wildcards. Otherwise "12" becomes "12%" and also
                // matches "12345".
                if(isWholeMatch)
                    this.Command.Parameters.Add("@Name", OleDbType.VarChar).Value = name;
                else
                    this.Command.Parameters.Add("@Name", OleDbType.VarChar).Value = name + "%";
            }
            query.Append("ORDER BY Id");
            this.Command.CommandText = query.ToString();
            this.Command.CommandType = System.Data.CommandType.Text;
            OleDbDataReader reader = this.Command.ExecuteReader();
            ZipCollection zips = new ZipCollection(reader);
            reader.Close();
            this.SetDBState(false);
            return zips;
        }
        /// <summary>
        /// Deletes the row whose Id equals _id and leaves the object's fields as they are.
        /// </summary>
        public void DeleteZip()
        {
            Log.Write(this, "DeleteState");
            this.SetDBState(true);
            StringBuilder query = new StringBuilder();
            query.Append("Delete from Zip where Id=?");
            this.Command.CommandText = query.ToString();
            this.Command.CommandType = System.Data.CommandType.Text;
            this.Command.Parameters.Clear();
            this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this._id;
            this.Command.ExecuteNonQuery();
            this.SetDBState(false);
        }
        /// <summary>
        /// Inserts Name as a new row, then stores that row's Id in _id so later UpdateZip or
        /// DeleteZip calls target it.
        /// </summary>
        public void InsertZip()
        {
            Log.Write(this, "InsertZip");
            this.SetDBState(true);
            StringBuilder query = new StringBuilder();
            query.Append("insert into Zip (Name) values (?)");
            this.Command.CommandText = query.ToString();
            this.Command.CommandType = System.Data.CommandType.Text;
            this.Command.Parameters.Clear();
            this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = this._name;
            this.Command.ExecuteNonQuery();
            // Reuses the same Command for a second query, taking the largest Id in the table as
            // the new row's Id.
            this.Command.CommandText = "Select max(Id) from Zip";
            this._id = System.Convert.ToInt32(this.Command.ExecuteScalar());
            this.SetDBState(false);
        }
        /// <summary>
        /// Reports whether some other row already uses this Name, meaning a row with the same Name
        /// but a different Id. Example: a row with Id 7 and Name 90210 exists. A Zip with Id 7 and
        /// that name gives false, because the only match is itself, while the same name with Id 0
        /// gives true.
        /// </summary>
        public bool Exists()
        {
            Log.Write(this, "Exists");
            bool exists = false;
            this.SetDBState(true);
            StringBuilder query = new StringBuilder();
            query.Append("select Id from Zip where Name=? and Id <> ?");
            this.Command.CommandText = query.ToString();
            this.Command.CommandType = System.Data.CommandType.Text;
            this.Command.Parameters.Clear();
            this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = this._name;
            this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this._id;
            object ob = this.Command.ExecuteScalar();
            // ExecuteScalar returns null when the query yields no row, so any non-null value means
            // a duplicate was found.
            if (ob != null)
                exists = true;
            this.SetDBState(false);
            return exists;
           
        }
        /// <summary>
        /// Overwrites Name in the row whose Id equals _id. The Name parameter must be added before
        /// Id to match the order of the ? marks.
        /// </summary>
        public void UpdateZip()
        {
            Log.Write(this, "UpdateZip");
            this.SetDBState(true);
            StringBuilder query = new StringBuilder();
            query.Append("update Zip set Name=? ");
            query.Append("Where Id=?");
            this.Command.CommandText = query.ToString();
            this.Command.CommandType = System.Data.CommandType.Text;
            this.Command.Parameters.Clear();
            this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = this._name;
            this.Command.Parameters.Add("@Id", OleDbType.Double).Value = this._id;
            this.Command.ExecuteNonQuery();
            this.SetDBState(false);
        }

    }

    public class ZipCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// Expects Id in column 0 and Name in column 1, as LoadZips selects them. A NULL Name
        /// leaves the item's Name empty, and the reader is left open for the caller to close.
        /// </summary>
        public ZipCollection(System.Data.OleDb.OleDbDataReader reader)
        {
            Log.Write(this, "ZipCollection");
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    Zip item = new Zip();
                    item.Id = reader.GetInt32(0);
                    if (!reader.IsDBNull(1)) item.Name = reader.GetString(1);
                    this.InnerList.Add(item);
                }
            }
        }
    }
}
