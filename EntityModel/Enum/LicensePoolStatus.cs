/*
 * Lists the statuses a license pool entry can have; every value is a distinct power of two, so
 * values can be combined bitwise without overlapping.
 */
namespace LANDAVEL.Client.EntityModel.Enum
{
    public enum LicensePoolStatus
    {
        Unknown = 1,
        Unassigned = 2,
        Assigned = 4,
        /// <summary>
        /// KeyLost is 4096 and Duplicated is 8192, well above the low bits used by the other
        /// statuses.
        /// </summary>
        KeyLost = 1 << 12,
        Duplicated = 1 << 13,
        Shipped = 8,
        Delivered = 16
    }
}
