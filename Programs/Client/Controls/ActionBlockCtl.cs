/*
 * Renders one action block as a row: a severity icon, a title, a description, then link labels and
 * one button or check box per action in a flow panel. Each action control carries its action in
 * Tag. When OnActionFired is set, a click or a check-box change calls it with this control, that
 * action and the check-box state. RefreshState sizes everything from ClientSize, so call it once
 * the control has its final width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANDAVEL.Client.EntityModel;
using Landavel.Client.Console.Model;

namespace Landavel.Client.Console.Controls
{
    /// <summary>
    /// One start-up action block in FormPreLounch: its kind, title, description, links, and a button (or check box) per
    /// action. A click on an action calls OnActionFired with { this control, the action, check box state }.
    /// </summary>
    public partial class ActionBlockCtl : UserControl
    {
        public ActionBlockCtl(ActionBlock block)
        {
            InitializeComponent();
            this.Block = block;
            // Critical gets the error icon, Warning the warning icon, and every other type the
            // information icon.
            this.pictureBoxType.Image = (block.BlockType == ActionBlockType.Critical ? SystemIcons.Error
                : block.BlockType == ActionBlockType.Warning ? SystemIcons.Warning : SystemIcons.Information).ToBitmap();
            this.labelTitle.Text = block.Title;
            this.labelDescription.Text = block.Description;
            foreach (var link in block.Links)
            {
                var linkLabel = new LinkLabel { Text = link.Key, Tag = link.Value, AutoSize = true, Margin = new Padding(3, 8, 3, 3) };
                linkLabel.LinkClicked += (sender, e) => FormPreLounch.OpenLink((string)((LinkLabel)sender).Tag);
                this.flowLayoutPanelActions.Controls.Add(linkLabel);
            }
            foreach (var action in block.Actions)
            {
                // Only a ControlType of exactly "checkbox" gives a CheckBox; any other value, null
                // included, gives a Button.
                ButtonBase control = action.ControlType == "checkbox" ? (ButtonBase)new CheckBox { AutoSize = true, Margin = new Padding(3, 6, 3, 3) } : new Button { AutoSize = true };
                control.Text = action.Title;
                control.Tag = action;
                // Check boxes fire on CheckedChanged, so both ticking and unticking raise the
                // event.
                if (control is CheckBox)
                {
                    ((CheckBox)control).CheckedChanged += this.actionControl_Click;
                }
                else
                {
                    control.Click += this.actionControl_Click;
                }
                this.toolTip1.SetToolTip(control, action.Tooltip);
                this.flowLayoutPanelActions.Controls.Add(control);
            }
        }

        public ActionBlock Block { get; private set; }

        public LANDAVELDelegates.ActionFired OnActionFired { get; set; }

        /// <summary>Fits the description to the width; a completed or skipped block is shown as done.</summary>
        public void RefreshState()
        {
            bool done = this.Block.Completed || this.Block.Skipped;
            this.BackColor = done ? SystemColors.Control : Color.White;
            this.labelTitle.ForeColor = done ? SystemColors.GrayText : SystemColors.ControlText;
            foreach (Control control in this.flowLayoutPanelActions.Controls)
            {
                // Disables every control in the panel, the links included.
                control.Enabled = !done;
            }
            // For example, a ClientSize width of 460 and a description Left of 52 leave 400 px for
            // the title, the description and the action panel.
            int width = this.ClientSize.Width - this.labelDescription.Left - 8;
            this.labelTitle.Width = width;
            // The height comes from measuring the text wrapped at that width, so a longer
            // description makes the label taller.
            this.labelDescription.Size = new Size(width, TextRenderer.MeasureText(this.labelDescription.Text, this.labelDescription.Font, new Size(width, 0), TextFormatFlags.WordBreak).Height);
            this.flowLayoutPanelActions.SetBounds(this.labelDescription.Left, this.labelDescription.Bottom + 4, width, 31);
            // The row ends 8 px below whichever is lower, the action panel or the icon.
            this.Height = Math.Max(this.flowLayoutPanelActions.Bottom, this.pictureBoxType.Bottom) + 8;
        }

        private void actionControl_Click(object sender, EventArgs e)
        {
            if (this.OnActionFired != null)
            {
                var checkBox = sender as CheckBox;
                // A Button always sends false as the third element; a CheckBox sends its new
                // Checked state.
                this.OnActionFired(new object[] { this, ((Control)sender).Tag, checkBox != null && checkBox.Checked });
            }
        }
    }
}
