using System;
using System.Data.OleDb;
using System.IO;
using LANDAVEL.Client.Config;

namespace TalneVan
{
    public partial class ClientWrapper
    {
        /// <summary>
        /// Empties the cut log: the cuts of the client's cut log and of FD's (from which the LogService would copy them
        /// back). The password is the installation's lock password (CryptoOLEController); refused when no lock is set
        /// or the password does not match.
        /// </summary>
        public void ClearCutlog(string password)
        {
            CryptoOLEController crypto = new CryptoOLEController();
            if (crypto.CheckLockMD5(Guid.NewGuid().ToString()) || !crypto.CheckLockMD5(password))
            {
                throw new UnauthorizedAccessException("The password is not valid.");
            }
            string fdCutLogPath = FDFolders.ObtainFDCutLogPath();
            foreach (string file in new[] { LANDAVELClientFolders.CutlogDBFullFileName, fdCutLogPath == null ? null : Path.Combine(fdCutLogPath, FDFolders.CUTLOGFILENAME) })
            {
                if (file != null && File.Exists(file))
                {
                    using (var connection = new OleDbConnection(TalneVan.OLEController.MakeConnectionString(file)))
                    using (var command = new OleDbCommand("DELETE FROM Cuts", connection))
                    {
                        connection.Open();
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
