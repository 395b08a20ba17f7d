/*
 * Builds the vehicle job summary report and renders it to a PDF in the temp reports folder. It
 * checks report permissions and reads a positional parameter array from an OperationalState. It
 * then clears the client database's Report_Cuts table and has CollectCutsFromCutlog work against
 * it. The rows are filled in with vehicle names and per-square-foot costs, and grouped per VIN or
 * order into a typed DataSet. InnerBuildJobSummaryAutoReport reports its progress through the
 * OperationStarted, OperationProgress, OperationCompleted and OperationFailed events and writes
 * its results back into the same state object. It also sets the shared reportType and dataSources
 * fields, which LocalReport_SubreportProcessing reads when the viewer asks for sub-report data
 * during Render.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using LANDAVEL.Client.Config;
using System.Globalization;
using TalneVan;
using System.Linq;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Interfaces;
using LANDAVEL.Client.Reports.Model;

namespace LANDAVEL.Client.Reports.Providers
{
    public partial class ReportingOLEController : TalneVan.OLEController
    {
        /// <summary>
        /// Runs as a callback whose untyped state must be an OperationalState. InParameters is read
        /// by index from 0 to 18, so a shorter collection throws inside the try and ends as
        /// ExecutionFailed.
        /// </summary>
        private void InnerBuildJobSummaryAutoReport(object state)
        {
            ((OperationalState)state).OperationState = OperationStates.ExecutionPending;
            if (OperationStarted != null) OperationStarted(this, new OperationsEventArgs((OperationalState)state));
            try
            {
                // CheckLockMD5 gets a fresh random Guid on every call. When it returns false the
                // controller counts as locked, and the report may then only run if the global
                // permissions have the value 2 bit set.
                bool isLocked = !new CryptoOLEController().CheckLockMD5(Guid.NewGuid().ToString());
                GlobalConfigInfo globalConfig = new GlobalConfigInfo();
                globalConfig.Load();
                // For example, EffectiveReportPermissions 3 passes because 3 & 2 = 2, while 5 is
                // rejected because 5 & 2 = 0. When the controller is not locked, the permissions
                // are not consulted.
                if (isLocked && !(((int)globalConfig.EffectiveReportPermissions & 2) == 2))
                    throw new UnauthorizedAccessException("Insifficient privileges");
                string xmlDataFilePath = ((OperationalState)state).InParameters[0].ToString();
                string reportSavePath = ((OperationalState)state).InParameters[1].ToString();
                string tempReportsPath = ((OperationalState)state).InParameters[2].ToString();
                // The folder is created when absent because the rendered PDF is written into it at
                // the end. CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(tempReportsPath))
                    Directory.CreateDirectory(tempReportsPath);
                string reportFileName = ((OperationalState)state).InParameters[4].ToString();
                // The culture is cast with as, so a missing or wrong-typed value gives null, and
                // the NumberFormat access then throws into the catch.
                CultureInfo context = ((OperationalState)state).InParameters[5] as CultureInfo;
                NumberFormatInfo numberFormat = context.NumberFormat;
                // A null username means all users: the installer label stays "All", the default
                // file name uses "all", and the Users query below has no where clause.
                string username = ((OperationalState)state).InParameters[6] as string;
                DateTime dateStart = Convert.ToDateTime(((OperationalState)state).InParameters[7]);
                DateTime dateEnd = Convert.ToDateTime(((OperationalState)state).InParameters[8]);
                // A groupby of exactly "VIN" groups jobs by VIN; any other value, including null,
                // groups them by OrderId.
                string groupby = ((OperationalState)state).InParameters[9] as string;
                string priceTable = ((OperationalState)state).InParameters[10] as string;
                double hourRate = Convert.ToDouble(((OperationalState)state).InParameters[11]);
                bool isPrevRevenue = Convert.ToBoolean(((OperationalState)state).InParameters[12]);
                Dictionary<string, double[]> costPerUser = ((OperationalState)state).InParameters[13] as Dictionary<string, double[]>;
                double addonLaborFee = Convert.ToDouble(((OperationalState)state).InParameters[14]);
                // This flag selects the labor cost formula used later. True multiplies the matched
                // rule's HourAmount by its HourRate; false takes its flat Price.
                bool isMultiplyFilmSize = Convert.ToBoolean(((OperationalState)state).InParameters[15]);
                string revenuePriceType = ((OperationalState)state).InParameters[16] as string;
                string revenueFilmType = ((OperationalState)state).InParameters[17] as string;
                string payrollFilename = ((OperationalState)state).InParameters[18] as string;
                // reportType is a shared field that LocalReport_SubreportProcessing reads during
                // Render, so it has to be set before rendering. With JobSummaryAuto the handler
                // serves the JobSummaryHeader, JobSummary and Global tables.
                reportType = Reports.Model.Enum.Reports.JobSummaryAuto;
                DataSetReporting totalDataSet = new DataSetReporting();
                List<ReportParameter> reportParameterList = new List<ReportParameter>();
                string installer = "All";
                if (username != null)
                {
                    // The whole user list is fetched and searched with an exact, case-sensitive
                    // match. For example, DisplayName X and Username y give the label "X, y". With
                    // no match the label stays "All", although the username is still passed to the
                    // queries below.
                    UserInfo userInfo = new AccountingOLEController(null, null).GetUsers(null).Find(u => u.Username == username);
                    if (userInfo != null)
                        installer = string.Format("{0}, {1}", userInfo.DisplayName, userInfo.Username);
                }
                // A non-empty name in InParameters[3] is used as is. Otherwise the name joins
                // InParameters[0], the user (or "all") and the current local time. Every space,
                // including the one in the time pattern and any in the path text, then becomes an
                // underscore.
                string reportFilename = ((OperationalState)state).InParameters[3] as string;
                if (String.IsNullOrEmpty(reportFilename))
                {
                    reportFilename = string.Format("{0}_{1}_{2}.pdf", xmlDataFilePath, string.IsNullOrEmpty(username) ? "all" : username, DateTime.Now.ToString("MMddyyy hhmm"));
                    reportFilename = reportFilename.Replace(" ", "_");
                }
                // The names must match the parameters declared in the report definition. Both
                // dates are formatted with ToString() in the current culture.
                reportParameterList.Add(new ReportParameter("Installer", installer));
                reportParameterList.Add(new ReportParameter("DateStart", dateStart.ToString()));
                reportParameterList.Add(new ReportParameter("DateEnd", dateEnd.ToString()));
                reportParameterList.Add(new ReportParameter("GroupTypeName", groupby));
                // All three connections are created before the try so that the finally block can
                // close whichever ones are still open, no matter which step fails.
                OleDbConnection clientConnection = new OleDbConnection(ClientConnectionString);
                OleDbConnection cutLogConnection = new OleDbConnection(CutLogConnectionString);
                OleDbConnection accountingConnection = new OleDbConnection(AccountingConnectionString);
                List<LaborPriceItemInfo> priceItemInfoList = new List<LaborPriceItemInfo>();
                try
                {
                    clientConnection.Open();
                    // Report_Cuts is a scratch table that is emptied at the start of every run, so
                    // rows from an earlier report never mix into this one. It is cleared before
                    // CollectCutsFromCutlog is handed the same client connection.
                    using (OleDbCommand oleDbCommand = new OleDbCommand("delete from Report_Cuts", clientConnection))
                        oleDbCommand.ExecuteNonQuery();
                    accountingConnection.Open();
                    priceItemInfoList = LoadLaborPriceFactors(accountingConnection, username);
                    // dataSources is a shared field, cleared here so entries from a previous
                    // report are dropped. FillCompanyInfo receives it by reference before this
                    // report's entry is appended, so whatever ends up at index 0 is what
                    // LocalReport_SubreportProcessing reads.
                    dataSources.Clear();
                    FillCompanyInfo(accountingConnection, ref totalDataSet, ref dataSources);
                    accountingConnection.Close();
                    cutLogConnection.Open();
                    // The queries below read whatever Report_Cuts holds after this call, limited
                    // to nothing beyond what the call itself applied for the date range and user.
                    CollectCutsFromCutlog(clientConnection, cutLogConnection, dateStart, dateEnd, hourRate, costPerUser, addonLaborFee, username);
                    Dictionary<string, string> userFullNames = new Dictionary<string, string>();
                    // The where clause and its ? placeholder are added only when a username is
                    // given, so the parameter count always matches the SQL. OleDb binds by
                    // position, so the parameter's name plays no part.
                    using (OleDbCommand oleDbCommand = new OleDbCommand(string.Format("select [Username], FullName from Users{0};", string.IsNullOrEmpty(username) ? string.Empty : " where Username like ?"), cutLogConnection))
                    {
                        if (!string.IsNullOrEmpty(username))
                            oleDbCommand.Parameters.AddWithValue("@Username", username);
                        using (OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader())
                        {
                            // Dictionary.Add throws on a duplicate Username, and GetString throws
                            // on a null FullName. Either case aborts the report through the catch.
                            while (oleDbDataReader.Read())
                                userFullNames.Add(oleDbDataReader.GetString(0), oleDbDataReader.GetString(1));
                        }
                    }
                    cutLogConnection.Close();
                    // Copies the vehicle type, make, model and trim names onto each cut row by
                    // joining DownloadCart on FDCode and CarPattern on PatternID. Rows missing
                    // from any of the inner joins are not updated. This has to run before the
                    // price step, which matches on CarType.
                    using (OleDbCommand oleDbCommand = new OleDbCommand(string.Join(" ", "UPDATE ((CarPattern INNER JOIN", "(Report_Cuts INNER JOIN DownloadCart ON Report_Cuts.FDCode = DownloadCart.FDCode) ON CarPattern.PatternID = DownloadCart.PatternID)", "INNER JOIN VehicleTrimLevel ON CarPattern.VehicleTrimLevelId = VehicleTrimLevel.Id)", "INNER JOIN (CarMake INNER JOIN VehicleModel ON CarMake.MakeID = VehicleModel.MakeId) ON CarPattern.VehicleModelId = VehicleModel.Id", "SET Report_Cuts.CarType = [CarPattern].[Type], Report_Cuts.CarMake = [CarMake].[Name], Report_Cuts.CarModel = [VehicleModel].[Name], Report_Cuts.CarTrim = [VehicleTrimLevel].[Name];"), clientConnection))
                        oleDbCommand.ExecuteNonQuery();
                    // Per-square-foot costs are applied only when a price table id is given. The
                    // id must parse as a Guid, or the Guid constructor throws.
                    if (!string.IsNullOrEmpty(priceTable))
                    {
                        List<PriceTableItemInfo> priceTableItems = priceTableService.GetPriceTableItems(new Guid(priceTable), null);
                        foreach (PriceTableItemInfo priceTableItemInfo in priceTableItems)
                        {
                            // Items with a zero or negative PerSQFTPrice are skipped, so they
                            // leave the cost columns unchanged.
                            if (priceTableItemInfo.PerSQFTPrice > 0.0)
                            {
                                // A row matches when the item's EntityID appears anywhere in
                                // CarType with 'S' appended. For example, EntityID "SUV" gives the
                                // pattern '%SUV%', and CarType "SUV" becomes "SUVS", which
                                // matches. SqftCutCost is then SqftCut × price, say 12.5 × 4 = 50.
                                // Items processed later overwrite earlier ones on rows both match.
                                string updateCostsSql = "UPDATE Report_Cuts set SqftCutCost = SqftCut * ?, SqftFullCost = SqftFull * ? where (CarType + 'S') like ('%' + ? + '%');";
                                using (OleDbCommand oleDbCommand = new OleDbCommand(updateCostsSql, clientConnection))
                                {
                                    // OleDb binds ? placeholders by position, so the price is
                                    // added twice, in the same order as in the SQL, and the names
                                    // are ignored.
                                    oleDbCommand.Parameters.AddWithValue("@PerSqftPrice1", priceTableItemInfo.PerSQFTPrice);
                                    oleDbCommand.Parameters.AddWithValue("@PerSqftPrice2", priceTableItemInfo.PerSQFTPrice);
                                    oleDbCommand.Parameters.AddWithValue("@EntityID", string.Format("{0}", priceTableItemInfo.EntityID));
                                    oleDbCommand.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // These running totals cover every grouped job row and are passed to the
                    // report as parameters after the loop.
                    double sumSqftCut = 0.0;
                    double sumSqftFull = 0.0;
                    double sumSqftCost = 0.0;
                    double sumFullCost = 0.0;
                    double sumMaterialRevenue = 0.0;
                    double sumLaborCost = 0;
                    double sumLaborRevenue = 0;
                    using (OleDbCommand oleDbCommand = new OleDbCommand("select distinct [Username] from Report_Cuts ", clientConnection))
                    {
                        using (OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader())
                        {
                            while (oleDbDataReader.Read())
                            {
                                // One header row is added per distinct user. A null Username
                                // appears as "AFF", and a user missing from the Users lookup gets
                                // an empty full name. Only the last two columns are filled; the
                                // first six stay null.
                                string cutUsername = oleDbDataReader["Username"] == DBNull.Value ? "AFF" : oleDbDataReader["Username"].ToString();
                                string userFullName = string.Empty;
                                if (userFullNames.ContainsKey(cutUsername))
                                    userFullName = userFullNames[cutUsername];
                                totalDataSet.JobSummaryHeader.Rows.Add(null, null, null, null, null, null, cutUsername, userFullName);
                            }
                        }
                    }
                    // Rows are grouped by VIN or OrderId together with the user and vehicle
                    // columns, so one VIN or order splits into several rows if those columns
                    // differ. Each row sums the square footage and costs and takes the latest
                    // Timestamp as its job date, with rows ordered oldest first.
                    using (OleDbCommand oleDbCommand = new OleDbCommand(groupby == "VIN" ? "select VIN,[Username], CarMake, CarModel, CarTrim, CarYear, max(Timestamp) as JobDate,sum(SqftCut) as CutSqft, sum(SqftFull) as FullSqft, sum (SqftCutCost) as SqftCost, sum (SqftFullCost) as [SqftFullCost1] from Report_Cuts  group by VIN,[Username],CarType,CarMake, CarModel, CarTrim, CarYear order by max(Timestamp);" : "select OrderId,[Username],CarMake, CarModel, CarTrim, CarYear, max(Timestamp) as JobDate,sum(SqftCut) as CutSqft, sum(SqftFull) as FullSqft, sum (SqftCutCost) as SqftCost, sum (SqftFullCost) as [SqftFullCost1] from Report_Cuts  group by OrderId,[Username],CarType,CarMake, CarModel, CarTrim, CarYear order by max(Timestamp);", clientConnection))
                    {
                        using (OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader())
                        {
                           while (oleDbDataReader.Read())
                           {
                               string carModel = oleDbDataReader["CarModel"].ToString();
                               string carTrim = oleDbDataReader["CarTrim"].ToString();
                               string cutUsername = oleDbDataReader["Username"] == DBNull.Value ? "AFF" : oleDbDataReader["Username"].ToString();
                               string userFullName = string.Empty;
                               if (userFullNames.ContainsKey(cutUsername))
                                   userFullName = userFullNames[cutUsername];
                               // A rule with VehcileTrim "*" matches every job. Any other
                               // non-empty value is upper-cased and must prefix both the model and
                               // the trim, case-sensitively. For example, "lx" matches the model
                               // "LX 200" with the trim "LX Sport" but not the model "RX". An
                               // empty or null VehcileTrim matches every job, because every string
                               // starts with "".
                               List<LaborPriceItemInfo> matchingLaborPrices = priceItemInfoList.FindAll(lp =>
                               {
                                   if (!string.IsNullOrEmpty(lp.VehcileTrim))
                                   {
                                       if (lp.VehcileTrim == "*")
                                           return true;
                                       return carModel.StartsWith(lp.VehcileTrim.ToUpper()) && carTrim.StartsWith(lp.VehcileTrim.ToUpper());
                                   }
                                   return carTrim.StartsWith((lp.VehcileTrim ?? string.Empty).ToUpper());
                               });
                               double laborCost = 0.0;
                               double laborRevenue = 0.0;
                               // Default rules are used only when no rule matched. Since an empty
                               // VehcileTrim already matches everything, this fallback applies
                               // only when every rule has a non-empty trim that fails to match, or
                               // when the list is empty.
                               if (matchingLaborPrices == null || matchingLaborPrices.Count == 0)
                                   matchingLaborPrices = priceItemInfoList.FindAll(lp => lp.Default);
                               // Only the first matching rule sets the labor cost, so the order of
                               // priceItemInfoList decides. For example, HourAmount 2.5 and
                               // HourRate 40 give 100 when isMultiplyFilmSize is true.
                               if (matchingLaborPrices.Count > 0)
                               {
                                   if (isMultiplyFilmSize)
                                   {
                                       laborCost = matchingLaborPrices[0].HourAmount * matchingLaborPrices[0].HourRate;
                                   }
                                   else
                                   {
                                       laborCost = matchingLaborPrices[0].Price;
                                   }
                                   // Labor revenue is the FixedPrice of the first matching rule
                                   // whose MaterialFilmType equals revenueFilmType exactly; null
                                   // matches null. With no such rule it stays 0.
                                   LaborPriceItemInfo laborPriceItemInfo = matchingLaborPrices.Find(lp => revenueFilmType == lp.MaterialFilmType);
                                   if (laborPriceItemInfo != null)
                                       laborRevenue = laborPriceItemInfo.FixedPrice;
                               }
                               // The square-footage sums are converted without a DBNull check, so
                               // a group whose sums are null throws and fails the report. The two
                               // cost sums fall back to 0 instead.
                               double sqftCut = Convert.ToDouble(oleDbDataReader["CutSqft"]);
                               double sqftFull = Convert.ToDouble(oleDbDataReader["FullSqft"]);
                               double sqftCutCost = oleDbDataReader["SqftCost"] == DBNull.Value ? 0.0 : Convert.ToDouble(oleDbDataReader["SqftCost"]);
                               double sqftFullCost = oleDbDataReader["SqftFullCost1"] == DBNull.Value ? 0.0 : Convert.ToDouble(oleDbDataReader["SqftFullCost1"]);
                               // The column order must match the JobSummary table definition.
                               // Column 0 holds the VIN or OrderId value, and the label column
                               // names which of the two was used.
                               totalDataSet.JobSummary.Rows.Add(oleDbDataReader[0].ToString(), sqftCut, sqftFull, sqftCutCost, sqftFullCost, 0, laborCost, laborRevenue, oleDbDataReader["CarMake"], oleDbDataReader["CarModel"],
                                   oleDbDataReader["CarTrim"], oleDbDataReader["CarYear"], groupby == "VIN" ? "VIN" : "Order ID", oleDbDataReader["JobDate"], cutUsername, userFullName);
                               sumSqftCut += sqftCut;
                               sumSqftFull += sqftFull;
                               sumSqftCost += sqftCutCost;
                               sumFullCost += sqftFullCost;
                               sumLaborCost += laborCost;
                               sumLaborRevenue += laborRevenue;
                           }
                        }
                    }
                    // The totals are turned into strings with the current culture, not the culture
                    // passed in InParameters[5].
                    reportParameterList.Add(new ReportParameter("sumSqftCut", sumSqftCut.ToString()));
                    reportParameterList.Add(new ReportParameter("sumSqftFull", sumSqftFull.ToString()));
                    reportParameterList.Add(new ReportParameter("SumSqftCost", sumSqftCost.ToString()));
                    reportParameterList.Add(new ReportParameter("SumFullCost", sumFullCost.ToString()));
                    reportParameterList.Add(new ReportParameter("SumMaterialRevenue", sumMaterialRevenue.ToString()));
                    reportParameterList.Add(new ReportParameter("SumLaborCost", sumLaborCost.ToString()));
                    reportParameterList.Add(new ReportParameter("SumLaborRevenue", sumLaborRevenue.ToString()));
                }
                finally
                {
                    // Each connection is closed only if it is still open, since the accounting and
                    // cut log connections may already have been closed in the try or may never
                    // have opened.
                    if (clientConnection.State == ConnectionState.Open)
                        clientConnection.Close();
                    if (cutLogConnection.State == ConnectionState.Open)
                        cutLogConnection.Close();
                    if (accountingConnection.State == ConnectionState.Open)
                        accountingConnection.Close();
                }
                // Registers the two tables this method filled, after whatever FillCompanyInfo
                // added.
                dataSources.Add(new ReportDataSourceInfo(totalDataSet, new string[]
                {
                    "JobSummaryHeader",
                    "JobSummary"
                }));
                ReportViewer viewer = new ReportViewer();
                viewer.LocalReport.ReportPath
                    = Path.Combine(Config.LANDAVELClientFolders.RDLCPath, "JobSummaryAuto.rdlc");
                foreach (ReportDataSourceInfo dataSource in dataSources)
                {
                    // Each source is named DataSetName_TableName. For example, DataSetName X and
                    // table JobSummary give "X_JobSummary", which must match a dataset name inside
                    // the RDLC.
                    foreach (string tableName in dataSource.TableNames)
                        viewer.LocalReport.DataSources.Add(new ReportDataSource(string.Format("{0}_{1}", dataSource.DS.DataSetName, tableName), dataSource.DS.Tables[tableName]));
                }
                viewer.LocalReport.SetParameters(reportParameterList.ToArray());
                // The handler is attached before Render, which raises it for sub-reports. It
                // relies on the reportType and dataSources fields set above.
                viewer.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
                Warning[] warnings;
                string[] streams;
                string mimeType;
                string encoding;
                string extension;
                // Render produces the whole PDF in memory. The warnings and the other out values
                // are not examined.
                byte[] bytes = viewer.LocalReport.Render("PDF", null, out mimeType, out encoding, out extension, out streams, out warnings);
                // FileMode.Create replaces any existing file of the same name in the temp folder.
                using (FileStream fileStream = new FileStream(Path.Combine(tempReportsPath, reportFilename), FileMode.Create))
                    fileStream.Write(bytes, 0, bytes.Length);
                ((OperationalState)state).OutParameters = new object[3]
                {
                    Reports.Model.Enum.Reports.ClientFDCutLog,
                    Path.Combine(tempReportsPath, reportFilename), 
                    payrollFilename
                };
                // Progress is reported only once, at 100, after the file is written.
                if (OperationProgress != null)
                    OperationProgress(this, new ProgressEventArgs(100, null));
                ((OperationalState)state).OperationState = OperationStates.ExecutionComplete;
                // The state becomes ExecutionComplete before the event fires. If a completion
                // handler throws, the catch below switches the state to ExecutionFailed and raises
                // OperationFailed.
                if (OperationCompleted == null)
                    return;
                OperationCompleted(this, new OperationsEventArgs((OperationalState)state));
            }
            catch (Exception ex)
            {
                ((OperationalState)state).Message = ex.Message;
                ((OperationalState)state).OperationState = OperationStates.ExecutionFailed;
                // Exceptions are not rethrown. Without an OperationFailed subscriber, the only
                // record of the failure is the Message and state on the OperationalState.
                if (OperationFailed == null)
                    return;
                OperationFailed(this, new OperationsEventArgs((OperationalState)state));
            }
        }

        /// <summary>
        /// Supplies the data sources of the sub-reports for the current report type.
        /// </summary>
        void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            // Tables are chosen by the shared reportType and always taken from dataSources[0].
            // Each case clears the sources the viewer supplied and adds sources named
            // DataSetName_Table. Any reportType not listed leaves e.DataSources as the viewer
            // passed them.
            switch (this.reportType)
            {
                case Reports.Model.Enum.Reports.CutLogLabor:
                    {
                        e.DataSources.Clear();
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_FDCutLogVINHeader", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["FDCutLogVINHeader"]));
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_FDCutLog", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["FDCutLog"]));
                        break;
                    }

                case Reports.Model.Enum.Reports.LaborVsRevenue:
                    {
                        e.DataSources.Clear();
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_JobSummaryHeader", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["JobSummaryHeader"]));
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_LaborVsRevenue", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["LaborVsRevenue"]));
                        break;
                    }

                // Both extended cut log report types share the same three tables.
                case Reports.Model.Enum.Reports.ClientFDCutLogExt:
                case Reports.Model.Enum.Reports.FDCutLogExtWithMaterial:
                    {
                        e.DataSources.Clear();
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_FDCutLogVINHeader", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["FDCutLogVINHeader"]));
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_FDCutLogOrderHeader", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["FDCutLogOrderHeader"]));
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_FDCutLog", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["FDCutLog"]));
                        break;
                    }

                case Reports.Model.Enum.Reports.InventoryStock:
                    {
                        e.DataSources.Clear();
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_InventoryWidth", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["InventoryWidth"]));
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_InventoryStock", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["InventoryStock"]));
                        break;
                    }

                case Reports.Model.Enum.Reports.FilmConsumption:
                    {
                        e.DataSources.Clear();
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_InventoryWidth", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["InventoryWidth"]));
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_FilmConsumption", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["FilmConsumption"]));
                        break;
                    }

                case Reports.Model.Enum.Reports.FilmConsumptionSummary:
                    {
                        e.DataSources.Clear();
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_InventoryWidth", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["InventoryWidth"]));
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_FilmConsumptionSummary", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["FilmConsumptionSummary"]));
                        break;
                    }

                case Reports.Model.Enum.Reports.DownloadGroupPatterns:
                    {
                        e.DataSources.Clear();
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_Makes", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["Makes"]));
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_Patterns", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["Patterns"]));
                        break;
                    }

                // This case also supplies a Global table, which must exist in the DataSet at
                // dataSources[0]. The main report itself registers only JobSummaryHeader and
                // JobSummary.
                case Reports.Model.Enum.Reports.JobSummaryAuto:
                    {
                        e.DataSources.Clear();
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_JobSummaryHeader", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["JobSummaryHeader"]));
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_JobSummary", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["JobSummary"]));
                        e.DataSources.Add(new ReportDataSource(string.Format("{0}_Global", this.dataSources[0].DS.DataSetName), this.dataSources[0].DS.Tables["Global"]));
                        break;
                    }
            }
        }
    }
}
