/*
 * A list of pattern links that carries a group identifier and renders itself as the links' strings
 * joined by "; ". The parameterless constructor creates a new Guid string as GroupID, while the
 * other constructor keeps the given id, which may be null. An empty collection renders as an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable()]
    public class PatternLinksCollection : List<PatternLinkInfo>
    {
        public string GroupID { get; set; }

        public override string ToString()
        {
            var parts = new List<string> { };

            foreach (var info in this)
            {
                parts.Add(info.ToString());
            }

            return string.Join("; ", parts.ToArray());
        }

        public PatternLinksCollection()
            : base()
        {
            GroupID = Guid.NewGuid().ToString();
        }

        public PatternLinksCollection(string groupId)
            : base()
        {
            GroupID = groupId;
        }
    }
}
