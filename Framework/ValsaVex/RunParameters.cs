using System;

namespace ValsaVex.Core
{
    /// <summary>
    /// The command line of ValsaVex.exe, switches in any order and case:
    /// a mode (offline, updateclient, uninstall, localize; offline when none), auto (runs at once and closes when done),
    /// uninstallghost (uninstall from a copy of the tool in the temp folder).
    /// </summary>
    public class RunParameters
    {
        public bool Auto { get; set; }
        public UpdateModes UpdateMode { get; set; }
        public bool UninstallGhost { get; set; }

        public void Parse(string[] args)
        {
            foreach (string arg in args)
            {
                string key = arg.Trim();
                if (string.Compare(key, "auto", true) == 0)
                {
                    this.Auto = true;
                }
                else if (string.Compare(key, "uninstallghost", true) == 0)
                {
                    this.UninstallGhost = true;
                    this.UpdateMode = UpdateModes.Uninstall;
                }
                else
                {
                    foreach (UpdateModes mode in Enum.GetValues(typeof(UpdateModes)))
                    {
                        if (string.Compare(key, mode.ToString(), true) == 0)
                        {
                            this.UpdateMode = mode;
                        }
                    }
                }
            }
        }
    }
}
