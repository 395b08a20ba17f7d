/*
 * Checks whether the sign-in token stored on this computer is still valid. It loads the token
 * through the local account provider and posts it to the server's token endpoint. Both providers
 * come in through the constructor and are used only by TokenIsValid.
 */
using System;
using System.Net;
using LANDAVEL.Client.Framework.Interfaces;
using LANDAVEL.Client.Framework.LocalDataControllers;

namespace LANDAVEL.Client.Framework.Services
{
    public class AuthenticationService : IAuthenticationService
    {
        private readonly WebApiProvider webApiProvider;
        private readonly UserAccountOLEProvider userAccountProvider;

        public AuthenticationService(WebApiProvider webApiProvider, UserAccountOLEProvider userAccountProvider)
        {
            this.webApiProvider = webApiProvider;
            this.userAccountProvider = userAccountProvider;
        }

        /// <summary>True when this computer holds a sign-in token and the server accepts it; a refusal or no answer is false.</summary>
        public bool TokenIsValid()
        {
            string token = this.userAccountProvider.LoadToken();
            // With no saved token the answer is false at once, without a server call.
            if (string.IsNullOrEmpty(token))
            {
                return false;
            }
            try
            {
                return this.webApiProvider.Post<bool>("api/account/token", new { Token = token });
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is WebException)
            {
                return false;
            }
        }
    }
}
