/*
 * Serializable description of an image: free text, roll width, type and prefix strings, tint and
 * body-type strings, and a long run of boolean flags named after parts such as Hood, Roof and
 * Mirrors. Only ImageDescriptionID is given a value in the constructor. Strings start null, flags
 * false and DateUpdated at DateTime.MinValue.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class DescriptionInfo : LANDAVELBaseInfo
    {
        /// <summary>
        /// Identity of the description, filled with a new GUID on construction and replaceable
        /// through the setter.
        /// </summary>
        public Guid ImageDescriptionID { get; set; }
        public string Description { get; set; }
        public int RollWidth { get; set; }
        public string Type { get; set; }
        public string Prefix { get; set; }

        /// <summary>
        /// Full and the part flags below are independent booleans. Nothing here relates Full to the
        /// individual parts, so keeping them consistent is up to callers.
        /// </summary>
        public bool Full { get; set; }
        /// <summary>
        /// The four TintExt strings and TintDoors are free text with no format enforced by this
        /// class.
        /// </summary>
        public string TintDoors { get; set; }
        public string BodyType { get; set; }
        public string TintExt1 { get; set; }
        public string TintExt2 { get; set; }
        public string TintExt3 { get; set; }
        public string TintExt4 { get; set; }
        public bool Hood { get; set; }
        public bool Bikini { get; set; }
        public bool Straight { get; set; }
        public bool Wrapped { get; set; }
        public bool Washers { get; set; }
        public bool Sensors { get; set; }
        public bool Tow { get; set; }
        public bool Grill { get; set; }
        public bool Fenders { get; set; }
        public bool DuallyFenders { get; set; }
        public bool FenderFlares { get; set; }
        public bool Mirrors { get; set; }
        public bool HeadLights { get; set; }
        public bool FogLights { get; set; }
        public bool DoorEdges { get; set; }
        public bool DoorSplashes { get; set; }
        public bool DoorCups { get; set; }
        public bool Doors { get; set; }
        public bool Driver { get; set; }
        public bool Passenger { get; set; }
        public bool MudSplashes { get; set; }
        public bool Rockers { get; set; }
        public bool Roof { get; set; }
        public bool Pillars { get; set; }
        public bool SkidPlate { get; set; }
        public bool LicenseCut { get; set; }
        public bool GasCap { get; set; }
        public bool TailGate { get; set; }
        public bool Trunk { get; set; }
        public bool Spoiler { get; set; }
        public bool Engine { get; set; }
        public bool TailLights { get; set; }
        public bool BackSeat { get; set; }
        public bool Graphics { get; set; }
        public bool Stripes { get; set; }
        public bool Intake { get; set; }
        public bool ConvertibleBoot { get; set; }
        public bool BedRails { get; set; }
        /// <summary>
        /// DateUpdated and Deleted are left unset by the constructor, so a new object reads as
        /// never updated (DateTime.MinValue) and not deleted.
        /// </summary>
        public DateTime DateUpdated { get; set; }
        public bool Deleted { get; set; }
        /// <summary>
        /// DescriptionText and ExtDetails sit alongside Description as separate strings; none of
        /// the three is derived from another.
        /// </summary>
        public string DescriptionText { get; set; }
        public string ExtDetails { get; set; }

        public DescriptionInfo() : base()
        {
            // Each constructor call draws its own GUID, so two instances built this way never
            // share an ID unless one is overwritten afterwards.
            this.ImageDescriptionID = Guid.NewGuid();
        }
    }
}
