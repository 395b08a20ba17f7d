/*
 * Builds the job summary PDF report for a worker call that receives an OperationalState. The
 * method reads its inputs from the state's InParameters array and queries the accounting database
 * over OleDb for fixed-price jobs that have cuts in a date range. It totals revenue, labour,
 * material, kit and waste figures and renders them through an RDLC local report to a file. The
 * state moves from Inprogress to Finished or Failed, with OperationStarted, OperationProgress,
 * OperationCompleted and OperationFailed raised along the way. JoinNumericIds reduces order ids to
 * integers before they are spliced into the cut and waste queries.
 */
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Reports.Model;
using LANDAVEL.Client.Reports.Model.Enum;
using LANDAVEL.Client.Reports.Providers.KendoTables;
using LANDAVEL.Client.Reports.View;
using TalneVan;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;

namespace LANDAVEL.Client.Reports.Providers
{
    public partial class ReportingOLEController : OLEController
    {
        /// <summary>
        /// generate Job profit/loss report
        /// </summary>
        private void InnerBuildJobSummaryReport(object state)
        {
            (state as OperationalState).OperationState = OperationStates.Inprogress;
            // notify for start
            if (OperationStarted != null)
            {
                // This event is raised before the try block, so an exception thrown by one of its
                // handlers reaches the caller and does not go to OperationFailed.
                OperationStarted(this, new OperationsEventArgs(state as OperationalState));
            }
            try
            {
                // reportType is a class field. Setting it here also feeds the default file name
                // and the first OutParameters entry.
                reportType = Model.Enum.Reports.JobSummary;
                bool bShowEstWasteCost = !new CryptoOLEController().CheckLockMD5(Guid.NewGuid().ToString());
                // The configuration is loaded fresh on each call, so permission changes take
                // effect on the next report.
                LANDAVEL.Client.Config.GlobalConfigInfo config = new LANDAVEL.Client.Config.GlobalConfigInfo();
                config.Load();
                // The permission check applies only when CheckLockMD5 returns false for a new
                // random GUID. In that case bit 4096 of EffectiveReportPermissions must be set, or
                // the UnauthorizedAccessException is caught below and the operation fails.
                if ((bShowEstWasteCost) && !(((int)config.EffectiveReportPermissions & 4096) == 4096))
                {
                    throw new System.UnauthorizedAccessException("Insifficient previledges");
                }
                // InParameters must be an object[] holding at least eight entries in this order:
                // two connection strings, result folder, file name, start date, end date, printer,
                // order ids. A shorter array throws IndexOutOfRangeException, which ends in
                // OperationFailed.
                string accConnectionString = ((object[])(state as OperationalState).InParameters)[0].ToString();
                string mainConnectionString = ((object[])(state as OperationalState).InParameters)[1].ToString();
                string resultFolder = ((object[])(state as OperationalState).InParameters)[2].ToString();
                // CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(resultFolder))
                    Directory.CreateDirectory(resultFolder);

                // The "as string" cast yields null for a non-string entry, which selects the
                // generated default name below.
                string resultFileFrame = ((object[])(state as OperationalState).InParameters)[3] as string;

                if (String.IsNullOrEmpty(resultFileFrame))
                {
                    // The default name is the report type, then the current time formatted
                    // "MMddyyy hhmm", with spaces replaced so the result looks like
                    // JobSummary_<date>_<time>.pdf. The "hh" part is 12-hour, so runs twelve hours
                    // apart can produce the same name.
                    resultFileFrame = String.Format("{0}_{1}.pdf", reportType.ToString(), System.DateTime.Now.ToString("MMddyyy hhmm")).Replace(" ", "_");
                }

                // Convert.ToDateTime accepts a DateTime or a parsable string. A null entry becomes
                // DateTime.MinValue.
                DateTime dateStart = System.Convert.ToDateTime(((object[])(state as OperationalState).InParameters)[4]);
                DateTime dateEnd = System.Convert.ToDateTime(((object[])(state as OperationalState).InParameters)[5]);
                string printer = ((object[])(state as OperationalState).InParameters)[6] as string;
                // A null or non-string[] entry disables the order filter on the cut and waste
                // queries.
                string[] ordersIDs = ((object[])(state as OperationalState).InParameters)[7] as string[];
                int businessDays = DateTimeController.GetBusinessDaysCount(dateStart, dateEnd, null);
                // This default is replaced by businessDays once the jobs have been found.
                int overAllBusinessDays = 1;

                //prepare report data
                DataSetReporting ds = new DataSetReporting();

                List<Microsoft.Reporting.WinForms.ReportParameter> parameters =
                    new List<Microsoft.Reporting.WinForms.ReportParameter>();

                // ToShortDateString uses the current culture, so the report shows dates in the
                // user's format.
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("DateStart", dateStart.ToShortDateString()));
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("DateEnd", dateEnd.ToShortDateString()));
                List<string> jobIds = new List<string>();
                int jobsCount = 0;
                Dictionary<int, Dictionary<string, object>> JobDetailed = new Dictionary<int, Dictionary<string, object>>();
                Dictionary<int, Dictionary<string, object>> AllTime = new Dictionary<int, Dictionary<string, object>>();
                // The AccountingConnectionString member is used here. The connection stays open
                // until both data loads below have finished.
                using (OleDbConnection accountingConnection = new System.Data.OleDb.OleDbConnection(AccountingConnectionString))
                {
                    accountingConnection.Open();
                    // OleDb binds "?" placeholders by position in the order the parameters are
                    // added, not by the "@d1"/"@d2" names. The range is inclusive on both ends and
                    // counts only fixed-price jobs with at least one cut in it.
                    using (OleDbCommand cmd = new OleDbCommand("select distinct j.Id from Job j inner join JobCuts jc on j.Id = jc.JobId where jc.[Timestamp]>=? and jc.[Timestamp] <= ? and j.IsFixPrice=TRUE;", accountingConnection))
                    {
                        cmd.Parameters.Add("@d1", OleDbType.Date).Value = dateStart;
                        cmd.Parameters.Add("@d2", OleDbType.Date).Value = dateEnd;
                        using (OleDbDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                                jobIds.Add(dr[0].ToString());
                        }

                    }
                    jobsCount = jobIds.Count;
                    // The method stops here when no jobs match, and the exception message becomes
                    // the state's Message.
                    if (jobsCount == 0)
                    {
                        throw new Exception("No jobs found");
                    }
                    // The jobs query sums amounts over every job id found above, with no date
                    // condition of its own. It emits zero for each area and cost column so that
                    // all three queries share one column layout. LaborCost repeats the AmountLabor
                    // sum.
                    StringBuilder strBuilderJobs = new StringBuilder("select 1 as JobId, sum(j.Amount) as  Amount,sum(j.AmountMaterial) as AmountMaterial, sum(j.AmountLabor) as AmountLabor ,sum(j.AmountLabor) as LaborCost, ");
                    strBuilderJobs.Append("0 as KitSqft,0 as WasteSqft,0 as TotalSqft,0 as KitCost,0 as WasteCost, 0 as MaterialCost ");
                    strBuilderJobs.Append("from ((Job j left join Users u on u.Username = j.username)   ");
                    strBuilderJobs.Append("left join JobVehicle v on v.JobId = j.Id)  ");
                    strBuilderJobs.AppendFormat("where j.Id in ({0})", String.Join(",", jobIds.ToArray()));

                    StringBuilder strBuilderCuts = new StringBuilder();
                    strBuilderCuts.Append("select 1 as JobId,0 as  Amount,0 as AmountMaterial, 0 as AmountLabor ,0 as LaborCost,");
                    // Kit area per cut is Width*Length/144. For example, a 12 by 24 cut gives 2.
                    strBuilderCuts.Append("sum(jc.Width*jc.Length/144) as KitSqft, ");
                    // Waste area is the stock piece area (Length*Width/12) minus the kit area. For
                    // example, stock 10 by 12 gives 10, and with a 2 kit the waste is 8.
                    strBuilderCuts.Append("sum(mc.Length*mc.Width/12 - jc.Width*jc.Length/144) as WasteSqft,");
                    strBuilderCuts.Append("sum(mc.Width*mc.Length/12) as TotalSqft,");
                    // Kit cost charges the kit area at PriceFoot/Length. With kit 2, PriceFoot 5
                    // and Length 10, the kit cost is 1.
                    strBuilderCuts.Append("sum(jc.Width*jc.Length/144 * mc.PriceFoot/mc.Length) as KitCost,");
                    // Waste cost is whatever part of the stock price the kit cost does not cover.
                    // For example, Price 5 minus kit cost 1 gives 4.
                    strBuilderCuts.Append("sum(mc.Price - jc.Width*jc.Length/144 * mc.PriceFoot/mc.Length)  as WasteCost,");
                    strBuilderCuts.Append("sum(mc.Price) as MaterialCost ");
                    strBuilderCuts.Append("from ((((Job j inner join JobCuts jc on j.Id = jc.JobId) ");
                    strBuilderCuts.Append("left join Users u on u.Username = j.username)   ");
                    strBuilderCuts.Append("left join  JobVehicle v on v.JobId = j.Id)  ");
                    strBuilderCuts.Append("inner join  MaterialCuts mc on mc.JobCutsId = jc.Id ) ");
                    // This condition keeps only non-waste cuts on fixed-price jobs. Its two "?"
                    // placeholders are the date range.
                    strBuilderCuts.Append("where jc.[Timestamp]>=? and jc.[Timestamp] <= ? and jc.IsWaste=FALSE and j.IsFixPrice=TRUE");
                    if (ordersIDs != null)
                        strBuilderCuts.AppendFormat(" and jc.OrderID in ({0})", JoinNumericIds(ordersIDs));

                    StringBuilder strBuilderWaste = new StringBuilder();
                    strBuilderWaste.Append("select 1 as JobId,0 as  Amount,0 as AmountMaterial,0 as AmountLabor, 0 as LaborCost,");
                    strBuilderWaste.Append("0.0 as KitSqft, ");
                    // For cuts flagged as waste, the whole stock piece counts as waste area and
                    // waste cost, with zero kit. Unlike the cut query, this one has no IsFixPrice
                    // condition.
                    strBuilderWaste.Append("sum(mc.Width*mc.Length/12) as WasteSqft,");
                    strBuilderWaste.Append("sum(mc.Width*mc.Length/12) as TotalSqft,");
                    strBuilderWaste.Append("0.0 as KitCost,");
                    strBuilderWaste.Append("sum(mc.Price) as WasteCost,");
                    strBuilderWaste.Append("sum(mc.Price) as MaterialCost ");
                    strBuilderWaste.Append("from ((((Job j inner join JobCuts jc on j.Id = jc.JobId) ");
                    strBuilderWaste.Append("left join Users u on u.Username = j.username)   ");
                    strBuilderWaste.Append("left join  JobVehicle v on v.JobId = j.Id)  ");
                    strBuilderWaste.Append("inner join  MaterialCuts mc on mc.JobCutsId = jc.Id ) ");
                    strBuilderWaste.Append("where jc.[Timestamp]>=? and jc.[Timestamp] <= ? and jc.IsWaste=TRUE ");
                    if (ordersIDs != null)
                        strBuilderWaste.AppendFormat(" and jc.OrderID in ({0})", JoinNumericIds(ordersIDs));

                    // The commands are ordered jobs, cuts, waste, and each reports the constant
                    // JobId 1.
                    string[] commands = new string[] { strBuilderJobs.ToString(), strBuilderCuts.ToString(), strBuilderWaste.ToString() };

                    overAllBusinessDays = businessDays;
                    // Both loads receive the same commands, dates and open connection.
                    JobDetailed = InnerBuildJobSummaryGetData(commands, dateStart, dateEnd,
                        accountingConnection);

                    AllTime = InnerBuildJobSummaryGetData(commands, dateStart, dateEnd,
                            accountingConnection);
                }

                // An empty result ends the operation as failed.
                if (JobDetailed.Count == 0)
                {
                    throw new Exception("No data found.");
                }

                foreach (KeyValuePair<int, Dictionary<string, object>> de in JobDetailed)
                {
                    // The material total includes labour cost. With Amount 1000, MaterialCost 400
                    // and LaborCost 300, the total is 700, the profit 300 and the margin 30.
                    double listingLaborTotal = Convert.ToDouble(de.Value["LaborCost"]);
                    double listingMaterialTotal = Convert.ToDouble(de.Value["MaterialCost"]) + listingLaborTotal;
                    double listingProfit = Convert.ToDouble(de.Value["Amount"]) - listingMaterialTotal;
                    // Values are positional and must match the column order of the JobDetailed
                    // table. Descriptive columns get empty strings or zero, and both date columns
                    // get the current time. The last entries are the shares of kit and waste in
                    // area and cost, the labour and material shares of Amount in percent, profit,
                    // and the margin and cost percentages.
                    ds.JobDetailed.Rows.Add(new object[]{
                                     de.Value["KitSqft"],
                                     de.Value["WasteSqft"],
                                     de.Value["TotalSqft"],
                                       de.Value["KitCost"],
                                       de.Value["WasteCost"],
                                       de.Value["Amount"],
                                    de.Value["MaterialCost"],
                                    listingLaborTotal,
                                    0,//DaysCut
                                    string.Empty, //Description
                                    string.Empty,//JobTitle
                                    0,//JobId
                                    string.Empty,//JobType
                                    DateTime.Now, //JobCreateDate
                                    DateTime.Now,//JobCompletedDate
                                    string.Empty,
                                    string.Empty,
                                    Convert.ToDouble(de.Value["KitSqft"])/Convert.ToDouble(de.Value["TotalSqft"]),
                                    Convert.ToDouble(de.Value["WasteSqft"])/Convert.ToDouble(de.Value["TotalSqft"]) ,
                                    Convert.ToDouble(de.Value["KitCost"])/Convert.ToDouble(de.Value["MaterialCost"]),
                                    Convert.ToDouble(de.Value["WasteCost"])/Convert.ToDouble(de.Value["MaterialCost"]),
                                    Convert.ToDouble(de.Value["AmountLabor"]),
                                    Convert.ToDouble(de.Value["AmountMaterial"]),
                                    listingMaterialTotal,
                                    Convert.ToDouble(de.Value["AmountLabor"])/Convert.ToDouble(de.Value["Amount"])* 100,
                                    Convert.ToDouble(de.Value["AmountMaterial"])/Convert.ToDouble(de.Value["Amount"])* 100,
                                    listingProfit,
                                    listingProfit/Convert.ToDouble(de.Value["Amount"])* 100,
                                    listingMaterialTotal/Convert.ToDouble(de.Value["Amount"])* 100
                                     });

                }
                double overall_revenue = 0;
                double overall_film = 0;
                double overall_labor = 0;

                // The overall totals add up every AllTime entry without weighting.
                foreach (KeyValuePair<int, Dictionary<string, object>> de in AllTime)
                {
                    overall_revenue += Convert.ToDouble(de.Value["Amount"]);
                    overall_film += Convert.ToDouble(de.Value["MaterialCost"]);
                    overall_labor += Convert.ToDouble(de.Value["LaborCost"]);
                }


                DateTime dtCurMonth = DateTime.Now;
                // Forecast days run from now to the last day of the current month, taken from
                // DaysInMonth.
                int forecastWorkDaysNumber = DateTimeController.GetBusinessDaysCount(dtCurMonth, new DateTime(dtCurMonth.Year, dtCurMonth.Month, DateTime.DaysInMonth(dtCurMonth.Year, dtCurMonth.Month)), null);

                // Report parameters are passed as strings, and the numeric ones are formatted with
                // the current culture.
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("WorkDaysNumber", businessDays.ToString()));
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("OverallWorkDaysNumber", overAllBusinessDays.ToString()));
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("ForecastWorkDaysNumber", forecastWorkDaysNumber.ToString()));
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("ForecastMonthName", dtCurMonth.ToString("MMMM")));
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("OverallRevenue", overall_revenue.ToString()));
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("OverallFilmCost", overall_film.ToString()));
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("OverallLaborCost", overall_labor.ToString()));
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("JobsCount", jobsCount.ToString()));

                // The shared dataSources field is reset before FillCompanyInfo is passed the
                // dataset and list by reference.
                dataSources = new List<ReportDataSourceInfo>();
                FillCompanyInfo(null, ref ds, ref dataSources);


                // JobDetailed is the only table registered from the dataset filled here.
                dataSources.Add(new ReportDataSourceInfo(ds, new string[] { "JobDetailed" }));

                Microsoft.Reporting.WinForms.ReportViewer viewer = new ReportViewer();
                viewer.LocalReport.ReportPath = Path.Combine(LANDAVEL.Client.Config.LANDAVELClientFolders.RDLCPath, "ReportJobSummary.rdlc");
                foreach (ReportDataSourceInfo di in dataSources)
                {
                    foreach (string st in di.TableNames)
                    {
                        // Each data source is named "<DataSetName>_<table>", which must match a
                        // dataset name declared in ReportJobSummary.rdlc.
                        viewer.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(
                            string.Format("{0}_{1}", di.DS.DataSetName, st), di.DS.Tables[st]));
                    }
                }
                // Parameters are set after ReportPath, because the report definition must be
                // loaded first.
                viewer.LocalReport.SetParameters(parameters.ToArray());

                // The handler is attached before Render, since subreports are processed during
                // rendering.
                viewer.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);


                string mimeType;
                string encoding;
                string filenameExtension;
                string[] streams;
                Warning[] warnings;


                // Render returns the whole PDF as one byte array. The out values are not used
                // afterwards.
                byte[] results = viewer.LocalReport.Render("PDF", null, out mimeType, out encoding, out filenameExtension, out streams, out warnings);

                // FileMode.Create overwrites an existing file with the same name.
                using (FileStream resultFile = new FileStream(Path.Combine(resultFolder, resultFileFrame), FileMode.Create))
                {
                    resultFile.Write(results, 0, results.Length);
                }
                (state as OperationalState).OutParameters = new object[] { reportType, Path.Combine(resultFolder, resultFileFrame), printer };


                // Progress is reported only once, at 100, after the file is written and
                // OutParameters holds the type, full path and printer.
                if (OperationProgress != null)
                {
                    OperationProgress(this, new ProgressEventArgs(100, null));
                }


                (state as OperationalState).OperationState = OperationStates.Finished;
                // notify for complition 
                if (OperationCompleted != null)
                {
                    // An exception thrown by a completion handler is caught below, which marks the
                    // state Failed after Completed has already fired.
                    OperationCompleted(this, new OperationsEventArgs(state as OperationalState));
                }


            }
            catch (System.Exception ex)
            {
                (state as OperationalState).Message = ex.Message;
                (state as OperationalState).OperationState = OperationStates.Failed;
                if (OperationFailed != null)
                {
                    // Listeners read the failure text from the state's Message.
                    OperationFailed(this, new OperationsEventArgs(state as OperationalState));
                }


            }
        }

        /// <summary>
        /// joins only numeric ids so they can be placed in an "in (...)" list
        /// </summary>
        private static string JoinNumericIds(string[] ids)
        {
            // Each id is trimmed and parsed as a long with invariant culture. Null or non-integer
            // entries are skipped and the parsed values are re-rendered, so {" 12", "x", null,
            // "7"} gives "12,7".
            List<string> safeIds = new List<string>();
            foreach (string id in ids)
            {
                long value;
                if (id != null && long.TryParse(id.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                    safeIds.Add(value.ToString(CultureInfo.InvariantCulture));
            }
            // "NULL" keeps the "in (...)" list valid when no id survives, and no row then matches
            // it.
            return safeIds.Count == 0 ? "NULL" : String.Join(",", safeIds.ToArray());
        }

    }
}
