/*
 * Reports the server as reachable when a GET of api/ping succeeds; the returned time is discarded,
 * and any exception gives false.
 */
using System;
using LANDAVEL.Client.Framework.Services;

namespace TalneVan
{
    public static class NetworkHelper
    {
        /// <summary>True when the vendor's server answers.</summary>
        public static bool ServerIsOnlineCheck()
        {
            try
            {
                new WebApiProvider().Get<DateTime>("api/ping");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
