using System;

namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Define algorythm to retrieve reg. metadata by xpath
    /// </summary>
    [Serializable]
    public enum LinkerItemType
    {
        /// <summary>
        /// Values follow declaration order from zero; add new members last.
        /// </summary>
        Template,
        LinkMap,
        Link,
        DropDown
    }
}
