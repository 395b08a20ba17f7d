using System.Security.Cryptography;
using System.Text;

namespace Accounting
{
	public static class Crypt
	{
		/// <summary>The MD5 hash of the UTF-8 text, in lower-case hex.</summary>
		public static string MD5(string text)
		{
			using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
			{
				StringBuilder hash = new StringBuilder();
				foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
					hash.Append(b.ToString("x2"));
				return hash.ToString();
			}
		}
	}
}
