using LANDAVEL.Client.Framework;

namespace LANDAVEL.Client.Reports.Controls
{
    /// <summary>Filter of the reports "Film consumption" detailed and summary: period, e-mail.</summary>
    public class ReportFilmConsumptionFilter : ReportPeriodFilter
    {
        public ReportFilmConsumptionFilter(ClientV2LocalController controller)
        {
            AddPeriod();
            AddEMail();
        }

        /// <summary>The input of InnerBuildFilmConsumptionReport / InnerBuildFilmConsumptionSummaryReport.</summary>
        public override object[] CollectData()
        {
            return new object[] { FileNamePrefix, "", ReportsFolder, null, Start, Finish, EMail };
        }
    }
}
