using LANDAVEL.Client.EntityModel;
using TalneVan;

namespace LANDAVEL.Client.Framework.Services
{
    public class AccountServices
    {
        /// <summary>The customer record of this installation with its last sync date.</summary>
        public CustomerInfo GetAccountInformation()
        {
            var customer = new CustomerInfo();
            var controller = new ClientCustomerOLEController();
            controller.LoadCustomer(ref customer);
            controller.LoadLastSyncDate(ref customer);
            return customer;
        }
    }
}
