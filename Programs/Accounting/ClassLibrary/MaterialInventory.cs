/*
 * Stores and queries material rolls kept in stock, one MaterialInventory object per row of the
 * MaterialInventory table. Each query builds a parameterized OLE DB statement on the shared
 * Command inherited from DB_Object. It opens with SetDBState(true) and closes again with
 * SetDBState(false). Rows are turned into objects by the private Read, which expects the columns
 * in the order of the Columns constant. An insert learns its new Id by reading the highest Id
 * afterwards, and writing a roll off or taking it back share one update that sets IsWaste.
 * MaterialInventoryCollection holds what LoadMaterials returns and finds a roll by Id with a
 * linear scan.
 */
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Text;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>
	/// A roll (or a cut of a roll) in stock (table MaterialInventory): Width in inches, Length and StockLength
	/// (what is left) in feet, Cut = the part # of a roll cut into widths (0 = the whole roll).
	/// </summary>
	public class MaterialInventory : DB_Object
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string FactoryPart { get; set; }
		public string LotPart { get; set; }
		public int Cut { get; set; }
		public int Width { get; set; }
		public int Length { get; set; }
		public double StockLength { get; set; }
		public double PriceRoll { get; set; }
		public double PriceFoot { get; set; }
		public bool IsWaste { get; set; }
		public bool IsDefault { get; set; }

		/// <summary>
		/// Read takes the columns by index in this order (Id at 0 through IsDefault at 11), so a
		/// column added or moved here must be moved in Read as well; both selects of this class use
		/// this list.
		/// </summary>
		private const string Columns = "Id, Name, FactoryPart, LotPart, Cut, Width, Length, StockLength, PriceRoll, PriceFoot, IsWaste, IsDefault";

		public MaterialInventory() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
			// The text fields start empty so that a roll inserted before any load passes empty
			// strings, not null, as parameter values.
			this.Name = this.FactoryPart = this.LotPart = "";
		}

		/// <summary>
		/// The rolls whose factory part and lot # begin with the given ones, whose name holds the given one, at least
		/// width wide with at least length left; priced only, in stock only (not written off) when asked.
		/// </summary>
		public MaterialInventoryCollection LoadMaterials(string factoryPart, string name, string lot, int width, double length, bool isNotZeroPrice, bool isNotShowWaste)
		{
			// The ? marks are positional, since OLE DB binds by order and not by the @ names, so
			// the parameters below must be added as FactoryPart, Name, LotPart, Width,
			// StockLength; the optional clauses appended next carry no parameters and leave that
			// order intact.
			StringBuilder bld = new StringBuilder("Select " + Columns + " From MaterialInventory Where FactoryPart like ? And Name like ? And LotPart like ? And Width>=? And StockLength>=?");
			if (isNotZeroPrice)
				bld.Append(" And PriceRoll>0");
			if (isNotShowWaste)
				bld.Append(" And IsWaste=False");
			bld.Append(" Order By Name, LotPart, Cut");

			this.SetDBState(true);
			this.Command.CommandText = bld.ToString();
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			// Factory part and lot are prefix matches and name is a contains match; a null or
			// empty argument becomes a lone "%", which matches every non-null value of that
			// column. Example: factoryPart "AB" gives "AB%", which matches "AB123" but not "XAB1".
			this.Command.Parameters.Add("@FactoryPart", OleDbType.VarChar, 255).Value = (factoryPart ?? "") + "%";
			this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = "%" + (name ?? "") + "%";
			this.Command.Parameters.Add("@LotPart", OleDbType.VarChar, 255).Value = (lot ?? "") + "%";
			// Width and length are lower bounds: width 36 with length 10 keeps a roll 48 wide with
			// 12.5 ft left but drops one with 9 ft left, and 0 for both filters on neither.
			this.Command.Parameters.Add("@Width", OleDbType.Integer).Value = width;
			this.Command.Parameters.Add("@StockLength", OleDbType.Double).Value = length;

			MaterialInventoryCollection materials = new MaterialInventoryCollection();
			OleDbDataReader reader = this.Command.ExecuteReader();
			while (reader.Read())
			{
				// Each row gets its own object, filled by Read, so the list never shares
				// instances.
				MaterialInventory material = new MaterialInventory();
				material.Read(reader);
				materials.Add(material);
			}
			reader.Close();
			this.SetDBState(false);
			return materials;
		}

		/// <summary>Reads the roll of this Id.</summary>
		public void LoadMaterial()
		{
			this.SetDBState(true);
			this.Command.CommandText = "Select " + Columns + " From MaterialInventory Where Id=?";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			OleDbDataReader reader = this.Command.ExecuteReader();
			// When no row has this Id, nothing is read and the object keeps its current values; no
			// error is raised.
			if (reader.Read())
				this.Read(reader);
			reader.Close();
			this.SetDBState(false);
		}

		/// <summary>Puts this roll into the inventory, whole (StockLength = Length); it gets its Id.</summary>
		public void InsertMaterialInventory()
		{
			Log.Write(this, "InsertMaterialInventory");
			this.SetDBState(true);
			// Description goes in as '' and Cut as 0, so a roll put in here is a whole roll;
			// StockLength takes Length, so it starts unused, and IsWaste and IsDefault are left
			// out of the insert.
			this.Command.CommandText = "Insert into MaterialInventory (Name, FactoryPart, Description, LotPart, Length, Width, PriceRoll, PriceFoot, StockLength, Cut) values (?,?,'',?,?,?,?,?,?,0)";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = this.Name;
			this.Command.Parameters.Add("@FactoryPart", OleDbType.VarChar, 255).Value = this.FactoryPart;
			this.Command.Parameters.Add("@LotPart", OleDbType.VarChar, 255).Value = this.LotPart;
			this.Command.Parameters.Add("@Length", OleDbType.Integer).Value = this.Length;
			this.Command.Parameters.Add("@Width", OleDbType.Integer).Value = this.Width;
			this.Command.Parameters.Add("@PriceRoll", OleDbType.Double).Value = this.PriceRoll;
			this.Command.Parameters.Add("@PriceFoot", OleDbType.Double).Value = this.PriceFoot;
			this.Command.Parameters.Add("@StockLength", OleDbType.Double).Value = this.Length;
			this.Command.ExecuteNonQuery();
			// The new Id is taken as the highest Id in the table, read right after the insert on
			// the same open connection.
			this.Command.CommandText = "Select max(Id) from MaterialInventory";
			this.Command.Parameters.Clear();
			this.Id = System.Convert.ToInt32(this.Command.ExecuteScalar());
			this.SetDBState(false);
			// The object's StockLength is set to what was written, so it matches the row without
			// reloading.
			this.StockLength = this.Length;
		}

		/// <summary>Writes the roll off (waste): it is no longer offered for cuts.</summary>
		public void WasteMaterialInventory()
		{
			this.SetWaste(true);
		}

		/// <summary>Takes a written off roll back into stock.</summary>
		public void RetrieveMaterialInventory()
		{
			this.SetWaste(false);
		}

		/// <summary>
		/// Logs under the name of the public method that called it, changes only IsWaste of the row
		/// with this Id, then sets the same flag on the object; an Id with no row updates nothing.
		/// </summary>
		private void SetWaste(bool isWaste)
		{
			Log.Write(this, isWaste ? "WasteMaterialInventory" : "RetrieveMaterialInventory");
			this.SetDBState(true);
			this.Command.CommandText = "Update MaterialInventory Set IsWaste=? Where Id=?";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@IsWaste", OleDbType.Boolean).Value = isWaste;
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
			this.IsWaste = isWaste;
		}

		/// <summary>
		/// Null columns become "", 0 or false, so a loaded object holds no nulls; Length is read as
		/// an integer and StockLength as a double, and GetInt32 and GetDouble throw when the column
		/// type does not match.
		/// </summary>
		private void Read(OleDbDataReader reader)
		{
			this.Id = reader.GetInt32(0);
			this.Name = reader.IsDBNull(1) ? "" : reader.GetString(1);
			this.FactoryPart = reader.IsDBNull(2) ? "" : reader.GetString(2);
			this.LotPart = reader.IsDBNull(3) ? "" : reader.GetString(3);
			this.Cut = reader.IsDBNull(4) ? 0 : reader.GetInt32(4);
			this.Width = reader.IsDBNull(5) ? 0 : reader.GetInt32(5);
			this.Length = reader.IsDBNull(6) ? 0 : reader.GetInt32(6);
			this.StockLength = reader.IsDBNull(7) ? 0 : reader.GetDouble(7);
			this.PriceRoll = reader.IsDBNull(8) ? 0 : reader.GetDouble(8);
			this.PriceFoot = reader.IsDBNull(9) ? 0 : reader.GetDouble(9);
			this.IsWaste = !reader.IsDBNull(10) && reader.GetBoolean(10);
			this.IsDefault = !reader.IsDBNull(11) && reader.GetBoolean(11);
		}
	}

	/// <summary>
	/// A typed list over CollectionBase's InnerList; the indexer casts each item, so only
	/// MaterialInventory objects may be put in through Add.
	/// </summary>
	public class MaterialInventoryCollection : CollectionBase
	{
		public MaterialInventory this[int index]
		{
			get { return (MaterialInventory)this.InnerList[index]; }
		}

		public void Add(MaterialInventory material)
		{
			this.InnerList.Add(material);
		}

		/// <summary>The roll of this inventory Id, null when the list has none.</summary>
		public MaterialInventory FindByMaterialInventoryID(int id)
		{
			// Returns the first roll with a matching Id, so the list's order decides which one
			// wins if an Id appears twice.
			foreach (MaterialInventory material in this.InnerList)
			{
				if (material.Id == id)
					return material;
			}
			return null;
		}
	}
}
