using System;
using System.Data.OleDb;
using System.IO;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;

namespace TalneVan
{
    /// <summary>The registered customer, from the client registry database (Customer).</summary>
    public partial class ClientCustomerOLEController
    {
        /// <summary>Fills the customer's licence expiry date (ExpDate) when a customer is registered.</summary>
        public void LoadCustomer(ref CustomerInfo customer)
        {
            string file = Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.REGDB_FILENAME);
            using (var connection = new OleDbConnection(new OleDbConnectionStringBuilder { Provider = "Microsoft.Jet.OLEDB.4.0", DataSource = file }.ConnectionString))
            using (var command = new OleDbCommand("SELECT ExpDate FROM Customer", connection))
            {
                connection.Open();
                object expDate = command.ExecuteScalar();
                if (expDate != null && expDate != DBNull.Value)
                {
                    customer.ExpDate = Convert.ToDateTime(expDate);
                }
            }
        }
    }
}
