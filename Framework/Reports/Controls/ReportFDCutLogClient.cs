/*
 * Builds the simplest cut-log report filter: period, the base cut options and e-mail. CollectData
 * packs them into a positional array for the report builder.
 */
using System.Globalization;
using LANDAVEL.Client.Framework;
using LANDAVEL.Client.Framework.Interfaces;

namespace LANDAVEL.Client.Reports.Controls
{
    /// <summary>Filter of the report "Cut log" (ClientFDCutLog): period, cut options, e-mail.</summary>
    public class ReportFDCutLogClient : ReportPeriodFilter
    {
        public ReportFDCutLogClient(ClientV2LocalController controller, IPriceTableService priceTableService)
        {
            AddPeriod();
            // Creates the makes, length, normalize, trim, price table and roll-width inputs that
            // CollectData reads.
            AddCutOptions();
            AddEMail();
        }

        /// <summary>The input of ReportingOLEController.InnerBuildClientFDCutLogReport.</summary>
        public override object[] CollectData()
        {
            // Items can return null. Elements 5 and 6 are always null and an empty string. The
            // first fourteen elements follow the same layout as the extended filters.
            return new object[] { FileNamePrefix, "", Start, Finish, ReportsFolder, null, "", PriceTableId, CultureInfo.CurrentCulture,
                Items(textBoxMakes), numericUpDownLength.Value, checkBoxNormalize.Checked, RollWidthsByTypes, numericUpDownTrim.Value, EMail };
        }
    }
}
