/*
 * Holds a vehicle make with its own Guid, a name used as display text, a string MakeID and flags
 * for active, validation, user-defined and public.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class MakeInfo : LANDAVELBaseInfo
    {
        public Guid VehicleMakeID { get; set; }
        public string Name { get; set; }
        public string MakeID { get; set; }
        public bool Active { get; set; }
        public bool FDClientEventValidation { get; set; }
        public bool UserDefined { get; set; }
        public bool IsPublic { get; set; }

        /// <summary>
        /// MakeID starts as an empty string, not null, so string operations on it work before it is
        /// set.
        /// </summary>
        public MakeInfo()
        {
            VehicleMakeID = Guid.NewGuid();
            MakeID = string.Empty;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
