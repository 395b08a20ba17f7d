/*
 * Lets worker threads change WinForms controls and show message boxes and dialogs. Each public
 * method wraps its change in a delegate and hands it to Run. Run picks the control to marshal
 * through, then invokes the delegate on that control's thread or, when no switch is needed, runs
 * it at once. Run waits for the delegate to finish, so a caller resumes only after the control has
 * changed, and an exception thrown by the change reaches the caller. No state is kept between
 * calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalneVan.Helpers
{
    /// <summary>
    /// UI calls that any thread may make: each runs on the thread that owns the control (cf. IxvoTia.Controls.AsyncControl).
    /// </summary>
    public static class AsyncFormHelper
    {
        /// <summary>
        /// Control.Invoke is synchronous: the calling thread blocks until the UI thread has run the
        /// work, so a UI thread that is itself waiting on this caller would never get to run it.
        /// </summary>
        internal static void Run(Control owner, Action work)
        {
            Control marshal = MarshalingControl(owner);
            if (marshal.InvokeRequired)
            {
                marshal.Invoke(work);
            }
            else
            {
                work();
            }
        }

        private static T Run<T>(Control owner, Func<T> work)
        {
            Control marshal = MarshalingControl(owner);
            // Invoke returns the delegate's result as object, so the cast unboxes it; for
            // ShowMessage this yields the DialogResult the user picked.
            return marshal.InvokeRequired ? (T)marshal.Invoke(work) : work();
        }

        /// <summary>
        /// The control itself, or while it has no window yet (e.g. hidden so far) its nearest parent that has one, as
        /// .NET does: Mono would otherwise create the control's window on the calling thread, which pumps no messages.
        /// </summary>
        private static Control MarshalingControl(Control owner)
        {
            Control marshal = owner;
            // Walks up until a control with a window is found; a top-level control without one is
            // returned as is, InvokeRequired is then false and the work runs on the calling
            // thread.
            while (!marshal.IsHandleCreated && marshal.Parent != null)
            {
                marshal = marshal.Parent;
            }
            return marshal;
        }

        public static DialogResult ShowMessage(this Control parent, string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The box is created on the UI thread with parent as its owner, so it stays modal to
            // that window.
            return Run(parent, () => MessageBox.Show(parent, msg, title, buttons, icon));
        }

        public static DialogResult ShowDialogForm(this Form owner, Form dialog)
        {
            // ShowDialog blocks until the dialog closes, and because Run waits on it the worker
            // thread gets the result only then.
            return Run(owner, () => dialog.ShowDialog(owner));
        }

        public static void ShowForm(Form form) { Run(form, form.Show); }

        public static void HideForm(Form form) { Run(form, form.Hide); }

        public static void CloseForm(Form form) { Run(form, form.Close); }

        public static void SetTitle(Form form, string title) { Run(form, () => form.Text = title); }

        public static void SetCursor(Control ctl, Cursor cursor) { Run(ctl, () => ctl.Cursor = cursor); }

        public static void SetAvailability(this Control ctl, bool enabled) { Run(ctl, () => ctl.Enabled = enabled); }

        public static void SetVisibility(Control ctl, bool visible) { Run(ctl, () => ctl.Visible = visible); }

        public static void SetLabel(Label label, string text, Color color)
        {
            Run(label, () =>
            {
                label.Text = text;
                label.ForeColor = color;
            });
        }

        public static void SetButton(this Button button, string text, bool enabled)
        {
            Run(button, () =>
            {
                button.Text = text;
                button.Enabled = enabled;
            });
        }

        /// <summary>Appends the text to the box.</summary>
        public static void SetText(TextBox box, string text) { Run(box, () => box.AppendText(text)); }

        public static void SetProgress(ProgressBar bar, int value)
        {
            // The value is clamped into the bar's range because setting an out-of-range Value
            // throws; with Minimum 0 and Maximum 100, 150 becomes 100 and -5 becomes 0.
            Run(bar, () => bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value)));
        }

        public static void SetPictureBox(PictureBox box, Image image, object tag)
        {
            Run(box, () =>
            {
                box.Image = image;
                box.Tag = tag;
            });
        }

        /// <summary>Sets the button's text, colour and states; its image only when one is given.</summary>
        public static void SetToolStripButton(Control owner, ToolStripButton button, string text, Image image, bool isChecked, Color foreColor, bool enabled, bool visible)
        {
            // ToolStripButton is not a Control, so owner (the form or strip hosting the button)
            // decides which thread runs the change.
            Run(owner, () =>
            {
                button.Text = text;
                if (image != null)
                {
                    button.Image = image;
                }
                button.Checked = isChecked;
                button.ForeColor = foreColor;
                button.Enabled = enabled;
                button.Visible = visible;
            });
        }

        public static void SetToolStripButtonState(Control owner, ToolStripButton button, bool isChecked, Color foreColor)
        {
            Run(owner, () =>
            {
                button.Checked = isChecked;
                button.ForeColor = foreColor;
            });
        }

        public static void TreeClear(TreeView tree, TreeNode parent)
        {
            // A null parent clears the tree's top-level nodes.
            Run(tree, () => (parent == null ? tree.Nodes : parent.Nodes).Clear());
        }

        public static void TreeAddNode(TreeView tree, TreeNode node) { Run(tree, () => tree.Nodes.Add(node)); }

        public static void DataGridClear(DataGridView grid) { Run(grid, grid.Rows.Clear); }

        public static void DataGridAddRow(DataGridView grid, object[] values)
        {
            Run(grid, () =>
            {
                grid.Rows.Add(values);
                // Scrolls so that the row just added, at index RowCount - 1, is the first one
                // shown.
                grid.FirstDisplayedScrollingRowIndex = grid.RowCount - 1;
            });
        }
    }
}
