/*
 * Shows the steps that PatchController built for the mode given on the command line, with one list
 * row per step. The steps run on the UI thread, either when Start is clicked or, with Auto, as
 * soon as the window is first shown. The controller reports each step's progress through
 * PatchControllerOnInfo, which finds the step's row by index, writes the result there and colours
 * errors red. After a run in which every step finished, Auto closes the window by a one-shot
 * timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANDAVEL.Client.EntityModel;
using TalneVan;

namespace ValsaVex.Core.UI
{
    /// <summary>
    /// The updater's window: the steps of the mode and their result. Start runs them; with Auto they run when the
    /// window is shown and it closes by itself WAIT_TILL_EXIT milliseconds after all are done (stays open on a failure).
    /// </summary>
    public class FormMain : Form
    {
        /// <summary>
        /// This is a public field, so a caller can change it before the run. A value of zero or
        /// less closes the window at once instead of starting a timer.
        /// </summary>
        public int WAIT_TILL_EXIT = 3000;

        private readonly RunParameters runParameters;
        private readonly PatchController patchController;
        private readonly ListView listViewSteps = new ListView();
        private readonly Button buttonStart = new Button();
        private readonly Button buttonClose = new Button();

        public FormMain(RunParameters runParameters)
        {
            this.runParameters = runParameters;
            // The elevation flag is true unless RunTimeController.IsReallyVista holds while
            // IsElevated does not.
            this.patchController = new PatchController(runParameters.UpdateMode, this.PatchControllerOnInfo,
                !RunTimeController.IsReallyVista() || RunTimeController.IsElevated());

            this.ClientSize = new Size(480, 233);
            this.listViewSteps.SetBounds(12, 12, 456, 176);
            this.listViewSteps.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewSteps.View = View.Details;
            this.listViewSteps.FullRowSelect = true;
            this.listViewSteps.Columns.Add("Step", 200);
            this.listViewSteps.Columns.Add("Result", 250);
            foreach (var step in this.patchController.Steps)
            {
                // Rows are added in the order of Steps, so the step index that the controller
                // reports is also the index of that step's row.
                this.listViewSteps.Items.Add(new ListViewItem(new[] { step.Key, "Waiting" }));
            }
            this.buttonStart.SetBounds(312, 196, 75, 25);
            this.buttonStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonStart.Text = "Start";
            // RunSteps disables Start as soon as a run begins, and nothing here enables it again.
            this.buttonStart.Click += (sender, e) => this.RunSteps();
            this.buttonClose.SetBounds(393, 196, 75, 25);
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += (sender, e) => this.Close();
            this.Controls.AddRange(new Control[] { this.listViewSteps, this.buttonStart, this.buttonClose });
            this.CancelButton = this.buttonClose;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = string.Format("ValsaVex - {0}", runParameters.UpdateMode);
            this.Shown += (sender, e) =>
            {
                if (this.runParameters.Auto)
                {
                    this.RunSteps();
                }
            };
        }

        private void RunSteps()
        {
            this.buttonStart.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            // Run blocks the UI thread until the last step or the first failure. Each report
            // refreshes the list, so rows change while the steps run.
            bool done = this.patchController.Run();
            this.Cursor = Cursors.Default;
            if (done && this.runParameters.Auto)
            {
                if (this.WAIT_TILL_EXIT <= 0)
                {
                    this.Close();
                    return;
                }
                // A WinForms Timer ticks on the UI thread. The handler disposes the timer before
                // closing, so the close happens once.
                var timer = new Timer { Interval = this.WAIT_TILL_EXIT };
                timer.Tick += (sender, e) => { timer.Dispose(); this.Close(); };
                timer.Start();
            }
        }

        private void PatchControllerOnInfo(object[] parameters)
        {
            // The array follows the controller's layout: [0] is the row index, [2] the state as an
            // int, and [3] the result text.
            ListViewItem item = this.listViewSteps.Items[(int)parameters[0]];
            item.SubItems[1].Text = (string)parameters[3];
            item.ForeColor = (int)parameters[2] == (int)OperationStates.Error ? Color.Red : SystemColors.WindowText;
            this.listViewSteps.Refresh();
        }
    }
}
