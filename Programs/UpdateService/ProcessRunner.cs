using System.Diagnostics;

namespace UpdateService
{
    /// <summary>
    /// Starts the executables handed over to the service
    /// </summary>
    internal class ProcessRunner
    {
        private readonly Log _log;

        public ProcessRunner(Log log)
        {
            _log = log;
        }

        /// <summary>
        /// Runs the executable under the current user
        /// </summary>
        public void Run(string executable, string parameters)
        {
            var process = Process.Start(new ProcessStartInfo(executable, parameters ?? string.Empty) { UseShellExecute = false });
            _log.Write("Process {0} started: {1} {2}", process.Id, executable, parameters);
        }

        /// <summary>
        /// Runs the executable under the given user
        /// </summary>
        public void RunAsUser(string executable, string parameters, string login, string password)
        {
            // Mono has no logon of another user (CreateProcessAsUser): runuser starts it as that user, without a shell
            var process = Process.Start(new ProcessStartInfo("runuser", string.Format("-u {0} -- mono \"{1}\" {2}", login, executable, parameters)) { UseShellExecute = false });
            _log.Write("Process {0} started as {1}: {2} {3}", process.Id, login, executable, parameters);
        }
    }
}
