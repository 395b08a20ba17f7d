using System.Globalization;

namespace TalneVan
{
    public partial class ClientWrapper : BaseWrapper
    {
        /// <summary>The culture the client shows its texts, numbers and dates in: the user's.</summary>
        public static CultureInfo GetCulture()
        {
            return CultureInfo.CurrentCulture;
        }
    }
}
