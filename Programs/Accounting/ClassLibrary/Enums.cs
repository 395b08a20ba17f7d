/*
 * Code sets for report kinds, purchase order, invoice, project and job states, and labor pricing
 * modes.
 */
namespace Accounting.ClassLibrary
{
    public enum InventoryReportType
    {
        InStock,
        ByMaterial,
        ByCar,
        ByVIN,
        ByLOT,
        InStockWithBarCodes,
        ByCarSearch
    }

    public enum InvoiceReportType
    {
        Invoice,
        SummaryInvoice
    }

    public enum QuickReportType
    {
        Inventory,
        Labor,
        Summary,
        LaborPrice,
        Cutlog
    }
    public enum POStatus
    {
        Ordered, 
        Received,
        Closed,
        EditClosedPO
    }

    /// <summary>
    /// Only 0 and 2 are named here, so a stored value of 1 casts to an unnamed InvoiceStatus.
    /// </summary>
    public enum InvoiceStatus
    {
        Open = 0,
        Close = 2
    }

    public enum LaborType
    {
        ByCar = 0,
        FlagTime = 1
    }

    /// <summary>
    /// The values are explicit, so reordering members keeps each stored number tied to the same
    /// name.
    /// </summary>
    public enum ProjectStatus
    {
        New = 0,
        Invoice = 1,
        Closed = 2,
        Quick = 3
    }

    public enum JobStatus
    {
        New,
        Close
    }
}
