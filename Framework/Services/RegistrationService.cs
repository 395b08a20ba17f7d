using System;
using System.Collections.Generic;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Interfaces;
using LANDAVEL.Client.Framework.LocalDataControllers;

namespace LANDAVEL.Client.Framework.Services
{
    /// <summary>
    /// Registration and licence prolongation with the vendor's licence server (api/license/*). What it grants is kept in
    /// the customer record (Customer of the client registry DB); a refusal throws with the server's message.
    /// </summary>
    public class RegistrationService
    {
        private readonly IAuthenticationService authenticationService;
        private readonly WebApiProvider webApiProvider;

        public RegistrationService(IAuthenticationService authenticationService, WebApiProvider webApiProvider)
        {
            this.authenticationService = authenticationService;
            this.webApiProvider = webApiProvider;
        }

        /// <summary>Registers this installation with the licence number and the user's web credentials; the server answers the customer.</summary>
        public CustomerInfo Register(string licenceNumber, string username, string password)
        {
            var customer = this.webApiProvider.Post<CustomerInfo>("api/license/register", new { Licence = licenceNumber, Username = username, Password = password, Computer = Environment.MachineName });
            LocalDB.Execute(LocalDB.RegDBFile, new[]
            {
                new KeyValuePair<string, object[]>("DELETE FROM Customer", new object[0]),
                new KeyValuePair<string, object[]>("INSERT INTO Customer (CDKey, Username, ExpDate, BillingPlan) VALUES (?, ?, ?, ?)", new object[] { customer.License.Number, customer.Username, customer.ExpDate, customer.BillingPlan })
            });
            return customer;
        }

        /// <summary>Sets the expiration date the server grants for the prolongation passcode.</summary>
        public void UnlockWithProlongationCode(string code, CustomerInfo customer)
        {
            DateTime expDate = this.webApiProvider.Post<DateTime>("api/license/prolong", new { Code = code, Licence = customer.License.Number, Username = customer.Username });
            LocalDB.Execute(LocalDB.RegDBFile, new[] { new KeyValuePair<string, object[]>("UPDATE Customer SET ExpDate = ?", new object[] { expDate }) });
            customer.ExpDate = expDate;
        }
    }
}
