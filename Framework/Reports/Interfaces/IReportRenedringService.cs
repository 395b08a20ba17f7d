using LANDAVEL.Client.Reports.Model;

namespace LANDAVEL.Client.Reports.Interfaces
{
    /// <summary>
    /// Declared without an access modifier, so visible only inside this assembly.
    /// </summary>
    interface IReportRenedringService
    {
        /// <summary>
        /// Renders the report.
        /// </summary>
        /// <param name="reportModel">The report model.</param>
        /// <returns></returns>
        byte[] RenderReport(ReportModel reportModel);
    }
}
