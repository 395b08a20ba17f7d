// STAND-IN for the vendor's web server (the LANDAVEL web API the client, LogService, UpdateService and the
// report tool talk to through LANDAVEL.Client.Framework.Services.WebApiProvider). The real server cannot be had;
// this small local server does real work on what it is sent and keeps everything in its own folder:
//   flags.json                  server flags {ForceUpdate, KillSwitch, PendingBroadcastMsg}      GET  api/flags
//   versions.json               [{Oem, Version, File}] software versions per OEM code name          GET  api/software/versions?oem=
//   patches/<File>              the patch files named there                                         GET  api/software/patches/<File>
//   packages/<name>             data packages                                                       GET  api/packages, api/packages/<name>
//   messages/*.json             broadcast messages (one BroadcastMessageInfo each)                  GET  api/messages
//   syncs/<stamp>.json          a client's signal that its data sync is done (clears ForceUpdate)   POST api/sync
//   uploads/cutlog/             cut log uploads stored as files                                     POST api/cutlog
//   mail/<id>/                  mails stored as mail.json plus their attachments                    POST api/mail
//   patterns.json               [{FDCode, Title, PublishDate}] published patterns                   POST api/patterns/validate
//                               server time, to tell that the server is online                     GET  api/ping
// Every sign-in/token (api/account/*) call is refused with 401, every licence, registration, activation and
// unlock (api/license/*) call with 403. Answers are JSON in the shape of EntityModel's ApiResponse<T>.
// Start: mono bin/LANDAVEL.WebServerStub.exe <port> <folder>   (listens on http://127.0.0.1:<port>/)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LANDAVEL.WebServerStub
{
	static class Program
	{
		static string root;
		static int counter;

		static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: LANDAVEL.WebServerStub.exe <port> <folder>");
				return 1;
			}
			root = Path.GetFullPath(args[1]);
			Directory.CreateDirectory(root);
			var listener = new HttpListener();
			listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", int.Parse(args[0])));
			listener.Start();
			Console.WriteLine("LANDAVEL web server stand-in on http://127.0.0.1:{0}/, folder {1}", args[0], root);
			while (true)
			{
				var context = listener.GetContext();
				ThreadPool.QueueUserWorkItem(_ => Handle(context));
			}
		}

		static void Handle(HttpListenerContext context)
		{
			var request = context.Request;
			string path = request.Url.AbsolutePath.Trim('/');
			string[] parts = path.Split('/');
			Console.WriteLine("{0} {1}", request.HttpMethod, request.Url.PathAndQuery);
			try
			{
				string area = parts.Length > 1 && parts[0] == "api" ? parts[1].ToLowerInvariant() : "";
				bool post = request.HttpMethod == "POST";
				switch (area)
				{
					case "account":
						Reply(context, 401, Error("Sign-in refused: this server issues no tokens."));
						break;
					case "license":
						Reply(context, 403, Error("Licence, registration, activation and unlock requests are refused by this server."));
						break;
					case "ping":
						Reply(context, 200, Ok(DateTime.UtcNow));
						break;
					case "flags":
						string flags = Path.Combine(root, "flags.json");
						var result = new JObject { ["ForceUpdate"] = false, ["KillSwitch"] = false, ["PendingBroadcastMsg"] = false };
						if (File.Exists(flags))
						{
							result.Merge(JObject.Parse(File.ReadAllText(flags)));
						}
						Reply(context, 200, Ok(result));
						break;
					case "software" when parts.Length == 3 && parts[2] == "versions":
						string oem = request.QueryString["oem"] ?? "";
						string versions = Path.Combine(root, "versions.json");
						var list = File.Exists(versions) ? JArray.Parse(File.ReadAllText(versions)) : new JArray();
						Reply(context, 200, Ok(new JArray(list.Where(v => string.Equals((string)v["Oem"], oem, StringComparison.OrdinalIgnoreCase)))));
						break;
					case "software" when parts.Length == 4 && parts[2] == "patches":
						SendFile(context, Path.Combine(root, "patches"), parts[3]);
						break;
					case "packages" when parts.Length == 2:
						string packages = Path.Combine(root, "packages");
						var names = Directory.Exists(packages) ? Directory.GetFiles(packages).Select(Path.GetFileName).OrderBy(n => n).ToArray() : new string[0];
						Reply(context, 200, Ok(new JArray(names)));
						break;
					case "packages" when parts.Length == 3:
						SendFile(context, Path.Combine(root, "packages"), parts[2]);
						break;
					case "messages":
						string messages = Path.Combine(root, "messages");
						var items = Directory.Exists(messages) ? Directory.GetFiles(messages, "*.json").OrderBy(n => n).Select(f => JToken.Parse(File.ReadAllText(f))) : Enumerable.Empty<JToken>();
						Reply(context, 200, Ok(new JArray(items)));
						break;
					case "cutlog" when post:
						Reply(context, 200, Ok(StoreCutlog(ReadBody(request))));
						break;
					case "patterns" when post && parts.Length == 3 && parts[2] == "validate":
						Reply(context, 200, Ok(ValidatePatterns(JArray.Parse(new StreamReader(request.InputStream).ReadToEnd()))));
						break;
					case "sync" when post:
						Reply(context, 200, Ok(StoreSync(ReadBody(request))));
						break;
					case "mail" when post:
						Reply(context, 200, Ok(StoreMail(ReadBody(request))));
						break;
					default:
						Reply(context, 404, Error("No such route: " + request.HttpMethod + " " + path));
						break;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("  refused: " + ex.Message);
				Reply(context, 400, Error(ex.Message));
			}
		}

		// [{Id, FDCode, Title}] -> {Id: {Errors, PublishDate}}: an error for an FD code that a published pattern of another
		// title holds; the PublishDate of the published pattern of the same FD code and title (by default the file's date), else null
		static JObject ValidatePatterns(JArray patterns)
		{
			string file = Path.Combine(root, "patterns.json");
			var published = File.Exists(file) ? JArray.Parse(File.ReadAllText(file)) : new JArray();
			var result = new JObject();
			foreach (var pattern in patterns)
			{
				var taken = published.FirstOrDefault(p => (string)p["FDCode"] == (string)pattern["FDCode"] && (string)p["Title"] != (string)pattern["Title"]);
				var same = published.FirstOrDefault(p => (string)p["FDCode"] == (string)pattern["FDCode"] && (string)p["Title"] == (string)pattern["Title"]);
				result[(string)pattern["Id"]] = new JObject
				{
					["Errors"] = new JArray(taken == null ? new string[0] : new[] { string.Format("The FD code {0} is published for {1}", pattern["FDCode"], taken["Title"]) }),
					["PublishDate"] = same == null ? null : same["PublishDate"] ?? File.GetLastWriteTime(file)
				};
			}
			return result;
		}

		// {Computer, Cuts: [{column: value}], Thumbnails: {fileName: base64}} -> uploads/cutlog/<stamp>.json (+ thumbnails/); answers the number of cuts stored
		static int StoreCutlog(JObject body)
		{
			string folder = Path.Combine(root, "uploads", "cutlog");
			Directory.CreateDirectory(Path.Combine(folder, "thumbnails"));
			var thumbnails = body["Thumbnails"] as JObject;
			if (thumbnails != null)
			{
				foreach (var thumbnail in thumbnails.Properties())
				{
					File.WriteAllBytes(Path.Combine(folder, "thumbnails", Path.GetFileName(thumbnail.Name)), Convert.FromBase64String((string)thumbnail.Value));
				}
				body.Remove("Thumbnails");
			}
			File.WriteAllText(Path.Combine(folder, NewId() + ".json"), body.ToString());
			return ((JArray)body["Cuts"]).Count;
		}

		// {Computer, Full, Packages: [names]} -> syncs/<stamp>.json; the client is up to date, so ForceUpdate is cleared in flags.json
		static bool StoreSync(JObject body)
		{
			Directory.CreateDirectory(Path.Combine(root, "syncs"));
			File.WriteAllText(Path.Combine(root, "syncs", NewId() + ".json"), body.ToString());
			string flags = Path.Combine(root, "flags.json");
			if (File.Exists(flags))
			{
				var current = JObject.Parse(File.ReadAllText(flags));
				current["ForceUpdate"] = false;
				File.WriteAllText(flags, current.ToString());
			}
			return true;
		}

		// {From, FromName, To, Subject, Body, Attachments: [{FileName, Content (base64)}]} -> mail/<id>/mail.json + the attachments; answers the id
		static string StoreMail(JObject body)
		{
			if (string.IsNullOrEmpty((string)body["To"]))
			{
				throw new ArgumentException("The mail has no recipient.");
			}
			string id = NewId();
			string folder = Path.Combine(root, "mail", id);
			Directory.CreateDirectory(folder);
			var attachments = body["Attachments"] as JArray ?? new JArray();
			foreach (var attachment in attachments)
			{
				File.WriteAllBytes(Path.Combine(folder, Path.GetFileName((string)attachment["FileName"])), Convert.FromBase64String((string)attachment["Content"]));
				((JObject)attachment).Remove("Content");
			}
			File.WriteAllText(Path.Combine(folder, "mail.json"), body.ToString());
			return id;
		}

		static string NewId()
		{
			return string.Format("{0:yyyyMMdd-HHmmss}-{1}", DateTime.UtcNow, Interlocked.Increment(ref counter));
		}

		static JObject ReadBody(HttpListenerRequest request)
		{
			using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
			{
				return JObject.Parse(reader.ReadToEnd());
			}
		}

		static JObject Ok(object data)
		{
			return new JObject { ["Data"] = data == null ? JValue.CreateNull() : JToken.FromObject(data), ["Success"] = true, ["Host"] = Environment.MachineName };
		}

		static JObject Error(string message)
		{
			return new JObject { ["Data"] = JValue.CreateNull(), ["Success"] = false, ["Host"] = Environment.MachineName, ["Errors"] = new JArray(message) };
		}

		static void SendFile(HttpListenerContext context, string folder, string name)
		{
			string file = Path.Combine(folder, Path.GetFileName(Uri.UnescapeDataString(name)));
			if (!File.Exists(file))
			{
				Reply(context, 404, Error("No such file: " + Path.GetFileName(file)));
				return;
			}
			byte[] bytes = File.ReadAllBytes(file);
			context.Response.ContentType = "application/octet-stream";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		static void Reply(HttpListenerContext context, int status, JObject body)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
			context.Response.StatusCode = status;
			context.Response.ContentType = "application/json; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}
}
