/*
 * Runs one report on a background task: it builds the filter object that matches the report,
 * restores the filter's saved choices and previous run time from the current user's registry, has
 * ReportingOLEController build the output, optionally converts it to another file type, emails it
 * when the build returns a recipient, and finally saves the new run time and choices back. The
 * service objects are created once on the calling thread and captured by the work lambda, which
 * shares them between the filter and the report builder. The lambda's object array is the task
 * result handed to PerformBackgroundTask along with the onComplete, onProgress and onFail
 * callbacks.
 */
using System;
using System.IO;

using LANDAVEL.Client.EntityModel;
using static LANDAVEL.Client.EntityModel.LANDAVELDelegates;
using LANDAVEL.Client.Framework;
using LANDAVEL.Client.Framework.Interfaces;
using LANDAVEL.Client.Framework.LocalDataControllers;
using LANDAVEL.Client.Framework.Services;
using LANDAVEL.Client.Reports.Controls;
using LANDAVEL.Client.Reports.Model;
using LANDAVEL.Client.Reports.Model.Enum;
using LANDAVEL.Client.Reports.Providers;

using TalneVan;
using TalneVan.Helpers;

using Microsoft.Win32;

namespace LANDAVEL.Client.Reports.Controllers
{
    using Reports = LANDAVEL.Client.Reports.Model.Enum.Reports;

    /// <summary>
    /// Runs the reports in the background.
    /// </summary>
    public class ReportContoller : BaseWrapper
    {
        /// <summary>
        /// Runs the report.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <param name="filterData">The filter data.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="onComplete">On complete.</param>
        /// <param name="onFail">On fail.</param>
        /// <param name="onProgress">On progress.</param>
        public void RunReportAsync(Reports report, object[] filterData, ReportSettingsInfo settings, ActionFired onComplete, ActionFired onFail, ProgressChanged onProgress)
        {
            // Created outside the lambda so the filter and the ReportingOLEController built inside
            // the task share the same instances.
            ClientV2LocalController clientController = new ClientV2LocalController(null);
            IPriceTableService priceTableService = new PriceTableService(new PriceTablesOLEController(), new WebApiProvider());
            CutLogService cutLogService = new CutLogService();

            this.PerformBackgroundTask(
                (parameters) =>
                    {
                        // Only the report values listed in this switch get a filter; any other
                        // value leaves reportFilter null, and the first member access after the
                        // switch raises a NullReferenceException inside the task.
                        ReportFilter reportFilter = null;
                        switch (report)
                        {
                            case Reports.ClientFDCutLog:
                                reportFilter = new ReportFDCutLogClient(clientController, priceTableService);
                                break;
                            case Reports.ClientFDCutLogExt:
                                reportFilter = new ReportFDCutLogExtClient(clientController, priceTableService);
                                break;
                            case Reports.ClientCutsSummary:
                                reportFilter = new ReportCutsSummaryFilter(false);
                                break;
                            case Reports.FDCutLogExtWithMaterial:
                                reportFilter = new ReportFDCutLogExtAccounting(clientController, priceTableService);
                                break;
                            case Reports.InventoryStock:
                                reportFilter = new ReportInventosyStockFilter(clientController);
                                break;
                            // Both film consumption reports use the same filter type; the report
                            // value assigned after the switch is what tells them apart.
                            case Reports.FilmConsumption:
                            case Reports.FilmConsumptionSummary:
                                reportFilter = new ReportFilmConsumptionFilter(clientController);
                                break;
                            case Reports.JobDetailed:
                            case Reports.JobSummary:
                                reportFilter = new ReportJobFilter(clientController, priceTableService);
                                break;
                            case Reports.CutLogLabor:
                                reportFilter = new ReportFDCutlogLabor(priceTableService, cutLogService);
                                break;
                            case Reports.EployeeVSCuts:
                                reportFilter = new ReportEmpMaterialFilter(clientController, cutLogService);
                                break;
                            case Reports.JobSummaryAuto:
                                reportFilter = new ReportJobSummaryExt(clientController, priceTableService);
                                break;
                            case Reports.LaborSummary:
                                reportFilter = new ReportLaborSummaryFilter(clientController);
                                break;
                            case Reports.LaborVsRevenue:
                                reportFilter = new ReportLaborVsRevenueFilter();
                                break;
                            case Reports.CutsSummaryLinked:
                                // This filter takes the accounting database path and template
                                // folder instead of the shared services.
                                reportFilter = new ReportCutsSummaryLinkedFilter(LANDAVEL.Client.Config.LANDAVELAccountingFolders.DBFullPath, LANDAVEL.Client.Config.LANDAVELAccountingFolders.REPORTS_TEMPLATE_FOLDER);
                                break;
                        }

                        reportFilter.Report = report;
                        // Only rounding rules whose ReportID equals the report's integer value are
                        // used, e.g. rules with ReportID 9 for JobSummary.
                        reportFilter.RollWidthsByTypes = Framework.Helpers.MeasurementsHelper.GetRollWithdsByTypes(new MeasurementsServices().GetRollWidthRoundingRules().FindAll(r => r.ReportID == (int)report));

                        string regFilterFolder = @"Software\LANDAVELSoftware\TalneVan\ReportFilters";
                        // The current format keeps every report's last run under one LastRun
                        // subkey, with the value named by the report number, e.g. "16" for
                        // ClientFDCutLogExt.
                        object dateTimePickerLastRun = RegistryHelper.ReadKey(Registry.CurrentUser, Path.Combine(regFilterFolder, "LastRun"), ((int)report).ToString());
                        
                        #region For back compatibility
                        // Falls back to the older layout, where the value dateTimePickerLastRun
                        // sits under the filter's own subkey.
                        if (dateTimePickerLastRun == null)
                        {
                            dateTimePickerLastRun = RegistryHelper.ReadKey(Registry.CurrentUser, Path.Combine(regFilterFolder, reportFilter.Name), "dateTimePickerLastRun");
                        }

                        if (dateTimePickerLastRun == null)
                        {
                            // With neither entry present the run is treated as if it last ran now.
                            dateTimePickerLastRun = DateTime.Now;
                        }
                        #endregion

                        // Holds the run time from before this run; it is returned to the caller,
                        // while dateTimePickerLastRun is overwritten with the new time later.
                        DateTime? originDateTimePickerLastRun = null;

                        string configRegFile = null;
                        string cfgRegPath = Path.Combine(regFilterFolder, reportFilter.Name);
                        // A saved configuration is used only when the settings contain an item
                        // titled "ReportConfiguration" with a "CfgName" attribute; the first value
                        // of that attribute names the file.
                        if (settings.SettingsList != null && settings.SettingsList.Count > 0)
                        {
                            var cfg = settings.SettingsList.Find(i => i.Title == "ReportConfiguration");
                            if (cfg != null)
                            {
                                if (cfg.Attributes.ContainsKey("CfgName"))
                                {
                                    // E.g. CfgName "Monthly" gives ReportCfgPath\<filter
                                    // name>\Monthly.reg.
                                    configRegFile = Path.Combine(Path.Combine(LANDAVELGlobal.ReportCfgPath, reportFilter.Name), cfg.Attributes["CfgName"][0] + ".reg");
                                    if (File.Exists(configRegFile))
                                    {
                                        // Importing rewrites the filter's registry key, so the
                                        // last run time is re-read from that key and replaces the
                                        // value found earlier; it becomes null if the imported
                                        // file has no dateTimePickerLastRun.
                                        RegistryHelper.ImportRegFile(configRegFile);
                                        dateTimePickerLastRun = RegistryHelper.ReadKey(Registry.CurrentUser, Path.Combine(regFilterFolder, reportFilter.Name), "dateTimePickerLastRun");
                                    }
                                }
                            }
                        }

                        if (dateTimePickerLastRun != null)
                        {
                            originDateTimePickerLastRun = Convert.ToDateTime(dateTimePickerLastRun);
                        }

                        // These run after any .reg import, so RestoreChoice sees the imported
                        // values.
                        reportFilter.Refresh();
                        reportFilter.RestoreChoice();

                        // Filter values passed in by the caller take precedence over those
                        // collected from the filter.
                        object[] filterParams = filterData == null ? reportFilter.CollectData() : filterData;
                        string filePath = string.Format("{0}_{1}.pdf", settings.ReportId, DateTime.Now.ToString("MMddyyy hhmm"));
                        ReportingOLEController controller = new ReportingOLEController(priceTableService);
                        // A null FileType means PDF.
                        controller.FileType = settings.FileType ?? "pdf";
                        controller.StartBuildReport(report, filterParams, false);
                        // A failed build is turned into an exception carrying the controller's
                        // message, which ends the task before any file conversion or mail.
                        if (controller.OpState.OperationState == OperationStates.Error)
                        {
                            throw new Exception(controller.OpState.Message.ToString());
                        }

                        // The build's OutParameters is an object array: index 1 is the output
                        // path, index 2 the optional mail recipient, index 3 the DataSetReporting
                        // used for conversion.
                        filePath = ((object[])controller.OpState.OutParameters)[1].ToString();
                        if (!string.IsNullOrEmpty(settings.FileType) && settings.FileType.ToLower() != "pdf")
                        {
                            DataSetReporting ds = ((object[])controller.OpState.OutParameters)[3] as DataSetReporting;
                            // The PDF extension in the path is swapped for the requested one, e.g.
                            // "x.pdf" becomes "x.csv".
                            filePath = filePath.Replace(".pdf", string.Format(".{0}", settings.FileType));
                            // A 15th filter value equal to "VIN" forces grouping by VIN on the
                            // caller's settings object; shorter arrays keep the existing GroupBy.
                            settings.GroupBy = "VIN".Equals(filterParams.Length > 14 ? filterParams[14] : null) ? EntityModel.Enum.ReportGroupping.ByVIN : settings.GroupBy;
                            ReportDataProcessingService service = new ReportDataProcessingService();
                            // This returns null for every report except ClientFDCutLogExt.
                            ReportModel reportModel = service.AssembleReportModel(ds, report, settings);
                            byte[] result = null;
                            switch (settings.FileType)
                            {
                                case "xlsx":
                                    break;
                                case "csv":
                                    ReportCSVRenderingService serviceRendering = new ReportCSVRenderingService();
                                    result = serviceRendering.RenderReport(reportModel);
                                    break;
                            }

                            // Nothing is written when no renderer produced bytes, e.g. for "xlsx".
                            if (result != null)
                            {
                                File.WriteAllBytes(filePath, result);
                            }
                        }

                        string mailTo = null;
                        // The recipient is taken only when the array has at least three entries; a
                        // non-string entry yields null through the as cast.
                        if (((object[])controller.OpState.OutParameters).Length >= 3)
                        {
                            mailTo = ((object[])controller.OpState.OutParameters)[2] as string;
                        }


                        // The new run time is pushed into the filters that expose LastRun before
                        // RememberChoice is called further down.
                        dateTimePickerLastRun = DateTime.Now;
                        switch (report)
                        {
                            case Reports.ClientFDCutLog:
                                (reportFilter as ReportFDCutLogClient).LastRun = Convert.ToDateTime(dateTimePickerLastRun);
                                break;
                            case Reports.ClientFDCutLogExt:
                                (reportFilter as ReportFDCutLogExtClient).LastRun = Convert.ToDateTime(dateTimePickerLastRun);
                                break;
                            case Reports.FDCutLogExtWithMaterial:
                                (reportFilter as ReportFDCutLogExtAccounting).LastRun = Convert.ToDateTime(dateTimePickerLastRun);
                                break;
                            case Reports.FilmConsumption:
                            case Reports.FilmConsumptionSummary:
                                (reportFilter as ReportFilmConsumptionFilter).LastRun = Convert.ToDateTime(dateTimePickerLastRun);
                                break;
                            case Reports.JobDetailed:
                            case Reports.JobSummary:
                                (reportFilter as ReportJobFilter).LastRun = Convert.ToDateTime(dateTimePickerLastRun);
                                break;
                            case Reports.CutLogLabor:
                                (reportFilter as ReportFDCutlogLabor).LastRun = Convert.ToDateTime(dateTimePickerLastRun);
                                break;
                        }

                        // Mail is sent only when the build returned a non-empty recipient.
                        if (!string.IsNullOrEmpty(mailTo))
                        {
                                WebAPIWrapper webAPIWrapper = new WebAPIWrapper();
                                CustomerInfo customerInfo = new CustomerInfo();
                                new ClientCustomerOLEController().LoadCustomer(ref customerInfo);
                                var attachmentList = new System.Collections.Generic.List<object[]>();
                                // The attachment is read from filePath, so it is whatever file
                                // sits at the final, possibly re-extended, path.
                                attachmentList.Add(new object[] { File.ReadAllBytes(filePath), Path.GetFileName(filePath) });
                                // The template's #report# placeholder gets the report name and
                                // #contact# gets "company, contact, phone" from the billing
                                // location.
                                string mailBody = Properties.Resources.Report_mailtemplate.Replace("#report#", report.ToString()).Replace("#contact#", string.Format("{0}, {1}, {2}", customerInfo.BillingLocation.CompanyName, customerInfo.BillingLocation.ContactName, customerInfo.BillingLocation.Phone));
                                object[] mailResult = webAPIWrapper.SendMail(customerInfo.BillingLocation.EMail, customerInfo.BillingLocation.ContactName, mailTo, mailBody, string.Format("LANDAVEL Reporting {0}", report), attachmentList.ToArray());
                                // A first element of "ERROR" means the send failed; elements 1 and
                                // 2 then form the exception message.
                                if (mailResult.Length > 0 && mailResult[0].ToString() == "ERROR")
                                {
                                    throw new Exception(string.Format("{0}\n{1}", mailResult[1].ToString(), mailResult[2].ToString()));
                                }
                        }

                        reportFilter.RememberChoice();
                        // Saved under the current-format key, which the next run reads first.
                        RegistryHelper.WriteKey(Registry.CurrentUser, Path.Combine(regFilterFolder, "LastRun"), ((int)report).ToString(), dateTimePickerLastRun);

                        // When a saved configuration was loaded, the filter's registry key is
                        // exported back into the same .reg file so the configuration keeps the
                        // choices and time from this run.
                        if (!string.IsNullOrEmpty(configRegFile))
                        {
                            ReportSettingsController settingsController = new ReportSettingsController(null);
                            settingsController.SaveSettings(reportFilter.Name, configRegFile);
                        }

                        // The previous run time is returned, not the new one, and may be null.
                        return new object[] { report, filePath, mailTo, originDateTimePickerLastRun };
            },
                null, onComplete, onProgress, onFail);
        }
    }
}
