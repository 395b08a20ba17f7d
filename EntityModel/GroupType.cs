using System;

namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Group types enumeration.
    /// </summary>
    [Serializable]
    public enum GroupType
    {
        /// <summary>
        /// In download group images are resied.
        /// </summary>
        DownloadGroup = 0,
        /// <summary>
        /// In pattern group images are NOT resized.
        /// </summary>
        PatternGroup = 1,
        /// <summary>
        /// Unknown group.
        /// </summary>
        Unknown = 100
    }
}
