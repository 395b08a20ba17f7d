/*
 * Holds the outcome of one HTTP call: URL, name, HttpStatusCode, timestamp and a long duration.
 */
using System;
using System.Net;

namespace LANDAVEL.Client.EntityModel
{
    public class ResponseSystemStat
    {
        public string Url { get; set; }

        public string Name { get; set; }

        public HttpStatusCode Code { get; set; }

        public DateTime Timestamp { get; set; }

        public long Duration { get; set; }

        public ResponseSystemStat()
        {
        }
    }
}
