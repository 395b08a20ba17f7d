using System.Runtime.CompilerServices;
using System.ServiceProcess;

[assembly: InternalsVisibleTo("LANDAVEL.Tests")]

namespace UpdateService
{
    /// <summary>
    /// Main program
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main entry point.
        /// </summary>
        private static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new UpdateService() });
        }
    }
}
