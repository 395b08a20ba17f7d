using System.ServiceProcess;

namespace LANDAVEL.LogService
{
    /// <summary>
    /// Logging service
    /// </summary>
    public partial class LogService : ServiceBase
    {
        private Worker _worker;
        private Log _log;
        private readonly object _workerLock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="LogService"/> class.
        /// </summary>
        public LogService()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which sets the flag to true. Session change
            // events are therefore not delivered.
            CanHandleSessionChangeEvent = false;
        }

        /// <summary>
        /// When implemented in a derived class, executes when a Start command is sent to the service by the Service Control Manager (SCM) or when the operating system starts (for a service that starts automatically). Specifies actions to take when the service starts.
        /// </summary>
        /// <param name="args">Data passed by the start command.</param>
        protected override void OnStart(string[] args)
        {
            StartWatching();
        }

        /// <summary>
        /// When implemented in a derived class, executes when a Stop command is sent to the service by the Service Control Manager (SCM). Specifies actions to take when a service stops running.
        /// </summary>
        protected override void OnStop()
        {
            StopWatcing();
        }

        /// <summary>
        /// Start watching folders
        /// </summary>
        private void StartWatching()
        {
            // One lock serializes start, stop and folder refresh, so none of them sees a
            // half-built or half-stopped worker.
            lock (_workerLock)
            {
                _log = new Log(EventLog);
                _worker = new Worker(_log);
                _worker.Start();
            }
        }

        /// <summary>
        /// Stops watching folders
        /// </summary>
        private void StopWatcing()
        {
            lock (_workerLock)
            {
                if (_worker != null)
                {
                    _worker.Stop();
                    // Cleared so that a later stop or refresh does nothing.
                    _worker = null;
                }
            }
        }

        /// <summary>
        /// Changes the watching folders
        /// </summary>
        private void ChangeExplorerDirs()
        {
            // Does nothing while no worker is running.
            lock(_workerLock)
            {
                if (_worker != null)
                {
                    _worker.RefreshExplorerDirs();
                }
            }
        }
    }
}
