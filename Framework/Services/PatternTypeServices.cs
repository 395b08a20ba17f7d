/*
 * Reads the pattern types not marked deleted from the client database, ordered by SortOrder,
 * building one PatternTypeInfo per row.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;

namespace LANDAVEL.Client.Framework.Services
{
    /// <summary>The pattern types of the client database (LANDAVELClientFolders.ClientDBFullFileName).</summary>
    public class PatternTypeServices
    {
        /// <summary>The pattern types not deleted, in their sort order.</summary>
        public List<PatternTypeInfo> GetPatternTypes()
        {
            var types = new List<PatternTypeInfo>();
            using (var connection = new OleDbConnection(TalneVan.OLEController.MakeConnectionString(LANDAVELClientFolders.ClientDBFullFileName)))
            using (var command = new OleDbCommand("SELECT TypeID, FullName, ShortName, SortOrder FROM PatternTypes WHERE Deleted = False ORDER BY SortOrder", connection))
            {
                connection.Open();
                using (OleDbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The four values reach PatternTypeInfo in the SELECT's column order
                        // (TypeID, FullName, ShortName, SortOrder), so reordering the columns
                        // changes what the constructor receives.
                        var values = new object[4];
                        reader.GetValues(values);
                        types.Add(new PatternTypeInfo(values));
                    }
                }
            }
            return types;
        }
    }
}
