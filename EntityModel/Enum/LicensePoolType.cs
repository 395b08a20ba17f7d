/*
 * Lists the kinds of license pool, numbered 1 to 4 in declared order.
 */
namespace LANDAVEL.Client.EntityModel.Enum
{
    public enum LicensePoolType
    {
        /// <summary>
        /// No member is zero, so default(LicensePoolType) matches no named value.
        /// </summary>
        Normal = 1,
        Reserved,
        Lost,
        Broken
    }
}
