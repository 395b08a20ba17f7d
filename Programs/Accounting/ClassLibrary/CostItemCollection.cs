/*
 * Holds cost items in an untyped list and saves or loads them as CSV: a fixed header of 31
 * columns, then one line per item. Saving flattens each item's three cut and material pairs into
 * five columns each through CsvLine. Loading checks the header exactly, splits each line and
 * rebuilds the items from fixed field offsets. Header, the column order in SaveIntoCSV and the
 * indexes in LoadFromCSV must therefore change together.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;

namespace Accounting.ClassLibrary
{
	/// <summary>The cars of the cost accounting calculator (frmCostAccounting), saved and loaded as CSV lines.</summary>
	public class CostItemCollection : CollectionBase
	{
		/// <summary>
		/// Loading compares the first line to this text exactly, so changing it makes files saved
		/// with the old header unreadable.
		/// </summary>
		private const string Header = "Car,Make,Title,Cut1Count,Cut2Count,"
			+ "Cut1Width,Cut1Length,Material1,Material1Width,Material1PriceFoot,"
			+ "Cut2Width,Cut2Length,Material2,Material2Width,Material2PriceFoot,"
			+ "Cut3Width,Cut3Length,Material3,Material3Width,Material3PriceFoot,"
			+ "FWidth,FLength,RWidth,RLength,BWidth,BLength,FSQFT,RSQFT,BSQFT,SQFTprice,TotalCost";

		public CostItem this[int index]
		{
			get { return (CostItem)this.InnerList[index]; }
		}

		public void Add(CostItem costItem)
		{
			this.InnerList.Add(costItem);
		}

		public void Delete(CostItem costItem)
		{
			this.InnerList.Remove(costItem);
		}

		/// <summary>A header line, then one line per car: its cuts, the materials chosen for them and the figures.</summary>
		public void SaveIntoCSV(StreamWriter writer)
		{
			writer.WriteLine(Header);
			foreach (CostItem item in this.InnerList)
			{
				CostItem.SCarMaterial m = item.CarMaterial;
				// Each call to Side writes five columns, so the three pairs fill columns 5 to 19,
				// and the six side measurements, three areas and two prices take columns 20 to 30.
				writer.WriteLine(CsvLine.Join(item.CarName, item.Make, item.Title, item.Cut1Count, item.Cut2Count)
					+ "," + Side(m.cut1, m.material1) + "," + Side(m.cut2, m.material2) + "," + Side(m.cut3, m.material3) + ","
					+ CsvLine.Join(item.FsideWidth, item.FsideLength, item.RsideWidth, item.RsideLength, item.BsideWidth, item.BsideLength,
						item.FSQFT, item.RSQFT, item.BSQFT, item.SQFTprice, item.TotalCost));
			}
		}

		/// <summary>Replaces the cars by those of the lines after the header, up to the end of the file.</summary>
		public void LoadFromCSV(StreamReader reader)
		{
			this.InnerList.Clear();
			string line = reader.ReadLine();
			// The list has already been cleared when a wrong header is rejected, so a failed load
			// leaves it empty.
			if (line != Header) throw new FormatException("Not a cost accounting file");
			while ((line = reader.ReadLine()) != null)
			{
				// Blank lines are skipped. Any other line needs all 31 fields, or the indexing
				// below throws IndexOutOfRangeException.
				if (line.Trim().Length == 0) continue;
				string[] f = CsvLine.Split(line);
				CostItem item = new CostItem();
				item.CarName = f[0];
				item.Make = f[1];
				item.Title = f[2];
				CostItem.SCarMaterial m = new CostItem.SCarMaterial();
				m.Cut1Count = int.Parse(f[3], CultureInfo.InvariantCulture);
				m.Cut2Count = int.Parse(f[4], CultureInfo.InvariantCulture);
				// Each pair starts at column 5, 10 or 15 and holds width, length, material name,
				// material width and price per foot. For the second pair, f[10] and f[11] are the
				// cut and f[12] to f[14] are the material.
				m.cut1 = ReadCut(f, 5);
				m.material1 = ReadMaterial(f, 5);
				m.cut2 = ReadCut(f, 10);
				m.material2 = ReadMaterial(f, 10);
				m.cut3 = ReadCut(f, 15);
				m.material3 = ReadMaterial(f, 15);
				item.CarMaterial = m;
				item.FsideWidth = CsvLine.Double(f[20]);
				item.FsideLength = CsvLine.Double(f[21]);
				item.RsideWidth = CsvLine.Double(f[22]);
				item.RsideLength = CsvLine.Double(f[23]);
				item.BsideWidth = CsvLine.Double(f[24]);
				item.BsideLength = CsvLine.Double(f[25]);
				item.FSQFT = CsvLine.Double(f[26]);
				item.RSQFT = CsvLine.Double(f[27]);
				item.BSQFT = CsvLine.Double(f[28]);
				// Prices are parsed as invariant decimals, matching how Join writes them. Unlike
				// the doubles read through CsvLine.Double, an empty field here throws.
				item.SQFTprice = decimal.Parse(f[29], CultureInfo.InvariantCulture);
				item.TotalCost = decimal.Parse(f[30], CultureInfo.InvariantCulture);
				this.InnerList.Add(item);
			}
		}

		private static string Side(Cuts cut, Material material)
		{
			// With no cut, five empty quoted fields are written. They load back as a null cut and
			// a null material, because both readers test the width column for emptiness.
			if (cut == null) return CsvLine.Join("", "", "", "", "");
			return CsvLine.Join(cut.Width, cut.Length, material.Name ?? "", material.Width, material.PriceFoot);
		}

		private static Cuts ReadCut(string[] f, int i)
		{
			if (f[i].Length == 0) return null;
			Cuts cut = new Cuts();
			cut.Width = CsvLine.Double(f[i]);
			cut.Length = CsvLine.Double(f[i + 1]);
			return cut;
		}

		private static Material ReadMaterial(string[] f, int i)
		{
			if (f[i].Length == 0) return null;
			Material material = new Material();
			material.Name = f[i + 2];
			// The width is loaded as a whole number, so any fraction is dropped toward zero by the
			// cast.
			material.Width = (int)CsvLine.Double(f[i + 3]);
			material.PriceFoot = CsvLine.Double(f[i + 4]);
			return material;
		}
	}
}
