/*
 * Lists user roles numbered 0 to 2; the default value 0 is MasterUser.
 */
namespace LANDAVEL.Client.EntityModel.Enum
{
    public enum UserRole
    {
        MasterUser =0,
        LimitedUser,
        Distributor
    }
}
