/*
 * System operations, each with an explicit integer code and a DescriptionAttribute text. Code can
 * read that text by reflection to show a readable label instead of the member name. Codes are
 * grouped by range: -1 unknown, 0–25 generic, 50–53 custom, 100–114 database, 150–217 files,
 * 300–301 deployment, 400–409 import tool, 500–504 reporting, 600–602 admin, 700 admin web, and
 * 1000–1002 payments. Regions only group members in the source; the number alone identifies an
 * operation. Changing a Description text changes the label shown, but not the value that is stored
 * or sent.
 */
using System.ComponentModel;

namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// System operations.
    /// </summary>
    public enum Operations
    {
        #region Unknown

        /// <summary>
        /// Unknown is -1, so default(Operations) is GetStatus (0), not Unknown. Code testing for an
        /// unset operation must compare with Unknown explicitly.
        /// </summary>
        [Description("Unknown operation")]
        Unknown = -1,

        #endregion

        #region Generic purpose

        /// <summary>
        /// Determine the amount of data to be delivered at next time
        /// </summary>
        [Description("Get status")]
        GetStatus = 0,

        /// <summary>
        /// Finalize is only a member name here and has no link to object finalizers.
        /// </summary>
        [Description("Server-side data processing")]
        Finalize = 1,

        [Description("Prepares data to an update by a new data")]
        PrepareUpdates = 2,

        /// <summary>
        /// Simple pointer
        /// </summary>
        [Description("Update the checkin date of specified client")]
        GetQueueStatus = 3,

        [Description("General server-client synchronization")]
        ClientSync = 4,

        /// <summary>
        /// Generic codes jump from 4 to 10, so 5–9 are unassigned.
        /// </summary>
        [Description("Download the package volume")]
        DownloadPackageVolume = 10,

        [Description("Package volume uploading")]
        UploadBlock = 11,

        [Description("Import client data")]
        ImportClientData = 12,

        [Description("Prepare data to an upload")]
        PrepareUpload = 13,

        [Description("Update the checkin date of specified client")]
        UpdateCustomerDetails = 14,

        [Description("Request client credentials")]
        RequestClientCredentials = 15,

        [Description("Change client credentials")]
        ChangeClientCredentials = 16,

        [Description("Request access to Web service")]
        RequestAccess = 17,

        /// <summary>
        /// Code 18 is unassigned; SignalToServer follows RequestAccess (17) with 19.
        /// </summary>
        [Description("Send a singal to Web service for performing of additional operation")]
        SignalToServer = 19,

        [Description("Get activation flags from server")]
        GetFlags = 20,

        [Description("Get a system report from web-service")]
        BuildReport = 21,

        [Description("Assembling patch on server side")]
        AssemblePatch = 22,

        [Description("Download User Packages")]
        GetUserPackages = 23,

        /// <summary>
        /// RequestLicExtraDays (24) sits between GetUserPackages (23) and ClearUserPackages (25).
        /// The package pair is therefore not numbered consecutively.
        /// </summary>
        [Description("Request for an extraordinal 24-hours update period")]
        RequestLicExtraDays = 24,

        [Description("Clear User Packages")]
        ClearUserPackages = 25,

        #endregion

        #region Custom operations

        /// <summary>
        /// Custom operations start at 50, leaving 26–49 free after the generic block.
        /// </summary>
        [Description("Connect and validate activation codes on the server side")]
        TestWebService = 50,

        [Description("Entire data download")]
        EntireDownload = 51,

        [Description("Entire data upload")]
        EntireUpload = 52,

        /// <summary>
        /// For general try-catch
        /// </summary>
        [Description("Setting the current user as a dbo")]
        SetUserToken = 53,

        #region DataBase processing

        /// <summary>
        /// Database operations run 100 through 114 with no gaps.
        /// </summary>
        [Description("Update the database with given one")]
        DBUpdate = 100,

        [Description("Grab a certain group/object of the database.")]
        DBGrabObject = 101,

        [Description("Data processing")]
        ProcessDownloadedData = 102,

        [Description("Data normalization")]
        NormalizeData = 103,

        [Description("Discrete data (sql scripts) reseting the database on the server side.")]
        DBReset = 104,

        [Description("Discrete data (sql scripts) reseting the database on the server side.")]
        DBBackup = 105,

        [Description("Discrete data (sql scripts) reseting the database on the server side.")]
        DBRestore = 106,

        [Description("Replacing the data in a current database with given packed data.")]
        DBCollectStatistics = 107,

        [Description("Import MDB database from external MDB file")]
        DBImportFromExternalMDB = 108,

        [Description("Test SQL connection")]
        SQLTestConnection = 109,

        [Description("Testing SQL connection")]
        DBExecuteQuery = 110,

        [Description("Testing SQL connection")]
        DBSync = 111,

        [Description("Testing SQL connection")]
        DBExport = 112,

        [Description("Testing SQL connection")]
        DBImport = 113,

        [Description("Testing SQL connection")]
        DBUndoUpdate = 114,

        #endregion

        #region File Operations

        /// <summary>
        /// PackageExtract is listed first but holds 155, above the 150–152 codes that follow it.
        /// Source order here does not match numeric order, so sorting by value moves it last in
        /// this block.
        /// </summary>
        [Description("Unpacking a package.")]
        PackageExtract = 155,

        [Description("Creates the PDF price-catalog.")]
        PDFPriceCatalogCreate = 150,

        [Description("Cutting Log Report PDF export.")]
        PDFCutLogReportCraete = 151,

        [Description("Creates the PDF price-catalog using OpenDB.")]
        OpenDBCalcPrices = 152,

        /// <summary>
        /// File system codes restart at 200, separate from the 150s block.
        /// </summary>
        [Description("Scaning a folder for folders")]
        ScanFolder = 200,

        [Description("Write file")]
        WriteFile = 201,

        [Description("Read file")]
        ReadFile = 202,

        [Description("C-Cut or ApplyCut file processing")]
        TABFileProcessing = 203,

        /// <summary>
        /// Compression and conversion codes begin at 210, leaving 204–209 unassigned.
        /// </summary>
        [Description("Compress a folder/file.")]
        Compress = 210,

        [Description("Extract a compressed file to a specified folder.")]
        Extract = 211,

        [Description("Prepare folders for another processing.")]
        PrepareFolders = 212,

        [Description("Preapring files to be applyied as patch.")]
        PatchProcessing = 213,

        [Description("Converting binary files to the specified format (BNR->TXT|XML, BNW->TXT|XML)")]
        FileConvert = 214,

        [Description("File renaming processing.")]
        RenameFile = 215,

        [Description("IPFL files compiling. Generating RER's from set of XMLs.")]
        CSVCompile = 216,

        [Description("Compressed IPFL and all of our DUC new formats processing.")]
        CSVProcess = 217,

        #endregion

        #region Deployment

        /// <summary>
        /// Deployment operations use 300 and 301.
        /// </summary>
        [Description("General configuration deploy")]
        DeployConfiguration = 300,

        [Description("Synchronization system time with given DateTime")]
        DeploySystemTime = 301,

        #endregion

        #region External Applications

        #region LANDAVELImportTool

        /// <summary>
        /// Import tool operations take 400–409, one code per member in order.
        /// </summary>
        [Description("IMPORT TOOL: Import tab-delimited file in the CUTLOG database")]
        ImportToolFileProcessing = 400,

        [Description("IMPORT TOOL: Pattern processingt. Parsing and manipulation on the pattern folders")]
        ImportToolPatternProcessing = 401,

        [Description("IMPORT TOOL: Moving a folder up for one level")]
        ImportToolMoveToNewState = 402,

        [Description("IMPORT TOOL: Starting a FileSystemWatcher object")]
        ImportToolWatcherStart = 403,

        [Description("IMPORT TOOL: Invoced when a file changed in the working folder")]
        ImportToolWatcherOnCreate = 404,

        [Description("IMPORT TOOL: Genaration of kits by an external data")]
        ImportToolGenKits = 405,

        [Description("IMPORT TOOL: Export data, compilation and kits list creation")]
        ImportToolExport = 406,

        [Description("IMPORT TOOL: Compiles a patterns in ipfl format.")]
        ImportToolCompileIPFL = 407,

        [Description("IMPORT TOOL: Clears the cutting log of a processed patterns.")]
        ImportToolClearCutLog = 408,

        [Description("IMPORT TOOL: Event-handler for files changings.")]
        ImportToolFilesWatcherFired = 409,

        #endregion

        #region LANDAVELReporting

        /// <summary>
        /// Reporting operations take 500–504.
        /// </summary>
        [Description("Building a report.")]
        ReportBuild = 500,

        [Description("Getting the report Data source")]
        ReportPrepareData = 501,

        [Description("Checking the report source")]
        ReportCheckValues = 502,

        [Description("Building a report By custom schedule")]
        ReportBuildBySchedule = 503,

        [Description("Building the cut log labor report.")]
        CutLogLaborReport = 504,

        #endregion

        #region LANDAVELAdmin

		/// <summary>
		/// Admin operations take 600–602; the admin web block below starts at 700.
		/// </summary>
		[Description("Starting an AdminFilesProcessing job.")]
		AdminFileProcessing = 600,

		[Description("Starting an Patterns operation processing job.")]
		AdminPatternsProcessing = 601,

		[Description("Starting an Patterns operation processing job.")]
		AdminPatternsValidating = 602,

		#endregion

		#endregion

		#region LANDAVELAdminWeb

		/// <summary>
		/// SchedulePanicUpdate is the only member of the 700 block.
		/// </summary>
		[Description("Panic server update sent")]
		SchedulePanicUpdate = 700,

        #endregion

        #region LANDAVELAccounting

		#endregion

        #region Payment processing operations
        /// <summary>
        /// Payment codes 1000–1002 follow an accounting region that declares no members, so nothing
        /// is assigned between 701 and 999.
        /// </summary>
        [Description("Processing Stripe request")]
        StripeRequest = 1000,

        [Description("Processing QB request")]
        QBRequest = 1001,

        [Description("Processing simplified payment API request")]
        PaymentAPIRequest = 1002
        #endregion

        #endregion
    }
}
