using System.Drawing;
using System.Windows.Forms;
using TalneVan;

namespace LANDAVEL.Client.Framework.UI.Forms
{
    /// <summary>The report tool's "Pricing" dialog (its price-table rules are edited with FormPricingEditRule, 004).</summary>
    public class FormPricing : Form
    {
        private readonly WebAPIWrapper webApi;

        public FormPricing(WebAPIWrapper webApi)
        {
            this.webApi = webApi;
            this.Text = "Pricing";
            this.ClientSize = new Size(640, 400);
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
