/*
 * Describes a vehicle model under a make, with user-defined, public and deleted flags. The
 * constructor gives every instance an empty Guid, an empty name and a fresh MakeInfo, so Make and
 * Name are non-null until they are reassigned. ToString returns the name.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable()]
    public class ModelInfo : LANDAVELBaseInfo
    {
        /// <summary>
        /// Brand
        /// </summary>
        public MakeInfo Make { get; set; }

        /// <summary>
        /// Name of model
        /// </summary>
        public string Name { get; set; }

        public bool UserDefined { get; set; }

        public bool IsPublic { get; set; }

        public Guid Id { get; set; }

        public bool Deleted { get; set; }

        public ModelInfo()
        {
            Id = Guid.Empty;
            Name = string.Empty;
            IsPublic = false;
            UserDefined = false;
            Selected = false;
            this.Deleted = false;

            // PatternInfo reads VehicleModel.Make.Name without a null check, and it relies on this
            // instance being present.
            Make = new MakeInfo();
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
