using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Text;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>
	/// A labor of the price list (table Labor): Hours and Price are what a job is charged for it; its fixed
	/// prices per film type are FixPrice rows (deleted with it).
	/// </summary>
	public class Labor : DB_Object
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public double Hours { get; set; }
		public double Price { get; set; }

		public Labor() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
			this.Name = "";
			this.Description = "";
		}

		private void Prepare(string sql)
		{
			this.SetDBState(true);
			this.Command.CommandText = sql;
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
		}

		public void LoadLabor()
		{
			foreach (Labor labor in Load("Where Id=?", this.Id))
			{
				this.Name = labor.Name;
				this.Description = labor.Description;
				this.Hours = labor.Hours;
				this.Price = labor.Price;
			}
		}

		/// <summary>The labors whose name begins with name (isWholeMatch: equals it), in the list's order.</summary>
		public LaborCollection LoadLabors(string name, bool isWholeMatch)
		{
			if (name.Length == 0) return Load("");
			return Load("Where Name like ?", isWholeMatch ? name : name + "%");
		}

		private LaborCollection Load(string where, params object[] values)
		{
			Prepare("Select Id, Name, Description, Hours, Price From Labor " + where + " Order By [Order], Name");
			foreach (object value in values) this.Command.Parameters.AddWithValue("?", value);
			LaborCollection coll = new LaborCollection();
			OleDbDataReader reader = this.Command.ExecuteReader();
			while (reader.Read())
			{
				Labor labor = new Labor();
				labor.Id = reader.GetInt32(0);
				if (!reader.IsDBNull(1)) labor.Name = reader.GetString(1);
				if (!reader.IsDBNull(2)) labor.Description = reader.GetString(2);
				if (!reader.IsDBNull(3)) labor.Hours = reader.GetDouble(3);
				if (!reader.IsDBNull(4)) labor.Price = reader.GetDouble(4);
				coll.Add(labor);
			}
			reader.Close();
			this.SetDBState(false);
			return coll;
		}

		public int InsertLabor()
		{
			Prepare("insert into Labor (Name, Description, Hours, Price) values (?,?,?,?)");
			AddValues();
			this.Command.ExecuteNonQuery();
			Prepare("Select max(Id) from Labor");
			this.Id = Convert.ToInt32(this.Command.ExecuteScalar());
			this.SetDBState(false);
			return this.Id;
		}

		public void UpdateLabor()
		{
			Prepare("update Labor set Name=?, Description=?, Hours=?, Price=? where Id=?");
			AddValues();
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}

		private void AddValues()
		{
			this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = this.Name;
			this.Command.Parameters.Add("@Description", OleDbType.VarChar, 255).Value = this.Description;
			this.Command.Parameters.Add("@Hours", OleDbType.Double).Value = this.Hours;
			this.Command.Parameters.Add("@Price", OleDbType.Double).Value = this.Price;
		}

		public void DeleteLabor()
		{
			Prepare("delete from FixPrice where LaborId=?");
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			this.Command.ExecuteNonQuery();
			Prepare("delete from Labor where Id=?");
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}

		// The quick reports (frmReportQuick2) on the labor of the jobs of the projects created in the period.
		private const string JobLaborFrom = "FROM (JobLabor jl inner join Job j on j.Id=jl.JobId) inner join Project p on p.Id=j.ProjectId where true ";

		/// <summary>The labor of every job of the period (of the user): table Labor.</summary>
		public OleDbDataAdapter LaborAdapter(DateTime from, DateTime to, string username)
		{
			this.SetDBState(true);
			this.Command.Parameters.Clear();
			StringBuilder sqls = new StringBuilder("SELECT p.Id AS ProjectId, p.Created, j.Title, j.Username, jl.Name, jl.Description, jl.Hours, jl.Price " + JobLaborFrom);
			Utile.AppendPeriod(sqls, this.Command, "p.Created", from, to);
			Utile.AppendUser(sqls, this.Command, "j.Username", username);
			sqls.Append("ORDER BY p.Created, jl.Name");
			return Utile.ReportAdapter(this, sqls);
		}

		/// <summary>The labor of the period per labor: Name, Jobs, Hours, Price.</summary>
		public OleDbDataAdapter LaborSummaryAdapter(DateTime from, DateTime to, string username)
		{
			this.SetDBState(true);
			this.Command.Parameters.Clear();
			StringBuilder sqls = new StringBuilder("SELECT jl.Name, Count(jl.Id) AS Jobs, Sum(jl.Hours) AS Hours, Sum(jl.Price) AS Price " + JobLaborFrom);
			Utile.AppendPeriod(sqls, this.Command, "p.Created", from, to);
			Utile.AppendUser(sqls, this.Command, "j.Username", username);
			sqls.Append("GROUP BY jl.Name ORDER BY jl.Name");
			return Utile.ReportAdapter(this, sqls);
		}

		/// <summary>The labor price list (price setup): table Labor.</summary>
		public OleDbDataAdapter LaborPriceAdapter()
		{
			this.SetDBState(true);
			this.Command.Parameters.Clear();
			return Utile.ReportAdapter(this, new StringBuilder("SELECT Name, Description, Hours, Price FROM Labor ORDER BY [Order], Name"));
		}
	}

	public class LaborCollection : CollectionBase
	{
		public Labor this[int index]
		{
			get { return (Labor)this.InnerList[index]; }
		}
		public void Add(Labor labor)
		{
			this.InnerList.Add(labor);
		}
	}

	/// <summary>
	/// The fixed price of a labor for one film type (table FixPrice, with the labor's and the film type's names).
	/// A film type's name is matched in the name or factory part of the material a job uses.
	/// </summary>
	public class FixPrice : DB_Object
	{
		public int LaborId { get; set; }
		public string LaborName { get; set; }
		public int FilmTypeId { get; set; }
		public string FilmTypeName { get; set; }
		public double Price { get; set; }

		public FixPrice() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
		}

		/// <summary>
		/// The fixed prices of laborId (0: of every labor), by labor and film type; with material text, only
		/// those of film types whose name the material's name or factory part holds.
		/// </summary>
		public FixPriceCollection LoadFixPrices(int laborId, string materialName, string materialFactoryPart)
		{
			this.SetDBState(true);
			this.Command.CommandText = "Select l.Id, l.Name, f.Id, f.Name, p.Price From (FixPrice p INNER JOIN Labor l ON p.LaborId = l.Id) " +
				"INNER JOIN FilmType f ON p.FilmTypeId = f.Id" + (laborId > 0 ? " Where l.Id=?" : "") + " Order By l.[Order], l.Name, f.Name";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			if (laborId > 0) this.Command.Parameters.Add("@LaborId", OleDbType.Integer).Value = laborId;
			string material = ((materialName ?? "") + " " + (materialFactoryPart ?? "")).Trim().ToUpperInvariant();
			FixPriceCollection coll = new FixPriceCollection();
			OleDbDataReader reader = this.Command.ExecuteReader();
			while (reader.Read())
			{
				FixPrice fixPrice = new FixPrice();
				fixPrice.LaborId = reader.GetInt32(0);
				fixPrice.LaborName = reader.IsDBNull(1) ? "" : reader.GetString(1);
				fixPrice.FilmTypeId = reader.GetInt32(2);
				fixPrice.FilmTypeName = reader.IsDBNull(3) ? "" : reader.GetString(3);
				fixPrice.Price = reader.IsDBNull(4) ? 0 : reader.GetDouble(4);
				if (material.Length == 0 || material.Contains(fixPrice.FilmTypeName.ToUpperInvariant()))
					coll.Add(fixPrice);
			}
			reader.Close();
			this.SetDBState(false);
			return coll;
		}

		/// <summary>Replaces the fixed prices of laborId with prices (film type Id, price); a price of 0 is none.</summary>
		public void SaveFixPrices(int laborId, IDictionary prices)
		{
			this.SetDBState(true);
			this.StartTransaction();
			try
			{
				this.Command.CommandType = CommandType.Text;
				this.Command.CommandText = "delete from FixPrice where LaborId=?";
				this.Command.Parameters.Clear();
				this.Command.Parameters.Add("@LaborId", OleDbType.Integer).Value = laborId;
				this.Command.ExecuteNonQuery();
				this.Command.CommandText = "insert into FixPrice (LaborId, FilmTypeId, Price) values (?,?,?)";
				foreach (DictionaryEntry price in prices)
				{
					if ((double)price.Value == 0) continue;
					this.Command.Parameters.Clear();
					this.Command.Parameters.Add("@LaborId", OleDbType.Integer).Value = laborId;
					this.Command.Parameters.Add("@FilmTypeId", OleDbType.Integer).Value = (int)price.Key;
					this.Command.Parameters.Add("@Price", OleDbType.Double).Value = (double)price.Value;
					this.Command.ExecuteNonQuery();
				}
				this.CommitDB();
			}
			catch
			{
				this.RollbackDB();
				throw;
			}
			finally
			{
				this.SetDBState(false);
			}
		}
	}

	public class FixPriceCollection : CollectionBase
	{
		public FixPrice this[int index]
		{
			get { return (FixPrice)this.InnerList[index]; }
		}
		public void Add(FixPrice fixPrice)
		{
			this.InnerList.Add(fixPrice);
		}
	}
}
