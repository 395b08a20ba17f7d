/*
 * Report permissions as bit flags. Each member is a distinct power of two, so a set of reports is
 * their bitwise OR: FDCutLog | Sales = 1 + 128 = 129. Test one report with (value & Sales) != 0.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Report permissions of the client (bit flags of GlobalConfigInfo.EffectiveReportPermissions).
    /// </summary>
    [Flags]
    public enum ReportPermissions
    {
        None = 0,
        FDCutLog = 1,
        JobSummaryAuto = 2,
        CanViewLinkedCutsSummary = 4,
        CanViewStockInventory = 8,
        FilmConsumptionReport = 16,
        FilmConsumptionSummaryReport = 32,
        Customers = 64,
        Sales = 128,
        EmployeeReport = 256,
        ClientCutsSummaryReport = 512,
        LANDAVELReportLaborCostVSRevenue = 1024,
        FDReportsAccess = 2048,
        JobSummary = 4096,
        JobDetailed = 8192,
        LaborSummary = 16384
    }
}
