/*
 * Each action is a distinct power of two, so actions can be OR-combined.
 */
namespace LANDAVEL.Client.EntityModel
{
    public enum CutOptimizerAction
    {
        None = 1,
        Rotate90 = 2,
        MirrorVertiacally = 4,
        ConcatVertiacally = 8
    }
}
