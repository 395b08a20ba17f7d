/*
 * Each border side is a single bit, so several sides can be combined into one value.
 */
namespace LANDAVEL.Client.EntityModel.Enum
{
    public enum CellBorder
    {
        None = 1,  //XlBordersIndex.xlDiagonalDown, 
        Top = 2,   //XlBordersIndex.xlEdgeTop, 
        Bottom = 4,  //XlBordersIndex.xlEdgeBottom, 
        Left = 8,  // XlBordersIndex.xlEdgeLeft, 
        Right = 16, // XlBordersIndex.xlEdgeRight, 
    }
}
