using System.Linq;
using TalneVan;

namespace LANDAVEL.Client.Framework.LocalDataControllers
{
    /// <summary>The user signed in with the vendor's server: table UserAccount of the client registry DB.</summary>
    public class UserAccountOLEProvider : OLEController
    {
        /// <summary>The token the server issued at sign-in, null when there was none.</summary>
        public string LoadToken()
        {
            return Read(ClientRegConnectionString, "SELECT Token FROM UserAccount").Select(row => row["Token"] as string).FirstOrDefault();
        }
    }
}
