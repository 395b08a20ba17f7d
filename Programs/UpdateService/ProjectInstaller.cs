/*
 * Registers the service with Windows at install time, running as LocalSystem and starting
 * automatically.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace UpdateService
{
    /// <summary>
    /// Installing service
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            Installers.Add(new ServiceProcessInstaller { Account = ServiceAccount.LocalSystem });
            // ServiceName must equal the name UpdateService sets, or the installed service and the
            // running one would not match.
            Installers.Add(new ServiceInstaller
            {
                ServiceName = "LANDAVELUpdate",
                DisplayName = "LANDAVELUpdate",
                Description = "LANDAVEL update service",
                StartType = ServiceStartMode.Automatic
            });
        }
    }
}
