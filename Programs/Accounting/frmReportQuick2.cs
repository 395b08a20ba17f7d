/*
 * Builds and shows a local RDLC report in a ReportViewer, choosing the report from ReportType and,
 * for inventory, from InventoryType. Callers set the filter properties (date range, user name,
 * vehicle and customer fields) before the form loads. The Load handler sets the caption, shows a
 * wait form and calls PrepareReport. PrepareReport creates the typed dataset for the chosen report
 * and fills its tables through class-library adapters. It then cleans VIN values, attaches
 * thumbnail images and binds tables and From/To parameters to an embedded report definition. The
 * dataset stays in the ds field so the Summary subreport handler can read its tables later.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Accounting.ClassLibrary;
using Accounting.Datasets;
using System.IO;
using System.Drawing.Imaging;

namespace Accounting
{
    /// <summary>
    /// Form holding one ReportViewer. Its inputs come only through the public properties below, and
    /// PrepareReport reads them when the Load event fires, so they must be set before the form is
    /// shown.
    /// </summary>
    public  class frmReportQuick2 : Form
    {
        /// <summary>
        /// Container disposed in Dispose; the designer-created binding source is registered with
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ReportViewer reportViewer;
        /// <summary>
        /// Design-time binding to the InventoryMaterial table of datasetQuickInventory. The report
        /// data does not come from this dataset instance: PrepareReport builds a fresh dataset in
        /// ds and passes its tables to the viewer directly.
        /// </summary>
        private BindingSource inventoryMaterialBindingSource;
        private DatasetQuickInventory datasetQuickInventory;

        /// <summary>
        /// Wait form shown while the report is prepared; null means none is showing. The finally
        /// block in the Load handler closes it, disposes it and resets it to null.
        /// </summary>
        private frmWait _frm = null;

        /// <summary>
        /// Decides both which typed dataset PrepareReport creates and which embedded report
        /// definition it loads. Defaults to Inventory.
        /// </summary>
        private QuickReportType _reportType = QuickReportType.Inventory;
        public QuickReportType ReportType
        {
            get { return _reportType; }
            set { _reportType = value; }
        }

        /// <summary>
        /// Start of the date range passed to the adapters and to the From report parameter.
        /// Defaults to today, and nothing checks it against To.
        /// </summary>
        private DateTime _from = DateTime.Today;
        public DateTime From
        {
            get { return _from; }
            set { _from = value; }
        }

        /// <summary>
        /// End of the date range, used like From. Defaults to today.
        /// </summary>
        private DateTime _to = DateTime.Today;
        public DateTime To
        {
            get { return _to; }
            set { _to = value; }
        }

        /// <summary>
        /// Only the ByCarSearch inventory path reads this flag. It is passed to the car-search
        /// adapter and decides whether the From/To parameters get formatted dates or empty strings.
        /// The constructor sets it to true.
        /// </summary>
        private bool _IsDate;
        public bool IsDate
        {
            get { return _IsDate; }
            set { _IsDate = value; }
        }
        /// <summary>
        /// User name passed to most adapters and Project totals. The car-search, in-stock and
        /// labor-price adapters do not take it.
        /// </summary>
        private string _username = "";
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }
        /// <summary>
        /// VIN, Make, Model, Year and CustomerName are used only by the ByCarSearch adapter. VIN
        /// and CustomerName start as empty strings, while Make, Model and Year start as null.
        /// </summary>
        private string _VIN = "";
        public string VIN
        {
            get { return _VIN; }
            set { _VIN = value; }
        }
        private string _Make;
        public string Make
        {
            get { return _Make; }
            set { _Make = value; }
        }
        private string _Model;
        public string Model
        {
            get { return _Model; }
            set { _Model = value; }
        }
        private string _Year;
        public string Year
        {
            get { return _Year; }
            set { _Year = value; }
        }
        private string _CustomerName = "";
        public string CustomerName
        {
            get { return _CustomerName; }
            set { _CustomerName = value; }
        }
        /// <summary>
        /// Consulted only when ReportType is Inventory, in both the fill step and the
        /// report-selection step. Defaults to ByMaterial.
        /// </summary>
        private InventoryReportType _inventoryType = InventoryReportType.ByMaterial;
        public InventoryReportType InventoryType
        {
            get { return _inventoryType; }
            set { _inventoryType = value; }
        }

        /// <summary>
        /// Holds the typed dataset created in PrepareReport. It is typed as object so it can hold
        /// any of the five dataset classes, and the code casts it to DataSet or to the specific
        /// type as needed. It is null until PrepareReport runs, and LocalReport_SubreportProcessing
        /// reads it afterwards.
        /// </summary>
        object ds = null;

        public frmReportQuick2()
        {
            InitializeComponent();
            _IsDate = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public virtual void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportQuick2));
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.datasetQuickInventory = new Accounting.Datasets.DatasetQuickInventory();
            this.inventoryMaterialBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.datasetQuickInventory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventoryMaterialBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // reportViewer
            // 
            this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer.Location = new System.Drawing.Point(0, 0);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowBackButton = false;
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.Size = new System.Drawing.Size(742, 533);
            this.reportViewer.TabIndex = 0;
            // 
            // datasetQuickInventory
            // 
            this.datasetQuickInventory.DataSetName = "DatasetQuickInventory";
            this.datasetQuickInventory.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // inventoryMaterialBindingSource
            // 
            this.inventoryMaterialBindingSource.DataMember = "InventoryMaterial";
            this.inventoryMaterialBindingSource.DataSource = this.datasetQuickInventory;
            // 
            // frmReportQuick2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(742, 533);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmReportQuick2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quick Report";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmReportQuick_Load);
            this.SizeChanged += new System.EventHandler(this.frmReportQuick_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.datasetQuickInventory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventoryMaterialBindingSource)).EndInit();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Returns the designer viewer, or a new viewer that is not added to Controls if the field
        /// is null. The Load handler ignores the result; the SizeChanged handler stores it back
        /// into the field.
        /// </summary>
        protected ReportViewer SetViewer()
        {
            if(reportViewer == null) return new ReportViewer();
            return reportViewer;
        }

        protected void frmReportQuick_Load(object sender, EventArgs e)
        {
            SetViewer();

            try
            {
                // Sizes the viewer 27 pixels shorter and 7 narrower than the form, the same
                // offsets the SizeChanged handler uses: 750 by 560 gives 743 by 533.
                this.Width = 750;
                this.Height = 560;
                reportViewer.Height = this.Height - 27;
                reportViewer.Width = this.Width - 7;
               
                // Report types not listed here keep the "Quick Report" caption set in
                // InitializeComponent.
                switch (_reportType)
                {
                    case QuickReportType.Inventory:
                        this.Text = "Inventory report";
                        break;
                    case QuickReportType.Labor:
                        this.Text = "Labor report";
                        break;
                    case QuickReportType.Summary:
                        this.Text = "Summary report";
                        break;
                    case QuickReportType.LaborPrice:
                        this.Text = "Price setup";
                        break;
                    case QuickReportType.Cutlog:
                        this.Text = "Cut Log Report";
                        break;                          
                }

                // DoEvents lets the wait form paint before PrepareReport blocks the UI thread with
                // data loading.
                if (_frm == null)
                {
                    _frm = new frmWait();
                    _frm.Show();
                    Application.DoEvents();
                }
                

                PrepareReport();
            }
            catch (Exception ex)
            {
                // Any failure during preparation is logged and shown in a message box, and the
                // form stays open.
                Log.Error(this, "frmReportQuick_Load", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success and on failure, so the wait form is closed and released in both
                // cases.
                if (_frm != null)
                {
                    _frm.Close();
                    _frm.Dispose();
                    _frm = null;
                }
            }

            // Runs even when PrepareReport threw, after PrepareReport has already refreshed the
            // viewer itself.
            reportViewer.RefreshReport();
        }

        protected void frmReportQuick_SizeChanged(object sender, EventArgs e)
        {
            reportViewer = SetViewer();

            try
            {
                // Heights under 100 are skipped, which keeps Height minus 27 at 73 or more.
                // Otherwise the viewer follows the form with the same offsets as in the Load
                // handler.
                if (this.Height < 100) return;
                reportViewer.Height = this.Height - 27;
                reportViewer.Width = this.Width - 7;
            }
            catch (Exception ex)
            {
                Log.Error(this, "frmReportQuick_SizeChanged", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        //CORE
        protected virtual void PrepareReport()
        {
            // Only these five report types create a dataset. Later steps cast ds to DataSet or to
            // the matching typed dataset, so the type created here must agree with the branches
            // below.
            switch (_reportType)
            {
                case QuickReportType.Inventory:
                    ds = new DatasetQuickInventory();
                    break;
                case QuickReportType.Labor:
                    ds = new DatasetQuickLabor();
                    break;
                case QuickReportType.Summary:
                    ds = new DatasetQuickSummary();
                    break;
                case QuickReportType.LaborPrice:
                    ds = new DatasetLaborPrice();
                    break;
                case QuickReportType.Cutlog:
                    ds = new DatasetCutLog();
                    break;
            } 




            if (_reportType == QuickReportType.Inventory)
            {
                switch (_inventoryType)
                {
                    // These four inventory views share one adapter and one fill; they differ only
                    // in the report definition chosen in the second switch.
                    case InventoryReportType.ByMaterial:
                    case InventoryReportType.ByCar:
                    case InventoryReportType.ByVIN:
                    case InventoryReportType.ByLOT:                        
                    {
                        var mc = new MaterialCuts();
                        //injektovanje reporta sa cuts-ovima....
                        var adapter = mc.MaterialCutsAdapter(_from, _to, _username);
                        // Fills the table by the name "Inventory", which must match the typed
                        // dataset's table for the strongly typed access below to see the rows.
                        adapter.Fill((DataSet) ds, "Inventory");

                        var inv = ((DatasetQuickInventory) ds).Inventory;
                        // Normalizes each VIN through Utile.GetCorrectVin. Rows whose VIN is
                        // DBNull are skipped, because the typed property getter throws on null
                        // values.
                        for (int i = 0;i < inv.Rows.Count;i++)
                            if (!inv[i].IsVINNull()) inv[i].VIN = Utile.GetCorrectVin(inv[i].VIN);

                        LoadImage((DatasetQuickInventory)ds);
                    }
                        break;
                    // Same fill, VIN cleanup and image loading as above, but the adapter takes
                    // IsDate and the vehicle and customer filters instead of the user name.
                    case InventoryReportType.ByCarSearch:
                    {
                        var mc = new MaterialCuts();
                        //injektovanje reporta sa cuts-ovima....
                        var adapter = mc.MaterialCutsAdapterForCarSearch(_from, _to, _IsDate, _Make, _Model, _Year, _CustomerName, _VIN);
                        adapter.Fill((DataSet) ds, "Inventory");

                        var inv = ((DatasetQuickInventory) ds).Inventory;
                        for (int i = 0; i < inv.Rows.Count; i++)
                            if (!inv[i].IsVINNull()) inv[i].VIN = Utile.GetCorrectVin(inv[i].VIN);

                        LoadImage((DatasetQuickInventory) ds);
                    }
                        break;
                    // Both stock views fill InventoryMaterial from an adapter that takes no date
                    // range or user, and they load no images.
                    case InventoryReportType.InStock:
                    case InventoryReportType.InStockWithBarCodes:
                        
                        var mc1 = new Material();
                        var adapter1 = mc1.MaterialInventoryAdapter();
                        adapter1.Fill((DataSet)ds, "InventoryMaterial");
                        break;                        


                }
                          
            }

          
            // Labor rows come from the date range and user name into the "Labor" table.
            if (_reportType == QuickReportType.Labor)
            {            
                var lc = new Labor();
                var adapter = lc.LaborAdapter(_from, _to, _username);
                adapter.Fill((DataSet)ds, "Labor");
            }

          // price setup...
            if (_reportType == QuickReportType.LaborPrice)
            {
                // The price setup list takes no filters and fills the same "Labor" table name as
                // the labor report, inside DatasetLaborPrice.
                var lc = new Labor();
                var adapter = lc.LaborPriceAdapter();
                adapter.Fill((DataSet)ds, "Labor");
            }

            // Fills CutLog, normalizes VINs as in the inventory path, then attaches thumbnails
            // through the DatasetCutLog overload of LoadImage.
            if (_reportType == QuickReportType.Cutlog)
            {

                var lc = new Cuts();
               
                var adapter = lc.CutsAdapter(_from, _to, _username);
                adapter.Fill((DataSet)ds, "CutLog");

                var cutlog = ((DatasetCutLog) ds).CutLog;
                for (int i = 0; i < cutlog.Rows.Count; i++)
                    if (!cutlog[i].IsVINNull()) cutlog[i].VIN = Utile.GetCorrectVin(cutlog[i].VIN);

                LoadImage((DatasetCutLog) ds);
            }

            if (_reportType == QuickReportType.Summary)
            {
                // Four adapters fill four summary tables in turn. Reusing one adapter variable
                // works because each Fill completes before the variable is reassigned.
                var lc = new Labor();
                var adapter = lc.LaborSummaryAdapter(_from, _to, _username);
                adapter.Fill((DataSet)ds, "SummaryLabor");

                var mc = new MaterialCuts();
                adapter = mc.MaterialSummaryAdapter(_from, _to, _username);
                adapter.Fill((DataSet)ds, "SummaryMaterial");

               adapter = mc.MaterialSummaryUnidentifiedAdapter(_from, _to, _username);
               adapter.Fill((DataSet) ds, "SummaryMaterialUnidentified");

                adapter = mc.MaterialSummaryUnassignedAdapter(_from, _to, _username);
                adapter.Fill((DataSet)ds, "SummaryMaterialUnassigned");

                //Kakva je finansijska situacija?
                var pr = new Project();
                // These -1 values are always overwritten by the three Project calls below before
                // the row is built.
                double invoices = -1;
                double costOfGoods = -1;
                double laborExpenses = -1;
                //Prvo naci ukupno invoisa :-)
                invoices = pr.GetInvoiceByPeriod(_from, _to, _username);
                costOfGoods = pr.GetCostOfGoods(_from, _to, _username);
                laborExpenses = pr.GetLaborExpenses(_from,_to,_username);
                // ProfitAndLost gets exactly one row built from the three totals. The column names
                // Sales, COGS and LaborExpenses are given as strings and must match the dataset
                // schema.
                DataRow row = ((DataSet)ds).Tables["ProfitAndLost"].NewRow();
                row["Sales"] = invoices;
                row["COGS"] = costOfGoods;
                row["LaborExpenses"] = laborExpenses;
                ((DataSet) ds).Tables["ProfitAndLost"].Rows.Add(row);
            }

            // Picks the embedded report definition and binds data sources. Each ReportDataSource
            // name, such as "DatasetQuickInventory_Inventory", must match a dataset name declared
            // inside the rdlc.
            switch (_reportType)
            {
                case QuickReportType.Inventory:

                    switch (_inventoryType)
                    {
                        case InventoryReportType.InStock :
                            reportViewer.LocalReport.ReportEmbeddedResource =
                                  "Accounting.Reports.ReportViewerQuickInventoryMaterial.rdlc";

                            
                            // The in-stock reports receive only the table and no From/To
                            // parameters.
                            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DatasetQuickInventory_InventoryMaterial",
                                                       ((DataSet)ds).Tables["InventoryMaterial"]));
                            break;
                        case InventoryReportType.InStockWithBarCodes:
                            reportViewer.LocalReport.ReportEmbeddedResource =
                                   "Accounting.Reports.ReportViewerQuickInventoryMaterialBarCode.rdlc";
  
                            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DatasetQuickInventory_InventoryMaterial",
                                                       ((DataSet)ds).Tables["InventoryMaterial"]));
                            break;
                        case InventoryReportType.ByMaterial:
                        reportViewer.LocalReport.ReportEmbeddedResource =
                              "Accounting.Reports.ReportViewerQuickInventory.rdlc";
                        reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DatasetQuickInventory_Inventory",
                                                       ((DataSet)ds).Tables["Inventory"]));

                        // These locals shadow the _from and _to fields, which is why the fields
                        // are read through this. Cases in a C# switch share one scope, so the
                        // ByCar, ByVIN, ByCarSearch and ByLOT cases below reassign these same
                        // variables without declaring them. Here the dates are sent through
                        // DateTime.ToString, which uses the current culture and includes the time.
                        ReportParameter _from = new ReportParameter("From", this._from.ToString());
                        ReportParameter _to = new ReportParameter("To", this._to.ToString());
                        reportViewer.LocalReport.SetParameters(new ReportParameter[] { _from, _to});

                        break;
                    case InventoryReportType.ByCar:
                        reportViewer.LocalReport.ReportEmbeddedResource =
                             "Accounting.Reports.ReportViewerQuickInventoryCar.rdlc";
                        reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DatasetQuickInventory_Inventory",
                                                       ((DataSet)ds).Tables["Inventory"]));

                        // ByCar sends month/day/year with no zero padding, so month 3 and day 7
                        // become "3/7/" followed by the year, instead of the culture format used
                        // for ByMaterial.
                        _from = new ReportParameter("From", String.Format("{0}/{1}/{2}", this._from.Month, this._from.Day, this._from.Year));
                        _to = new ReportParameter("To", String.Format("{0}/{1}/{2}", this._to.Month, this._to.Day, this._to.Year));
                        reportViewer.LocalReport.SetParameters(new ReportParameter[] { _from, _to });

                        break;
                    case InventoryReportType.ByVIN:
                        reportViewer.LocalReport.ReportEmbeddedResource =
                             "Accounting.Reports.ReportViewerQuickInventoryVIN.rdlc";
                        reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DatasetQuickInventory_Inventory",
                                                       ((DataSet)ds).Tables["Inventory"]));

                        _from = new ReportParameter("From", this._from.ToString());
                        _to = new ReportParameter("To", this._to.ToString());
                        reportViewer.LocalReport.SetParameters(new ReportParameter[] { _from, _to });

                        break;
                    // The car search reuses the ByCar report definition.
                    case InventoryReportType.ByCarSearch:
                        reportViewer.LocalReport.ReportEmbeddedResource =
                             "Accounting.Reports.ReportViewerQuickInventoryCar.rdlc";
                        reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DatasetQuickInventory_Inventory",
                                                       ((DataSet)ds).Tables["Inventory"]));
                        // When IsDate is false the search was not date-bounded, so empty strings
                        // are sent and the report shows no range.
                        if (IsDate)
                        {
                            _from = new ReportParameter("From", String.Format("{0}/{1}/{2}", this._from.Month, this._from.Day, this._from.Year));
                            _to = new ReportParameter("To", String.Format("{0}/{1}/{2}", this._to.Month, this._to.Day, this._to.Year));
                        }
                        else
                        {
                            _from = new ReportParameter("From", "");
                            _to = new ReportParameter("To", "");
                        }
                        reportViewer.LocalReport.SetParameters(new ReportParameter[] {_from, _to});

                        break;
                    case InventoryReportType.ByLOT:
                        reportViewer.LocalReport.ReportEmbeddedResource =
                            "Accounting.Reports.ReportViewerQuickInventoryLot.rdlc";
                        reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DatasetQuickInventory_Inventory",
                            ((DataSet) ds).Tables["Inventory"]));

                        _from = new ReportParameter("From", this._from.ToString());
                        _to = new ReportParameter("To", this._to.ToString());
                        reportViewer.LocalReport.SetParameters(new ReportParameter[] {_from, _to});

                        break;
                    }
                   
                    break;
                case QuickReportType.Labor:
                       
                     reportViewer.LocalReport.ReportEmbeddedResource =
                              "Accounting.Reports.ReportViewerQuickLabor.rdlc";
                       
                   
                        reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DatasetQuickLabor_Labor",
                                                       ((DataSet)ds).Tables["Labor"]));


                        // Labor declares its own From/To locals. Summary declares from/to, and the
                        // Cutlog case reuses them through the shared switch scope.
                        ReportParameter From = new ReportParameter("From", this._from.ToString());
                        ReportParameter To = new ReportParameter("To", this._to.ToString());
                        reportViewer.LocalReport.SetParameters(new ReportParameter[] { From, To});
                       
              
                    break;
                case QuickReportType.Summary:
                    reportViewer.LocalReport.ReportEmbeddedResource =
                              "Accounting.Reports.ReportViewerQuickSummary.rdlc";

                    ReportParameter from = new ReportParameter("From", this._from.ToString());
                    ReportParameter to = new ReportParameter("To", this._to.ToString());
                    reportViewer.LocalReport.SetParameters(new ReportParameter[] { from, to});
                    // Summary binds no main data source here. Its subreports get their tables from
                    // LocalReport_SubreportProcessing when the viewer renders them.
                    reportViewer.LocalReport.SubreportProcessing +=
                        new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
                    break;
                case QuickReportType.LaborPrice:
                    reportViewer.LocalReport.ReportEmbeddedResource =
                        "Accounting.Reports.ReportViewerLaborPrice.rdlc";
                     // The price list takes no From/To parameters.
                     reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DatasetLaborPrice_Labor",
                                                      ((DataSet)ds).Tables["Labor"]));
                    break;
                case QuickReportType.Cutlog:
                    reportViewer.LocalReport.ReportEmbeddedResource =
                        "Accounting.Reports.ReportViewerCutLog.rdlc";
                    reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DatasetCutLog_CutLog",
                                                      ((DataSet)ds).Tables["CutLog"]));
                    // The cut log report reads a second table, Dates, besides CutLog.
                    reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DatasetCutLog_Dates",
                                                      ((DataSet)ds).Tables["Dates"]));

                    from = new ReportParameter("From", this._from.ToString());
                    to = new ReportParameter("To", this._to.ToString());
                    reportViewer.LocalReport.SetParameters(new ReportParameter[] { from, to });
                    break;                      
            }
            // Local processing renders the embedded rdlc from the data sources added above.
            reportViewer.ProcessingMode = ProcessingMode.Local;
            reportViewer.RefreshReport();
        }

        /// <summary>
        /// Hands all five summary tables to every subreport request, whichever subreport asked. It
        /// relies on ds being the filled DatasetQuickSummary from PrepareReport.
        /// </summary>
        void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            e.DataSources.Add(new ReportDataSource("DatasetQuickSummary_ProfitAndLost", ((DataSet)ds).Tables["ProfitAndLost"]));
            e.DataSources.Add(new ReportDataSource("DatasetQuickSummary_SummaryLabor", ((DataSet)ds).Tables["SummaryLabor"]));
            e.DataSources.Add(new ReportDataSource("DatasetQuickSummary_SummaryMaterial", ((DataSet)ds).Tables["SummaryMaterial"]));
            e.DataSources.Add(new ReportDataSource("DatasetQuickSummary_SummaryMaterialUnidentified", ((DataSet)ds).Tables["SummaryMaterialUnidentified"]));
            e.DataSources.Add(new ReportDataSource("DatasetQuickSummary_SummaryMaterialUnassigned", ((DataSet)ds).Tables["SummaryMaterialUnassigned"]));
        }

        /// <summary>
        /// Looks for each row's thumbnail in a "Thumbnails" folder beside the current user's
        /// CutlogPath. Each file found is re-encoded and its bytes are stored in the row's Image
        /// column. Rows with an empty ThumbnailFile, a missing file or a conversion error keep no
        /// image, because the inner catch discards the error.
        /// </summary>
        public void LoadImage(DatasetCutLog ds)
        {
            int count = ds.CutLog.Count;
            if (count <= 0) return;

             // One temp file is shared by all rows and overwritten for each image, so rows must be
             // processed one at a time.
             string temppath = Path.Combine(Path.GetTempPath(), "temp.jpg");
        
             var options = new Options(Program.CurrentUser.Username);
             options.LoadOptionsPath(); 
        
             for (int i = 0; i < count; i++)
             {
                 try
                 {
        
                     // GetDirectoryName treats CutlogPath as a file path: "cuts/log.dat" yields
                     // "cuts", so a thumbnail is looked up as "cuts/Thumbnails/name".
                     string dir = Path.GetDirectoryName(options.CutlogPath);
                     if (ds.CutLog[i].ThumbnailFile.Length > 0)
                         try
                         {
                             string pictureFile = Path.Combine(dir, "Thumbnails", ds.CutLog[i].ThumbnailFile);
        
                             if (File.Exists(pictureFile))
                                 ds.CutLog[i].Image = ConvertJpgToBmp(pictureFile, temppath);
        
        
                         }
                         catch
                         {
                         }
                 }
                 catch (Exception ex)
                 {
                     throw ex;
                 }
             }
        
             // Removes the shared temp file once every row has been handled.
             if (File.Exists(temppath)) File.Delete(temppath);
        }

        /// <summary>
        /// Same lookup and conversion as the CutLog overload, applied to the Inventory rows.
        /// </summary>
        public void LoadImage(DatasetQuickInventory ds)
        {
            int count = ds.Inventory.Count;
            if (count <= 0) return;

            string temppath = Path.Combine(Path.GetTempPath(), "temp.jpg");
        
            var options = new Options(Program.CurrentUser.Username);
            options.LoadOptionsPath(); 
        
            for (int i = 0; i < count; i++)
            {
                try
                {
                    string dir = Path.GetDirectoryName(options.CutlogPath);
                    if (ds.Inventory[i].ThumbnailFile.Length > 0)
                        try
                        {
                            string pictureFile = Path.Combine(dir, "Thumbnails", ds.Inventory[i].ThumbnailFile);
        
                            if (File.Exists(pictureFile))
                            {
                                ds.Inventory[i].Image = ConvertJpgToBmp(pictureFile, temppath);
                            }
                        }
                        catch
                        {
                        }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Loads the image, re-saves it as JPEG to temppath through SaveJPG with -1 as the quality
        /// value, then reads that file back whole. The returned bytes are therefore JPEG-encoded
        /// whatever the source format was.
        /// </summary>
        private Byte[] ConvertJpgToBmp(string filename, string temppath)
        {
            Byte[] binaryData = null;

            // The using block releases the source image before the temp file is opened for
            // reading.
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(filename))
            {
                SaveJPG(image, temppath, -1);
            }

            using (FileStream fs2 = new FileStream(temppath, FileMode.Open))
            {
                using (BinaryReader br = new BinaryReader(fs2))
                {
                    // Reads the whole temp file in one call, with its length cast to Int32.
                    binaryData = br.ReadBytes((Int32)fs2.Length);
                }
            }
            return binaryData;
        }

        /// <summary>
        /// Saves the image as JPEG with a single Quality encoder parameter set to the given value,
        /// using the codec found by GetEncoderInfo.
        /// </summary>
        public static void SaveJPG(System.Drawing.Image image, string fileName, long compression)
        {

            EncoderParameters ep = new EncoderParameters(1);
            ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)compression);
            
            // Save the bitmap as a JPEG file with quality level compression
            ImageCodecInfo ici = GetEncoderInfo("image/jpeg");
            image.Save(fileName, ici, ep);
        }
        /// <summary>
        /// Linear search over the installed image encoders by exact MIME type; returns null when
        /// none matches.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            for (int j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }
     
    }
}
