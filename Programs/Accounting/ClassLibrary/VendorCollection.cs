/*
 * Vendor holds one row of the Vendor table and can read, list, insert, update and delete rows
 * through the Command of its DB_Object base class, filling ? placeholders from its own fields.
 * VendorCollection turns the rows of an open reader into Vendor objects. LoadVendors builds that
 * collection and closes the reader once it is built. Each database method calls SetDBState(true)
 * before it uses Command and SetDBState(false) afterwards. It also clears Parameters first, so
 * values bound by an earlier call on the same object are not reused. Set Id before calling
 * LoadVendor, DeleteVendor or UpdateVendor, since each filters on it.
 */
using System;
using System.Text;
using System.Data.OleDb;
using LANDAVEL.Client.Framework;

namespace Accounting.ClassLibrary
{
    public class Vendor : LANDAVEL.Client.Framework.DAL.DB_Object
    {
        /// <summary>
        /// Fields start at 0 and empty strings, so a column that is NULL in the database reads back
        /// as empty text, never as null.
        /// </summary>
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
        private string _contact  = "";
        public string Contact
        {
            get
            {
                return _contact;
            }
            set
            {
                _contact = value;
            }
        }
        private string _address = "";
        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
            }
        }
        private string _city = "";
        public string City
        {
            get
            {
                return _city;
            }
            set
            {
                _city = value;
            }
        }
        private string _state = "";
        public string State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }
        private string _zip = "";
        public string Zip
        {
            get
            {
                return _zip;
            }
            set
            {
                _zip = value;
            }
        }
        private string _phone = "";
        public string Phone
        {
            get
            {
                return _phone;
            }
            set
            {
                _phone = value;
            }
        }
        private string _fax = "";
        public string Fax
        {
            get
            {
                return _fax;
            }
            set
            {
                _fax = value;
            }
        }
        /// <summary>
        /// Every Vendor, including each one that VendorCollection creates, gets the configured
        /// accounting database path and its password here, so any instance can run queries without
        /// further setup.
        /// </summary>
        public Vendor()
        {
            Log.Write(this, "Vendor");
            this.FullPath = LANDAVEL.Client.Config.LANDAVELAccountingFolders.DBFullPath;
            this.Password = "<db-password>";
        }
        /// <summary>
        /// Fills the fields from the row whose Id equals _id. If no row matches, every field keeps
        /// its current value, and a NULL column leaves its own field unchanged.
        /// </summary>
        public void LoadVendor()
        {
            Log.Write(this, "LoadVendor");
            this.SetDBState(true);
            StringBuilder query = new StringBuilder();
            query.Append("Select Id, Name, Contact, Address, City, State, Zip, Phone, Fax ");
            query.Append("From Vendor ");
            query.Append("Where Id=?");
            this.Command.CommandText = query.ToString();
            this.Command.CommandType = System.Data.CommandType.Text;
            this.Command.Parameters.Clear();
            // OleDb binds ? placeholders by position, not by the parameter name, so the order of
            // the Add calls must follow the order of the ? marks in the text.
            this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this._id;
            OleDbDataReader reader = this.Command.ExecuteReader();
            if(reader.HasRows)
            {
                if(reader.Read())
                {
                    this._id = reader.GetInt32(0);
                    if(!reader.IsDBNull(1)) this._name = reader.GetString(1);
                    if(!reader.IsDBNull(2)) this._contact = reader.GetString(2);
                    if(!reader.IsDBNull(3)) this._address = reader.GetString(3);
                    if(!reader.IsDBNull(4)) this._city = reader.GetString(4);
                    if(!reader.IsDBNull(5)) this._state = reader.GetString(5);
                    if(!reader.IsDBNull(6)) this._zip = reader.GetString(6);
                    if(!reader.IsDBNull(7)) this._phone = reader.GetString(7);
                    if(!reader.IsDBNull(8)) this._fax = reader.GetString(8);
               }
            }
            reader.Close();
            this.SetDBState(false);
        }
        /// <summary>
        /// Lists every vendor, since an empty name adds no filter.
        /// </summary>
        public VendorCollection LoadVendors()
        {
            return LoadVendors("");
        }
        /// <summary>
        /// Returns the vendors whose Name starts with name, sorted by Name.
        /// </summary>
        public VendorCollection LoadVendors(string name)
        {
            Log.Write(this, "LoadVendors");
            this.SetDBState(true);
            StringBuilder query = new StringBuilder();
            query.Append("SELECT Id, Name, Contact, Address, City," + 
                "   State, Zip, Phone, Fax ");
            // The constant TRUE condition lets the optional filter be appended with a leading
            // "and", whether or not a filter is used.
            query.Append("FROM Vendor where TRUE ");
            this.Command.Parameters.Clear();
            if (name.Length > 0)
            {
                query.Append("and Name like ? ");
                // Appending % turns LIKE into a prefix match: name "North" binds "North%", which
                // matches "Northside Parts" but not "Far North".
                this.Command.Parameters.Add("@Name", OleDbType.VarChar).Value = name+"%";
            }
            query.Append("ORDER BY Name");
            this.Command.CommandText = query.ToString();
            this.Command.CommandType = System.Data.CommandType.Text;
            // VendorCollection reads the columns in this SELECT's order, so changing the column
            // list means changing that constructor too.
            OleDbDataReader reader = this.Command.ExecuteReader();
            VendorCollection vendors = new VendorCollection(reader);
            reader.Close();
            this.SetDBState(false);
            return vendors;
        }
        /// <summary>
        /// Removes the row whose Id equals _id. The object's fields are left as they were.
        /// </summary>
        public void DeleteVendor()
        {
            Log.Write(this, "DeleteVendor");
            this.SetDBState(true);
            StringBuilder query = new StringBuilder();
            query.Append("Delete from Vendor where Id=?");
            this.Command.CommandText = query.ToString();
            this.Command.CommandType = System.Data.CommandType.Text;
            this.Command.Parameters.Clear();
            this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this._id;
            this.Command.ExecuteNonQuery();
            this.SetDBState(false);
        }
        /// <summary>
        /// Writes the eight text fields as a new row. Id is not in the column list and _id is not
        /// read back afterwards, so the object keeps whatever Id it had before.
        /// </summary>
        public void InsertVendor()
        {
            Log.Write(this, "InsertVendor");
            this.SetDBState(true);
            StringBuilder query = new StringBuilder();
            query.Append("insert into Vendor (Name, Contact, Address, City, State,"+
                "   Zip, Phone, Fax) values (?,?,?,?,?,"+
                "  ?,?,?)");
            this.Command.CommandText = query.ToString();
            this.Command.CommandType = System.Data.CommandType.Text;
            this.Command.Parameters.Clear();
            this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = this._name;
            this.Command.Parameters.Add("@Contact", OleDbType.VarChar, 255).Value = this._contact;
            this.Command.Parameters.Add("@Address", OleDbType.VarChar, 255).Value = this._address;
            this.Command.Parameters.Add("@City", OleDbType.VarChar, 255).Value = this._city;
            this.Command.Parameters.Add("@State", OleDbType.VarChar, 255).Value = this._state;
            this.Command.Parameters.Add("@Zip", OleDbType.VarChar, 255).Value = this._zip;
            this.Command.Parameters.Add("@Phone", OleDbType.VarChar, 255).Value = this._phone;
            this.Command.Parameters.Add("@Fax", OleDbType.VarChar, 255).Value = this._fax;
            this.Command.ExecuteNonQuery();
            this.SetDBState(false);
        }
        /// <summary>
        /// Overwrites all eight text columns of the row matching _id, so a field left empty on this
        /// object also clears the stored value.
        /// </summary>
        public void UpdateVendor()
        {
            Log.Write(this, "UpdateVendor");
            this.SetDBState(true);
            StringBuilder query = new StringBuilder();
            query.Append("update Vendor set Name=?, Contact=?, Address=?, City=?, State=?,"+
                "   Zip=?, Phone=?, Fax=? ");
            query.Append("Where Id=?");
            this.Command.CommandText = query.ToString();
            this.Command.CommandType = System.Data.CommandType.Text;
            this.Command.Parameters.Clear();
            this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = this._name;
            this.Command.Parameters.Add("@Contact", OleDbType.VarChar, 255).Value = this._contact;
            this.Command.Parameters.Add("@Address", OleDbType.VarChar, 255).Value = this._address;
            this.Command.Parameters.Add("@City", OleDbType.VarChar, 255).Value = this._city;
            this.Command.Parameters.Add("@State", OleDbType.VarChar, 255).Value = this._state;
            this.Command.Parameters.Add("@Zip", OleDbType.VarChar, 255).Value = this._zip;
            this.Command.Parameters.Add("@Phone", OleDbType.VarChar, 255).Value = this._phone;
            this.Command.Parameters.Add("@Fax", OleDbType.VarChar, 255).Value = this._fax;
            // The Id parameter goes last to match the position of its ? in the Where clause.
            this.Command.Parameters.Add("@Id", OleDbType.Double).Value = this._id;
            this.Command.ExecuteNonQuery();
            this.SetDBState(false);
        }
    }

    /// <summary>
    /// A list of Vendor objects filled in one pass over a reader. It does not close the reader;
    /// that stays with the caller.
    /// </summary>
    public class VendorCollection : System.Collections.CollectionBase
    {
        public VendorCollection(System.Data.OleDb.OleDbDataReader reader)
        {
            Log.Write(this, "VendorCollection");
            if(reader.HasRows)
            {
                while(reader.Read())
                {                   
                    Vendor item = new Vendor();
                    // Column 0 is read as Int32 with no NULL check. Columns 1 to 8 are copied only
                    // when not NULL, so missing values stay empty strings.
                    item.Id = reader.GetInt32(0);
                    if (!reader.IsDBNull(1)) item.Name = reader.GetString(1);
                    if (!reader.IsDBNull(2)) item.Contact = reader.GetString(2);
                    if (!reader.IsDBNull(3)) item.Address = reader.GetString(3);
                    if (!reader.IsDBNull(4)) item.City = reader.GetString(4);
                    if (!reader.IsDBNull(5)) item.State = reader.GetString(5); 
                    if (!reader.IsDBNull(6)) item.Zip = reader.GetString(6);
                    if (!reader.IsDBNull(7)) item.Phone = reader.GetString(7);
                    if (!reader.IsDBNull(8)) item.Fax = reader.GetString(8);
                    this.InnerList.Add(item);
                }
            }
        }
    }
}
