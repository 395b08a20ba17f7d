/*
 * Reads and writes rows of the Customer table in the accounting database through the command
 * inherited from DB_Object. Prepare calls SetDBState(true) and resets the command before each
 * statement, and each public operation calls SetDBState(false) when it is done. Fields names the
 * nine text columns, and Values maps the matching properties in the same order. The SQL built from
 * Fields and the parameters taken from Values therefore line up by position.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>A customer of the reference list (table Customer); a project keeps its own copy (ProjectCustomer).</summary>
	public class Customer : DB_Object
	{
		/// <summary>
		/// Keep this order matched with Values, because OleDb binds the ? markers by position, not
		/// by name.
		/// </summary>
		protected static readonly string[] Fields = { "Name", "Contact", "Address", "City", "State", "Zip", "Phone", "Fax", "Email" };

		public int Id { get; set; }
		public string Name { get; set; }
		public string Contact { get; set; }
		public string Address { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Zip { get; set; }
		public string Phone { get; set; }
		public string Fax { get; set; }
		public string Email { get; set; }

		public Customer() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
			// Properties start as empty strings, so a new customer that is saved unchanged writes
			// empty text rather than null.
			this.Name = this.Contact = this.Address = this.City = this.State = this.Zip = this.Phone = this.Fax = this.Email = "";
		}

		protected string[] Values
		{
			get { return new string[] { Name, Contact, Address, City, State, Zip, Phone, Fax, Email }; }
			set
			{
				Name = value[0]; Contact = value[1]; Address = value[2]; City = value[3]; State = value[4];
				Zip = value[5]; Phone = value[6]; Fax = value[7]; Email = value[8];
			}
		}

		protected void Prepare(string sql)
		{
			// Clearing the parameters keeps those of the previous statement on this command from
			// being sent again.
			this.SetDBState(true);
			this.Command.CommandText = sql;
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
		}

		public void LoadCustomer()
		{
			// Each row found overwrites the fields; if no row matches, the fields keep their
			// current values.
			foreach (Customer customer in Load("Where Id=?", this.Id))
				this.Values = customer.Values;
		}

		/// <summary>The customers whose name begins with name (isWholeMatch: equals it), by name.</summary>
		public CustomerCollection LoadCustomers(string name, bool isWholeMatch)
		{
			// An empty name lists every customer. Otherwise a trailing % makes like a prefix
			// match, so "Sm" finds "Smith"; isWholeMatch passes the name as given.
			if (name.Length == 0) return Load("");
			return Load("Where Name like ?", isWholeMatch ? name : name + "%");
		}

		private CustomerCollection Load(string where, params object[] values)
		{
			// The where text sits between the table name and Order By, so it must be empty or
			// begin with Where.
			Prepare("Select Id, " + string.Join(", ", Fields) + " From Customer " + where + " Order By Name");
			foreach (object value in values) this.Command.Parameters.AddWithValue("?", value);
			CustomerCollection coll = new CustomerCollection();
			OleDbDataReader reader = this.Command.ExecuteReader();
			while (reader.Read())
			{
				Customer customer = new Customer();
				customer.Id = reader.GetInt32(0);
				string[] read = new string[Fields.Length];
				// Column 0 is Id, so the field at index i is read from column i+1, and a null
				// column becomes empty text.
				for (int i = 0; i < Fields.Length; i++) read[i] = reader.IsDBNull(i + 1) ? "" : reader.GetString(i + 1);
				customer.Values = read;
				coll.Add(customer);
			}
			reader.Close();
			this.SetDBState(false);
			return coll;
		}

		public int InsertCustomer()
		{
			Prepare("insert into Customer (" + string.Join(", ", Fields) + ") values (?,?,?,?,?,?,?,?,?)");
			foreach (string value in this.Values) this.Command.Parameters.Add("?", OleDbType.VarChar, 255).Value = value;
			this.Command.ExecuteNonQuery();
			// The new Id is taken as the table's largest Id after the insert, which is the new
			// row's Id when Ids grow with each insert.
			Prepare("Select max(Id) from Customer");
			this.Id = Convert.ToInt32(this.Command.ExecuteScalar());
			this.SetDBState(false);
			return this.Id;
		}

		public void UpdateCustomer()
		{
			// Joining with "=?, " and appending "=?" gives Name=?, Contact=?, … Email=? where
			// Id=?, so the Id parameter is added last to fill the final marker.
			Prepare("update Customer set " + string.Join("=?, ", Fields) + "=? where Id=?");
			foreach (string value in this.Values) this.Command.Parameters.Add("?", OleDbType.VarChar, 255).Value = value;
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}

		public void DeleteCustomer()
		{
			Prepare("delete from Customer where Id=?");
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}
	}

	public class CustomerCollection : CollectionBase
	{
		public Customer this[int index]
		{
			get { return (Customer)this.InnerList[index]; }
		}
		public void Add(Customer customer)
		{
			this.InnerList.Add(customer);
		}
	}
}
