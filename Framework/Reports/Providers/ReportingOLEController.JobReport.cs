/*
 * Builds a job or project report as a PDF on a worker thread and reports its progress through the
 * controller's operation events. InnerBuildJobReport opens one OleDb connection and runs queries
 * for vehicle, VIN, pattern, totals, header, material-cut, labor and company data into a
 * DataSetReporting. It then loads cut thumbnails from disk, builds a one-row Global table with the
 * logo and company lines, and renders an RDLC local report to PDF in the reports folder. For
 * customer reports, per-job scale factors are computed from the totals query and later applied to
 * the cut and labor rows, so the totals query must run before those fills. The remaining helpers
 * pick a roll width, fill customer info with a logo, and locate and read thumbnail images.
 */
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.BusinessLayer;
using LANDAVEL.Client.Reports.Model;
using LANDAVEL.Client.Reports.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.Reporting.WinForms;
using System.Text;
using TalneVan;

namespace LANDAVEL.Client.Reports.Providers
{
    using LANDAVEL.Client.Reports.Model.Enum;

    public partial class ReportingOLEController : OLEController
    {
        #region thread
        /// <summary>
        /// The state must be an OperationalState whose InParameters is an object array; it carries
        /// the outcome back through OutParameters, Message and OperationState, and each event
        /// handler receives it.
        /// </summary>
        private void InnerBuildJobReport(object state)
        {
            ((OperationalState)state).OperationState = OperationStates.Running;
            if (this.OperationStarted != null)
            {
                this.OperationStarted(this, new OperationsEventArgs((OperationalState)state));
            }
            try
            {
                DataSetReporting ds = new DataSetReporting();
                List<ReportParameter> rParameters = new List<ReportParameter>();
                var reportSources = new List<ReportDataSourceInfo>();
                //extract in parameters

                int jobId = Convert.ToInt32(((object[])((OperationalState)state).InParameters)[0]);
                string FullReportName = ((object[])((OperationalState)state).InParameters)[1] as string;
                Reports reportType = (Reports)Convert.ToInt32(((object[])((OperationalState)state).InParameters)[2]);
                var projectMode = Convert.ToBoolean(((object[])((OperationalState)state).InParameters)[3]);


                // Produces names such as Job_42_<day>-<month>-<year>_03-05.pdf; "hh" is a 12-hour
                // hour, and FileMode.Create at the write replaces any file that already has the
                // same name.
                string reportName = string.Format("{0}_{1}_{2}.pdf", reportType, jobId, DateTime.Now.ToString("dd-MM-yyyy_hh-mm"));
                string targetFolder = LANDAVELClientFolders.ReportsPath;

                // Built-in logo, used unless OptionsPath names an image file that exists on disk.
                Image logo = Resources.fvdlogo;

                Dictionary<string, object> companyData = new Dictionary<string, object>();

                // Maps a job id to the factor that turns its raw amounts into fix-price amounts;
                // it is filled only for customer reports and read after the cut and labor fills.
                Dictionary<int, double> jobMultipliers = new Dictionary<int, double>();
                StringBuilder commandText = null;
                string notes = string.Empty;
                string vin = string.Empty;
                var allFDCodes = new List<string>();
                Dictionary<string, object> vehicleProperties = null;

                // Every query shares this connection, and it is closed before the thumbnails are
                // loaded and the report is rendered.
                using (OleDbConnection connAccounting = new OleDbConnection(this.AccountingConnectionString))
                {

                    connAccounting.Open();
                    //Fill Vehicle info
                    using (OleDbCommand cmdVehicle = new OleDbCommand(string.Format("select top 1 * from JobVehicle where JobId = {0} ", jobId), connAccounting))
                    {
                        using (OleDbDataReader readerVehicle = cmdVehicle.ExecuteReader())
                        {
                            if (readerVehicle.HasRows)
                            {
                                vehicleProperties = new Dictionary<string, object>();
                                while (readerVehicle.Read())
                                {
                                    for (int c = 0; c < readerVehicle.FieldCount; c++)
                                    {
                                        vehicleProperties.Add(readerVehicle.GetName(c), readerVehicle[c]);
                                    }
                                }
                            }
                        }
                    }

                    // Including jc.Id makes each cut its own row, so VINs and pattern codes are
                    // removed as duplicates in the loop and not by DISTINCT; ordering by Id makes
                    // the first VIN the one from the lowest cut id.
                    commandText = new StringBuilder(
                            "select distinct  jc.VIN, jc.FDCode, jc.Id from JobCuts jc inner join Job j on jc.JobId = j.Id ");

                    if (projectMode)
                    {
                        commandText.AppendFormat(" where j.ProjectId = {0} ", jobId);
                    }
                    else
                    {
                        commandText.AppendFormat("where j.Id ={0} ", jobId);
                    }
                    commandText.Append("order by jc.Id");

                    var lstVINs = new List<string>();
                    using (OleDbCommand cmd1 = new OleDbCommand(commandText.ToString(), connAccounting))
                    {
                        using (OleDbDataReader reader = cmd1.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string vinuid = reader[0] == DBNull.Value ? string.Empty : reader[0].ToString();
                                if (!string.IsNullOrEmpty(vinuid) && !lstVINs.Contains(vinuid))
                                {
                                    lstVINs.Add(vinuid);
                                }
                                string fdCode = reader["FDCode"] == DBNull.Value ? string.Empty : reader["FDCode"].ToString();
                                if (!string.IsNullOrEmpty(fdCode) && !allFDCodes.Contains(fdCode))
                                {
                                    allFDCodes.Add(fdCode);
                                }

                            }
                        }
                    }
                    // Notes start as "Patterns: A, B". The first VIN goes to its own field, and
                    // only the remaining VINs are appended: for VINs [V1, V2, V3], vin is V1 and
                    // the notes gain a new line "VINs: V2, V3".
                    if (allFDCodes.Count > 0)
                    {
                        notes += "Patterns: " + string.Join(", ", allFDCodes.ToArray());
                    }
                    if (lstVINs.Count > 0)
                    {
                        vin = lstVINs[0];
                        if (lstVINs.Count > 1)
                        {
                            notes += Environment.NewLine + "VINs: " + string.Join(", ", lstVINs.GetRange(1, lstVINs.Count - 1).ToArray());
                        }

                    }
                    // One row per job, or per job of the project in project mode; its amounts feed
                    // the subtotal, the material and labor totals, the fix price and the tax.
                    commandText = new StringBuilder(
                        "select j.Id, j.LaborMultiplier, j.MaterialMultiplier,j.LaborType,j.LaborRate,j.Status,j.Amount, j.AmountMaterial, j.AmountLabor, j.AmountFixPrice, j.IsFixPrice from Job j ");
                    if (projectMode)
                    {
                        commandText.AppendFormat(" where j.ProjectId = {0}", jobId);
                    }
                    else
                    {
                        commandText.AppendFormat("where j.Id ={0}", jobId);
                    }
                    double totalMaterial = 0;
                    double totalLabor = 0;
                    double totalFixPrice = 0;
                    double totalTax = 0;
                    double subtotal = 0;
                    using (OleDbCommand cmd1 = new OleDbCommand(commandText.ToString(), connAccounting))
                    {
                        using (OleDbDataReader reader = cmd1.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                int laborType = Convert.ToInt32(reader["LaborType"]);
                                totalFixPrice += Convert.ToDouble(reader["AmountFixPrice"]);
                                // For customer reports each job's fix price is split in proportion
                                // to its material and labor amounts. For example, material 300,
                                // labor 100 and fix price 600 give 450 and 150, and a factor of
                                // 150/100 = 1.5. A job whose material and labor add to zero
                                // contributes zero to both parts.
                                if (reportType == Reports.JobToCustomer)
                                {
                                    double MaterialPart = Convert.ToDouble(reader["AmountMaterial"]);
                                    double laborPart = Convert.ToDouble(reader["AmountLabor"]);
                                    double newMaterialPart = (MaterialPart + laborPart) == 0 ? 0 : Convert.ToDouble(reader["AmountFixPrice"]) * MaterialPart / (MaterialPart + laborPart);
                                    double newLaborPart = (MaterialPart + laborPart) == 0 ? 0 : Convert.ToDouble(reader["AmountFixPrice"]) * laborPart / (MaterialPart + laborPart);

                                    // The factor equals fixPrice/(material+labor), so it scales
                                    // material just as it scales labor. It is recorded only when
                                    // labor is positive, so cuts and labor rows of a job without
                                    // labor stay unscaled.
                                    if (laborPart > 0)
                                    {
                                        jobMultipliers.Add(Convert.ToInt32(reader["Id"]), newLaborPart / laborPart);
                                    }
                                    totalMaterial += newMaterialPart;
                                    totalLabor += newLaborPart;
                                }
                                else
                                {
                                    totalMaterial += Convert.ToDouble(reader["AmountMaterial"]);
                                    totalLabor += Convert.ToDouble(reader["AmountLabor"]);
                                }
                            }
                        }

                        subtotal = totalMaterial + totalLabor;


                        // The tax is whatever part of the fix price is not material or labor. In
                        // customer mode the split parts add back to each job's fix price, so only
                        // jobs whose material and labor are zero add to it. Otherwise, for
                        // example, fix 1100 against 600 + 400 gives 100.
                        totalTax = totalFixPrice - (totalMaterial + totalLabor);

                    }


                    // The left joins keep jobs that have no matching user or customer, while the
                    // inner join drops any job without a project. In project mode this yields one
                    // row per job of the project.
                    commandText = new StringBuilder(
                     "select distinct p.Id as ProjectId, p.Description as Title,j.Description as JobNotes,");
                    commandText.Append("u.FullName as Employee, c.Name as CustomerName, c.Contact as CustomerContact, c.Address as CustomerAddress, c.City as CustomerCity, c.State as CustomerState, c.Zip as CustomerZip, c.Phone as CustomerPhone, c.Fax as CustomerFax, ");
                    commandText.Append("p.[Created] as ProjectCreatedDate ");
                    commandText.Append("from (((Job j left join [Users] u on u.Username = j.Username) ");
                    commandText.Append("inner join Project p on p.Id = j.ProjectId ) ");
                    commandText.Append("left join ProjectCustomer c on p.CustomerId = c.Id) ");
                    if (projectMode)
                    {
                        commandText.AppendFormat("where j.ProjectId ={0}", jobId);
                    }
                    else
                    {
                        commandText.AppendFormat("where j.Id ={0}", jobId);
                    }

                    using (OleDbCommand cmd1 = new OleDbCommand(commandText.ToString(), connAccounting))
                    {
                        using (OleDbDataReader reader = cmd1.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The first row with empty notes takes the job notes as they are;
                                // after that each row's JobNotes is put in front as "JobNotes;
                                // notes". Notes therefore build up over the rows of a project, and
                                // each Job row stores the text as it stands at that point.
                                if (string.IsNullOrEmpty(notes))
                                {
                                    notes = reader["JobNotes"] == DBNull.Value ? string.Empty : reader["JobNotes"].ToString();
                                }
                                else
                                {
                                    notes = string.Format("{0}; {1}", reader["JobNotes"], notes);
                                }

                                // Without a project description, the title is made from the
                                // vehicle's Make, Model and Year values joined by spaces, using
                                // only the columns that exist.
                                string title = reader["Title"] == DBNull.Value ? string.Empty : reader["Title"].ToString();
                                if (string.IsNullOrEmpty(title) && vehicleProperties != null && vehicleProperties.Count > 0)
                                {
                                    var titleElements = new List<string>();
                                    if (vehicleProperties.ContainsKey("Make"))
                                    {
                                        titleElements.Add(vehicleProperties["Make"].ToString());
                                    }
                                    if (vehicleProperties.ContainsKey("Model"))
                                    {
                                        titleElements.Add(vehicleProperties["Model"].ToString());
                                    }
                                    if (vehicleProperties.ContainsKey("Year"))
                                    {
                                        titleElements.Add(vehicleProperties["Year"].ToString());
                                    }
                                    if (titleElements.Count > 0)
                                    {
                                        title = string.Join(" ", titleElements.ToArray());
                                    }
                                }
                                // Values are matched to the Job table's columns by position, so
                                // this order must follow that table's schema. Every row carries
                                // the same totals, which cover the whole job or project.
                                ds.Job.Rows.Add(new object[] { null, 
                                                               reader["ProjectId"],
                                                               title,
                                                               notes,
                                                               null,
                                                               null,
                                                               null,
                                                               null,
                                                               null,
                                                               subtotal,
                                                               totalMaterial,
                                                               totalLabor,
                                                               totalFixPrice,
                                                               true, 
                                                               reader["Employee"],
                                                               reader["CustomerName"],
                                                               reader["CustomerContact"],
                                                               reader["CustomerAddress"],
                                                               reader["CustomerCity"],
                                                               reader["CustomerState"],
                                                               reader["CustomerZip"],
                                                               reader["CustomerPhone"],
                                                               reader["CustomerFax"],
                                                               vehicleProperties == null ? "" : vehicleProperties["Make"],
                                                               vehicleProperties == null ? "" : vehicleProperties["Model"],
                                                               vehicleProperties == null ? null : vehicleProperties["Year"],
                                                               vehicleProperties == null ? "-" : vehicleProperties["Stock"],
                                                               vin, 
                                                               vehicleProperties == null ? "" : vehicleProperties["Color"],
                                                               reader["ProjectCreatedDate"],
                                                               null,
                                                               null,
                                                               totalFixPrice,
                                                               totalTax });
                            }
                        }
                    }


                    commandText = new StringBuilder(
                        "select m.Id as CutId, m.Name as MaterialName, m.FactoryPart, m.Length, jc.ThumbnailFile as ImageUrl, ");

                    // For customer reports FtCost already includes the material multiplier; Amount
                    // always includes it.
                    if (reportType == Reports.JobToCustomer)
                    {
                        commandText.Append("m.PriceFoot * j.MaterialMultiplier as FtCost,  j.MaterialMultiplier as Multiplier, ");
                    }
                    else
                    {
                        commandText.Append("m.PriceFoot  as FtCost,  j.MaterialMultiplier as Multiplier, ");
                    }
                    commandText.Append("m.Length * m.PriceFoot *  j.MaterialMultiplier   as Amount, j.Id as JobId ");


                    commandText.Append("from ((MaterialCuts m inner join JobCuts jc on m.JobCutsId = jc.Id ) ");
                    commandText.Append("inner join Job j on jc.JobId = j.Id) ");

                    // Rows whose IsWaste is FALSE or null are kept, so waste cuts never appear in
                    // the report.
                    if (projectMode)
                    {
                        commandText.Append("where j.ProjectId = ? and (jc.IsWaste = FALSE or jc.IsWaste is null) ");
                    }
                    else
                    {
                        commandText.Append("where j.Id = ? and (jc.IsWaste = FALSE or jc.IsWaste is null) ");
                    }
                    commandText.Append("order by  m.Name; ");


                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(commandText.ToString(), connAccounting))
                    {
                        // OleDb binds values to the "?" placeholders by position in the order they
                        // are added, not by their names.
                        adapter.SelectCommand.Parameters.AddWithValue("@JobId", jobId);
                        adapter.Fill(ds.JobCuts);
                    }
                    // Applied after the fill because the factor comes from the totals query and
                    // not from SQL; the same check guards the labor rows further down.
                    if (reportType == Reports.JobToCustomer)
                    {
                        foreach (DataSetReporting.JobCutsRow cutRow in ds.JobCuts.Rows)
                        {
                            if (jobMultipliers.ContainsKey(cutRow.JobId))
                            {
                                cutRow.FtCost = cutRow.FtCost * jobMultipliers[cutRow.JobId];
                                cutRow.Amount = cutRow.Amount * jobMultipliers[cutRow.JobId];
                            }
                        }
                    }

                    // Two labor kinds are joined with a union. LaborType 0 is priced per item,
                    // with a count of 1 and the item price. LaborType 1 is hourly: rate 40, 3
                    // hours and multiplier 1.25 give a Value of 150, and an ItemValue of 50 for
                    // customer reports or 40 otherwise. UNION also merges rows that are identical.
                    commandText = new StringBuilder(
                            "select jl.Name, ");
                    if (reportType == Reports.JobToCustomer)
                    {
                        commandText.Append("jl.Price * j.LaborMultiplier as ItemValue, 1 as ItemCount, j.LaborMultiplier as Multiplier, ");
                    }
                    else
                    {
                        commandText.Append("jl.Price  as ItemValue, 1 as ItemCount, j.LaborMultiplier as Multiplier, ");
                    }
                    commandText.AppendFormat("jl.Price * j.LaborMultiplier as [Value],jl.Description, j.Id as JobId ");
                    commandText.Append("from JobLabor jl inner join Job j on jl.JobId = j.Id ");

                    if (projectMode)
                    {
                        commandText.Append("where j.ProjectId = ? and j.LaborType = 0 ");
                    }
                    else
                    {
                        commandText.Append("where j.Id = ? and j.LaborType = 0 ");
                    }
                    commandText.Append("union ");

                    if (reportType == Reports.JobToCustomer)
                    {
                        commandText.Append("select jl.Name, j.LaborRate * j.LaborMultiplier as ItemValue, ");
                    }
                    else
                    {
                        commandText.Append("select jl.Name, j.LaborRate as ItemValue, ");
                    }
                    commandText.Append("jl.Hours as ItemCount, j.LaborMultiplier as Multiplier,  j.LaborRate * jl.Hours * j.LaborMultiplier as [Value],jl.Description, j.Id as JobId ");
                    commandText.Append("from JobLabor jl inner join Job j on jl.JobId = j.Id ");
                    if (projectMode)
                    {
                        commandText.Append("where j.ProjectId = ? and j.LaborType = 1 ");
                    }
                    else
                    {
                        commandText.Append("where j.Id = ? and j.LaborType = 1 ");
                    }
                    commandText.Append("order by jl.Name ");
                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(commandText.ToString(), connAccounting))
                    {
                        // The values fill the placeholders of both halves of the union, in order.
                        adapter.SelectCommand.Parameters.AddWithValue("@JobId", jobId);
                        adapter.SelectCommand.Parameters.AddWithValue("@JobId", jobId);
                        adapter.SelectCommand.Parameters.AddWithValue("@JobId", jobId);
                        adapter.Fill(ds.JobPriceFactors);
                    }
                    if (reportType == Reports.JobToCustomer)
                    {
                        foreach (DataSetReporting.JobPriceFactorsRow cutRow in ds.JobPriceFactors.Rows)
                        {
                            if (jobMultipliers.ContainsKey(cutRow.JobId))
                            {
                                cutRow.ItemValue = cutRow.ItemValue * jobMultipliers[cutRow.JobId];
                                cutRow.Value = cutRow.Value * jobMultipliers[cutRow.JobId];
                            }
                        }
                    }

                    // The address columns are aliased a1 to a4 so that the Global-row loop can
                    // find them by their leading "a". Null fields are skipped, so missing address
                    // parts and contacts simply drop out.
                    using (OleDbCommand cmd = new OleDbCommand("select Name,Address as a1,City as a2,State as a3,Zip as a4,Phone,Fax from OptionsCompany;", connAccounting))
                    {
                        using (OleDbDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                for (int c = 0; c < reader.FieldCount; c++)
                                {
                                    if (reader[c] != DBNull.Value)
                                    {
                                        companyData.Add(reader.GetName(c), reader[c]);
                                    }
                                }
                            }
                        }
                    }

                    // ExecuteScalar returns the first column of the first row, or null when there
                    // are no rows; both null and DBNull keep the built-in logo.
                    using (OleDbCommand cmd1 = new OleDbCommand("select LogoPath from OptionsPath;", connAccounting))
                    {
                        var res = cmd1.ExecuteScalar();
                        if (res != null && res != DBNull.Value)
                        {
                            if (File.Exists(res.ToString()))
                            {
                                logo = Image.FromFile(res.ToString());
                            }
                        }
                    }
                }
                
                // Each thumbnail is looked up first under one cut-log folder's Thumbnails
                // subfolder and then under the other; if neither holds the file, ImageBytes stays
                // unset.
                foreach (var row in ds.Tables["JobCuts"].Rows)
                {
                    string fileName = Path.Combine(Path.Combine(FDFolders.FDProCutLogPath, "Thumbnails"), ((DataSetReporting.JobCutsRow)row).ImageUrl);
                    if (File.Exists(fileName))
                    {
                        ((DataSetReporting.JobCutsRow)row).ImageBytes = File.ReadAllBytes(fileName);
                    }
                    else
                    {
                        fileName = Path.Combine(Path.Combine(FDFolders.FDMaxCutLogPath, "Thumbnails"), ((DataSetReporting.JobCutsRow)row).ImageUrl);
                        if (File.Exists(fileName))
                        {
                            ((DataSetReporting.JobCutsRow)row).ImageBytes = File.ReadAllBytes(fileName);
                        }
                    }                    
                }

                // Global gets a single row with the logo as BMP bytes, the company name, the
                // address parts joined by "; ", an empty field, the contacts such as "P, fax:F",
                // and an empty last field.
                DataTable global = ds.Tables["Global"];
                MemoryStream logoStream = new MemoryStream();
                logo.Save(logoStream, System.Drawing.Imaging.ImageFormat.Bmp);
                List<string> address = new List<string>();
                List<string> contacts = new List<string>();
                foreach (var kv in companyData)
                {
                    // Address parts and contacts come out in the order the dictionary lists them.
                    if (kv.Key.StartsWith("a"))
                    {
                        address.Add(kv.Value.ToString());
                    }
                    if (kv.Key == "Phone")
                    {
                        contacts.Add(kv.Value.ToString());
                    }
                    if (kv.Key == "Fax")
                    {
                        contacts.Add(string.Format("fax:{0}", kv.Value));
                    }
                }
                global.Rows.Add(new object[] { logoStream.GetBuffer(), companyData.ContainsKey("Name") ? companyData["Name"] : string.Empty, 
                                               string.Join("; ", address.ToArray()), string.Empty, string.Join(", ", contacts.ToArray()),"" });

                reportSources = new List<ReportDataSourceInfo>();
                reportSources.Add(new ReportDataSourceInfo(ds, new string[] { "Job", "JobCuts", "JobPriceFactors", "Global" }));


                ReportViewer viewReport = new ReportViewer();
                // Reports.Job uses the job template, and every other report type uses the invoice
                // template.
                viewReport.LocalReport.ReportPath = Path.Combine(LANDAVELClientFolders.RDLCPath, reportType == Reports.Job ? "ReportJob.rdlc" : "ReportJobInvoice.rdlc");
                foreach (ReportDataSourceInfo rdsInfo in reportSources)
                {
                    foreach (string tableName in rdsInfo.TableNames)
                    {
                        // Each data source is named "<DataSetName>_<table>", and the names the
                        // template refers to must match it.
                        viewReport.LocalReport.DataSources.Add(new ReportDataSource(string.Format("{0}_{1}", rdsInfo.DS.DataSetName, tableName), rdsInfo.DS.Tables[tableName]));
                    }
                }

                string mimeType;
                string encoding;
                string extension;
                string[] streamids;
                Warning[] warnings;

                // A null device info renders the PDF with default settings, and the out values are
                // not used afterwards.
                var bytes = viewReport.LocalReport.Render(
                  "PDF", null, out mimeType, out encoding, out extension,
                 out streamids, out warnings);

                // After the file is written, OutParameters holds the report type, the full PDF
                // path and the report name passed in.
                using (FileStream fs = new FileStream(Path.Combine(targetFolder, reportName), FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                }

                ((OperationalState)state).OutParameters = new object[] { reportType, Path.Combine(targetFolder, reportName), FullReportName };
                // Progress is reported only once, at 100, just before completion.
                if (this.OperationProgress != null)
                {
                    this.OperationProgress(this, new ProgressEventArgs(100));
                }
                ((OperationalState)state).OperationState = OperationStates.Completed;
                if (this.OperationCompleted != null)
                {
                    this.OperationCompleted(this, new OperationsEventArgs((OperationalState)state));
                }
            }
            catch (Exception ex)
            {
                ((OperationalState)state).Message = ex.Message;
                ((OperationalState)state).OperationState = OperationStates.Failed;
                // Any exception in the try block stops the build; its message is stored and Failed
                // is reported, and no out parameters are set.
                if (this.OperationFailed != null)
                {
                    this.OperationFailed(this, new OperationsEventArgs((OperationalState)state));
                }
            }
        }

        /// <summary>
        /// Array.Find returns the first roll size strictly greater than the cut plus trim, in array
        /// order, and yields 0 when none fits; 0 falls back to the cut width. For example, cut 50,
        /// trim 2 and rolls {48, 60, 72} give 60, while cut 80 gives 80.
        /// </summary>
        private double NormalizeWidth(double cutWidth, double[] rollSizes, double trimWidth)
        {
            double rollWidth = 0;
            if (rollSizes != null)
            {
                rollWidth = Array.Find<double>(rollSizes, d => cutWidth + trimWidth < d);
            }
            return rollWidth == 0 ? cutWidth : rollWidth;
        }


        /// <summary>
        /// The CustomerInfo rows come from ClientRegConnectionString, not from the connection
        /// argument, and only Locations rows with Type 0 are included. The configured logo is
        /// attached only when exactly one row results.
        /// </summary>
        private void FillCustomerInfo(DataSetReporting ds, OleDbConnection connection)
        {

            using (OleDbDataAdapter adapter = new OleDbDataAdapter("select c.CDKey, cd.FirstName + ' '  + cd.LastName as DisplayName, cd.CompanyName, cd.Email as EMail, cd.Phone as Contact, loc.City, loc.Zip, loc.AddressLine1 as Address from Customer c, ContactDetails cd, Locations loc where  loc.Type = 0;",
                ClientRegConnectionString))
            {
                adapter.Fill(ds.CustomerInfo);
            }


            GlobalConfigInfo config = new GlobalConfigInfo();
            config.Load();

            if (File.Exists(config.LogoPath) && ds.CustomerInfo.Rows.Count == 1)
            {
                var customerInfoRow = ds.CustomerInfo.Rows[0] as DataSetReporting.CustomerInfoRow;
                customerInfoRow.Logo = File.ReadAllBytes(config.LogoPath);
            }
        }

        /// <summary>
        /// Returns null when no cut-log path is available, and callers pass that on to ReadImage.
        /// </summary>
        private string InitThumbnailsFolder()
        {
            string fdCutLogsFolder = FDFolders.ObtainFDCutLogPath();
            string thumbnailsFolder = null;
            if (!string.IsNullOrEmpty(fdCutLogsFolder))
            {
                thumbnailsFolder = Path.Combine(fdCutLogsFolder, "thumbnails");
            }
            return thumbnailsFolder;
        }

        /// <summary>
        /// With no folder the name is used as given. The result is null when the name is empty or
        /// the file does not exist; otherwise it holds the file's full contents.
        /// </summary>
        private byte[] ReadImage(string thumbnailFolder, string thumbFilename)
        {
            byte[] result = null;
            if (!string.IsNullOrEmpty(thumbnailFolder))
            {
                thumbFilename = Path.Combine(thumbnailFolder, thumbFilename);
            }
            if (!string.IsNullOrEmpty(thumbFilename))
            {
                if (File.Exists(thumbFilename))
                {
                    result = File.ReadAllBytes(thumbFilename);
                }
            }
            return result;
        }
        #endregion
    }
}
