using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TalneVan.Helpers
{
    public static class ControlHelper
    {
        /// <summary>Where remembered control values are kept (as IxvoTia.Controls.StateRecoverControl keeps its own).</summary>
        private const string savedControlsPath = @"Software\LANDAVELSoftware\TalneVan\SavedControls";

        /// <summary>Flashes the control twice in the colour.</summary>
        public static void HighlightRequiredControl(Control ctl, Color color)
        {
            using (var control = new IxvoTia.Controls.AsyncControl())
            {
                control.HighlightRequiredControl(ctl, color);
            }
        }

        /// <summary>Remembers the value of a control (e.g. the last VIN) for the next time it is shown.</summary>
        public static void RememberControlState(string key, string value)
        {
            RegistryHelper.WriteKey(Registry.CurrentUser, savedControlsPath, key, value);
        }
    }
}
