/*
 * Keeps one FileSystemWatcher on a subfolder of each working directory and turns each file created
 * there into a ThumbnailsChanged event. The event carries the new file's name and the path of the
 * database file in the working directory above it. SetWorkingDirs reconciles the watchers with a
 * new list of directories under _watchersLock, and Stop removes them all under the same lock. A
 * directory gets a watcher only when it holds the database file and the subfolder exists.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace LANDAVEL.LogService
{
    internal class ThumbnailsChangedEventArgs : EventArgs
    {
        public string DbFilePath { get; set; }
        public string ThumbnailFilePath { get; set; }
    }

    internal class FileExplorer
    {
        public event EventHandler<ThumbnailsChangedEventArgs> ThumbnailsChanged;

        private readonly string _watchingSubdir;
        private readonly string _dbFileName;
        private readonly Log _log;
        /// <summary>
        /// Keyed by the normalized subfolder path; for example, working dir C:/Cut with subdir sub
        /// gives the key c:\cut\sub.
        /// </summary>
        private readonly Dictionary<string, FileSystemWatcher> _watchers = new Dictionary<string, FileSystemWatcher>();
        /// <summary>
        /// Normalized working dirs already handled. An entry may have no watcher, because
        /// SetupWatcher adds nothing when the database file or the subfolder is missing.
        /// </summary>
        private readonly List<string> _workingDirs = new List<string>();

        private readonly object _watchersLock = new object();

        public FileExplorer(Log log, string watchingSubdir, string dbFileName)
        {
            _log = log;
            _watchingSubdir = watchingSubdir;
            _dbFileName = dbFileName;
        }

        public void SetWorkingDirs(ICollection<string> workingDirs)
        {
            lock(_watchersLock)
            {
                // A watcher is kept if its key starts with any normalized new working dir. Copying
                // the keys first lets DeleteWatcher remove entries while the loop runs.
                foreach(var key in new List<string>(_watchers.Keys))
                {
                    bool found = false;
                    foreach (var workingDir in workingDirs)
                    {
                        var curDir = Utils.NormalizePath(workingDir);
                        if (key.StartsWith(curDir))
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                        DeleteWatcher(key);
                }

                // Dropping dirs that have no watcher makes them candidates again below. A dir
                // whose database file or subfolder was missing is therefore retried on each call.
                _workingDirs.RemoveAll(d => !_watchers.ContainsKey(Utils.NormalizePath(Path.Combine(d, _watchingSubdir))));

                foreach (var workingDir in workingDirs)
                {
                    var curDir = Utils.NormalizePath(workingDir);
                    if(!_workingDirs.Contains(curDir))
                    {
                        try
                        {
                            // SetupWatcher logs and swallows its own errors, so the dir is added
                            // even when no watcher was created, and the RemoveAll above retries it
                            // on the next call.
                            SetupWatcher(curDir);
                            _workingDirs.Add(curDir);
                        }
                        catch(Exception e)
                        {
                            _log.Error(e);
                        }
                    }
                }
            }
        }

        private void SetupWatcher(string cutlogPath)
        {
            try
            {
                if (System.IO.File.Exists(Path.Combine(cutlogPath, _dbFileName)))
                {
                    string thumDir = Utils.NormalizePath(Path.Combine(cutlogPath, _watchingSubdir));
                    if (!_watchers.ContainsKey(thumDir))
                    {
                        if (System.IO.Directory.Exists(thumDir))
                        {
                            _watchers[thumDir] = CreateWatcher(thumDir);
                            _log.Write("Watcher created for: " + thumDir);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _log.Error(e);
            }
        }

        private FileSystemWatcher CreateWatcher(string dir)
        {
            _log.Write("Create watcher for: " + dir);
            var watcher = new FileSystemWatcher()
                              {
                                  Path = dir
                              };
            // Only Created is handled, and only for the watched directory itself, since
            // subdirectories are not included by default. Handlers run on a worker thread, outside
            // _watchersLock.
            watcher.Created += OnWatchingEvent;
            watcher.EnableRaisingEvents = true; // Start watching.
            return watcher;
        }

        private void DeleteWatcher(string dir)
        {
            _log.Write("Delete watcher for: " + dir);
            FileSystemWatcher watcher;
            if (!_watchers.TryGetValue(dir, out watcher))
                return;

            watcher.Created -= OnWatchingEvent;
            watcher.EnableRaisingEvents = false; // Stop watching.
            _watchers.Remove(dir);
        }

        private void RaiseThumbnailsChanged(string dbFilePath, string thumbnailFilePath)
        {
            try
            {
                if (ThumbnailsChanged != null)
                    ThumbnailsChanged(this, new ThumbnailsChangedEventArgs
                        { DbFilePath = dbFilePath, ThumbnailFilePath = thumbnailFilePath });
            }
            catch (Exception e)
            {
                _log.Error(e);
            }
        }

        /// <summary>
        /// Exceptions are logged here so that they do not escape into the watcher's thread.
        /// </summary>
        private void OnWatchingEvent(object sender, FileSystemEventArgs e)
        {
            try
            {
                string dbFilePath = GetDbFilePath(e.FullPath);
                RaiseThumbnailsChanged(dbFilePath, Path.GetFileName(e.FullPath));
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }
        }

        private string GetDbFilePath(string thumbnailPath)
        {
            // Goes two levels up from the file: c:\cut\sub\a.jpg gives c:\cut joined with the
            // database file name.
            return Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(thumbnailPath)), _dbFileName);
        }

        public void Stop()
        {
            lock (_watchersLock)
            {
                foreach (var set in new List<string>(_watchers.Keys))
                {
                    try
                    {
                        DeleteWatcher(set);
                    }
                    catch (Exception e)
                    {
                        _log.Error(e);
                    }
                }
            }
        }
    }
}
