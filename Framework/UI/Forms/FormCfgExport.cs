/*
 * Provides the export and import configuration dialogs, which share one layout: a
 * CfgExportImpotCtl panel, a result label and a row of buttons. The run button calls the virtual
 * Run and shows the message it returns. If Run throws, the exception goes to ExcHandler and its
 * message is shown in the label instead. Export saves the panel's choice and writes a package;
 * import fills the panel from the browsed package file, then imports.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANDAVEL.Client.Framework.Services;
using LANDAVEL.Client.Framework.UI.Controls;

namespace LANDAVEL.Client.Framework.UI.Forms
{
    /// <summary>The report tool's "Export configuration" dialog: the choices of CfgExportImpotCtl (004), written as a package.</summary>
    public class FormCfgExport : Form
    {
        protected readonly CfgExportImpotCtl panel;
        protected readonly ConfigurationPackageService packages = new ConfigurationPackageService();
        private readonly Label labelResult = new Label { Name = "labelResult", Dock = DockStyle.Bottom, Height = 48, Padding = new Padding(4, 4, 4, 0) };

        public FormCfgExport() : this(false, "Export configuration")
        {
        }

        protected FormCfgExport(bool isImport, string title)
        {
            // isImport switches the panel between its export and import modes.
            this.panel = new CfgExportImpotCtl(isImport) { Dock = DockStyle.Fill };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            // A button with DialogResult Cancel closes the form when it is shown modally.
            buttons.Controls.Add(new Button { Text = "Close", DialogResult = DialogResult.Cancel });
            var run = new Button { Text = isImport ? "Import" : "Export", Name = "buttonRun" };
            run.Click += (s, e) =>
            {
                try
                {
                    labelResult.Text = Run();
                }
                catch (Exception ex)
                {
                    TalneVan.ExcHandler.ProcessException(ex, "Reports");
                    labelResult.Text = ex.Message;
                }
            };
            buttons.Controls.Add(run);
            // Docking follows reverse order of adding, so the buttons take the bottom edge first,
            // the label sits above them and the Fill panel gets the rest.
            this.Controls.Add(this.panel);
            this.Controls.Add(labelResult);
            this.Controls.Add(buttons);
            this.Text = title;
            this.ClientSize = new Size(480, 360);
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>Does the export; what to tell the user.</summary>
        protected virtual string Run()
        {
            // The choice is remembered before exporting, so it is kept even when the export
            // throws.
            panel.RememberChoice();
            return "Saved to " + packages.Export(panel.GetParamters());
        }
    }

    /// <summary>The report tool's "Import configuration" dialog: a package file, then the choices it offers in CfgExportImpotCtl (004).</summary>
    public class FormCfgImport : FormCfgExport
    {
        public FormCfgImport() : base(true, "Import configuration")
        {
            // parameters[0] is the chosen package path; its contents are read and loaded into the
            // panel's choices.
            panel.OnBrowseCommited = parameters => panel.SetParameters(packages.Read((string)parameters[0]));
        }

        protected override string Run()
        {
            packages.Import(panel.GetParamters());
            // The path is read from a fresh GetParamters call after the import.
            return "Imported from " + panel.GetParamters().ImportFilePath;
        }
    }
}
