using System.ComponentModel;
using System.Configuration.Install;

namespace LANDAVEL.LogService
{
    /// <summary>
    /// Installing service
    /// </summary>
    [RunInstallerAttribute(true)]
    public partial class ProjectInstaller : Installer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectInstaller"/> class.
        /// </summary>
        public ProjectInstaller()
        {
            // Installs "LANDAVELLog" as LocalSystem with automatic start. That name must equal the
            // ServiceName set in LogService.
            InitializeComponent();
        }
    }
}
