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

		/// <summary>The price list, by name (name: begins with, isWholeMatch: is; "": all).</summary>
		public MaterialCollection LoadMaterials(string name, bool isWholeMatch)
		{
			this.SetDBState(true);
			StringBuilder sqls = new StringBuilder();
			sqls.Append("Select Id, Name, FactoryPart, Width, Length, PriceFoot, PriceRoll From Material where true ");
			this.Command.Parameters.Clear();
			if (name.Length > 0)
			{
				sqls.Append("and Name like ? ");
				this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = isWholeMatch ? name : name + "%";
			}
			sqls.Append("ORDER BY Name, Width");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;

			OleDbDataReader reader = this.Command.ExecuteReader();
			MaterialCollection coll = new MaterialCollection();
			while (reader.Read())
			{
				Material material = new Material();
				material.Id = reader.GetInt32(0);
				material.Name = reader.IsDBNull(1) ? "" : reader.GetString(1);
				material.FactoryPart = reader.IsDBNull(2) ? "" : reader.GetString(2);
				if (!reader.IsDBNull(3)) material.Width = reader.GetInt32(3);
				if (!reader.IsDBNull(4)) material.Length = Convert.ToInt32(reader.GetDouble(4));
				if (!reader.IsDBNull(5)) material.PriceFoot = reader.GetDouble(5);
				if (!reader.IsDBNull(6)) material.PriceRoll = reader.GetDouble(6);
				coll.Add(material);
			}
			reader.Close();
			this.SetDBState(false);
			return coll;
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

		private const string CsvHeader = "Id,Name,FactoryPart,Width,Length,PriceFoot,PriceRoll";

		/// <summary>A header line, then one line per material (the cost accounting file, frmCostAccounting).</summary>
		public void SaveIntoCsvFile(StreamWriter writer)
		{
			writer.WriteLine(CsvHeader);
			foreach (Material m in this.InnerList)
				writer.WriteLine(CsvLine.Join(m.Id, m.Name ?? "", m.FactoryPart ?? "", m.Width, m.Length, m.PriceFoot, m.PriceRoll));
		}

		/// <summary>Replaces the materials by those of the lines after the header, up to an empty line.</summary>
		public void LoadFromCsvFile(StreamReader reader)
		{
			this.InnerList.Clear();
			string line = reader.ReadLine();
			if (line != CsvHeader) throw new FormatException("Not a cost accounting file");
			while ((line = reader.ReadLine()) != null && line.Trim().Length > 0)
			{
				string[] f = CsvLine.Split(line);
				Material m = new Material();
				m.Id = int.Parse(f[0], CultureInfo.InvariantCulture);
				m.Name = f[1];
				m.FactoryPart = f[2];
				m.Width = int.Parse(f[3], CultureInfo.InvariantCulture);
				m.Length = int.Parse(f[4], CultureInfo.InvariantCulture);
				m.PriceFoot = CsvLine.Double(f[5]);
				m.PriceRoll = CsvLine.Double(f[6]);
				this.InnerList.Add(m);
			}
		}
	}
}
