using System.Security.Cryptography;
using System.Text;

namespace TalneVan
{
    public static class CryptoController
    {
        /// <summary>A short code standing for the text: the hex MD5 of its upper-case form (same text, same code).</summary>
        public static string FDCode(string text)
        {
            using (var md5 = MD5.Create())
            {
                var code = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToUpperInvariant())))
                {
                    code.Append(b.ToString("X2"));
                }
                return code.ToString();
            }
        }
    }
}
