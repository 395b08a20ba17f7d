using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;

namespace LANDAVEL.Client.Framework.Services
{
    /// <summary>
    /// Accounting DB services shared by the programs
    /// </summary>
    public class AccountingService
    {
        private static OleDbConnection Open(string dbFile)
        {
            var connection = new OleDbConnection(new OleDbConnectionStringBuilder { Provider = "Microsoft.Jet.OLEDB.4.0", DataSource = dbFile }.ConnectionString);
            connection.Open();
            return connection;
        }

        private static object Scalar(OleDbConnection connection, OleDbTransaction transaction, string sql, params object[] values)
        {
            using (var command = new OleDbCommand(sql, connection, transaction))
            {
                foreach (var value in values)
                    command.Parameters.AddWithValue("?", value ?? DBNull.Value);
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Books the cuts made in FD with a roll chosen (Materials = the roll's inventory Id) into Accounting:
        /// each user's open job (a new project and job when there is none) gets the cuts and their material,
        /// and the cut lengths are taken from the rolls' stock.
        /// </summary>
        /// <returns>The jobs created or updated</returns>
        public List<JobInfo> SubmitCutsToAccounting(List<IDictionary<string, object>> cuts)
        {
            var jobs = new List<JobInfo>();
            using (var connection = Open(LANDAVELAccountingFolders.DBFullPath))
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var cut in cuts)
                {
                    int inventoryId;
                    if (!cut.ContainsKey("Materials") || !int.TryParse(Convert.ToString(cut["Materials"]), out inventoryId))
                        continue;

                    string username = Convert.ToString(cut["Username"]);
                    var job = jobs.FirstOrDefault(j => j.Username == username);
                    if (job == null)
                    {
                        object jobId = Scalar(connection, transaction, "SELECT TOP 1 Id FROM Job WHERE Username = ? AND Status = 0 ORDER BY Id DESC", username);
                        if (jobId == null)
                        {
                            Scalar(connection, transaction, "INSERT INTO Project (Created, Status, Total, Description) VALUES (?, 0, 0, ?)", DateTime.Now, "Cuts of " + username);
                            int projectId = Convert.ToInt32(Scalar(connection, transaction, "SELECT @@IDENTITY"));
                            Scalar(connection, transaction, "INSERT INTO Job (ProjectId, Title, Description, Status, Username) VALUES (?, ?, '', 0, ?)", projectId, Convert.ToString(cut["Title"]), username);
                            jobId = Scalar(connection, transaction, "SELECT @@IDENTITY");
                        }
                        job = new JobInfo(Convert.ToInt32(jobId), 0, Convert.ToString(cut["Title"]), string.Empty, username, LANDAVELJobStatus.New);
                        jobs.Add(job);
                    }

                    Scalar(connection, transaction, "INSERT INTO JobCuts (JobId, CutID, OrderID, VIN, Title, FDCode, [Timestamp], Width, Length, ThumbnailFile, Comments) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                        job.Id, cut["CutID"], cut["OrderID"], cut["VIN"], cut["Title"], cut["FDCode"], cut["Timestamp"], cut["Width"], cut["Length"], cut["ThumbnailFile"], cut["Comments"]);
                    int jobCutsId = Convert.ToInt32(Scalar(connection, transaction, "SELECT @@IDENTITY"));

                    // the roll length is kept in feet, the cut length in inches
                    double feet = Convert.ToDouble(cut["Length"], CultureInfo.InvariantCulture) / 12.0;
                    Scalar(connection, transaction, "INSERT INTO MaterialCuts (JobCutsId, InventoryId, Name, FactoryPart, Description, LotPart, Width, Length, PriceFoot, Price) " +
                        "SELECT ?, Id, Name, FactoryPart, Description, LotPart, Width, ?, PriceFoot, PriceFoot * ? FROM MaterialInventory WHERE Id = ?", jobCutsId, feet, feet, inventoryId);
                    Scalar(connection, transaction, "UPDATE MaterialInventory SET StockLength = StockLength - ? WHERE Id = ?", feet, inventoryId);
                }
                transaction.Commit();
            }
            return jobs;
        }

        /// <summary>
        /// Stores film types (table FilmType) in one transaction; each gets its new ID.
        /// skipExisting: a type whose name is already there is left out (its ID is set to the stored one).
        /// </summary>
        public void InsertFilmTypes(FilmTypeInfo[] filmTypes, bool skipExisting)
        {
            using (var connection = Open(LANDAVELAccountingFolders.DBFullPath))
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var filmType in filmTypes)
                {
                    object id = skipExisting ? Scalar(connection, transaction, "SELECT Id FROM FilmType WHERE Name = ?", filmType.TypeName) : null;
                    if (id == null)
                    {
                        Scalar(connection, transaction, "INSERT INTO FilmType (Name) VALUES (?)", filmType.TypeName);
                        id = Scalar(connection, transaction, "SELECT max(Id) FROM FilmType");
                    }
                    filmType.ID = Convert.ToInt32(id);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Hands the rolls in stock to FD's cut log (table Materials), where FD offers them for a cut
        /// </summary>
        public void SyncMaterialsToCutlog()
        {
            string cutlog = FDFolders.ObtainFDCutLogPath();
            if (cutlog == null || !File.Exists(Path.Combine(cutlog, FDFolders.CUTLOGFILENAME)))
                return;

            var rolls = new List<object[]>();
            using (var connection = Open(LANDAVELAccountingFolders.DBFullPath))
            using (var command = new OleDbCommand("SELECT Id, Name, LotPart, Width, StockLength FROM MaterialInventory WHERE IsWaste = False AND (StockLength > 0 OR Infinite = True)", connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var roll = new object[5];
                    reader.GetValues(roll);
                    rolls.Add(roll);
                }
            }

            using (var connection = Open(Path.Combine(cutlog, FDFolders.CUTLOGFILENAME)))
            using (var transaction = connection.BeginTransaction())
            {
                Scalar(connection, transaction, "DELETE FROM Materials");
                foreach (var roll in rolls)
                    Scalar(connection, transaction, "INSERT INTO Materials (Id, Name, LotPart, Width, StockLength) VALUES (?, ?, ?, ?, ?)", roll);
                transaction.Commit();
            }
        }
    }
}
