using System;

namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Define algorythm to retrieve reg. metadata by xpath
    /// </summary>
    [Serializable]
    public enum LinkerFieldType
    {
        /// <summary>
        /// Implicit numbering from zero, so reordering members changes their values.
        /// </summary>
        Text,
        DropDownList
    }
}
