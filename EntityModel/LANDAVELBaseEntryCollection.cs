/*
 * A list of base entities that also stores InitialCount; the constructor only records the number
 * and does not preallocate or fill the list.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class LANDAVELBaseEntryCollection : List<LANDAVELBaseInfo>
    {
        public int InitialCount { get; set; }

        public LANDAVELBaseEntryCollection(int initialCount)
        {
            this.InitialCount = initialCount;
        }

    }
}
