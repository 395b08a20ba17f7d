using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.Framework.Model.Accounting
{
    /// <summary>
    /// A purchase order (table PO). Status: 0 Ordered, 1 Received, 2 Closed, 3 closed and edited (POStatus).
    /// PurchaseOrderID 0 = not saved yet.
    /// </summary>
    public class PurchaseOrder
    {
        public int PurchaseOrderID { get; set; }
        public int VendorID { get; set; }
        public DateTime DateCreated { get; set; } = DateTime.Now;
        public double Amount { get; set; }
        public int Status { get; set; }
        public List<PurchaseOrderItem> OrderItems { get; set; } = new List<PurchaseOrderItem>();
    }
}
