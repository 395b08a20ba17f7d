using System.Data.OleDb;
using System.IO;
using LANDAVEL.Client.Config;

namespace TalneVan
{
    /// <summary>
    /// Accounting's marks in the client cut log: Cuts.JobID holds the job a cut was taken into (NULL: job free).
    /// A cut is named by its barcode, the name of its thumbnail file.
    /// </summary>
    public partial class AccountingOLEController
    {
        private readonly string cutlogDbPath;
        private readonly string accountingDbPath;

        /// <param name="cutlogDbPath">the client cut log; null: LANDAVELClientFolders.CutlogDBFullFileName</param>
        /// <param name="accountingDbPath">the Accounting DB; null: LANDAVELAccountingFolders.DBFullPath</param>
        public AccountingOLEController(string cutlogDbPath, string accountingDbPath)
        {
            this.cutlogDbPath = cutlogDbPath ?? LANDAVELClientFolders.CutlogDBFullFileName;
            this.accountingDbPath = accountingDbPath ?? LANDAVELAccountingFolders.DBFullPath;
        }

        /// <summary>Marks the cuts as taken into the job.</summary>
        public void CommitJobCutsInCutlog(int jobId, string[] barcodes)
        {
            foreach (string barcode in barcodes)
            {
                this.ExecuteOnCutlog("update Cuts set JobID = ? where ThumbnailFile = ?", jobId, barcode);
            }
        }

        /// <summary>Frees the cuts of the job, all of them when barcodes is null.</summary>
        public void ReleaseJobCutsInCutlog(int jobId, string[] barcodes)
        {
            if (barcodes == null)
            {
                this.ExecuteOnCutlog("update Cuts set JobID = NULL where JobID = ?", jobId);
                return;
            }
            foreach (string barcode in barcodes)
            {
                this.ExecuteOnCutlog("update Cuts set JobID = NULL where JobID = ? and ThumbnailFile = ?", jobId, barcode);
            }
        }

        /// <summary>Runs the statement on the cut log; nothing to do where the client (and its cut log) is not installed.</summary>
        private void ExecuteOnCutlog(string sql, params object[] values)
        {
            if (!File.Exists(this.cutlogDbPath))
            {
                return;
            }
            using (var connection = new OleDbConnection(TalneVan.OLEController.MakeConnectionString(this.cutlogDbPath)))
            using (var command = new OleDbCommand(sql, connection))
            {
                connection.Open();
                foreach (object value in values)
                {
                    command.Parameters.AddWithValue("?", value);
                }
                command.ExecuteNonQuery();
            }
        }
    }

    /// <summary>The cut log's side of a job.</summary>
    public class CUTLogOLEController
    {
        /// <summary>Frees the cuts that were taken into the job.</summary>
        public void ReleaseCutsFromJob(int jobId)
        {
            new AccountingOLEController(null, null).ReleaseJobCutsInCutlog(jobId, null);
        }
    }
}
