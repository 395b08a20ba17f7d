using System;
using System.Collections.Generic;
using LANDAVEL.Client.EntityModel;

namespace LANDAVEL.Client.Framework.Interfaces
{
    /// <summary>The vendor's broadcast messages to its clients.</summary>
    public interface IBroadcastMessageService
    {
        /// <summary>The messages still due that pass the filter (null: all); with startupOnly the start-up banners only.</summary>
        IEnumerable<BroadcastMessageInfo> BroadcastMesagesSelect(Predicate<BroadcastMessageInfo> filter, bool startupOnly);
    }
}
