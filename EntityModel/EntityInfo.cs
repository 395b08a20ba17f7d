/*
 * Serializable pair of a string ID and a full name, with an optional EntityType. It can be built
 * from the two strings, from both plus a type, or from an object array.
 */
using System;
using LANDAVEL.Client.EntityModel.Enum;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class EntityInfo : LANDAVELBaseInfo
    {
        public string EntityId { get; set; }
        public string FullName { get; set; }
        public EntityType Type { get; set; }

        /// <summary>
        /// Type is not set by this constructor and keeps the enum's zero value.
        /// </summary>
        public EntityInfo(string id, string fullName)
        {
            EntityId = id;
            FullName = fullName;
        }

        public EntityInfo(string id, EntityType type, string fullName)
            : this(id, fullName)
        {
            Type = type;
        }

        /// <summary>
        /// Reads only elements 0 and 1 through ToString, so it throws if the array is shorter than
        /// two or either element is null; Type keeps its zero value.
        /// </summary>
        public EntityInfo(object[] data)
        {
            EntityId = data[0].ToString();
            FullName = data[1].ToString();
        }
    }
}
