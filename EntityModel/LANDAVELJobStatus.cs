using System;

namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Decals to be requested
    /// </summary>
    [Serializable]
    public enum LANDAVELJobStatus
    {
        /// <summary>
        /// Value indicating that the job is new, meaning that request has not been yet sent to the server
        /// </summary>
        New = 0,
        /// <summary>
        /// Value indicating that the job is closed, meaning that request had been sent to the server
        /// </summary>
        Close=1,
        /// <summary>Names Accounting's price factors use: an open job is a new one, one in progress is closed</summary>
        Open = New, WorkInProgress = Close
    }
}
