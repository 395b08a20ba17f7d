/*
 * Describes an installed application: display name, install path, version string, exe file name
 * and a running flag. The only constructor takes the four strings; CurrentlyRunning is not among
 * them and starts false.
 */
using System;
using LANDAVEL.Client.EntityModel.Enum;
using System.ComponentModel;

namespace LANDAVEL.Client.EntityModel
{
    public class SystemApplicationInfo
    {
        public string DisplayName { get; set; }

        public string InstallPath { get; set; }

        public string Version { get; set; }

        public bool CurrentlyRunning { get; set; }

        public string ExeFilename { get; set; }

        public SystemApplicationInfo(string displayName, string installPath, string version, string exeFilename)
        {
            DisplayName = displayName;
            InstallPath = installPath;
            Version = version;
            ExeFilename = exeFilename;
        }
    }
}
