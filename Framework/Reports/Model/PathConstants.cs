using System;
using System.IO;

namespace LANDAVEL.Client.Reports.Model
{
	public class PathConstants
    {
        public const string EXE_FILENAME = "LANDAVEL.Client.Reports.exe";
	    public static string RootInstallPath { get; set; }

        /// <summary>
        /// Recomputed on every read, so it follows any later assignment to RootInstallPath.
        /// </summary>
        public static string ExeFullPath
        {
            get { return Path.Combine(RootInstallPath, EXE_FILENAME); }
        }

        static PathConstants()
        {
            // Default install folder, used unless the machine-wide key below gives a non-empty
            // path.
            RootInstallPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"ZenlaNia\ClientV2");

            // Runs once, in the static constructor, before the first use of any static member of
            // this class.
            var registry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\LANDAVELSoftware\Client", false);
            if (registry != null)
            {
                var path = registry.GetValue("RootInstallPath") as string;
                if(!string.IsNullOrEmpty(path))
                {
                    // If the stored path is absolute, Path.Combine returns it unchanged and the
                    // Program Files folder is dropped.
                    RootInstallPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Path.Combine(path, @"ClientV2"));
                }
            }
        }
    }
}
