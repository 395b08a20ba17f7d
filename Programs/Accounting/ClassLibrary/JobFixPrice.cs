/*
 * Lists and deletes the fixed price items of a job, the rows of JobFixPrice, each loaded into a
 * new JobFixPrice with no command of its own.
 */
using System.Data;
using System.Data.OleDb;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>A fixed price (revenue) item of a job (table JobFixPrice): the labor's price for a film type.</summary>
	public class JobFixPrice : DB_Object
	{
		public int Id { get; set; }
		public int JobId { get; set; }
		public string LaborName { get; set; }
		public string FilmTypeName { get; set; }
		public double Price { get; set; }

		public JobFixPrice() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
		}

		/// <summary>
		/// Uses this.JobId as the only parameter, so JobId must be set before the call.
		/// </summary>
		public JobFixPriceCollection LoadJobFixPrices()
		{
			this.SetDBState(true);
			// Rows come in Id order. The FilmType column fills FilmTypeName.
			this.Command.CommandText = "Select Id, JobId, LaborName, FilmType, Price From JobFixPrice Where JobId=? ORDER BY Id";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@JobId", OleDbType.Integer).Value = this.JobId;

			OleDbDataReader reader = this.Command.ExecuteReader();
			JobFixPriceCollection coll = new JobFixPriceCollection(reader);
			reader.Close();
			this.SetDBState(false);
			return coll;
		}

		/// <summary>
		/// Deletes only the row whose Id is this.Id; JobId is not used.
		/// </summary>
		public void DeleteFixPrice()
		{
			this.SetDBState(true);
			this.Command.CommandText = "Delete from JobFixPrice where Id=?";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}
	}

	public class JobFixPriceCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Reads to the end of the reader, which the caller closes. Id at 0 has no null check, null
		/// text becomes empty, and a null JobId or Price stays 0.
		/// </summary>
		public JobFixPriceCollection(OleDbDataReader reader) : base()
		{
			while (reader.Read())
			{
				JobFixPrice fixPrice = new JobFixPrice();
				fixPrice.Id = reader.GetInt32(0);
				if (!reader.IsDBNull(1)) fixPrice.JobId = reader.GetInt32(1);
				fixPrice.LaborName = reader.IsDBNull(2) ? "" : reader.GetString(2);
				fixPrice.FilmTypeName = reader.IsDBNull(3) ? "" : reader.GetString(3);
				if (!reader.IsDBNull(4)) fixPrice.Price = reader.GetDouble(4);
				this.InnerList.Add(fixPrice);
			}
		}
	}
}
