/*
 * Builds the material-aware cut-log report as a PDF and holds helpers for copying cuts into a
 * report table, loading labor price factors and turning ID lists into SQL. The report builder runs
 * as one operation over an OperationalState: it unpacks positional in-parameters, reads material
 * cuts keyed by thumbnail file name, optionally refreshes a make filter table, then queries the
 * cut log. It fills a typed DataSetReporting, optionally collapses rows per VIN or order, binds
 * the tables to an RDLC local report and writes the rendered PDF. It reports progress through the
 * controller's Operation* events and writes the shared dataSources and reportType fields.
 * ToSqlIdList supplies the inlined order-ID lists that the builder's queries use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using LANDAVEL.Client.EntityModel;
using TalneVan;
using Microsoft.Reporting.WinForms;
using System.Data.OleDb;
using LANDAVEL.Client.Reports.Model;
using LANDAVEL.Client.Reports;
using LANDAVEL.Client.Reports.Model.Enum;
using System.Globalization;
using LANDAVEL.Client.Framework.Interfaces;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel.DataPolicy;
using LANDAVEL.Client.Reports.Model.Graphs;
using LANDAVEL.Client.Framework.Services;
using LANDAVEL.Client.Reports.Processes;
using LANDAVEL.Client.Reports.Providers.Rendering;
using System.Xml.Serialization;
using IOPath = System.IO.Path;
namespace LANDAVEL.Client.Reports.Providers
{
    public partial class ReportingOLEController : OLEController
    {
        /// <summary>
        /// Runs the whole report job for one OperationalState whose InParameters is an object array
        /// read by fixed position. Results and errors go back only through the state's
        /// OutParameters, Message and OperationState, and through the Operation* events. Nothing is
        /// returned or rethrown.
        /// </summary>
        private void InnerBuildAccountingFDCutLogWithMaterialReport(object state)
        {
            ((OperationalState)state).OperationState = OperationStates.InProgress;

            // Listeners see InProgress before any parameter is read or any database is touched.
            if (OperationStarted != null)
            {
                OperationStarted(this, new OperationsEventArgs((OperationalState)state));
            }
           
            // The three connections are created here but opened only after the output settings are
            // prepared. The finally block closes them whether or not they were ever opened.
            OleDbConnection clientDBConnection = new OleDbConnection(ClientRegConnectionString);
            OleDbConnection accountingDBConnection = new OleDbConnection(ClientConnectionString);
            OleDbConnection cutLogDBConnection = new OleDbConnection(CutLogConnectionString);

            // Slots 0 to 19 are read by position, so callers must keep this exact order. These
            // reads run before the try block, so a cast or conversion exception here propagates to
            // the caller and raises no OperationFailed event.
            string clientName = ((object[])((OperationalState)state).InParameters)[0].ToString();

            string reportingUsername = ((object[])((OperationalState)state).InParameters)[1].ToString();
            DateTime t1 = Convert.ToDateTime(((object[])((OperationalState)state).InParameters)[2]);
            DateTime t2 = Convert.ToDateTime(((object[])((OperationalState)state).InParameters)[3]);
            string outDirectory = ((object[])((OperationalState)state).InParameters)[4].ToString();
            string outFileName = ((object[])((OperationalState)state).InParameters)[5] as string;
            string reportingWinUsername = ((object[])((OperationalState)state).InParameters)[6].ToString();
            string priceTable = ((object[])((OperationalState)state).InParameters)[7] as string;


            string priceTableKey = (priceTable == null) ? "Price" : "OpenDbPrice";
            CultureInfo reportingCultureInfo = ((object[])((OperationalState)state).InParameters)[8] as CultureInfo;
            NumberFormatInfo numberFormat = reportingCultureInfo.NumberFormat;
            string[] makesToInclude = ((object[])((OperationalState)state).InParameters)[9] as string[];
            double lenNormVal = Convert.ToDouble(((object[])((OperationalState)state).InParameters)[10]); ;
            bool normalizeWidth = Convert.ToBoolean(((object[])((OperationalState)state).InParameters)[11]);
            Dictionary<string, double[]> rollWidthsByTypes = ((object[])((OperationalState)state).InParameters)[12] as Dictionary<string, double[]>;
            double trimWidth = Convert.ToDouble(((object[])((OperationalState)state).InParameters)[13]);
            string specReportID = ((object[])((OperationalState)state).InParameters)[14].ToString();
            string tempFolder = ((object[])((OperationalState)state).InParameters)[15] as string;
            string[] orderIdToInclude = ((object[])((OperationalState)state).InParameters)[16] as string[];
            int forDistributor = Convert.ToInt32(((object[])((OperationalState)state).InParameters)[17]);
            int customerId = Convert.ToInt32(((object[])((OperationalState)state).InParameters)[18]);
            bool includeWasteCuts = Convert.ToBoolean(((object[])((OperationalState)state).InParameters)[19]);
            

            try
            {
                string thumbsPath = InitThumbnailsFolder();

                CryptoOLEController cp = new CryptoOLEController();
                // A false result from CheckLockMD5 is treated as a trial license.
                bool isTrialLicense = !cp.CheckLockMD5(Guid.NewGuid().ToString());

                GlobalConfigInfo globalConfigInfo = new GlobalConfigInfo();
                globalConfigInfo.Load();

                // A trial license still passes if the FDCutLog bit is set in the effective
                // permissions. Otherwise the throw lands in the catch below, and the operation
                // ends Failed with this message.
                if (isTrialLicense && ((globalConfigInfo.EffectiveReportPermissions & ReportPermissions.FDCutLog) != ReportPermissions.FDCutLog))
                {
                    throw new UnauthorizedAccessException("Insifficient privileges");
                }

                // Writes the controller-level reportType field, which other members of the partial
                // class may read.
                reportType = Model.Enum.Reports.FDCutLogExtWithMaterial;


                if (!Directory.Exists(outDirectory))
                {
                    Directory.CreateDirectory(outDirectory);
                }

                // forDistributor picks the variant: 0 is the plain log, 1 the detailed invoice, 2
                // the short invoice. It indexes reportTypePostfixes and selects the RDLC file
                // below.
                if (forDistributor < 0)
                {
                    forDistributor = 0;
                }

                string[] reportTypePostfixes = new string[] { string.Empty, "_invoice_detailed", "_invoice_short" };


                // Example: clientName "Shop" with forDistributor 1 gives
                // "Shop_invoice_detailed_<date>_<time>.pdf". Every space, including any in the
                // client name, becomes an underscore.
                if (String.IsNullOrEmpty(outFileName))
                {
                    outFileName = string.Format("{0}{1}_{2}.pdf", clientName, reportTypePostfixes[forDistributor], DateTime.Now.ToString("MMddyyy hhmm")).Replace(" ", "_");
                }

                DataSetReporting dataset = new DataSetReporting();
                
                List<ReportParameter> reportParameters = new List<ReportParameter>();
                reportParameters.Add(new ReportParameter("DateStart",t1.ToString()));
                reportParameters.Add(new ReportParameter("DateEnd", t2.ToString()));

                // Holds the thumbnail names of waste cuts, already quote-escaped, for the NOT IN
                // clauses of the header queries.
                List<string> excludedCutNames = new List<string>();

                // These totals are summed per cut in the main loop, so the short-invoice grouping
                // later does not change them.
                double lenCumulScalar = 0;
                double sqftCumulScalar = 0;
                double priceCumulScalar = 0;

                // dataSources is a shared field, so it is cleared before each job. Only "VIN" and
                // "OrderID" add a header table; any other specReportID binds just the three main
                // tables.
                dataSources.Clear();
                switch (specReportID)
                {
                    case "VIN":
                        dataSources.Add(new ReportDataSourceInfo(dataset, new string[] { "FDCutLogVINHeader" }));
                        break;
                    case "OrderID":
                        dataSources.Add(new ReportDataSourceInfo(dataset, new string[] { "FDCutLogOrderHeader" }));
                        break;
                }
                dataSources.Add(new ReportDataSourceInfo(dataset, new string[] { "FDCutLog", "CustomerInfo", "DistributorCustomers" }));


                
                clientDBConnection.Open();
                accountingDBConnection.Open();
                cutLogDBConnection.Open();

                // Called only after the connections are open, because it reads through
                // clientDBConnection.
                FillCustomerInfo(dataset, clientDBConnection);

                PriceTableCalculator priceCalculator = null;

                // The price table is given as a GUID string, so a non-empty value that is not a
                // GUID throws into the catch.
                if (!string.IsNullOrEmpty(priceTable))
                {
                    priceCalculator = new PriceTableCalculator(new Guid(priceTable), clientDBConnection, accountingDBConnection, priceTableService);
                    priceCalculator.Initialize();
                }

                StringBuilder fdlogSortin = new StringBuilder();
                // mc.Length is multiplied by 12 so that material lengths use the same unit as cut
                // lengths. The later division by 12 then gives the same total for both sources.
                fdlogSortin.Append("select jc.CutID, jc.ThumbnailFile,jc.Comments,mc.[Name],mc.FactoryPart,mc.Description,mc.Length*12 as Length,mc.Width as RollWidth, jc.Width,mc.Price, jc.IsWaste from JobCuts jc ");
                fdlogSortin.Append("inner join MaterialCuts mc on jc.Id = mc.JobCutsId where jc.Timestamp>=? and jc.Timestamp<=? ");

                // The order IDs are inlined as digits built by ToSqlIdList, not passed as
                // parameters.
                if (orderIdToInclude != null)
                {
                    fdlogSortin.AppendFormat("and jc.OrderId in ({0})", ToSqlIdList(orderIdToInclude));
                }

                Dictionary<string, CutInfo> cutSDetails = new Dictionary<string, CutInfo>();
                // This separate connection uses AccountingConnectionString and is disposed by its
                // using block. The finally block does not cover it.
                using (OleDbConnection registryConnecion = new OleDbConnection(AccountingConnectionString))
                {
                    registryConnecion.Open();
                    // Runs only for a positive customer ID. With no row, DistributorCustomers
                    // stays empty and the CustomerInfo parameter becomes empty.
                    if (customerId > 0)
                    {
                        using(OleDbCommand cm = new OleDbCommand(string.Format("select * from Customer where Id={0}", customerId), registryConnecion))
                        {
                            using (OleDbDataReader r = cm.ExecuteReader())
                            {
                                while(r.Read())
                                {
                                    // Column order matters: slots 2 and 3 (Name, Contact) are read
                                    // back by index when the CustomerInfo parameter is built.
                                    dataset.DistributorCustomers.Rows.Add(new object[]{
                                        string.Empty,
                                        string.Empty,
                                        r["Name"],
                                        r["Contact"],
                                        r["Email"],
                                        r["Phone"],
                                        r["Fax"],
                                        DateTime.Now,
                                        DateTime.Now,
                                        DateTime.Now,
                                        true,
                                        r["Address"],
                                        r["City"],
                                        r["State"],
                                        r["Zip"]
                                    });
                                }
                            }
                        }                        
                    }

                    using(OleDbCommand sortinCommand = new OleDbCommand(fdlogSortin.ToString(), registryConnecion))
                    {
                        // OleDb binds "?" placeholders by position, not by name, so t1 must be
                        // added before t2.
                        sortinCommand.Parameters.Add("@d1", OleDbType.Date).Value = t1;
                        sortinCommand.Parameters.Add("@d2", OleDbType.Date).Value = t2;

                        using (OleDbDataReader sr = sortinCommand.ExecuteReader())
                        {
                            while (sr.Read())
                            {
                                CutInfo ci = new CutInfo();
                                ci.CutID = Convert.ToInt32(sr["CutID"]);
                                ci.ThumbnailFileName = sr["ThumbnailFile"].ToString();
                                ci.Material.Name = sr["Name"].ToString();
                                ci.Material.FactoryPart = sr["FactoryPart"].ToString();
                                ci.Material.Description = sr["Description"].ToString();
                                ci.Material.RollWidth = Convert.ToInt32(sr["RollWidth"]);
                                ci.Length = Convert.ToDouble(sr["Length"]);
                                ci.Width = Convert.ToDouble(sr["Width"]);
                                ci.Tag = Convert.ToDouble(sr["Price"]);
                                ci.Comments = (sr["Comments"] == DBNull.Value) ? string.Empty : sr["Comments"].ToString();
                                ci.IsWaste = Convert.ToBoolean(sr["IsWaste"]);

                                // Single quotes are doubled so each name can sit inside a quoted
                                // SQL literal in the NOT IN lists.
                                if (ci.IsWaste && !includeWasteCuts)
                                {
                                    excludedCutNames.Add(ci.ThumbnailFileName.Replace("'", "''"));
                                }

                                // When several material rows share a thumbnail file, only the
                                // first one read supplies the cut's material, length, width and
                                // price.
                                if (!cutSDetails.ContainsKey(ci.ThumbnailFileName))
                                {
                                    cutSDetails.Add(ci.ThumbnailFileName, ci);
                                }
                            }
                        }
                    }
                }

                // ReportFilter is a work table in the cut-log database. It is emptied and refilled
                // with one row per make, and it is joined only when makesToInclude is non-null.
                if(makesToInclude != null)
                {
                    using (OleDbCommand cmdUpdateList = new OleDbCommand("delete from ReportFilter;", cutLogDBConnection))
                    {
                        cmdUpdateList.ExecuteNonQuery();
                    }
                    // One command is reused; its parameters are cleared each pass so exactly one
                    // ItemID is bound per insert.
                    using (OleDbCommand cmdUpdateList = new OleDbCommand("insert into ReportFilter(ItemID, ItemName) values (?,'Make');", cutLogDBConnection))
                    {
                        foreach (string s in makesToInclude)
                        {
                            cmdUpdateList.Parameters.Clear();
                            cmdUpdateList.Parameters.AddWithValue("@ItemID", s);
                            cmdUpdateList.ExecuteNonQuery();
                        }
                    }
                }

                
                // The short invoice (2) has no per-VIN or per-order header table, so these counts
                // are skipped.
                if (forDistributor != 2)
                {
                    StringBuilder sbHeader = new StringBuilder("select c.VIN, count (c.CutID) from Cuts c ");

                    if (makesToInclude != null)
                    {
                        // The join keeps cuts whose Title starts with any listed make.
                        sbHeader.Append("inner join ReportFilter r on c.Title like r.ItemID + '%' ");
                    }

                    // Cuts with no VIN and VINs starting with "EmpID:" are left out of the VIN
                    // header.
                    sbHeader.Append("where c.Timestamp>=? and c.Timestamp<=? and c.VIN is not null and c.VIN not like 'EmpID:%' ");

                    if (orderIdToInclude != null)
                    {
                        sbHeader.AppendFormat("and c.OrderId in ({0}) ", ToSqlIdList(orderIdToInclude));
                    }

                    if (!includeWasteCuts && excludedCutNames.Count > 0)
                    {
                        sbHeader.AppendFormat(" and c.ThumbnailFile not in ( '{0}' ) ", string.Join("','", excludedCutNames.ToArray()));
                    }

                    sbHeader.Append("group by c.VIN ");


                    StringBuilder sbHeader2 = new StringBuilder("select c.OrderID, count (c.CutID) from Cuts c ");

                    if (makesToInclude != null)
                    {
                        sbHeader2.Append("inner join ReportFilter r on c.Title like r.ItemID + '%' ");
                    }

                    // The order header keeps positive order IDs, including cuts without a VIN, but
                    // still drops "EmpID:" VINs.
                    sbHeader2.Append("where c.Timestamp>=? and c.Timestamp<=? and c.OrderID>0 and (c.VIN not like 'EmpID:%' or c.VIN is null) ");

                    if (orderIdToInclude != null)
                    {
                        sbHeader2.AppendFormat("and c.OrderId in ({0}) ", ToSqlIdList(orderIdToInclude));
                    }

                    if (!includeWasteCuts && excludedCutNames.Count > 0)
                    {
                        sbHeader2.AppendFormat(" and c.ThumbnailFile not in ( '{0}' ) ", string.Join("','", excludedCutNames.ToArray()));
                    }

                    sbHeader2.Append("group by c.OrderID");

                    // Only one of the two header queries runs, chosen the same way as the header
                    // table bound earlier.
                    using (OleDbCommand lenReportComm = new OleDbCommand(((specReportID == "VIN") ? sbHeader.ToString() : sbHeader2.ToString()), cutLogDBConnection))
                    {
                        lenReportComm.Parameters.Add("@d1", OleDbType.Date).Value = t1;
                        lenReportComm.Parameters.Add("@d2", OleDbType.Date).Value = t2;

                        using (OleDbDataReader r = lenReportComm.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                if (specReportID == "VIN")
                                {
                                    dataset.FDCutLogVINHeader.Rows.Add(new object[] { r[0], r[1] });
                                }
                                else
                                {
                                    dataset.FDCutLogOrderHeader.Rows.Add(new object[] { r[0], r[1] });
                                }
                            }
                        }
                    }
                }

                StringBuilder cutReportQuery = new StringBuilder();

                // The joins are nested in parentheses for Access/Jet SQL. The ")" at the start of
                // the where clause closes the third opening parenthesis, so the count balances
                // with or without the ReportFilter join.
                cutReportQuery.Append("select c.CutID, u.FullName as Username,  t.ShortName as OrderType, c.OrderID,c.VIN,c.Timestamp,c.Title,c.Width,c.Length,c.Price,c.Comments,c.ThumbnailFile, c.FDCode from (((Cuts c ");
                cutReportQuery.Append("inner join K_OrderTypes t on t.OrderTypeID = c.OrderType) ");
                cutReportQuery.Append("left join Users u on c.Username = u.Username) ");

                if (makesToInclude!=null)
                {
                    cutReportQuery.Append("inner join ReportFilter r on c.Title like r.ItemID + '%' "); 
                }
                
                // The VIN and order variants apply the same row filters as their header queries.
                cutReportQuery.Append((specReportID == "VIN") ? ") where c.VIN is not null and c.VIN not like 'EmpID:%' " : ") where c.OrderID >0 and (c.VIN not like 'EmpID:%' or c.VIN is null) ");

                cutReportQuery.Append("and c.Timestamp>=? and c.Timestamp<=? ");

                if (orderIdToInclude != null)
                {
                    cutReportQuery.AppendFormat("and c.OrderId in ({0})",ToSqlIdList(orderIdToInclude));
                }
                

                using (OleDbCommand lenReportComm = new OleDbCommand(cutReportQuery.ToString(), cutLogDBConnection))
                {
                    lenReportComm.Parameters.Add("@d1", OleDbType.Date).Value = t1;
                    lenReportComm.Parameters.Add("@d2", OleDbType.Date).Value = t2;
                    using (OleDbDataReader r = lenReportComm.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            // Each cut's width, length and price come either from its material
                            // record or from the cut row itself.
                            double cutWid = 0;
                            double cutLen = 0;
                            double pc = 0;
                            string materialname = null;

                            bool isWaste = false;

                            string cutThubnailFileName = r["ThumbnailFile"].ToString();

                            string cutThubnailFile = IOPath.Combine(LANDAVELClientFolders.ImportThumbnailsPath, cutThubnailFileName);                            

                            // Waste is decided from the material record. A cut with no material
                            // record is never skipped here.
                            if (!includeWasteCuts  && cutSDetails.ContainsKey(cutThubnailFileName) && cutSDetails[cutThubnailFileName].IsWaste)
                            {
                                continue;
                            }

                            // Material branch: width is the roll width and the material price is
                            // used as is. Example: name "Gloss" with roll width 60 shows as "Gloss
                            // (60")".
                            if (cutSDetails.ContainsKey(cutThubnailFileName))
                            {
                                CutInfo cif = cutSDetails[cutThubnailFileName];
                                materialname = string.Format("{0} ({1}\")", cif.Material.Name, cif.Material.RollWidth);
                                cutLen = cif.Length;
                                cutWid = cif.Material.RollWidth;
                                pc = Convert.ToDouble(cif.Tag);
                                isWaste = cif.IsWaste;
                            }
                            else
                            {
                                // Cut-row branch: lenNormVal is added to the raw length, and the
                                // displayed material name stays null.
                                cutWid = Convert.ToDouble(r["Width"]);
                                cutLen = Convert.ToDouble(r["Length"]) + lenNormVal;

                                if (rollWidthsByTypes != null && normalizeWidth)
                                {
                                    string cutName = r["Title"].ToString();

                                    // The first roll-width type whose "_[Key]_" tag appears in the
                                    // title decides the width. Later keys are not checked.
                                    foreach (KeyValuePair<string, double[]> rlkv in rollWidthsByTypes)
                                    {
                                        if (cutName.Contains(string.Format("_[{0}]_", rlkv.Key)))
                                        {
                                            cutWid = NormalizeWidth(Convert.ToDouble(r["Width"]), rlkv.Value, trimWidth);
                                            break;
                                        }
                                    }
                                }

                                pc = 0;

                                // Price is calculated only when a price table was given and the
                                // cut has an FDCode; otherwise it stays 0. The area passed in is
                                // width × length / 144.
                                if (priceCalculator != null && !string.IsNullOrEmpty(r["FDCode"] as string))
                                {
                                    pc = priceCalculator.Calculate(r["Title"].ToString(), cutWid * cutLen / 144, r["FDCode"] as string);
                                }
                                materialname = null;
                                
                            }
                            // Lengths are treated as inches: /12 gives feet and /144 gives square
                            // feet. Timestamp is written to both timestamp columns.
                            dataset.FDCutLog.Rows.Add(new object[] 
                                {
                                    r["CutID"],
                                    r["Username"],
                                    r["OrderID"],
                                    r["OrderType"],
                                    r["VIN"],
                                    r["Timestamp"],
                                    r["Title"],
                                    cutWid,
                                    (cutLen / 12),
                                    null,
                                    ReadImage(thumbsPath, (r["ThumbnailFile"] == DBNull.Value) ? null : r["ThumbnailFile"].ToString()),
                                    r["Comments"],
                                    null,
                                    (cutWid * cutLen / 144),
                                    materialname,
                                    pc,
                                    null,
                                    null,
                                    null,
                                    r["Timestamp"],
                                    isWaste
                                });
                            
                            // Example: width 60 and length 120 add 10 to the length total and
                            // 60×120/144 = 50 to the area total.
                            lenCumulScalar += cutLen / 12;
                            sqftCumulScalar += (cutLen * cutWid / 144);
                            priceCumulScalar += pc;
                        }
                    }
                }


                // The short invoice replaces the per-cut rows with one row per VIN, or per OrderID
                // for other report IDs.
                if (forDistributor == 2)
                {
                    Dictionary<string, object[]> mappedFDCutLogRecords = new Dictionary<string, object[]>();

                    foreach (DataSetReporting.FDCutLogRow row in dataset.FDCutLog.Rows)
                    {
                        string groupKey = (specReportID == "VIN") ? row["VIN"].ToString() : row["OrderID"].ToString();
                        if(mappedFDCutLogRecords.ContainsKey(groupKey))
                        {
                            
                            object[] mapped = mappedFDCutLogRecords[groupKey];

                            // Slot layout: 0 count, 1 length, 2 area, 3 price, 4 earliest time, 5
                            // latest time, 6 first title, 7 VIN, 8 OrderID.
                            mapped[0] = Convert.ToInt32(mapped[0]) + 1;
                            mapped[1] = Convert.ToDouble(mapped[1]) + row.Length;
                            // Row.Length is already in feet and Width in inches, so /12 gives
                            // square feet. Example: lengths 10 and 5 at width 60 add 50 + 25 = 75.
                            mapped[2] = Convert.ToDouble(mapped[2]) + ((row.Length * row.Width) / 12);
                            mapped[3] = Convert.ToDouble(mapped[3]) + row.Price;

                            List<DateTime> dts=new List<DateTime>();
                            dts.Add(row.Timestamp);
                            dts.Add(Convert.ToDateTime(mapped[4]));
                            dts.Add(Convert.ToDateTime(mapped[5]));

                            // Sorting the new timestamp together with the stored pair keeps slot 4
                            // the minimum and slot 5 the maximum.
                            dts.Sort(delegate(DateTime dt1, DateTime dt2)
                            {
                                return dt1.CompareTo(dt2);
                            });
                            
                            mapped[4] = dts[0];
                            mapped[5] = dts[dts.Count - 1];
                        }
                        else
                        {
                            // The first row of a group starts the count at 1, and its timestamp
                            // serves as both earliest and latest.
                            mappedFDCutLogRecords.Add(groupKey, new object[] {1,row.Length,((row.Width*row.Length)/12),row.Price,row.Timestamp,row.Timestamp, row.Title, row["VIN"], row["OrderID"]});
                        }
                    }

                    // After the table is cleared, each group becomes one row. CutID then holds the
                    // group's cut count as text, and Timestamp2 holds the latest time.
                    dataset.FDCutLog.Rows.Clear();

                    foreach (KeyValuePair<string, object[]> kv in mappedFDCutLogRecords)
                    {
                        DataSetReporting.FDCutLogRow row = dataset.FDCutLog.NewFDCutLogRow();
                        
                        row["VIN"] = kv.Value[7];
                        row["OrderID"] = kv.Value[8];
                        row.CutID = kv.Value[0].ToString();
                        row.Length = Convert.ToDouble(kv.Value[1]);
                        row.Area = Convert.ToDouble(kv.Value[2]);
                        row.Price = Convert.ToDouble(kv.Value[3]);
                        row.Timestamp = Convert.ToDateTime(kv.Value[4]);
                        row.Timestamp2 = Convert.ToDateTime(kv.Value[5]);
                        row.Title = kv.Value[6] as string;
                        dataset.FDCutLog.Rows.Add(row);
                    }
                }

                // The totals are converted with the current culture's ToString, not with
                // reportingCultureInfo.
                reportParameters.Add(new ReportParameter("TotalLength", lenCumulScalar.ToString()));
                reportParameters.Add(new ReportParameter("TotalSQFT", sqftCumulScalar.ToString()));
                reportParameters.Add(new ReportParameter("TotalPrice", priceCumulScalar.ToString()));


                if (forDistributor > 0)
                {
                    // The "Name, Contact" text is used only when exactly one customer row was
                    // loaded; otherwise the parameter is empty.
                    if (dataset.DistributorCustomers.Count == 1)
                    {
                       reportParameters.Add(new ReportParameter("CustomerInfo", string.Format("{0}, {1}", dataset.DistributorCustomers.Rows[0][2], dataset.DistributorCustomers.Rows[0][3])));
                    }
                    else
                    {
                        reportParameters.Add(new ReportParameter("CustomerInfo", string.Empty));
                    }
                }


                var lr = new ReportViewer().LocalReport;

                // Each variant has a VIN layout and an order layout; non-VIN report IDs get the
                // order layout.
                switch (forDistributor)
                {
                    case 0:
                        lr.ReportPath = IOPath.Combine(LANDAVELClientFolders.RDLCPath, (specReportID == "VIN") ? "ReportFDCutLogVINMaterial.rdlc" : "ReportFDCutLogOrderMaterial.rdlc");
                        break;
                    case 1:
                        lr.ReportPath = IOPath.Combine(LANDAVELClientFolders.RDLCPath, (specReportID == "VIN") ? "ReportFDCutLogVINMaterialInvoice.rdlc" : "ReportFDCutLogOrderMaterialInvoice.rdlc");
                        break;
                    case 2:
                        lr.ReportPath = IOPath.Combine(LANDAVELClientFolders.RDLCPath, (specReportID == "VIN") ? "ReportFDCutLogVINMaterialInvoiceShort.rdlc" : "ReportFDCutLogOrderMaterialInvoiceShort.rdlc");
                        break;
                }
                
                lr.DataSources.Clear();
                foreach (ReportDataSourceInfo ds in dataSources)
                {
                    foreach (string tName in ds.TableNames)
                    {
                        // Each data source is named "<DataSetName>_<table>". These names have to
                        // match the dataset names inside the RDLC files.
                        lr.DataSources.Add(new ReportDataSource(string.Format("{0}_{1}", ds.DS.DataSetName, tName), ds.DS.Tables[tName]));
                    }
                }

                lr.SetParameters(reportParameters.ToArray());
                lr.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);

                string mimeType;
                string encoding;
                string extension;
                string[] streamids;
                Warning[] warnings;
                // The PDF bytes are rendered in memory first. The file is created only after
                // rendering succeeds.
                var result = lr.Render("PDF", null, out mimeType, out encoding, out extension, out streamids, out warnings);
                // FileMode.Create overwrites an existing file of the same name.
                using (var fs = new FileStream(IOPath.Combine(outDirectory, outFileName), FileMode.Create))
                {
                    fs.Write(result, 0, result.Length);
                }

                ((OperationalState)state).OutParameters = new object[] { Model.Enum.Reports.FDCutLogExtWithMaterial, IOPath.Combine(outDirectory, outFileName), tempFolder };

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

                // Every exception raised inside the try ends here, including the permission check,
                // SQL and rendering errors. Only the message is kept.
                if (OperationFailed != null)
                {
                    OperationFailed(this, new OperationsEventArgs((OperationalState)state));
                }
            }
            finally
            {
                // Runs after both success and failure. Closing a connection that was never opened
                // does nothing.
                clientDBConnection.Close();
                cutLogDBConnection.Close();
                accountingDBConnection.Close();
            }
        }


        /// <summary>
        /// Copies each cut in the date range that has an FDCode and a Title into Report_Cuts on
        /// clientdbConnection. Year, make, model, trim and type are parsed from the title, and cut
        /// and full square footage are computed.
        /// </summary>
        private void CollectCutsFromCutlog(OleDbConnection clientdbConnection, OleDbConnection cutLogConnection, DateTime d1, DateTime d2, double lenNormVal, Dictionary<string, double[]> rollWidthsByTypes, double trimWidth, string username)
        {
            // The username filter and its "?" are added together, so the positional parameters
            // stay aligned with the placeholders.
            using (OleDbCommand selectCommand = new OleDbCommand(string.Format("select CutID, Username, OrderID,VIN,FDCode,Timestamp,Width,Length,Title,Comments,ThumbnailFile from Cuts where Timestamp >= ? and Timestamp <= ? and FDCode is not null and Title is not null{0};", string.IsNullOrEmpty(username)?"":" and [Username] like ?"), cutLogConnection))
            {
                selectCommand.Parameters.Add("@t1", OleDbType.Date).Value = d1;
                selectCommand.Parameters.Add("@t2", OleDbType.Date).Value = d2;
                if (!string.IsNullOrEmpty(username))
                {
                    selectCommand.Parameters.AddWithValue("@Username", username);
                }

                using (OleDbDataReader dataReader = selectCommand.ExecuteReader())
                {
                    using (OleDbCommand insertCommand = new OleDbCommand("insert into Report_Cuts ([CutID],[Username],[OrderID],[VIN],[FDCode],[Timestamp],[SqftCut],[SqftFull],[CarYear],[Comments],[ThumbnailFile],CarType,CarMake,CarModel,CarTrim) values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?);", clientdbConnection))
                    {
                        while (dataReader.Read())
                        {
                            int carYear = 0;

                            string title = dataReader["Title"].ToString();

                            // Example: "Door (L) - 2015 X" has ") - " at index 8, and
                            // Substring(12, 4) yields "2015". The length check makes sure four
                            // characters follow the marker.
                            int yearPos = title.IndexOf(") - ");
                            if (yearPos > 0 && title.Length >= yearPos + 8)
                            {
                                int.TryParse(title.Substring(yearPos + 4, 4), out carYear);
                            }

                            string cferMake = null;
                            string cferModel = null;
                            string cferTrim = null;
                            string cferType = null;

                            // Fallback form "A_B_C_2018_[K]": the segments give make A, model B,
                            // trim C, year 2018 and type K with its brackets removed. Make, model
                            // and trim are set even if the year does not parse.
                            if (carYear == 0)
                            {
                                string[] titleSegs = title.Split('_');
                                if (titleSegs.Length > 3)
                                {
                                    int.TryParse(titleSegs[3], out carYear);
                                    cferMake = titleSegs[0];
                                    cferModel = titleSegs[1];
                                    cferTrim = titleSegs[2];
                                    if (titleSegs.Length > 4)
                                    {
                                        cferType = titleSegs[4].Replace("[", string.Empty).Replace("]", string.Empty);
                                    }
                                }
                            }

                            // A year that cannot be found is stored as 1900.
                            if (carYear == 0)
                            {
                                carYear = 1900;
                            }

                            // Despite its name, sqftCut holds the raw width. sqftFull differs from
                            // it only when the parsed type has a roll-width entry.
                            double sqftCut = Convert.ToDouble(dataReader["Width"]);
                            double sqftFull = sqftCut;

                            if (!string.IsNullOrEmpty(cferType))
                            {
                                if (rollWidthsByTypes.ContainsKey(cferType))
                                {
                                    sqftFull = NormalizeWidth(sqftCut, rollWidthsByTypes[cferType], trimWidth);
                                }
                            }

                            double matLen = Convert.ToDouble(dataReader["Length"])+lenNormVal;

                            // The parameters are cleared and re-added each row, in the column
                            // order of the insert, because the placeholders are positional.
                            insertCommand.Parameters.Clear();
                            insertCommand.Parameters.AddWithValue("@CutID", dataReader["CutID"]);
                            insertCommand.Parameters.AddWithValue("@Username", dataReader["Username"]);
                            insertCommand.Parameters.AddWithValue("@OrderID", dataReader["OrderID"]);
                            insertCommand.Parameters.AddWithValue("@VIN", dataReader["VIN"]);
                            insertCommand.Parameters.AddWithValue("@FDCode", dataReader["FDCode"]);
                            insertCommand.Parameters.AddWithValue("@Timestamp", dataReader["Timestamp"]);
                            insertCommand.Parameters.AddWithValue("@SqftCut", (sqftCut * matLen / 144));
                            insertCommand.Parameters.AddWithValue("@SqftFull", (sqftFull * matLen / 144));
                            insertCommand.Parameters.AddWithValue("@CarYear", carYear);
                            insertCommand.Parameters.AddWithValue("@Comments", dataReader["Comments"]);
                            insertCommand.Parameters.AddWithValue("@ThumbnailFile", dataReader["ThumbnailFile"]);

                            // Empty or missing parsed parts are stored as DBNull rather than empty
                            // text.
                            if (string.IsNullOrEmpty(cferType))
                            {
                                insertCommand.Parameters.AddWithValue("@CarType", DBNull.Value);
                            }
                            else
                            {
                                insertCommand.Parameters.AddWithValue("@CarType", cferType);
                            }

                            if (string.IsNullOrEmpty(cferMake))
                            {
                                insertCommand.Parameters.AddWithValue("@CarMake", DBNull.Value);
                            }
                            else
                            {
                                insertCommand.Parameters.AddWithValue("@CarMake", cferMake);
                            }

                            if (string.IsNullOrEmpty(cferModel))
                            {
                                insertCommand.Parameters.AddWithValue("@CarModel", DBNull.Value);
                            }
                            else
                            {
                                insertCommand.Parameters.AddWithValue("@CarModel", cferModel);
                            }

                            if (string.IsNullOrEmpty(cferTrim))
                            {
                                insertCommand.Parameters.AddWithValue("@CarTrim", DBNull.Value);
                            }
                            else
                            {
                                insertCommand.Parameters.AddWithValue("@CarTrim", cferTrim);
                            }

                            insertCommand.ExecuteNonQuery();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns one LaborPriceItemInfo per joined Labor, FixPrice and FilmType row, in
        /// Labor.Order order. Each item carries the same hourly rate. A connection passed in is
        /// left open; one opened here is closed again.
        /// </summary>
        public List<LaborPriceItemInfo> LoadLaborPriceFactors(OleDbConnection connection, string username)
        {
            bool closeConnection = false;
            List<LaborPriceItemInfo> laborPriceFactors = new List<LaborPriceItemInfo>();

            if (connection == null)
            {
                connection = new OleDbConnection(AccountingConnectionString);
                connection.Open();
                closeConnection = true;
            }

            try
            {
                // The rate defaults to 1 when no OptionsSettings row matches or its product is
                // null. ExecuteScalar reads the first column of the first matching row, and a null
                // username is matched as an empty string.
                double hourRate = 1;
                using (OleDbCommand hourRateCommand = new OleDbCommand("select LaborMultiplier * LaborRate from OptionsSettings where UserName like ?", connection))
                {
                    hourRateCommand.Parameters.AddWithValue("@UserName", username ?? string.Empty);
                    object hourRateResult = hourRateCommand.ExecuteScalar();
                    if(hourRateResult != null && hourRateResult != DBNull.Value)
                    {
                        hourRate = Convert.ToDouble(hourRateResult);
                    }
                }
                using (OleDbCommand laborCommand = new OleDbCommand("SELECT Labor.Name AS Name, FilmType.Name AS FilmTypeName, FixPrice.Price as FixedPrice, Labor.Hours, Labor.Price, Labor.Order, Labor.PatternType, Labor.VehicleMake, Labor.VehicleModel, Labor.VehicleTrim FROM FilmType INNER JOIN (Labor INNER JOIN FixPrice ON Labor.Id = FixPrice.LaborId) ON FilmType.Id = FixPrice.FilmTypeId Order by Labor.Order;", connection))
                {                    
                    using (OleDbDataReader r = laborCommand.ExecuteReader())
                    {
                        while(r.Read())
                        {
                            LaborPriceItemInfo labourInfo = new LaborPriceItemInfo();
                            labourInfo.Name = r["Name"].ToString();
                            // A null film type name stays null via "as string". The numeric
                            // columns fall back to 0 and the vehicle columns to an empty string.
                            labourInfo.MaterialFilmType = r["FilmTypeName"] as string;
                            labourInfo.FixedPrice = r["FixedPrice"] == DBNull.Value ? 0 : Convert.ToDouble(r["FixedPrice"]);
                            labourInfo.Price = r["Price"] == DBNull.Value ? 0 : Convert.ToDouble(r["Price"]);
                            labourInfo.HourAmount = r["Hours"] == DBNull.Value ? 0 : Convert.ToDouble(r["Hours"]);
                            labourInfo.HourRate = hourRate;
                            labourInfo.PatternType = r["PatternType"] == DBNull.Value ? string.Empty : r["PatternType"].ToString();
                            labourInfo.VehicleMake = r["VehicleMake"] == DBNull.Value ? string.Empty : r["VehicleMake"].ToString();
                            labourInfo.VehicleModel = r["VehicleModel"] == DBNull.Value ? string.Empty : r["VehicleModel"].ToString();
                            labourInfo.VehcileTrim = r["VehicleTrim"] == DBNull.Value ? string.Empty : r["VehicleTrim"].ToString();

                            laborPriceFactors.Add(labourInfo);
                        }
                    }
                }               
                return laborPriceFactors;
            }
            finally
            {
                if(closeConnection && connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Keeps only numeric IDs for inlining into IN (...). Each entry may hold a comma-separated
        /// list, and null entries or parts that are not integers are dropped. Example: {"12, 7",
        /// "x", null} gives "12,7".
        /// </summary>
        private static string ToSqlIdList(string[] ids)
        {
            List<string> safeIds = new List<string>();
            foreach (string id in ids)
            {
                if (id == null)
                {
                    continue;
                }
                foreach (string part in id.Split(','))
                {
                    long value;
                    if (long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                    {
                        safeIds.Add(value.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }
            // With nothing left it returns "NULL", so the IN (NULL) test matches no rows and no
            // clause is ever empty.
            return safeIds.Count > 0 ? string.Join(",", safeIds.ToArray()) : "NULL";
        }
    }
}
