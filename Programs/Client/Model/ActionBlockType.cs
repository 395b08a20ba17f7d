/*
 * Severity levels for action blocks, from Info (0) up to Critical (3).
 */
namespace Landavel.Client.Console.Model
{
    public enum ActionBlockType
    {
        Info = 0,
        Normal = 1,
        Warning = 2,
        Critical = 3
    }
}
