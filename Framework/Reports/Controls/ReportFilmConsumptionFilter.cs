using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework;
using LANDAVEL.Client.Framework.Interfaces;
using LANDAVEL.Client.Framework.Services;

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
