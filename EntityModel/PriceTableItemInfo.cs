using System;
using Newtonsoft.Json;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class PriceTableItemInfo : LANDAVELBaseInfo
    {
        [JsonProperty("priceTableItemID")]
        public string PriceTableItemID { get; set; }

        [JsonProperty("entityID")]
        public string EntityID { get; set; }

        [JsonProperty("entityValue")]
        public string EntityValue { get; set; }

        /// <summary>
        /// Held as text, so compare it to a Guid by parsing, not by raw string match.
        /// </summary>
        [JsonProperty("priceTableID")]
        public string PriceTableID { get; set; }

        [JsonProperty("toAddValue")]
        public double ToAddValue { get; set; }

        /// <summary>
        /// The JSON name keeps this spelling; changing it changes the wire format for existing
        /// data.
        /// </summary>
        [JsonProperty("miltiplier")]
        public double Miltiplier { get; set; }

        [JsonProperty("perSQFTPrice")]
        /// <summary>
        /// if this not 0 - we have to use custom pricing by SQFT - not by current area price table
        /// </summary>
        public double PerSQFTPrice { get; set; }
        [JsonProperty("titlePattern")]
        /// <summary>
        /// not${make.name}
        /// </summary>
        public string TitlePattern { get; set; }
        [JsonProperty("descrPattern")]
        /// <summary>
        /// not ${make.name} ${model.name} with ${graphic.name} design
        /// </summary>
        public string DescrPattern { get; set; }

        /// <summary>
        /// The ID is a new Guid in string form. 0 to add and 1.0 to multiply are the identity
        /// values.
        /// </summary>
        public PriceTableItemInfo()
        {
            PriceTableItemID = Guid.NewGuid().ToString();
            ToAddValue = 0;
            Miltiplier = 1.0;
        }
    }
}
