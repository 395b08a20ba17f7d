/*
 * Queries and updates the material tables, each method through its own Material or
 * MaterialInventory object used only for its command. LoadPriceList reads every price-list row
 * into a MaterialCollection. GetMaterials reads the stock rows passing optional filters into
 * MaterialInfo objects. SetDefaultMaterial changes which MaterialInventory row has IsDefault,
 * inside one transaction. Each opens with SetDBState(true) and ends with SetDBState(false), and
 * NULL columns read as "" or 0.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

using Accounting.ClassLibrary;
using LANDAVEL.Client.EntityModel;

namespace Accounting.Controllers
{
	/// <summary>Accounting's own tasks on the material inventory.</summary>
	public class AccountingController
	{
		/// <summary>The materials of the price list (table Material), by name.</summary>
		public MaterialCollection LoadPriceList()
		{
			MaterialCollection materials = new MaterialCollection();
			// This object only carries the command; each row becomes a new Material.
			Material db = new Material();
			db.SetDBState(true);
			db.Command.CommandText = "Select Id, Name, FactoryPart, Width, Length, PriceFoot, PriceRoll From Material Order By Name";
			db.Command.CommandType = CommandType.Text;
			db.Command.Parameters.Clear();
			OleDbDataReader reader = db.Command.ExecuteReader();
			while (reader.Read())
			{
				Material material = new Material();
				material.Id = reader.GetInt32(0);
				material.Name = reader.IsDBNull(1) ? "" : reader.GetString(1);
				material.FactoryPart = reader.IsDBNull(2) ? "" : reader.GetString(2);
				material.Width = reader.IsDBNull(3) ? 0 : reader.GetInt32(3);
				// Length goes through Convert.ToInt32 of GetValue, so any numeric column type
				// reads; a fractional value is rounded half to even, for example 12.5 gives 12 and
				// 13.5 gives 14.
				material.Length = reader.IsDBNull(4) ? 0 : System.Convert.ToInt32(reader.GetValue(4));
				material.PriceFoot = reader.IsDBNull(5) ? 0 : reader.GetDouble(5);
				material.PriceRoll = reader.IsDBNull(6) ? 0 : reader.GetDouble(6);
				materials.Add(material);
			}
			reader.Close();
			db.SetDBState(false);
			return materials;
		}

		/// <summary>Makes the roll the default material of the cuts (the one default), or no longer the default.</summary>
		public void SetDefaultMaterial(int inventoryId, bool isDefault)
		{
			MaterialInventory db = new MaterialInventory();
			db.SetDBState(true);
			db.StartTransaction();
			try
			{
				db.Command.CommandType = CommandType.Text;
				db.Command.Parameters.Clear();
				// Clearing every default first, then setting the one Id, leaves at most one
				// default row. Both updates share the transaction, so a failure rolls back the
				// clearing too. With isDefault false, only that row is cleared.
				if (isDefault)
				{
					db.Command.CommandText = "Update MaterialInventory Set IsDefault=False Where IsDefault=True";
					db.Command.ExecuteNonQuery();
				}
				// The parameters were cleared before the first update, which takes none, so these
				// two match the ? in order.
				db.Command.CommandText = "Update MaterialInventory Set IsDefault=? Where Id=?";
				db.Command.Parameters.Add("@IsDefault", OleDbType.Boolean).Value = isDefault;
				db.Command.Parameters.Add("@Id", OleDbType.Integer).Value = inventoryId;
				db.Command.ExecuteNonQuery();
				db.CommitDB();
			}
			catch
			{
				db.RollbackDB();
				throw;
			}
			finally
			{
				db.SetDBState(false);
			}
		}

		/// <summary>The rolls in stock (not waste; with length left or endless), by name; each filter (name, factory part, lot
		/// part begin with it; at least that width in inches, that stock length in feet) applies when given (not null / 0).</summary>
		public List<MaterialInfo> GetMaterials(string name, string factoryPart, string lotPart, int width, double stockLength)
		{
			List<MaterialInfo> materials = new List<MaterialInfo>();
			MaterialInventory db = new MaterialInventory();
			db.SetDBState(true);
			// Each text filter becomes a like with % appended, so null or "" matches any text, and
			// width 0 or stockLength 0 lets every row with a non-negative value pass. For example,
			// name "Gl" and stockLength 50 keep rolls whose name begins with Gl that have 50 feet
			// or more, or are infinite. The five parameters below follow the order of the ?
			// placeholders.
			db.Command.CommandText = "Select Id, FactoryPart, Name, Description, StockLength, Length, Width, PriceFoot, LotPart, Infinite From MaterialInventory " +
				"Where IsWaste=False And (StockLength > 0 Or Infinite=True) And Name like ? And FactoryPart like ? And LotPart like ? And Width >= ? And (StockLength >= ? Or Infinite=True) Order By Name, LotPart";
			db.Command.CommandType = CommandType.Text;
			db.Command.Parameters.Clear();
			db.Command.Parameters.AddWithValue("?", (name ?? "") + "%");
			db.Command.Parameters.AddWithValue("?", (factoryPart ?? "") + "%");
			db.Command.Parameters.AddWithValue("?", (lotPart ?? "") + "%");
			db.Command.Parameters.AddWithValue("?", width);
			db.Command.Parameters.AddWithValue("?", stockLength);
			OleDbDataReader reader = db.Command.ExecuteReader();
			while (reader.Read())
			{
				// Columns 0 to 8 go to the constructor in select order. Numeric columns pass
				// through Convert, so any numeric type reads, and NULL gives 0 or "".
				MaterialInfo material = new MaterialInfo(reader.GetInt32(0), reader.IsDBNull(1) ? "" : reader.GetString(1), reader.IsDBNull(2) ? "" : reader.GetString(2),
					reader.IsDBNull(3) ? "" : reader.GetString(3), reader.IsDBNull(4) ? 0 : System.Convert.ToDouble(reader.GetValue(4)), reader.IsDBNull(5) ? 0 : System.Convert.ToInt32(reader.GetValue(5)),
					reader.IsDBNull(6) ? 0 : System.Convert.ToInt32(reader.GetValue(6)), reader.IsDBNull(7) ? 0 : reader.GetDouble(7), reader.IsDBNull(8) ? "" : reader.GetString(8));
				// A NULL Infinite counts as false.
				material.IsInfinite = !reader.IsDBNull(9) && reader.GetBoolean(9);
				materials.Add(material);
			}
			reader.Close();
			db.SetDBState(false);
			return materials;
		}
	}
}
