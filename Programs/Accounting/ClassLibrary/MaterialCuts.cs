using System;
using System.Data.OleDb;
using System.Text;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>The roll a job cut was taken from (table MaterialCuts): Length in feet, Price of that length.</summary>
	public class MaterialCuts : DB_Object
	{
		public int Id { get; set; }
		public int JobCutsId { get; set; }
		public int InventoryId { get; set; }
		public double Length { get; set; }
		public double Price { get; set; }

		public MaterialCuts() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
		}

		// The quick reports (frmReportQuick2) on the material of the job cuts, of the projects created in the period.
		private const string CutsSelect = "SELECT mc.Name, mc.FactoryPart, mc.LotPart, mc.Width, mc.Length, mc.Price, jc.VIN, jc.Title, jc.[Timestamp], jc.ThumbnailFile, v.Make, v.Model, v.[Year], j.Username, pc.Name AS CustomerName, p.Id AS ProjectId, p.Created " +
			"FROM ((((MaterialCuts mc inner join JobCuts jc on jc.Id=mc.JobCutsId) inner join Job j on j.Id=jc.JobId) inner join Project p on p.Id=j.ProjectId) left join JobVehicle v on v.JobId=j.Id) left join ProjectCustomer pc on pc.Id=p.CustomerId ";

		/// <summary>The material of every job cut of the period (of the user): table Inventory.</summary>
		public OleDbDataAdapter MaterialCutsAdapter(DateTime from, DateTime to, string username)
		{
			this.SetDBState(true);
			this.Command.Parameters.Clear();
			StringBuilder sqls = new StringBuilder(CutsSelect + "where true ");
			Utile.AppendPeriod(sqls, this.Command, "p.Created", from, to);
			Utile.AppendUser(sqls, this.Command, "j.Username", username);
			sqls.Append("ORDER BY mc.Name, p.Created");
			return Utile.ReportAdapter(this, sqls);
		}

		/// <summary>The material of the job cuts of a car (make, model, year, VIN, customer: "%" any), in the period if isDate.</summary>
		public OleDbDataAdapter MaterialCutsAdapterForCarSearch(DateTime from, DateTime to, bool isDate, string make, string model, string year, string customer, string vin)
		{
			this.SetDBState(true);
			this.Command.Parameters.Clear();
			StringBuilder sqls = new StringBuilder(CutsSelect + "where iif(v.Make is null, '', v.Make) like ? and iif(v.Model is null, '', v.Model) like ? and iif(v.[Year] is null, '', v.[Year]) like ? ");
			sqls.Append("and iif(pc.Name is null, '', pc.Name) like ? and iif(jc.VIN is null, '', jc.VIN) like ? ");
			this.Command.Parameters.Add("@Make", OleDbType.VarChar, 255).Value = make;
			this.Command.Parameters.Add("@Model", OleDbType.VarChar, 255).Value = model;
			this.Command.Parameters.Add("@Year", OleDbType.VarChar, 255).Value = year;
			this.Command.Parameters.Add("@Customer", OleDbType.VarChar, 255).Value = customer.TrimEnd('%') + "%";
			this.Command.Parameters.Add("@VIN", OleDbType.VarChar, 255).Value = vin.TrimEnd('%') + "%";
			if (isDate) Utile.AppendPeriod(sqls, this.Command, "p.Created", from, to);
			sqls.Append("ORDER BY v.Make, v.Model, p.Created");
			return Utile.ReportAdapter(this, sqls);
		}

		/// <summary>The material of the period taken from rolls of the inventory, per material: Name, FactoryPart, Cuts, Length (ft), Price.</summary>
		public OleDbDataAdapter MaterialSummaryAdapter(DateTime from, DateTime to, string username)
		{
			return this.SummaryAdapter("and mc.InventoryId>0 ", from, to, username);
		}

		/// <summary>As MaterialSummaryAdapter, of the material of no roll of the inventory (not identified).</summary>
		public OleDbDataAdapter MaterialSummaryUnidentifiedAdapter(DateTime from, DateTime to, string username)
		{
			return this.SummaryAdapter("and (mc.InventoryId is null or mc.InventoryId=0) ", from, to, username);
		}

		/// <summary>The job cuts of the period no material is assigned to: Title, Cuts, Length (ft).</summary>
		public OleDbDataAdapter MaterialSummaryUnassignedAdapter(DateTime from, DateTime to, string username)
		{
			this.SetDBState(true);
			this.Command.Parameters.Clear();
			StringBuilder sqls = new StringBuilder("SELECT jc.Title, Count(jc.Id) AS Cuts, Sum(jc.Length)/12 AS Length FROM (JobCuts jc inner join Job j on j.Id=jc.JobId) inner join Project p on p.Id=j.ProjectId ");
			sqls.Append("where not exists (select mc.Id from MaterialCuts mc where mc.JobCutsId=jc.Id) ");
			Utile.AppendPeriod(sqls, this.Command, "p.Created", from, to);
			Utile.AppendUser(sqls, this.Command, "j.Username", username);
			sqls.Append("GROUP BY jc.Title ORDER BY jc.Title");
			return Utile.ReportAdapter(this, sqls);
		}

		private OleDbDataAdapter SummaryAdapter(string criteria, DateTime from, DateTime to, string username)
		{
			this.SetDBState(true);
			this.Command.Parameters.Clear();
			StringBuilder sqls = new StringBuilder("SELECT mc.Name, mc.FactoryPart, Count(mc.Id) AS Cuts, Sum(mc.Length) AS Length, Sum(mc.Price) AS Price FROM ((MaterialCuts mc inner join JobCuts jc on jc.Id=mc.JobCutsId) inner join Job j on j.Id=jc.JobId) inner join Project p on p.Id=j.ProjectId ");
			sqls.Append("where true " + criteria);
			Utile.AppendPeriod(sqls, this.Command, "p.Created", from, to);
			Utile.AppendUser(sqls, this.Command, "j.Username", username);
			sqls.Append("GROUP BY mc.Name, mc.FactoryPart ORDER BY mc.Name");
			return Utile.ReportAdapter(this, sqls);
		}
	}
}
