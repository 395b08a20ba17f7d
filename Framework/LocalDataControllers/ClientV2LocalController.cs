/*
 * Reads and writes the MyPatterns table of the client database, which holds one row per pattern
 * file. Every public method opens its own Jet connection and binds values positionally through
 * Command. SaveMyPatterns reconciles a folder scan with the table: it removes rows whose files
 * were not found under the scanned folders, updates known files, inserts new ones and copies
 * stored ids back onto the found objects. UpdateErrorMsg records validation and publish state,
 * which LoadMyPatterns and LoadFoldersWithPublishedPatterns later filter on.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;

namespace LANDAVEL.Client.Framework
{
    /// <summary>
    /// The client's local data (ClientDB.mdb in LANDAVELClientFolders.ClientDataPath). "My Patterns": the FilmDesign
    /// pattern files found in the user's folders, one row of MyPatterns per file.
    /// </summary>
    public partial class ClientV2LocalController
    {
        /// <summary>
        /// The column order must match the ordinals 0..11 that SelectPatterns reads.
        /// </summary>
        private const string PATTERN_COLUMNS = "Id, FileName, FDCode, [Type], Make, Model, Trim, YearFrom, YearTo, LastFModDate, PublishDate, ErrorMsg";

        public ClientV2LocalController(object owner)
        {
        }

        private static OleDbConnection OpenClientDB()
        {
            // The caller owns the opened connection and disposes it.
            var connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + LANDAVELClientFolders.ClientDBFullFileName);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// OleDb binds parameters by position and ignores the "?" names, so values must be passed
        /// in placeholder order. Null is sent as DBNull.Value, which is a database NULL.
        /// </summary>
        private static OleDbCommand Command(OleDbConnection connection, string sql, params object[] values)
        {
            var command = new OleDbCommand(sql, connection);
            foreach (object value in values)
            {
                command.Parameters.AddWithValue("?", value ?? DBNull.Value);
            }
            return command;
        }

        /// <summary>Folders (full paths) that hold published patterns of "My Patterns".</summary>
        public string[] LoadFoldersWithPublishedPatterns()
        {
            var folders = new List<string>();
            using (var connection = OpenClientDB())
            using (var reader = Command(connection, "SELECT DISTINCT Folder FROM MyPatterns WHERE PublishDate IS NOT NULL").ExecuteReader())
            {
                while (reader.Read())
                {
                    // Folder is filled at insert with Path.GetDirectoryName of the file name.
                    folders.Add(reader.GetString(0));
                }
            }
            return folders.ToArray();
        }

        /// <summary>The patterns of the files lying directly in the folder; with publishedOnly the published ones only.</summary>
        public List<PatternInfo> LoadMyPatterns(string folder, bool publishedOnly)
        {
            // The folder is bound as a parameter. Folder holds only a file's own directory, so
            // files in subfolders do not match. "Published" means PublishDate is not null.
            return SelectPatterns("WHERE Folder = ?" + (publishedOnly ? " AND PublishDate IS NOT NULL" : "") + " ORDER BY Make, Model, Trim, YearFrom", folder);
        }

        public List<PatternInfo> LoadMyPatterns(string[] patternIds)
        {
            // Reads every row and filters in memory by Guid.ToString(), the lowercase hyphenated
            // form. An id given in upper case or another format matches nothing.
            return SelectPatterns("").Where(p => patternIds.Contains(p.Id.ToString())).ToList();
        }

        private List<PatternInfo> SelectPatterns(string where, params object[] values)
        {
            var patterns = new List<PatternInfo>();
            using (var connection = OpenClientDB())
            using (var reader = Command(connection, "SELECT " + PATTERN_COLUMNS + " FROM MyPatterns " + where, values).ExecuteReader())
            {
                while (reader.Read())
                {
                    var pattern = new PatternInfo();
                    pattern.Id = new Guid(reader.GetString(0));
                    pattern.FileName = reader.GetString(1);
                    pattern.FDCode = reader.GetString(2);
                    pattern.Type.ShortName = reader.GetString(3);
                    pattern.VehicleModel.Make.Name = reader.GetString(4);
                    pattern.VehicleModel.Name = reader.GetString(5);
                    pattern.VehicleTrimLevel.Name = reader.GetString(6);
                    // Years holds [YearFrom, YearTo]; SaveMyPatterns writes Years[0] and Years[1]
                    // back.
                    pattern.Years = new List<int> { reader.GetInt32(7), reader.GetInt32(8) };
                    // A missing LastFModDate stays null, but a missing PublishDate becomes
                    // DateTime.MinValue, so MinValue means "not published".
                    pattern.LastFModDate = reader.IsDBNull(9) ? (DateTime?)null : reader.GetDateTime(9);
                    pattern.PublishDate = reader.IsDBNull(10) ? DateTime.MinValue : reader.GetDateTime(10);
                    pattern.ErrorMsg = reader.IsDBNull(11) ? null : reader.GetString(11);
                    // FileExists checks the disk at read time, so a row can outlive its file until
                    // the next scan.
                    pattern.FileExists = File.Exists(pattern.FileName);
                    patterns.Add(pattern);
                }
            }
            return patterns;
        }

        /// <summary>
        /// Stores the patterns found by a scan of the folders: a file already known keeps its row (id, publish date,
        /// validation errors) with the title parts renewed; rows of files under the folders that were not found are removed.
        /// </summary>
        public void SaveMyPatterns(string[] scannedFolders, List<PatternInfo> found)
        {
            using (var connection = OpenClientDB())
            {
                // Maps each known file name to its stored id. If a file name appears twice, the
                // last id read wins.
                var known = new Dictionary<string, string>();
                using (var reader = Command(connection, "SELECT Id, FileName FROM MyPatterns").ExecuteReader())
                {
                    while (reader.Read())
                    {
                        known[reader.GetString(1)] = reader.GetString(0);
                    }
                }
                // A row is deleted only when its file lies under a scanned folder and no found
                // pattern has exactly that FileName. For example, with C:\P scanned and nothing
                // found, C:\P\a.fd is removed and D:\Q\b.fd is kept. The statements run one at a
                // time without a transaction.
                foreach (var file in known.Keys.Where(f => scannedFolders.Any(folder => IsUnder(f, folder)) && !found.Any(p => p.FileName == f)))
                {
                    Command(connection, "DELETE FROM MyPatterns WHERE Id = ?", known[file]).ExecuteNonQuery();
                }
                foreach (var p in found)
                {
                    string id;
                    // The lookup is case-sensitive. A known file keeps its Id, Folder, PublishDate
                    // and ErrorMsg, and only the title parts and the modification date change.
                    if (known.TryGetValue(p.FileName, out id))
                    {
                        Command(connection, "UPDATE MyPatterns SET FDCode = ?, [Type] = ?, Make = ?, Model = ?, Trim = ?, YearFrom = ?, YearTo = ?, LastFModDate = ? WHERE Id = ?",
                            p.FDCode, p.Type.ShortName, p.Make, p.Model, p.VehicleTrimLevel.Name, p.Years[0], p.Years[1], p.LastFModDate, id).ExecuteNonQuery();
                        // Puts the stored id onto the found object, so the caller's list carries
                        // the persisted ids.
                        p.Id = new Guid(id);
                    }
                    else
                    {
                        // A new row takes the caller's p.Id and is written with no PublishDate or
                        // ErrorMsg.
                        Command(connection, "INSERT INTO MyPatterns (Id, FileName, Folder, FDCode, [Type], Make, Model, Trim, YearFrom, YearTo, LastFModDate) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                            p.Id.ToString(), p.FileName, Path.GetDirectoryName(p.FileName), p.FDCode, p.Type.ShortName, p.Make, p.Model, p.VehicleTrimLevel.Name, p.Years[0], p.Years[1], p.LastFModDate).ExecuteNonQuery();
                    }
                }
            }
        }

        private static bool IsUnder(string file, string folder)
        {
            // Adds exactly one separator after trimming any trailing ones, and compares ignoring
            // case. So C:\P matches C:\P\a.fd but not C:\Patterns\a.fd.
            return file.StartsWith(folder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Writes the validation errors of the pattern (";"-separated, null when valid) and its publish date (null: not published).</summary>
        public void UpdateErrorMsg(Guid patternId, string errorMsg, DateTime? publishDate)
        {
            using (var connection = OpenClientDB())
            {
                // A null errorMsg or publishDate is stored as NULL. The id is passed as text, the
                // way ids are stored.
                Command(connection, "UPDATE MyPatterns SET ErrorMsg = ?, PublishDate = ? WHERE Id = ?", errorMsg, publishDate, patternId.ToString()).ExecuteNonQuery();
            }
        }

        /// <summary>Number of my patterns, other than the given one, that carry the FD code.</summary>
        public int CountFDCode(string fdCode, Guid exceptId)
        {
            using (var connection = OpenClientDB())
            {
                // Excludes the given pattern so it is not counted against itself. For example,
                // with two rows of code X, one of them exceptId, the result is 1.
                return Convert.ToInt32(Command(connection, "SELECT COUNT(*) FROM MyPatterns WHERE FDCode = ? AND Id <> ?", fdCode, exceptId.ToString()).ExecuteScalar());
            }
        }

        public void RemoveMyPatterns()
        {
            using (var connection = OpenClientDB())
            {
                // Clears every row, whatever its folder.
                Command(connection, "DELETE FROM MyPatterns").ExecuteNonQuery();
            }
        }
    }
}
