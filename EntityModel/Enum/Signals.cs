/*
 * Lists update signals; the first five take 0 to 4 implicitly.
 */
namespace LANDAVEL.Client.EntityModel.Enum
{
    public enum Signals
    {
        WSFullUpdateStarted,
        WSFullUpdateCompleted,
        WSIncUpdateStarted,
        WSIncUpdateCompleted,
        WSPatchApplied,
        /// <summary>
        /// The explicit -1 leaves the earlier members' values unchanged.
        /// </summary>
        WSUpdateError=-1
    }
}
