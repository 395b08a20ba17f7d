/*
 * Shared OleDb helpers for the local database files. Open builds a connection from a file path,
 * and Command binds positional values inside a transaction. Execute uses both to run a batch of
 * statements all-or-nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using LANDAVEL.Client.Config;

namespace LANDAVEL.Client.Framework.LocalDataControllers
{
    /// <summary>Statements on the local databases (the client's, the Accounting DB), through OleDb as the controllers named *OLE* do.</summary>
    internal static class LocalDB
    {
        public static string RegDBFile
        {
            // The path is recomputed from the client data folder on each read.
            get { return Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.REGDB_FILENAME); }
        }

        internal static OleDbCommand Command(OleDbConnection connection, OleDbTransaction transaction, string sql, object[] values)
        {
            // OleDb requires a command on a connection with a pending transaction to carry that
            // transaction, otherwise execution throws.
            var command = new OleDbCommand(sql, connection, transaction);
            foreach (object value in values)
            {
                // Values bind by position, and null is sent as DBNull.Value.
                command.Parameters.AddWithValue("?", value ?? DBNull.Value);
            }
            return command;
        }

        internal static OleDbConnection Open(string file)
        {
            var connection = new OleDbConnection(TalneVan.OLEController.MakeConnectionString(file));
            connection.Open();
            return connection;
        }

        /// <summary>Runs the statements in one transaction.</summary>
        public static void Execute(string file, IEnumerable<KeyValuePair<string, object[]>> statements)
        {
            // The caller's statements are enumerated here, once, in order.
            using (var connection = Open(file))
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var statement in statements)
                {
                    Command(connection, transaction, statement.Key, statement.Value).ExecuteNonQuery();
                }
                // If any statement throws, Commit is skipped, and disposing the transaction rolls
                // back the statements already run. An empty batch commits nothing.
                transaction.Commit();
            }
        }
    }
}
