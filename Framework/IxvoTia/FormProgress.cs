/*
 * Builds a fixed-size tool window in code that stays on top, with one label and one progress bar.
 * The bar starts in marquee (indeterminate) mode. The Label and Progress setters hand their
 * updates to AsyncFormHelper instead of touching the controls directly. The first Progress value
 * switches the bar to continuous mode, so the bar keeps moving until a percentage arrives.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalneVan.Helpers;

namespace IxvoTia
{
    /// <summary>A small window showing what runs: a text and a bar, moving until a percentage is set. Any thread may set them.</summary>
    public class FormProgress : Form
    {
        private readonly Label label1 = new Label();
        private readonly ProgressBar progressBar1 = new ProgressBar();

        public FormProgress() : this("Please wait...")
        {
        }

        public FormProgress(string label)
        {
            this.label1.SetBounds(12, 12, 296, 20);
            this.label1.Text = label;
            this.progressBar1.SetBounds(12, 38, 296, 18);
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.ClientSize = new Size(320, 70);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // With no control box the window shows no close button, so the code that opened it
            // must close it.
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            // The window title repeats the label text.
            this.Text = label;
        }

        public string Label
        {
            set { AsyncFormHelper.SetLabel(this.label1, value, SystemColors.ControlText); }
        }

        /// <summary>Percent done, 0..100.</summary>
        public int Progress
        {
            set
            {
                // Style and Value change together in one call on the helper.
                AsyncFormHelper.Run(this, () =>
                {
                    this.progressBar1.Style = ProgressBarStyle.Continuous;
                    // Clamps to the bar's default 0..100 range so that setting Value cannot throw.
                    // For example, 150 becomes 100 and -5 becomes 0.
                    this.progressBar1.Value = Math.Max(0, Math.Min(100, value));
                });
            }
        }
    }
}
