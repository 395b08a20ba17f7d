using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Interfaces;

namespace LANDAVEL.Client.Framework.Services
{
    /// <summary>
    /// Watches the vendor's server for the client: online state and the server's flags (WebServiceFlags). Its work comes
    /// with the client's server jobs (issue 9); until then it hosts nothing and reports nothing.
    /// </summary>
    public class ClientWSServiceHoster
    {
        private readonly IBroadcastMessageService broadcastMessageService;

        public ClientWSServiceHoster(IBroadcastMessageService broadcastMessageService)
        {
            this.broadcastMessageService = broadcastMessageService;
        }

        public bool HoldOn { get; set; }

        public bool WebServiceIsOnline { get; private set; }

        public void HostClientWebService(LANDAVELDelegates.ActionFired onComplete)
        {
        }

        public void Stop()
        {
        }
    }
}
