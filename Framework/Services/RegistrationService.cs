using System;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Interfaces;

namespace LANDAVEL.Client.Framework.Services
{
    /// <summary>Registration and licence prolongation with the vendor's server. Its work comes with the client's server jobs (issue 9).</summary>
    public class RegistrationService
    {
        private readonly IAuthenticationService authenticationService;
        private readonly WebApiProvider webApiProvider;

        public RegistrationService(IAuthenticationService authenticationService, WebApiProvider webApiProvider)
        {
            this.authenticationService = authenticationService;
            this.webApiProvider = webApiProvider;
        }

        public void UnlockWithProlongationCode(string code, CustomerInfo customer)
        {
            throw new NotImplementedException("Unlock with a prolongation code comes with the client's server jobs (issue 9).");
        }
    }
}
