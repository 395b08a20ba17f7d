using System.Drawing;
using System.Windows.Forms;
using LANDAVEL.Client.Framework.UI.Controls;

namespace LANDAVEL.Client.Framework.UI.Forms
{
    /// <summary>The report tool's "Export configuration" dialog: the choices of CfgExportImpotCtl (004).</summary>
    public class FormCfgExport : Form
    {
        protected readonly CfgExportImpotCtl panel;

        public FormCfgExport() : this(false, "Export configuration")
        {
        }

        protected FormCfgExport(bool isImport, string title)
        {
            this.panel = new CfgExportImpotCtl(isImport) { Dock = DockStyle.Fill };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(new Button { Text = "Close", DialogResult = DialogResult.Cancel });
            this.Controls.Add(this.panel);
            this.Controls.Add(buttons);
            this.Text = title;
            this.ClientSize = new Size(480, 360);
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }

    /// <summary>The report tool's "Import configuration" dialog: the choices of CfgExportImpotCtl (004) for a package file.</summary>
    public class FormCfgImport : FormCfgExport
    {
        public FormCfgImport() : base(true, "Import configuration")
        {
        }
    }
}
