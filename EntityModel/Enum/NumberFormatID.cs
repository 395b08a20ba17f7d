/*
 * Identifies number display formats; General is 10 while the rest run from 1 to 4.
 */
namespace LANDAVEL.Client.EntityModel.Enum
{
    public enum NumberFormatID
    {
         General = 10,
         Percentage = 1,
         Date = 2,
         Currency=3,
         Number=4,
         /// <summary>
         /// Fixed is an alias of Number, both 4.
         /// </summary>
         Fixed = Number
    }
}
