/*
 * Records one change entry: when it happened, which field changed from ValueA to ValueB, who made
 * the change, the application, and flags for deleted, public and file entries. The JsonProperty
 * attributes fix the camelCase names Newtonsoft.Json reads and writes. Renaming a C# property
 * leaves the wire name unchanged, but editing an attribute breaks existing JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LANDAVEL.Client.EntityModel.Enum;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class HistoryItem : LANDAVELBaseInfo
    {
        [JsonProperty("historyItemID")]
        public Guid HistoryItemID { get; set; }
        [JsonProperty("timestamp")]
        public DateTime Timestamp { get; set; }
        [JsonProperty("fieldName")]
        public string FieldName { get; set; }
        [JsonProperty("valueA")]
        public string ValueA { get; set; }
        [JsonProperty("valueB")]
        public string ValueB { get; set; }
        [JsonProperty("userID")]
        public string UserID { get; set; }
        [JsonProperty("updatedBy")]
        public string UpdatedBy { get; set; }
        [JsonProperty("applicationID")]
        public string ApplicationID { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("historyObjectID")]
        public string HistoryObjectID { get; set; }
        [JsonProperty("isDeleted")]
        public bool IsDeleted { get; set; }
        [JsonProperty("isPublic")]
        public bool IsPublic { get; set; }
        [JsonProperty("isFile")]
        public bool IsFile { get; set; }
        [JsonProperty("fileVersion")]
        public int? FileVersion { get; set; }
        /// <summary>
        /// This property has no JsonProperty attribute, so Newtonsoft.Json uses the name
        /// ItemsToMerge as it stands.
        /// </summary>
        public IEnumerable<Guid> ItemsToMerge { get; set; }

        /// <summary>
        /// Every new entry gets its own HistoryItemID and a UTC timestamp. ApplicationID is the
        /// enum member's name as a string.
        /// </summary>
        public HistoryItem()
        {
            this.HistoryItemID = Guid.NewGuid();
            this.Timestamp = DateTime.Now.ToUniversalTime();
            ApplicationID = LANDAVELApplications.LANDAVELUnknown.ToString();
        }
    }
}
