using System;
using System.Data;
using System.Data.OleDb;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>The copy of a customer kept with a project (table ProjectCustomer, Project.CustomerId = Id).</summary>
	public class ProjectCustomer : DB_Object
	{
		private static readonly string[] Fields = { "Name", "Contact", "Address", "City", "State", "Zip", "Phone", "Fax", "Email" };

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

		public ProjectCustomer() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
			this.Name = this.Contact = this.Address = this.City = this.State = this.Zip = this.Phone = this.Fax = this.Email = "";
		}

		private string[] Values
		{
			get { return new string[] { Name, Contact, Address, City, State, Zip, Phone, Fax, Email }; }
			set
			{
				Name = value[0]; Contact = value[1]; Address = value[2]; City = value[3]; State = value[4];
				Zip = value[5]; Phone = value[6]; Fax = value[7]; Email = value[8];
			}
		}

		/// <summary>Takes the fields of the reference customer; the project's copy keeps its own Id.</summary>
		public void Copy(Customer customer)
		{
			this.Values = new string[] { customer.Name, customer.Contact, customer.Address, customer.City, customer.State,
				customer.Zip, customer.Phone, customer.Fax, customer.Email };
		}

		private void Prepare(string sql)
		{
			this.SetDBState(true);
			this.Command.CommandText = sql;
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
		}

		public void LoadProjectCustomer()
		{
			Prepare("Select " + string.Join(", ", Fields) + " From ProjectCustomer Where Id=?");
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			OleDbDataReader reader = this.Command.ExecuteReader();
			if (reader.Read())
			{
				string[] read = new string[Fields.Length];
				for (int i = 0; i < Fields.Length; i++) read[i] = reader.IsDBNull(i) ? "" : reader.GetString(i);
				this.Values = read;
			}
			reader.Close();
			this.SetDBState(false);
		}

		public int InsertProjectCustomer()
		{
			Prepare("insert into ProjectCustomer (" + string.Join(", ", Fields) + ") values (?,?,?,?,?,?,?,?,?)");
			foreach (string value in this.Values) this.Command.Parameters.Add("?", OleDbType.VarChar, 255).Value = value ?? "";
			this.Command.ExecuteNonQuery();
			Prepare("Select max(Id) from ProjectCustomer");
			this.Id = Convert.ToInt32(this.Command.ExecuteScalar());
			this.SetDBState(false);
			return this.Id;
		}

		public void UpdateProjectCustomer()
		{
			Prepare("update ProjectCustomer set " + string.Join("=?, ", Fields) + "=? where Id=?");
			foreach (string value in this.Values) this.Command.Parameters.Add("?", OleDbType.VarChar, 255).Value = value ?? "";
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}
	}
}
