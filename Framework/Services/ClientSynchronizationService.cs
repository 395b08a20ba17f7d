using System;
using LANDAVEL.Client.EntityModel;

namespace LANDAVEL.Client.Framework.Services
{
    /// <summary>The data sync of the client DB with the server. Its work comes with the client's server jobs (issue 9).</summary>
    public class ClientSynchronizationService
    {
        private readonly LANDAVELDelegates.ActionFired onComplete;
        private readonly LANDAVELDelegates.ActionFired onFail;
        private readonly LANDAVELDelegates.ActionFired onInfo;
        private readonly LANDAVELDelegates.ProgressChanged onProgress;

        public ClientSynchronizationService(LANDAVELDelegates.ActionFired onComplete, LANDAVELDelegates.ActionFired onFail, LANDAVELDelegates.ActionFired onInfo, LANDAVELDelegates.ProgressChanged onProgress)
        {
            this.onComplete = onComplete;
            this.onFail = onFail;
            this.onInfo = onInfo;
            this.onProgress = onProgress;
        }

        public bool SyncIsInProgress { get; private set; }

        public bool CancelationRequested { get; private set; }

        public void SynchronizeDataAsync(bool forceFullUpdate, string packagePath)
        {
            throw new NotImplementedException("The data sync comes with the client's server jobs (issue 9).");
        }

        public void Stop()
        {
            throw new NotImplementedException("The data sync comes with the client's server jobs (issue 9).");
        }

        public void KillSwitch()
        {
            throw new NotImplementedException("The kill switch comes with the client's server jobs (issue 9).");
        }
    }
}
