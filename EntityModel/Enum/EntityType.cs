/*
 * Serializable entity kind codes, numbered explicitly from 0 (Unknown) to 6, so reordering members
 * doesn't change any stored value.
 */
using System;

namespace LANDAVEL.Client.EntityModel.Enum
{
    /// <summary>
    /// Avaialble entities
    /// </summary>
    [Serializable]
    public enum EntityType
    {
        Unknown = 0,
        Customer = 1,
        PatternType = 2,
        Pattern = 3,
        Make = 4,
        Model = 5,
        DownloadFilterTemplate = 6
    }
}
