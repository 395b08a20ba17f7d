using System;
using LANDAVEL.Client.EntityModel;

namespace TalneVan
{
    /// <summary>
    /// The customer record of this installation: the one row of Customer in the client registry DB
    /// (LANDAVELClientFolders.REGDB_FILENAME), written by registration, and the last sync (ClientSync), written by the sync
    /// whether a customer is registered or not. No row: nothing is loaded.
    /// </summary>
    public partial class ClientCustomerOLEController
    {
        /// <summary>Licence number (CDKey), user name, expiration date and billing plan.</summary>
        public void LoadCustomer(ref CustomerInfo customer)
        {
            foreach (var row in Read(ClientRegConnectionString, "SELECT CDKey, Username, ExpDate, BillingPlan FROM Customer"))
            {
                customer.License.Number = row["CDKey"] as string;
                customer.Username = row["Username"] as string;
                customer.ExpDate = row["ExpDate"] == null ? customer.ExpDate : Convert.ToDateTime(row["ExpDate"]);
                customer.BillingPlan = row["BillingPlan"] as string;
            }
            LoadBillingLocation(customer);
        }

        /// <summary>The time (UTC) of the last data sync, null when there was none.</summary>
        public void LoadLastSyncDate(ref CustomerInfo customer)
        {
            foreach (var row in Read(ClientRegConnectionString, "SELECT LastSyncDateUTC FROM ClientSync"))
            {
                customer.LastSyncDateUTC = row["LastSyncDateUTC"] == null ? (DateTime?)null : DateTime.SpecifyKind(Convert.ToDateTime(row["LastSyncDateUTC"]), DateTimeKind.Utc);
            }
        }
    }
}
