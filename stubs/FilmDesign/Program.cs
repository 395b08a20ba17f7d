// Stand-in for FilmDesign (FD), the vendor's cutting/CAD program that the client launches and whose cut log
// the LogService reads. FD cannot be had here. When run, this program records one cut the way FD does: a row in
// Cuts of CutLog/LANDAVELLog40.mdb beside the program (created from the shipped schema when missing), its user
// in Users there, and then a thumbnail .jpg in CutLog/Thumbnails. It plots nothing.
//
//   mono FDPro.exe [pattern file] [title=..] [width=..] [length=..] [user=..] [material=..] [vin=..] [fdcode=..]
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Mono.Data.Sqlite;

// The name and version the client reads from FD's program file (its FD button).
[assembly: System.Reflection.AssemblyProduct("FilmDesign Pro")]
[assembly: System.Reflection.AssemblyFileVersion("4.0.0.0")]

namespace FilmDesign
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var cut = new Dictionary<string, string>
            {
                { "title", "Ford_Focus_SE_2014_[S]_(A1)" }, { "width", "24" }, { "length", "60" },
                { "user", Environment.UserName }, { "material", "" }, { "vin", "fs" }, { "fdcode", "A1" }
            };
            foreach (var arg in args)
            {
                int eq = arg.IndexOf('=');
                if (eq > 0)
                    cut[arg.Substring(0, eq).ToLowerInvariant()] = arg.Substring(eq + 1);
                else
                    cut["title"] = Path.GetFileNameWithoutExtension(arg);
            }

            string cutLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CutLog");
            string thumbnails = Directory.CreateDirectory(Path.Combine(cutLog, "Thumbnails")).FullName;
            string db = Path.Combine(cutLog, "LANDAVELLog40.mdb");
            string thumbnail = string.Format("{0:yyyyMMddHHmmssfff}.jpg", DateTime.Now);

            using (var connection = new SqliteConnection("Data Source=" + db))
            {
                bool created = !File.Exists(db);
                connection.Open();
                if (created)
                {
                    using (var schema = typeof(Program).Assembly.GetManifestResourceStream("LANDAVELLog40.sql"))
                    using (var command = new SqliteCommand(new StreamReader(schema).ReadToEnd(), connection))
                        command.ExecuteNonQuery();
                }
                using (var command = new SqliteCommand(
                    "INSERT INTO Cuts (OrderID, OrderType, VIN, FDCode, [Timestamp], Title, Width, Length, Price, Comments, ThumbnailFile, Username, Materials) " +
                    "VALUES (0, 0, @vin, @fdcode, @time, @title, @width, @length, 0, '', @thumbnail, @user, @material)", connection))
                {
                    command.Parameters.AddWithValue("@vin", cut["vin"]);
                    command.Parameters.AddWithValue("@fdcode", cut["fdcode"]);
                    command.Parameters.AddWithValue("@time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    command.Parameters.AddWithValue("@title", cut["title"]);
                    command.Parameters.AddWithValue("@width", double.Parse(cut["width"], System.Globalization.CultureInfo.InvariantCulture));
                    command.Parameters.AddWithValue("@length", double.Parse(cut["length"], System.Globalization.CultureInfo.InvariantCulture));
                    command.Parameters.AddWithValue("@thumbnail", thumbnail);
                    command.Parameters.AddWithValue("@user", cut["user"]);
                    command.Parameters.AddWithValue("@material", cut["material"]);
                    command.ExecuteNonQuery();
                }
                // FD keeps the user who cuts in its Users table (his name is the user name here)
                using (var command = new SqliteCommand("INSERT OR IGNORE INTO Users (Username, FullName) VALUES (@user, @user)", connection))
                {
                    command.Parameters.AddWithValue("@user", cut["user"]);
                    command.ExecuteNonQuery();
                }
            }

            using (var image = new Bitmap(160, 120))
            using (var graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.White);
                graphics.DrawRectangle(Pens.Black, 10, 10, 139, 99);
                graphics.DrawString(cut["title"], SystemFonts.DefaultFont, Brushes.Black, new RectangleF(14, 14, 132, 92));
                image.Save(Path.Combine(thumbnails, thumbnail), ImageFormat.Jpeg);
            }
            Console.WriteLine("Cut recorded: {0} ({1} x {2}) in {3}", cut["title"], cut["width"], cut["length"], db);
            return 0;
        }
    }
}
