/*
 * Defines a data set with two typed tables. The car table has one row per car with length, width
 * and square-foot figures as doubles, and price and total cost as decimals. The material table has
 * one row per material with its roll size and prices. Each table overrides the row factory so that
 * NewRow yields its own row class. The set's properties find each table by the name its
 * constructor passes to base.
 */
using System;
using System.Data;

namespace Accounting.Datasets
{
	/// <summary>
	/// The typed data set of the cost accounting report (frmCostAccounting, frmReportCostAccounting2): the cars
	/// (CostAccounting) and the materials (Material) of the calculation. The .xsd of the product is missing;
	/// the tables hold the columns the forms fill.
	/// </summary>
	public class DatasetCostAccounting : DataSet
	{
		public DatasetCostAccounting()
		{
			this.DataSetName = "DatasetCostAccounting";
			this.Tables.Add(new CostAccountingDataTable());
			this.Tables.Add(new MaterialDataTable());
		}

		public CostAccountingDataTable CostAccounting
		{
			// The lookup name must match the one given to base in CostAccountingDataTable's
			// constructor; otherwise Tables returns null and so does this property.
			get { return (CostAccountingDataTable)this.Tables["CostAccounting"]; }
		}

		public MaterialDataTable Material
		{
			get { return (MaterialDataTable)this.Tables["Material"]; }
		}

		public class CostAccountingDataTable : DataTable
		{
			public CostAccountingDataTable() : base("CostAccounting")
			{
				// The text columns come first, then nine double measures, then two decimal money
				// columns; this order sets the column ordinals.
				foreach (string name in new string[] { "CarName", "Make", "Title" }) this.Columns.Add(name, typeof(string));
				foreach (string name in new string[] { "Flength", "Fwidth", "Rlength", "Rwidth", "Blength", "Bwidth", "Fsqft", "Bsqft", "Rsqft" }) this.Columns.Add(name, typeof(double));
				this.Columns.Add("SQFTprice", typeof(decimal));
				this.Columns.Add("TotalCost", typeof(decimal));
			}

			/// <summary>
			/// The row is built but not added; the caller must put it in Rows itself.
			/// </summary>
			public CostAccountingRow NewCostAccountingRow()
			{
				return (CostAccountingRow)this.NewRow();
			}

			/// <summary>
			/// DataTable.NewRow calls this, so every new row of this table is a CostAccountingRow
			/// and the cast in NewCostAccountingRow holds.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new CostAccountingRow(builder);
			}

			/// <summary>
			/// Tells the table its row type, which it uses when it builds row arrays such as those
			/// Select returns.
			/// </summary>
			protected override Type GetRowType()
			{
				return typeof(CostAccountingRow);
			}
		}

		public class CostAccountingRow : DataRow
		{
			internal CostAccountingRow(DataRowBuilder builder) : base(builder) { }

			/// <summary>
			/// Each getter casts the stored value directly, so reading a column that still holds
			/// DBNull throws InvalidCastException. Set every column before the row is read back.
			/// </summary>
			public string CarName { get { return (string)this["CarName"]; } set { this["CarName"] = value; } }
			public string Make { get { return (string)this["Make"]; } set { this["Make"] = value; } }
			public string Title { get { return (string)this["Title"]; } set { this["Title"] = value; } }
			public double Flength { get { return (double)this["Flength"]; } set { this["Flength"] = value; } }
			public double Fwidth { get { return (double)this["Fwidth"]; } set { this["Fwidth"] = value; } }
			public double Rlength { get { return (double)this["Rlength"]; } set { this["Rlength"] = value; } }
			public double Rwidth { get { return (double)this["Rwidth"]; } set { this["Rwidth"] = value; } }
			public double Blength { get { return (double)this["Blength"]; } set { this["Blength"] = value; } }
			public double Bwidth { get { return (double)this["Bwidth"]; } set { this["Bwidth"] = value; } }
			public double Fsqft { get { return (double)this["Fsqft"]; } set { this["Fsqft"] = value; } }
			public double Bsqft { get { return (double)this["Bsqft"]; } set { this["Bsqft"] = value; } }
			public double Rsqft { get { return (double)this["Rsqft"]; } set { this["Rsqft"] = value; } }
			public decimal SQFTprice { get { return (decimal)this["SQFTprice"]; } set { this["SQFTprice"] = value; } }
			public decimal TotalCost { get { return (decimal)this["TotalCost"]; } set { this["TotalCost"] = value; } }
		}

		public class MaterialDataTable : DataTable
		{
			public MaterialDataTable() : base("Material")
			{
				this.Columns.Add("Name", typeof(string));
				// Material sizes are whole numbers (int), unlike the double dimensions of the car
				// table.
				this.Columns.Add("Length", typeof(int));
				this.Columns.Add("Width", typeof(int));
				this.Columns.Add("PriceFoot", typeof(decimal));
				this.Columns.Add("PriceRoll", typeof(decimal));
			}

			public MaterialRow NewMaterialRow()
			{
				return (MaterialRow)this.NewRow();
			}

			/// <summary>
			/// This is the same factory override as the car table's, and it is what makes the cast
			/// in NewMaterialRow hold.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new MaterialRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(MaterialRow);
			}
		}

		public class MaterialRow : DataRow
		{
			internal MaterialRow(DataRowBuilder builder) : base(builder) { }

			public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }
			public int Length { get { return (int)this["Length"]; } set { this["Length"] = value; } }
			public int Width { get { return (int)this["Width"]; } set { this["Width"] = value; } }
			public decimal PriceFoot { get { return (decimal)this["PriceFoot"]; } set { this["PriceFoot"] = value; } }
			public decimal PriceRoll { get { return (decimal)this["PriceRoll"]; } set { this["PriceRoll"] = value; } }
		}
	}
}
