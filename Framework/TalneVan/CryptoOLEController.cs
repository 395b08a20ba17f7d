using System;
using System.Data.OleDb;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using LANDAVEL.Client.Config;

namespace TalneVan
{
    /// <summary>The lock password of the installation, kept as its MD5 in the client registry database (ClientLock).</summary>
    public partial class CryptoOLEController
    {
        /// <summary>
        /// True when no lock password is set, or the password is the lock password. A caller that passes a fresh GUID
        /// thus learns whether a lock is set (false) and the user's permissions apply.
        /// </summary>
        public bool CheckLockMD5(string password)
        {
            string file = Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.REGDB_FILENAME);
            if (!File.Exists(file))
            {
                return true;
            }
            using (var connection = new OleDbConnection(TalneVan.OLEController.MakeConnectionString(file)))
            using (var command = new OleDbCommand("SELECT LockMD5 FROM ClientLock", connection))
            {
                connection.Open();
                string lockMD5 = command.ExecuteScalar() as string;
                return string.IsNullOrEmpty(lockMD5) || string.Equals(lockMD5, MD5(password ?? string.Empty), StringComparison.OrdinalIgnoreCase);
            }
        }

        private static string MD5(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var hex = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
