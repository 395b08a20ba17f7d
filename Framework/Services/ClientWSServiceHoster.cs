using System;
using System.Net;
using System.Threading;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Interfaces;

namespace LANDAVEL.Client.Framework.Services
{
    /// <summary>
    /// Watches the vendor's server for the client: every PollInterval it reads the server's flags (api/flags), unless
    /// HoldOn (a data sync runs). onComplete hears on the thread that started the hosting: [0] "true" with [1] the
    /// WebServiceFlags, or [0] "false" with [1] the error text (WebServiceIsOnline tells whether the server answered).
    /// PendingBroadcastMsg: the broadcast messages are read again (and kept locally).
    /// </summary>
    public class ClientWSServiceHoster
    {
        public static int PollInterval = 60000;

        private readonly IBroadcastMessageService broadcastMessageService;
        private readonly object pollLock = new object();
        private Timer timer;
        private LANDAVELDelegates.ActionFired onComplete;
        private SynchronizationContext context;

        public ClientWSServiceHoster(IBroadcastMessageService broadcastMessageService)
        {
            this.broadcastMessageService = broadcastMessageService;
        }

        public bool HoldOn { get; set; }

        public bool WebServiceIsOnline { get; private set; }

        public void HostClientWebService(LANDAVELDelegates.ActionFired onComplete)
        {
            this.Stop();
            this.onComplete = onComplete;
            this.context = SynchronizationContext.Current ?? new SynchronizationContext();
            this.timer = new Timer(this.Poll, null, 0, PollInterval);
        }

        public void Stop()
        {
            if (this.timer != null)
            {
                this.timer.Dispose();
                this.timer = null;
            }
        }

        private void Poll(object state)
        {
            if (this.HoldOn || !Monitor.TryEnter(this.pollLock))
            {
                return;
            }
            object[] result;
            try
            {
                var flags = new WebApiProvider().Get<WebServiceFlags>("api/flags");
                this.WebServiceIsOnline = true;
                if (flags.PendingBroadcastMsg)
                {
                    this.broadcastMessageService.BroadcastMesagesSelect(null, false);
                }
                result = new object[] { "true", flags };
            }
            catch (Exception ex)
            {
                this.WebServiceIsOnline = !(ex is WebException);
                result = new object[] { "false", ex.Message };
            }
            finally
            {
                Monitor.Exit(this.pollLock);
            }
            if (this.timer != null)
            {
                this.context.Post(_ => this.onComplete(result), null);
            }
        }
    }
}
