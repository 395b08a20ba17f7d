/*
 * Holds one order's status code, ID, a keyed map of order details and item rows stored as untyped
 * object arrays.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
    public class FVDQBOrderInfo : LANDAVELBaseInfo
    {
        public int Status { get; set; }
        public Guid ID { get; set; }
        public Dictionary<string, object> OrderDetails { get; set; }
        public List<object[]> OrderItems { get; set; }


    }
}
