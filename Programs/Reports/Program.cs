using System;

namespace LANDAVEL.Client.Reports.Start
{
    /// <summary>
    /// Start of LANDAVEL.Client.Reports.exe. The report tool's Program (OEM, CONFIG, command line, single instance)
    /// lives in the shared library beside FormReporting, which names it.
    /// </summary>
    internal static class Start
    {
        [STAThread]
        private static int Main(string[] args)
        {
            return Program.Main(args);
        }
    }
}
