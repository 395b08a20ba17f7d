/*
 * Uploads the cut log's Cuts rows that have not been uploaded yet to the server, and lists the cut
 * log's users. StartSyncToServer runs SyncToServer on a thread-pool thread and reports through its
 * callbacks. SyncToServer reads the last uploaded CutID from a marker file beside the cut log and
 * selects the newer cuts as column-name dictionaries. It adds base64 thumbnails, posts everything
 * in one request, and only after the post returns does it advance the marker. A failed post leaves
 * the marker unchanged, so the same cuts are sent again on the next run.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Threading;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;

namespace LANDAVEL.Client.Framework.Services
{
    public class CutLogService
    {
        /// <summary>The users of the client cut log (the report filters offer them).</summary>
        public List<UserInfo> GetUsers()
        {
            return new LocalDataControllers.CutLogDataController().GetUsers();
        }

        /// <summary>
        /// Uploads to the server the cuts of the client cut log (LANDAVELClientFolders.CutlogDBFullFileName) that
        /// were not uploaded yet, with their thumbnails from &lt;cutlogPath&gt;\Thumbnails. The last uploaded CutID is
        /// kept beside the cut log in "&lt;cut log file&gt;.uploaded".
        /// onComplete: { "StartSyncToServer", true when cuts were uploaded }; onFail: { "StartSyncToServer", Exception }.
        /// </summary>
        public void StartSyncToServer(string cutlogPath, LANDAVELDelegates.ActionFired onComplete, LANDAVELDelegates.ActionFired onFail)
        {
            // The work runs on a pool thread, so both callbacks are invoked on that thread and not
            // on the caller's; the method returns before the upload starts.
            ThreadPool.QueueUserWorkItem(state =>
            {
                bool uploaded;
                try
                {
                    uploaded = SyncToServer(cutlogPath);
                }
                catch (Exception ex)
                {
                    // Any exception from the query, the thumbnails, the post or the marker write
                    // ends here, and onComplete is then not called.
                    onFail?.Invoke(new object[] { "StartSyncToServer", ex });
                    return;
                }
                // False means no newer cuts were found and nothing was posted.
                onComplete?.Invoke(new object[] { "StartSyncToServer", uploaded });
            });
        }

        private bool SyncToServer(string cutlogPath)
        {
            string cutlogFile = LANDAVELClientFolders.CutlogDBFullFileName;
            string markerFile = cutlogFile + ".uploaded";
            // Without a marker, every cut with a CutID above 0 is taken. Marker text that is not
            // an integer makes Convert.ToInt32 throw, which reaches onFail.
            int lastCutId = File.Exists(markerFile) ? Convert.ToInt32(File.ReadAllText(markerFile).Trim()) : 0;

            var cuts = new List<Dictionary<string, object>>();
            var thumbnails = new Dictionary<string, string>();
            using (var connection = new OleDbConnection(TalneVan.OLEController.MakeConnectionString(cutlogFile)))
            using (var command = new OleDbCommand("SELECT * FROM [Cuts] WHERE [CutID] > ? ORDER BY [CutID]", connection))
            {
                // OleDb binds ? by position, so only the order of added parameters matters, not
                // the name.
                command.Parameters.AddWithValue("@CutID", lastCutId);
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var cut = new Dictionary<string, object>();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            // DBNull becomes null, so empty columns are posted as null; the keys
                            // are the column names the query returns.
                            cut[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        }
                        cuts.Add(cut);
                    }
                }
            }
            if (cuts.Count == 0)
            {
                return false;
            }

            foreach (var cut in cuts)
            {
                // A cut with no ThumbnailFile column or an empty name gets no thumbnail; the name
                // is trimmed before use.
                string thumbnail = cut.ContainsKey("ThumbnailFile") ? Convert.ToString(cut["ThumbnailFile"]).Trim() : "";
                string thumbnailFile = string.IsNullOrEmpty(thumbnail) || string.IsNullOrEmpty(cutlogPath) ? null : Path.Combine(cutlogPath, "Thumbnails", thumbnail);
                if (thumbnailFile != null && File.Exists(thumbnailFile))
                {
                    // Thumbnails are keyed by file name, so cuts sharing a file send it once; a
                    // missing file is skipped without error.
                    thumbnails[thumbnail] = Convert.ToBase64String(File.ReadAllBytes(thumbnailFile));
                }
            }
            new WebApiProvider().Post<int>("api/cutlog", new { Computer = Environment.MachineName, Cuts = cuts, Thumbnails = thumbnails });
            // The last row has the highest CutID because of ORDER BY. For example, uploading cuts
            // 41 to 45 writes 45, and the next run asks for CutID > 45.
            File.WriteAllText(markerFile, Convert.ToString(cuts[cuts.Count - 1]["CutID"]));
            return true;
        }
    }
}
