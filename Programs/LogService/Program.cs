using System.ServiceProcess;
using System.ComponentModel;

namespace LANDAVEL.LogService
{
    /// <summary>
    /// Main program
    /// </summary>
    [RunInstaller(true)]
    internal static class Program
    {
        /// <summary>
        /// The main entry point.
        /// </summary>
        private static void Main()
        {
            // Blocks until the service stops. The process must be started by the Service Control
            // Manager.
            ServiceBase.Run(new ServiceBase[] { new LogService() });
        }
    }
}
