using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.Reports.Controllers;
using LANDAVEL.Client.Reports.Model;
using Mono.Data.Sqlite;
using UglyToad.PdfPig;
using Xunit;
using ReportKind = LANDAVEL.Client.Reports.Model.Enum.Reports;

namespace LANDAVEL.Tests.Reports
{
    /// <summary>What the report tests share: databases made from the schemas, a report run as the window runs it, the text of a PDF.</summary>
    internal static class ReportRun
    {
        public static readonly string RegDB = Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.REGDB_FILENAME);

        /// <summary>A fresh database file made from a schema of bin/Schema, with the given rows.</summary>
        public static void Make(string file, string schema, string rows)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Deleted first so the schema's statements run on a new file, not on tables left by an
            // earlier test. A missing file is no error.
            File.Delete(file);
            using (var connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                // The rows are appended right after the schema text and run in the same command,
                // so they must be complete SQL statements. An empty string leaves the tables
                // empty.
                new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", schema)) + rows, connection).ExecuteNonQuery();
            }
        }

        /// <summary>The client databases: the cut log with the given cuts and users, an empty client DB, the shop in the registry DB.</summary>
        public static void MakeClientDatabases(string cutLogRows)
        {
            Make(LANDAVELClientFolders.CutlogDBFullFileName, "ClientCutLog.sql", cutLogRows);
            Make(LANDAVELClientFolders.ClientDBFullFileName, "ClientDB.sql", "");
            Make(RegDB, "ClientRegDB.sql",
                "INSERT INTO Customer (CDKey) VALUES ('CD-123');" +
                "INSERT INTO ContactDetails (FirstName, LastName, CompanyName, Email, Phone) VALUES ('Ann', 'Lee', 'Film Shop', 'shop@example.com', '555-0100');" +
                "INSERT INTO Locations ([Type], AddressLine1, City, Zip) VALUES (0, '1 Main St', 'Springfield', '12345')");
            // Choices remembered by earlier tests live under this key. Passing false means no
            // error when the key is absent.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\LANDAVELSoftware\TalneVan\ReportFilters", false);
        }

        public static T Control<T>(Control parent, string name) where T : Control
        {
            // The name must match exactly one control at any depth. None or several throws.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Runs the report as the window does, in the background; the result {report, file, e-mail, last run}; fails on the report's failure.</summary>
        public static object[] Run(ReportKind report, object[] filterData, string fileType = null)
        {
            object[] result = null;
            Exception error = null;
            var done = new ManualResetEvent(false);
            new ReportContoller().RunReportAsync(report, filterData, new ReportSettingsInfo { ReportId = (int)report, FileType = fileType },
                p => { result = (object[])p[1]; done.Set(); }, p => { error = (Exception)p[1]; done.Set(); }, null);
            // A run that hangs fails after 60 s instead of blocking the test run.
            Assert.True(done.WaitOne(60000));
            Assert.True(error == null, error == null ? "" : error.ToString());
            return result;
        }

        public static string PdfText(string file)
        {
            using (var pdf = PdfDocument.Open(file))
            {
                // Pages are joined by newlines and words by single spaces, so assertions look for
                // phrases such as "Cuts: 2".
                return string.Join("\n", pdf.GetPages().Select(p => string.Join(" ", p.GetWords().Select(w => w.Text))));
            }
        }

        /// <summary>The text of the PDF the report wrote (deleted afterwards).</summary>
        public static string RunToText(ReportKind report, object[] filterData)
        {
            string pdf = (string)Run(report, filterData)[1];
            try
            {
                Assert.EndsWith(".pdf", pdf);
                return PdfText(pdf);
            }
            finally
            {
                // Removed even when the assertion on the extension fails.
                File.Delete(pdf);
            }
        }
    }
}
