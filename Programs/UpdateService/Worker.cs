/*
 * Watches the service's work folder for a start file and runs the executable it describes, while
 * an hourly timer separately asks the updater to check for a new version. Start must run before
 * Stop: it loads the configuration, creates the timer and the watcher, and sets up the folder.
 * When start.xml is created or written, OnWatchingEvent opens it with retries, and ProcessFile
 * reads it through ConfigReader and waits the given delay. ProcessFile then starts the executable
 * through ProcessRunner, as the given login if there is one, and renames the file to
 * inprocess.xml. Any exception in Start, Stop or the watcher handler is logged and not rethrown.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
using TalneVan;
using Timer = System.Timers.Timer;

namespace UpdateService
{
    internal class Worker
    {
        #region Fields

        /// <summary>
        /// Start sets this to a default OemInfo and replaces it with one built from oem.txt when
        /// that file sits beside the service.
        /// </summary>
        private LANDAVEL.Client.Config.OemInfo Oem;

        private const string _startFileName = "start.xml";
        private const string _inprocessFileName = "inprocess.xml";
        private const string _updateServiceSubDir = "UpdateService";
        private const string _runtimeConfigSubpath = "ClientV2\\runtime.xml";
        /// <summary>
        /// Guards creating the watcher in Start and tearing it down in Stop, so the two never
        /// interleave.
        /// </summary>
        private readonly object _watcherLock = new object();
        /// <summary>
        /// Handles one watcher event at a time; Created and Changed often both fire for one write,
        /// and the second must not run the same file again.
        /// </summary>
        private readonly object _watcherEventLock = new object();

        private readonly Log _log;
        private readonly ProcessRunner _runner;
        private readonly ConfigReader _configReader;

        /// <summary>
        /// In milliseconds: 60 × 60 × 1000 = 3,600,000. This only sets how often the check runs;
        /// the 12-hour rule is in SystemTimer_Elapsed.
        /// </summary>
        int sytemTimerInterval = 3600000; //1 hour

        #endregion

        #region Programm Files - ROOT path

        /// <summary>
        /// If oem.txt exists
        ///  - check rootpath value = LANDAVEL.x86.100
        ///  - programFiles = c:\{rootpath value}
        /// Else
        ///  programFiles = "C:\\ZenlaNia"            
        /// </summary>
        public static string programFiles
        {
            // Reads oem.txt again on each access. The first line whose key is rootpath wins, e.g.
            // "rootpath=Abc" gives "c:\Abc"; with no such line or no file, the default stays.
            get
            {
                var resp = "C:\\ZenlaNia";
                string filepath;
                filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "oem.txt");

                if (File.Exists(filepath))
                {
                    var txt = File.ReadAllLines(filepath);
                    foreach (var t in txt)
                    {
                        // Only the text between the first and second '=' is used as the value;
                        // anything after a second '=' is dropped.
                        var split = t.Split('=');
                        if (split[0] == "rootpath")
                        {
                            resp = string.Format("c:\\{0}", split[1]);
                            break;
                        }
                    }
                }
                return resp;
            }
        }
        #endregion

        private TalneVan.SoftwareUpdater softwareUpdater;

        public Worker(Log log)
        {
            _log = log;
            _runner = new ProcessRunner(_log);
            _configReader = new ConfigReader();
        }

        public void Start()
        {
            try
            {
                //будем гарантировать, что конфиг подхватится нужный
                ClientConfigurationHelper.ApplyConfiguration(null);

                // Throwing here skips the rest of Start, so neither the timer nor the watcher is
                // created; the catch below only logs it.
                if (String.IsNullOrEmpty(Singleton<ClientConfiguration>.Instance.Name))
                {
                    throw new NullReferenceException("No configuration");
                }

                _log.Write("Configuration: " + Singleton<ClientConfiguration>.Instance.Name); 

                Oem = new OemInfo();
                string filepath;
                filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "oem.txt");

                if (File.Exists(filepath))
                {
                    Oem = new OemInfo(filepath);
                }

                var version = LANDAVELClientFolders.ObtainClientVersion();
                string strVersion = "1.0.0.0";
                if (version != null)
                {
                    strVersion = string.Join(".", version.Select(x => x.ToString()));
                }

                softwareUpdater = new TalneVan.SoftwareUpdater();
                softwareUpdater.ClientVersion = strVersion;
                softwareUpdater.OnErrorDelegate = SofwtareUpdaterOnError;
                softwareUpdater.OnCompleteDelegate = SoftwareUpdaterOnComplete;

                // Elapsed first fires one interval after enabling, so the first update check comes
                // about an hour after Start, not at once.
                SystemTimer = new Timer(sytemTimerInterval);

                SystemTimer.Elapsed += SystemTimer_Elapsed;
                SystemTimer.Enabled = true;

                lock (_watcherLock)
                {
                    var path = GetWatchingPath();

                    // The folder must exist before the watcher's Path is set, because
                    // FileSystemWatcher rejects a folder that does not exist.
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                        _log.Write("Directory {0} created", path);
                    }

                    _watcher = new FileSystemWatcher();
                    _watcher.Path = path;
                    _watcher.Filter = _startFileName;
                    _watcher.IncludeSubdirectories = false;
                    _watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.CreationTime;
                    _watcher.Changed += OnWatchingEvent;
                    _watcher.Created += OnWatchingEvent;
                    _watcher.EnableRaisingEvents = true;
                }
            }
            catch (Exception exc)
            {
                _log.Error(exc);
            }
        }

        /// <summary>
        /// The finished operation is told apart by a substring of the first parameter's text; other
        /// operations log nothing.
        /// </summary>
        private void SoftwareUpdaterOnComplete(object[] parameters)
        {
            if (parameters[0].ToString().Contains("DownloadFileAsync"))
            {
                _log.Write("Patch downloaded and ready to install");
            }
            if (parameters[0].ToString().Contains("GetServerSoftwareVersionsAsync"))
            {
                _log.Write("Your software version is up to date");

            }
        }

        private void SofwtareUpdaterOnError(object[] parameters)
        {
            ExcHandler.ProcessException(parameters[1] as Exception, LANDAVELApplications.ClientV2.ToString());
        }

        /// <summary>
        /// Runs on a thread-pool thread each hour. A missing stamp file is seeded with a time one
        /// day back, so the first tick checks (24 hours &gt; 12). The stamp is a FileTime Int64
        /// stored as text, and it is rewritten only after a check starts. An empty stamp file means
        /// no check is ever made.
        /// </summary>
        private void SystemTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            var filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lastCheckUpgrade.txt");
            if (!File.Exists(filepath))
            {
                File.WriteAllText(filepath, DateTime.Now.AddDays(-1).ToFileTime().ToString());
            }
            string lastDate = File.ReadAllText(filepath);
            if (!string.IsNullOrEmpty(lastDate))
            {
                var lastDateBinary = DateTime.FromFileTime(Convert.ToInt64(lastDate));
                // Example: a stamp 13 hours old gives 13 > 12, so a check starts; at 11 hours
                // nothing happens until a later tick.
                if (DateTime.Now.Subtract(lastDateBinary).TotalHours > 12)
                {
                    softwareUpdater.StartCheckForUpdate();
                    File.WriteAllText(filepath, DateTime.Now.ToFileTime().ToString());
                }
            }
        }

        private static string GetWatchingPath()
        {            
            return LANDAVELClientFolders.UpdateServiceWorkFolder;
        }

        /// <summary>
        /// Detaches and disables the watcher created by Start; it returns early when Start never
        /// made one or Stop already ran.
        /// </summary>
        public void Stop()
        {
            try
            {
                lock (_watcherLock)
                {
                    if (_watcher == null)
                    {
                        return;
                    }

                    _watcher.EnableRaisingEvents = false;
                    _watcher.Changed -= OnWatchingEvent;
                    _watcher.Created -= OnWatchingEvent;
                    _watcher = null;
                }
            }
            catch (Exception exc)
            {
                _log.Error(exc);
            }
        }

        /// <summary>
        /// The File.Exists check covers an event that arrives after a previous event has already
        /// renamed the file to inprocess.xml.
        /// </summary>
        private void OnWatchingEvent(object sender, FileSystemEventArgs e)
        {
            _log.Debug("Watching event fired: " + e.ChangeType);            
            try
            {                
                lock (_watcherEventLock)
                {
                    if (e.Name != _startFileName)
                    {                      
                        return;
                    }

                    var path = e.FullPath;                    

                    if (!File.Exists(path))
                    {                                                
                        return;
                    }

                    // OpenFile returns null after failed retries; using accepts null and skips
                    // Dispose.
                    using (var file = OpenFile(path))
                    {
                        if (file == null)
                        {                            
                            return;
                        }

                        ProcessFile(path, file);
                    }
                }
            }
            catch (Exception exc)
            {
                _log.Error(exc);
            }
        }

        /// <summary>
        /// Makes three attempts 50 ms apart (about 150 ms in all) while the writer may still hold
        /// the file. Only an IOException is retried; other exceptions reach the handler's catch.
        /// </summary>
        private Stream OpenFile(string path)
        {
            for (int n = 0; n < 3; ++n)
            {
                try
                {
                    return File.OpenRead(path);
                }
                catch (IOException)
                {
                    Thread.Sleep(50);
                    _log.Debug(string.Format("Retry to open file {0}.", path));
                }
            }

            return null;
        }

        /// <summary>
        /// On an invalid description the file keeps its name and is not run. The stream is closed
        /// before the rename so no open read handle stays on the file; the caller's using then
        /// disposes it a second time, which streams allow.
        /// </summary>
        private void ProcessFile(string path, Stream file)
        {
            string version;
            string executableFullPath;
            string parameters;
            string login = null;
            string password = null;
            long delay;            

            if (!_configReader.ReadPatchInfo(file, out version, out executableFullPath, out parameters, out delay, out login, out password))
            {
                _log.Write("{0} appears to be an invalid executable description file.", path);
                return;
            }

            file.Dispose();
            _log.Write("Exceutable description file found at {0}", path);
            // Blocks the event thread while holding _watcherEventLock, so later watcher events
            // wait for the full delay.
            Thread.Sleep(TimeSpan.FromMilliseconds(delay));
            RunPatch(executableFullPath, parameters, login, password);
            _log.Write("Executable is started with version {0}", version);

            // The rename to inprocess.xml in the same folder, replacing any earlier one, keeps
            // this start file from running again; a new start.xml starts the next run.
            var movedTo = Path.Combine(Path.GetDirectoryName(path), _inprocessFileName);
            if (File.Exists(movedTo))
            {
                File.Delete(movedTo);
                
            }
            File.Move(path, movedTo);
        }        

        /// <summary>
        /// A null or empty login runs the executable as the service's own user; otherwise login and
        /// password go to RunAsUser.
        /// </summary>
        private void RunPatch(string executable, string parameters, string login, string password)
        {
            if (!String.IsNullOrEmpty(login))
            {
                _log.Write("Running executable under {0}.", login);
                _runner.RunAsUser(executable, parameters, login, password);
                return;
            }

            _log.Write("Running executable under current user.");
            _runner.Run(executable, parameters);            
        }

        /// <summary>
        /// Joins the root folder from programFiles with the client's runtime config subpath.
        /// </summary>
        private static string GetRuntimeConfig()
        {
            return Path.Combine(programFiles, _runtimeConfigSubpath);
        }

        #region Patcher Info

        /// <summary>
        /// Set in Start and cleared in Stop, both under _watcherLock.
        /// </summary>
        private FileSystemWatcher _watcher;

        private bool timerFiredDebugMode;

        private Timer SystemTimer;

        #endregion
    }
}
