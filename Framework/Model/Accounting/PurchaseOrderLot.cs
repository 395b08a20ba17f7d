namespace LANDAVEL.Client.Framework.Model.Accounting
{
    /// <summary>
    /// A received roll of a purchase order item (table POLot). Rolls of one item sharing a lot # are told apart by LotPartN (1, 2, ...).
    /// </summary>
    public class PurchaseOrderLot
    {
        public int PurchaseOrderLotID { get; set; }
        public int PurchaseOrderItemID { get; set; }
        public int PurchaseOrderID { get; set; }
        public string LotPart { get; set; }
        public int LotPartN { get; set; }
        public bool IsReturned { get; set; }
    }
}
