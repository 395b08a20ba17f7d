using System.Linq;
using LANDAVEL.Client.EntityModel;

namespace TalneVan
{
    /// <summary>The licence holder of this client as the client registry DB keeps it (Customer, ContactDetails, Locations).</summary>
    public partial class ClientCustomerOLEController : OLEController
    {
        /// <summary>The customer's billing location (Locations.Type 0) with the contact (ContactDetails): the sender of report mails.</summary>
        private void LoadBillingLocation(CustomerInfo customer)
        {
            var contact = Read(ClientRegConnectionString, "select FirstName, LastName, CompanyName, Email, Phone from ContactDetails").FirstOrDefault();
            var location = Read(ClientRegConnectionString, "select AddressLine1, City, Zip from Locations where [Type] = 0").FirstOrDefault();
            LocationInfo billing = customer.BillingLocation ?? new LocationInfo();
            if (contact != null)
            {
                billing.CompanyName = contact["CompanyName"] as string;
                billing.ContactName = string.Format("{0} {1}", contact["FirstName"], contact["LastName"]).Trim();
                billing.EMail = contact["Email"] as string;
                billing.Phone = contact["Phone"] as string;
            }
            if (location != null)
            {
                billing.AddressLine1 = location["AddressLine1"] as string;
                billing.City = location["City"] as string;
                billing.Zip = location["Zip"] as string;
            }
            billing.Type = 0;
            customer.BillingLocation = billing;
        }
    }
}
