/*
 * Reads, inserts and deletes the cuts taken into a job, one JobCuts object per row of JobCuts,
 * each with at most one loaded MaterialCuts record. Every method opens the connection with
 * SetDBState(true) and ends with SetDBState(false), so when a parent has handed in its Command,
 * the statements run on its connection and inside its transaction, and the connection stays open.
 * LoadCuts and the collection constructor share Read, which expects the twelve Columns at ordinals
 * 0 to 11; LoadCuts adds four MaterialCuts columns at 12 to 15. Copy fills a job cut from a cut of
 * the log before InsertCuts stores it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>A cut of the cut log taken into a job (table JobCuts), with the material it used (TheMaterialCuts).</summary>
	public class JobCuts : DB_Object
	{
		/// <summary>
		/// Both selects start with these twelve columns, so their positions are the ordinals Read
		/// uses: jc.Id is 0 and jc.Comments is 11. The brackets keep Timestamp read as a column
		/// name.
		/// </summary>
		private const string Columns = "jc.Id, jc.JobId, jc.CutID, jc.OrderID, jc.VIN, jc.Title, jc.FDCode, jc.[Timestamp], jc.Width, jc.Length, jc.ThumbnailFile, jc.Comments ";

		/// <summary>
		/// LoadCuts replaces this with a new MaterialCuts, so a job cut with no material row shows
		/// default values rather than those of an earlier load.
		/// </summary>
		private MaterialCuts _materialCuts = new MaterialCuts();

		public int Id { get; set; }
		public int JobId { get; set; }
		public int CutId { get; set; }
		public int OrderId { get; set; }
		public string Vin { get; set; }
		public string Title { get; set; }
		public string FDCode { get; set; }
		public DateTime TimeStamp { get; set; }
		public double Width { get; set; }
		public double Length { get; set; }
		public string ThumbnailFile { get; set; }
		public string Comments { get; set; }

		public MaterialCuts TheMaterialCuts
		{
			get { return this._materialCuts; }
		}

		/// <summary>
		/// Only the database location is set here. The command and connection are made by the first
		/// SetDBState(true), unless a parent assigns Command first.
		/// </summary>
		public JobCuts() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
		}

		/// <summary>
		/// Id and JobId are left as they are, so the caller sets JobId before InsertCuts. CutId
		/// takes the Id of the cut.
		/// </summary>
		public void Copy(Cuts cuts)
		{
			this.CutId = cuts.Id;
			this.OrderId = cuts.OrderId;
			this.Vin = cuts.Vin;
			this.Title = cuts.Title;
			this.FDCode = cuts.FDCode;
			this.TimeStamp = cuts.TimeStamp;
			this.Width = cuts.Width;
			this.Length = cuts.Length;
			this.ThumbnailFile = cuts.ThumbnailFile;
			this.Comments = cuts.Comments;
		}

		/// <summary>Loads the job cut by Id with its material.</summary>
		public void LoadCuts()
		{
			this.SetDBState(true);
			StringBuilder sqls = new StringBuilder();
			sqls.Append("Select " + Columns + ", mc.Id, mc.InventoryId, mc.Length, mc.Price ");
			sqls.Append("From JobCuts jc left join MaterialCuts mc on mc.JobCutsId = jc.Id ");
			sqls.Append("Where jc.Id=?");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			// The single ? is bound by position, not by the @Id name.
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;

			OleDbDataReader reader = this.Command.ExecuteReader();
			this._materialCuts = new MaterialCuts();
			// Only the first row is read. The left join still gives a row when no MaterialCuts row
			// exists, with nulls at 12 to 15 that leave the new MaterialCuts at its defaults. With
			// no JobCuts row of that Id, nothing is read and the properties keep their values.
			if (reader.Read())
			{
				this.Read(reader);
				if (!reader.IsDBNull(12)) this._materialCuts.Id = reader.GetInt32(12);
				if (!reader.IsDBNull(13)) this._materialCuts.InventoryId = reader.GetInt32(13);
				if (!reader.IsDBNull(14)) this._materialCuts.Length = reader.GetDouble(14);
				if (!reader.IsDBNull(15)) this._materialCuts.Price = reader.GetDouble(15);
				// JobCutsId is set even when the material columns were null, tying the material
				// record to this job cut.
				this._materialCuts.JobCutsId = this.Id;
			}
			reader.Close();
			this.SetDBState(false);
		}

		/// <summary>The cuts of the job JobId; with a username, only when the job is that user's.</summary>
		public JobCutsCollection LoadJobCutses(string username)
		{
			this.SetDBState(true);
			StringBuilder sqls = new StringBuilder();
			sqls.Append("Select " + Columns);
			sqls.Append("From JobCuts jc left join Job j on j.Id = jc.JobId ");
			sqls.Append("Where jc.JobId=? ");
			// Parameters are added in the order their ? appear: JobId first, then Username, which
			// is added only together with its clause.
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@JobId", OleDbType.Integer).Value = this.JobId;
			if (!string.IsNullOrEmpty(username))
			{
				// The name goes to like as given. A job cut whose job is missing gets a null
				// Username from the left join, so this clause drops it.
				sqls.Append("and j.Username like ? ");
				this.Command.Parameters.Add("@Username", OleDbType.VarChar, 255).Value = username;
			}
			sqls.Append("ORDER BY jc.Id");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;

			OleDbDataReader reader = this.Command.ExecuteReader();
			JobCutsCollection coll = new JobCutsCollection(reader);
			reader.Close();
			this.SetDBState(false);
			return coll;
		}

		public int InsertCuts()
		{
			this.SetDBState(true);
			StringBuilder sqls = new StringBuilder();
			sqls.Append("insert into JobCuts (JobId, CutID, OrderID, VIN, Title, FDCode, [Timestamp], Width, Length, ThumbnailFile, Comments) ");
			sqls.Append("values (?,?,?,?,?,?,?,?,?,?,?)");
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@JobId", OleDbType.Integer).Value = this.JobId;
			this.Command.Parameters.Add("@CutID", OleDbType.Integer).Value = this.CutId;
			this.Command.Parameters.Add("@OrderID", OleDbType.Integer).Value = this.OrderId;
			// Null strings are stored as DBNull. The eleven parameters follow the order of the
			// column list.
			this.Command.Parameters.Add("@VIN", OleDbType.VarChar, 255).Value = (object)this.Vin ?? DBNull.Value;
			this.Command.Parameters.Add("@Title", OleDbType.VarChar, 255).Value = (object)this.Title ?? DBNull.Value;
			this.Command.Parameters.Add("@FDCode", OleDbType.VarChar, 255).Value = (object)this.FDCode ?? DBNull.Value;
			this.Command.Parameters.Add("@Timestamp", OleDbType.Date).Value = this.TimeStamp;
			this.Command.Parameters.Add("@Width", OleDbType.Double).Value = this.Width;
			this.Command.Parameters.Add("@Length", OleDbType.Double).Value = this.Length;
			this.Command.Parameters.Add("@ThumbnailFile", OleDbType.VarChar, 255).Value = (object)this.ThumbnailFile ?? DBNull.Value;
			this.Command.Parameters.Add("@Comments", OleDbType.VarChar).Value = (object)this.Comments ?? DBNull.Value;
			this.Command.ExecuteNonQuery();

			// The new Id is read back as the largest Id in the table, on the same command and
			// connection, before SetDBState(false).
			this.Command.CommandText = "Select max(Id) from JobCuts as LastId ";
			this.Command.Parameters.Clear();
			this.Id = Convert.ToInt32(this.Command.ExecuteScalar());
			this.SetDBState(false);
			return this.Id;
		}

		/// <summary>Deletes the job cut and the material record of it; the cut stays in the cut log.</summary>
		public void DeleteCuts()
		{
			this.SetDBState(true);
			this.Command.CommandText = "Delete from MaterialCuts where JobCutsId=?";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			// The parameter is not cleared, so the second delete reuses the same Id. MaterialCuts
			// rows go first, so none is left pointing at a removed job cut.
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			this.Command.ExecuteNonQuery();

			this.Command.CommandText = "Delete from JobCuts where Id=?";
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}

		/// <summary>
		/// Id at ordinal 0 is read with no null check. Null strings become empty, while null
		/// numbers and dates leave the property as it was: 0 or DateTime.MinValue on a new object.
		/// </summary>
		internal void Read(OleDbDataReader reader)
		{
			this.Id = reader.GetInt32(0);
			if (!reader.IsDBNull(1)) this.JobId = reader.GetInt32(1);
			if (!reader.IsDBNull(2)) this.CutId = reader.GetInt32(2);
			if (!reader.IsDBNull(3)) this.OrderId = reader.GetInt32(3);
			this.Vin = reader.IsDBNull(4) ? "" : reader.GetString(4);
			this.Title = reader.IsDBNull(5) ? "" : reader.GetString(5);
			this.FDCode = reader.IsDBNull(6) ? "" : reader.GetString(6);
			if (!reader.IsDBNull(7)) this.TimeStamp = reader.GetDateTime(7);
			if (!reader.IsDBNull(8)) this.Width = reader.GetDouble(8);
			if (!reader.IsDBNull(9)) this.Length = reader.GetDouble(9);
			this.ThumbnailFile = reader.IsDBNull(10) ? "" : reader.GetString(10);
			this.Comments = reader.IsDBNull(11) ? "" : reader.GetString(11);
		}
	}

	public class JobCutsCollection : System.Collections.CollectionBase
	{
		/// <summary>An empty collection, for cuts not stored yet (frmJob hands them to frmCutsMaterial).</summary>
		public JobCutsCollection() : base()
		{
		}

		/// <summary>
		/// Returns the index the job cut got in the list.
		/// </summary>
		public int Add(JobCuts jobCuts)
		{
			return this.InnerList.Add(jobCuts);
		}

		/// <summary>
		/// Reads the reader to its end and makes one new JobCuts per row through Read, so each row
		/// must carry Columns in order. The caller closes the reader.
		/// </summary>
		public JobCutsCollection(OleDbDataReader reader) : base()
		{
			while (reader.Read())
			{
				JobCuts jobCuts = new JobCuts();
				jobCuts.Read(reader);
				this.InnerList.Add(jobCuts);
			}
		}
	}
}
