using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using LANDAVEL.Client.Config;

namespace TalneVan
{
    /// <summary>
    /// Base of the controllers that read the client's Access databases: the connection strings of the client DB,
    /// the client registry DB (licence holder), the client cut log and the Accounting DB, from the Config folders.
    /// </summary>
    public class OLEController
    {
        public static string MakeConnectionString(string dbFile)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbFile + ";Persist Security Info=True";
        }

        protected string ClientConnectionString
        {
            get { return MakeConnectionString(LANDAVELClientFolders.ClientDBFullFileName); }
        }

        protected string ClientRegConnectionString
        {
            get { return MakeConnectionString(Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.REGDB_FILENAME)); }
        }

        protected string CutLogConnectionString
        {
            get { return MakeConnectionString(LANDAVELClientFolders.CutlogDBFullFileName); }
        }

        protected string AccountingConnectionString
        {
            get { return MakeConnectionString(LANDAVELAccountingFolders.DBFullPath); }
        }

        /// <summary>The rows of a query (positional ? parameters in the order of prms), column name to value (null for DBNull).</summary>
        public static IEnumerable<Dictionary<string, object>> ReadData(OleDbConnection connection, OleDbTransaction transaction, string sql, Dictionary<string, object> prms)
        {
            var rows = new List<Dictionary<string, object>>();
            using (var command = new OleDbCommand(sql, connection, transaction))
            {
                if (prms != null)
                {
                    foreach (KeyValuePair<string, object> prm in prms)
                    {
                        command.Parameters.AddWithValue(prm.Key, prm.Value ?? DBNull.Value);
                    }
                }
                using (OleDbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        }
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        /// <summary>ReadData on a connection of its own.</summary>
        public static List<Dictionary<string, object>> Read(string connectionString, string sql, params object[] values)
        {
            var prms = new Dictionary<string, object>();
            for (int i = 0; i < values.Length; i++)
            {
                prms.Add("@p" + i, values[i]);
            }
            using (var connection = new OleDbConnection(connectionString))
            {
                connection.Open();
                return new List<Dictionary<string, object>>(ReadData(connection, null, sql, prms));
            }
        }
    }
}
