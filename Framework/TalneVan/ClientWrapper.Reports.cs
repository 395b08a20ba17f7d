using LANDAVEL.Client.EntityModel;

namespace TalneVan
{
    public partial class ClientWrapper : BaseWrapper
    {
        /// <summary>The licence holder of this client (client registry DB).</summary>
        public CustomerInfo GetCustomer()
        {
            var customer = new CustomerInfo();
            new ClientCustomerOLEController().LoadCustomer(ref customer);
            return customer;
        }
    }
}
