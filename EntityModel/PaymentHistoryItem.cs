/*
 * Payment history entry mapped to JSON by Json.NET. JsonProperty gives each property a camelCase
 * JSON name, so the C# names can change without changing the JSON. When a JSON value is missing,
 * the property keeps its default: null, DateTime.MinValue or 0.
 */
using System;
using Newtonsoft.Json;

namespace LANDAVEL.Client.EntityModel
{
    public class PaymentHistoryItem
    {
        [JsonProperty("paymentHistoryItemID")]
        public string PaymentHistoryItemID { get; set; }

        [JsonProperty("paymentType")]
        public string PaymentType { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("licenseKeyNumber")]
        public string LicenseKeyNumber { get; set; }

        [JsonProperty("timestamp")]
        public DateTime Timestamp { get; set; }

        [JsonProperty("amount")]
        public double Amount { get; set; }

        [JsonProperty("paymentMethod")]
        public string PaymentMethod { get; set; }

        [JsonProperty("adminID")]
        public int AdminID { get; set; }

        [JsonProperty("billToID")]
        public string BillToID { get; set; }
    }
}
