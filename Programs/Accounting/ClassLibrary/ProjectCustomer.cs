/*
 * Keeps a project's own copy of a customer in table ProjectCustomer. Copy takes the fields of a
 * reference Customer, and InsertProjectCustomer stores them as a new row and keeps its Id.
 * LoadProjectCustomer and UpdateProjectCustomer read or rewrite the row of that Id, each pairing
 * the inherited Fields with Values by position.
 */
using System;
using System.Data;
using System.Data.OleDb;


namespace Accounting.ClassLibrary
{
	/// <summary>The copy of a customer kept with a project (table ProjectCustomer, Project.CustomerId = Id).</summary>
	public class ProjectCustomer : Customer
	{
		/// <summary>Takes the fields of the reference customer; the project's copy keeps its own Id.</summary>
		public void Copy(Customer customer)
		{
			// These nine values must stay in the order of Fields, because each query binds them to
			// its ? placeholders by position.
			this.Values = new string[] { customer.Name, customer.Contact, customer.Address, customer.City, customer.State,
				customer.Zip, customer.Phone, customer.Fax, customer.Email };
		}

		public void LoadProjectCustomer()
		{
			Prepare("Select " + string.Join(", ", Fields) + " From ProjectCustomer Where Id=?");
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			OleDbDataReader reader = this.Command.ExecuteReader();
			if (reader.Read())
			{
				string[] read = new string[Fields.Length];
				// A NULL column reads as ""; when no row has the Id, Values is left as it was.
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
			// The new row's Id is read back as the largest Id in the table and kept on this
			// object.
			Prepare("Select max(Id) from ProjectCustomer");
			this.Id = Convert.ToInt32(this.Command.ExecuteScalar());
			this.SetDBState(false);
			return this.Id;
		}

		public void UpdateProjectCustomer()
		{
			// With Fields Name and City this gives "update ProjectCustomer set Name=?, City=?
			// where Id=?", so the Id parameter goes last.
			Prepare("update ProjectCustomer set " + string.Join("=?, ", Fields) + "=? where Id=?");
			foreach (string value in this.Values) this.Command.Parameters.Add("?", OleDbType.VarChar, 255).Value = value ?? "";
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}
	}
}
