/*
 * Builds a small dialog in code: a checked, detail-view ListView fills the area above a bottom bar
 * of OK and Cancel buttons. The buttons close the dialog through their DialogResult, and Enter and
 * Esc map to them through AcceptButton and CancelButton.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IxvoTia
{
    /// <summary>A dialog listing items with check boxes; the caller sets the columns and items of List and reads the ticks after OK.</summary>
    public class FormItemList2 : Form
    {
        public ListView List { get; private set; }

        public FormItemList2()
        {
            this.List = new ListView { CheckBoxes = true, View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };
            var buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // Right-to-left flow puts Cancel, added first, at the right edge with OK to its left.
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            panel.Controls.Add(buttonCancel);
            panel.Controls.Add(buttonOK);
            this.ClientSize = new Size(300, 300);
            this.Controls.Add(this.List);
            // Docking works from the last control added, so the panel claims the bottom strip
            // before the list fills the rest; the reverse order would let the list cover the
            // buttons.
            this.Controls.Add(panel);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select";
        }
    }
}
