namespace LANDAVEL.Client.Reports.Model.Enum
{
    using System.ComponentModel;

    /// <summary>
    /// List of the reports which can be available in LANDAVEL software
    /// </summary>
    public enum Reports
    {
        /// <summary>
        /// None is the default value, 0. The numbers have gaps: 2, 4, 14 and 19 have no member.
        /// Description text is not unique. "Cut Log" and "Cuts Summary" each label several members,
        /// and some members have no Description, so a description cannot be mapped back to a single
        /// member.
        /// </summary>
        None = 0,

        /// <summary>
        /// Employee vs Cuts
        /// </summary>
        [Description("Employee vs Cuts")]
        EployeeVSCuts = 1,

        /// <summary>
        /// Cuts Summary
        /// </summary>
        [Description("Cuts Summary")]
        CutsSummary = 3,

        /// <summary>
        /// Cuts Summary Linked
        /// </summary>
        [Description("Cuts Summary Linked")]
        CutsSummaryLinked = 5,

        /// <summary>
        /// Inventory in stock
        /// </summary>
        [Description("Inventory in Stock")]
        InventoryStock = 6,

        /// <summary>
        /// Film Consumption by intervals
        /// </summary>
        [Description("Film Consumption")]
        FilmConsumption = 7,

        /// <summary>
        /// Job Detailed report
        /// </summary>
        [Description("Job Detailed")]
        JobDetailed = 8,

        /// <summary>
        /// Job Summary report
        /// </summary>
        [Description("Job Summary")]
        JobSummary = 9,

        /// <summary>
        /// Kit details
        /// </summary>
        [Description("Kit Details")]
        KitDetails = 10,

        /// <summary>
        /// Cut log
        /// </summary>
        [Description("Cut Log")]
        FDCutLog = 11,

        /// <summary>
        /// Film consumption by intervals with details
        /// </summary>
        [Description("Film Consumption Summary")]
        FilmConsumptionSummary = 12,

        /// <summary>
        /// Job
        /// </summary>
        Job = 13,

        /// <summary>
        /// Cut log
        /// </summary>
        [Description("Cut Log")]
        ClientFDCutLog = 15,

        /// <summary>
        /// Cut log ext
        /// </summary>
        [Description("Cut Log Extended")]
        ClientFDCutLogExt = 16,

        /// <summary>
        /// Price tag
        /// </summary>
        [Description("Price Tag")]
        ClientPriceTag = 17,

        /// <summary>
        /// Cuts summary
        /// </summary>
        [Description("Cuts Summary")]
        ClientCutsSummary = 18,

        /// <summary>
        /// Cut log ext with material
        /// </summary>
        [Description("Cuts Summary")]
        FDCutLogExtWithMaterial = 20,

        /// <summary>
        /// Accounting Invoice
        /// </summary>
        AccountingInvoice = 21,

        /// <summary>
        /// Accounting Invoice Customer
        /// </summary>
        AccountingInvoiceCustomer,

        /// <summary>
        /// Job to customer
        /// </summary>
        JobToCustomer,

        /// <summary>
        /// All group pattern Special message to updated for users, for web report
        /// </summary>
        DownloadGroupPatterns,

        /// <summary>
        /// Job Summary report
        /// </summary>
        JobSummaryAuto,

        /// <summary>
        /// The labor summary
        /// </summary>
        LaborSummary,
        /// <summary>
        /// From AccountingInvoice = 21 the values count up implicitly: JobToCustomer is 23,
        /// LaborSummary 26, LaborVsRevenue 27 and CutLogLabor 28. Inserting a member above shifts
        /// every implicit value after it.
        /// </summary>
        LaborVsRevenue,
        /// <summary>
        /// On the next line, Invoice is 29 and ViewReport is 30. The rest are aliases: ExtInvoice
        /// is 23, JobFormMelsabex is 13 and InvoiceMelsabex is 29. A new implicit member added
        /// after them would count on from 29 and collide with ViewReport. ToString on a shared
        /// value may return either name.
        /// </summary>
        CutLogLabor,
        /// <summary>
        /// Accounting's names: invoice of a job or project (the job report's builder), the extended one to the customer, the job form; ViewReport = shown in Accounting's viewer
        /// </summary>
        Invoice, ViewReport, ExtInvoice = JobToCustomer, JobFormMelsabex = Job, InvoiceMelsabex = Invoice,

        //Server side

        /// <summary>
        /// The billing report
        /// </summary>
        ServerBillingReport = 100,

        /// <summary>
        /// The distributor customers report
        /// </summary>
        ServerDistributorCustomersReport,

        /// <summary>
        /// Server revenue forecast vs actual
        /// </summary>
        ServerProfitForecast
    }
}
