/*
 * Design request states. Multiple uses 10, apart from the 0–2 run.
 */
using System;

namespace LANDAVEL.Client.EntityModel.Enum
{
    public enum DesignRequestStatus
    {
        Unknown = 0,
        InProgress = 1,
        Closed = 2,
        Multiple = 10
    }
}
