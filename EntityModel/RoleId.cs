using System;

namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Landavel user role enumerator.
    /// </summary>
    [Serializable]
    public enum RoleId
    {
        /// <summary>
        /// Default role
        /// </summary>
        Users = 1,

        /// <summary>
        /// A member of Administrators group.
        /// </summary>
        Administrators = 4,
        /// <summary>
        /// Numbers are explicit and non-contiguous, so give new roles new numbers.
        /// </summary>
        Designers = 8,

    }
}
