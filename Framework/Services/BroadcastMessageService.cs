using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Interfaces;
using LANDAVEL.Client.Framework.LocalDataControllers;

namespace LANDAVEL.Client.Framework.Services
{
    public class BroadcastMessageService : IBroadcastMessageService
    {
        private readonly WebApiProvider webApiProvider;
        private readonly BroadcastMessagesOLEProvider localProvider;

        public BroadcastMessageService(WebApiProvider webApiProvider, BroadcastMessagesOLEProvider localProvider)
        {
            this.webApiProvider = webApiProvider;
            this.localProvider = localProvider;
        }

        /// <summary>
        /// Reads the approved messages from the server and keeps them locally; while the server is offline the ones kept
        /// before serve. Returns those still due that pass the filter (null: all), with startupOnly the start-up banners only.
        /// </summary>
        public IEnumerable<BroadcastMessageInfo> BroadcastMesagesSelect(Predicate<BroadcastMessageInfo> filter, bool startupOnly)
        {
            try
            {
                this.localProvider.Save(this.webApiProvider.Get<List<BroadcastMessageInfo>>("api/messages").Where(m => m.Approved && !m.Deleted));
            }
            catch (WebException)
            {
            }
            return this.localProvider.Select().Where(m => m.DueDate > DateTime.Now && (!startupOnly || m.IsStartupBanner) && (filter == null || filter(m))).ToList();
        }
    }
}
