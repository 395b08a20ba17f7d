/*
 * Opens a client database through DbAccess with its own password. It reads rows from the Users and
 * Cuts tables as column-name-to-value dictionaries, which DbAccess.Read streams lazily.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
namespace DbAccess
{
    public class ClientDb : DbAccess
    {
        private const string _cutsSelect = @"SELECT 
                                                *
                                            FROM Cuts
                                            WHERE [Timestamp] > @date";

        private const string _cutsSelect2 =
            "SELECT * FROM [Cuts] WHERE [Timestamp] < ? or [Timestamp] > ? order by [Timestamp] desc;";

        public ClientDb(string filePath)
            : base(MakeConnectionString(filePath, GetPassword()))
        {
        }

        private static string GetPassword()
        {
            return "CLIENT_DB_PASSWORD";
        }

        public IEnumerable<IDictionary<string, object>> ReadUsers()
        {
            return Read("SELECT * FROM [Users];", null);
        }

        public IEnumerable<IDictionary<string, object>> ReadCuts(DateTime date)
        {
            var parameters = new List<OleDbParameter>();
            // OleDb binds parameters by position, not by name, so this single parameter fills the
            // one marker in the query whatever its name.
            var param = new OleDbParameter("@date", date) { OleDbType = OleDbType.Date };
            parameters.Add(param);
            return Read(_cutsSelect, parameters);
        }

        /// <summary>
        /// Returns cuts older than thresholds[0] or newer than thresholds[1], newest first, and the
        /// array needs at least two elements. The two ? markers are bound by position, so the
        /// parameter order must match the query. Given the min and max from
        /// SysDb.GetDBDateThresholds, this yields only the rows outside the range that database
        /// already holds.
        /// </summary>
        public IEnumerable<IDictionary<string, object>> ReadCuts(DateTime[] thresholds)
        {
            var parameters = new List<OleDbParameter>();
            OleDbParameter dateParam = new OleDbParameter { OleDbType = OleDbType.Date, Value = thresholds[0], ParameterName = "@dateleft" };
            parameters.Add(dateParam);
            dateParam = new OleDbParameter { OleDbType = OleDbType.Date, Value = thresholds[1], ParameterName = "@dateright" };
            parameters.Add(dateParam);
            return Read(_cutsSelect2, parameters);
        }
    }
}
