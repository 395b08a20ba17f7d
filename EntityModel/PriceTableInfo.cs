/*
 * Serializable, JSON-mapped price table with a name, two default flags, a UTC update time and an
 * item list. The constructor gives each new instance a fresh Guid and an empty list, so Items is
 * non-null unless someone assigns null to it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class PriceTableInfo : LANDAVELBaseInfo
    {
        [JsonProperty("priceTableID")]
        public Guid PriceTableID { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("default")]
        public bool Default { get; set; }

        [JsonProperty("webDefault")]
        public bool WebDefault { get; set; }

        [JsonProperty("dateUpdatedUTC")]
        public DateTime DateUpdatedUTC { get; set; }

        [JsonProperty("items")]
        public List<PriceTableItemInfo> Items { get; set; }

        public PriceTableInfo()
        {
            PriceTableID = Guid.NewGuid();
            Items = new List<PriceTableItemInfo>();
        }
    }
}
