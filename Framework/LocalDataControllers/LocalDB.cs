using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using LANDAVEL.Client.Config;

namespace LANDAVEL.Client.Framework.LocalDataControllers
{
    /// <summary>Queries on the client's local databases (ClientDataPath), through OleDb as the controllers named *OLE* do.</summary>
    internal static class LocalDB
    {
        public static string RegDBFile
        {
            get { return Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.REGDB_FILENAME); }
        }

        private static OleDbCommand Command(OleDbConnection connection, string sql, object[] values)
        {
            var command = new OleDbCommand(sql, connection);
            foreach (object value in values)
            {
                command.Parameters.AddWithValue("?", value ?? DBNull.Value);
            }
            return command;
        }

        private static OleDbConnection Open(string file)
        {
            var connection = new OleDbConnection(TalneVan.OLEController.MakeConnectionString(file));
            connection.Open();
            return connection;
        }

        /// <summary>The rows of the query, DBNull as null.</summary>
        public static List<object[]> Select(string file, string sql, params object[] values)
        {
            var rows = new List<object[]>();
            using (var connection = Open(file))
            using (var reader = Command(connection, sql, values).ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                    {
                        row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>Runs the statements in one transaction.</summary>
        public static void Execute(string file, IEnumerable<KeyValuePair<string, object[]>> statements)
        {
            using (var connection = Open(file))
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var statement in statements)
                {
                    var command = Command(connection, statement.Key, statement.Value);
                    command.Transaction = transaction;
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
        }
    }
}
