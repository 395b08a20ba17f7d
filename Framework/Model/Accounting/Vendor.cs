/*
 * Plain data holder for one vendor row. It holds an integer key plus the name, contact, address
 * and fax fields, all settable, and has no logic.
 */
namespace LANDAVEL.Client.Framework.Model.Accounting
{
    /// <summary>A vendor of the reference list (table Vendor).</summary>
    public class Vendor
    {
        public int VendorID { get; set; }
        public string Name { get; set; }
        public string Contact { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Fax { get; set; }
    }
}
