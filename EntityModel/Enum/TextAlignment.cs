/*
 * Sets horizontal text alignment; the default value 0 is Left.
 */
namespace LANDAVEL.Client.EntityModel.Enum
{
    public enum TextAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2
    }
}
