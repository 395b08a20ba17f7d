/*
 * Operation states with -1 for not started and 0–6 for the rest. The many aliases share those
 * numbers: Running, Starting and InProgress are all equal, so Enum.ToString on such a value may
 * print any of the names that share it.
 */
namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Operation progress states enumerator.
    /// </summary>
    public enum OperationStates
    {
        NotStarted = -1,
        InProgress = 0,
        Completed = 1,
        Rejected = 2,
        Error = 3,
        Paused = 4,
        Continue = 5,
        Skip = 6,

        Running = InProgress,
        Inprogress = InProgress,
        Starting = InProgress,
        Initializing = InProgress,
        ExecutionPending = InProgress,
        Finished = Completed,
        Success = Completed,
        ExecutionComplete = Completed,
        Failed = Error,
        FailedWithError = Error,
        ExecutionFailed = Error,
        ErrorNotComplete = Error,
    }

}
