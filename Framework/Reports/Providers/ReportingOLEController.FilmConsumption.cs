/*
 * Builds two film reports as PDF files: a per-job film consumption report for a date range, and a
 * summary comparing non-waste inventory stock with cut lengths. Both methods take an
 * OperationalState passed as object, read seven values from its InParameters array, query the
 * database at AccountingConnectionString through OleDb, fill a DataSetReporting instance, render
 * an RDLC local report to PDF and write it to the output folder. Progress goes out through the
 * OperationStarted, OperationProgress, OperationCompleted and OperationFailed events, while the
 * state's OperationState moves from Initializing to Finished or Failed. Each method overwrites the
 * shared reportType and dataSources fields.
 */
namespace LANDAVEL.Client.Reports.Providers
{
    public partial class ReportingOLEController : TalneVan.OLEController
    {
        /// <summary>
        /// Takes an OperationalState whose InParameters is an object array ordered as employee
        /// name, customer name, output folder, file name, start date, end date and reference. The
        /// per-job rows are filled from a union of non-waste and waste cuts, and the totals from
        /// two grouped queries are summed into report parameters. On success the file path is
        /// placed in OutParameters; on any exception the state records the message and is marked
        /// Failed, and nothing is rethrown.
        /// </summary>
        private void InnerBuildFilmConsumptionReport(object state)
        {
            ((LANDAVEL.Client.EntityModel.OperationalState)state).OperationState = LANDAVEL.Client.EntityModel.OperationStates.Initializing;

            // Raised before the try block, so an exception thrown by a handler here is not turned
            // into a Failed state.
            if (OperationStarted != null)
            {
                OperationStarted(this, new LANDAVEL.Client.EntityModel.OperationsEventArgs((LANDAVEL.Client.EntityModel.OperationalState)state));
            }

            try
            {
                // Stored on the instance so other members of the class can tell which report the
                // current dataSources belong to.
                this.reportType = LANDAVEL.Client.Reports.Model.Enum.Reports.FilmConsumption;
                // The permission check below applies only when CheckLockMD5 returns false for a
                // freshly generated GUID string.
                var isDemo = !new TalneVan.CryptoOLEController().CheckLockMD5(System.Guid.NewGuid().ToString());

                var config = new LANDAVEL.Client.Config.GlobalConfigInfo();
                config.Load();

                // The requested report bit must be set in the loaded EffectiveReportPermissions;
                // otherwise the throw lands in the catch below and the operation ends as Failed.
                if (isDemo && (config.EffectiveReportPermissions & LANDAVEL.Client.EntityModel.ReportPermissions.FilmConsumptionReport) != LANDAVEL.Client.EntityModel.ReportPermissions.FilmConsumptionReport)
                {
                    throw new System.UnauthorizedAccessException("Insifficient previledges");
                }

                // Indexes 0 to 2 are converted with ToString, so a null entry there throws and the
                // operation fails.
                string employeeName = ((System.Object[])((LANDAVEL.Client.EntityModel.OperationalState)state).InParameters)[0].ToString();
                string customerName = ((System.Object[])((LANDAVEL.Client.EntityModel.OperationalState)state).InParameters)[1].ToString();
                string outPutPath = ((System.Object[])((LANDAVEL.Client.EntityModel.OperationalState)state).InParameters)[2].ToString();
                // Creates the output folder on first use, so a path that does not exist yet is
                // accepted.
                if (!System.IO.Directory.Exists(outPutPath))
                    System.IO.Directory.CreateDirectory(outPutPath);

                // The "as string" cast leaves fileName null when slot 3 is empty or not a string,
                // which selects the generated name below.
                string fileName = ((System.Object[])((LANDAVEL.Client.EntityModel.OperationalState)state).InParameters)[3] as string;
                if (string.IsNullOrEmpty(fileName))
                {
                    // The generated name is the employee name plus the current date and time;
                    // every space, including the one between date and time, is then turned into an
                    // underscore.
                    fileName = string.Format("{0}_{1}.pdf", employeeName, System.DateTime.Now.ToString("MMddyyy hhmm"));
                    fileName = fileName.Replace(" ", "_");
                }

                // Convert.ToDateTime accepts either a DateTime or a parseable string in slots 4
                // and 5.
                System.DateTime startDate = System.Convert.ToDateTime(((System.Object[])((LANDAVEL.Client.EntityModel.OperationalState)state).InParameters)[4]);
                System.DateTime endDate = System.Convert.ToDateTime(((System.Object[])((LANDAVEL.Client.EntityModel.OperationalState)state).InParameters)[5]);
                // Not used in the query; it is passed back unchanged as the third OutParameters
                // entry.
                string reference = ((System.Object[])((LANDAVEL.Client.EntityModel.OperationalState)state).InParameters)[6] as string;

                DataSetReporting ds = new DataSetReporting();

                System.Collections.Generic.List<Microsoft.Reporting.WinForms.ReportParameter> rparameters = new System.Collections.Generic.List<Microsoft.Reporting.WinForms.ReportParameter>();

                // The range bounds are shown in the report as short date strings in the current
                // culture.
                rparameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("DateStart", startDate.ToShortDateString()));
                rparameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("DateEnd", endDate.ToShortDateString()));
                System.Text.StringBuilder query = new System.Text.StringBuilder();

                // The first half of the union covers non-waste cuts; kit area comes from the job
                // cut size divided by 144 and total area from the material cut size divided by 12,
                // with waste as total minus kit. For example a material cut of width 60 and length
                // 10 gives 50, a job cut of 24 by 36 gives 6, so waste is 44.
                query.Append("select j.[Title], j.[Description], count (mc.Id) as ItemCount,u.FullName as Employee, ");
                query.Append("sum(jc.Width*jc.Length/144) as KitSqft,");
                query.Append("sum(mc.Width * mc.Length /12)-sum(jc.Width*jc.Length/144)  as WasteSqft,");
                query.Append("sum(mc.Width * mc.Length *12) / 144 as TotalSqft,");
                query.Append("sum(jc.Width*jc.Length/144*mc.PriceFoot) as KitCost,");
                query.Append("sum(mc.Width * mc.Length /12*mc.PriceFoot)-sum(jc.Width*jc.Length/144*mc.PriceFoot)  as WasteCost,");
                query.Append("sum(mc.Width * mc.Length/12 *mc.PriceFoot) as TotalCost,");
                query.Append("mc.[Name] + '; Lot#: '  + mc.LotPart as [Name], mc.[Width] from (((JobCuts jc inner join MaterialCuts mc on mc.JobCutsId = jc.Id ) inner join Job j on j.Id = jc.JobId ) left join Users u on u.Username = j.Username) ");
                query.Append("where jc.IsWaste=FALSE and jc.[Timestamp]>=? and jc.[Timestamp] <= ? ");
                query.Append("group by j.[Title], j.[Description],u.FullName,mc.[Name] + '; Lot#: '  + mc.LotPart, mc.[Width] ");
                // The second half covers cuts flagged as waste, where kit area and cost are 0 and
                // all area and cost count as waste. The two halves select the same column list so
                // the union can merge them into one table.
                query.Append("union ");
                query.Append("select j.[Title], j.[Description], count (mc.Id) as ItemCount,u.FullName as Employee, ");
                query.Append("0 as KitSqft,");
                query.Append("sum(mc.Length*mc.Width/12) as WasteSqft, ");
                query.Append("sum(mc.Length*mc.Width/12) as TotalSqft, ");
                query.Append("0 as KitCost,");
                query.Append("sum(mc.Length*mc.Width/12*mc.PriceFoot) as WasteCost,");
                query.Append("sum(mc.Length*mc.Width/12*mc.PriceFoot) as TotalCost,");
                query.Append("mc.[Name] + '; Lot#: '  + mc.LotPart as [Name], mc.[Width] from (((JobCuts jc inner join MaterialCuts mc on mc.JobCutsId = jc.Id ) inner join Job j on j.Id = jc.JobId ) left join Users u on u.Username = j.Username) ");
                query.Append("where jc.IsWaste=TRUE and jc.[Timestamp]>=? and jc.[Timestamp] <= ? ");
                query.Append("group by j.[Title], j.[Description],u.FullName,mc.[Name] + '; Lot#: '  + mc.LotPart, mc.[Width];");


                // Returns one row per job, employee, material and width group rather than a single
                // total; the loop below adds those rows together.
                System.Text.StringBuilder querySum = new System.Text.StringBuilder();

                querySum.Append("select count(mc.Id) as TotalCount,");
                querySum.Append("sum(jc.Width*jc.Length/144) as KitSqftTotal,");
                querySum.Append("sum(mc.Width * mc.Length /12)-sum(jc.Width*jc.Length/144)  as WasteSqftTotal,");
                querySum.Append("sum(mc.Width * mc.Length *12) / 144 as SqftTotal,");
                querySum.Append("sum(jc.Width*jc.Length/144*mc.PriceFoot) as KitCostTotal,");
                querySum.Append("sum(mc.Width * mc.Length/12*mc.PriceFoot)-sum(jc.Width*jc.Length/144*mc.PriceFoot)  as WasteCostTotal,");
                querySum.Append("sum(mc.Width * mc.Length/12 *mc.PriceFoot) as CostTotal ");
                querySum.Append("from (((JobCuts jc inner join MaterialCuts mc on mc.JobCutsId = jc.Id)inner join Job j on j.Id = jc.JobId ) left join Users u on u.Username = j.Username)  ");
                querySum.Append("where jc.IsWaste=FALSE and jc.[Timestamp]>=? and jc.[Timestamp] <= ? ");
                querySum.Append("group by j.[Title], j.[Description],u.FullName,mc.[Name] + '; Lot#: '  + mc.LotPart, mc.[Width] ");

                // Same grouped totals for waste cuts, with kit columns fixed at 0; its column
                // names match querySum so values land on the same dictionary keys.
                System.Text.StringBuilder querySumW = new System.Text.StringBuilder();
                querySumW.Append("select count(mc.Id) as TotalCount,");
                querySumW.Append("0 as KitSqftTotal,");
                querySumW.Append("sum(mc.Length*mc.Width/12) as WasteSqftTotal,");
                querySumW.Append("sum(mc.Length*mc.Width/12) as SqftTotal,");
                querySumW.Append("0 as KitCostTotal,");
                querySumW.Append("sum(mc.Length*mc.Width/12*mc.PriceFoot) as WasteCostTotal,");
                querySumW.Append("sum(mc.Length*mc.Width/12*mc.PriceFoot) as CostTotal ");
                querySumW.Append("from (((JobCuts jc inner join MaterialCuts mc on mc.JobCutsId = jc.Id)inner join Job j on j.Id = jc.JobId ) left join Users u on u.Username = j.Username)  ");
                querySumW.Append("where jc.IsWaste=TRUE and jc.[Timestamp]>=? and jc.[Timestamp] <= ? ");
                querySumW.Append("group by j.[Title], j.[Description],u.FullName,mc.[Name] + '; Lot#: '  + mc.LotPart, mc.[Width] ");

                // Maps each total column name to its running sum across both total queries;
                // derived percentages are added after the sums are complete.
                System.Collections.Generic.Dictionary<string, double> dictionary = new System.Collections.Generic.Dictionary<string, double>();

                Microsoft.Reporting.WinForms.ReportViewer reportviewer;
                Microsoft.Reporting.WinForms.Warning[] warnings;
                string[] streamids;
                string mimeType;
                string encoding;
                string filenameExtension;

                byte[] bytes;

                // A single connection serves all four reads and is closed when the using block
                // ends.
                using (System.Data.OleDb.OleDbConnection accountingConnection = new System.Data.OleDb.OleDbConnection(AccountingConnectionString))
                {
                    accountingConnection.Open();
                    using (System.Data.OleDb.OleDbCommand accountingCommand = new System.Data.OleDb.OleDbCommand(querySum.ToString(), accountingConnection))
                    {

                        // OleDb binds "?" placeholders by position, not by name, so the order of
                        // adding start then end date is what matters.
                        accountingCommand.Parameters.Add("@d1", System.Data.OleDb.OleDbType.Date).Value = startDate;
                        accountingCommand.Parameters.Add("@d2", System.Data.OleDb.OleDbType.Date).Value = endDate;
                        using (System.Data.OleDb.OleDbDataReader reader = accountingCommand.ExecuteReader())
                        {
                            // Each grouped row adds its values onto the keys already present, so
                            // after both queries every total holds non-waste plus waste. A DBNull
                            // column counts as 0.
                            while (reader.Read())
                            {
                                for (int i1 = 0; i1 < reader.FieldCount; i1++)
                                {
                                    if (dictionary.ContainsKey(reader.GetName(i1)))
                                        dictionary[reader.GetName(i1)] += reader[i1] == System.DBNull.Value ? 0 : System.Convert.ToDouble(reader[i1]);
                                    else
                                        dictionary.Add(reader.GetName(i1), reader[i1] == System.DBNull.Value ? 0 : System.Convert.ToDouble(reader[i1]));
                                }
                            }
                        }
                    }

                    // Runs after querySum on the same dictionary, so waste sums are added to the
                    // non-waste sums instead of replacing them.
                    using (System.Data.OleDb.OleDbCommand accountingCommand = new System.Data.OleDb.OleDbCommand(querySumW.ToString(), accountingConnection))
                    {

                        accountingCommand.Parameters.Add("@d1", System.Data.OleDb.OleDbType.Date).Value = startDate;
                        accountingCommand.Parameters.Add("@d2", System.Data.OleDb.OleDbType.Date).Value = endDate;
                        using (System.Data.OleDb.OleDbDataReader reader = accountingCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                for (int i1 = 0; i1 < reader.FieldCount; i1++)
                                {
                                    if (dictionary.ContainsKey(reader.GetName(i1)))
                                        dictionary[reader.GetName(i1)] += reader[i1] == System.DBNull.Value ? 0 : System.Convert.ToDouble(reader[i1]);
                                    else
                                        dictionary.Add(reader.GetName(i1), reader[i1] == System.DBNull.Value ? 0 : System.Convert.ToDouble(reader[i1]));
                                }
                            }
                        }
                    }

                    // The keys are present only if at least one total row was read; with no rows
                    // the percentages default to 0.
                    if (dictionary.ContainsKey("SqftTotal") && dictionary.ContainsKey("KitSqftTotal") && dictionary.ContainsKey("WasteSqftTotal"))
                    {
                        // Percentages are rounded to whole numbers by Convert.ToInt32; for example
                        // KitSqftTotal 30 and SqftTotal 120 give 25. A zero total yields 0 instead
                        // of dividing by zero.
                        dictionary.Add("KitPart", dictionary["SqftTotal"] == 0 ? 0 : System.Convert.ToInt32((dictionary["KitSqftTotal"] / dictionary["SqftTotal"]) * 100));
                        dictionary.Add("WastePart", dictionary["SqftTotal"] == 0 ? 0 : System.Convert.ToInt32((dictionary["WasteSqftTotal"] / dictionary["SqftTotal"]) * 100));
                    }
                    else
                    {
                        dictionary.Add("KitPart", 0);
                        dictionary.Add("WastePart", 0);
                    }

                    // Same share calculation for cost. For example WasteCostTotal 45 and CostTotal
                    // 180 give 25.
                    if (dictionary.ContainsKey("CostTotal") && dictionary.ContainsKey("KitCostTotal") && dictionary.ContainsKey("WasteCostTotal"))
                    {
                        dictionary.Add("KitCostPart", dictionary["CostTotal"] == 0 ? 0 : System.Convert.ToInt32((dictionary["KitCostTotal"] / dictionary["CostTotal"]) * 100));
                        dictionary.Add("WasteCostPart", dictionary["CostTotal"] == 0 ? 0 : System.Convert.ToInt32((dictionary["WasteCostTotal"] / dictionary["CostTotal"]) * 100));
                    }
                    else
                    {
                        dictionary.Add("KitCostPart", 0);
                        dictionary.Add("WasteCostPart", 0);
                    }


                    // Every dictionary entry becomes a report parameter named after its key, with
                    // the value formatted by ToString in the current culture. With no total rows,
                    // only the four percentage parameters are added here.
                    foreach (var item in dictionary)
                    {
                        rparameters.Add(new Microsoft.Reporting.WinForms.ReportParameter(item.Key, item.Value.ToString()));
                    }

                    // Lists each distinct width and material label cut within the date range,
                    // whether waste or not, for the InventoryWidth table.
                    using (System.Data.OleDb.OleDbDataAdapter inventoryWidth = new System.Data.OleDb.OleDbDataAdapter("select distinct mc.[Width], mc.[Name] + '; Lot#: '  + mc.LotPart as [Name] from MaterialCuts mc inner join JobCuts jc on jc.Id = mc.JobCutsId where jc.Timestamp>=? and jc.Timestamp<=?;", accountingConnection))
                    {
                        inventoryWidth.SelectCommand.Parameters.Add("@d1", System.Data.OleDb.OleDbType.Date).Value = startDate;
                        inventoryWidth.SelectCommand.Parameters.Add("@d2", System.Data.OleDb.OleDbType.Date).Value = endDate;
                        inventoryWidth.Fill(ds.InventoryWidth);
                    }

                    // Fills the per-job table from the union query built above.
                    using (System.Data.OleDb.OleDbDataAdapter filmConsumption = new System.Data.OleDb.OleDbDataAdapter(query.ToString(), accountingConnection))
                    {
                        // The union text holds four placeholders, two per half, so the start and
                        // end dates are added twice in that order.
                        filmConsumption.SelectCommand.Parameters.Add("@d1", System.Data.OleDb.OleDbType.Date).Value = startDate;
                        filmConsumption.SelectCommand.Parameters.Add("@d2", System.Data.OleDb.OleDbType.Date).Value = endDate;
                        filmConsumption.SelectCommand.Parameters.Add("@d1", System.Data.OleDb.OleDbType.Date).Value = startDate;
                        filmConsumption.SelectCommand.Parameters.Add("@d2", System.Data.OleDb.OleDbType.Date).Value = endDate;
                        filmConsumption.Fill(ds.FilmConsumption);
                    }
                }

                // Replaces the shared list; the viewer setup below reads the tables from it.
                this.dataSources = new System.Collections.Generic.List<LANDAVEL.Client.Reports.Model.ReportDataSourceInfo>();
                this.dataSources.Add(new LANDAVEL.Client.Reports.Model.ReportDataSourceInfo(ds, new string[] { "InventoryWidth", "FilmConsumption" }));

                reportviewer = new Microsoft.Reporting.WinForms.ReportViewer();
                // The RDLC file is loaded from the client's RDLCPath folder.
                reportviewer.LocalReport.ReportPath = System.IO.Path.Combine(LANDAVEL.Client.Config.LANDAVELClientFolders.RDLCPath, "ReportFilmConsumption.rdlc");
                foreach (LANDAVEL.Client.Reports.Model.ReportDataSourceInfo dataSource in this.dataSources)
                {
                    foreach (string tableName in dataSource.TableNames)
                    {
                        // Each data source is named as the DataSet name, an underscore and the
                        // table name; this name must match the dataset name used inside the RDLC.
                        reportviewer.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(string.Format("{0}_{1}", dataSource.DS.DataSetName, tableName), dataSource.DS.Tables[tableName]));
                    }
                }
                // Parameters are set after the data sources; they include the two date strings
                // plus the totals and percentages gathered above.
                reportviewer.LocalReport.SetParameters(rparameters.ToArray());
                // Attached before Render, because subreport data is requested while the report
                // renders.
                reportviewer.LocalReport.SubreportProcessing += new Microsoft.Reporting.WinForms.SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
                // Renders the whole report to PDF in memory; the mime type, encoding, extension,
                // stream ids and warnings it returns are not used afterwards.
                bytes = reportviewer.LocalReport.Render("PDF", null, out mimeType, out encoding, out filenameExtension, out streamids, out warnings);

                // FileMode.Create overwrites an existing file with the same name.
                using (System.IO.FileStream fs = new System.IO.FileStream(System.IO.Path.Combine(outPutPath, fileName), System.IO.FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                }
                ((LANDAVEL.Client.EntityModel.OperationalState)state).OutParameters = new System.Object[] { LANDAVEL.Client.Reports.Model.Enum.Reports.FilmConsumption, System.IO.Path.Combine(outPutPath, fileName), reference };
                // Progress is reported only once, at 100, after the file is written and
                // OutParameters is set.
                if (OperationProgress != null)
                    OperationProgress(this, new LANDAVEL.Client.EntityModel.ProgressEventArgs(100));

                ((LANDAVEL.Client.EntityModel.OperationalState)state).OperationState = LANDAVEL.Client.EntityModel.OperationStates.Finished;

                // Raised after OperationState is set to Finished, so handlers see the final state
                // and the output path.
                if (OperationCompleted != null)
                {
                    OperationCompleted(this, new LANDAVEL.Client.EntityModel.OperationsEventArgs((LANDAVEL.Client.EntityModel.OperationalState)state));
                }
            }
            catch (System.Exception ex)
            {
                ((LANDAVEL.Client.EntityModel.OperationalState)state).Message = ex.Message;
                ((LANDAVEL.Client.EntityModel.OperationalState)state).OperationState = LANDAVEL.Client.EntityModel.OperationStates.Failed;

                // Handlers read the exception text from the state's Message, since the exception
                // itself is not passed on.
                if (OperationFailed != null)
                {
                    OperationFailed(this, new LANDAVEL.Client.EntityModel.OperationsEventArgs((LANDAVEL.Client.EntityModel.OperationalState)state));
                }
            }
        }

        /// <summary>
        /// Takes the same seven-entry InParameters layout as the detail report, but does not use
        /// the dates in any query. Stock rows come from non-waste inventory grouped by material,
        /// factory part, width, length and price; each row then gets the total cut length for its
        /// factory part, and the stock columns are reduced by that usage.
        /// </summary>
        private void InnerBuildFilmConsumptionSummaryReport(object state)
        {
            ((LANDAVEL.Client.EntityModel.OperationalState)state).OperationState = LANDAVEL.Client.EntityModel.OperationStates.Initializing;

            if (OperationStarted != null)
            {
                OperationStarted(this, new LANDAVEL.Client.EntityModel.OperationsEventArgs((LANDAVEL.Client.EntityModel.OperationalState)state));
            }

            try
            {
                // Marks the controller as holding the summary report; OutParameters below carries
                // the same value.
                this.reportType = LANDAVEL.Client.Reports.Model.Enum.Reports.FilmConsumptionSummary;
                var isDemo = !new TalneVan.CryptoOLEController().CheckLockMD5(System.Guid.NewGuid().ToString());

                var config = new LANDAVEL.Client.Config.GlobalConfigInfo();
                config.Load();

                // Uses the summary permission bit, which is separate from the detail report's bit.
                if (isDemo && (config.EffectiveReportPermissions & LANDAVEL.Client.EntityModel.ReportPermissions.FilmConsumptionSummaryReport) != LANDAVEL.Client.EntityModel.ReportPermissions.FilmConsumptionSummaryReport)
                {
                    throw new System.UnauthorizedAccessException("Insifficient previledges");
                }

                string employeeName = ((System.Object[])((LANDAVEL.Client.EntityModel.OperationalState)state).InParameters)[0].ToString();
                string customerName = ((System.Object[])((LANDAVEL.Client.EntityModel.OperationalState)state).InParameters)[1].ToString();
                string outPutPath = ((System.Object[])((LANDAVEL.Client.EntityModel.OperationalState)state).InParameters)[2].ToString();
                // Input handling matches the detail report: output folder created when missing,
                // generated file name when slot 3 is empty.
                if (!System.IO.Directory.Exists(outPutPath))
                    System.IO.Directory.CreateDirectory(outPutPath);

                string fileName = ((System.Object[])((LANDAVEL.Client.EntityModel.OperationalState)state).InParameters)[3] as string;
                if (string.IsNullOrEmpty(fileName))
                {
                    fileName = string.Format("{0}_{1}.pdf", employeeName, System.DateTime.Now.ToString("MMddyyy hhmm"));
                    fileName = fileName.Replace(" ", "_");
                }

                // The dates only appear as report parameters here; the stock and usage queries
                // cover all rows.
                System.DateTime startDate = System.Convert.ToDateTime(((System.Object[])((LANDAVEL.Client.EntityModel.OperationalState)state).InParameters)[4]);
                System.DateTime endDate = System.Convert.ToDateTime(((System.Object[])((LANDAVEL.Client.EntityModel.OperationalState)state).InParameters)[5]);
                string reference = ((System.Object[])((LANDAVEL.Client.EntityModel.OperationalState)state).InParameters)[6] as string;

                DataSetReporting ds = new DataSetReporting();

                System.Collections.Generic.List<Microsoft.Reporting.WinForms.ReportParameter> rparameters = new System.Collections.Generic.List<Microsoft.Reporting.WinForms.ReportParameter>();

                rparameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("DateStart", startDate.ToShortDateString()));
                rparameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("DateEnd", endDate.ToShortDateString()));
                // Stock columns are computed per group, such as the count of rolls and the summed
                // length; usage columns start at 0 and are filled by the loop below.
                System.Text.StringBuilder query = new System.Text.StringBuilder("select distinct m.[Width],m.[Length] as Length,m.[PriceFoot], ");
                query.Append("m.[Name] as MaterialName, m.[FactoryPart],");
                query.Append("count(m.[FactoryPart]) as StockRolls,");
                query.Append("sum(m.[Length]) as StockLength,");
                query.Append("sum(m.[Length] * m.[Width] / 12) as StockSqft,");
                query.Append("sum(m.[Length] * m.[PriceFoot]) as StockCost,");
                query.Append("0 as UsageRolls,");
                query.Append("0 as UsageLength,");
                query.Append("0 as UsageSqft,");
                query.Append("0 as UsageCost ");
                // Only non-waste inventory is counted as stock.
                query.Append("from MaterialInventory m where m.IsWaste = FALSE ");
                query.Append("group by m.[Name], m.[FactoryPart], m.[Width], m.[Length],m.[PriceFoot];");

                Microsoft.Reporting.WinForms.ReportViewer reportviewer;
                Microsoft.Reporting.WinForms.Warning[] warnings;
                string[] streamids;
                string mimeType;
                string encoding;
                string filenameExtension;

                byte[] bytes;
                using (System.Data.OleDb.OleDbConnection accountingConnection = new System.Data.OleDb.OleDbConnection(AccountingConnectionString))
                {
                    accountingConnection.Open();

                    // Distinct non-waste widths in ascending order, with no date filter.
                    using (System.Data.OleDb.OleDbDataAdapter inventoryWidth = new System.Data.OleDb.OleDbDataAdapter("select distinct [Width] from [MaterialInventory] where [IsWaste] = False order by [Width];", accountingConnection))
                    {
                        inventoryWidth.Fill(ds.InventoryWidth);
                    }

                    // After this fill each row holds stock figures only; usage is added row by row
                    // below.
                    using (System.Data.OleDb.OleDbDataAdapter filmConsumptionSummary = new System.Data.OleDb.OleDbDataAdapter(query.ToString(), accountingConnection))
                    {
                        filmConsumptionSummary.Fill(ds.FilmConsumptionSummary);
                    }

                    // The command is reused for every row with a single "?" parameter, so the
                    // parameters are cleared before each row.
                    using (System.Data.OleDb.OleDbCommand filmConsumptionSummaryCommand = new System.Data.OleDb.OleDbCommand("select sum (Length) as UsageLength from MaterialCuts where [FactoryPart] like ?;", accountingConnection))
                    {
                        // Tracks which factory parts already received their usage; several stock
                        // rows can share one factory part because the grouping also splits by
                        // width, length and price.
                        System.Collections.Generic.Dictionary<object, bool> countedParts = new System.Collections.Generic.Dictionary<object, bool>();
                        for (int i1 = 0; i1 < ds.FilmConsumptionSummary.Rows.Count; i1++)
                        {
                            DataSetReporting.FilmConsumptionSummaryRow row = ds.FilmConsumptionSummary.Rows[i1] as DataSetReporting.FilmConsumptionSummaryRow;
                            filmConsumptionSummaryCommand.Parameters.Clear();
                            filmConsumptionSummaryCommand.Parameters.AddWithValue("@name", row.FactoryPart);
                            // Only the first row for a factory part runs the query; later rows get
                            // null and so zero usage, which keeps one part's cuts from being
                            // subtracted more than once. For example, two rows for part P with a
                            // cut total of 40 get 40 and 0.
                            object result = countedParts.ContainsKey(row.FactoryPart) ? null : filmConsumptionSummaryCommand.ExecuteScalar();
                            countedParts[row.FactoryPart] = true;
                            // A missing or DBNull sum counts as zero usage.
                            row.UsageLength = result == null || result == System.DBNull.Value ? 0 : System.Convert.ToDouble(result);
                            // Usage is converted with the row's own figures; for example usage 40
                            // with roll length 100 gives 0.4 rolls, with width 60 gives 40 times
                            // 60 divided by 12, which is 200, and with price 2 gives a cost of 80.
                            row.UsageRolls = row.UsageLength / row.Length;
                            row.UsageSqft = row.UsageLength * row.Width / 12;
                            row.UsageCost = row.UsageLength * row.PriceFoot;
                            // Stock is reduced in place, so the stock columns show what remains;
                            // for example 3 rolls of 100 with usage 40 leave 2.6 rolls and a
                            // length of 260.
                            row.StockRolls -= row.UsageRolls;
                            row.StockLength -= row.UsageLength;
                            row.StockCost -= row.UsageCost;
                            row.StockSqft -= row.UsageSqft;
                        }
                    }
                }
                // The summary report binds InventoryWidth and FilmConsumptionSummary, under the
                // same naming rule as the detail report.
                this.dataSources = new System.Collections.Generic.List<LANDAVEL.Client.Reports.Model.ReportDataSourceInfo>();
                this.dataSources.Add(new LANDAVEL.Client.Reports.Model.ReportDataSourceInfo(ds, new string[] { "InventoryWidth", "FilmConsumptionSummary" }));


                reportviewer = new Microsoft.Reporting.WinForms.ReportViewer();
                // Uses its own RDLC file; its parameters are only the two date strings.
                reportviewer.LocalReport.ReportPath = System.IO.Path.Combine(LANDAVEL.Client.Config.LANDAVELClientFolders.RDLCPath, "ReportFilmConsumptionSummary.rdlc");
                foreach (LANDAVEL.Client.Reports.Model.ReportDataSourceInfo dataSource in this.dataSources)
                {
                    foreach (string tableName in dataSource.TableNames)
                    {
                        reportviewer.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(string.Format("{0}_{1}", dataSource.DS.DataSetName, tableName), dataSource.DS.Tables[tableName]));
                    }
                }
                // Parameters are set after the data sources, in the same order as in the detail
                // report.
                reportviewer.LocalReport.SetParameters(rparameters.ToArray());
                reportviewer.LocalReport.SubreportProcessing += new Microsoft.Reporting.WinForms.SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
                bytes = reportviewer.LocalReport.Render("PDF", null, out mimeType, out encoding, out filenameExtension, out streamids, out warnings);

                // The PDF is written to the output folder under the chosen file name, replacing
                // any existing file.
                using (System.IO.FileStream fs = new System.IO.FileStream(System.IO.Path.Combine(outPutPath, fileName), System.IO.FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                }
                ((LANDAVEL.Client.EntityModel.OperationalState)state).OutParameters = new System.Object[] { LANDAVEL.Client.Reports.Model.Enum.Reports.FilmConsumptionSummary, System.IO.Path.Combine(outPutPath, fileName), reference };
                // Completion follows the same sequence as the detail report: progress 100, state
                // Finished, then OperationCompleted.
                if (OperationProgress != null)
                    OperationProgress(this, new LANDAVEL.Client.EntityModel.ProgressEventArgs(100));

                ((LANDAVEL.Client.EntityModel.OperationalState)state).OperationState = LANDAVEL.Client.EntityModel.OperationStates.Finished;

                if (OperationCompleted != null)
                {
                    OperationCompleted(this, new LANDAVEL.Client.EntityModel.OperationsEventArgs((LANDAVEL.Client.EntityModel.OperationalState)state));
                }
            }
            catch (System.Exception ex)
            {
                ((LANDAVEL.Client.EntityModel.OperationalState)state).Message = ex.Message;
                ((LANDAVEL.Client.EntityModel.OperationalState)state).OperationState = LANDAVEL.Client.EntityModel.OperationStates.Failed;

                // Failure reporting matches the detail report: the message is stored on the state
                // and the exception is not rethrown.
                if (OperationFailed != null)
                {
                    OperationFailed(this, new LANDAVEL.Client.EntityModel.OperationsEventArgs((LANDAVEL.Client.EntityModel.OperationalState)state));
                }
            }
        }
    }
}
