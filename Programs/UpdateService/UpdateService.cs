/*
 * Hosts a Worker for the lifetime of the Windows service: creates it with an event-log Log on
 * start and stops it on stop.
 */
using System.ServiceProcess;

namespace UpdateService
{
    /// <summary>
    /// Update service: runs the executables handed over in start.xml and checks for software updates
    /// </summary>
    public class UpdateService : ServiceBase
    {
        private Worker _worker;
        private readonly object _workerLock = new object();

        public UpdateService()
        {
            ServiceName = "LANDAVELUpdate";
            CanHandleSessionChangeEvent = false;
        }

        protected override void OnStart(string[] args)
        {
            // The lock keeps a start and a stop from interleaving on _worker.
            lock (_workerLock)
            {
                _worker = new Worker(new Log(EventLog));
                _worker.Start();
            }
        }

        protected override void OnStop()
        {
            lock (_workerLock)
            {
                // A stop can arrive with no worker, for example when creating the Worker failed;
                // then there is nothing to stop.
                if (_worker != null)
                {
                    _worker.Stop();
                    _worker = null;
                }
            }
        }
    }
}
