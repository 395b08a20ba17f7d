/*
 * Builds two PDF reports from a state object: a cut summary grouped with extra columns taken from
 * a linker template, and a stock inventory listing. Each method reads positional inputs from the
 * object array in the state's InParameters and queries an OLE DB source into a DataSetReporting.
 * It then binds the tables to a local RDLC report, renders PDF bytes and writes them to a file in
 * the output directory. Both methods set the class field reportType, replace the shared
 * dataSources field and report through the Started, Progress, Completed and Failed events. On
 * failure the exception message is stored on the state.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Data.OleDb;
using System.Data.SqlClient;

using TalneVan;
using LANDAVEL.Client.Reports.Model;
using LANDAVEL.Client.EntityModel;
using Microsoft.Reporting.WinForms;
using LANDAVEL.Client.Reports.Model.Enum;
using LANDAVEL.Client.Config;
using Permissions = LANDAVEL.Client.EntityModel.ReportPermissions;

#endregion

namespace LANDAVEL.Client.Reports.Providers
{
    public partial class ReportingOLEController: OLEController
    {

        #region private metods

        /// <summary>
        /// Expects state to be an OperationalState whose InParameters is an object array of at
        /// least 14 items. The state moves to InProgress here, then ends as Completed or Failed.
        /// </summary>
        private void InnerBuildCutsSummaryLinkedReport(object state)
        {

             ((OperationalState)state).OperationState = OperationStates.InProgress;
             // This is raised before the try block, so an exception thrown by a Started handler
             // leaves the method without marking the state Failed.
             if (OperationStarted != null)
             {
                 OperationStarted(this, new OperationsEventArgs((OperationalState)state));
             }

             try
             {
                 reportType = Model.Enum.Reports.CutsSummaryLinked; //Class variable.

                 CryptoOLEController cryptoController = new CryptoOLEController();
                 // Permissions are skipped only when CheckLockMD5 returns true for a freshly
                 // generated GUID. Otherwise the loaded configuration must carry the
                 // CanViewLinkedCutsSummary flag, checked by masking the bit.
                 bool needsToCheckPermissions = !cryptoController.CheckLockMD5(Guid.NewGuid().ToString());
                 GlobalConfigInfo config = new GlobalConfigInfo();
                 config.Load();
                 if (needsToCheckPermissions && (config.EffectiveReportPermissions & Permissions.CanViewLinkedCutsSummary) !=
                     Permissions.CanViewLinkedCutsSummary)
                 {
                     throw new UnauthorizedAccessException("Insifficient previledges");
                 }

                 //0 - Operation Type
                 //1 - Title
                 //2 - Output directory
                 //3 - Filename
                 //4 - Start date
                 //5 - Finish date
                 //6 - Start time
                 //7 - Finish time
                 //8 - Waste percent
                 //9 - Model code
                 //10 - Model description

                 String operationType = ((object[])((OperationalState)state).InParameters)[0].ToString(); //Operation Name
                 // Read here but not used further in this method.
                 String reportTitle = ((object[])((OperationalState)state).InParameters)[1].ToString(); //Report Title
                 String outDir = ((object[])((OperationalState)state).InParameters)[2].ToString(); //Output directory of the report.
                 // Creates the output folder on demand so that the later FileStream can open a
                 // path inside it.
                 if (!Directory.Exists(outDir)) Directory.CreateDirectory(outDir);
                 String filename = ((object[])((OperationalState)state).InParameters)[3] as String;
                 // An empty or non-string filename falls back to the operation type plus the
                 // current time, with spaces turned into underscores.
                 if (String.IsNullOrEmpty(filename))
                     filename = String.Format("{0}_{1}.pdf",
                                              operationType, DateTime.Now.ToString("MMddyyy hhmm")).Replace(" ", "_");

                 // A null start date gives DateTime.MinValue, which puts no lower bound on the
                 // date range.
                 DateTime timespanStart = ((object[])((OperationalState)state).InParameters)[4] == null
                                              ? DateTime.MinValue : Convert.ToDateTime(((object[])((OperationalState)state).InParameters)[4]); //Start date
                 // A null finish date means the range runs up to the current day.
                 DateTime timespanFinish = ((object[])((OperationalState)state).InParameters)[5] == null
                                               ? DateTime.Now : Convert.ToDateTime(((object[])((OperationalState)state).InParameters)[5]); //End date
                 // Without a start time, the time-of-day window opens at 08:00 today; only the
                 // time part matters to the query.
                 DateTime startTime = ((object[])((OperationalState)state).InParameters)[6] == null
                                          ? new DateTime(DateTime.Now.Year,
                                                         DateTime.Now.Month,
                                                         DateTime.Now.Day, 8, 0, 0, DateTimeKind.Local)
                                          : Convert.ToDateTime(((object[])((OperationalState)state).InParameters)[6]); //Start Time
                 // Without a finish time, the time-of-day window closes at 17:00 today.
                 DateTime finishTime = ((object[])((OperationalState)state).InParameters)[7] == null
                                           ? new DateTime(DateTime.Now.Year,
                                                          DateTime.Now.Month, DateTime.Now.Day, 17, 0, 0,
                                                          DateTimeKind.Local)
                                           : Convert.ToDateTime(((object[])((OperationalState)state).InParameters)[7]); //End Time

                 // A waste percent of 5 becomes "(5%)". It is only used as part of the title
                 // search text below.
                 String wasteFilter = ((object[])((OperationalState)state).InParameters)[8] == null
                                          ? String.Empty
                                          : String.Format("({0}%)",
                                                          ((object[])((OperationalState)state).InParameters)[8]);
                 String model = ((object[])((OperationalState)state).InParameters)[9] == null
                                    ? String.Empty
                                    : ((object[])((OperationalState)state).InParameters)[9].ToString();
                 String modelDescr = ((object[])((OperationalState)state).InParameters)[10] == null
                                         ? String.Empty
                                         : ((object[])((OperationalState)state).InParameters)[10].ToString();

                 // Items 11 to 13 go beyond the list above: the linker template, the waste flag
                 // and the printer name. Convert.ToBoolean turns a null waste flag into false.
                 LinkerTemplateInfo linkerTemplate = ((object[])((OperationalState)state).InParameters)[11] as LinkerTemplateInfo;
                 Boolean isWaste = Convert.ToBoolean(((object[])((OperationalState)state).InParameters)[12]);
                 String printerName = ((object[])((OperationalState)state).InParameters)[13] as String;

                 // The words are joined and every space becomes a LIKE wildcard. For example,
                 // model "A1", description "Red Top" and waste 5 give "A1%Red%Top%(5%)" and the
                 // pattern "%A1%Red%Top%(5%)%". With isWaste set, the text is "waste%" and the
                 // pattern is "%waste%%".
                 String modelFilter = isWaste ? "waste " : String.Format("{0} {1} {2}", model, modelDescr, wasteFilter).Trim();
                 modelFilter = modelFilter.Replace(" ", "%");
                 String titlePattern = String.Format("%{0}%", modelFilter);
                 // From here modelFilter holds either the extra SQL condition or nothing. When all
                 // three parts are empty, the title condition and its parameter are both left out.
                 modelFilter = modelFilter == String.Empty ? String.Empty : "and c.[Title] like ? ";

                 DataSetReporting dSet = new DataSetReporting();

                 String columns = String.Empty;
                 String columnsGroupped = String.Empty;

                 // The template supplies the joined table name and the extra columns, so the
                 // method cannot go on without it.
                 if (linkerTemplate == null)
                     throw new Exception("Template was not specified.");

                 // For a template Id "LT" with fields F1 and F2, columns is "LT.F1 as
                 // LinkedColumn1,LT.F2 as LinkedColumn2," and columnsGroupped is "LT.F1,LT.F2,".
                 // The trailing commas are needed because more SQL text follows each list.
                 for (int i = 0; i < linkerTemplate.Fields.Count; i++)
                 {

                     columns +=
                         String.Format("{0}.{1} as LinkedColumn{2}," , linkerTemplate.Id, linkerTemplate.Fields[i].DBName, (i + 1));

                     columnsGroupped +=
                       String.Format("{0}.{1},", linkerTemplate.Id, linkerTemplate.Fields[i].DBName);
                 }

                 using (OleDbConnection conn = new OleDbConnection(this.CutLogConnectionString))
                 {
                     conn.Open();
                     String cmdText = "";
                     // Each cut row is left-joined to the template's table on CutID and to
                     // PartNumber on FDCode. Rows are grouped by title, part number, the linked
                     // columns, FDCode, length and area, and each group gets its count and sums.
                     // Length is divided by 12 and area by 144, so the sums use the same scaling
                     // as the per-row values. Every non-aggregated column must appear in GROUP BY,
                     // which is why columnsGroupped repeats the template fields.
                     cmdText = "SELECT c.Title as Title,pn.PartNumber as FDCode, " + columns +
                             "c.Length/12 as CutLength,(c.Length * c.Width)/144 as CutSQFT,Count(c.CutID) AS CutCount,Sum(c.Length)/12 AS SumCutLength,sum (c.Length * c.Width)/144 as SumCutSQFT " +
                             String.Format("FROM ((Cuts AS c left join {0} on {0}.CutID = c.CutID) LEFT JOIN Users ON c.VIN like 'EmpID:' + Users.Username) left join PartNumber pn on pn.FDCode = c.FDCode ", linkerTemplate.Id) +
                             "Where c.Timestamp >=?  and  c.Timestamp <= ? and TimeValue(c.Timestamp) >= TimeValue(?) and TimeValue(c.Timestamp) <= TimeValue(?) " +
                             modelFilter +
                             "GROUP BY c.Title,pn.PartNumber," + columnsGroupped + "c.FDCode, c.Length, (c.Length*c.Width) order by c.Title;";


                     using (OleDbCommand cmd = new OleDbCommand(cmdText, conn))
                     {
                         // OLE DB binds "?" placeholders by position, not by name. These
                         // parameters must be added in the same order as the placeholders: start
                         // date, finish date, start time, finish time, then the title pattern.
                         cmd.Parameters.Add("@DateStart", OleDbType.Date).Value = timespanStart.Date;
                         // The finish bound is pushed to 23:59:59 of the finish day, so cuts from
                         // that whole day are included.
                         cmd.Parameters.Add("@DateFinish", OleDbType.Date).Value = timespanFinish.Date.Add(new TimeSpan(23, 59, 59));
                         cmd.Parameters.Add("@t1", OleDbType.Date).Value = startTime;
                         cmd.Parameters.Add("@t2", OleDbType.Date).Value = finishTime;
                         if (modelFilter != String.Empty)
                             cmd.Parameters.Add("@Title", OleDbType.VarWChar).Value = titlePattern;

                         OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                         // Rows go into the typed Cuts table. Its LinkedColumnN columns line up
                         // with the aliases built above.
                         da.Fill(dSet, dSet.Cuts.TableName);
                     }
                 }

                 List<ReportParameter> parameters = new List<ReportParameter>();
                 parameters.Add(new ReportParameter("TimespanStart", timespanStart.ToShortDateString()));
                 parameters.Add(new ReportParameter("TimespanFinish", timespanFinish.ToShortDateString()));
                 parameters.Add(new ReportParameter("StartTime", startTime.ToShortTimeString()));
                 parameters.Add(new ReportParameter("EndTime", finishTime.ToShortTimeString()));
                 // This is the same text as the search filter, with the percent sign of the waste
                 // part removed, for display. An empty value is shown as "[ALL]".
                 String modelF = String.Format("{0} {1} {2}", model, modelDescr, wasteFilter).Trim().Replace("%", "");
                 parameters.Add(new ReportParameter("CarFilter", modelF == String.Empty ? "[ALL]" : modelF));

                 //In the reporting Linker fields start on "LinkedColumn1"
                 for (int i = 0; i < linkerTemplate.Fields.Count; i++)
                 {

                     // Gives each LinkedColumnN its display name from the template field at the
                     // same index.
                     parameters.Add(new ReportParameter(String.Format("LinkedColumn{0}Title", (i + 1)), linkerTemplate.Fields[i].Name));

                 }

                 dataSources = new List<ReportDataSourceInfo>();
                 dataSources.Add(new ReportDataSourceInfo(dSet, new[]{dSet.Cuts.TableName}));

                 ReportViewer repViewer = new ReportViewer();
                 // The layout is chosen by field count, so a template with 2 fields needs
                 // ReportCutsSummaryLinked2.rdlc in the RDLC folder.
                 repViewer.LocalReport.ReportPath = Path.Combine(LANDAVELClientFolders.RDLCPath, String.Format("ReportCutsSummaryLinked{0}.rdlc" , linkerTemplate.Fields.Count));

                 repViewer.LocalReport.DataSources.Clear();
                 // Each data source is named "DataSetName_TableName", which must match the dataset
                 // names the RDLC layout refers to.
                 foreach (var r in dataSources)
                     foreach (var tn in r.TableNames)
                         repViewer.LocalReport.DataSources.Add(new ReportDataSource(String.Format("{0}_{1}", r.DS.DataSetName, tn),
                                                                    r.DS.Tables[tn]));

                 // Must be called after the report path is set so the parameters match the loaded
                 // layout. Every parameter the layout declares without a default has to be
                 // supplied here.
                 repViewer.LocalReport.SetParameters(parameters.ToArray());

                 Warning[] warnings;
                 String[] streams;
                 String mt, enc, ext;
                 // Renders the whole report to PDF in memory. The MIME type, encoding, extension,
                 // stream and warning outputs are not used.
                 byte[] bytes = repViewer.LocalReport.Render("PDF", null, out mt, out enc,
                                                             out ext, out streams, out warnings);

                 // FileMode.Create overwrites any existing file with the same name.
                 using (FileStream fs = new FileStream(Path.Combine(outDir, filename), FileMode.Create))
                 {
                     fs.Write(bytes, 0, bytes.Length);
                 }

                 ((OperationalState)state).OutParameters = new object[] { Model.Enum.Reports.ClientFDCutLog, Path.Combine(outDir, filename), printerName };

                 // Progress is reported once, at 100, only after the file is written.
                 if (OperationProgress != null)
                 {
                     OperationProgress(this, new ProgressEventArgs(100, null));
                 }
                 ((OperationalState)state).OperationState = OperationStates.Completed;

                 if (OperationCompleted != null)
                 {
                     OperationCompleted(this, new OperationsEventArgs((OperationalState)state));
                 }
             }
             catch (Exception ex)
             {

                 ((OperationalState)state).Message = ex.Message;
                 ((OperationalState)state).OperationState = OperationStates.Failed;
                 // Any failure above, including the permission check and the missing template,
                 // ends up here. Only the message is kept on the state.
                 if (OperationFailed != null)
                 {
                     OperationFailed(this, new OperationsEventArgs((OperationalState)state));
                 }
             }
        }

        /// <summary>
        /// Requires Permissions.CanViewStockInventory
        /// </summary>
        /// <param name="state"></param>
        private void InnerBuildInventoryInStockReport(object state)
        {

            ((OperationalState)state).OperationState = OperationStates.InProgress;
            // As in the cut summary, a Started handler runs outside the try block.
            if (OperationStarted != null)
            {
                OperationStarted(this, new OperationsEventArgs((OperationalState)state));
            }

            try
            {
                reportType = Model.Enum.Reports.InventoryStock; //Class variable.

                //check permissions
                CryptoOLEController cryptoController = new CryptoOLEController();
                // Uses the same permission bypass as the cut summary, but tests the
                // CanViewStockInventory flag.
                bool needsToCheckPermissions = !cryptoController.CheckLockMD5(Guid.NewGuid().ToString());
                GlobalConfigInfo config = new GlobalConfigInfo();
                config.Load();
                if (needsToCheckPermissions && (config.EffectiveReportPermissions & Permissions.CanViewStockInventory) !=
                    Permissions.CanViewStockInventory)
                {
                    throw new UnauthorizedAccessException("Insifficient previledges");
                }

                //0 - Operation Type
                //1 - Title
                //2 - Output directory
                //3 - Filename
                String operationType = ((object[])((OperationalState)state).InParameters)[0].ToString(); //Operation Name
                String reportTitle = ((object[])((OperationalState)state).InParameters)[1].ToString(); //Report Title
                String outDir = ((object[])((OperationalState)state).InParameters)[2].ToString(); //Output directory of the report.
                if (!Directory.Exists(outDir)) Directory.CreateDirectory(outDir);
                String filename = ((object[])((OperationalState)state).InParameters)[3] as String;
                // Reads only items 0 to 4: operation type, title, output directory, filename and
                // printer name.
                if (String.IsNullOrEmpty(filename))
                    filename = String.Format("{0}_{1}.pdf",
                                             operationType, DateTime.Now.ToString("MMddyyy hhmm")).Replace(" ", "_");
                String printerName = ((object[])((OperationalState)state).InParameters)[4] as String;

                DataSetReporting dSet = new DataSetReporting();
                List<ReportParameter> parameters = new List<ReportParameter>();

                using (OleDbConnection conn = new OleDbConnection(this.AccountingConnectionString))
                {
                    conn.Open();
                    // Totals PriceRoll scaled by the fraction of a roll left in stock, over
                    // non-waste rows. For example, StockLength 150, Length 100 and PriceRoll 40
                    // add 60.
                    using (OleDbCommand cmd = new OleDbCommand("select sum(StockLength/Length * PriceRoll) from MaterialInventory as StockValue where [IsWaste] = False;", conn))
                    {
                        Object result = cmd.ExecuteScalar();
                        // SUM over no rows returns DBNull, so the total falls back to "0" in that
                        // case.
                        if (result == DBNull.Value)
                        {
                            parameters.Add(new ReportParameter("StockValueTotal", "0"));
                        }
                        else
                        {
                            parameters.Add(new ReportParameter("StockValueTotal", result.ToString()));
                        }
                    }

                    // Fills the list of distinct non-waste widths in ascending order into
                    // InventoryWidth.
                    using (OleDbDataAdapter da = new OleDbDataAdapter("select distinct [Width] from [MaterialInventory] where [IsWaste] = False order by [Width];", conn))
                    {
                        da.Fill(dSet.InventoryWidth);
                    }

                    // Computes the per-item figures with the same roll ratio as the total. For
                    // example, StockLength 150 and Width 48 give SqftInStock 600, and StockValue
                    // matches the per-row terms that the scalar query sums.
                    using (OleDbDataAdapter da = new OleDbDataAdapter("select [Name],[Description],[LotPart],[PriceRoll], [StockLength] as [LengthStock], StockLength/Length  as RollsInStock, [StockLength] * [Width] /12 as [SqftInStock], [PriceRoll] *   [StockLength]/[Length] as [StockValue],  [Width] from [MaterialInventory] where [IsWaste] = False order by [Name];", conn))
                    {
                        da.Fill(dSet.InventoryStock);
                    }
                }

                dataSources = new List<ReportDataSourceInfo>();
                // Both tables are registered under the same "DataSetName_TableName" naming used
                // for the data sources.
                dataSources.Add(new ReportDataSourceInfo(dSet, new[] { dSet.InventoryWidth.TableName, dSet.InventoryStock.TableName }));

                ReportViewer repViewer = new ReportViewer();
                repViewer.LocalReport.ReportPath = Path.Combine(LANDAVELClientFolders.RDLCPath, "ReportInventoryStock.rdlc");

                repViewer.LocalReport.DataSources.Clear();
                foreach (var r in dataSources)
                    foreach (var tn in r.TableNames)
                        repViewer.LocalReport.DataSources.Add(new ReportDataSource(String.Format("{0}_{1}", r.DS.DataSetName, tn),
                                                                   r.DS.Tables[tn]));
                repViewer.LocalReport.SetParameters(parameters.ToArray());
                // The handler has to be attached before Render, because subreports are processed
                // during rendering.
                repViewer.LocalReport.SubreportProcessing += LocalReport_SubreportProcessing;
                Warning[] warnings;
                String[] streams;
                String mt, enc, ext;
                byte[] bytes = repViewer.LocalReport.Render("PDF", null, out mt, out enc,
                                                            out ext, out streams, out warnings);

                // The PDF replaces any file of the same name in the output folder.
                using (FileStream fs = new FileStream(Path.Combine(outDir, filename), FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                }

                ((OperationalState)state).OutParameters = new object[] { Model.Enum.Reports.ClientFDCutLog, Path.Combine(outDir, filename), printerName };

                if (OperationProgress != null)
                {
                    OperationProgress(this, new ProgressEventArgs(100, null));
                }
                ((OperationalState)state).OperationState = OperationStates.Completed;

                if (OperationCompleted != null)
                {
                    OperationCompleted(this, new OperationsEventArgs((OperationalState)state));
                }
            }
            catch (Exception ex)
            {

                ((OperationalState)state).Message = ex.Message;
                ((OperationalState)state).OperationState = OperationStates.Failed;
                if (OperationFailed != null)
                {
                    OperationFailed(this, new OperationsEventArgs((OperationalState)state));
                }
            }

        }

        #endregion private methods
    }
}
