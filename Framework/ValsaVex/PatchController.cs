using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Xml;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using TalneVan;

namespace ValsaVex.Core
{
    /// <summary>
    /// The steps of an update mode and the work of each, on the folders of LANDAVELClientFolders and FDFolders.
    /// onInfo (may be null) hears of each step: [0] its index, [1] its title, [2] OperationStates as int, [3] its result.
    /// </summary>
    public class PatchController
    {
        public const string UPDATE_TOOL_FILENAME = "ValsaVex.exe";
        public const string DEPLOY_FLAG_FILENAME = "deploy.act";

        private readonly LANDAVELDelegates.ActionFired onInfo;

        /// <summary>isElevated: no step here needs more rights than the user's own folders.</summary>
        public PatchController(UpdateModes mode, LANDAVELDelegates.ActionFired onInfo, bool isElevated)
        {
            this.onInfo = onInfo;
            this.Steps = new List<KeyValuePair<string, Func<string>>>();
            string dataPath = LANDAVELClientFolders.ClientDataPath;
            switch (mode)
            {
                case UpdateModes.offline:
                    AddStep("Client registry database", () => CreateDatabase(Path.Combine(dataPath, LANDAVELClientFolders.REGDB_FILENAME), "ClientRegDB.sql"));
                    AddStep("Client database", () => CreateDatabase(Path.Combine(dataPath, LANDAVELClientFolders.CLIENTDB_FILENAME), "ClientDB.sql"));
                    AddStep("Client cut log database", () => CreateDatabase(Path.Combine(dataPath, LANDAVELClientFolders.CUTLOGDB_FILENAME), "ClientCutLog.sql"));
                    AddStep("FilmDesign cut log and its settings", DeployCutLog);
                    AddStep("Deployment flag", () => Remove(Path.Combine(LANDAVELClientFolders.WtatchUpFullPath, DEPLOY_FLAG_FILENAME)));
                    break;
                case UpdateModes.UpdateClient:
                    AddStep("FilmDesign cut log and its settings", DeployCutLog);
                    AddStep("FilmDesign licence", DeployLicence);
                    break;
                case UpdateModes.Uninstall:
                    AddStep("Client registry database", () => Remove(Path.Combine(dataPath, LANDAVELClientFolders.REGDB_FILENAME)));
                    AddStep("Client database", () => Remove(Path.Combine(dataPath, LANDAVELClientFolders.CLIENTDB_FILENAME)));
                    AddStep("Client cut log database", () => Remove(Path.Combine(dataPath, LANDAVELClientFolders.CUTLOGDB_FILENAME)));
                    AddStep("Cut log settings", () => Remove(LogServiceConfigPath));
                    AddStep("FilmDesign licence", () => FDFolders.ObtainFDLicFolderPath() == null ? "FilmDesign is not installed" : Remove(Path.Combine(FDFolders.ObtainFDLicFolderPath(), LANDAVELClientFolders.CLIENTDATA_LICFILENAME)));
                    break;
            }
        }

        /// <summary>The steps in the order they run: title, and the work, which returns its result.</summary>
        public List<KeyValuePair<string, Func<string>>> Steps { get; private set; }

        /// <summary>The LogService's settings (LANDAVEL.LogService.Config.ConfigPath).</summary>
        public static string LogServiceConfigPath
        {
            get { return Path.Combine(LANDAVELClientFolders.ROOT_FOLDER, "LogService", "fvdlogcfg.xml"); }
        }

        /// <summary>Runs the steps in order, up to the first that fails (written to the log). True when all are done.</summary>
        public bool Run()
        {
            for (int index = 0; index < this.Steps.Count; index++)
            {
                string title = this.Steps[index].Key;
                Report(index, title, OperationStates.InProgress, "Running...");
                try
                {
                    Report(index, title, OperationStates.Completed, this.Steps[index].Value());
                }
                catch (Exception ex)
                {
                    ExcHandler.ProcessException(ex, "ValsaVex");
                    Report(index, title, OperationStates.Error, "Failed: " + ex.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the update tool (ValsaVex.exe with its config and the libraries beside it) from sourceDir to targetDir,
        /// with an oem.txt whose rootpath names this installation's root, so that the copy works on the same folders.
        /// </summary>
        public void CopyUpdateTool(string sourceDir, string targetDir)
        {
            Directory.CreateDirectory(targetDir);
            foreach (string file in Directory.GetFiles(sourceDir, UPDATE_TOOL_FILENAME + "*").Concat(Directory.GetFiles(sourceDir, "*.dll")))
            {
                File.Copy(file, Path.Combine(targetDir, Path.GetFileName(file)), true);
            }
            string oemFile = Path.Combine(sourceDir, "oem.txt");
            var oem = File.Exists(oemFile) ? File.ReadAllLines(oemFile).Where(line => !line.Trim().StartsWith("rootpath", StringComparison.OrdinalIgnoreCase)).ToList() : new List<string>();
            oem.Add("rootpath=" + LANDAVELClientFolders.ROOT_FOLDER);
            File.WriteAllLines(Path.Combine(targetDir, "oem.txt"), oem);
        }

        private void AddStep(string title, Func<string> work)
        {
            this.Steps.Add(new KeyValuePair<string, Func<string>>(title, work));
        }

        private void Report(int index, string title, OperationStates state, string result)
        {
            if (this.onInfo != null)
            {
                this.onInfo(new object[] { index, title, (int)state, result });
            }
        }

        /// <summary>Creates the database file from its schema shipped in Schema beside the programs; an existing one is kept.</summary>
        private static string CreateDatabase(string file, string schemaFileName)
        {
            if (File.Exists(file))
            {
                return "Present";
            }
            string script = File.ReadAllText(Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, "Schema", schemaFileName));
            // An empty file is an empty database to the OleDb replacement (it opens no missing file, as Jet).
            File.Create(file).Dispose();
            try
            {
                using (var connection = new OleDbConnection(TalneVan.OLEController.MakeConnectionString(file)))
                {
                    connection.Open();
                    string sql = string.Join("\n", script.Split('\n').Where(line => !line.TrimStart().StartsWith("--")));
                    foreach (string statement in sql.Split(';').Where(s => s.Trim().Length > 0))
                    {
                        using (var command = new OleDbCommand(statement, connection))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch
            {
                File.Delete(file);
                throw;
            }
            return "Created";
        }

        /// <summary>FD's cut log (LANDAVELLog40.mdb and Thumbnails, when missing) and the LogService's settings pointing at it.</summary>
        private static string DeployCutLog()
        {
            string cutLogPath = FDFolders.ObtainFDCutLogPath();
            if (cutLogPath == null)
            {
                return "FilmDesign is not installed";
            }
            Directory.CreateDirectory(Path.Combine(cutLogPath, "Thumbnails"));
            CreateDatabase(Path.Combine(cutLogPath, FDFolders.CUTLOGFILENAME), "LANDAVELLog40.sql");

            var settings = new XmlDocument();
            if (File.Exists(LogServiceConfigPath))
            {
                settings.Load(LogServiceConfigPath);
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogServiceConfigPath));
                settings.LoadXml("<logservice><configuration><cutlogpath/><watchinterval>5</watchinterval></configuration></logservice>");
            }
            settings.SelectSingleNode("/logservice/configuration/cutlogpath").InnerText = cutLogPath;
            settings.Save(LogServiceConfigPath);
            return cutLogPath;
        }

        /// <summary>The client's licence file, when it has one, into FD's licence folder.</summary>
        private static string DeployLicence()
        {
            string licence = Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.CLIENTDATA_LICFILENAME);
            string licFolder = FDFolders.ObtainFDLicFolderPath();
            if (licFolder == null)
            {
                return "FilmDesign is not installed";
            }
            if (!File.Exists(licence))
            {
                return "No licence file";
            }
            Directory.CreateDirectory(licFolder);
            File.Copy(licence, Path.Combine(licFolder, LANDAVELClientFolders.CLIENTDATA_LICFILENAME), true);
            return "Copied";
        }

        private static string Remove(string file)
        {
            if (!File.Exists(file))
            {
                return "Not present";
            }
            File.Delete(file);
            return "Removed";
        }
    }
}
