/*
 * Lists storage locations with explicit values 0 to 3, marked serializable.
 */
using System;

namespace LANDAVEL.Client.EntityModel.Enum
{
    [Serializable]
    public enum StorageType
    {
        LANDAVELLocal=0,
        UserDefined=1,
        Public=2,
        LANDAVELOnline=3
    }
}
