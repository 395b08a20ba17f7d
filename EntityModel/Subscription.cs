/*
 * Links an affiliate and an affiliate-side customer id to a product, with a Guid id and creation
 * time; the constructor sets nothing.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    public class Subscription
    {
        public Guid SubscriptionID { get; set; }

        public string AffiliateID { get; set; }

        public string AffiliateCustomerID { get; set; }

        public string Product { get; set; }

        public DateTime CreatedOn { get; set; }

        public Subscription()
        {
        }
    }
}
