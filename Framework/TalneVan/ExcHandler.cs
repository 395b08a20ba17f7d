/*
 * Appends exceptions to a per-application log file under the client's Logs folder, and swallows
 * any failure so that logging can never raise an error of its own.
 */
using System;
using System.IO;
using LANDAVEL.Client.Config;

namespace TalneVan
{
    public static class ExcHandler
    {
        /// <summary>
        /// A single process-wide lock serializes appends so concurrent threads don't interleave
        /// entries or collide on the file.
        /// </summary>
        private static readonly object logLock = new object();

        /// <summary>Writes the error to the application's log, Logs\&lt;applicationName&gt;.log under ROOT_FOLDER. Never throws.</summary>
        public static void ProcessException(Exception ex, string applicationName)
        {
            try
            {
                // A null name falls back to LANDAVEL.log.
                string logFile = Path.Combine(LANDAVELClientFolders.Folder("Logs"), (applicationName ?? "LANDAVEL") + ".log");
                lock (logLock)
                {
                    // Each entry is a timestamp and the exception's full text, followed by a blank
                    // line.
                    File.AppendAllText(logFile, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}{2}", DateTime.Now, ex, Environment.NewLine));
                }
            }
            catch
            {
            }
        }
    }
}
