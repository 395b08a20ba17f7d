/*
 * Runs the client data sync in the background and reports its course through four callbacks given
 * at construction. SynchronizeDataAsync wires a BackgroundWorker whose DoWork runs Synchronize.
 * Synchronize reports steps and percentages through ReportProgress, and the ProgressChanged
 * handler tells them apart by the type of the user state. RunWorkerCompleted clears
 * SyncIsInProgress and calls the fail or complete callback. Stop and KillSwitch share the worker
 * and the cancel flag with Synchronize, which checks the flag between downloads and between
 * imports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ComponentModel;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.LocalDataControllers;
using Newtonsoft.Json.Linq;

namespace LANDAVEL.Client.Framework.Services
{
    /// <summary>
    /// The data sync of the client DB with the server. A data package is a .zip holding one "&lt;Table&gt;.json" per client
    /// DB table it updates (SyncTables), each a JSON array of rows {column: value}; the first column of a row is its key,
    /// a row replaces the one of the same key. Online, the packages the server lists (api/packages) are downloaded into
    /// ClientDataPath\Packages: incremental takes those not imported before, full empties the tables and takes them all.
    /// Offline, the package file named is imported. The sync runs on a BackgroundWorker; the callbacks come on the thread
    /// that started it (the UI thread of the client):
    /// complete [0] "&lt;ClientSync&gt;..."; fail [0] source, [1] Exception; info [0] source, [1] step, [2] OperationStates;
    /// progress [1] overall %, [2] step %.
    /// </summary>
    public class ClientSynchronizationService
    {
        /// <summary>
        /// The tag put first in every callback array and inside the completion text.
        /// </summary>
        private const string source = "ClientSync";
        /// <summary>
        /// Suffix of a downloaded package until it is imported; the name without it marks a package
        /// already taken.
        /// </summary>
        private const string NotImported = ".new";
        /// <summary>
        /// Only these tables may appear in a package, and a full sync empties exactly these; Import
        /// rejects any other entry.
        /// </summary>
        public static readonly string[] SyncTables = { "CarMake", "CarModel", "CarYear", "VehicleModel", "VehicleTrimLevel", "CarPattern", "DownloadCart", "Authors", "PatternTypes" };

        private readonly LANDAVELDelegates.ActionFired onComplete;
        private readonly LANDAVELDelegates.ActionFired onFail;
        private readonly LANDAVELDelegates.ActionFired onInfo;
        private readonly LANDAVELDelegates.ProgressChanged onProgress;
        private BackgroundWorker worker;

        public ClientSynchronizationService(LANDAVELDelegates.ActionFired onComplete, LANDAVELDelegates.ActionFired onFail, LANDAVELDelegates.ActionFired onInfo, LANDAVELDelegates.ProgressChanged onProgress)
        {
            this.onComplete = onComplete;
            this.onFail = onFail;
            this.onInfo = onInfo;
            this.onProgress = onProgress;
        }

        /// <summary>
        /// Set before the worker starts and cleared in RunWorkerCompleted, so a second
        /// SynchronizeDataAsync call while one runs does nothing.
        /// </summary>
        public bool SyncIsInProgress { get; private set; }

        /// <summary>
        /// Reset at each start; the completion text says Canceled whenever it is set.
        /// </summary>
        public bool CancelationRequested { get; private set; }

        public static string PackagesPath
        {
            get { return Path.Combine(LANDAVELClientFolders.ClientDataPath, "Packages"); }
        }

        public void SynchronizeDataAsync(bool forceFullUpdate, string packagePath)
        {
            if (this.SyncIsInProgress)
            {
                return;
            }
            // Set on the calling thread before RunWorkerAsync, so a call made right after this one
            // already sees it.
            this.SyncIsInProgress = true;
            this.CancelationRequested = false;
            // A new worker for each run; Stop and Step use the one made last.
            this.worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            this.worker.DoWork += (sender, e) => this.Synchronize(forceFullUpdate, packagePath);
            this.worker.ProgressChanged += (sender, e) =>
            {
                // Step sends an object[] and it goes to onInfo. A percentage report sends the
                // boxed int 100, so onProgress gets, for example, [source, 25, 100].
                if (e.UserState is object[])
                {
                    this.onInfo((object[])e.UserState);
                }
                else
                {
                    this.onProgress(new object[] { source, e.ProgressPercentage, e.UserState });
                }
            };
            this.worker.RunWorkerCompleted += (sender, e) =>
            {
                this.SyncIsInProgress = false;
                // An exception thrown in Synchronize arrives here as e.Error, and the complete
                // callback is then not called.
                if (e.Error != null)
                {
                    this.onFail(new object[] { source, e.Error });
                }
                else
                {
                    // For example "<ClientSync>Completed" or "<ClientSync>Canceled".
                    this.onComplete(new object[] { "<" + source + ">" + (this.CancelationRequested ? "Canceled" : "Completed") });
                }
            };
            this.worker.RunWorkerAsync();
        }

        /// <summary>Cancels after the step that runs; what that step imported stays.</summary>
        public void Stop()
        {
            // Does nothing when no sync runs. The worker's own cancel flag is set too, but
            // Synchronize tests CancelationRequested.
            if (this.SyncIsInProgress)
            {
                this.CancelationRequested = true;
                this.worker.CancelAsync();
            }
        }

        /// <summary>The server terminated the licence: it expires now and the sign-in token is dropped.</summary>
        public void KillSwitch()
        {
            // Stops a running sync first; the expiry and the token removal then run on the
            // registration DB whether or not a sync was running.
            this.Stop();
            LocalDB.Execute(LocalDB.RegDBFile, new[]
            {
                new KeyValuePair<string, object[]>("UPDATE Customer SET ExpDate = ?", new object[] { DateTime.Now }),
                new KeyValuePair<string, object[]>("DELETE FROM UserAccount", new object[0])
            });
        }

        private void Step(string step, OperationStates state)
        {
            // The percentage is 0 and the state is an object[], so ProgressChanged routes this to
            // onInfo; the state goes out as an int.
            this.worker.ReportProgress(0, new object[] { source, step, (int)state });
        }

        private void Synchronize(bool forceFullUpdate, string packagePath)
        {
            Step("ClientSync", OperationStates.Starting);
            var packages = new List<string>();
            // A given package path means an offline import of that one file: no download, no
            // rename and no server signal.
            if (packagePath != null)
            {
                packages.Add(packagePath);
            }
            else
            {
                Step("PrepareUpdates", OperationStates.Starting);
                var provider = new WebApiProvider();
                // Created before the listing so the downloads have a folder to land in.
                Directory.CreateDirectory(PackagesPath);
                // Incremental keeps only names with no taken file in Packages. A leftover .new
                // file from a canceled run does not count, so that package is downloaded again. A
                // full sync takes every listed name.
                var names = provider.Get<List<string>>("api/packages").Where(n => forceFullUpdate || !File.Exists(Path.Combine(PackagesPath, n))).ToList();
                Step("PrepareUpdates", OperationStates.Completed);
                for (int i = 0; i < names.Count && !this.CancelationRequested; i++)
                {
                    Step("DownloadPackageVolume", OperationStates.Starting);
                    packages.Add(Path.Combine(PackagesPath, names[i] + NotImported));
                    provider.Download("api/packages/" + Uri.EscapeDataString(names[i]), packages[i]);
                    // Downloads fill the first half: with 4 packages, integer division gives 12,
                    // 25, 37 and then 50.
                    this.worker.ReportProgress(50 * (i + 1) / names.Count, 100);
                    Step("DownloadPackageVolume", OperationStates.Completed);
                }
            }
            if (forceFullUpdate && !this.CancelationRequested)
            {
                // The tables are emptied only after all downloads and only if not canceled; if an
                // import then fails, the tables hold only what was imported before it.
                LocalDB.Execute(LANDAVELClientFolders.ClientDBFullFileName, SyncTables.Select(t => new KeyValuePair<string, object[]>("DELETE FROM " + t, new object[0])));
            }
            // Packages are imported in list order, which online is the server's order, so a later
            // row with the same key replaces an earlier one.
            for (int i = 0; i < packages.Count && !this.CancelationRequested; i++)
            {
                Step("ImportClientData", OperationStates.Starting);
                // An exception here ends the run at onFail; packages imported before it have
                // already been renamed as taken.
                Import(packages[i]);
                if (packagePath == null)
                {
                    // taken: the next incremental sync skips it; one canceled or failed before is taken again
                    string taken = packages[i].Substring(0, packages[i].Length - NotImported.Length);
                    // Any earlier taken copy is deleted first, since File.Move fails when the
                    // target exists. For example, a full sync fetches x as x.new, imports it,
                    // deletes x and renames x.new to x.
                    File.Delete(taken);
                    File.Move(packages[i], taken);
                }
                // Imports fill the second half: with 2 packages, 75 and then 100.
                this.worker.ReportProgress(50 + 50 * (i + 1) / packages.Count, 100);
                Step("ImportClientData", OperationStates.Completed);
            }
            // A canceled run neither records a sync date nor tells the server.
            if (this.CancelationRequested)
            {
                return;
            }
            // ClientSync keeps one row: the UTC time of this finished sync replaces the one
            // before.
            LocalDB.Execute(LocalDB.RegDBFile, new[]
            {
                new KeyValuePair<string, object[]>("DELETE FROM ClientSync", new object[0]),
                new KeyValuePair<string, object[]>("INSERT INTO ClientSync (LastSyncDateUTC) VALUES (?)", new object[] { DateTime.UtcNow })
            });
            if (packagePath == null)
            {
                Step("SignalToServer", OperationStates.Starting);
                // The server gets each name without its last extension, so x.zip.new goes as
                // x.zip.
                new WebApiProvider().Post<bool>("api/sync", new { Computer = Environment.MachineName, Full = forceFullUpdate, Packages = packages.Select(Path.GetFileNameWithoutExtension) });
                Step("SignalToServer", OperationStates.Completed);
            }
            this.worker.ReportProgress(100, 100);
            Step("UpdateFinished", OperationStates.Completed);
        }

        /// <summary>Imports the tables of the package in one transaction.</summary>
        private static void Import(string package)
        {
            // The statements of every entry collect here and run in one Execute after the archive
            // is closed, so a bad entry throws before anything of this package is written.
            var statements = new List<KeyValuePair<string, object[]>>();
            using (ZipArchive archive = ZipFile.OpenRead(package))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string table = Path.GetFileNameWithoutExtension(entry.Name);
                    // Entry names must be a sync table plus .json, compared without regard to
                    // case; a folder entry or any other file aborts the whole package.
                    if (!SyncTables.Contains(table, StringComparer.OrdinalIgnoreCase) || !entry.Name.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new InvalidDataException(string.Format("The package {0} holds {1}, which is no table of the client DB.", Path.GetFileName(package), entry.FullName));
                    }
                    using (var reader = new StreamReader(entry.Open()))
                    {
                        // The array must hold only objects. Each row becomes a delete by its first
                        // property, then an insert of all its properties.
                        foreach (JObject row in JArray.Parse(reader.ReadToEnd()))
                        {
                            var columns = row.Properties().ToList();
                            // For example, {"Id": 5, "Name": "A"} in CarMake.json gives DELETE
                            // FROM CarMake WHERE [Id] = ? with 5, then INSERT INTO CarMake ([Id],
                            // [Name]) VALUES (?, ?) with 5 and "A". Every value must be a plain
                            // JSON value, or the cast throws; an empty object also throws.
                            statements.Add(new KeyValuePair<string, object[]>(string.Format("DELETE FROM {0} WHERE [{1}] = ?", table, columns[0].Name), new[] { ((JValue)columns[0].Value).Value }));
                            statements.Add(new KeyValuePair<string, object[]>(string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table, string.Join(", ", columns.Select(c => "[" + c.Name + "]")), string.Join(", ", columns.Select(c => "?"))),
                                columns.Select(c => ((JValue)c.Value).Value).ToArray()));
                        }
                    }
                }
            }
            // Runs against the client DB, the same file a full sync emptied.
            LocalDB.Execute(LANDAVELClientFolders.ClientDBFullFileName, statements);
        }
    }
}
