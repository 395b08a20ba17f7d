/*
 * Builds two PDF reports from OLE DB databases: a labor summary and a detailed job cost report.
 * Each Inner method runs as an operation on an OperationalState. It reads positional InParameters,
 * checks report permissions, queries, renders an RDLC file through a local ReportViewer and writes
 * the PDF to disk, reporting Running, Completed or ErrorNotComplete through the controller's
 * events. The labor summary renders one PDF per resolved user via BuildLaborSummaryReportForUser,
 * which reads either job records or the cut log. Results of several job queries are merged per job
 * Id by adding their numeric columns, and both paths replace the shared dataSources and reportType
 * fields before rendering.
 */
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Reports.Model;
using TalneVan;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.Reports.Model.Enum;
 

namespace LANDAVEL.Client.Reports.Providers
{
  public partial class ReportingOLEController : OLEController
  {
    /// <summary>
    /// Renders one labor summary PDF for a single user, or for everyone when user is null, covering
    /// d1 through d2 inclusive. With useJobInfo it fills LaborSummary from the job tables through a
    /// data adapter; otherwise it builds rows from the cut log and prices each title by a matched
    /// labor entry. Either way the table feeds the LaborSummary RDLC together with the date and
    /// installer parameters, and the returned bytes are the PDF.
    /// </summary>
    private byte[] BuildLaborSummaryReportForUser(
      UserInfo user,
      DateTime d1,
      DateTime d2,
      int laborType,
      bool useJobInfo)
    {
      DataSetReporting reporting = new DataSetReporting();
      List<ReportParameter> reportParameterList = new List<ReportParameter>();
      // Dates are shown in the short date format of the current culture.
      reportParameterList.Add(new ReportParameter("DateStart", d1.ToShortDateString()));
      reportParameterList.Add(new ReportParameter("DateEnd", d2.ToShortDateString()));
      // A null user shows as "all" in the report header, and below it also drops the username
      // filter from the queries.
      reportParameterList.Add(new ReportParameter("Installer", user == null ? "all" : user.Username));
      StringBuilder laborQuery = null;
      if (useJobInfo)
      {
        // Distinct plus group by collapses the many JobCuts rows of a job into one row per job and
        // labor entry, with T1 and T2 the first and last cut times in range.
        laborQuery = new StringBuilder("SELECT distinct j.Title, jv.Make, jv.Model, jv.Year, jv.Vin, min (jc.[Timestamp]) as T1, max (jc.[Timestamp]) as T2, jl.Name as LaborName, jl.Hours as LaborHr, j.LaborRate,  j.LaborMultiplier, j.AmountLabor ");
        laborQuery.Append("from (((Job j ");
        laborQuery.Append("inner join JobLabor jl on jl.JobId = j.Id) ");
        laborQuery.Append("left join JobVehicle jv on jv.JobId = j.Id) ");
        laborQuery.Append("inner join JobCuts jc on jc.JobId = j.Id) ");
        // laborType is an int formatted straight into the SQL, while dates and username go through
        // ? placeholders; OLE DB binds placeholders by position, so parameters below must be added
        // in the same order: start date, end date, then username.
        laborQuery.AppendFormat("where j.LaborType={0} and jc.[Timestamp] >=? and jc.[Timestamp] <= ? ", laborType);
        // The username test uses like, so wildcard characters in a username act as patterns.
        if (user != null)
          laborQuery.Append("and j.[Username] like ? ");
        laborQuery.Append("group by j.Title, jv.Make, jv.Model, jv.Year, jv.Vin, jl.Name, jl.Hours, j.LaborRate,  j.LaborMultiplier, j.AmountLabor ");
        laborQuery.Append("order by min (jc.[Timestamp]) desc;");
        this.dataSources = new List<ReportDataSourceInfo>();
        using (OleDbConnection connection = new OleDbConnection(this.AccountingConnectionString))
        {
          connection.Open();
          using (OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(laborQuery.ToString(), connection))
          {
            // Parameter names here are labels only; binding follows insertion order.
            oleDbDataAdapter.SelectCommand.Parameters.Add("@d1", OleDbType.Date).Value = d1;
            oleDbDataAdapter.SelectCommand.Parameters.Add("@d2", OleDbType.Date).Value = d2;
            if (user != null)
              oleDbDataAdapter.SelectCommand.Parameters.Add("@username", OleDbType.VarWChar).Value = user.Username ?? string.Empty;
            // Fill matches result columns to LaborSummary columns by name, so aliases such as T1,
            // LaborName and LaborHr decide where the values land.
            oleDbDataAdapter.Fill(reporting.LaborSummary);
          }
        }
      }
      else
      {
        // Defaults used when OptionsSettings has no row for the user; with 1.0 for both, the line
        // amount equals the labor hours.
        double laborRate = 1.0;
        double laborMultiplier = 1.0;
        using (OleDbConnection connection = new OleDbConnection(this.AccountingConnectionString))
        {
          connection.Open();
          using (OleDbCommand oleDbCommand = new OleDbCommand("select LaborMultiplier, LaborRate from OptionsSettings where Username = ?;", connection))
          {
            // A null user looks up the settings row keyed "AFF" rather than a real username.
            oleDbCommand.Parameters.Add("@username", OleDbType.VarWChar).Value = user == null ? "AFF" : (user.Username ?? string.Empty);
            using (OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader())
            {
              // If several rows match, the values from the last row read are kept.
              while (oleDbDataReader.Read())
              {
                laborRate = Convert.ToDouble(oleDbDataReader["LaborRate"]);
                laborMultiplier = Convert.ToDouble(oleDbDataReader["LaborMultiplier"]);
              }
            }
          }
        }
        // Labor entries are searched in list order below, so the first matching entry wins.
        List<LaborInfo> laborList = new AccountingOLEController(null, null).GetLaborList();
        using (OleDbConnection connection = new OleDbConnection(this.CutLogConnectionString))
        {
          connection.Open();
          // Cuts are grouped by title and VIN, giving one row per vehicle job with its first and
          // last timestamps. The username clause is spliced in only when a user is given, so the
          // third placeholder exists exactly when its parameter is added.
          using (OleDbCommand oleDbCommand = new OleDbCommand(string.Format("select count(CutID), [Title], [VIN], min([Timestamp]) as Date1, max([Timestamp]) as Date2 from Cuts where [Timestamp] >= ? and [Timestamp] <= ? {0} group by [Title], [VIN];", user == null ? string.Empty : " and [Username] like ?"), connection))
          {
            oleDbCommand.CommandType = CommandType.Text;
            oleDbCommand.Parameters.Add("@d1", OleDbType.Date).Value = d1;
            oleDbCommand.Parameters.Add("@d2", OleDbType.Date).Value = d2;
            if (user != null)
              oleDbCommand.Parameters.Add("@username", OleDbType.VarWChar).Value = user.Username ?? string.Empty;
            using (OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader())
            {
              while (oleDbDataReader.Read())
              {
                string title = oleDbDataReader["Title"] as string;
                // Matching tests whether the labor name appears in the title, ignoring case: a
                // title "Full Wrap Blue" matches an entry named "wrap".
                LaborInfo laborInfo = string.IsNullOrEmpty(title) ? null : laborList.Find(l => title.ToLower().Contains(l.Name.ToLower()));
                if (laborInfo == null)
                  laborInfo = string.IsNullOrEmpty(title) ? null : laborList.Find(l => l.Name == "#default#");
                if (laborInfo == null)
                  laborInfo = laborList[0];
                // Values are added by position and must follow LaborSummary's column order. The
                // amount is hours times rate times multiplier: 2 hours at rate 50 with multiplier
                // 1.5 gives 150. Columns with no cut-log counterpart get 0 or empty strings.
                reporting.LaborSummary.Rows.Add(title, oleDbDataReader["VIN"], oleDbDataReader["Date1"], oleDbDataReader["Date2"], laborInfo.Name, laborInfo.Hours, laborRate, 0, (double) ((double) laborInfo.Hours * laborRate * laborMultiplier), string.Empty, string.Empty, 0, laborMultiplier);
              }
            }
          }
        }
      }
      // The list is rebuilt here so both branches end with only the company info and this
      // LaborSummary table.
      this.dataSources = new List<ReportDataSourceInfo>();
      // FillCompanyInfo receives the dataset and the list by ref and can add its own entries
      // before the LaborSummary source is appended.
      this.FillCompanyInfo(null, ref reporting, ref this.dataSources);
      this.dataSources.Add(new ReportDataSourceInfo(reporting, new string[1]
      {
        "LaborSummary"
      }));
      ReportViewer reportViewer = new ReportViewer();
      reportViewer.LocalReport.ReportPath = Path.Combine(LANDAVELClientFolders.RDLCPath, "ReportLaborSummary.rdlc");
      foreach (ReportDataSourceInfo dataSource in this.dataSources)
      {
        foreach (string tableName in dataSource.TableNames)
          reportViewer.LocalReport.DataSources.Add(new ReportDataSource(string.Format("{0}_{1}", dataSource.DS.DataSetName, tableName), dataSource.DS.Tables[tableName]));
      }
      // Parameters are set after the report path is assigned, and every name passed must be
      // defined in that report.
      reportViewer.LocalReport.SetParameters(reportParameterList.ToArray());
      string reportType;
      string encoding;
      string fileNameExtension;
      string[] streams;
      Warning[] warnings;
      // Renders to PDF with no device info; the out values are required by the signature and not
      // used.
      return reportViewer.LocalReport.Render("PDF", null, out reportType, out encoding, out fileNameExtension, out streams, out warnings);
    }

    /// <summary>
    /// Runs the labor summary as an operation. InParameters are positional: 0 printer name (used as
    /// the file prefix), 1 title, 2 output folder, 3 file name (replaced per user below), 4 and 5
    /// start and end dates, 6 labor type, 7 group name, 8 use-job-info flag, 9 marker name, 10
    /// all-users flag. OutParameters hold the report type, the written file or folder, and the
    /// marker.
    /// </summary>
    private void InnerBuildLaborSummaryReport(object state)
    {
      ((OperationalState) state).OperationState = OperationStates.Running;
      if (this.OperationStarted != null)
        this.OperationStarted(this, new OperationsEventArgs((OperationalState) state));
      try
      {
        bool isGuest = !new CryptoOLEController().CheckLockMD5(Guid.NewGuid().ToString());
        GlobalConfigInfo globalConfigInfo = new GlobalConfigInfo();
        globalConfigInfo.Load();
        // When the lock check returns false the caller is treated as a guest, and this report then
        // needs bit 16384 in EffectiveReportPermissions; otherwise an UnauthorizedAccessException
        // goes to the catch block and the operation fails.
        if (isGuest && ((int) globalConfigInfo.EffectiveReportPermissions & 16384) != 16384)
          throw new UnauthorizedAccessException("Insifficient privileges");
        // reportType is an instance field shared with the other report paths; it names the
        // subfolder and heads OutParameters below.
        this.reportType = LANDAVEL.Client.Reports.Model.Enum.Reports.LaborSummary;
        string printerName = ((OperationalState) state).InParameters[0].ToString();
        string reportTitle = ((OperationalState) state).InParameters[1] as string;
        string outputFolder = ((OperationalState) state).InParameters[2].ToString();
        if (!Directory.Exists(outputFolder))
          Directory.CreateDirectory(outputFolder);
        string filename = ((OperationalState) state).InParameters[3] as string;
        DateTime dateStart = Convert.ToDateTime(((OperationalState) state).InParameters[4]);
        DateTime dateEnd = Convert.ToDateTime(((OperationalState) state).InParameters[5]);
        int laborType = Convert.ToInt32(((OperationalState) state).InParameters[6]);
        string groupName = ((OperationalState) state).InParameters[7] as string;
        bool useJobInfo = Convert.ToBoolean(((OperationalState) state).InParameters[8]);
        string markerName = ((OperationalState) state).InParameters[9] as string;
        bool getAllUsersForGroup = Convert.ToBoolean(((OperationalState) state).InParameters[10]);
        this.SynchronizeFdUsers();
        AccountingOLEController accountingOleController = new AccountingOLEController(null, null);
        List<UserInfo> users;
        // A non-empty group name takes precedence; otherwise the all-users flag loads every user;
        // otherwise a single null entry gives one report that is not filtered by user.
        if (!string.IsNullOrEmpty(groupName))
          users = accountingOleController.GetUsers(groupName);
        else if (getAllUsersForGroup)
        {
          users = accountingOleController.GetUsers(null);
        }
        else
        {
          users = new List<UserInfo>();
          users.Add(null);
        }
        // Several users mean several PDFs, so these go into a subfolder named after the report
        // type and the current date.
        if (users.Count > 1)
        {
          outputFolder = Path.Combine(outputFolder, string.Format("{0}_{1}", this.reportType, DateTime.Now.ToString("yyyy-dd-MM")));
          if (!Directory.Exists(outputFolder))
            Directory.CreateDirectory(outputFolder);
        }
        List<string> reportFiles = new List<string>();
        foreach (UserInfo user in users)
        {
          byte[] buffer = this.BuildLaborSummaryReportForUser(user, dateStart, dateEnd, laborType, useJobInfo);
          // The incoming file name is discarded; each file is named printer_user_date.pdf with
          // spaces turned into underscores, so two users with the same username write to the same
          // file and the later one replaces the earlier.
          filename = string.Format("{0}_{1}_{2}.pdf", printerName, user == null ? "all" : user.Username, DateTime.Now.ToString("MMddyyy")).Replace(" ", "_");
          // Any existing file of that name is removed before writing.
          if (File.Exists(Path.Combine(outputFolder, filename)))
            File.Delete(Path.Combine(outputFolder, filename));
          using (FileStream fileStream = new FileStream(Path.Combine(outputFolder, filename), FileMode.Create))
          {
            fileStream.Write(buffer, 0, buffer.Length);
            fileStream.Flush();
          }
          reportFiles.Add(Path.Combine(outputFolder, filename));
        }
        // Callers get the folder when more than one PDF was written, and the single file path
        // otherwise.
        if (reportFiles.Count > 1)
          ((OperationalState) state).OutParameters = new object[3]
          {
            this.reportType,
            outputFolder,
            markerName
          };
        else
          ((OperationalState) state).OutParameters = new object[3]
          {
            this.reportType,
            Path.Combine(outputFolder, filename),
            markerName
          };
        // Progress goes straight to 100 only after all files are written; no intermediate progress
        // is raised.
        if (this.OperationProgress != null)
          this.OperationProgress(this, new ProgressEventArgs(100, null));
        ((OperationalState) state).OperationState = OperationStates.Completed;
        if (this.OperationCompleted == null)
          return;
        this.OperationCompleted(this, new OperationsEventArgs((OperationalState) state));
      }
      catch (Exception ex)
      {
        ((OperationalState) state).Message = ex.Message;
        ((OperationalState) state).OperationState = OperationStates.ErrorNotComplete;
        // Any failure, including the permission check, a query or a file write, is reported
        // through the state's Message and OperationFailed instead of propagating out of the
        // method.
        if (this.OperationFailed == null)
          return;
        this.OperationFailed(this, new OperationsEventArgs((OperationalState) state));
      }
    }

    /// <summary>
    /// Runs the detailed job report as an operation. InParameters are 0 printer name, 1 title, 2
    /// output folder, 3 file name, 4 and 5 start and end dates, 6 marker name, and 7 an optional
    /// array of order ids. It merges kit and waste cut figures per job, derives cost and profit
    /// ratios, and writes a single PDF.
    /// </summary>
    private void InnerBuildJobDetailedReport(object state)
    {
      ((OperationalState) state).OperationState = OperationStates.Running;
      if (this.OperationStarted != null)
        this.OperationStarted(this, new OperationsEventArgs((OperationalState) state));
      try
      {
        this.reportType = LANDAVEL.Client.Reports.Model.Enum.Reports.JobDetailed;
        bool isGuest = !new CryptoOLEController().CheckLockMD5(Guid.NewGuid().ToString());
        GlobalConfigInfo globalConfigInfo = new GlobalConfigInfo();
        globalConfigInfo.Load();
        // Guests need bit 8192 of EffectiveReportPermissions for this report.
        if (isGuest && ((int) globalConfigInfo.EffectiveReportPermissions & 8192) != 8192)
          throw new UnauthorizedAccessException("Insifficient previledges");
        string printerName = ((OperationalState) state).InParameters[0].ToString();
        string reportTitle = ((OperationalState) state).InParameters[1].ToString();
        string outputFolder = ((OperationalState) state).InParameters[2].ToString();
        if (!Directory.Exists(outputFolder))
          Directory.CreateDirectory(outputFolder);
        string filename = ((OperationalState) state).InParameters[3] as string;
        // Without a file name, one is built from the report type and the current time, with spaces
        // replaced by underscores.
        if (string.IsNullOrEmpty(filename))
          filename = string.Format("{0}_{1}.pdf", this.reportType, DateTime.Now.ToString("MMddyyy hhmm")).Replace(" ", "_");
        DateTime dateStart = Convert.ToDateTime(((OperationalState) state).InParameters[4]);
        DateTime dateEnd = Convert.ToDateTime(((OperationalState) state).InParameters[5]);
        string markerName = ((OperationalState) state).InParameters[6] as string;
        string[] orderIds = ((OperationalState) state).InParameters[7] as string[];
        int jobsCount = 0;
        DataSetReporting reporting = new DataSetReporting();
        List<ReportParameter> reportParameterList = new List<ReportParameter>();
        reportParameterList.Add(new ReportParameter("DateStart", dateStart.ToShortDateString()));
        reportParameterList.Add(new ReportParameter("DateEnd", dateEnd.ToShortDateString()));
        StringBuilder kitQuery = new StringBuilder();
        kitQuery.Append("select j.Id as JobId, j.Title, j.Description,min(jc.Timestamp) as DateStart, max(jc.Timestamp) as DateEnd,count(jc.Id) as ItemCount,u.FullName as Employee, ");
        kitQuery.Append("v.Make, v.Model, v.Year, v.Vin,j.Amount,j.AmountMaterial, j.AmountFixPrice,  j.IsFixPrice,j.AmountLabor,j.LaborMultiplier,");
        // The kit query totals non-waste cuts per job. A cut of width 24 and length 36 gives
        // 24*36/144 = 6 kit area, and a material piece of width 12 and length 10 adds 12*10/12 =
        // 10 to TotalSqft and 10 - 6 = 4 to WasteSqft. KitCost scales the material's PriceFoot by
        // kit area over material length.
        kitQuery.Append("sum(jc.Width*jc.Length/144) as KitSqft, ");
        kitQuery.Append("sum(mc.Length*mc.Width/12 - jc.Width*jc.Length/144) as WasteSqft,");
        kitQuery.Append("sum(mc.Width*mc.Length/12) as TotalSqft,");
        kitQuery.Append("sum(jc.Width*jc.Length/144 * mc.PriceFoot/mc.Length) as KitCost,");
        kitQuery.Append("sum(mc.Price - jc.Width*jc.Length/144 * mc.PriceFoot/mc.Length)  as WasteCost,");
        kitQuery.Append("sum(mc.Price) as MaterialCost ");
        kitQuery.Append("from ((((Job j inner join JobCuts jc on j.Id = jc.JobId) ");
        kitQuery.Append("left join Users u on u.Username = j.username)   ");
        kitQuery.Append("left join  JobVehicle v on v.JobId = j.Id)  ");
        kitQuery.Append("inner join  MaterialCuts mc on mc.JobCutsId = jc.Id ) ");
        kitQuery.Append("where jc.[Timestamp]>=? and jc.[Timestamp] <= ? and jc.IsWaste=FALSE  ");
        // One ? placeholder is added per order id, so three ids give "in (?,?,?)"; a null array
        // leaves the filter out.
        if (orderIds != null)
          kitQuery.AppendFormat(" and jc.OrderID in ({0})", string.Join(",", Array.ConvertAll<string, string>(orderIds, id => "?")));
        kitQuery.Append("group by j.Id, j.Title, j.Description,u.FullName, v.Make, v.Model, v.Year, v.Vin,j.Amount,j.AmountMaterial, j.AmountFixPrice,  j.IsFixPrice,j.AmountLabor,j.LaborMultiplier ");
        kitQuery.Append("order by min(jc.Timestamp) desc;");
        StringBuilder wasteQuery = new StringBuilder();
        // The waste query returns the same aliases in the same order for cuts marked IsWaste, with
        // job money fields zeroed, LaborMultiplier 1.0, and the whole material area and price
        // counted as waste. Because the aliases match, its rows can be added onto kit rows column
        // by column.
        wasteQuery.Append("select j.Id as JobId, j.Title, j.Description,min(jc.Timestamp) as DateStart, max(jc.Timestamp) as DateEnd,count(jc.Id) as ItemCount,u.FullName as Employee,");
        wasteQuery.Append("v.Make, v.Model, v.Year, v.Vin,0.0 as Amount, 0.0 as AmountMaterial, 0.0 as AmountFixPrice,  FALSE as IsFixPrice,0.0 as AmountLabor,1.0 as LaborMultiplier,");
        wasteQuery.Append("0.0 as KitSqft, ");
        wasteQuery.Append("sum(mc.Width*mc.Length/12) as WasteSqft,");
        wasteQuery.Append("sum(mc.Width*mc.Length/12) as TotalSqft,");
        wasteQuery.Append("0.0 as KitCost,");
        wasteQuery.Append("sum(mc.Price) as WasteCost,");
        wasteQuery.Append("sum(mc.Price) as MaterialCost ");
        wasteQuery.Append("from ((((Job j inner join JobCuts jc on j.Id = jc.JobId) ");
        wasteQuery.Append("left join Users u on u.Username = j.username)   ");
        wasteQuery.Append("left join  JobVehicle v on v.JobId = j.Id)  ");
        wasteQuery.Append("inner join  MaterialCuts mc on mc.JobCutsId = jc.Id ) ");
        wasteQuery.Append("where jc.[Timestamp]>=? and jc.[Timestamp] <= ? and jc.IsWaste=TRUE ");
        if (orderIds != null)
          wasteQuery.AppendFormat(" and jc.OrderID in ({0})", string.Join(",", Array.ConvertAll<string, string>(orderIds, id => "?")));
        wasteQuery.Append("group by j.Id, j.Title, j.Description,u.FullName, v.Make, v.Model, v.Year, v.Vin,j.Amount,j.AmountMaterial, j.AmountFixPrice,  j.IsFixPrice,j.AmountLabor,j.LaborMultiplier ");
        wasteQuery.Append("order by min(jc.Timestamp) desc;");
        // Kit runs first, so the first row stored for a job keeps its non-numeric values, such as
        // title and dates, and its money fields. A job with only waste cuts keeps the zeroed money
        // fields.
        string[] summryQueries = new string[2]
        {
          kitQuery.ToString(),
          wasteQuery.ToString()
        };
        Dictionary<int, Dictionary<string, object>> summruyData = new Dictionary<int, Dictionary<string, object>>();
        using (OleDbConnection connection = new OleDbConnection(this.AccountingConnectionString))
        {
          connection.Open();
          using (OleDbCommand oleDbCommand = new OleDbCommand("", connection))
          {
            // Both queries share this one command and its parameters, because they have the same
            // placeholders in the same order: start, end, then order ids.
            oleDbCommand.Parameters.Add("@d1", OleDbType.Date).Value = dateStart;
            oleDbCommand.Parameters.Add("@d2", OleDbType.Date).Value = dateEnd;
            if (orderIds != null)
            {
              foreach (string orderId in orderIds)
                oleDbCommand.Parameters.Add(ReportingOLEController.CreateOrderIdParameter(orderId));
            }
            foreach (string query in summryQueries)
            {
              oleDbCommand.CommandText = query;
              using (OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader())
              {
                while (oleDbDataReader.Read())
                {
                  // Column 0 is JobId, which keys the merged rows.
                  int jobId = oleDbDataReader.GetInt32(0);
                  if (summruyData.ContainsKey(jobId))
                  {
                    // For a job already seen, every double or int column is added to the stored
                    // value of the same name; other types and DBNull values leave the stored value
                    // alone. A stored null converts to 0, so a kit WasteSqft of 4.0 plus a waste
                    // WasteSqft of 10.0 gives 14.0.
                    for (int i = 0; i < oleDbDataReader.FieldCount; ++i)
                    {
                      if (oleDbDataReader[i] != DBNull.Value)
                      {
                        if (oleDbDataReader[i].GetType() == typeof (double))
                        {
                          double current = Convert.ToDouble(summruyData[jobId][oleDbDataReader.GetName(i)]);
                          double sum = current + Convert.ToDouble(oleDbDataReader[i]);
                          summruyData[oleDbDataReader.GetInt32(0)][oleDbDataReader.GetName(i)] = sum;
                        }
                        if (oleDbDataReader[i].GetType() == typeof (int))
                        {
                          int current = Convert.ToInt32(summruyData[jobId][oleDbDataReader.GetName(i)]);
                          int sum = current + Convert.ToInt32(oleDbDataReader[i]);
                          summruyData[jobId][oleDbDataReader.GetName(i)] = sum;
                        }
                      }
                    }
                  }
                  else
                  {
                    // A new job stores every column by name with DBNull turned into null, and the
                    // Convert calls later treat that null as zero or false.
                    Dictionary<string, object> row = new Dictionary<string, object>();
                    for (int i = 0; i < oleDbDataReader.FieldCount; ++i)
                      row.Add(oleDbDataReader.GetName(i), oleDbDataReader[i] == DBNull.Value ? null : oleDbDataReader[i]);
                    summruyData.Add(jobId, row);
                  }
                }
              }
            }
          }
        }
        // An empty result becomes a failure reported through the catch block rather than an empty
        // PDF.
        if (summruyData.Count == 0)
          throw new Exception("No data found.");
        jobsCount = summruyData.Count;
        foreach (KeyValuePair<int, Dictionary<string, object>> keyValuePair in summruyData)
        {
          // Cost is material plus labor, and profit is Amount minus cost: Amount 1000,
          // AmountMaterial 400 and AmountLabor 300 give cost 700, profit 300, profit ratio 0.3 and
          // cost ratio 0.7.
          bool isFixPrice = Convert.ToBoolean(keyValuePair.Value["IsFixPrice"]);
          double amountLabor = Convert.ToDouble(keyValuePair.Value["AmountLabor"]);
          double totalCost = Convert.ToDouble(keyValuePair.Value["AmountMaterial"]) + amountLabor;
          double profit = Convert.ToDouble(keyValuePair.Value["Amount"]) - totalCost;
          // Values are added by position and must follow JobDetailed's column order. The area
          // shares divide by TotalSqft and the cost shares by MaterialCost. For a fixed-price job,
          // the labor and material amounts are each half of AmountFixPrice and both shares are
          // 50.0; otherwise the shares are AmountLabor and AmountMaterial divided by Amount, as
          // fractions.
          reporting.JobDetailed.Rows.Add(keyValuePair.Value["KitSqft"], keyValuePair.Value["WasteSqft"], keyValuePair.Value["TotalSqft"], keyValuePair.Value["KitCost"], keyValuePair.Value["WasteCost"], keyValuePair.Value["Amount"], keyValuePair.Value["MaterialCost"], amountLabor, keyValuePair.Key, keyValuePair.Value["Title"], string.Format("{0} {1} {2}", keyValuePair.Value["Make"], keyValuePair.Value["Model"], keyValuePair.Value["Year"]), keyValuePair.Value["ItemCount"], keyValuePair.Value["Employee"], keyValuePair.Value["DateStart"], keyValuePair.Value["DateEnd"], keyValuePair.Value["Description"], keyValuePair.Value["Vin"], (double) ((double) Convert.ToDouble(keyValuePair.Value["KitSqft"]) / (double) Convert.ToDouble(keyValuePair.Value["TotalSqft"])), (double) ((double) Convert.ToDouble(keyValuePair.Value["WasteSqft"]) / (double) Convert.ToDouble(keyValuePair.Value["TotalSqft"])), (double) ((double) Convert.ToDouble(keyValuePair.Value["KitCost"]) / (double) Convert.ToDouble(keyValuePair.Value["MaterialCost"])), (double) ((double) Convert.ToDouble(keyValuePair.Value["WasteCost"]) / (double) Convert.ToDouble(keyValuePair.Value["MaterialCost"])), (double) (isFixPrice ? (double) Convert.ToDouble(keyValuePair.Value["AmountFixPrice"]) / 2.0 : Convert.ToDouble(keyValuePair.Value["AmountLabor"])), (double) (isFixPrice ? (double) Convert.ToDouble(keyValuePair.Value["AmountFixPrice"]) / 2.0 : Convert.ToDouble(keyValuePair.Value["AmountMaterial"])), totalCost, (double) (isFixPrice ? 50.0 : Convert.ToDouble(keyValuePair.Value["AmountLabor"]) / Convert.ToDouble(keyValuePair.Value["Amount"])), (double) (isFixPrice ? 50.0 : Convert.ToDouble(keyValuePair.Value["AmountMaterial"]) / Convert.ToDouble(keyValuePair.Value["Amount"])), profit, (double) ((double) profit / (double) Convert.ToDouble(keyValuePair.Value["Amount"])), (double) ((double) totalCost / (double) Convert.ToDouble(keyValuePair.Value["Amount"])));
        }
        // JobsCount is the number of merged jobs, each with one row in JobDetailed.
        reportParameterList.Add(new ReportParameter("JobsCount", jobsCount.ToString()));
        this.dataSources = new List<ReportDataSourceInfo>();
        this.FillCompanyInfo(null, ref reporting, ref this.dataSources);
        this.dataSources.Add(new ReportDataSourceInfo(reporting, new string[1]
        {
          "JobDetailed"
        }));
        ReportViewer reportViewer = new ReportViewer();
        reportViewer.LocalReport.ReportPath = Path.Combine(LANDAVELClientFolders.RDLCPath, "ReportJobDetailed.rdlc");
        foreach (ReportDataSourceInfo dataSource in this.dataSources)
        {
          foreach (string tableName in dataSource.TableNames)
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource(string.Format("{0}_{1}", dataSource.DS.DataSetName, tableName), dataSource.DS.Tables[tableName]));
        }
        reportViewer.LocalReport.SetParameters(reportParameterList.ToArray());
        // The subreport handler is attached before Render, which is when subreport data is
        // requested.
        reportViewer.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(this.LocalReport_SubreportProcessing);
        string reportType;
        string encoding;
        string fileNameExtension;
        string[] streams;
        Warning[] warnings;
        byte[] buffer = reportViewer.LocalReport.Render("PDF", null, out reportType, out encoding, out fileNameExtension, out streams, out warnings);
        // FileMode.Create overwrites any file of the same name.
        using (FileStream fileStream = new FileStream(Path.Combine(outputFolder, filename), FileMode.Create))
        {
          fileStream.Write(buffer, 0, buffer.Length);
          fileStream.Flush();
        }
        ((OperationalState) state).OutParameters = new object[3]
        {
          this.reportType,
          Path.Combine(outputFolder, filename),
          markerName
        };
        if (this.OperationProgress != null)
          this.OperationProgress(this, new ProgressEventArgs(100, null));
        ((OperationalState) state).OperationState = OperationStates.Completed;
        if (this.OperationCompleted == null)
          return;
        this.OperationCompleted(this, new OperationsEventArgs((OperationalState) state));
      }
      catch (Exception ex)
      {
        ((OperationalState) state).Message = ex.Message;
        ((OperationalState) state).OperationState = OperationStates.ErrorNotComplete;
        if (this.OperationFailed == null)
          return;
        this.OperationFailed(this, new OperationsEventArgs((OperationalState) state));
      }
    }

    /// <summary>
    /// Binds an order id as an integer when it parses as one, so "42" becomes 42, and otherwise as
    /// text, so "A-7" stays a string; null binds as an empty string. The name is only a label,
    /// since binding is positional.
    /// </summary>
    private static OleDbParameter CreateOrderIdParameter(string orderId)
    {
      int id;
      if (int.TryParse(orderId, out id))
        return new OleDbParameter("@orderId", OleDbType.Integer) { Value = id };
      return new OleDbParameter("@orderId", OleDbType.VarWChar) { Value = orderId ?? string.Empty };
    }

    /// <summary>
    /// Runs each query in turn on an open connection that the caller owns and disposes. It binds
    /// only the two dates, so each query must contain exactly those two placeholders, in that
    /// order. Rows merge per job id from column 0 as in the detailed report: the first row for a
    /// job is stored by column name and later rows add their double and int columns onto it. With
    /// no matching rows it returns an empty dictionary.
    /// </summary>
    private Dictionary<int, Dictionary<string, object>> InnerBuildJobSummaryGetData(
      string[] summryQueries,
      DateTime d1,
      DateTime d2,
      OleDbConnection connection)
    {
      Dictionary<int, Dictionary<string, object>> summaryData = new Dictionary<int, Dictionary<string, object>>();
      using (OleDbCommand oleDbCommand = new OleDbCommand("", connection))
      {
        oleDbCommand.Parameters.Add("@d1", OleDbType.Date).Value = d1;
        oleDbCommand.Parameters.Add("@d2", OleDbType.Date).Value = d2;
        foreach (string summryQuery in summryQueries)
        {
          oleDbCommand.CommandText = summryQuery;
          using (OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader())
          {
            while (oleDbDataReader.Read())
            {
              int jobId = oleDbDataReader.GetInt32(0);
              if (summaryData.ContainsKey(jobId))
              {
                for (int i = 0; i < oleDbDataReader.FieldCount; ++i)
                {
                  if (oleDbDataReader[i] != DBNull.Value)
                  {
                    if (oleDbDataReader[i].GetType() == typeof (double))
                    {
                      double sum = Convert.ToDouble(summaryData[jobId][oleDbDataReader.GetName(i)]) + Convert.ToDouble(oleDbDataReader[i]);
                      summaryData[oleDbDataReader.GetInt32(0)][oleDbDataReader.GetName(i)] = sum;
                    }
                    if (oleDbDataReader[i].GetType() == typeof (int))
                    {
                      int sum = Convert.ToInt32(summaryData[jobId][oleDbDataReader.GetName(i)]) + Convert.ToInt32(oleDbDataReader[i]);
                      summaryData[jobId][oleDbDataReader.GetName(i)] = sum;
                    }
                  }
                }
              }
              else
              {
                Dictionary<string, object> row = new Dictionary<string, object>();
                for (int i = 0; i < oleDbDataReader.FieldCount; ++i)
                  row.Add(oleDbDataReader.GetName(i), oleDbDataReader[i] == DBNull.Value ? null : oleDbDataReader[i]);
                summaryData.Add(jobId, row);
              }
            }
          }
        }
      }
      return summaryData;
    }
  }
}
