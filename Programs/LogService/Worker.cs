/*
 * Runs the log service's background work. A watcher on the working folder's XML files refreshes
 * the folders watched by a FileExplorer, whose ThumbnailsChanged event copies new cuts from a
 * client database into the system database. An hourly timer asks CutLogService to upload the cut
 * log, and skips while a copy is running. Last times per database path live in a dictionary that
 * is written to lastlog.txt as file times after each change. After a copy the worker either writes
 * a start file naming the accounting executable into the update service's work folder, or submits
 * cuts with materials to accounting itself.
 */
using DbAccess;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;

namespace LANDAVEL.LogService
{
    public class Worker
    {
        #region LastLogTime support

        /// <summary>
        /// Keyed by path. The load, save and set methods take lastLogTimesLocker, because the
        /// timer, watcher and explorer events can run on different threads.
        /// </summary>
        private Dictionary<string, DateTime> lastLogTimes = new Dictionary<string, DateTime>();
        private readonly object lastLogTimesLocker = new object();
        private const string lastLogTimeFileName = "lastlog.txt";

        /// <summary>
        /// Set by ReadCfg while it refreshes the explorer folders, under cfgReadingLock.
        /// </summary>
        private bool cfgIsReading = false;
        private FileSystemWatcher cfgWatcher = null;
        object cfgReadingLock = new object();

        private CutLogService cutLogService = null;
        private AccountingService accountingService = null;

        public bool CutsUploadIsInProgress { get; set; }

        /// <summary>
        /// True while OnThumbnailsChanged copies a database. The upload timer returns early while
        /// it is set.
        /// </summary>
        private bool cutlogWatcherBusy = false;

        public void LoadLastLogTimes()
        {
            lock (lastLogTimesLocker)
            {
                string lastLogFilePath = Path.Combine(Config.WorkingDir, lastLogTimeFileName);

                if (!File.Exists(lastLogFilePath))
                {
                    return;
                }

                string[] lines = File.ReadAllLines(lastLogFilePath);

                foreach (string line in lines)
                {
                    // Each line is "key=filetime". A line that does not split into exactly two
                    // parts is skipped, and a bad number makes Convert.ToInt64 throw.
                    string[] pair = line.Split(new char[] { '=' });

                    if (pair.Length == 2)
                    {
                        if (lastLogTimes.ContainsKey(pair[0]))
                        {
                            // Values from the file overwrite those in memory for the same key.
                            lastLogTimes[pair[0]] = DateTime.FromFileTime(Convert.ToInt64(pair[1]));
                        }
                        else
                        {
                            lastLogTimes.Add(pair[0], DateTime.FromFileTime(Convert.ToInt64(pair[1])));
                        }
                    }
                }
            }
        }

        public void SaveLastLogTimes()
        {
            lock (lastLogTimesLocker)
            {
                var nvList = new List<TimeEntry>();

                var lines = new List<string>();
                foreach (KeyValuePair<string, DateTime> keyValue in lastLogTimes)
                {
                    lines.Add(string.Format(
                        "{0}={1}",
                        keyValue.Key,
                        keyValue.Value.ToFileTime()));

                    nvList.Add(new TimeEntry() { Name = keyValue.Key, Value = keyValue.Value });
                }
                // The whole file is rewritten on each save.
                File.WriteAllLines(Path.Combine(Config.WorkingDir, lastLogTimeFileName), lines.ToArray());
            }
        }

        #endregion 

        /// <summary>
        /// 60 × 60 × 1000 ms is one hour between timer ticks.
        /// </summary>
        private int sytemTimerInterval = 60 * 60 * 1000;  //this interval is stable, don't change

        private FileExplorer thumbnailFilesExplorer;

        private readonly object _explorerLock = new object();

        private readonly Log log;
        private const string _thumbsSubdir = "Thumbnails";
        private const string _dbFileName = "LANDAVELLog40.mdb";

        private System.Timers.Timer CutsUploadTimer;

        public Worker(Log log)
        {
            if (log == null)
            {
                throw new ArgumentNullException("the Log instance is NULL");
            }

            this.log = log;
        }

        public void Start()
        {
            try
            {
                // Built under _explorerLock, which Stop also takes, so Stop cannot tear these down
                // while they are half built.
                lock (_explorerLock)
                {
                    if (!Directory.Exists(Config.WorkingDir))
                    {
                        Directory.CreateDirectory(Config.WorkingDir);
                    }

                    // Only LastWrite changes to *.xml files directly in the working folder raise
                    // events. Created and Changed both lead to ReadCfg.
                    cfgWatcher = new FileSystemWatcher(Config.WorkingDir, "*.xml");
                    cfgWatcher.Created += cfgWatcher_Created;
                    cfgWatcher.Changed += cfgWatcher_Changed;
                    cfgWatcher.IncludeSubdirectories = false;
                    cfgWatcher.NotifyFilter = NotifyFilters.LastWrite;
                    cfgWatcher.EnableRaisingEvents = true;

                    thumbnailFilesExplorer = new FileExplorer(log, _thumbsSubdir, _dbFileName);

                    thumbnailFilesExplorer.ThumbnailsChanged += OnThumbnailsChanged;

                    cutlogWatcherBusy = false;

                    // The explorer must exist by now, because RefreshExplorerDirs calls
                    // SetWorkingDirs on it.
                    RefreshExplorerDirs();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            // A separate try, so a configuration failure leaves the watchers above running. The
            // services and timer below are then not created.
            try
            {
                ClientConfigurationHelper.ApplyConfiguration((string)null);
                // A configuration without a name counts as none. The throw is caught below.
                if (string.IsNullOrEmpty(Singleton<ClientConfiguration>.Instance.Name))
                    throw new NullReferenceException("No configuration");
                log.Write("Configuration: " + Singleton<ClientConfiguration>.Instance.Name);

                string lastLogFilePath = Path.Combine(Config.WorkingDir, lastLogTimeFileName);

                if (File.Exists(lastLogFilePath))
                {
                    // Deleting lastlog.txt forgets times from earlier runs. The first
                    // PerformUpload then seeds a time three hours back and uploads at once.
                    File.Delete(lastLogFilePath);
                }

                CutsUploadIsInProgress = false;
                cutLogService = new CutLogService();
                accountingService = new AccountingService();

                // System.Timers.Timer raises Elapsed on a thread-pool thread. Setting Enabled and
                // calling Start both start it.
                CutsUploadTimer = new System.Timers.Timer(sytemTimerInterval);
                CutsUploadTimer.Elapsed += CutsUploadTimer_Elapsed;
                CutsUploadTimer.Enabled = true;
                CutsUploadTimer.Start();

                // 3,600,000 ms prints as "60 min". Intervals under 60,000 ms would print in
                // seconds.
                log.Write(string.Format("CutLog upload timer initialized with interval {0}",
                    sytemTimerInterval < 60000 ? string.Format("{0} sec", sytemTimerInterval / 1000) : string.Format("{0} min", sytemTimerInterval / 60000)));
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

        }

        public void PerformUpload()
        {
            // The file is merged into the dictionary on every call.
            LoadLastLogTimes();

            // The default for a database with no time is three hours ago, past the 120-minute
            // threshold, so the first call uploads. It is saved at once.
            DateTime lastLogTime = DateTime.Now.AddHours(-3);
            string keyName = Utils.NormalizePath(LANDAVELClientFolders.CutlogDBFullFileName);
            if (lastLogTimes.ContainsKey(keyName))
            {
                lastLogTime = lastLogTimes[keyName];
            }
            else
            {
                SetLastLogTime(keyName, lastLogTime);
                log.Write(string.Format("Initial last server request timestamp for {0} is set to {1}", keyName, lastLogTime));
            }

            // Uploads only when the last time is at least 120 minutes old and no upload is
            // running. With hourly ticks: last at 10:00, the 11:00 tick sees 60 minutes and skips,
            // and the 12:00 tick sees 120 and uploads.
            if ((DateTime.Now.Subtract(lastLogTime)).TotalMinutes >= 120 && !CutsUploadIsInProgress)
            {
                // Set before the start and cleared in both callbacks, so ticks during an upload
                // skip it.
                CutsUploadIsInProgress = true;
                log.Write(string.Format("Uploading cuts from {0} ...", keyName));
                cutLogService.StartSyncToServer(Config.GetCutlogPath(), (LANDAVELDelegates.ActionFired)(parameters =>
                {
                    // parameters[1] tells whether cuts were uploaded. Either way the time is
                    // stamped now.
                    if (Convert.ToBoolean(parameters[1]))
                    {
                        log.Write(string.Format("Cuts uploaded to server from {0}", keyName));
                    }
                    else
                    {
                        log.Write(string.Format("No cuts for upload from {0}", keyName));
                    }

                    SetLastLogTime(keyName, DateTime.Now);

                    CutsUploadIsInProgress = false;
                }), (LANDAVELDelegates.ActionFired)(parameters =>
                {
                    log.Error(parameters[1] as Exception);
                    // The error callback does not stamp a time, so the next eligible tick tries
                    // again.
                    CutsUploadIsInProgress = false;
                }));
            }
            else
            {
                log.Write(string.Format("Last upload request time for {0} is {1}, less than 60 minutes ago, so skipping for now...",
                    keyName,
                    lastLogTime));
            }
        }

        void CutsUploadTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // A tick that falls during a database copy is dropped. The next one comes an hour
                // later.
                if (cutlogWatcherBusy)
                {
                    return;
                }

                this.PerformUpload();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public void ReadCfg()
        {
            lock (cfgReadingLock)
            {
                // Other threads wait on the lock. The flag stops a nested refresh on the same
                // thread, which the lock would let in.
                if (!cfgIsReading)
                {
                    cfgIsReading = true;
                    try
                    {
                        RefreshExplorerDirs();
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                    finally
                    {
                        cfgIsReading = false;
                    }
                }
            }
        }

        void cfgWatcher_Created(object sender, FileSystemEventArgs e)
        {
            ReadCfg();
        }

        void cfgWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            ReadCfg();
        }

        private int GetSleepTime()
        {
            try
            {
                // Configured minutes become milliseconds. -1 is returned when they cannot be read.
                return Config.GetSleepTime() * 60 * 1000;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                log.Write("Unable to get interval between rescanning working folders. Working dirs will be not rescanned.");

                return -1;
            }
        }

        public void RefreshExplorerDirs()
        {
            var dirs = new List<string>();

            // add DB for files from cutloader
            dirs.Add(Config.GetCutlogPath());

            // Only the cut log path is watched.
            thumbnailFilesExplorer.SetWorkingDirs(dirs);
        }

        private void OnThumbnailsChanged(object sender, ThumbnailsChangedEventArgs e)
        {
            // Set before any work and cleared in finally, so the upload timer is held off even
            // when copying fails.
            cutlogWatcherBusy = true;

            try
            {
                string dbFilePath = e.DbFilePath;

                log.Write("Copying database: " + dbFilePath);
                Thread.Sleep(1000);

                string loginName = null;
                bool materialsPresent = false;

                var cutDbRecords = new List<IDictionary<string, object>>();
                using (var clientDb = new ClientDb(dbFilePath))
                {
                    using (var sysDb = new SysDb(Config.SysDbPath))
                    {
                        // The thresholds from the system database bound which cuts ReadCuts
                        // returns.
                        DateTime[] thresholds = sysDb.GetDBDateThresholds();
                        var cuts = clientDb.ReadCuts(thresholds);

                        foreach (var cutDbRecord in cuts)
                        {
                            // The thumbnail file name decides whether a cut is already in the
                            // system database.
                            if (!sysDb.CutExists(cutDbRecord["ThumbnailFile"].ToString()))
                            {
                                if (cutDbRecords.Count == 0)
                                {
                                    // The first new cut's user later becomes the login parameter
                                    // passed to the accounting program.
                                    loginName = cutDbRecord["Username"].ToString();
                                }

                                sysDb.InsertCut(cutDbRecord);

                                // The thumbnail is looked for in the Thumbnails folder beside the
                                // changed database. It is copied, with overwrite, into the import
                                // folder and into the Thumbnails folder beside the system
                                // database, and both folders are created if needed. A cut without
                                // a thumbnail is still inserted and counted.
                                string thumbnailFile = Path.Combine(Path.GetDirectoryName(dbFilePath), _thumbsSubdir, cutDbRecord["ThumbnailFile"].ToString());
                                if (File.Exists(thumbnailFile))
                                {
                                    File.Copy(thumbnailFile, Path.Combine(Directory.CreateDirectory(Config.ImportFolder).FullName, Path.GetFileName(thumbnailFile)), true);
                                    File.Copy(thumbnailFile, Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(Config.SysDbPath), _thumbsSubdir)).FullName, Path.GetFileName(thumbnailFile)), true);
                                }

                                cutDbRecords.Add(cutDbRecord);

                                // Any new cut with a non-empty Materials string sets the flag. A
                                // value that is not a string counts as empty.
                                if (cutDbRecord.ContainsKey("Materials") &&
                                    cutDbRecord["Materials"] != DBNull.Value &&
                                    !string.IsNullOrEmpty(cutDbRecord["Materials"] as string))
                                {
                                    materialsPresent = true;
                                }
                            }
                        }

                        // FD's users (the names the cut log reports print) come with its cuts
                        foreach (var user in clientDb.ReadUsers())
                        {
                            // Users are copied on every pass, even when there are no new cuts.
                            sysDb.InsertUser(user);
                        }
                    }
                }

                if (cutDbRecords.Count > 0)
                {
                    var sb = new StringBuilder();

                    // The time is recorded under the changed database's own path.
                    this.SetLastLogTime(dbFilePath, DateTime.Now);

                    sb.AppendFormat("{0} => {1}: {2}",
                        dbFilePath,
                        Config.SysDbPath,
                        cutDbRecords.Count);

                    if (File.Exists(LANDAVELAccountingFolders.ExeFullPath))
                    {
                        var cfg = new GlobalConfigInfo();
                        cfg.Load();

                        // EnableQA chooses between writing the start file and submitting the cuts
                        // directly.
                        if (cfg.EnableQA)
                        {
                            sb.AppendFormat("{0}QA enabled, processing...", Environment.NewLine);

                            string runUserName = null,
                                runPassword = null;

                            FileInfo clientDataRuntimeCfgFile = new FileInfo(Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.CLIENTDATA_RUNTIMECFG_FILENAME));

                            if (clientDataRuntimeCfgFile.Exists)
                            {
                                XmlDocument runtimeCfg = new XmlDocument();

                                var settings = new XmlReaderSettings();
                                // Lets the reader accept characters that XML would otherwise
                                // reject.
                                settings.CheckCharacters = false;

                                using (var reader = XmlReader.Create(clientDataRuntimeCfgFile.FullName, settings))
                                {
                                    runtimeCfg.Load(reader);
                                }

                                // The first runusername and runpassword elements are used. If
                                // either is missing an exception is thrown, which the catch below
                                // logs, ending this pass.
                                runUserName = runtimeCfg.GetElementsByTagName("runusername")[0].InnerXml;
                                runPassword = runtimeCfg.GetElementsByTagName("runpassword")[0].InnerXml;
                            }

                            FileInfo localCfgFile = new FileInfo(Path.Combine(LANDAVELClientFolders.TempPath, LANDAVELClientFolders.PATCH_CFG_START_FILENAME));

                            // Written to the temp folder first, then copied into the service's
                            // work folder.
                            using (var xmlWriter = XmlWriter.Create(localCfgFile.FullName))
                            {
                                xmlWriter.WriteStartElement("patch");
                                xmlWriter.WriteElementString("version", "1.0");
                                xmlWriter.WriteElementString("executable", LANDAVELAccountingFolders.ExeFullPath);

                                if (!string.IsNullOrEmpty(loginName))
                                    xmlWriter.WriteElementString("parameters", string.Format("quick {0}", loginName.Contains(" ") ? "\"" + loginName + "\"" : loginName));
                                else
                                    xmlWriter.WriteElementString("parameters", string.Format("quick"));

                                xmlWriter.WriteElementString("timetowait", "100");

                                // The runtime element is written only when both values are
                                // present.
                                if (!string.IsNullOrEmpty(runUserName) && !string.IsNullOrEmpty(runPassword))
                                {
                                    xmlWriter.WriteStartElement("runtime");

                                    xmlWriter.WriteElementString("runusername", runUserName);
                                    xmlWriter.WriteElementString("runpassword", runPassword);

                                    xmlWriter.WriteEndElement();
                                }

                                xmlWriter.WriteEndElement();

                                xmlWriter.Flush();
                            }

                            string serviceCfgStartFilePath = Path.Combine(LANDAVELClientFolders.UpdateServiceWorkFolder, LANDAVELClientFolders.PATCH_CFG_START_FILENAME);
                            if (File.Exists(serviceCfgStartFilePath))
                            {
                                // Any older start file is removed before the new one is copied in.
                                File.Delete(serviceCfgStartFilePath);
                            }

                            sb.AppendFormat("{0}Starting QA: {1}, {2}",
                                Environment.NewLine,
                                serviceCfgStartFilePath,
                                string.IsNullOrEmpty(loginName) ? " <anonymous>" : loginName);

                            File.Copy(localCfgFile.FullName, serviceCfgStartFilePath, true);
                        }
                        else if (materialsPresent == true)
                        {
                            // Only with QA off and materials present: cuts go to accounting, then
                            // materials are synced back to the cut log.
                            var jobs = accountingService.SubmitCutsToAccounting(cutDbRecords);
                            accountingService.SyncMaterialsToCutlog();

                            sb.AppendFormat("{0}QA is disabled. Cuts submitted to Accounting, {1} job(s) created/updated.",
                                Environment.NewLine,
                                jobs.Count);
                        }
                        else
                        {
                            sb.AppendFormat("{0}QA is disabled.", Environment.NewLine);
                        }
                    }
                    else
                    {
                        sb.AppendFormat(Environment.NewLine + "Executable not found: " + LANDAVELAccountingFolders.ExeFullPath + ".");
                    }

                    log.Write(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            finally
            {
                // Runs even after an error, so the timer resumes uploading.
                cutlogWatcherBusy = false;
            }
        }

        public void SetLastLogTime(string key, DateTime dateTime)
        {
            lock (lastLogTimesLocker)
            {
                // The key is normalised with Utils.NormalizePath, the same way PerformUpload
                // builds its key.
                key = Utils.NormalizePath(key);
                if (!lastLogTimes.ContainsKey(key))
                {
                    lastLogTimes.Add(key, dateTime);
                }
                else
                {
                    lastLogTimes[key] = dateTime;
                }
            }

            // Called after the lock is released. SaveLastLogTimes takes the lock again itself.
            SaveLastLogTimes();
        }

        public void Stop()
        {
            try
            {
                // save last log request time
                try
                {
                    // Saved first, in its own try, so a failed save does not stop the teardown.
                    SaveLastLogTimes();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }

                lock (_explorerLock)
                {
                    try
                    {
                        // The watcher is disposed and the explorer stopped under _explorerLock,
                        // and both fields are nulled.
                        if (cfgWatcher != null)
                        {
                            cfgWatcher.Dispose();
                            cfgWatcher = null;
                        }

                        if (thumbnailFilesExplorer != null)
                        {
                            thumbnailFilesExplorer.Stop();
                            thumbnailFilesExplorer = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }

                CutsUploadTimer.Stop();
                CutsUploadTimer.Dispose();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
