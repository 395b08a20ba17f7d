/*
 * Holds the vehicle of a job. Parse fills Make and Model from a cut title, LoadVehicle reads one
 * JobVehicle row of the job, and DeleteVehicle removes every row of the job.
 */
using System.Data;
using System.Data.OleDb;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>The vehicle of a job (table JobVehicle).</summary>
	public class JobVehicle : DB_Object
	{
		public int Id { get; set; }
		public int JobId { get; set; }
		public string Make { get; set; }
		public string Model { get; set; }
		public int Year { get; set; }
		public string Vin { get; set; }

		public JobVehicle() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
		}

		/// <summary>
		/// Make and Model from the title of a cut: FD titles are Make_Model_Trim_Year_..., other titles
		/// "Make Model ...".
		/// </summary>
		public void Parse(string cutTitle)
		{
			// The separator is '_' when the title has any underscore, else a space: "A_B_C_2019"
			// gives Make A and Model B, and "Make Model Trim" gives Make and Model. A one-word
			// title leaves Model empty. A null title is split as "" and gives two empty strings.
			string[] parts = (cutTitle ?? "").Split(cutTitle != null && cutTitle.IndexOf('_') > -1 ? '_' : ' ');
			this.Make = parts[0].Trim();
			this.Model = parts.Length > 1 ? parts[1].Trim() : "";
		}

		public void LoadVehicle(int jobId)
		{
			// JobId is set even when no row is found; the other properties then keep their values.
			this.JobId = jobId;
			this.SetDBState(true);
			// top 1 keeps a single row of the job.
			this.Command.CommandText = "Select top 1 Id, Make, Model, [Year], Vin From JobVehicle Where JobId=?";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@JobId", OleDbType.Integer).Value = jobId;

			OleDbDataReader reader = this.Command.ExecuteReader();
			if (reader.Read())
			{
				this.Id = reader.GetInt32(0);
				this.Make = reader.IsDBNull(1) ? "" : reader.GetString(1);
				this.Model = reader.IsDBNull(2) ? "" : reader.GetString(2);
				if (!reader.IsDBNull(3)) this.Year = reader.GetInt32(3);
				this.Vin = reader.IsDBNull(4) ? "" : reader.GetString(4);
			}
			reader.Close();
			this.SetDBState(false);
		}

		/// <summary>Deletes the vehicle of the job JobId.</summary>
		public void DeleteVehicle()
		{
			this.SetDBState(true);
			// Removes every row of JobId, not only the one loaded.
			this.Command.CommandText = "Delete from JobVehicle where JobId=?";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@JobId", OleDbType.Integer).Value = this.JobId;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}
	}
}
