/*
 * Lists length units; mm to Ft take 0 to 3 implicitly, and m is set to 10.
 */
namespace LANDAVEL.Client.EntityModel.Enum
{
    public enum MeasureUnits
    {
        mm,
        cm,
        In,
        Ft,
        m=10,
        /// <summary>
        /// The long names share values with the short ones, so ToString on a shared value may
        /// return either name.
        /// </summary>
        Millimeter = mm,
        Centimeter = cm,
        Meter = m
    }

}
