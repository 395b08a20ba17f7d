/*
 * Describes a trim level of a vehicle model, together with its body type and series. The
 * constructor sets an empty Guid and name and creates separate BodyTypeInfo objects for BodyType
 * and Serie, leaving Model null. ToString returns the name.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Info about trim level
    /// </summary>
    [Serializable()]
    public class ModelTrimLevelInfo : LANDAVELBaseInfo
    {
        public Guid Id { get; set; }

        public ModelInfo Model { get; set; }

        public BodyTypeInfo BodyType { get; set; }

        public BodyTypeInfo Serie { get; set; }

        public string Name { get; set; }

        public bool UserDefined { get; set; }

        /// <summary>
        /// For publishing
        /// </summary>
        public bool IsPublic { get; set; }

        public bool Deleted { get;  set; }

        public ModelTrimLevelInfo()
        {
            Id = Guid.Empty;
            Name = string.Empty;
            BodyType = new BodyTypeInfo();
            // Serie is a second BodyTypeInfo instance, distinct from BodyType, so changing one
            // does not affect the other.
            Serie = new BodyTypeInfo();
            this.Deleted = false;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
