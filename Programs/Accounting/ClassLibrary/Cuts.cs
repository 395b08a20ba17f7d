/*
 * Queries the Cuts table of the client cut log, joined to K_OrderTypes for each order type's full
 * name, through the command inherited from DB_Object. LoadCutses builds a filtered query one
 * clause at a time, adding a parameter with each marker, and turns the rows into Cuts objects.
 * CutsAdapter builds a report query over a period and an optional user with Utile and returns an
 * adapter instead of rows. CutsCollection keeps the results in the order they were added.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Text;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>A cut of the client cut log (table Cuts of Options.CutlogPath). Width and Length in inches.</summary>
	public class Cuts : DB_Object
	{
		public int Id { get; set; }
		public int OrderId { get; set; }
		public int OrderType { get; set; }
		public string OrderTypeName { get; set; }
		public string FDCode { get; set; }
		public string Vin { get; set; }
		public DateTime TimeStamp { get; set; }
		public string Title { get; set; }
		public double Width { get; set; }
		public double Length { get; set; }
		public string ThumbnailFile { get; set; }
		public string Comments { get; set; }
		public string Username { get; set; }

		public Cuts() : base()
		{
			this.FullPath = LANDAVELClientFolders.CutlogDBFullFileName;
			this.Password = "<db-password>";
			this.Vin = "";
			this.ThumbnailFile = "";
		}

		/// <summary>
		/// The cuts of the cut log, newest first: of the order orderId (0: any), whose title / VIN begins with title / vin
		/// (isWholeMatch: is it), not taken into a job (isJobFree), of the last cutDays days (0: all), of the user (null: all).
		/// </summary>
		public CutsCollection LoadCutses(int orderId, string title, string vin, bool isWholeMatch, bool isJobFree, int cutDays, string username)
		{
			this.SetDBState(true);
			StringBuilder sqls = new StringBuilder();
			sqls.Append("SELECT c.CutID, c.OrderID, c.OrderType, o.FullName, c.FDCode, c.VIN, c.[Timestamp], c.Title, c.Width, c.Length, c.ThumbnailFile, c.Comments, c.Username ");
			sqls.Append("FROM Cuts c left join K_OrderTypes o on o.OrderTypeID = c.OrderType ");
			// Starting with "where true" lets each optional filter begin with "and", whichever
			// filters are used.
			sqls.Append("where true ");
			// Parameters must be added in the same order as the ? markers they fill, since OleDb
			// ignores their names in text commands.
			this.Command.Parameters.Clear();
			if (orderId > 0)
			{
				// An orderId of zero or less adds no order filter.
				sqls.Append("and c.OrderID=? ");
				this.Command.Parameters.Add("@OrderID", OleDbType.Integer).Value = orderId;
			}
			if (title.Length > 0)
			{
				sqls.Append("and c.Title like ? ");
				// Without isWholeMatch a trailing % is added, so "Hon" finds titles that begin
				// with Hon. The value is still compared with like, so a % or _ inside it acts as a
				// wildcard.
				this.Command.Parameters.Add("@Title", OleDbType.VarChar, 255).Value = isWholeMatch ? title : title + "%";
			}
			if (vin.Length > 0)
			{
				sqls.Append("and c.VIN like ? ");
				this.Command.Parameters.Add("@VIN", OleDbType.VarChar, 255).Value = isWholeMatch ? vin : vin + "%";
			}
			// A cut counts as free when its JobID is null or 0. This clause needs no parameter.
			if (isJobFree) sqls.Append("and (c.JobID is null or c.JobID=0) ");
			if (cutDays > 0)
			{
				sqls.Append("and c.[Timestamp]>=? ");
				// The limit is midnight cutDays days back. With cutDays 7 on a Friday, cuts from
				// the previous Friday at 00:00 onward match.
				this.Command.Parameters.Add("@Timestamp", OleDbType.Date).Value = DateTime.Today.AddDays(-cutDays);
			}
			if (username != null)
			{
				sqls.Append("and c.Username like ? ");
				// No % is added, so only an exact name matches unless it contains wildcards. Null
				// skips the filter, but an empty string still adds it.
				this.Command.Parameters.Add("@Username", OleDbType.VarChar, 255).Value = username;
			}
			// CutID breaks ties between equal timestamps, so the order of the rows is fixed.
			sqls.Append("ORDER BY c.[Timestamp] DESC, c.CutID DESC");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;

			OleDbDataReader reader = this.Command.ExecuteReader();
			CutsCollection coll = new CutsCollection();
			while (reader.Read())
			{
				Cuts cuts = new Cuts();
				// Each loaded object points at the same database file as this one, even if
				// FullPath was changed after construction.
				cuts.FullPath = this.FullPath;
				cuts.Id = reader.GetInt32(0);
				// Null columns leave numbers and the time at their defaults (0 and
				// DateTime.MinValue) and leave text empty.
				if (!reader.IsDBNull(1)) cuts.OrderId = reader.GetInt32(1);
				if (!reader.IsDBNull(2)) cuts.OrderType = reader.GetInt32(2);
				cuts.OrderTypeName = reader.IsDBNull(3) ? "" : reader.GetString(3);
				cuts.FDCode = reader.IsDBNull(4) ? "" : reader.GetString(4);
				cuts.Vin = reader.IsDBNull(5) ? "" : reader.GetString(5);
				if (!reader.IsDBNull(6)) cuts.TimeStamp = reader.GetDateTime(6);
				cuts.Title = reader.IsDBNull(7) ? "" : reader.GetString(7);
				if (!reader.IsDBNull(8)) cuts.Width = reader.GetDouble(8);
				if (!reader.IsDBNull(9)) cuts.Length = reader.GetDouble(9);
				cuts.ThumbnailFile = reader.IsDBNull(10) ? "" : reader.GetString(10);
				cuts.Comments = reader.IsDBNull(11) ? "" : reader.GetString(11);
				cuts.Username = reader.IsDBNull(12) ? "" : reader.GetString(12);
				coll.Add(cuts);
			}
			reader.Close();
			this.SetDBState(false);
			return coll;
		}

		/// <summary>The cuts of the cut log of the period (of the user), oldest first: table CutLog of the quick reports.</summary>
		public OleDbDataAdapter CutsAdapter(DateTime from, DateTime to, string username)
		{
			this.SetDBState(true);
			this.Command.Parameters.Clear();
			StringBuilder sqls = new StringBuilder("SELECT c.CutID, c.[Timestamp], c.Title, c.VIN, c.FDCode, o.FullName AS OrderType, c.Width, c.Length, c.Username, c.Comments, c.ThumbnailFile ");
			sqls.Append("FROM Cuts c left join K_OrderTypes o on o.OrderTypeID = c.OrderType where true ");
			// Utile receives the builder and this command, so the period and user clauses go after
			// "where true" together with whatever they need on the command.
			Utile.AppendPeriod(sqls, this.Command, "c.[Timestamp]", from, to);
			Utile.AppendUser(sqls, this.Command, "c.Username", username);
			sqls.Append("ORDER BY c.[Timestamp], c.CutID");
			// Rows come oldest first, with ties ordered by CutID; the adapter is made from this
			// object and the built query.
			return Utile.ReportAdapter(this, sqls);
		}
	}

	public class CutsCollection : CollectionBase
	{
		public Cuts this[int index]
		{
			get { return (Cuts)this.InnerList[index]; }
		}

		public void Add(Cuts cuts)
		{
			this.InnerList.Add(cuts);
		}

		/// <summary>
		/// Removes the first entry equal to cuts; nothing happens when it is not in the list.
		/// </summary>
		public void RemoveFromCollection(Cuts cuts)
		{
			this.InnerList.Remove(cuts);
		}
	}
}
