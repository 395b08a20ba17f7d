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
        private void InnerBuildJobSummaryAutoReport(object state)
        {
            ((OperationalState)state).OperationState = OperationStates.ExecutionPending;
            if (OperationStarted != null) OperationStarted(this, new OperationsEventArgs((OperationalState)state));
            try
            {
                bool isLocked = !new CryptoOLEController().CheckLockMD5(Guid.NewGuid().ToString());
                GlobalConfigInfo globalConfig = new GlobalConfigInfo();
                globalConfig.Load();
                if (isLocked && !(((int)globalConfig.EffectiveReportPermissions & 2) == 2))
                    throw new UnauthorizedAccessException("Insifficient privileges");
                string xmlDataFilePath = ((object[])((OperationalState)state).InParameters)[0].ToString();
                string reportSavePath = ((object[])((OperationalState)state).InParameters)[1].ToString();
                string tempReportsPath = ((object[])((OperationalState)state).InParameters)[2].ToString();
                if (!Directory.Exists(tempReportsPath))
                    Directory.CreateDirectory(tempReportsPath);
                string reportFileName = ((object[])((OperationalState)state).InParameters)[4].ToString();
                CultureInfo context = ((object[])((OperationalState)state).InParameters)[5] as CultureInfo;
                NumberFormatInfo numberFormat = context.NumberFormat;
                string username = ((object[])((OperationalState)state).InParameters)[6] as string;
                DateTime dateStart = Convert.ToDateTime(((object[])((OperationalState)state).InParameters)[7]);
                DateTime dateEnd = Convert.ToDateTime(((object[])((OperationalState)state).InParameters)[8]);
                string groupby = ((object[])((OperationalState)state).InParameters)[9] as string;
                string priceTable = ((object[])((OperationalState)state).InParameters)[10] as string;
                double hourRate = Convert.ToDouble(((object[])((OperationalState)state).InParameters)[11]);
                bool isPrevRevenue = Convert.ToBoolean(((object[])((OperationalState)state).InParameters)[12]);
                Dictionary<string, double[]> costPerUser = ((object[])((OperationalState)state).InParameters)[13] as Dictionary<string, double[]>;
                double addonLaborFee = Convert.ToDouble(((object[])((OperationalState)state).InParameters)[14]);
                bool isMultiplyFilmSize = Convert.ToBoolean(((object[])((OperationalState)state).InParameters)[15]);
                string revenuePriceType = ((object[])((OperationalState)state).InParameters)[16] as string;
                string revenueFilmType = ((object[])((OperationalState)state).InParameters)[17] as string;
                string payrollFilename = ((object[])((OperationalState)state).InParameters)[18] as string;
                reportType = Reports.Model.Enum.Reports.JobSummaryAuto;
                DataSetReporting totalDataSet = new DataSetReporting();
                List<ReportParameter> reportParameterList = new List<ReportParameter>();
                string username1 = "All";
                if (username != null)
                {
                    UserInfo userInfo = new AccountingOLEController(null, null).GetUsers(null).Find((Predicate<UserInfo>)(u => u.Username == username));
                    if (userInfo != null)
                        username1 = string.Format("{0}, {1}", (object)userInfo.DisplayName, (object)userInfo.Username);
                }
                string reportFilename = ((object[])((OperationalState)state).InParameters)[3] as string;
                if (String.IsNullOrEmpty(reportFilename))
                {
                    reportFilename = string.Format("{0}_{1}_{2}.pdf", (object)xmlDataFilePath, (object)(string.IsNullOrEmpty(username) ? "all" : username), (object)DateTime.Now.ToString("MMddyyy hhmm"));
                    reportFilename = reportFilename.Replace(" ", "_");
                }
                reportParameterList.Add(new ReportParameter("Installer", username1));
                reportParameterList.Add(new ReportParameter("DateStart", dateStart.ToString()));
                reportParameterList.Add(new ReportParameter("DateEnd", dateEnd.ToString()));
                reportParameterList.Add(new ReportParameter("GroupTypeName", groupby));
                OleDbConnection connection1 = new OleDbConnection(ClientConnectionString);
                OleDbConnection connection2 = new OleDbConnection(CutLogConnectionString);
                OleDbConnection connection3 = new OleDbConnection(AccountingConnectionString);
                List<LaborPriceItemInfo> priceItemInfoList = new List<LaborPriceItemInfo>();
                try
                {
                    connection1.Open();
                    using (OleDbCommand oleDbCommand = new OleDbCommand("delete from Report_Cuts", connection1))
                        oleDbCommand.ExecuteNonQuery();
                    connection3.Open();
                    priceItemInfoList = LoadLaborPriceFactors(connection3, username);
                    dataSources.Clear();
                    FillCompanyInfo(connection3, ref totalDataSet, ref dataSources);
                    connection3.Close();
                    connection2.Open();
                    CollectCutsFromCutlog(connection1, connection2, dateStart, dateEnd, hourRate, costPerUser, addonLaborFee, username);
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    using (OleDbCommand oleDbCommand = new OleDbCommand(string.Format("select [Username], FullName from Users{0};", (object)(string.IsNullOrEmpty(username) ? string.Empty : " where Username like ?")), connection2))
                    {
                        if (!string.IsNullOrEmpty(username))
                            oleDbCommand.Parameters.AddWithValue("@Username", (object)username);
                        using (OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader())
                        {
                            while (oleDbDataReader.Read())
                                dictionary.Add(oleDbDataReader.GetString(0), oleDbDataReader.GetString(1));
                        }
                    }
                    connection2.Close();
                    using (OleDbCommand oleDbCommand = new OleDbCommand(string.Join(" ", "UPDATE ((CarPattern INNER JOIN", "(Report_Cuts INNER JOIN DownloadCart ON Report_Cuts.FDCode = DownloadCart.FDCode) ON CarPattern.PatternID = DownloadCart.PatternID)", "INNER JOIN VehicleTrimLevel ON CarPattern.VehicleTrimLevelId = VehicleTrimLevel.Id)", "INNER JOIN (CarMake INNER JOIN VehicleModel ON CarMake.MakeID = VehicleModel.MakeId) ON CarPattern.VehicleModelId = VehicleModel.Id", "SET Report_Cuts.CarType = [CarPattern].[Type], Report_Cuts.CarMake = [CarMake].[Name], Report_Cuts.CarModel = [VehicleModel].[Name], Report_Cuts.CarTrim = [VehicleTrimLevel].[Name];"), connection1))
                        oleDbCommand.ExecuteNonQuery();
                    if (!string.IsNullOrEmpty(priceTable))
                    {
                        List<PriceTableItemInfo> priceTableItems = priceTableService.GetPriceTableItems(new Guid(priceTable), null);
                        foreach (PriceTableItemInfo priceTableItemInfo in priceTableItems)
                        {
                            if (priceTableItemInfo.PerSQFTPrice > 0.0)
                            {
                                string str = "UPDATE Report_Cuts set SqftCutCost = SqftCut * ?, SqftFullCost = SqftFull * ? where (CarType + 'S') like ('%' + ? + '%');";
                                using (OleDbCommand oleDbCommand = new OleDbCommand(str, connection1))
                                {
                                    oleDbCommand.Parameters.AddWithValue("@PerSqftPrice1", (object)priceTableItemInfo.PerSQFTPrice);
                                    oleDbCommand.Parameters.AddWithValue("@PerSqftPrice2", (object)priceTableItemInfo.PerSQFTPrice);
                                    oleDbCommand.Parameters.AddWithValue("@EntityID", (object)string.Format("{0}", (object)priceTableItemInfo.EntityID));
                                    oleDbCommand.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    double num1 = 0.0;
                    double num2 = 0.0;
                    double num3 = 0.0;
                    double num4 = 0.0;
                    double num5 = 0.0;
                    double num6 = 0;
                    double num7 = 0;
                    using (OleDbCommand oleDbCommand = new OleDbCommand("select distinct [Username] from Report_Cuts ", connection1))
                    {
                        using (OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader())
                        {
                            while (oleDbDataReader.Read())
                            {
                                string key = oleDbDataReader["Username"] == DBNull.Value ? "AFF" : oleDbDataReader["Username"].ToString();
                                string str1 = string.Empty;
                                if (dictionary.ContainsKey(key))
                                    str1 = dictionary[key];
                                totalDataSet.JobSummaryHeader.Rows.Add((object)null, (object)null, (object)null, (object)null, (object)null, (object)null, (object)key, (object)str1);
                            }
                        }
                    }
                    using (OleDbCommand oleDbCommand = new OleDbCommand(groupby == "VIN" ? "select VIN,[Username], CarMake, CarModel, CarTrim, CarYear, max(Timestamp) as JobDate,sum(SqftCut) as CutSqft, sum(SqftFull) as FullSqft, sum (SqftCutCost) as SqftCost, sum (SqftFullCost) as [SqftFullCost1] from Report_Cuts  group by VIN,[Username],CarType,CarMake, CarModel, CarTrim, CarYear order by max(Timestamp);" : "select OrderId,[Username],CarMake, CarModel, CarTrim, CarYear, max(Timestamp) as JobDate,sum(SqftCut) as CutSqft, sum(SqftFull) as FullSqft, sum (SqftCutCost) as SqftCost, sum (SqftFullCost) as [SqftFullCost1] from Report_Cuts  group by OrderId,[Username],CarType,CarMake, CarModel, CarTrim, CarYear order by max(Timestamp);", connection1))
                    {
                        using (OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader())
                        {
                           while (oleDbDataReader.Read())
                           {
                               string carModel = oleDbDataReader["CarModel"].ToString();
                               string carTrim = oleDbDataReader["CarTrim"].ToString();
                               string key = oleDbDataReader["Username"] == DBNull.Value ? "AFF" : oleDbDataReader["Username"].ToString();
                               string str1 = string.Empty;
                               if (dictionary.ContainsKey(key))
                                   str1 = dictionary[key];
                               List<LaborPriceItemInfo> priceItemInfoList1 = priceItemInfoList.FindAll((Predicate<LaborPriceItemInfo>)(lp =>
                               {
                                   if (!string.IsNullOrEmpty(lp.VehcileTrim))
                                   {
                                       if (lp.VehcileTrim == "*")
                                           return true;
                                       return carModel.StartsWith(lp.VehcileTrim.ToUpper()) && carTrim.StartsWith(lp.VehcileTrim.ToUpper());
                                   }
                                   return carTrim.StartsWith((lp.VehcileTrim ?? string.Empty).ToUpper());
                               }));
                               double num8 = 0.0;
                               double num9 = 0.0;
                               if (priceItemInfoList1 == null || priceItemInfoList1.Count == 0)
                                   priceItemInfoList1 = priceItemInfoList.FindAll((Predicate<LaborPriceItemInfo>)(lp => lp.Default));
                               if (priceItemInfoList1.Count > 0)
                               {
                                   if (isMultiplyFilmSize)
                                   {
                                       num8 = priceItemInfoList1[0].HourAmount * priceItemInfoList1[0].HourRate;
                                   }
                                   else
                                   {
                                       num8 = priceItemInfoList1[0].Price;
                                   }
                                   LaborPriceItemInfo laborPriceItemInfo = priceItemInfoList1.Find((Predicate<LaborPriceItemInfo>)(lp => revenueFilmType == lp.MaterialFilmType));
                                   if (laborPriceItemInfo != null)
                                       num9 = laborPriceItemInfo.FixedPrice;
                               }
                               double num10 = Convert.ToDouble(oleDbDataReader["CutSqft"]);
                               double num11 = Convert.ToDouble(oleDbDataReader["FullSqft"]);
                               double num12 = oleDbDataReader["SqftCost"] == DBNull.Value ? 0.0 : Convert.ToDouble(oleDbDataReader["SqftCost"]);
                               double num13 = oleDbDataReader["SqftFullCost1"] == DBNull.Value ? 0.0 : Convert.ToDouble(oleDbDataReader["SqftFullCost1"]);
                               totalDataSet.JobSummary.Rows.Add((object)oleDbDataReader[0].ToString(), (object)num10, (object)num11, (object)num12, (object)num13, (object)0, (object)num8, (object)num9, oleDbDataReader["CarMake"], oleDbDataReader["CarModel"],
                                   oleDbDataReader["CarTrim"], oleDbDataReader["CarYear"], (object)(groupby == "VIN" ? "VIN" : "Order ID"), oleDbDataReader["JobDate"], (object)key, (object)str1);
                               num1 += num10;
                               num2 += num11;
                               num3 += num12;
                               num4 += num13;
                               num6 += num8;
                               num7 += num9;
                           }
                        }
                    }
                    reportParameterList.Add(new ReportParameter("sumSqftCut", num1.ToString()));
                    reportParameterList.Add(new ReportParameter("sumSqftFull", num2.ToString()));
                    reportParameterList.Add(new ReportParameter("SumSqftCost", num3.ToString()));
                    reportParameterList.Add(new ReportParameter("SumFullCost", num4.ToString()));
                    reportParameterList.Add(new ReportParameter("SumMaterialRevenue", num5.ToString()));
                    reportParameterList.Add(new ReportParameter("SumLaborCost", num6.ToString()));
                    reportParameterList.Add(new ReportParameter("SumLaborRevenue", num7.ToString()));
                }
                finally
                {
                    if (connection1.State == ConnectionState.Open)
                        connection1.Close();
                    if (connection2.State == ConnectionState.Open)
                        connection2.Close();
                    if (connection3.State == ConnectionState.Open)
                        connection3.Close();
                }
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
                    foreach (string tableName in dataSource.TableNames)
                        viewer.LocalReport.DataSources.Add(new ReportDataSource(string.Format("{0}_{1}", (object)dataSource.DS.DataSetName, (object)tableName), dataSource.DS.Tables[tableName]));
                }
                viewer.LocalReport.SetParameters((IEnumerable<ReportParameter>)((IEnumerable<ReportParameter>)reportParameterList.ToArray()));
                viewer.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
                Warning[] warnings;
                string[] streams;
                string mimeType;
                string encoding;
                string extension;
                byte[] bytes = viewer.LocalReport.Render("PDF", null, out mimeType, out encoding, out extension, out streams, out warnings);
                using (FileStream fileStream = new FileStream(Path.Combine(tempReportsPath, reportFilename), FileMode.Create))
                    fileStream.Write(bytes, 0, bytes.Length);
                ((OperationalState)state).OutParameters = new object[3]
                {
                    (object) Reports.Model.Enum.Reports.ClientFDCutLog,
                    (object) Path.Combine(tempReportsPath, reportFilename), 
                    (object) payrollFilename
                };
                if (OperationProgress != null)
                    OperationProgress(this, new ProgressEventArgs(100, null));
                ((OperationalState)state).OperationState = OperationStates.ExecutionComplete;
                if (OperationCompleted == null)
                    return;
                OperationCompleted(this, new OperationsEventArgs((OperationalState)state));
            }
            catch (Exception ex)
            {
                ((OperationalState)state).Message = (object)ex.Message;
                ((OperationalState)state).OperationState = OperationStates.ExecutionFailed;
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
