/*
 * Builds two cut-log reports from an OleDb cut-log database into a typed DataSetReporting and
 * renders them through RDLC local reports into PDF files. Each builder takes an OperationalState
 * whose InParameters is a positional object array, raises OperationStarted, and ends by raising
 * either OperationCompleted with OutParameters set or OperationFailed with the exception message.
 * The per-cut report reads cuts joined with users and order types, optionally limited to chosen
 * makes. The labor report first groups cuts by VIN and user, adds up labor hours per distinct
 * title, and then totals length, area and calculated values per user. Both reports can adjust
 * widths through a title-keyed catalog and can price each cut with a PriceTableCalculator when a
 * price table id is supplied.
 */
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Reports.Model;
using LANDAVEL.Client.Reports.Model.Enum;
using TalneVan;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace LANDAVEL.Client.Reports.Providers
{
    public partial class ReportingOLEController : OLEController
    {
        #region Report Builders
        /// <summary>
        /// Expects InParameters to hold 15 items in this order: user, search terms, start date, end
        /// date, report folder, file name, price table name, price table id, culture, makes, extra
        /// length, normalize flag, width catalog, width and vehicle filter. A null price table id
        /// turns off pricing. A null makes array turns off the make filter. The PDF is only written
        /// when FileType is "pdf". OutParameters always carries the report type, the target path,
        /// the vehicle filter and the filled dataset, so callers can use the data without a file.
        /// </summary>
        private void InnerBuildClientFDCutLogReport(object state)
        {
            ((OperationalState)state).OperationState = EntityModel.OperationStates.InProgress;
            // The state is marked InProgress before listeners are notified, so handlers see the
            // current state.
            if (OperationStarted != null)
                this.OperationStarted(this, new EntityModel.OperationsEventArgs(state as OperationalState));

            // Every index below has to match the caller's array layout exactly, because a shifted
            // item either fails the conversion or lands in the wrong variable.
            string user = ((object[])((OperationalState)state).InParameters)[0].ToString();
            string searchTerms = ((object[])((OperationalState)state).InParameters)[1].ToString();
            DateTime date1 = Convert.ToDateTime(((object[])((OperationalState)state).InParameters)[2]);
            DateTime date2 = Convert.ToDateTime(((object[])((OperationalState)state).InParameters)[3]);
            string repFolder = ((object[])((OperationalState)state).InParameters)[4].ToString();
            string fileName = ((object[])((OperationalState)state).InParameters)[5] as string;
            string priceTableName = ((object[])((OperationalState)state).InParameters)[6].ToString();

            string priceTableId = ((object[])((OperationalState)state).InParameters)[7] as string;//价格表关向编码
            // A null id selects "Price", while any non-null id, including an empty one, selects
            // "OpenDbPrice".
            string TableflagName = priceTableId == null ? "Price" : "OpenDbPrice";

            CultureInfo currentCulture = ((object[])((OperationalState)state).InParameters)[8] as CultureInfo;
            NumberFormatInfo format = currentCulture.NumberFormat;
            string[] searchMakes = ((object[])((OperationalState)state).InParameters)[9] as string[];
            double length = Convert.ToDouble(((object[])((OperationalState)state).InParameters)[10]);
            bool normalize = Convert.ToBoolean(((object[])((OperationalState)state).InParameters)[11]);
            Dictionary<string, double[]> catalog = ((object[])((OperationalState)state).InParameters)[12] as Dictionary<string, double[]>;
            double FdWidth = Convert.ToDouble(((object[])((OperationalState)state).InParameters)[13]);
            string vehicleFilter = ((object[])((OperationalState)state).InParameters)[14] as string;

            // Both connections are opened inside the try block and closed in finally. The price
            // calculator built below uses them, so they must stay open until the cut rows have
            // been read.
            OleDbConnection conFD = new OleDbConnection(ClientConnectionString);
            OleDbConnection connRegistry = new System.Data.OleDb.OleDbConnection(ClientRegConnectionString);

            try
            {
                conFD.Open();
                connRegistry.Open();
                CryptoOLEController crypto = new CryptoOLEController();
                // Trial mode is the negation of the lock check. Only in trial mode does the
                // effective permission set need the Customers flag. Outside trial mode this check
                // is skipped.
                bool trialMode = !crypto.CheckLockMD5(Guid.NewGuid().ToString());
                Config.GlobalConfigInfo cfg = new Config.GlobalConfigInfo();
                cfg.Load();
                if (trialMode && (cfg.EffectiveReportPermissions & EntityModel.ReportPermissions.Customers) != EntityModel.ReportPermissions.Customers)
                    throw new UnauthorizedAccessException("Insifficient privileges");

                // The folder is created if needed so that the FileStream below can open a file
                // inside it.
                if (!Directory.Exists(repFolder))
                    Directory.CreateDirectory(repFolder);

                // The default name joins the user and the current local time, and the space in the
                // pattern becomes an underscore. "hh" is a 12-hour clock, so a morning run and an
                // evening run at the same clock time produce the same name.
                if (String.IsNullOrEmpty(fileName))
                    fileName = String.Format("{0}_{1}.pdf", user, DateTime.Now.ToString("MMddyyy hhmm")).Replace(" ", "_");

                reportType = Model.Enum.Reports.ClientFDCutLog;

                LANDAVEL.Client.Framework.Services.PriceTableCalculator calculator = null;
                if (!string.IsNullOrEmpty(priceTableId))
                {
                    // Throws FormatException for an id that is not a GUID. The catch block turns
                    // that into a failed operation.
                    calculator = new LANDAVEL.Client.Framework.Services.PriceTableCalculator(
                        new Guid(priceTableId),
                        connRegistry, conFD,
                        priceTableService);
                    calculator.Initialize();
                }

                // Cut rows reference thumbnail files by name, and ReadImage resolves them against
                // this folder.
                string thumbsPath = InitThumbnailsFolder();
                DataSetReporting ds = new DataSetReporting();
                List<ReportParameter> pars = new List<ReportParameter>();
                pars.Add(new ReportParameter("DateStart", date1.ToString()));
                pars.Add(new ReportParameter("DateEnd", date2.ToString()));
                // DISTINCT removes duplicate rows, which can arise when the LIKE joins match more
                // than one user or filter entry for the same cut.
                StringBuilder sb = new StringBuilder(
                    "SELECT distinct c.CutID, c.[TimeStamp], c.[Title], u.[FullName] as Username, c.[VIN],  t.ShortName as OrderType, c.OrderID, c.Width, c.Length,c.FDCode, c.Price, c.[Comments],c.[ThumbnailFile] ");
                // Jet SQL needs each join after the first wrapped in its own parentheses. The
                // three opening brackets here are balanced by the two closings in these appends
                // and the one at the start of the WHERE clause, whether or not the filter join is
                // added.
                sb.Append("from (((Cuts c left join Users u on u.Username like c.Username ) ");
                sb.Append("inner join K_OrderTypes t on t.OrderTypeID = c.OrderType) ");
                if (searchMakes != null)
                    sb.Append("inner join ReportFilter r on c.Title like r.ItemID + '%'");
                // OleDb binds "?" markers by position, so the start date must be added before the
                // end date.
                sb.Append(") where c.[TimeStamp] >=? and  c.[TimeStamp] <= ? ");
                if (searchMakes != null)
                    sb.Append("and r.ItemName = 'Make' ");
                sb.Append("order by  c.[TimeStamp] desc;");
                using (OleDbConnection con = new System.Data.OleDb.OleDbConnection(CutLogConnectionString))
                {
                    con.Open();
                    if (searchMakes != null)
                    {

                        // ReportFilter lives in the cut-log database and is reused on every run.
                        // Rows from earlier runs are deleted first so that only the current makes
                        // take part in the join.
                        using (OleDbCommand cmd = new OleDbCommand("delete from ReportFilter;", con))
                        {
                            cmd.ExecuteNonQuery();
                        }


                        // A single prepared command is reused for every make, with only its one
                        // positional value replaced each time.
                        using (OleDbCommand cmd = new OleDbCommand("insert into ReportFilter(ItemID, ItemName) values (?,'Make');", con))
                        {

                            foreach (string make in searchMakes)
                            {
                                // Clearing stops parameters from piling up, because otherwise each
                                // iteration would bind an extra value.
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@ItemID", make);
                                cmd.ExecuteNonQuery();
                            }

                        }
                    }

                    using (OleDbCommand cmd = new OleDbCommand(sb.ToString(), con))
                    {
                        cmd.Parameters.Add("@startDate", OleDbType.Date).Value = date1.Date;
                        // The end bound covers the whole end day. An end date with any time of day
                        // becomes that day at 23:59:59, so cuts made late that day are included,
                        // while the start is truncated to midnight.
                        cmd.Parameters.Add("@finishDate", OleDbType.Date).Value = date2.Date.Add(new TimeSpan(23, 59, 59));
                        using (OleDbDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                // The configured extra length is added to every cut before any
                                // area or length is derived.
                                double L = Convert.ToDouble(r["Length"]) + length;
                                double W = Convert.ToDouble(r["Width"]);
                                // Width is replaced only when normalizing is on and a catalog key
                                // appears in the title as "_[key]_". For example, key "A1" matches
                                // "Door_[A1]_Left". The first matching key in dictionary
                                // enumeration order wins, and the others are ignored.
                                if (catalog != null && normalize)
                                {
                                    string title = r["Title"].ToString();
                                    foreach (KeyValuePair<string, double[]> kvp in catalog)
                                    {
                                        if (title.Contains(String.Format("_[{0}]_", kvp.Key)))
                                        {
                                            W = NormalizeWidth(Convert.ToDouble(r["Width"]), kvp.Value, FdWidth);
                                            break;
                                        }
                                    }
                                }

                                // Without a calculator the value stays 0 for every row.
                                double blueFt = 0;
                                if (calculator != null)
                                {
                                    // Receives the area W*L/144. For example, W=60 and L=120 give
                                    // an area of 50.
                                    blueFt = calculator.Calculate(r["Title"] as string, W * L / 144, r["FDCode"] as string);
                                }

                                // The values are positional and must follow the FDCutLog column
                                // order. The row gets the adjusted width, the length divided by 12
                                // (120 becomes 10) and the area W*L/144. A null thumbnail column
                                // yields ReadImage(..., null), and Comments is written into two
                                // columns.
                                ds.FDCutLog.Rows.Add(new object[] {
                                    r["CutID"],
                                    r["Username"],
                                    r["OrderID"],
                                    r["OrderType"],
                                    r["VIN"],
                                    r["Timestamp"],
                                    r["Title"] ,
                                    W,
                                    L / 12,
                                    null,
                                    ReadImage(thumbsPath, r["ThumbnailFile"] == DBNull.Value ? null: r["ThumbnailFile"].ToString()),
                                    r["Comments"],
                                     r["FDCode"],
                                     W*L/144,
                                     null, //cutsaver
                                     blueFt,
                                     r["Comments"]
                                });
                            }
                        }
                    }
                }

                // Fills the CustomerInfo table, which the data source below exposes to the report
                // alongside FDCutLog.
                FillCustomerInfo(ds, connRegistry);

                if (!String.IsNullOrEmpty(FileType) && FileType.ToLower() == "pdf")
                {
                    // dataSources is a shared instance field, so it is reset before this report's
                    // tables are registered.
                    dataSources.Clear();
                    dataSources.Add(new ReportDataSourceInfo(ds, new string[] { "FDCutLog", "CustomerInfo" }));

                    ReportViewer ReportViewer1 = new ReportViewer();
                    ReportViewer1.LocalReport.ReportPath = Path.Combine(Config.LANDAVELClientFolders.RDLCPath, "ReportFDCutLogClient.rdlc");
                    foreach (ReportDataSourceInfo rds in dataSources)
                        foreach (string tableName in rds.TableNames)
                            ReportViewer1.LocalReport.DataSources.Add(new ReportDataSource(String.Format("{0}_{1}", rds.DS.DataSetName, tableName), rds.DS.Tables[tableName]));

                    ReportViewer1.LocalReport.SetParameters(pars.ToArray());

                    Warning[] warnings;
                    string[] streamIds;
                    string mimeType;
                    string enc;
                    string extension;
                    byte[] bytes = ReportViewer1.LocalReport.Render("PDF", null, out mimeType, out enc, out extension, out streamIds, out warnings);

                    // FileMode.Create overwrites an existing file with the same name.
                    using (FileStream fs = new System.IO.FileStream(Path.Combine(repFolder, fileName), FileMode.Create))
                    {
                        fs.Write(bytes, 0, bytes.Length);
                    }
                }
                ((OperationalState)state).OutParameters = new object[] { Model.Enum.Reports.ClientFDCutLog, Path.Combine(repFolder, fileName), vehicleFilter, ds };
                if (OperationProgress != null)
                    this.OperationProgress(this, new EntityModel.ProgressEventArgs(100, null));

                ((OperationalState)state).OperationState = EntityModel.OperationStates.Completed;
                if (OperationCompleted != null)
                    this.OperationCompleted(this, new EntityModel.OperationsEventArgs(state as OperationalState));
            }
            catch (Exception ex)
            {
                ((OperationalState)state).Message = ex.Message;
                ((OperationalState)state).OperationState = EntityModel.OperationStates.Error;
                if (OperationFailed != null)
                    this.OperationFailed(this, new EntityModel.OperationsEventArgs(state as OperationalState));
            }
            finally
            {
                // Runs whether or not the report succeeded, and releases the connections the
                // calculator borrowed.
                conFD.Close();
                connRegistry.Close();
            }
        }

        /// <summary>
        /// Writes 'n/a' into every empty or null VIN whose timestamp lies in the range. This
        /// changes the stored rows, and it lets the labor queries, which skip null VINs, still
        /// count those cuts. Both bounds are used exactly as given, with no end-of-day widening.
        /// The transaction may be null, as in the only call shown.
        /// </summary>
        private void FillEmptyVins(DateTime d1, DateTime d2, OleDbConnection connection, OleDbTransaction transaction)
        {
            using (OleDbCommand cmd = new OleDbCommand("update Cuts set VIN ='n/a' where (VIN is null or VIN ='') and Timestamp>=? and Timestamp<=?;", connection, transaction))
            {
                cmd.Parameters.Add("@d1", OleDbType.Date).Value = d1;
                cmd.Parameters.Add("@d2", OleDbType.Date).Value = d2;
                cmd.ExecuteNonQuery();
            }
        }

        #region reports for finances
        /// <summary>
        /// Returns the number of synchronized users, or 0 when no cut-log folder is configured or
        /// the database file is not there.
        /// </summary>
        private int SynchronizeFdUsers()
        {
            string cutLogPath = Config.FDFolders.ObtainFDCutLogPath();
            int usersCount = 0;
            if (!String.IsNullOrEmpty(cutLogPath))
            {
                string dbPath = Path.Combine(cutLogPath, "LANDAVELLog40.mdb");
                if (File.Exists(dbPath))
                    usersCount = new AccountingOLEController(null, Config.LANDAVELAccountingFolders.DBFullPath).SynchronizeFDUsers(dbPath);
            }
            return usersCount;
        }

        /// <summary>
        /// Expects InParameters to hold 10 items: start date, end date, price table id, culture,
        /// extra length, normalize flag, width catalog, width, users and vehicle filter. Three
        /// queries on one cut-log connection run in a fixed order. The first collects distinct
        /// titles per VIN and user. The second counts cuts per VIN and user, turns the titles into
        /// labor hours and creates each user's totals entry. The third emits one row per cut and
        /// adds to those totals. The PDF always goes to the configured reports folder.
        /// </summary>
        private void InnerBuilClientCutlogLaborReport(object state)
        {
            ((OperationalState)state).OperationState = EntityModel.OperationStates.InProgress;
            if (OperationStarted != null)
                this.OperationStarted(this, new EntityModel.OperationsEventArgs(state as OperationalState));

            DateTime date1 = Convert.ToDateTime(((object[])((OperationalState)state).InParameters)[0]);
            DateTime date2 = Convert.ToDateTime(((object[])((OperationalState)state).InParameters)[1]);
            String priceTableId = ((object[])((OperationalState)state).InParameters)[2] as string;

            CultureInfo currentCulture = ((object[])((OperationalState)state).InParameters)[3] as CultureInfo;
            NumberFormatInfo format = currentCulture.NumberFormat;
            double length = Convert.ToDouble(((object[])((OperationalState)state).InParameters)[4]);
            bool normalize = Convert.ToBoolean(((object[])((OperationalState)state).InParameters)[5]);
            Dictionary<string, double[]> catalog = ((object[])((OperationalState)state).InParameters)[6] as Dictionary<string, double[]>;
            double FdWidth = Convert.ToDouble(((object[])((OperationalState)state).InParameters)[7]);
            string[] searchUsers = ((object[])((OperationalState)state).InParameters)[8] as string[];
            string vehicleFilter = ((object[])((OperationalState)state).InParameters)[9] as string;
            // A null users array means no filter. An empty array becomes one empty string, so the
            // IN list still has a placeholder and matches only empty usernames and null ones,
            // rather than producing invalid "in ()" SQL.
            string[] userFilterValues = searchUsers == null ? null : (searchUsers.Length == 0 ? new string[] { String.Empty } : searchUsers);
            // Builds one marker per value, so users {"ann","bob"} give "?,?".
            string userFilterMarks = userFilterValues == null ? null : String.Join(",", userFilterValues.Select(v => "?"));

            string thumbsPath = InitThumbnailsFolder();

            OleDbConnection connectionReg = null;
            OleDbConnection connectionFD = null;
            try
            {
                // Users are synchronized before the permission check and before any query.
                SynchronizeFdUsers();
                //check premissions
                CryptoOLEController crypto = new CryptoOLEController();
                bool trialMode = !crypto.CheckLockMD5(Guid.NewGuid().ToString());
                Config.GlobalConfigInfo cfg = new Config.GlobalConfigInfo();
                cfg.Load();
                // Same trial-mode gate as the per-cut report, but here the Sales flag is required.
                if (trialMode && (cfg.EffectiveReportPermissions & EntityModel.ReportPermissions.Sales) != EntityModel.ReportPermissions.Sales)
                    throw new UnauthorizedAccessException("Insifficient privileges");

                reportType = Model.Enum.Reports.CutLogLabor;
                if (!Directory.Exists(Config.LANDAVELClientFolders.ReportsPath))
                    Directory.CreateDirectory(Config.LANDAVELClientFolders.ReportsPath);

                // The file name has a fixed "CutlogLabor" prefix plus the local time, so two runs
                // in the same minute overwrite each other.
                string fileName = String.Format("{0}_{1}.pdf", "CutlogLabor", DateTime.Now.ToString("MMddyyy hhmm")).Replace(" ", "_");
                DataSetReporting ds = new DataSetReporting();
                List<ReportParameter> pars = new List<ReportParameter>();
                pars.Add(new ReportParameter("DateStart", date1.ToShortDateString()));
                pars.Add(new ReportParameter("DateEnd", date2.ToShortDateString()));

                LANDAVEL.Client.Framework.Services.PriceTableCalculator calculator = null;
                if (!string.IsNullOrEmpty(priceTableId))
                {
                    // These connections are only created when a price table id is given. That is
                    // why finally checks them for null before closing.
                    connectionReg = new System.Data.OleDb.OleDbConnection(ClientRegConnectionString);
                    connectionReg.Open();

                    connectionFD = new System.Data.OleDb.OleDbConnection(ClientConnectionString);
                    connectionFD.Open();

                    calculator = new LANDAVEL.Client.Framework.Services.PriceTableCalculator(
                        new Guid(priceTableId),
                        connectionReg, connectionFD,
                        priceTableService);
                    calculator.Initialize();
                }

                // Keys are "VIN-username" in lower case, with "n/a" for a null user. For example,
                // VIN "V1" and user "Ann" give the key "v1-ann".
                Dictionary<string, List<string>> groupByTitle = new Dictionary<string, List<string>>();
                // Each user maps to five totals: [0] cut count, [1] labor hours, [2] length
                // divided by 12, [3] area W*L/144, [4] calculated price value.
                Dictionary<string, double[]> statByUser = new Dictionary<string, double[]>();
                // The fallback to laborList[0] below requires this list to have at least one entry
                // whenever a title lookup finds nothing.
                LaborList laborList = new AccountingOLEController(null, null).GetLaborList();
                // Cleared before FillCompanyInfo, which receives the list by ref, so what it adds
                // stays alongside the entry added next.
                dataSources.Clear();
                FillCompanyInfo(null, ref ds, ref dataSources);

                dataSources.Add(new ReportDataSourceInfo(ds, new string[] { "FDCutLogVINHeader", "FDCutLog", "UserStat" }));
                using (OleDbConnection conn = new System.Data.OleDb.OleDbConnection(CutLogConnectionString))
                {
                    conn.Open();
                    // Must run before the queries so that blank VINs already read 'n/a' and pass
                    // the "is not null" filters.
                    FillEmptyVins(date1, date2, conn, null);

                    StringBuilder sb = new StringBuilder("select distinct c.VIN, c.Username, c.Title from Cuts c ");
                    // VINs starting with 'EmpID:' are left out of all three queries.
                    sb.Append("where c.Timestamp>=? and c.Timestamp<=? and c.VIN is not null and c.VIN not like 'EmpID:%' ");
                    if (searchUsers != null)
                        sb.AppendFormat(" and (c.Username in ({0}) or c.Username is null)", userFilterMarks);
                    // Grouping by all three columns leaves each title once per VIN and user, so
                    // repeated cuts of the same title add its labor only once.
                    sb.Append("group by c.VIN, c.Username, c.Title;");
                    using (OleDbCommand cmd = new OleDbCommand(sb.ToString(), conn))
                    {
                        // Date markers come first, then one user value per "?" in the same order
                        // as the IN list.
                        cmd.Parameters.Add("@d1", OleDbType.Date).Value = date1;
                        cmd.Parameters.Add("@d2", OleDbType.Date).Value = date2;
                        if (userFilterValues != null)
                            foreach (string userValue in userFilterValues)
                                cmd.Parameters.AddWithValue("@user", userValue ?? String.Empty);
                        using (OleDbDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                string key = string.Format("{0}-{1}", r["VIN"], r["Username"] == DBNull.Value ? "n/a" : r["Username"]).ToLower();
                                if (!groupByTitle.ContainsKey(key))
                                    groupByTitle.Add(key, new List<string>());
                                groupByTitle[key].Add(r["Title"].ToString());
                            }
                        }
                    }

                    // Uses the same filters as the title query, so its VIN and user pairs produce
                    // the same keys as groupByTitle.
                    sb = new StringBuilder("select distinct c.VIN, c.Username, count (c.CutID) as cn from Cuts c ");
                    sb.Append("where c.Timestamp>=? and c.Timestamp<=? and c.VIN is not null and c.VIN not like 'EmpID:%' ");
                    if (searchUsers != null)
                        sb.AppendFormat(" and (c.Username in ({0}) or c.Username is null)", userFilterMarks);
                    sb.Append("group by c.VIN, c.Username order by c.Username;");
                    using (OleDbCommand cmd = new OleDbCommand(sb.ToString(), conn))
                    {
                        cmd.Parameters.Add("@d1", OleDbType.Date).Value = date1;
                        cmd.Parameters.Add("@d2", OleDbType.Date).Value = date2;
                        if (userFilterValues != null)
                            foreach (string userValue in userFilterValues)
                                cmd.Parameters.AddWithValue("@user", userValue ?? String.Empty);
                        using (OleDbDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                // Usernames are lower-cased here and in the third query, so both
                                // refer to the same totals entry.
                                string username = r["Username"] == DBNull.Value ? "n/a" : r["Username"].ToString().ToLower();
                                int count = Convert.ToInt32(r["cn"]);
                                double laborTime = 0;

                                string key = string.Format("{0}-{1}", r["VIN"], r["Username"] == DBNull.Value ? "n/a" : r["Username"]).ToLower();
                                if (groupByTitle.ContainsKey(key))
                                {
                                    foreach (string title in groupByTitle[key])
                                    {
                                        // The first labor entry whose name appears in the title,
                                        // ignoring case, wins. If none does, the entry named
                                        // "#default#" is used, and after that the first entry. An
                                        // empty title skips both lookups and goes straight to the
                                        // first entry. For example, titles "hood" and "door" with
                                        // hours 1 and 0.5 give a labor time of 1.5.
                                        LaborInfo info = string.IsNullOrEmpty(title) ? null : laborList.Find(l => title.ToLower().Contains(l.Name.ToLower()));
                                        if (info == null)
                                            info = string.IsNullOrEmpty(title) ? null : laborList.Find(l => l.Name == "#default#");
                                        if (info == null)
                                            info = laborList[0];
                                        laborTime += info.Hours;
                                    }
                                }
                                //labor time per one VIN should not depend on number of pieces cut.
                                ds.FDCutLogVINHeader.Rows.Add(new object[] { r["VIN"], count, false, laborTime, username });
                                // The first pair seen for a user creates its totals and later
                                // pairs add to them. Slots 2 to 4 start at zero and are filled by
                                // the per-cut query.
                                if (statByUser.ContainsKey(username.ToLower()))
                                {
                                    statByUser[username][0] += count;
                                    statByUser[username][1] += laborTime;
                                }
                                else
                                {
                                    statByUser.Add(username, new double[] { count, laborTime, 0, 0, 0 });
                                }
                            }
                        }
                    }
                    sb = new StringBuilder();
                    // DISTINCT on CutID keeps one row per cut even if the left join to Users
                    // matches more than once. Unlike the other two queries there is no grouping or
                    // ordering here.
                    sb.Append("select distinct c.CutID, c.Username, c.OrderID,c.VIN,c.Timestamp,c.Title,c.Width,c.Length,c.Price,c.Comments,c.ThumbnailFile, c.FDCode from Cuts c ");
                    sb.Append("left join Users u on u.Username = c.Username ");
                    sb.Append("where c.VIN is not null and c.VIN not like 'EmpID:%' ");
                    sb.Append("and c.Timestamp>=? and c.Timestamp<=? ");
                    if (searchUsers != null)
                        sb.AppendFormat(" and (c.Username in ({0}) or c.Username is null)", userFilterMarks);
                    using (OleDbCommand cmd = new OleDbCommand(sb.ToString(), conn))
                    {
                        cmd.Parameters.Add("@d1", OleDbType.Date).Value = date1;
                        cmd.Parameters.Add("@d2", OleDbType.Date).Value = date2;
                        if (userFilterValues != null)
                            foreach (string userValue in userFilterValues)
                                cmd.Parameters.AddWithValue("@user", userValue ?? String.Empty);
                        using (OleDbDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                string username = r["Username"] == DBNull.Value ? "n/a" : r["Username"].ToString().ToLower();
                                string thumbPath = Path.Combine(Config.LANDAVELClientFolders.ImportThumbnailsPath, r["ThumbnailFile"].ToString());
                                double W = Convert.ToDouble(r["Width"]);
                                // The extra length and the width normalization work the same way
                                // as in the per-cut report.
                                double L = Convert.ToDouble(r["Length"]) + length;

                                if (catalog != null && normalize)
                                {
                                    string title = r["Title"].ToString();
                                    foreach (KeyValuePair<string, double[]> kvp in catalog)
                                    {
                                        if (title.Contains(String.Format("_[{0}]_", kvp.Key)))
                                        {
                                            W = NormalizeWidth(Convert.ToDouble(r["Width"]), kvp.Value, FdWidth);
                                            break;
                                        }
                                    }
                                }

                                double blueFt = 0;
                                // Pricing is skipped for cuts with no FDCode, which leave the
                                // value at 0.
                                if (calculator != null && !string.IsNullOrEmpty(r["FDCode"] as string))
                                {
                                    blueFt = calculator.Calculate(r["Title"].ToString(), W * L / 144, r["FDCode"] as string);
                                }                                

                                // Order, order type and code columns are null in this layout, and
                                // the trailing nulls fill the extra columns positionally.
                                ds.FDCutLog.Rows.Add(new object[] {
                                r["CutID"],
                                username,
                                null,
                                null,
                                r["VIN"],
                                r["Timestamp"],
                                r["Title"] ,
                                W,
                                L/12,
                                null,
                                ReadImage(thumbsPath, r["ThumbnailFile"] == DBNull.Value ? null: r["ThumbnailFile"].ToString()),
                                r["Comments"],
                                null,
                                W*L/144,
                                null,
                                blueFt,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null
                            });

                                // Adds to the totals entry the second query created for this user.
                                // A user who appears here also appears there, because both queries
                                // use the same filters and the same lower-cased key.
                                statByUser[username][2] += L / 12;
                                statByUser[username][3] += W * L / 144;
                                statByUser[username][4] += blueFt;
                            }
                        }
                    }
                }

                //stat by users insert
                foreach (KeyValuePair<string, double[]> kvp in statByUser)
                    ds.UserStat.Rows.Add(new object[] {
                        kvp.Key, 
                        null, 
                        Convert.ToInt32(kvp.Value[0]), 
                        kvp.Value[1], 
                        0, 
                        kvp.Value[2], 
                        kvp.Value[3],
                        kvp.Value[4]            
                    });

                //set report parameters
                pars.Add(new ReportParameter("DateStart", date1.ToShortDateString()));
                pars.Add(new ReportParameter("DateEnd", date2.ToShortDateString()));
                // The report shows "All" when no user filter was given. Otherwise it shows the
                // supplied names joined with commas, as given, not lower-cased.
                pars.Add(new ReportParameter("Users", (searchUsers == null) ? "All" : string.Join(", ", searchUsers)));

                ReportViewer ReportViewer1 = new ReportViewer();
                // Each data source is named "DataSetName_TableName", covering the tables
                // FillCompanyInfo registered as well as the three added here.
                ReportViewer1.LocalReport.ReportPath = System.IO.Path.Combine(Config.LANDAVELClientFolders.RDLCPath, "ReportFDCutlogLabor.rdlc");

                ReportViewer1.LocalReport.DataSources.Clear();
                foreach (ReportDataSourceInfo rds in dataSources)
                    foreach (string tableName in rds.TableNames)
                        ReportViewer1.LocalReport.DataSources.Add(new ReportDataSource(String.Format("{0}_{1}", rds.DS.DataSetName, tableName), rds.DS.Tables[tableName]));

                ReportViewer1.LocalReport.SetParameters(pars.ToArray());
                // The handler supplies data to any subreports the RDLC contains, so it has to be
                // attached before Render.
                ReportViewer1.LocalReport.SubreportProcessing += LocalReport_SubreportProcessing;

                Warning[] warnings;
                string[] streamIds;
                string mimeType;
                string enc;
                string extension;
                byte[] bytes = ReportViewer1.LocalReport.Render("PDF", null, out mimeType, out enc, out extension, out streamIds, out warnings);

                // Written to the configured reports folder, which was created above if it was
                // missing.
                using (FileStream fs = new System.IO.FileStream(Path.Combine(Config.LANDAVELClientFolders.ReportsPath, fileName), FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                }
                ((OperationalState)state).OutParameters = new object[] { Model.Enum.Reports.CutLogLabor, Path.Combine(Config.LANDAVELClientFolders.ReportsPath, fileName), vehicleFilter };
                if (OperationProgress != null)
                    this.OperationProgress(this, new EntityModel.ProgressEventArgs(100, null));

                ((OperationalState)state).OperationState = EntityModel.OperationStates.Completed;
                if (OperationCompleted != null)
                    this.OperationCompleted(this, new EntityModel.OperationsEventArgs(state as OperationalState));
            }
            catch (Exception ex)
            {
                ((OperationalState)state).Message = ex.Message;
                ((OperationalState)state).OperationState = EntityModel.OperationStates.Error;
                if (OperationFailed != null)
                    this.OperationFailed(this, new EntityModel.OperationsEventArgs(state as OperationalState));
            }
            finally
            {
                // Connections are only closed when they were created and are still open. No
                // connection exists when no price table was given.
                if (connectionReg != null && connectionReg.State == ConnectionState.Open)
                    connectionReg.Close();

                if (connectionFD != null && connectionFD.State == ConnectionState.Open)
                    connectionFD.Close();
            }
        }
        #endregion
        #endregion
    }
}
