using System;
using Microsoft.Win32;
using TalneVan.Helpers;

namespace LANDAVEL.Client.Framework.Helpers
{
    /// <summary>Known Windows issues that keep FD from cutting.</summary>
    public static class IssueResolverController
    {
        /// <summary>
        /// True when the plotter's USB port may vanish: a USB printer port (the plotter's, service usbprint) is present
        /// while Windows' USB selective suspend is on (DisableSelectiveSuspend of the USB service is not 1).
        /// </summary>
        public static bool IsFixPlotterUSBVisibilityRequired()
        {
            object ports = RegistryHelper.ReadKey(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Services\usbprint\Enum", "Count");
            if (ports == null || Convert.ToInt32(ports) == 0)
            {
                return false;
            }
            object disabled = RegistryHelper.ReadKey(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Services\USB", "DisableSelectiveSuspend");
            return disabled == null || Convert.ToInt32(disabled) != 1;
        }
    }
}
