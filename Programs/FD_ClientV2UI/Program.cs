using System;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.Framework.UI.Forms;

namespace FD_ClientV2UI
{
    internal static class Program
    {
        /// <summary>The pattern manager "FD ClientV2 UI": the user's folders of FilmDesign pattern files ("My Patterns").</summary>
        [STAThread]
        private static void Main()
        {
            ClientConfigurationHelper.ApplyConfiguration(null);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormPatternsManager());
        }
    }
}
