/*
 * Reads purchase orders from the Accounting Jet database through the command of the DB_Object
 * base. LoadPO reads one order by Id, closes the connection, then loads its vendor through that
 * vendor's own object. LoadPOs reads every order in one left-join query and fills only each
 * vendor's Id and Name. POItemAdapter builds a separate command and connection, so the item
 * adapter does not depend on this object's connection state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>A purchase order (table PO) as its printout reads it: the order, its vendor and its items.</summary>
	public class PO : DB_Object
	{
		public int Id { get; set; }
		public int VendorId { get; set; }
		public DateTime DateCreated { get; set; }
		public double Amount { get; set; }
		public POStatus Status { get; set; }
		public Vendor TheVendor { get; private set; }

		public PO() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
			// TheVendor is never null here. LoadPO replaces it, and LoadPOs fills only its Id and
			// Name.
			this.TheVendor = new Vendor();
		}

		/// <summary>Reads the order of this Id and its vendor.</summary>
		public void LoadPO()
		{
			this.SetDBState(true);
			this.Command.CommandText = "Select VendorId, DateCreated, Amount, Status From PO Where Id=?";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			OleDbDataReader reader = this.Command.ExecuteReader();
			// If no order has this Id, the fields keep their earlier values, and the vendor is
			// then built from the old VendorId.
			if (reader.Read())
			{
				this.VendorId = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
				// A null date reads as the current time, and a null status reads as Ordered.
				this.DateCreated = reader.IsDBNull(1) ? DateTime.Now : reader.GetDateTime(1);
				this.Amount = reader.IsDBNull(2) ? 0 : reader.GetDouble(2);
				this.Status = reader.IsDBNull(3) ? POStatus.Ordered : (POStatus)reader.GetInt32(3);
			}
			reader.Close();
			this.SetDBState(false);

			this.TheVendor = new Vendor();
			this.TheVendor.Id = this.VendorId;
			// VendorId 0, from a null column or a missing row, leaves a vendor with only Id 0 set.
			if (this.VendorId > 0)
				this.TheVendor.LoadVendor();
		}

		/// <summary>All orders, newest first, each with its vendor's name.</summary>
		public List<PO> LoadPOs()
		{
			List<PO> orders = new List<PO>();
			this.SetDBState(true);
			// The left join keeps orders whose vendor row is missing. Their vendor name is null
			// and reads as "".
			this.Command.CommandText = "Select PO.Id, PO.VendorId, PO.DateCreated, PO.Amount, PO.Status, Vendor.Name From PO Left Join Vendor On PO.VendorId=Vendor.Id Order By PO.Id Desc";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			OleDbDataReader reader = this.Command.ExecuteReader();
			while (reader.Read())
			{
				PO order = new PO();
				order.Id = reader.GetInt32(0);
				order.VendorId = reader.IsDBNull(1) ? 0 : reader.GetInt32(1);
				order.DateCreated = reader.IsDBNull(2) ? DateTime.Now : reader.GetDateTime(2);
				order.Amount = reader.IsDBNull(3) ? 0 : reader.GetDouble(3);
				order.Status = reader.IsDBNull(4) ? POStatus.Ordered : (POStatus)reader.GetInt32(4);
				order.TheVendor.Id = order.VendorId;
				order.TheVendor.Name = reader.IsDBNull(5) ? "" : reader.GetString(5);
				orders.Add(order);
			}
			reader.Close();
			this.SetDBState(false);
			return orders;
		}

		/// <summary>The items of the order (Name, FactoryPart, Quantity, Width, Length, PriceRoll, Amount).</summary>
		public OleDbDataAdapter POItemAdapter()
		{
			// The connection stays closed; OleDbDataAdapter.Fill opens and closes a closed
			// connection itself.
			OleDbCommand command = new OleDbCommand("Select Name, FactoryPart, Quantity, Width, Length, PriceRoll, Amount From POItem Where POId=? Order By Id");
			OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();
			builder.Provider = "Microsoft.Jet.OLEDB.4.0";
			builder.DataSource = this.FullPath;
			builder["Jet OLEDB:Database Password"] = this.Password;
			command.Connection = new OleDbConnection(builder.ConnectionString);
			// The parameter takes Id as it is now, so a later change to Id does not affect this
			// adapter.
			command.Parameters.Add("@POId", OleDbType.Integer).Value = this.Id;
			return new OleDbDataAdapter(command);
		}
	}
}
