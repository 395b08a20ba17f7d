/*
 * Holds one row of the POVendor table and reads, inserts, updates or deletes it by Id through the
 * shared Command. Each call is bracketed by SetDBState(true) and SetDBState(false). Copy fills the
 * contact fields from a Vendor before an insert or update. Id is not copied, so it stays whatever
 * LoadPOVendor, InsertPOVendor or the caller last set.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
    public class POVendor:DB_Object
    {
        private int _id=0;
        private string _name="";
        private string _contact="";
        private string _address="";
        private string _city="";
        private string _state="";
        private string _zip="";
        private string _phone="";
        private string _fax="";

        public int Id{get{return _id;} set{_id=value;}}
        public string Name{get{return _name;} set{_name=value;}}
        public string Contact{get{return _contact;} set{_contact=value;}}
        public string Address{get{return _address;} set{_address=value;}}
        public string City{get{return _city;} set{_city=value;}}
        public string State{get{return _state;} set{_state=value;}}
        public string Zip{get{return _zip;} set{_zip=value;}}
        public string Phone{get{return _phone;} set{_phone=value;}}
        public string Fax{get{return _fax;} set{_fax=value;}}

        public POVendor()
        {
            FullPath = LANDAVELAccountingFolders.DBFullPath;
            Password = "<db-password>";
        }

        /// <summary>
        /// When no row has _id, every field keeps its current value, and a null column leaves its
        /// field unchanged.
        /// </summary>
        public void LoadPOVendor()
        {
            SetDBState(true);
            StringBuilder bld=new StringBuilder();
            bld.Append("Select Id, Name, Contact, Address, City, State, Zip, Phone, Fax ");
            bld.Append("From POVendor ");
            bld.Append("Where Id=?");

            Command.CommandText=bld.ToString();
            Command.CommandType=CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@Id",OleDbType.Integer).Value=_id;

            OleDbDataReader reader=Command.ExecuteReader();
            if (reader.HasRows)
            {
                if (reader.Read())
                {
                    _id=reader.GetInt32(0);
                    if (!reader.IsDBNull(1)) _name=reader.GetString(1);
                    if (!reader.IsDBNull(2)) _contact=reader.GetString(2);
                    if (!reader.IsDBNull(3)) _address=reader.GetString(3);
                    if (!reader.IsDBNull(4)) _city=reader.GetString(4);
                    if (!reader.IsDBNull(5)) _state=reader.GetString(5);
                    if (!reader.IsDBNull(6)) _zip=reader.GetString(6);
                    if (!reader.IsDBNull(7)) _phone=reader.GetString(7);
                    if (!reader.IsDBNull(8)) _fax=reader.GetString(8);
                }
            }
            reader.Close();

            SetDBState(false);
        }

        /// <summary>
        /// Removes the row whose Id is _id; the in-memory fields are left as they are.
        /// </summary>
        public void DeletePOVendor()
        {
            Log.Write(this,"DeletePOVendor");
            SetDBState(true);
            StringBuilder bld=new StringBuilder();
            bld.Append("Delete from POVendor where Id=?");

            Command.CommandText=bld.ToString();
            Command.CommandType=CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@Id",OleDbType.Integer).Value=_id;
            Command.ExecuteNonQuery();
            SetDBState(false);
        }

        /// <summary>
        /// Writes the fields as a new row, then sets _id to the largest Id in the table, which
        /// assumes the new row has the highest Id. A null result sets _id to 0.
        /// </summary>
        public void InsertPOVendor()
        {
            Log.Write(this,"InsertPOVendor");
            SetDBState(true);
            StringBuilder bld=new StringBuilder();
            bld.Append("insert into POVendor (Name, Contact, Address, City, State,   Zip, Phone, Fax) values (?,?,?,?,?,  ?,?,?)");

            // OleDb binds ? placeholders by position, so these Add calls must stay in the same
            // order as the insert's column list.
            Command.CommandText=bld.ToString();
            Command.CommandType=CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@Name",OleDbType.VarChar,255).Value=_name;
            Command.Parameters.Add("@Contact",OleDbType.VarChar,255).Value=_contact;
            Command.Parameters.Add("@Address",OleDbType.VarChar,255).Value=_address;
            Command.Parameters.Add("@City",OleDbType.VarChar,255).Value=_city;
            Command.Parameters.Add("@State",OleDbType.VarChar,255).Value=_state;
            Command.Parameters.Add("@Zip",OleDbType.VarChar,255).Value=_zip;
            Command.Parameters.Add("@Phone",OleDbType.VarChar,255).Value=_phone;
            Command.Parameters.Add("@Fax",OleDbType.VarChar,255).Value=_fax;

            Command.ExecuteNonQuery();

            int newId=0;

            bld.Length=0;
            // The query has no placeholders, and its single value is read by ordinal 0.
            bld.Append("Select max(Id) from POVendor as LastId ");

            Command.CommandText=bld.ToString();
            Command.CommandType=CommandType.Text;

            OleDbDataReader reader=Command.ExecuteReader();
            if (reader.HasRows)
            {
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0)) 
                        newId=reader.GetInt32(0);
                }
            }
            reader.Close();

            _id=newId;

            SetDBState(false);
        }

        /// <summary>
        /// Overwrites every column of the row whose Id is _id. Parameters bind by position, so Id
        /// must be added last to match the final placeholder.
        /// </summary>
        public void UpdatePOVendor()
        {
            Log.Write(this,"UpdatePOVendor");
            SetDBState(true);
            StringBuilder bld=new StringBuilder();
            bld.Append("update POVendor set Name=?, Contact=?, Address=?, City=?, State=?,   Zip=?, Phone=?, Fax=? ");
            bld.Append("Where Id=?");

            Command.CommandText=bld.ToString();
            Command.CommandType=CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@Name",OleDbType.VarChar,255).Value=_name;
            Command.Parameters.Add("@Contact",OleDbType.VarChar,255).Value=_contact;
            Command.Parameters.Add("@Address",OleDbType.VarChar,255).Value=_address;
            Command.Parameters.Add("@City",OleDbType.VarChar,255).Value=_city;
            Command.Parameters.Add("@State",OleDbType.VarChar,255).Value=_state;
            Command.Parameters.Add("@Zip",OleDbType.VarChar,255).Value=_zip;
            Command.Parameters.Add("@Phone",OleDbType.VarChar,255).Value=_phone;
            Command.Parameters.Add("@Fax",OleDbType.VarChar,255).Value=_fax;
            Command.Parameters.Add("@Id",OleDbType.Double).Value=_id;

            Command.ExecuteNonQuery();
            SetDBState(false);
        }

        /// <summary>
        /// A null vendor is ignored. Id is not copied, so this object's own Id decides which row a
        /// later save touches.
        /// </summary>
        public void Copy(Vendor vendor)
        {
            if (vendor==null) return;
            _name=vendor.Name;
            _contact=vendor.Contact;
            _address=vendor.Address;
            _city=vendor.City;
            _state=vendor.State;
            _zip=vendor.Zip;
            _phone=vendor.Phone;
            _fax=vendor.Fax;
        }
    }
}
