/*
 * Reads the non-deleted authors from the client database file over OleDb and returns them ordered
 * by Code4. Each row becomes an AuthorInfo whose contact details hold only the company name.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;

namespace LANDAVEL.Client.Framework.LocalDataControllers
{
    /// <summary>The pattern authors of the client database (LANDAVELClientFolders.ClientDBFullFileName).</summary>
    public class AuthorsOLEController
    {
        /// <summary>The authors not deleted, by Code4.</summary>
        public List<AuthorInfo> Select()
        {
            var authors = new List<AuthorInfo>();
            // The connection string is built from the client DB path. The connection, the command
            // and the reader are disposed when their using blocks end.
            using (var connection = new OleDbConnection(TalneVan.OLEController.MakeConnectionString(LANDAVELClientFolders.ClientDBFullFileName)))
            using (var command = new OleDbCommand("SELECT AuthorID, Code4, CompanyName FROM Authors WHERE Deleted = False ORDER BY Code4", connection))
            {
                connection.Open();
                using (OleDbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // AuthorID is stored as text and parsed into a Guid, so a malformed value
                        // throws a FormatException. A null company name becomes an empty string,
                        // but AuthorID and Code4 are read with GetString and must not be null.
                        authors.Add(new AuthorInfo
                        {
                            AuthorID = new Guid(reader.GetString(0)),
                            Code4 = reader.GetString(1),
                            ContactDetails = new ContactDetailsInfo { CompanyName = reader.IsDBNull(2) ? string.Empty : reader.GetString(2) }
                        });
                    }
                }
            }
            return authors;
        }
    }
}
