/*
 * Dispatches report builds and builds the labor-versus-revenue PDF. StartBuildReport chooses a
 * builder for the requested report and runs it on the thread pool or inline. For labor versus
 * revenue, four date- and user-filtered queries run on one accounting connection. Labor and
 * fixed-price rows are then merged per VIN-and-user key into a typed dataset, and FillCompanyInfo
 * adds the company header. The result is rendered through an RDLC file to a PDF on disk. Progress
 * and results travel through the OperationalState object and the Operation events, and
 * UsernameFilter and AddUsernameParameters must always be applied together so placeholders and
 * parameters line up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

using Microsoft.Reporting.WinForms;

using LANDAVEL.Client.Config;
using GeneralPermissions = LANDAVEL.Client.EntityModel.ReportPermissions;
using TalneVan;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Reports.Model;

namespace LANDAVEL.Client.Reports.Providers
{
    using LANDAVEL.Client.Reports.Model.Enum;

    public partial class ReportingOLEController : OLEController
    {
        /// <summary>
        /// InParameters are read as [0] start date, [1] end date, [2] a string[] of usernames (null
        /// means every user), and optionally [4], which is passed back untouched. The method writes
        /// the inherited reportType and dataSources fields, so two builds running at once on one
        /// instance share them.
        /// </summary>
        private void InnerBuildLaborVsRevenueReport(object state)
        {
            (state as OperationalState).OperationState = OperationStates.Running;
            if (OperationStarted != null)
                OperationStarted(this, new OperationsEventArgs(state as OperationalState));
            try
            {
                DateTime dateStart = Convert.ToDateTime((state as OperationalState).InParameters[0]);
                DateTime dateEnd = Convert.ToDateTime((state as OperationalState).InParameters[1]);
                string[] users = (state as OperationalState).InParameters[2] as string[];
                // isGoldLock is true only when CheckLockMD5 returns false for a newly generated
                // GUID string. Only then is the permission flag checked.
                bool isGoldLock = !new CryptoOLEController().CheckLockMD5(Guid.NewGuid().ToString());
                GlobalConfigInfo info = new GlobalConfigInfo();
                info.Load();
                // The exception is caught by the catch below, so a caller sees it as a
                // FailedWithError state with this message, not as a thrown error.
                if (isGoldLock && !((info.EffectiveReportPermissions & GeneralPermissions.LANDAVELReportLaborCostVSRevenue) == GeneralPermissions.LANDAVELReportLaborCostVSRevenue))
                    throw new System.UnauthorizedAccessException("Insifficient privileges");
                reportType = Reports.LaborVsRevenue;
                // The enum formats as its name, and the one space in the format string becomes an
                // underscore, giving LaborVsRevenue_<MMddyyy>_<hhmm>.pdf. hh is a 12-hour clock.
                string fileName = string.Format("{0}_{1}.pdf", Reports.LaborVsRevenue, (DateTime.Now).ToString("MMddyyy hhmm")).Replace(" ", "_");
                if (!Directory.Exists(LANDAVELClientFolders.ReportsPath)) Directory.CreateDirectory(LANDAVELClientFolders.ReportsPath);
                // These totals grow while the readers run and reach the report only as string
                // parameters.
                double TotalLaborHours = 0;
                double TotalLaborCost = 0;
                double TotalRevenue = 0;
                DataSetReporting ds = new DataSetReporting();
                dataSources = new List<ReportDataSourceInfo>();

                // Gives one header row per username and VIN, with the first and last cut time in
                // the range and the smallest title. The inner join on JobLabor drops jobs with no
                // labor lines. The left join on JobVehicle lets the VIN be null. Newest first cut
                // comes first.
                StringBuilder qryJob = new StringBuilder("SELECT distinct j.Username, min(j.Title) as Title, jv.Vin,  min (jc.[Timestamp]) as T1, max (jc.[Timestamp]) as T2 ");
                qryJob.Append("from ((((Job j inner join JobLabor jl on jl.JobId = j.Id) ");
                qryJob.Append("left join JobVehicle jv on jv.JobId = j.Id) ");
                qryJob.Append("inner join JobCuts jc on jc.JobId = j.Id) ");
                qryJob.Append("left join JobFixPrice jfp on j.Id = jfp.JobId)   ");
                qryJob.Append("where  jc.[Timestamp] >=? and jc.[Timestamp] <= ? ");
                // The user filter is appended after the two timestamp placeholders in every query,
                // which keeps parameter order dates-then-users.
                if (users != null)
                    qryJob.Append(UsernameFilter(users));
                qryJob.Append("group by j.Username, jv.Vin  ");
                qryJob.Append("order by min (jc.[Timestamp]) desc;");
                // The loop below reads columns by position: Vin, Username, then Name, Hours,
                // LaborRate, PerCarCost and LaborType. Reordering the select breaks the price
                // rule. DISTINCT also merges labor lines that are identical in every selected
                // column.
                StringBuilder qryJobLabor = new StringBuilder("select distinct UCase(jv.Vin) as Vin, j.[Username], jl.Name, jl.Hours, j.LaborRate, jl.Price as PerCarCost, j.LaborType from (((Job j ");
                qryJobLabor.Append("inner join JobCuts jc on jc.JobId = j.Id) ");
                qryJobLabor.Append("inner join JobVehicle jv on j.Id = jv.JobId) ");
                qryJobLabor.Append("inner join JobLabor jl on j.Id = jl.JobId) ");
                qryJobLabor.Append("where  jc.[Timestamp] >=? and jc.[Timestamp] <= ? ");
                if (users != null)
                    qryJobLabor.Append(UsernameFilter(users));

                // The join with JobCuts repeats a fixed-price row once per cut. The inner DISTINCT
                // on jfp.Id brings each price back to one row before the outer query sums Price
                // per VIN, user and film type.
                StringBuilder qryJobFixPrice = new StringBuilder("select Vin, [Username], FilmType, sum(Price) as Revenue from (select distinct jfp.Id, UCase(jv.Vin) as Vin,j.[Username], jfp.FilmType, jfp.Price from (((Job j ");
                qryJobFixPrice.Append("inner join JobCuts jc on jc.JobId = j.Id) ");
                qryJobFixPrice.Append("inner join JobVehicle jv on j.Id = jv.JobId) ");
                qryJobFixPrice.Append("inner join JobFixPrice jfp on j.Id = jfp.JobId)");
                qryJobFixPrice.Append("where  jc.[Timestamp] >=? and jc.[Timestamp] <= ? ");
                if (users != null)
                    qryJobFixPrice.Append(UsernameFilter(users));
                qryJobFixPrice.Append(") group by Vin, [Username], FilmType");

                // Supplies the job descriptions joined into each header row's last column.
                StringBuilder qryJobDetails = new StringBuilder("select distinct UCase(jv.Vin) as Vin,j.[Username], j.[Description] from ((Job j ");
                qryJobDetails.Append("inner join JobCuts jc on jc.JobId = j.Id) ");
                qryJobDetails.Append("inner join JobVehicle jv on j.Id = jv.JobId) ");
                qryJobDetails.Append("where jc.[Timestamp] >=? and jc.[Timestamp] <= ? ");
                if (users != null)
                    qryJobDetails.Append(UsernameFilter(users));

                // All three maps are keyed by the string "VIN-Username".
                Dictionary<string, List<object[]>> vinLaborData = new Dictionary<string, List<object[]>>();
                Dictionary<string, List<object[]>> vinPriceData = new Dictionary<string, List<object[]>>();
                Dictionary<string, List<string>> vinDetails = new Dictionary<string, List<string>>();

                // The details query must run before the job query, so that vinDetails is complete
                // when header rows are built.
                using (OleDbConnection connection = new System.Data.OleDb.OleDbConnection(AccountingConnectionString))
                {
                    connection.Open();
                    using (OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(qryJobLabor.ToString(), connection))
                    {
                        // Positional binding: the two dates, then the usernames from
                        // AddUsernameParameters, in the order their placeholders appear.
                        cmd.Parameters.Add("d1", OleDbType.Date).Value = dateStart;
                        cmd.Parameters.Add("d2", OleDbType.Date).Value = dateEnd;
                        AddUsernameParameters(cmd, users);
                        using (OleDbDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                // A null VIN or username formats as an empty string, so a job
                                // without a vehicle gets a key like "-name".
                                string key = string.Format("{0}-{1}", r[0], r[1]);
                                List<object> rdata = new List<object>();
                                for (int i = 2; i < r.FieldCount; i++)
                                    rdata.Add(r[i]);
                                // rdata holds 0 Name, 1 Hours, 2 LaborRate, 3 PerCarCost, 4
                                // LaborType. LaborType 1 charges hours times rate, for example 2.5
                                // × 40 = 100. Any other type uses PerCarCost. A DBNull in a value
                                // used here makes Convert throw, and the whole build fails.
                                double pprice = Convert.ToInt32(rdata[4]) == 1 ? Convert.ToDouble(rdata[1]) * Convert.ToDouble(rdata[2]) : Convert.ToDouble(rdata[3]);
                                // The computed price becomes a sixth element, so each labor array
                                // fills LaborVsRevenue columns 2 to 7.
                                rdata.Add(pprice);
                                if (!vinLaborData.ContainsKey(key))
                                    vinLaborData.Add(key, new List<object[]>());
                                vinLaborData[key].Add(rdata.ToArray());
                                TotalLaborHours += Convert.ToDouble(rdata[1]);
                                TotalLaborCost += pprice;
                            }
                        }
                    }

                    using (OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(qryJobFixPrice.ToString(), connection))
                    {
                        cmd.Parameters.Add("d1", OleDbType.Date).Value = dateStart;
                        cmd.Parameters.Add("d2", OleDbType.Date).Value = dateEnd;
                        AddUsernameParameters(cmd, users);
                        using (OleDbDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                // Price arrays hold 0 FilmType and 1 Revenue, and they fill
                                // columns 8 and 9 of the merged row.
                                string key = string.Format("{0}-{1}", r[0], r[1]);
                                List<object> rdata = new List<object>();
                                for (int i = 2; i < r.FieldCount; i++)
                                    rdata.Add(r[i]);
                                if (!vinPriceData.ContainsKey(key))
                                    vinPriceData.Add(key, new List<object[]>());
                                vinPriceData[key].Add(rdata.ToArray());

                                // Revenue is summed for every key, including keys that have no
                                // labor rows.
                                TotalRevenue += Convert.ToDouble(rdata[1]);
                            }
                        }
                    }

                    using (OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(qryJobDetails.ToString(), connection))
                    {
                        cmd.Parameters.Add("d1", OleDbType.Date).Value = dateStart;
                        cmd.Parameters.Add("d2", OleDbType.Date).Value = dateEnd;
                        AddUsernameParameters(cmd, users);
                        using (OleDbDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                // For a DBNull description, as string yields null, so the row is
                                // skipped.
                                if (!string.IsNullOrEmpty(r["Description"] as string))
                                {
                                    string key = string.Format("{0}-{1}", r[0], r[1]);
                                    if (!vinDetails.ContainsKey(key))
                                        vinDetails.Add(key, new List<string>());
                                    // Each description is kept once per key, in the order first
                                    // read.
                                    if (!vinDetails[key].Contains(r["Description"].ToString()))
                                        vinDetails[key].Add(r["Description"].ToString());
                                }
                            }
                        }
                    }

                    using (OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(qryJob.ToString(), connection))
                    {
                        cmd.Parameters.Add("d1", OleDbType.Date).Value = dateStart;
                        cmd.Parameters.Add("d2", OleDbType.Date).Value = dateEnd;
                        AddUsernameParameters(cmd, users);
                        using (OleDbDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                string vinDet = string.Empty;
                                // Descriptions are joined with ", ". A key with none leaves the
                                // column empty.
                                if (vinDetails.ContainsKey(string.Format("{0}-{1}", r["Vin"], r["Username"])))
                                    vinDet = string.Join(", ", vinDetails[string.Format("{0}-{1}", r["Vin"], r["Username"])].ToArray());
                                // Values are positional: VIN at 0, Username at 6, Title at 8,
                                // first and last cut at 9 and 10, details at 11, and the rest
                                // null. This needs JobSummaryHeader to have its columns in that
                                // order.
                                ds.JobSummaryHeader.Rows.Add(r["Vin"], null, null, null, null, null, r["Username"], null, r["Title"], r["T1"], r["T2"], vinDet);
                            }
                        }
                    }
                }

                // Only keys that have labor rows are walked. Price rows for a key with no labor
                // reach the report only through TotalRevenue.
                foreach (KeyValuePair<string, List<object[]>> c in vinLaborData)
                {
                    List<object[]> labors = c.Value;
                    List<object[]> prices = new List<object[]>();
                    if (vinPriceData.ContainsKey(c.Key))
                        prices = vinPriceData[c.Key];
                    // VIN and user are recovered by splitting the key on '-' and taking the first
                    // two pieces.
                    string vin = c.Key.Split('-')[0];
                    string user = c.Key.Split('-')[1];
                    // Labor and price rows are paired by index, not by any shared field. With 3
                    // labor rows and 1 price row, 3 rows are added and only the first carries film
                    // type and revenue. The unmatched cells stay null.
                    int count = labors.Count > prices.Count ? labors.Count : prices.Count;

                    for (int i = 0; i < count; i++)
                    {
                        List<object> row = new List<object>();
                        // The row is sized to the table and prefilled with null. Because labor
                        // writes columns 2 to 7 and price writes 8 to 9, the table needs at least
                        // 10 columns.
                        for (int l = 0; l < ds.LaborVsRevenue.Columns.Count; l++)
                            row.Add(null);
                        row[0] = vin;
                        row[1] = user;
                        if (labors.Count > i)
                        {
                            for (int j = 0; j < labors[i].Length; j++)
                                row[j + 2] = labors[i][j];
                        }

                        if (prices.Count > i)
                        {
                            for (int j = 0; j < prices[i].Length; j++)
                                row[j + 8] = prices[i][j];
                        }
                        ds.LaborVsRevenue.Rows.Add(row.ToArray());
                    }
                }
                using (OleDbConnection connection = new System.Data.OleDb.OleDbConnection(ClientConnectionString))
                {
                    connection.Open();
                    // Passing null makes FillCompanyInfo open and close its own accounting
                    // connection. It also adds the Global table entry to dataSources.
                    FillCompanyInfo(null, ref ds, ref dataSources);
                }
                // The same dataset object is registered a second time for the two tables filled
                // here.
                dataSources.Add(new ReportDataSourceInfo(ds, new string[] { "JobSummaryHeader", "LaborVsRevenue" }));

                ReportViewer reportViewer = new ReportViewer();
                reportViewer.LocalReport.ReportPath = Path.Combine(LANDAVELClientFolders.RDLCPath, "ReportLaborVsRevenue.rdlc");
                LocalReport report = reportViewer.LocalReport;
                foreach (ReportDataSourceInfo dataSource in dataSources)
                {
                    foreach (string tableName in dataSource.TableNames)
                    {
                        // Each source is named "<DataSetName>_<table>", the name the RDLC file
                        // must use for that dataset.
                        report.DataSources.Add(new ReportDataSource(string.Format("{0}_{1}", dataSource.DS.DataSetName, tableName), dataSource.DS.Tables[tableName]));
                    }
                }
                List<ReportParameter> reportParameterList = new List<ReportParameter>();
                reportParameterList.Add(new ReportParameter("DateStart", dateStart.ToShortDateString()));
                reportParameterList.Add(new ReportParameter("DateEnd", dateEnd.ToShortDateString()));
                reportParameterList.Add(new ReportParameter("TotalHours", TotalLaborHours.ToString()));
                reportParameterList.Add(new ReportParameter("TotalLaborCost", TotalLaborCost.ToString()));
                reportParameterList.Add(new ReportParameter("TotalRevenue", TotalRevenue.ToString()));
                // Null users prints "All". An empty array prints an empty string.
                reportParameterList.Add(new ReportParameter("Users", users == null ? "All" : string.Join(", ", users)));
                report.SetParameters(reportParameterList.ToArray());

                report.SubreportProcessing += new SubreportProcessingEventHandler(this.LocalReport_SubreportProcessing);
                Warning[] warnings;
                string[] streamids;
                string contentType, encoding, extension;
                // The PDF is rendered fully in memory. Warnings and stream IDs are not examined.
                byte[] pdfBuffer = report.Render("PDF", null, out contentType, out encoding, out extension, out streamids, out warnings);
                // FileMode.Create overwrites an existing file with the same name. OutParameters
                // then hold the report type, the full PDF path, and InParameters[4] or null.
                using (FileStream fs = new FileStream(Path.Combine(LANDAVELClientFolders.ReportsPath, fileName), FileMode.Create))
                {
                    fs.Write(pdfBuffer, 0, pdfBuffer.Length);
                }

                (state as OperationalState).OutParameters = new object[] { Reports.LaborVsRevenue, Path.Combine(LANDAVELClientFolders.ReportsPath, fileName), (state as OperationalState).InParameters.Length > 4 ? (state as OperationalState).InParameters[4] : null };

                // Event handlers run on the thread that built the report, which is a pool thread
                // when the build was queued asynchronously.
                if (OperationProgress != null)
                    OperationProgress(this, new ProgressEventArgs(100, null));
                (state as OperationalState).OperationState = OperationStates.Completed;
                if (OperationCompleted != null)
                    OperationCompleted(this, new OperationsEventArgs(state as OperationalState));
            }
            catch (Exception ex)
            {
                (state as OperationalState).Message = ex.Message;
                (state as OperationalState).OperationState = OperationStates.FailedWithError;
                // Every exception from the try block ends here and is not rethrown. The caller
                // learns of it only through the state and this event.
                if (OperationFailed != null)
                    OperationFailed(this, new OperationsEventArgs(state as OperationalState));
            }
        }

        /// <summary>
        /// Must be paired with AddUsernameParameters on the same array. For two users this gives
        /// "and j.[Username] in ( ?,? ) ". An empty array still gets one placeholder, because "in (
        /// )" is not valid SQL.
        /// </summary>
        private static string UsernameFilter(string[] users)
        {
            int count = users.Length > 0 ? users.Length : 1;
            return string.Format("and j.[Username] in ( {0} ) ", string.Join(",", Enumerable.Repeat("?", count).ToArray()));
        }

        /// <summary>
        /// Null adds nothing, matching a query that had no filter appended. An empty array binds
        /// one empty string to the single placeholder, so only empty usernames match. Null entries
        /// are bound as empty strings.
        /// </summary>
        private static void AddUsernameParameters(OleDbCommand cmd, string[] users)
        {
            if (users == null)
                return;
            if (users.Length == 0)
                cmd.Parameters.Add("u0", OleDbType.VarWChar).Value = string.Empty;
            for (int i = 0; i < users.Length; i++)
                cmd.Parameters.Add("u" + (i + 1), OleDbType.VarWChar).Value = users[i] ?? string.Empty;
        }

        /// <summary>
        /// Asynchronous calls queue the builder and return at once, so the outcome arrives only
        /// through the Operation events and the state. Synchronous calls run the builder on the
        /// caller's thread and then store the state in OpState.
        /// </summary>
        public void StartBuildReport(Reports report, object[] parameters, bool asynchronous)
        {
            // The builder receives this state object and writes its status, message and outputs
            // into it.
            OperationalState state = new OperationalState() { Operation = Operations.CutLogLaborReport, OperationState = OperationStates.NotStarted, InParameters = parameters };
            switch (report)
            {
                case Reports.CutLogLabor:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuilClientCutlogLaborReport), state);
                    else
                    {
                        InnerBuilClientCutlogLaborReport(state);
                        OpState = state;
                    }
                    break;
                case Reports.LaborVsRevenue:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuildLaborVsRevenueReport), state);
                    else
                    {
                        InnerBuildLaborVsRevenueReport(state);
                        OpState = state;
                    }
                    break;
                case Reports.JobSummaryAuto:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuildJobSummaryAutoReport), state);
                    else
                    {
                        InnerBuildJobSummaryAutoReport(state);
                        OpState = state;
                    }
                    break;
                case Reports.FDCutLogExtWithMaterial:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuildAccountingFDCutLogWithMaterialReport), state);
                    else
                    {
                        InnerBuildAccountingFDCutLogWithMaterialReport(state);
                        OpState = state;
                    }
                    break;
                case Reports.ClientCutsSummary:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuildClientCutsSummaryReport), state);
                    else
                    {
                        InnerBuildClientCutsSummaryReport(state);
                        OpState = state;
                    }
                    break;
                case Reports.ClientFDCutLog:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuildClientFDCutLogReport), state);
                    else
                    {
                        InnerBuildClientFDCutLogReport(state);
                        OpState = state;
                    }
                    break;
                case Reports.EployeeVSCuts:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuildEmployeeVSMaterialReport), state);
                    else
                    {
                        InnerBuildEmployeeVSMaterialReport(state);
                        OpState = state;
                    }
                    break;
                case Reports.CutsSummary:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuildCutsSummaryReport), state);
                    else
                    {
                        InnerBuildCutsSummaryReport(state);
                        OpState = state;
                    }
                    break;
                case Reports.CutsSummaryLinked:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuildCutsSummaryLinkedReport), state);
                    else
                    {
                        InnerBuildCutsSummaryLinkedReport(state);
                        OpState = state;
                    }
                    break;
                case Reports.InventoryStock:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuildInventoryInStockReport), state);
                    else
                    {
                        InnerBuildInventoryInStockReport(state);
                        OpState = state;
                    }
                    break;
                case Reports.FilmConsumption:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuildFilmConsumptionReport), state);
                    else
                    {
                        InnerBuildFilmConsumptionReport(state);
                        OpState = state;
                    }
                    break;
                case Reports.FilmConsumptionSummary:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuildFilmConsumptionSummaryReport), state);
                    else
                    {
                        InnerBuildFilmConsumptionSummaryReport(state);
                        OpState = state;
                    }
                    break;
                case Reports.JobDetailed:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuildJobDetailedReport), state);
                    else
                    {
                        InnerBuildJobDetailedReport(state);
                        OpState = state;
                    }
                    break;
                case Reports.JobSummary:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuildJobSummaryReport), state);
                    else
                    {
                        InnerBuildJobSummaryReport(state);
                        OpState = state;
                    }
                    break;
                case Reports.ClientFDCutLogExt:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuilClientFDCutlogExtReport), state);
                    else
                    {
                        InnerBuilClientFDCutlogExtReport(state);
                        OpState = state;
                    }
                    break;
                // These three report kinds share one builder, which receives the same parameters.
                case Reports.Job:
                case Reports.JobToCustomer:
                case Reports.Invoice:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuildJobReport), state);
                    else
                    {
                        InnerBuildJobReport(state);
                        OpState = state;
                    }
                    break;
                case Reports.LaborSummary:
                    if (asynchronous)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(InnerBuildLaborSummaryReport), state);
                    else
                    {
                        InnerBuildLaborSummaryReport(state);
                        OpState = state;
                    }
                    break;
                // An unlisted report starts nothing and raises no events.
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds one row to the dataset's Global table (logo, company name, address lines, contacts
        /// and contact person) and registers that table as a report data source. Because ds and
        /// datasources are passed by ref, a null argument is replaced and the caller sees the new
        /// object.
        /// </summary>
        public void FillCompanyInfo(OleDbConnection connection, ref DataSetReporting ds, ref List<ReportDataSourceInfo> datasources)
        {
            bool closeConnection = false;
            // A connection opened here is owned here and closed in the finally block. A
            // caller-supplied connection is left open.
            if (connection == null)
            {
                connection = new System.Data.OleDb.OleDbConnection(AccountingConnectionString);
                connection.Open();
                closeConnection = true;
            }
            if (ds == null)
                ds = new DataSetReporting();
            if (datasources == null)
                datasources = new List<ReportDataSourceInfo>();
            try
            {
                Image logo = Properties.Resources.fvdlogo;
                Dictionary<string, object> companyInfo = new Dictionary<string, object>();
                // The aliases a1, b1, b2 and b3 let the loop below group columns by first letter:
                // Address goes to the first address line, and City, State and Zip go to the
                // second.
                using (OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("select Name,Address as a1,City as b1,State as b2,Zip as b3,Phone,Fax, Contact from OptionsCompany;", connection))
                {
                    using (OleDbDataReader r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            // DBNull columns are skipped. If OptionsCompany has more than one row,
                            // adding a column name already present throws ArgumentException.
                            for (int i = 0; i < r.FieldCount; i++)
                                if (r[i] != DBNull.Value)
                                    companyInfo.Add(r.GetName(i), r[i]);
                        }
                    }
                }
                // The logo is taken from the configured file if it exists, otherwise from the path
                // stored in OptionsPath. If neither file exists, the built-in resource is kept.
                string logopath = LANDAVELClientFolders.CompanyLogoPath;
                if (!File.Exists(logopath))
                {
                    using (OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("select LogoPath from OptionsPath;", connection))
                    {
                        object v = cmd.ExecuteScalar();
                        if (v != null && v != DBNull.Value)
                            logopath = v.ToString();
                    }
                }
                if (File.Exists(logopath))
                    logo = Image.FromFile(logopath);

                var gt = ds.Tables["Global"];
                System.IO.MemoryStream img = new MemoryStream();
                // The image is stored as BMP bytes, and the stream's internal buffer goes into the
                // first Global column.
                logo.Save(img, ImageFormat.Bmp);
                List<string> adr1 = new List<string>();
                List<string> adr2 = new List<string>();
                List<string> contacts = new List<string>();
                foreach (KeyValuePair<string, object> kvp in companyInfo)
                {
                    if (kvp.Key.StartsWith("a"))
                        adr1.Add(kvp.Value.ToString());
                    if (kvp.Key.StartsWith("b"))
                        adr2.Add(kvp.Value.ToString());
                    if (kvp.Key == "Phone")
                        contacts.Add(kvp.Value.ToString());
                    // Fax is added only when it is a non-empty string, with a "fax:" prefix. Phone
                    // is added whenever it is not null.
                    if (kvp.Key == "Fax" && !string.IsNullOrEmpty(kvp.Value as string))
                        contacts.Add(string.Format("fax:{0}", kvp.Value));
                }
                // Values are positional: image, name, address joined by "; ", empty, contacts
                // joined by ", ", two empty strings, city/state/zip joined by "; ", then contact.
                // A missing name or contact becomes an empty string.
                gt.Rows.Add(img.GetBuffer(), companyInfo.ContainsKey("Name") ? companyInfo["Name"] : string.Empty,
                    string.Join("; ", adr1.ToArray()), string.Empty, string.Join(", ", contacts.ToArray()), "", "", string.Join("; ", adr2.ToArray()),
                    companyInfo.ContainsKey("Contact") ? companyInfo["Contact"] : string.Empty);
                datasources.Add(new ReportDataSourceInfo(ds, new string[] { "Global" }));
            }
            finally
            {
                // Only a connection this method opened is closed, and only if it is still open.
                if (closeConnection)
                {
                    if (connection.State == System.Data.ConnectionState.Open)
                        connection.Close();
                }
            }
        }
    }
}
