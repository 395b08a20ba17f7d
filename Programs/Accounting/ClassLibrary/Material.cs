/*
 * Keeps the material price list in table Material and reads the inventory of rolls for the quick
 * reports. Material loads, inserts, updates and deletes rows through Prepare, which opens the
 * connection and resets the command before each statement, and each method ends with
 * SetDBState(false). MaterialCollection holds loaded materials and writes them to, or reads them
 * from, a comma-separated file whose first line must be CsvHeader. Length is stored as a double in
 * the table but held here as whole feet.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Text;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>A material of the price list (table Material): Width in inches, Length in feet.</summary>
	public class Material : DB_Object
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string FactoryPart { get; set; }
		public int Width { get; set; }
		public int Length { get; set; }
		public double PriceFoot { get; set; }
		public double PriceRoll { get; set; }

		public Material() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
		}

		/// <summary>
		/// Prepare can run twice in one method: the second SetDBState(true) finds the connection
		/// open, so it only replaces the text and clears the parameters.
		/// </summary>
		private void Prepare(string sql)
		{
			this.SetDBState(true);
			this.Command.CommandText = sql;
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
		}

		public void LoadMaterial()
		{
			// Load returns the rows that match Id, and each one is copied over this object. With
			// no match, the properties keep their values.
			foreach (Material material in Load("Where Id=?", this.Id))
			{
				this.Name = material.Name;
				this.FactoryPart = material.FactoryPart;
				this.Width = material.Width;
				this.Length = material.Length;
				this.PriceFoot = material.PriceFoot;
				this.PriceRoll = material.PriceRoll;
			}
		}

		/// <summary>The materials whose name begins with name (isWholeMatch: equals it), by name and width.</summary>
		public MaterialCollection LoadMaterials(string name, bool isWholeMatch)
		{
			// name must not be null. An empty name lists every material. Otherwise "Clear" becomes
			// the prefix pattern "Clear%", and a whole match passes the name to like unchanged.
			if (name.Length == 0) return Load("");
			return Load("Where Name like ?", isWholeMatch ? name : name + "%");
		}

		private MaterialCollection Load(string where, params object[] values)
		{
			Prepare("Select Id, Name, FactoryPart, Width, Length, PriceFoot, PriceRoll From Material " + where + " Order By Name, Width");
			// AddWithValue binds the values by position, in the order of the ? in where.
			foreach (object value in values) this.Command.Parameters.AddWithValue("?", value);
			MaterialCollection coll = new MaterialCollection();
			OleDbDataReader reader = this.Command.ExecuteReader();
			while (reader.Read())
			{
				Material material = new Material();
				material.Id = reader.GetInt32(0);
				material.Name = reader.IsDBNull(1) ? "" : reader.GetString(1);
				material.FactoryPart = reader.IsDBNull(2) ? "" : reader.GetString(2);
				if (!reader.IsDBNull(3)) material.Width = reader.GetInt32(3);
				// The stored double is cut to whole feet: 150.7 becomes 150.
				if (!reader.IsDBNull(4)) material.Length = (int)reader.GetDouble(4);
				if (!reader.IsDBNull(5)) material.PriceFoot = reader.GetDouble(5);
				if (!reader.IsDBNull(6)) material.PriceRoll = reader.GetDouble(6);
				coll.Add(material);
			}
			reader.Close();
			this.SetDBState(false);
			return coll;
		}

		public int InsertMaterial()
		{
			Prepare("insert into Material (Name, FactoryPart, Width, Length, PriceFoot, PriceRoll) values (?,?,?,?,?,?)");
			AddValues();
			this.Command.ExecuteNonQuery();
			// The new Id is read as the largest Id in Material, on the connection the insert used.
			Prepare("Select max(Id) from Material");
			this.Id = Convert.ToInt32(this.Command.ExecuteScalar());
			this.SetDBState(false);
			return this.Id;
		}

		public void UpdateMaterial()
		{
			Prepare("update Material set Name=?, FactoryPart=?, Width=?, Length=?, PriceFoot=?, PriceRoll=? where Id=?");
			AddValues();
			// Id is added after the six AddValues parameters because its ? comes last, after the
			// SET list.
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}

		private void AddValues()
		{
			// Null text is written as an empty string, not DBNull.
			this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = this.Name ?? "";
			this.Command.Parameters.Add("@FactoryPart", OleDbType.VarChar, 255).Value = this.FactoryPart ?? "";
			this.Command.Parameters.Add("@Width", OleDbType.Integer).Value = this.Width;
			this.Command.Parameters.Add("@Length", OleDbType.Double).Value = (double)this.Length;
			this.Command.Parameters.Add("@PriceFoot", OleDbType.Double).Value = this.PriceFoot;
			this.Command.Parameters.Add("@PriceRoll", OleDbType.Double).Value = this.PriceRoll;
		}

		public void DeleteMaterial()
		{
			Prepare("delete from Material where Id=?");
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}

		/// <summary>The rolls in stock (not written off, some length left): table InventoryMaterial of the quick reports; Id is the scan #.</summary>
		public OleDbDataAdapter MaterialInventoryAdapter()
		{
			this.SetDBState(true);
			this.Command.Parameters.Clear();
			// Amount is the value of the stock left: a StockLength of 40 at a PriceFoot of 1.5
			// gives 60. Rolls flagged as waste, or with no length left, are left out.
			StringBuilder sqls = new StringBuilder("SELECT Id, Name, FactoryPart, Description, LotPart, Width, Length, StockLength, PriceRoll, PriceFoot, StockLength*PriceFoot AS Amount FROM MaterialInventory ");
			sqls.Append("where (IsWaste is null or IsWaste=False) and StockLength>0 ORDER BY Name, LotPart, Id");
			return Utile.ReportAdapter(this, sqls);
		}
	}

	public class MaterialCollection : CollectionBase
	{
		public Material this[int index]
		{
			get { return (Material)this.InnerList[index]; }
		}

		public void Add(Material material)
		{
			this.InnerList.Add(material);
		}

		/// <summary>
		/// LoadFromCsvFile accepts a file only if its first line equals this text exactly.
		/// </summary>
		private const string CsvHeader = "Id,Name,FactoryPart,Width,Length,PriceFoot,PriceRoll";

		/// <summary>A header line, then one line per material (the cost accounting file, frmCostAccounting).</summary>
		public void SaveIntoCsvFile(StreamWriter writer)
		{
			// Fields follow the order of the header, which LoadFromCsvFile reads back by position.
			writer.WriteLine(CsvHeader);
			foreach (Material m in this.InnerList)
				writer.WriteLine(CsvLine.Join(m.Id, m.Name ?? "", m.FactoryPart ?? "", m.Width, m.Length, m.PriceFoot, m.PriceRoll));
		}

		/// <summary>Replaces the materials by those of the lines after the header, up to an empty line.</summary>
		public void LoadFromCsvFile(StreamReader reader)
		{
			// The list is cleared before the header is checked, so a file that is not a cost
			// accounting file leaves the collection empty.
			this.InnerList.Clear();
			string line = reader.ReadLine();
			if (line != CsvHeader) throw new FormatException("Not a cost accounting file");
			// Reading stops at the end of the file or at the first blank line, whitespace-only
			// lines included.
			while ((line = reader.ReadLine()) != null && line.Trim().Length > 0)
			{
				string[] f = CsvLine.Split(line);
				// Each new Material takes the database location from its constructor, so it can
				// run InsertMaterial or UpdateMaterial directly.
				Material m = new Material();
				m.Id = int.Parse(f[0], CultureInfo.InvariantCulture);
				m.Name = f[1];
				m.FactoryPart = f[2];
				m.Width = int.Parse(f[3], CultureInfo.InvariantCulture);
				// Length is parsed as a whole number, as SaveIntoCsvFile writes the int; a value
				// such as 150.5 throws FormatException.
				m.Length = int.Parse(f[4], CultureInfo.InvariantCulture);
				m.PriceFoot = CsvLine.Double(f[5]);
				m.PriceRoll = CsvLine.Double(f[6]);
				this.InnerList.Add(m);
			}
		}
	}
}
