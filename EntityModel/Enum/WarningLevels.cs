/*
 * Ranks warnings from Green (0) through Yellow (1) to Red (2).
 */
namespace LANDAVEL.Client.EntityModel.Enum
{
    public enum WarningLevels
    {
        Green = 0,
        Yellow,
        Red
    }
}
