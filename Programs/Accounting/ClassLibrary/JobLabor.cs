/*
 * Lists and deletes the labor items of a job, the rows of JobLabor. LoadJobLabors reads them in Id
 * order into a JobLaborCollection of new JobLabor objects that hold no command.
 */
using System.Data;
using System.Data.OleDb;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>A labor item of a job (table JobLabor): Price by car, Hours by flag time.</summary>
	public class JobLabor : DB_Object
	{
		public int Id { get; set; }
		public int JobId { get; set; }
		public string Name { get; set; }
		public double Hours { get; set; }
		public double Price { get; set; }
		public string Description { get; set; }

		public JobLabor() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
		}

		public JobLaborCollection LoadJobLabors()
		{
			this.SetDBState(true);
			// this.JobId is the only parameter, so it must be set before the call.
			this.Command.CommandText = "Select Id, JobId, Name, Hours, Price, Description From JobLabor Where JobId=? ORDER BY Id";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@JobId", OleDbType.Integer).Value = this.JobId;

			OleDbDataReader reader = this.Command.ExecuteReader();
			JobLaborCollection coll = new JobLaborCollection(reader);
			reader.Close();
			this.SetDBState(false);
			return coll;
		}

		/// <summary>
		/// Deletes the row of this.Id only, not the other labor of the job.
		/// </summary>
		public void DeleteLabor()
		{
			this.SetDBState(true);
			this.Command.CommandText = "Delete from JobLabor where Id=?";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}
	}

	public class JobLaborCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// A null Name or Description becomes empty. A null Hours or Price stays 0, so an item with
		/// only flag time reads as Price 0.
		/// </summary>
		public JobLaborCollection(OleDbDataReader reader) : base()
		{
			while (reader.Read())
			{
				JobLabor jobLabor = new JobLabor();
				jobLabor.Id = reader.GetInt32(0);
				if (!reader.IsDBNull(1)) jobLabor.JobId = reader.GetInt32(1);
				jobLabor.Name = reader.IsDBNull(2) ? "" : reader.GetString(2);
				if (!reader.IsDBNull(3)) jobLabor.Hours = reader.GetDouble(3);
				if (!reader.IsDBNull(4)) jobLabor.Price = reader.GetDouble(4);
				jobLabor.Description = reader.IsDBNull(5) ? "" : reader.GetString(5);
				this.InnerList.Add(jobLabor);
			}
		}
	}
}
