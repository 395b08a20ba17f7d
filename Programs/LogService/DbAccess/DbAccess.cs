/*
 * Wraps one Jet OLE DB connection that the constructor opens and Dispose closes, shared by every
 * command a derived class runs. Read streams rows as dictionaries keyed by column name, and
 * DataExists only checks whether any row comes back. Insert builds a parameterized INSERT from a
 * dictionary, skipping the CutID key, and GetDateThresholds reads the Cuts timestamp range.
 * Derived classes pass the output of MakeConnectionString to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Diagnostics;
namespace DbAccess
{
    public class DbAccess : IDisposable
    {
        private readonly OleDbConnection _connection;

        internal DbAccess(string connectionString)
        {
            if (connectionString == null)
                throw new ArgumentNullException("connectionString");

            _connection = new OleDbConnection(connectionString);
            _connection.Open();
        }

        /// <summary>
        /// Read is an iterator, so nothing runs until the result is enumerated. The command and
        /// reader stay open until enumeration ends or the enumerator is disposed, so the connection
        /// must stay open until the caller finishes. Each parameter is copied onto the command by
        /// name, type and value, so the caller's objects can be reused.
        /// </summary>
        protected IEnumerable<IDictionary<string, object>> Read(string cmdText, IEnumerable<OleDbParameter> parameters)
        {
            if (cmdText == null)
                throw new ArgumentNullException("cmdText");

            using (var command = new OleDbCommand(cmdText, _connection))
            {
                if (parameters != null)
                {
                    foreach (var parameter in parameters)
                    {
                        command.Parameters.Add(parameter.ParameterName, parameter.OleDbType).Value = parameter.Value;
                    }
                }

                using (var reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            yield return ReadRecord(reader);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether data exists specified by query.
        /// </summary>
        /// <param name="cmdText">The COMMAND text.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>
        ///   <c>true</c> if [data exists] [the specified command text]; otherwise, <c>false</c>.
        /// </returns>
        protected bool DataExists(string cmdText, IEnumerable<OleDbParameter> parameters)
        {
            bool exists = false;

            if (cmdText == null)
                throw new ArgumentNullException("cmdText");

            using (var command = new OleDbCommand(cmdText, _connection))
            {
                if (parameters != null)
                {
                    foreach (var parameter in parameters)
                    {
                        command.Parameters.Add(parameter.ParameterName, parameter.OleDbType).Value = parameter.Value;
                    }
                }

                using (var reader = command.ExecuteReader())
                {
                    // Only whether a first row exists matters here; no row is read.
                    exists = reader.HasRows;
                }
            }

            return exists;
        }

        /// <summary>
        /// Builds one dictionary per row, keyed by column name. If a query returns two columns with
        /// the same name, Add throws ArgumentException. Database nulls stay as DBNull.Value.
        /// </summary>
        private static IDictionary<string, object> ReadRecord(IDataRecord record)
        {
            var fields = new Dictionary<string, object>(record.FieldCount);

            for (int i = 0; i < record.FieldCount; i++)
            {
                fields.Add(record.GetName(i), record[i]);
            }

            return fields;
        }

        /// <summary>
        /// Values are added in the dictionary's enumeration order, which is the order
        /// BuildInsertText lists the placeholders, and OleDb binds them by position. Both loops
        /// must therefore skip exactly the same keys, here CutID.
        /// </summary>
        protected void Insert(string tableName, IDictionary<string, object> fields)
        {
            using (var command = new OleDbCommand(BuildInsertText(tableName, fields), _connection))
            {
                foreach (var item in fields)
                {
                    if (item.Key == "CutID")
                        continue;

                    // DateTime values get an explicit Date type, and AddWithValue infers the type
                    // of all other values. A null value makes GetType throw
                    // NullReferenceException.
                    if (item.Value.GetType() == typeof(DateTime))
                        command.Parameters.Add(GetSafeParamName(item.Key), OleDbType.Date).Value = item.Value;
                    else
                        command.Parameters.AddWithValue(GetSafeParamName(item.Key), item.Value);
                }

                command.ExecuteNonQuery();
            }
        }

        private static string BuildInsertText(string tableName, IDictionary<string, object> fields)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("INSERT INTO {0} (", tableName);
            string comma = "";
            foreach (string key in fields.Keys)
            {
                if (key == "CutID")
                    continue;

                sb.AppendFormat("{0}[{1}]", comma, key);
                comma = ", ";
            }
            sb.Append(") VALUES (");
            comma = "";
            foreach (string key in fields.Keys)
            {
                if (key == "CutID")
                    continue;

                sb.AppendFormat("{0}@{1}", comma, GetSafeParamName(key));
                comma = ", ";
            }
            sb.Append(")");
            Debug.Assert(sb.ToString().IndexOf("@CutID") < 0);
            return sb.ToString();
        }

        /// <summary>
        /// Strips characters that cannot appear in a parameter name, so "Full Name" becomes
        /// "FullName". Keys that differ only in these characters end up with the same placeholder
        /// name.
        /// </summary>
        private static string GetSafeParamName(string paramName)
        {
            return paramName.Replace("[", "").Replace("[", "").Replace(".", "").Replace(" ", "").Replace("(", "").Replace(")", "");
        }

        /// <summary>
        /// For example, D:\Data\Cutlog.MDB is used as the data source, and d:\data\cutlog.mdw as
        /// the workgroup system database. The workgroup path is lowercased with .mdb or .dat
        /// replaced by .mdw, and any other extension is kept.
        /// </summary>
        protected static string MakeConnectionString(string filePath, string pass)
        {
            if (filePath == null)
                throw new ArgumentNullException("filePath");

            var builder = new OleDbConnectionStringBuilder();
            builder.Provider = "Microsoft.Jet.OLEDB.4.0";
            builder.DataSource = filePath;
            builder.PersistSecurityInfo = true;
            builder.Add("Jet OLEDB:Database Password", pass);
            return String.Format("{0};Jet OLEDB:System database={1}",
                                 builder.ConnectionString, filePath.ToLower().Replace(".mdb", ".mdw").Replace(".dat", ".mdw"));
        }

        /// <summary>
        /// MIN and MAX without GROUP BY return exactly one row, even for an empty table, with both
        /// columns null in that case. Each null falls back to DateTime.Now, so an empty Cuts table
        /// yields the pair now and now. The two Now readings can differ by a few ticks.
        /// </summary>
        protected DateTime[] GetDateThresholds()
        {
            var datetimes = new DateTime[] { DateTime.Now, DateTime.Now };
            const string dateQuery = "select min([Timestamp]), max([Timestamp]) from [Cuts]";
            using (var command = new OleDbCommand(dateQuery, _connection))
            {
                using (var reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            datetimes = new[]
                                            {
                                                reader[0] == DBNull.Value ? DateTime.Now : reader.GetDateTime(0),
                                                reader[1] == DBNull.Value ? DateTime.Now : reader.GetDateTime(1)
                                            };
                        }
                    }
                }
            }
            return datetimes;
        }

        /// <summary>
        /// Disposes the connection.
        /// </summary>
        public void Dispose()
        {
            _connection.Close();
        }
    }
}
