/*
 * Runs the update service and the log service against a web server started in another process.
 * WebServerFixture picks a free loopback port, starts the server executable with mono on that port
 * and a temporary folder, and sets the client configuration's ServerURL to it. xUnit shares one
 * fixture across the class's tests. The tests drive the workers directly, through reflection or
 * public methods. They then check the files the server folder receives or serves, and use a
 * lastCheckFile timestamp or an earlier upload to test how often each service contacts the server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;
using TalneVan;
using TalneVan.Helpers;
using Xunit;

namespace LANDAVEL.Tests.WebServer
{
    /// <summary>The web server stand-in, started on a free loopback port with a folder of its own.</summary>
    public sealed class WebServerFixture : IDisposable
    {
        /// <summary>
        /// The server serves patches and versions.json from this folder and writes uploads into it.
        /// Dispose deletes the whole folder.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "landavel-webserver-" + Guid.NewGuid().ToString("N"));
        public readonly string Url;
        private readonly Process server;

        public WebServerFixture()
        {
            // Port 0 makes the system pick a free port. The listener is stopped right away so the
            // server process can bind that port itself.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Directory.CreateDirectory(Path.Combine(Folder, "patches"));
            Url = string.Format("http://127.0.0.1:{0}/", port);
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "LANDAVEL.WebServerStub.exe"));
            // mono runs the server executable, which sits one folder above the test binaries, with
            // the port and the folder as arguments.
            server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", exe, port, Folder)) { UseShellExecute = false, RedirectStandardOutput = true });
            // Standard output is redirected and read asynchronously, with the lines discarded, so
            // the server never blocks on a full output pipe.
            server.OutputDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            // The address is set before polling. The loop waits at most about 10 seconds (100 ×
            // 100 ms) and does not fail if the server never answers.
            UseServer();
            for (int i = 0; i < 100 && !NetworkHelper.ServerIsOnlineCheck(); i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>The services read the configuration again when they start; the server address is set after.</summary>
        public void UseServer()
        {
            // Tests call this again right after starting a worker, because the worker reads the
            // configuration again when it starts.
            Singleton<ClientConfiguration>.Instance.ServerURL = Url;
        }

        public void Dispose()
        {
            // The server process is killed before its folder is deleted.
            server.Kill();
            server.Dispose();
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// IClassFixture makes xUnit build one WebServerFixture for all tests in this class and pass it
    /// to every instance.
    /// </summary>
    public class WebServerTests : IClassFixture<WebServerFixture>
    {
        private readonly WebServerFixture server;

        public WebServerTests(WebServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Waits longer than the service tests do: up to 300 tries 100 ms apart, about 30 seconds,
        /// then one final assert.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(condition());
        }

        [Fact]
        public void UpdateService_checks_every_12_hours_and_downloads_only_a_newer_version()
        {
            // The upgrade folder is emptied so the download check sees only this run's patch.
            foreach (var patch in Directory.GetFiles(LANDAVELGlobal.SoftwareUpgradeCurrent))
            {
                File.Delete(patch);
            }
            // lastCheckFile holds the time of the last check as a file time. Writing a time 13
            // hours ago makes the next timer tick treat a check as due.
            string lastCheckFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lastCheckUpgrade.txt");
            var workerType = typeof(UpdateService.Log).Assembly.GetType("UpdateService.Worker");
            object worker = Activator.CreateInstance(workerType, new UpdateService.Log(null));
            workerType.GetMethod("Start").Invoke(worker, null);
            server.UseServer();
            // The private updater field is read to follow its Busy flag and its ClientVersion.
            var updater = (SoftwareUpdater)workerType.GetField("softwareUpdater", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(worker);
            // The timer handler is called directly, with a null sender and null arguments, instead
            // of waiting for the timer.
            var elapsed = workerType.GetMethod("SystemTimer_Elapsed", BindingFlags.NonPublic | BindingFlags.Instance);
            var version = new Version(updater.ClientVersion);
            string newer = new Version(version.Major, version.Minor + 1, 0, 0).ToString();
            File.WriteAllBytes(Path.Combine(server.Folder, "patches", "setup.exe"), new byte[] { 77, 90, 1, 2, 3 });
            try
            {
                // the server offers the version already installed: nothing to download
                File.WriteAllText(Path.Combine(server.Folder, "versions.json"), new JArray(new JObject { ["Oem"] = "landavel", ["Version"] = updater.ClientVersion, ["File"] = "setup.exe" }).ToString());
                File.WriteAllText(lastCheckFile, DateTime.Now.AddHours(-13).ToFileTime().ToString());
                elapsed.Invoke(worker, new object[] { null, null });
                WaitFor(() => !updater.Busy);
                Assert.Empty(Directory.GetFiles(LANDAVELGlobal.SoftwareUpgradeCurrent));

                // less than 12 hours since that check: the server is not asked although it has a newer version now
                File.WriteAllText(Path.Combine(server.Folder, "versions.json"), new JArray(new JObject { ["Oem"] = "landavel", ["Version"] = newer, ["File"] = "setup.exe" }).ToString());
                // Saved so the next check can show the file was not rewritten, meaning no check
                // took place.
                string checkedAt = File.ReadAllText(lastCheckFile);
                elapsed.Invoke(worker, new object[] { null, null });
                Assert.Equal(checkedAt, File.ReadAllText(lastCheckFile));
                Assert.False(updater.Busy);

                // 12 hours later the newer version's patch is downloaded, named as ActionBlockController reads it
                File.WriteAllText(lastCheckFile, DateTime.Now.AddHours(-13).ToFileTime().ToString());
                elapsed.Invoke(worker, new object[] { null, null });
                WaitFor(() => !updater.Busy);
                string patchFile = Directory.GetFiles(LANDAVELGlobal.SoftwareUpgradeCurrent, "*.exe").Single();
                Assert.Equal(string.Format("main-control-panel-{0}-{1}.exe", updater.ClientVersion.Replace('.', '_'), newer.Replace('.', '_')), Path.GetFileName(patchFile));
                Assert.Equal(new byte[] { 77, 90, 1, 2, 3 }, File.ReadAllBytes(patchFile));
                // Splitting on '-' gives main, control, panel, installed, newer, so parts[3] is
                // the installed version and parts[4] the new one.
                var parts = Path.GetFileNameWithoutExtension(patchFile).Split('-');
                Assert.True(SoftwareUpdater.UpdateRequired("LANDAVEL", parts[4].Replace("_", "."), parts[3].Replace("_", ".")) >= 0);
            }
            finally
            {
                workerType.GetMethod("Stop").Invoke(worker, null);
                File.Delete(lastCheckFile);
                File.Delete(Path.Combine(server.Folder, "versions.json"));
            }
        }

        [Fact]
        public void LogService_uploads_the_new_cuts_of_the_client_cut_log_at_most_every_120_minutes()
        {
            string cutlog = LANDAVELClientFolders.CutlogDBFullFileName;
            // The ".uploaded" file beside the cut log is deleted too, so nothing left by an
            // earlier run affects this upload.
            File.Delete(cutlog);
            File.Delete(cutlog + ".uploaded");
            using (var connection = new SqliteConnection("Data Source=" + cutlog))
            {
                connection.Open();
                new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", "ClientCutLog.sql")), connection).ExecuteNonQuery();
                new SqliteCommand("INSERT INTO Cuts (FDCode, [Timestamp], Title, Width, Length, ThumbnailFile, Username) VALUES ('F1', '2026-01-02 10:00:00', 'Cut one', 10, 20, 'c1.jpg', 'joe'), ('F2', '2026-01-02 11:00:00', 'Cut two', 11, 21, 'c2.jpg', 'ann')", connection).ExecuteNonQuery();
            }
            string fdCutlog = Path.Combine(server.Folder, "fdcutlog");
            Directory.CreateDirectory(Path.Combine(fdCutlog, "Thumbnails"));
            // Only c1.jpg exists in FD's thumbnail folder; c2.jpg has no file.
            File.WriteAllBytes(Path.Combine(fdCutlog, "Thumbnails", "c1.jpg"), new byte[] { 0xFF, 0xD8, 7 });
            Directory.CreateDirectory(LANDAVEL.LogService.Config.WorkingDir);
            File.WriteAllText(LANDAVEL.LogService.Config.ConfigPath, string.Format("<logservice><configuration><cutlogpath>{0}</cutlogpath></configuration></logservice>", fdCutlog));
            string uploads = Path.Combine(server.Folder, "uploads", "cutlog");

            var worker = new LANDAVEL.LogService.Worker(new LANDAVEL.LogService.Log(null));
            worker.Start();
            server.UseServer();
            try
            {
                worker.PerformUpload();
                WaitFor(() => !worker.CutsUploadIsInProgress);
                // Exactly one JSON upload must exist, listing both cuts in insert order, and c1's
                // thumbnail must be copied byte for byte.
                var upload = JObject.Parse(File.ReadAllText(Directory.GetFiles(uploads, "*.json").Single()));
                Assert.Equal(new[] { "Cut one", "Cut two" }, upload["Cuts"].Select(c => (string)c["Title"]));
                Assert.Equal(new byte[] { 0xFF, 0xD8, 7 }, File.ReadAllBytes(Path.Combine(uploads, "thumbnails", "c1.jpg")));

                // just uploaded: the next request waits for 120 minutes
                worker.PerformUpload();
                Assert.False(worker.CutsUploadIsInProgress);
                Assert.Single(Directory.GetFiles(uploads, "*.json"));
            }
            finally
            {
                worker.Stop();
                File.Delete(LANDAVEL.LogService.Config.ConfigPath);
            }
        }
    }
}
