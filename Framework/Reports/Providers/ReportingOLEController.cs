/*
 * Builds three cut-log reports from an OLE DB cut-log database. Each worker method takes an
 * OperationalState whose InParameters is an object array of positional inputs, sets the state to
 * Running and raises OperationStarted. It then queries grouped rows from the Cuts table into the
 * Cuts table of a DataSetReporting. The employee and client reports check report permissions
 * first, render an RDLC to a PDF file and store the file path in OutParameters. The cuts summary
 * instead returns the RDLC name, data sources and parameters to the caller. Success raises
 * OperationProgress at 100 and then OperationCompleted; any exception sets Failed with its message
 * and raises OperationFailed.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using TalneVan;
using LANDAVEL.Client.Reports.Views;
using Microsoft.Reporting.WinForms;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Interfaces;
using LANDAVEL.Client.Config;
using ReportsPermissions = LANDAVEL.Client.EntityModel.ReportPermissions;
using LANDAVEL.Client.Reports.Model;

namespace LANDAVEL.Client.Reports.Providers
{
    public partial class ReportingOLEController : OLEController
    {
        #region Fields & Properties
        /// <summary>
        /// Set only by the employee report; the other builders leave it unchanged.
        /// </summary>
        private Model.Enum.Reports reportType;

        /// <summary>
        /// Lifecycle events: OperationStarted fires once at the start, then exactly one of
        /// OperationCompleted or OperationFailed fires, each carrying the same OperationalState
        /// instance.
        /// </summary>
        public event EventHandler<OperationsEventArgs> OperationFailed;
        public event EventHandler<OperationsEventArgs> OperationStarted;
        public event EventHandler<OperationsEventArgs> OperationCompleted; 

        /// <summary>
        /// The workers raise OperationProgress only once, at 100, just before completing;
        /// OperationMessage is never raised in this code.
        /// </summary>
        public event EventHandler<ProgressEventArgs> OperationProgress;
        public event EventHandler<ProgressEventArgs> OperationMessage;

        public FDAppController FDController { get; set; }

        public OperationalState OpState { get; set; }

        public string FileType { get; set; }

        private IPriceTableService priceTableService;

        /// <summary>
        /// Shared between the employee and client report builders, each of which replaces the list
        /// before rendering. If both run at once on one instance they overwrite each other's list.
        /// </summary>
        private List<ReportDataSourceInfo> dataSources = new List<ReportDataSourceInfo>();

        #endregion

        /// <summary>
        /// The price table service is only stored here. FDController is created with a null
        /// argument and can be replaced through its setter.
        /// </summary>
        public ReportingOLEController(IPriceTableService priceTableService)
        {
            FDController = new FDAppController(null);
            this.priceTableService = priceTableService;
        }

        /// <summary>
        /// Its object parameter matches the WaitCallback signature, so it can run on a worker
        /// thread. InParameters indexes: 0 report name, 1 format, 2 destination folder, 3 output
        /// file name, 4 and 5 date and time bounds, 6 end time, 7 employee user name, 8 and 9 job
        /// first and last name, 10 a name passed back unchanged.
        /// </summary>
        private void InnerBuildEmployeeVSMaterialReport(object state)
        {
            var os = (OperationalState)state;
            os.OperationState = OperationStates.Running;
            //---raise OperationStarted
            if (OperationStarted != null) OperationStarted(this, new OperationsEventArgs(os));

            try
            {
                reportType = Model.Enum.Reports.EployeeVSCuts;

                // CheckLockMD5 is given a fresh random GUID, so it is expected to fail whenever a
                // lock is configured. The negated result is therefore treated as "a password
                // exists", and only then is the permission mask enforced.
                bool PasswordExists = !new CryptoOLEController().CheckLockMD5(Guid.NewGuid().ToString());

                GlobalConfigInfo GC = new GlobalConfigInfo();
                GC.Load();

                // The flag test requires every bit of EmployeeReport to be present in
                // EffectiveReportPermissions. A missing bit throws, and the catch turns it into a
                // Failed state whose message is the exception text.
                if (PasswordExists && (GC.EffectiveReportPermissions & ReportsPermissions.EmployeeReport) !=
                    ReportsPermissions.EmployeeReport)
                {
                    throw new UnauthorizedAccessException("Insifficient previledges");
                }

                // Indexes 0 and 1 are converted with ToString, so a null entry there throws and
                // fails the operation rather than falling back to a default.
                string reportFileName = ((object[]) os.InParameters)[0].ToString();
                string reportFormat = ((object[]) os.InParameters)[1].ToString();

                string destinationFolder = ((object[]) os.InParameters)[2].ToString();
                if (!Directory.Exists(destinationFolder))
                {
                    Directory.CreateDirectory(destinationFolder);
                }

                // reportFileName_MMddyyy hhmm
                string outputFilename = ((object[]) os.InParameters)[3] as string;
                // With no explicit name, the file name becomes the report name plus the formatted
                // time, with spaces turned into underscores so that "hhmm" is joined by "_"
                // instead of a space.
                if (string.IsNullOrEmpty(outputFilename))
                {
                    outputFilename = string.Format("{0}_{1}.pdf", reportFileName, DateTime.Now.ToString("MMddyyy hhmm")).Replace(" ", "_");
                }

                DateTime timespanStart = ((object[]) os.InParameters)[3] == null
                                             ? DateTime.MinValue
                                             : Convert.ToDateTime(((object[]) os.InParameters)[3]);
                // A null finish falls back to the current moment. Only its date part is used in
                // the query, which is later extended to 23:59:59.
                DateTime timespanFinish = ((object[]) os.InParameters)[4] == null
                                              ? DateTime.Now
                                              :
                                                  Convert.ToDateTime(((object[]) os.InParameters)[4]);

                // The time-of-day window defaults to 08:00 to 17:00. Only the time part matters,
                // because the SQL compares TimeValue of both sides.
                DateTime startTime = ((object[]) os.InParameters)[5] == null
                                         ? new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 0, 0,
                                                        DateTimeKind.Local)
                                         :
                                             Convert.ToDateTime(((object[]) os.InParameters)[5]);
                DateTime endTime = ((object[]) os.InParameters)[6] == null
                                       ? new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 0, 0,
                                                      DateTimeKind.Local)
                                       :
                                           Convert.ToDateTime(((object[]) os.InParameters)[6]);

                string employeeBarCode = ((object[]) os.InParameters)[7] == null
                                             ? string.Empty
                                             : ((object[]) os.InParameters)[7].ToString();

                string jobFirstName = ((object[]) os.InParameters)[8] == null
                                          ? string.Empty
                                          : ((object[]) os.InParameters)[8].ToString();

                string jobLastName = ((object[]) os.InParameters)[9] == null
                                         ? string.Empty
                                         : ((object[]) os.InParameters)[9].ToString();

                // Both name parts are joined and trimmed, so an empty first name with last name
                // "Red" gives "Red". If both are empty, the job clause and its parameter are both
                // left out.
                string jobFilter = string.Format("{0} {1}", jobFirstName,jobLastName).Trim();
                string jobFilterValue = jobFilter;
                jobFilter = jobFilter == string.Empty ? string.Empty : "and c.[Title] like ? ";
               

                string outFileName = ((object[])os.InParameters)[10] as string;

                var ds = new DataSetReporting();
                var ctrl = new LANDAVEL.Client.Framework.LocalDataControllers.CutLogDataController();

                //---get users
                var users = ctrl.GetUsers();
                // The display user is found by a case-insensitive match on user name. It stays
                // null when no barcode is given or no user matches, and the Employee parameter
                // then shows the raw barcode.
                var targetUser = users.FirstOrDefault(x => String.Compare(x.Username, employeeBarCode, true) == 0);

                //---get cut order types
                var orderTypes = ctrl.GetOrderTypes();

                using (OleDbConnection conn = new OleDbConnection(CutLogConnectionString))
                {
                    conn.Open();

                    // Rows are grouped by title, code, order type, user, length and width. Each
                    // output row is one distinct cut size per job and user, with its count and
                    // summed length and area.
                    var queryStatements = new[]{
                        @"SELECT c.Title,c.FDCode,c.OrderType,c.Username,c.Length,c.Width,",
                        "Count(c.CutID) AS CutCount,Sum(c.Length) AS SumCutLength,sum (c.Length * c.Width) as SumCutSQFT",
                        @"FROM Cuts AS c LEFT JOIN K_OrderTypes AS o ON c.OrderType = o.OrderTypeID",
                    };
                    // The SQL keeps a fixed order of placeholders: date start, date finish, time
                    // start, time end, then the optional user name and title. The parameters added
                    // below must follow exactly that order.
                    var query = string.Join(" ", queryStatements);

                    //date range filter
                    query += @" Where c.Timestamp >=?  and  c.Timestamp <= ?";

                    //time filter
                    query = query + @" and TimeValue(c.Timestamp) >= TimeValue(?)";
                    // Each optional clause starts with "and" and ends with a space, so it can be
                    // appended straight before GROUP BY whether or not the other clauses are
                    // present.
                    query = query + @" and TimeValue(c.Timestamp) <= TimeValue(?)";

                    
                    //employee filter
                    query += " " + (string.IsNullOrEmpty(employeeBarCode) ? string.Empty : "and c.Username Like ? ");

                    //---filter section

                    query += " " + jobFilter;

                    //---add GROUP BY parameters                    
                    query = query + 
                                "GROUP BY c.Title,c.FDCode,c.OrderType,c.Username,c.Length,c.Width;";

                    // OLE DB binds "?" placeholders by position and ignores the "@" names. Adding
                    // a parameter out of order, or adding one whose clause was left out, shifts
                    // every later value.
                    using (OleDbCommand cmd = new OleDbCommand(query, conn))
                    {
                        cmd.Parameters.Add("@DateStart", OleDbType.Date).Value = timespanStart.Date;
                        // The finish date is pushed to 23:59:59 so cuts made during the last day
                        // are included. Midnight of that date alone would drop them.
                        cmd.Parameters.Add("@DateFinish", OleDbType.Date).Value = timespanFinish.Date.Add(new TimeSpan(23, 59, 59));
                        cmd.Parameters.Add("@t1", OleDbType.Date).Value = startTime;
                        cmd.Parameters.Add("@t2", OleDbType.Date).Value = endTime;
                        // These two conditions mirror the ones that appended the matching clauses,
                        // keeping the parameter count equal to the placeholder count.
                        if (!string.IsNullOrEmpty(employeeBarCode))
                        {
                            cmd.Parameters.Add("@Employee", OleDbType.VarWChar).Value = employeeBarCode;
                        }
                        if (jobFilterValue != string.Empty)
                        {
                            // The title filter is wrapped in "%" on both sides, so "Red Blue"
                            // matches any title that contains that exact phrase.
                            cmd.Parameters.Add("@Title", OleDbType.VarWChar).Value = string.Format("%{0}%", jobFilterValue);
                        }

                        using (OleDbDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The order type is resolved in memory from the list loaded
                                // earlier. An unknown id shows as "-", which keeps rows whose LEFT
                                // JOIN found no order type.
                                var orderType = orderTypes.FirstOrDefault(x => x.OrderTypeId == Convert.ToInt32(reader["OrderType"]));
                                var childUsername = reader["Username"] == DBNull.Value ? null : reader["Username"].ToString();
                                var childUser = string.IsNullOrEmpty(childUsername) ? null : users.FirstOrDefault(x => String.Compare(x.Username, childUsername, true) == 0); 
                                // Length and width are divided by 12, and the summed area by 144.
                                // A 96 by 48 cut gives length 8 and area 8 * 4 = 32, and the
                                // summed product 4608 / 144 also gives 32.
                                var childLength = Convert.ToDouble(reader["Length"]) / 12;
                                var childWidth = Convert.ToDouble(reader["Width"]) / 12;
                                var childLengthSum = Convert.ToDouble(reader["SumCutLength"]) / 12;
                                var childSQFTSum = Convert.ToDouble(reader["SumCutSQFT"]) / 144;
                                // The values must follow the column order of the typed Cuts table,
                                // because Rows.Add with an object array fills columns by position.
                                // The fourth slot holds the user's display name, or empty when it
                                // is unknown.
                                ds.Cuts.Rows.Add(new Object[]
                                {
                                    reader["Title"],                               
                                    reader["FDCode"],    
                                    orderType == null ? "-" : orderType.ShortName,                            
                                    childUser == null? string.Empty : childUser.DisplayName,               
                                    childLength,                            
                                    childLength * childWidth,                                                                 
                                    Convert.ToInt32(reader["CutCount"]),
                                    childLengthSum,
                                    childSQFTSum                                  
                                });
                            }
                        }
                    }
                }


                // The parameter names must match those declared in ReportEmpMaterial.rdlc.
                // SetParameters throws for a name the report does not define, and the catch then
                // fails the operation.
                List<ReportParameter> ps = new List<ReportParameter>();
                ps.Add(new ReportParameter("TimespanStart", timespanStart.ToShortDateString()));
                ps.Add(new ReportParameter("TimespanFinish",  timespanFinish.ToShortDateString()));
                ps.Add(new ReportParameter("StartTime",  startTime.ToShortTimeString()));
                ps.Add(new ReportParameter("EndTime",  endTime.ToShortTimeString()));
                // This rebuilds the display text from the name parts and strips any "%" typed by
                // the user. An empty result is shown as "[ALL]".
                var jobName = string.Format("{0} {1}", jobFirstName, jobLastName).Trim().Replace("%","");
                ps.Add(new ReportParameter("CarFilter", jobName == string.Empty ? "[ALL]" : jobName));
                ps.Add(new ReportParameter("Employee", employeeBarCode == string.Empty ? "[ALL]" : (targetUser == null ? employeeBarCode : targetUser.DisplayName)));

                // The shared field is replaced rather than appended to, so only this run's data
                // set is bound to the viewer.
                dataSources = new List<ReportDataSourceInfo>()
                                  {
                                      new ReportDataSourceInfo(ds, new[] {"Cuts"}), 
                                  };

                var lr = new Microsoft.Reporting.WinForms.ReportViewer();
                // The RDLC is loaded from the configured RDLC folder; a missing file surfaces as
                // an exception during Render.
                lr.LocalReport.ReportPath = Path.Combine(LANDAVELClientFolders.RDLCPath, "ReportEmpMaterial.rdlc");
                lr.LocalReport.DataSources.Clear();
                foreach (var dsInfo in dataSources)
                {
                    foreach (var tableName in dsInfo.TableNames)
                    {
                        // Each data source is named "{DataSetName}_{table}", for example the data
                        // set name followed by "_Cuts". This name must equal the data set name
                        // used inside the RDLC, or the report finds no data.
                        lr.LocalReport.DataSources.Add(new ReportDataSource(string.Format("{0}_{1}", dsInfo.DS.DataSetName, tableName), dsInfo.DS.Tables[tableName]));
                    }
                }
                lr.LocalReport.SetParameters(ps.ToArray());

                string mimeType, encoding, typeExtension;
                string[] streamIds;
                Microsoft.Reporting.WinForms.Warning[] warnings;

                // The output is always rendered as PDF with the default device settings, and the
                // whole document is returned as one byte array.
                byte[] bytes = lr.LocalReport.Render("PDF", null, out mimeType, out encoding, out  typeExtension,
                                                     out streamIds, out warnings);

                var outFilePath = Path.Combine(destinationFolder, outputFilename);
                // FileMode.Create overwrites an existing file with the same name, so two runs in
                // the same minute with the default name replace each other's file.
                using (FileStream fs = new FileStream(outFilePath, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                }

                // Callers read a report enum value, the full PDF path and the passed-through name
                // from index 10 out of this array.
                os.OutParameters = new object[] {Model.Enum.Reports.ClientFDCutLog, outFilePath, outFileName};
                if (this.OperationProgress != null) this.OperationProgress(this, new ProgressEventArgs(100, null));
                os.OperationState = OperationStates.Success;
                if (OperationCompleted != null) OperationCompleted(this, new OperationsEventArgs(os));
            }
            catch (Exception e)
            {
                // Only the exception message is kept. The stack trace is lost, and the file may or
                // may not exist depending on where the failure happened.
                os.Message = e.Message;
                os.OperationState = OperationStates.Failed;
                if (OperationFailed != null) OperationFailed(this, new OperationsEventArgs(os));
            }
        }

        /// <summary>
        /// InParameters indexes: 0 start date, 1 finish date, 2 loss percent, 3 last name, 4 first
        /// name, 5 a waste flag. This builder does no permission check and does not render; it
        /// hands its results back for the caller to display.
        /// </summary>
        private void InnerBuildCutsSummaryReport(object state)
        {
            var os = (OperationalState)state;
            os.OperationState = OperationStates.Running;
            //---raise OperationStarted
            if (OperationStarted != null) OperationStarted(this, new OperationsEventArgs(os));

            try
            {
                DateTime timespanStart = ((object[])os.InParameters)[0] == null
                                             ? DateTime.MinValue
                                             : Convert.ToDateTime(((object[])os.InParameters)[0]);
                DateTime timespanFinish = ((object[])os.InParameters)[1] == null
                                              ? DateTime.Now
                                              :
                                                  Convert.ToDateTime(((object[])os.InParameters)[1]);
                // A loss value such as 5 becomes "(5%)" and is added to the title filter after the
                // names.
                string loss = ((object[])os.InParameters)[2] == null ? string.Empty : string.Format("({0}%)", ((object[])os.InParameters)[2]);
                string lastName = ((object[])os.InParameters)[3] == null ? string.Empty : ((object[])os.InParameters)[3].ToString();
                string firstName = ((object[])os.InParameters)[4] == null ? string.Empty : ((object[])os.InParameters)[4].ToString();
                bool isLoss = Convert.ToBoolean(((object[])os.InParameters)[5]);

                //---build reliable carFilter
                var carFilter = isLoss ? "waste " : string.Format("{0} {1} {2}", lastName, firstName, loss).Trim();
                var carFilterAlt = isLoss ? "waste " : string.Format("{0} {1} {2}", lastName, firstName, loss).Trim();
                // Spaces become "%" wildcards, so "Red Blue (5%)" becomes "Red%Blue%(5%)". Once
                // wrapped, it matches titles with those pieces in that order and anything in
                // between. With the waste flag set, the filter becomes "%waste%%".
                carFilter = carFilter.Replace(" ", "%");
                var carFilterValue = carFilter;
                // carFilterValue keeps the pattern while carFilter becomes the SQL fragment. An
                // empty pattern drops both the clause and its parameter.
                carFilter = carFilter == string.Empty ? string.Empty : "and c.[Title] like ? ";

                var ds = new DataSetReporting();

                using (OleDbConnection conn = new OleDbConnection(CutLogConnectionString))
                {
                    conn.Open();
                    // FillEmptyVins runs on the open connection before the query, for the same
                    // date range.
                    FillEmptyVins(timespanStart, timespanFinish, conn, null);

                    string query= string.Empty;

                    // Lengths and areas are divided by 12 and 144 inside the SQL. The INNER JOIN
                    // drops cuts whose order type has no matching K_OrderTypes row, and grouping
                    // by the length and area gives one row per distinct cut size.
                    query = @"SELECT c.Title as Title,c.FDCode as FDCode,o.ShortName as OrderType,c.Length/12 as CutLength,(c.Length * c.Width)/144 as CutSQFT,Count(c.CutID) AS CutCount,Sum(c.Length)/12 AS SumCutLength,sum (c.Length * c.Width)/144 as SumCutSQFT FROM (Cuts AS c INNER JOIN K_OrderTypes AS o ON c.OrderType = o.OrderTypeID) LEFT JOIN Users ON c.VIN like 'EmpID:' + Users.Username";

                    //date range filter
                    query = query + @" Where c.Timestamp >=?  and  c.Timestamp <= ?";

                    //---filter section
                    query += carFilter;

                    //---add GROUP BY parameters
                    query = query + " GROUP BY c.Title,c.FDCode, o.ShortName, c.Length, (c.Length*c.Width);";
                    
                    using (OleDbCommand cmd = new OleDbCommand(query, conn))
                    {
                        // Positional binding again: the dates come first, then the optional title
                        // pattern, matching the placeholder order.
                        cmd.Parameters.Add("@DateStart", OleDbType.Date).Value = timespanStart.Date;
                        cmd.Parameters.Add("@DateFinish", OleDbType.Date).Value = timespanFinish.Date.Add(new TimeSpan(23,59,59));
                        if (carFilterValue != string.Empty)
                        {
                            cmd.Parameters.Add("@Title", OleDbType.VarWChar).Value = string.Format("%{0}%", carFilterValue);
                        }

                        // The adapter opens nothing itself here, because the connection is already
                        // open. It creates or fills the "Cuts" table of the data set from the
                        // result columns.
                        var adapter = new OleDbDataAdapter(cmd);
                        adapter.Fill(ds, "Cuts");
                    }
                    
                }


                var reportDataSources = new List<ReportDataSourceInfo>()
                                  {
                                      new ReportDataSourceInfo(ds, new[] {"Cuts"}), 
                                  };


                List<ReportParameter> ps = new List<ReportParameter>();
                ps.Add(new ReportParameter("TimespanStart", timespanStart.ToShortDateString()));
                ps.Add(new ReportParameter("TimespanFinish", timespanFinish.ToShortDateString()));
                ps.Add(new ReportParameter("CarFilter", carFilterAlt == string.Empty ? "[ALL]" : carFilterAlt));

                // OutParameters carries the RDLC file name, the data source list and the parameter
                // array. The caller is expected to bind and render these itself.
                os.OutParameters = new object[] {"ReportCutsSummary.rdlc", reportDataSources, ps.ToArray()};

                if (OperationProgress != null) OperationProgress(this, new ProgressEventArgs(100, null));
                os.OperationState = OperationStates.Success;
                if (OperationCompleted != null) OperationCompleted(this, new OperationsEventArgs(os));
            }
            catch (Exception e)
            {
                os.Message = e.Message;
                os.OperationState = OperationStates.Failed;
                if (OperationFailed != null) OperationFailed(this, new OperationsEventArgs(os));
            }
        }

        /// <summary>
        /// InParameters indexes: 0 start date, 1 finish date, 2 client barcode, 3 first name, 4
        /// last name, 5 a PDF flag, 6 an array of order type short names, 7 a destination folder.
        /// The PDF is written to the configured reports folder.
        /// </summary>
        private void InnerBuildClientCutsSummaryReport(object state)
        {
            var os = (OperationalState)state;
            os.OperationState = OperationStates.Running;
            //---raise OperationStarted
            if (OperationStarted != null) OperationStarted(this, new OperationsEventArgs(os));

            try
            {
                // The permission gate works the same way as in the employee report, but checks the
                // ClientCutsSummaryReport flag.
                bool PasswordExists = !new CryptoOLEController().CheckLockMD5(Guid.NewGuid().ToString());

                GlobalConfigInfo GC = new GlobalConfigInfo();
                GC.Load();

                if (PasswordExists && (GC.EffectiveReportPermissions & ReportsPermissions.ClientCutsSummaryReport) !=
                    ReportsPermissions.ClientCutsSummaryReport)
                {
                    throw new UnauthorizedAccessException("Insifficient previledges");
                }

                DateTime timespanStart = ((object[])os.InParameters)[0] == null
                                             ? DateTime.MinValue
                                             : Convert.ToDateTime(((object[])os.InParameters)[0]);

                DateTime timespanFinish = ((object[])os.InParameters)[1] == null
                                              ? DateTime.Now
                                              :
                                                  Convert.ToDateTime(((object[])os.InParameters)[1]);

                // The "as string" casts yield null for missing or non-string values, which the
                // whitespace checks below treat as absent.
                string clientBarcode = ((object[])os.InParameters)[2] as string;
                string firstName = ((object[])os.InParameters)[3] as string;
                string lastName = ((object[])os.InParameters)[4] as string;

                bool isPDF = Convert.ToBoolean(((object[]) os.InParameters)[5]);

                // fds must be a string array. If it is null, the Length check below throws and the
                // operation fails.
                string[] fds = ((object[]) os.InParameters)[6] as string[];

                string destinationFolder = ((object[]) os.InParameters)[7] as string;

                string reportsFolder = LANDAVELClientFolders.ReportsPath;

                // The file name uses the ClientCutsSummary enum name and the current time, with
                // spaces replaced by underscores.
                string destinationFilename = string.Format("{0}_{1}.pdf", Reports.Model.Enum.Reports.ClientCutsSummary,
                                                           DateTime.Now.ToString("MMddyyy hhmm")).Replace(" ", "_");

                // Name and barcode filtering happens in memory rather than in SQL. Each non-blank
                // word is added, and the barcode is wrapped in square brackets so it only matches
                // a bracketed code inside the title.
                var filterWords = new List<string>();

                if (!string.IsNullOrWhiteSpace(firstName))
                {
                    filterWords.Add(firstName ?? "");
                }
                if (!string.IsNullOrWhiteSpace(lastName))
                {
                    filterWords.Add(lastName ?? "");
                }
                if (!string.IsNullOrWhiteSpace(clientBarcode))
                {
                    filterWords.Add("[" + clientBarcode + "]");
                } 


                
                var ds = new DataSetReporting();

                using (OleDbConnection conn = new OleDbConnection(CutLogConnectionString))
                {
                    conn.Open();
                    string query = string.Empty;

                    // An empty order type list becomes a single empty string. This keeps the IN
                    // list valid as "in (?)", which matches no real short name, instead of the
                    // invalid "in ()".
                    var orderTypeValues = fds.Length == 0 ? new[] { string.Empty } : fds;

                    var queryStatements = new[]
                                              {       
                                                    "SELECT",
                                                    "c.Title as Title,",
                                                    "c.FDCode as FDCode,",
                                                    "o.ShortName as OrderType,",
                                                    "sum(c.Length/12) as CutLength,",
                                                    "sum((c.Length * c.Width)/144) as CutSQFT,",
                                                    "Count(c.CutID) AS CutCount,",
                                                    "Sum(c.Length)/12 AS SumCutLength,",
                                                    "sum (c.Length * c.Width)/144 as SumCutSQFT",
                                                    "FROM Cuts AS c INNER JOIN K_OrderTypes AS o ON c.OrderType = o.OrderTypeID",
                                                    string.Format("Where c.Timestamp >=?  and  c.Timestamp <= ? and o.ShortName in ({0}) ", string.Join(",", orderTypeValues.Select(x => "?"))),
                                                    "GROUP BY c.Title,c.FDCode, o.ShortName;"
                                                };

                    // The grouping here is only by title, code and order type. CutLength and
                    // CutSQFT are therefore sums of the per-cut values, unlike the per-size rows
                    // of the other two reports.
                    query = string.Join(" ", queryStatements);

                    using (OleDbCommand cmd = new OleDbCommand(query, conn))
                    {
                        cmd.Parameters.Add("@DateStart", OleDbType.Date).Value = timespanStart.Date;
                        cmd.Parameters.Add("@DateFinish", OleDbType.Date).Value = timespanFinish.Date.Add(new TimeSpan(23, 59, 59));
                        // One VarWChar parameter is added per "?" in the IN list, after the two
                        // dates. A null entry is sent as an empty string.
                        for (int index = 0; index < orderTypeValues.Length; index++)
                        {
                            cmd.Parameters.Add("@OrderType" + index, OleDbType.VarWChar).Value = orderTypeValues[index] ?? string.Empty;
                        }
                        
                        using (OleDbDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                //---validate if Title contains all words
                                var fdcode = reader["Title"].ToString();
                                // A row is kept only if its title contains every filter word,
                                // compared in lower case. For example, with words "red" and
                                // "[ab12]", the title "Red car [AB12]" passes and "Red car" is
                                // skipped.
                                if (filterWords.Any())
                                {
                                    bool containsAll = fdcode.ToLower().Contains(filterWords[0].ToLower());
                                    if (filterWords.Count > 1)
                                    {
                                        foreach (var filterWord in filterWords.Skip(1))
                                        {
                                            containsAll = containsAll && fdcode.ToLower().Contains(filterWord.ToLower());    
                                        }
                                    }
                                    if (!containsAll)
                                        continue;
                                }

                                // The user-name column is set to null because this query returns
                                // no user. The other columns fill the typed table by position.
                                ds.Cuts.Rows.Add(new Object[]
                                {
                                    fdcode,                               
                                    reader["FDCode"],    
                                    reader["OrderType"],                            
                                    null,               
                                    reader["CutLength"],                            
                                    reader["CutSQFT"],                                                                 
                                    reader["CutCount"],
                                    reader["SumCutLength"],
                                    reader["SumCutSQFT"]                                                                             
                                });
                            }
                        }
                    }

                }

                // This replaces the shared dataSources field, which the binding loop below reads.
                dataSources = new List<ReportDataSourceInfo>()
                                  {
                                      new ReportDataSourceInfo(ds, new[] {"Cuts"}), 
                                  };

                List<ReportParameter> reportParameters = new List<ReportParameter>();
                reportParameters.Add(new ReportParameter("TimespanStart", timespanStart.ToShortDateString()));
                reportParameters.Add(new ReportParameter("TimespanFinish", timespanFinish.ToShortDateString()));
                // The filter text shown in the report joins the words with spaces, turns
                // underscores into spaces and collapses double spaces. With no words, it shows
                // "[ALL]".
                reportParameters.Add(new ReportParameter("CarFilter", filterWords.Any() ? string.Join(" ", filterWords).Replace("_", " ").Replace("  "," ") : "[ALL]"));

                var lr = new Microsoft.Reporting.WinForms.ReportViewer();
                lr.LocalReport.ReportPath = Path.Combine(LANDAVELClientFolders.RDLCPath, "ReportCutsSummary.rdlc");
                // Unlike the employee report, DataSources is not cleared first, which is fine
                // because the viewer here is newly created and starts empty.
                foreach (var dsInfo in dataSources)
                {
                    foreach (var tableName in dsInfo.TableNames)
                    {
                        lr.LocalReport.DataSources.Add(new ReportDataSource(string.Format("{0}_{1}", dsInfo.DS.DataSetName, tableName), dsInfo.DS.Tables[tableName]));
                    }
                }
                lr.LocalReport.SetParameters(reportParameters.ToArray());

                string mimeType, encoding, typeExtension;
                string[] streamIds;
                Microsoft.Reporting.WinForms.Warning[] warnings;

                byte[] bytes = lr.LocalReport.Render("PDF", null, out mimeType, out encoding, out  typeExtension,
                                                     out streamIds, out warnings);

                // The file goes to the configured reports folder. An existing file with the same
                // name is overwritten.
                var outFilePath = Path.Combine(reportsFolder, destinationFilename);
                using (FileStream fs = new FileStream(outFilePath, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                }

                // The third slot is null here, whereas the employee report fills it with its
                // passed-through name.
                os.OutParameters = new object[]{
                                                   Model.Enum.Reports.ClientCutsSummary, 
                                                   outFilePath, 
                                                   null
                                               };

                if (OperationProgress != null) OperationProgress(this, new ProgressEventArgs(100, null));
                os.OperationState = OperationStates.Success;
                if (OperationCompleted != null) OperationCompleted(this, new OperationsEventArgs(os));
            }
            catch (Exception e)
            {
                os.Message = e.Message;
                os.OperationState = OperationStates.Failed;
                if (OperationFailed != null) OperationFailed(this, new OperationsEventArgs(os));
            }
        }
    }
}
