// Stand-in for System.ServiceProcess.ServiceController, which Mono does not implement (every member throws
// NotImplementedException), for Accounting's auto-launch settings (frmAutoLaunchSettings). Windows services cannot be
// controlled here, and the service it names, QuickAccountingAutoLaunch, is not in the product: this stand-in only
// records what it is asked. The state a service was last set to is kept in <temp>/landavel-services/<name>;
// a service never started is Stopped. Only the members the code calls.
using System.IO;

namespace System.ServiceProcess
{
    public class ServiceController : System.ComponentModel.Component
    {
        public string ServiceName { get; set; }

        private string StateFile
        {
            get { return Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "landavel-services")).FullName, this.ServiceName); }
        }

        public ServiceControllerStatus Status
        {
            get { return File.Exists(this.StateFile) ? (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), File.ReadAllText(this.StateFile)) : ServiceControllerStatus.Stopped; }
        }

        public void Start()
        {
            File.WriteAllText(this.StateFile, ServiceControllerStatus.Running.ToString());
        }

        public void Stop()
        {
            File.WriteAllText(this.StateFile, ServiceControllerStatus.Stopped.ToString());
        }

        /// <summary>
        /// Returns at once; .NET waits and throws TimeoutException on timeout.
        /// </summary>
        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
        }
    }
}
