/*
 * Reads the log service's XML settings file from a fixed folder under the client root and exposes
 * the paths the service uses. GetCutlogPath waits for the file to become readable before parsing
 * it, while GetSleepTime parses it straight away. Both read XPath text nodes through
 * EvaluateXPath, which turns a missing node into an empty string. The folder properties are
 * recomputed from LANDAVELClientFolders on each access, so no state is kept between calls.
 */
using System.IO;
using System.Xml.XPath;
using System.Threading;

using LANDAVEL.Client.Config;

namespace LANDAVEL.LogService
{
    public static class Config
    {
        private const string _xpathWatchinterval = "/logservice/configuration/watchinterval/text()";
        private const string _xpathCutlogPath = "/logservice/configuration/cutlogpath/text()";

        private const string _logServiceDataSubDir = "LogService";

        private const string _importFolder = "Import\\Thumbnails";
        private const string _configName = "fvdlogcfg.xml";
        /// <summary>
        /// Upper bound on open attempts in GetCutlogPath. With the one-second sleep after each
        /// failed attempt, the wait before giving up is about ten seconds at most.
        /// </summary>
        private const int _maxReadAttempts = 10;

        public static string GetCutlogPath()
        {
            string result = string.Empty;
            string configPath = ConfigPath;
            if (File.Exists(configPath))
            {
                int iter = 0;
                bool allowRead = false;
                // Only IOException is retried: each failure bumps iter and sleeps, so after the
                // tenth failure the loop ends with allowRead still false. Other exceptions, such
                // as UnauthorizedAccessException, propagate to the caller.
                do
                {
                    try
                    {
                        // Wait until the config file can be opened for reading
                        using (var stream = new FileStream(configPath, FileMode.Open, FileAccess.Read))
                        {
                            allowRead = stream.CanRead;
                        }
                    }
                    catch (IOException)
                    {
                        iter++;
                        Thread.Sleep(1000);
                    }
                }
                while (!allowRead && iter < _maxReadAttempts);

                // Returning the empty string here makes a file that stayed locked look the same to
                // callers as a missing file or a missing cutlogpath node.
                if (!allowRead)
                    return result;

                XPathDocument docNav = new XPathDocument(configPath);
                XPathNavigator nav = docNav.CreateNavigator();

                result = EvaluateXPath(nav, _xpathCutlogPath);
            }
            return result;
        }

        public static int GetSleepTime()
        {
            // Default used when the file is absent or the watchinterval node is missing or empty.
            // A non-numeric value makes int.Parse throw FormatException. Unlike GetCutlogPath,
            // there is no wait here for a locked file.
            int result = 5;

            if (File.Exists(ConfigPath))
            {
                XPathDocument docNav = new XPathDocument(ConfigPath);
                XPathNavigator nav = docNav.CreateNavigator();
                string interval = GetWatchinterval(nav);
                if (!string.IsNullOrEmpty(interval))
                    result = int.Parse(interval);
            }

            return result;
        }

        public static string ConfigPath
        {
            get { return Path.Combine(WorkingDir, _configName); }
        }

        public static string WorkingDir
        {
            get { return Path.Combine(LANDAVELClientFolders.ROOT_FOLDER, _logServiceDataSubDir); }
        }

        public static string SysDbPath
        {
            get { return LANDAVELClientFolders.CutlogDBFullFileName; }
        }

        public static string ImportFolder
        {
            get { return LANDAVELClientFolders.ImportThumbnailsPath; }
        }

        private static string GetWatchinterval(XPathNavigator docNavigator)
        {
            return EvaluateXPath(docNavigator, _xpathWatchinterval);
        }

        /// <summary>
        /// A missing node and a node with empty text both give "", so callers cannot tell them
        /// apart.
        /// </summary>
        private static string EvaluateXPath(XPathNavigator docNavigator, string xpath)
        {
            var node = docNavigator.SelectSingleNode(xpath);
            if (node == null)
                return "";
            else
                return node.Value ?? "";
        }
    }
}
