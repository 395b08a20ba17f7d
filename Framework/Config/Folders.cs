/*
 * Resolves every client path from two anchors: the program folder, which is the AppDomain base
 * directory, and a root folder read once from rootpath in oem.txt when the class is first used.
 * Data-folder properties go through Folder, which creates the folder on each read, so callers
 * always get a directory that exists. File paths, RDLCPath, and the FD and TechSupport paths are
 * only combined and never created. Each FD helper derives from ObtainAllFDExec, so FD Pro is
 * chosen whenever both editions are present.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace LANDAVEL.Client.Config
{
    /// <summary>
    /// Folders and files of the client. Every data folder lies under ROOT_FOLDER, which rootpath in oem.txt
    /// (beside the programs) names; the shipped files (programs, report views) lie in INSTALL_FOLDER.
    /// </summary>
    public static class LANDAVELClientFolders
    {
        public const string REGDB_FILENAME = "ClientRegDB.mdb";
        public const string CLIENTDB_FILENAME = "ClientDB.mdb";
        public const string CUTLOGDB_FILENAME = "ClientCutLog.mdb";
        public const string CLIENTDATA_LICFILENAME = "client.lic";
        public const string CLIENTDATA_RUNTIMECFG_FILENAME = "runtime.xml";
        public const string PATCH_CFG_START_FILENAME = "start.xml";
        public const string THIRDRDPARTY_REPORTTOOL_EXE_FILENAME = "LANDAVEL.Client.Reports.exe";
        private const string CONSOLE_EXE_FILENAME = "Landavel.Client.Console.exe";

        public static string INSTALL_FOLDER
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// Path.Combine returns the second part alone when it is rooted, so an absolute rootpath
        /// replaces the program folder, while the default "root" gives &lt;install&gt;\root.
        /// GetFullPath folds ".." parts: rootpath "..\data" beside C:\App\ gives C:\data. The value
        /// is fixed at static initialization, so a failure here surfaces as a
        /// TypeInitializationException on first use of the class.
        /// </summary>
        private static readonly string rootFolder = Path.GetFullPath(Path.Combine(INSTALL_FOLDER, new OemInfo(Path.Combine(INSTALL_FOLDER, "oem.txt")).RootPath));

        public static string ROOT_FOLDER
        {
            get { return rootFolder; }
        }

        /// <summary>A folder under ROOT_FOLDER, created when missing.</summary>
        internal static string Folder(params string[] parts)
        {
            // ROOT_FOLDER goes in front of the parts before joining: Folder("ClientV2", "Import",
            // "Thumbnails") gives <root>\ClientV2\Import\Thumbnails.
            string folder = Path.Combine(new[] { ROOT_FOLDER }.Concat(parts).ToArray());
            // Every missing level is created, and an existing folder is left as it is; reading any
            // property built on Folder therefore touches the disk each time.
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string ClientDataPath { get { return Folder("ClientV2"); } }
        public static string WtatchUpFullPath { get { return Folder("WatchUp"); } }
        public static string TempPath { get { return Folder("Temp"); } }
        public static string ReportsPath { get { return Folder("Reports"); } }
        public static string UpdateServiceWorkFolder { get { return Folder("UpdateService"); } }
        public static string ImportThumbnailsPath { get { return Folder("ClientV2", "Import", "Thumbnails"); } }
        /// <summary>
        /// Shipped report views lie beside the programs, not under ROOT_FOLDER, and this folder is
        /// not created.
        /// </summary>
        public static string RDLCPath { get { return Path.Combine(INSTALL_FOLDER, "RDLC"); } }
        /// <summary>
        /// Reading this creates ClientV2 through ClientDataPath, but never the database file
        /// itself.
        /// </summary>
        public static string ClientDBFullFileName { get { return Path.Combine(ClientDataPath, CLIENTDB_FILENAME); } }
        public static string CutlogDBFullFileName { get { return Path.Combine(ClientDataPath, CUTLOGDB_FILENAME); } }
        public static string ScanFoldersFile { get { return Path.Combine(ClientDataPath, "ScanFolders.xml"); } }
        public static string CompanyLogoPath { get { return Path.Combine(ClientDataPath, "CompanyLogo.jpg"); } }

        /// <summary>Version parts of the installed client program, null when it is not installed.</summary>
        public static int[] ObtainClientVersion()
        {
            string exe = Path.Combine(INSTALL_FOLDER, CONSOLE_EXE_FILENAME);
            if (!File.Exists(exe))
            {
                return null;
            }
            // A missing file was already excluded above, so GetVersionInfo gets an existing file.
            var info = FileVersionInfo.GetVersionInfo(exe);
            return new[] { info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart };
        }
    }

    public static class LANDAVELAccountingFolders
    {
        public static string ExeFullPath { get { return Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, "Accounting.exe"); } }
        /// <summary>
        /// The Accounting data folder under ROOT_FOLDER is created on read, while the program
        /// itself is looked up in the install folder.
        /// </summary>
        public static string DBFullPath { get { return Path.Combine(LANDAVELClientFolders.Folder("Accounting"), "Accounting.mdb"); } }
        public static string REPORTS_TEMPLATE_FOLDER { get { return LANDAVELClientFolders.Folder("Accounting", "ReportTemplates"); } }
        public static string WtatchUpFullPath { get { return LANDAVELClientFolders.Folder("Accounting", "WatchUp"); } }
    }

    public static class LANDAVELTechSupportFolders
    {
        public static string GetTechSupportActualExePath()
        {
            // The path is only built; nothing checks that the file exists.
            return Path.Combine(LANDAVELClientFolders.ROOT_FOLDER, "TechSupport", "TechSupport.exe");
        }
    }

    /// <summary>
    /// FilmDesign (FD), the cutting program, in its two editions, each in its own folder under ROOT_FOLDER
    /// with its cut log (LANDAVELLog40.mdb and Thumbnails) in CutLog there.
    /// </summary>
    public static class FDFolders
    {
        public const string CUTLOGFILENAME = "LANDAVELLog40.mdb";
        public const string FDProExeFilename = "FDPro.exe";
        public const string FDMaxExeFilename = "FDMax.exe";

        public static string FDProPath { get { return Path.Combine(LANDAVELClientFolders.ROOT_FOLDER, "FDPro"); } }
        public static string FDMaxPath { get { return Path.Combine(LANDAVELClientFolders.ROOT_FOLDER, "FDMax"); } }
        /// <summary>
        /// Each of these is a fixed path per edition; ObtainFDCutLogPath instead picks the
        /// installed edition.
        /// </summary>
        public static string FDProCutLogPath { get { return Path.Combine(FDProPath, "CutLog"); } }
        public static string FDMaxCutLogPath { get { return Path.Combine(FDMaxPath, "CutLog"); } }

        /// <summary>The FD executables present, FD Pro first.</summary>
        public static List<FileInfo> ObtainAllFDExec()
        {
            // Array order sets the priority, and File.Exists drops absent editions, so the list is
            // empty when neither is installed.
            return new[] { Path.Combine(FDProPath, FDProExeFilename), Path.Combine(FDMaxPath, FDMaxExeFilename) }
                .Where(File.Exists).Select(f => new FileInfo(f)).ToList();
        }

        /// <summary>"FDPro" or "FDMax" for the installed edition (FD Pro first), null when FD is not installed.</summary>
        public static string ObtainFDEditionName()
        {
            var exe = ObtainAllFDExec().FirstOrDefault();
            // From FDPro.exe this gives "FDPro".
            return exe == null ? null : Path.GetFileNameWithoutExtension(exe.Name);
        }

        public static string ObtainFDPath()
        {
            // Every Obtain method probes the disk again through ObtainAllFDExec, so results follow
            // installs made while the program runs.
            var exe = ObtainAllFDExec().FirstOrDefault();
            return exe == null ? null : exe.DirectoryName;
        }

        public static string ObtainFDExeName()
        {
            var exe = ObtainAllFDExec().FirstOrDefault();
            return exe == null ? null : exe.Name;
        }

        public static string ObtainFDCutLogPath()
        {
            string path = ObtainFDPath();
            return path == null ? null : Path.Combine(path, "CutLog");
        }

        public static string ObtainFDLicFolderPath()
        {
            string path = ObtainFDPath();
            // Null propagates: with no FD installed there is no Lic folder path either.
            return path == null ? null : Path.Combine(path, "Lic");
        }
    }
}
