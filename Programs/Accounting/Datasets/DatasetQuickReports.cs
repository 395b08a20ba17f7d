using System;
using System.Data;

namespace Accounting.Datasets
{
	/// <summary>
	/// A table of cuts with their picture (Inventory of DatasetQuickInventory, CutLog of DatasetCutLog): VIN and
	/// ThumbnailFile come from the query, Image is the thumbnail frmReportQuick2.LoadImage puts in. The other
	/// columns are those of the query that fills it.
	/// </summary>
	public class CutImageDataTable : DataTable
	{
		public CutImageDataTable(string name) : base(name)
		{
			this.Columns.Add("VIN", typeof(string));
			this.Columns.Add("ThumbnailFile", typeof(string));
			this.Columns.Add("Image", typeof(byte[]));
		}

		public int Count
		{
			get { return this.Rows.Count; }
		}

		public CutImageRow this[int index]
		{
			get { return (CutImageRow)this.Rows[index]; }
		}

		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new CutImageRow(builder);
		}

		protected override Type GetRowType()
		{
			return typeof(CutImageRow);
		}
	}

	public class CutImageRow : DataRow
	{
		internal CutImageRow(DataRowBuilder builder) : base(builder) { }

		public bool IsVINNull() { return this.IsNull("VIN"); }
		public string VIN { get { return (string)this["VIN"]; } set { this["VIN"] = value; } }
		public string ThumbnailFile { get { return this.IsNull("ThumbnailFile") ? "" : (string)this["ThumbnailFile"]; } set { this["ThumbnailFile"] = value; } }
		public byte[] Image { get { return (byte[])this["Image"]; } set { this["Image"] = value; } }
	}

	/// <summary>
	/// The typed data sets of the quick reports (frmReportQuick2). Their .xsd are missing: each holds the tables the
	/// form fills and hands to its view; the columns are those of the queries that fill them (ClassLibrary adapters).
	/// </summary>
	public class DatasetQuickInventory : DataSet
	{
		public DatasetQuickInventory()
		{
			this.DataSetName = "DatasetQuickInventory";
			this.Tables.Add(new CutImageDataTable("Inventory"));
			this.Tables.Add(new DataTable("InventoryMaterial"));
		}

		public CutImageDataTable Inventory
		{
			get { return (CutImageDataTable)this.Tables["Inventory"]; }
		}
	}

	public class DatasetCutLog : DataSet
	{
		public DatasetCutLog()
		{
			this.DataSetName = "DatasetCutLog";
			this.Tables.Add(new CutImageDataTable("CutLog"));
			this.Tables.Add(new DataTable("Dates"));
		}

		public CutImageDataTable CutLog
		{
			get { return (CutImageDataTable)this.Tables["CutLog"]; }
		}
	}

	public class DatasetQuickLabor : DataSet
	{
		public DatasetQuickLabor()
		{
			this.DataSetName = "DatasetQuickLabor";
			this.Tables.Add(new DataTable("Labor"));
		}
	}

	public class DatasetLaborPrice : DataSet
	{
		public DatasetLaborPrice()
		{
			this.DataSetName = "DatasetLaborPrice";
			this.Tables.Add(new DataTable("Labor"));
		}
	}

	public class DatasetQuickSummary : DataSet
	{
		public DatasetQuickSummary()
		{
			this.DataSetName = "DatasetQuickSummary";
			DataTable profit = new DataTable("ProfitAndLost");
			foreach (string name in new string[] { "Sales", "COGS", "LaborExpenses" }) profit.Columns.Add(name, typeof(double));
			this.Tables.Add(profit);
			foreach (string name in new string[] { "SummaryLabor", "SummaryMaterial", "SummaryMaterialUnidentified", "SummaryMaterialUnassigned" }) this.Tables.Add(new DataTable(name));
		}
	}
}
