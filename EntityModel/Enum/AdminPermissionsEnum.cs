/*
 * Admin-site permissions, each a single distinct bit from 1 to 2048, so any set of them can be
 * OR-combined into one int. None (0) means no bit is set.
 */
using System;

namespace LANDAVEL.Client.EntityModel.Enum
{
    /// <summary>
    /// Represent available permissions on admin's website  
    /// </summary>
    public enum AdminPermissionsEnum
    {
        None = 0,
        CustomersRead = 1,
        CustomersUpdate = 2,
        CustomersCreate = 4,
        PatternsRead = 8,
        PatternsUpdate = 16,
        PatternsCreate = 32,
        AuxRead = 64,
        AuxUpdate = 128,
        AuxCreate = 256,
        WebAdminAccess = 512,
        Delegation = 1024,
        WarningLevelChange = 2048

    }
}
