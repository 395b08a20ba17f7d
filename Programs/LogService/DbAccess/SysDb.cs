/*
 * Opens the system database through DbAccess with its own password and writes cuts and users into
 * it. Its existence checks let callers avoid inserting a thumbnail or user twice.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
namespace DbAccess
{
    public class SysDb : DbAccess
    {
        private const string _cutsTable = "Cuts";

        public SysDb(string filePath)
            : base(MakeConnectionString(filePath, GetPassword()))
        {
        }

        private static string GetPassword()
        {
            return "SYS_DB_PASSWORD";
        }

        public void InsertCut(IDictionary<string, object> fields)
        {
            Insert(_cutsTable, fields);
        }

        /// <summary>
        /// The user is inserted only if no Users row matches fields["Username"] under LIKE, so
        /// wildcard characters in a name act as patterns. A dictionary without a Username key
        /// throws KeyNotFoundException.
        /// </summary>
        public void InsertUser(IDictionary<string, object> fields)
        {
            var parameters = new List<OleDbParameter>();
            parameters.Add(new OleDbParameter { OleDbType = OleDbType.VarChar, Value = fields["Username"], ParameterName = "@username" });
            if (!DataExists("select [Username] from [Users] where [Username] like ?;", parameters))
            {
                Insert("Users", fields);
            }
        }

        public DateTime[] GetDBDateThresholds()
        {
            return GetDateThresholds();
        }

        /// <summary>
        /// Matches by thumbnail file name with LIKE, following the same matching rule as
        /// InsertUser.
        /// </summary>
        public bool CutExists(string thumbnailName)
        {
            var parameters = new List<OleDbParameter>();
            var param = new OleDbParameter { OleDbType = OleDbType.VarChar, Value = thumbnailName, ParameterName = "@thumbnailName" };
            parameters.Add(param);
            return DataExists("select [CutID] from [Cuts] where [ThumbnailFile] like ?;", parameters);
        }
    }
}
