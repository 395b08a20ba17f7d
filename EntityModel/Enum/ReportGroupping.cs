/*
 * Chooses how reports are grouped; the enum has only two distinct values.
 */
namespace LANDAVEL.Client.EntityModel.Enum
{
    public enum ReportGroupping
    {
        Vin=1,
        Order,
        /// <summary>
        /// ByVIN equals Vin (1), and Invoice equals Order (2).
        /// </summary>
        ByVIN = Vin,
        Invoice = Order,
    }
}
