/*
 * Sends JSON requests to the server at ClientConfiguration.ServerURL and unwraps the ApiResponse
 * envelope it answers with. Get and Post both pass through Send and then Read, while Download
 * passes through Send and copies the raw body to disk. Send turns HTTP error responses into
 * exceptions whose message is the server's error list when the body parses, else the status
 * description. Read throws InvalidOperationException when the envelope is missing or reports no
 * success.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using Newtonsoft.Json;

namespace LANDAVEL.Client.Framework.Services
{
    /// <summary>
    /// The one class that speaks HTTP to the vendor's web server, whose address is ClientConfiguration.ServerURL.
    /// The server answers ApiResponse&lt;T&gt;; a call it refuses or fails throws with the server's message
    /// (UnauthorizedAccessException when it refuses sign-in or licence calls).
    /// </summary>
    public class WebApiProvider
    {
        /// <summary>
        /// Milliseconds, so each request waits at most 30 seconds.
        /// </summary>
        private const int timeout = 30000;

        public T Get<T>(string route)
        {
            return Read<T>(Send("GET", route, null));
        }

        public T Post<T>(string route, object body)
        {
            return Read<T>(Send("POST", route, body));
        }

        /// <summary>Downloads a file; it appears under targetFile only when complete.</summary>
        public void Download(string route, string targetFile)
        {
            // A copy that fails midway leaves only the .part file, so an existing targetFile is
            // not replaced by a partial one.
            string partFile = targetFile + ".part";
            using (var response = Send("GET", route, null))
            using (var file = File.Create(partFile))
            {
                response.GetResponseStream().CopyTo(file);
            }
            // File.Move throws when the target exists, so the old copy is removed first.
            if (File.Exists(targetFile))
            {
                File.Delete(targetFile);
            }
            File.Move(partFile, targetFile);
        }

        private HttpWebResponse Send(string method, string route, object body)
        {
            var request = (HttpWebRequest)WebRequest.Create(Singleton<ClientConfiguration>.Instance.ServerURL.TrimEnd('/') + "/" + route);
            request.Method = method;
            request.Timeout = timeout;
            // Get always passes null, so only Post writes a JSON body.
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                request.ContentType = "application/json; charset=utf-8";
                request.ContentLength = bytes.Length;
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse failed)
            {
                // Only failures that carry an HTTP response reach here; timeouts and connection
                // errors keep their original WebException.
                string message;
                HttpStatusCode status;
                using (failed)
                {
                    status = failed.StatusCode;
                    message = Errors(ReadText(failed), failed.StatusDescription);
                }
                // Any other status is rethrown as WebException with the original Status and no
                // response attached.
                if (status == HttpStatusCode.Unauthorized || status == HttpStatusCode.Forbidden)
                {
                    throw new UnauthorizedAccessException(message, ex);
                }
                throw new WebException(message, ex, ex.Status, null);
            }
        }

        private static T Read<T>(HttpWebResponse response)
        {
            string text;
            using (response)
            {
                text = ReadText(response);
            }
            // An empty body deserializes to null and is refused like Success = false.
            var answer = JsonConvert.DeserializeObject<ApiResponse<T>>(text);
            if (answer == null || !answer.Success)
            {
                throw new InvalidOperationException(Errors(text, "The server did not complete the request"));
            }
            return answer.Data;
        }

        private static string ReadText(HttpWebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static string Errors(string text, string otherwise)
        {
            try
            {
                // Errors ["a","b"] give "a; b"; a body that is not JSON, or has no errors, falls
                // back to otherwise.
                var answer = JsonConvert.DeserializeObject<ApiResponse<object>>(text);
                if (answer != null && answer.Errors != null && answer.Errors.Any())
                {
                    return string.Join("; ", answer.Errors);
                }
            }
            catch (JsonException)
            {
            }
            return otherwise;
        }
    }
}
