using System;
using System.IO;
using System.Threading;

using LANDAVEL.Client.Config;
using TalneVan;

namespace Accounting.Controllers
{
	/// <summary>Accounting's calls to the vendor's web server, run in the background: each reports start, completion or failure.</summary>
	public class WebAPIController
	{
		/// <summary>Sends the mail with the files attached through the server; onFail gets { what, exception }.</summary>
		public void StartSendEmail(Action<object[]> onStart, Action<object[]> onComplete, Action<object[]> onFail, string to, string body, string subject, string[] files)
		{
			ThreadPool.QueueUserWorkItem(state =>
			{
				object[] parameters = new object[] { to, subject };
				try
				{
					if (onStart != null) onStart(parameters);
					object[][] attachments = Array.ConvertAll(files ?? new string[0], f => new object[] { File.ReadAllBytes(f), Path.GetFileName(f) });
					object[] result = new WebAPIWrapper().SendMail(string.Empty, string.Empty, to, body, subject, attachments);
					if (!"OK".Equals(result[0]))
						throw new ApplicationException(string.Join(": ", Array.ConvertAll(result, r => Convert.ToString(r))));
					if (onComplete != null) onComplete(result);
				}
				catch (Exception ex)
				{
					if (onFail != null) onFail(new object[] { "SendEmail", ex });
				}
			});
		}
	}
}
