/*
 * Tracks the progress of a sync step; the default value 0 is NotStarted.
 */
namespace LANDAVEL.Client.EntityModel.Enum
{
    public enum SyncStepStatus
    {
        NotStarted = 0,
        InProgress = 1,
        Completed = 2,
        Error = 3
    }
}
