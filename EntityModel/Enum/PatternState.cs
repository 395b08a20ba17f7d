/*
 * Lists the states of a pattern, numbered 0 to 6 in declared order; inserting a member renumbers
 * every member after it.
 */
using System;

namespace LANDAVEL.Client.EntityModel.Enum
{
    [Serializable]
    public enum PatternState
    {
        NeedClarify = 0,
        NeedCut,
        NeedKits,
        ReadyForImport,
        ImportApproved,
        ImportRejected,
        Error
    }
}
