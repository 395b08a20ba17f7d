using System.Collections.Generic;

namespace LANDAVEL.Client.Framework.Model.Accounting
{
    /// <summary>
    /// An item of a purchase order (table POItem): Quantity rolls of a material, Width in inches, Length in feet;
    /// Cuts = the widths (Cut1..Cut4) each roll is cut into when it goes into the inventory. Lots: one per roll once received.
    /// </summary>
    public class PurchaseOrderItem
    {
        public int PurchaseOrderItemID { get; set; }
        public string Name { get; set; }
        public string FactoryPart { get; set; }
        public string Description { get; set; }
        public int Quantity { get; set; }
        public int Length { get; set; }
        public int Width { get; set; }
        public int[] Cuts { get; set; } = new int[4];
        public double PriceRoll { get; set; }
        public double PriceFoot { get; set; }
        public bool Infinite { get; set; }
        public double Amount { get; set; }
        public List<PurchaseOrderLot> Lots { get; set; } = new List<PurchaseOrderLot>();
    }
}
