using System;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.LocalDataControllers;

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
            foreach (object[] row in LocalDB.Select(LocalDB.RegDBFile, "SELECT CDKey, Username, ExpDate, BillingPlan FROM Customer"))
            {
                customer.License.Number = row[0] as string;
                customer.Username = row[1] as string;
                customer.ExpDate = row[2] == null ? customer.ExpDate : Convert.ToDateTime(row[2]);
                customer.BillingPlan = row[3] as string;
            }
            LoadBillingLocation(customer);
        }

        /// <summary>The time (UTC) of the last data sync, null when there was none.</summary>
        public void LoadLastSyncDate(ref CustomerInfo customer)
        {
            foreach (object[] row in LocalDB.Select(LocalDB.RegDBFile, "SELECT LastSyncDateUTC FROM ClientSync"))
            {
                customer.LastSyncDateUTC = row[0] == null ? (DateTime?)null : DateTime.SpecifyKind(Convert.ToDateTime(row[0]), DateTimeKind.Utc);
            }
        }
    }
}
