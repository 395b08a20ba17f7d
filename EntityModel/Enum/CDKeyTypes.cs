/*
 * Key type codes: 0 is Unknown, and 1 to 3 name products.
 */
using System;

namespace LANDAVEL.Client.EntityModel.Enum
{
    public enum CDKeyTypes
    {
        Unknown = 0,
        FDMax = 1,
        FDPro = 2,
        FDBasic = 3
    }
}
