/*
 * StartCheckForUpdate marks the updater Busy and queues CheckForUpdate on the thread pool; a call
 * made while Busy returns without doing anything. CheckForUpdate reads the OEM code name from
 * oem.txt and fetches that build's versions. It picks the highest, compares it with ClientVersion
 * and, when newer, downloads the patch and removes every other .exe from the folder. It then
 * clears Busy and calls exactly one delegate on the pool thread, so UI handlers must marshal their
 * own changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Services;
using TalneVan.Helpers;

namespace TalneVan
{
    /// <summary>
    /// Asks the server for the software versions of this OEM's build and, when one is newer than ClientVersion,
    /// downloads its patch into LANDAVELGlobal.SoftwareUpgradeCurrent as "main-control-panel-{client}-{server}.exe"
    /// (versions with '_' for '.'), the name ActionBlockController reads.
    /// OnCompleteDelegate: { "GetServerSoftwareVersionsAsync", UpdateRequired result (&lt;= 0: nothing newer) }
    /// or { "DownloadFileAsync", patch file }; OnErrorDelegate: { operation, Exception }.
    /// </summary>
    public class SoftwareUpdater
    {
        /// <summary>
        /// Makes the test and set of Busy one step, so two callers cannot both start a check.
        /// </summary>
        private readonly object busyLock = new object();

        public string ClientVersion { get; set; }
        public LANDAVELDelegates.ActionFired OnErrorDelegate { get; set; }
        public LANDAVELDelegates.ActionFired OnCompleteDelegate { get; set; }
        public bool InteractWithUser { get; set; }
        public bool Busy { get; private set; }

        public void StartCheckForUpdate()
        {
            lock (busyLock)
            {
                if (Busy)
                {
                    return;
                }
                Busy = true;
            }
            // Returns at once; the outcome arrives only through the delegates.
            ThreadPool.QueueUserWorkItem(state => CheckForUpdate());
        }

        /// <summary>Compares two versions: &gt; 0 when version1 is newer than version2, 0 when equal, &lt; 0 when older.</summary>
        public static int UpdateRequired(string oemCodeName, string version1, string version2)
        {
            return Math.Sign(ParseVersion(version1).CompareTo(ParseVersion(version2)));
        }

        private void CheckForUpdate()
        {
            // Tracks the step in progress so the error callback can name the one that failed.
            string operation = "GetServerSoftwareVersionsAsync";
            object result;
            try
            {
                var provider = new WebApiProvider();
                string oemCodeName = new OemInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "oem.txt")).CodeName;
                var versions = provider.Get<List<Dictionary<string, string>>>("api/software/versions?oem=" + Uri.EscapeDataString(oemCodeName ?? ""));
                // Ordered by parsed version rather than by string, so "10.0" ranks above "9.9".
                var newest = versions.OrderByDescending(v => ParseVersion(v["Version"])).FirstOrDefault();
                // An empty list yields -1, which is reported as nothing newer.
                int required = newest == null ? -1 : UpdateRequired(oemCodeName, newest["Version"], ClientVersion);
                result = required;
                if (required > 0)
                {
                    operation = "DownloadFileAsync";
                    string folder = LANDAVELGlobal.SoftwareUpgradeCurrent;
                    // Client 1.2.3 and server 1.3 give main-control-panel-1_2_3-1_3.exe.
                    string patchFile = Path.Combine(folder, string.Format("main-control-panel-{0}-{1}.exe", ClientVersion.Replace('.', '_'), newest["Version"].Replace('.', '_')));
                    provider.Download("api/software/patches/" + Uri.EscapeDataString(newest["File"]), patchFile);
                    // one patch waits there at a time
                    foreach (var oldPatch in Directory.GetFiles(folder, "*.exe").Where(f => f != patchFile))
                    {
                        // Old patches are removed only after the download succeeds, so a failed
                        // download leaves the previous patch in place.
                        File.Delete(oldPatch);
                    }
                    result = patchFile;
                }
            }
            catch (Exception ex)
            {
                // Busy is cleared before the callback, so a handler may start another check.
                Busy = false;
                OnErrorDelegate?.Invoke(new object[] { operation, ex });
                return;
            }
            Busy = false;
            OnCompleteDelegate?.Invoke(new object[] { operation, result });
        }

        private static Version ParseVersion(string version)
        {
            var parts = version.Split('.').ToList();
            while (parts.Count < 4)
            {
                parts.Add("0");
            }
            return new Version(string.Join(".", parts.Take(4)));
        }
    }
}
