/*
 * Sends mail through the server's api/mail endpoint. Attachments go as Base64 text with their
 * names, and every failure comes back as an ERROR array rather than an exception.
 */
using System;
using System.Linq;
using LANDAVEL.Client.Framework.Services;

namespace TalneVan
{
    public class WebAPIWrapper
    {
        private readonly WebApiProvider provider = new WebApiProvider();

        /// <summary>
        /// Sends a mail through the server. attachments: { byte[] content, string fileName } each.
        /// Returns { "OK", mail id } or { "ERROR", what failed, why }.
        /// </summary>
        public object[] SendMail(string fromEmail, string fromName, string to, string body, string subject, object[][] attachments)
        {
            try
            {
                // A null attachments array sends none; each entry needs byte[] at index 0 and a
                // string at index 1, or the cast throws and the call reports ERROR.
                var mail = new
                {
                    From = fromEmail,
                    FromName = fromName,
                    To = to,
                    Subject = subject,
                    Body = body,
                    Attachments = (attachments ?? new object[0][]).Select(a => new { FileName = (string)a[1], Content = Convert.ToBase64String((byte[])a[0]) }).ToArray()
                };
                return new object[] { "OK", provider.Post<string>("api/mail", mail) };
            }
            catch (Exception ex)
            {
                return new object[] { "ERROR", string.Format("The mail to {0} was not sent", to), ex.Message };
            }
        }
    }
}
