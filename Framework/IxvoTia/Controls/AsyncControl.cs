/*
 * Base user control giving derived controls helpers that update WinForms controls from any thread.
 * Each helper checks InvokeRequired and, if called off the owning thread, re-invokes itself
 * through Invoke with a delegate of matching shape. The nested call then finds itself on the UI
 * thread and applies the change directly. Invoke is synchronous, so the calling worker blocks
 * until the UI thread has run the update. Some helpers test InvokeRequired on the target control
 * and others on this control. Some marshal through the target and others through this. The two
 * agree only when both controls were created on the same thread.
 */
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IxvoTia.Controls
{
    public partial class AsyncControl : UserControl
    {
        private IContainer components;

        public AsyncControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Flashes ctl twice in the given color. Each pass saves BackColor, swaps in color, then
        /// restores it, with 50 ms pauses, so one call blocks for about 200 ms. Refresh is needed
        /// because Sleep stops the thread from handling paint messages. There is no InvokeRequired
        /// check, so this must be called on the thread that owns ctl.
        /// </summary>
        public void HighlightRequiredControl(Control ctl, Color color)
        {
            for (int i = 0; i < 2; i++)
            {
                Color col = ctl.BackColor;
                ctl.BackColor = color;
                ctl.Refresh();
                Thread.Sleep(50);
                ctl.BackColor = col;
                ctl.Refresh();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Each helper's delegate mirrors its method's parameters and return type, because Invoke
        /// binds the object[] elements to those parameters by position. A mismatch fails only at
        /// run time.
        /// </summary>
        delegate DialogResult MessageBoxCallback(Control parent, string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon);
        public DialogResult ShowMessage(Control parent, string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (parent.InvokeRequired)
            {
                // Invoke returns the method's result boxed as object, which is cast back to
                // DialogResult. Passing parent as owner makes the box modal to that window.
                return (DialogResult)parent.Invoke(new MessageBoxCallback(ShowMessage), new object[] { parent, msg, title, buttons, icon });
            }
            else
            {
                return MessageBox.Show(parent, msg, title, buttons, icon);
            }
        }

        delegate void DataGridAddRowCallback(DataGridView grid, object[] values);
        public void DataGridAddRow(DataGridView grid, object[] values)
        {
            if (grid.InvokeRequired)
            {
                // Marshals through the grid itself, whereas the other grid helpers invoke through
                // this control.
                grid.Invoke(new DataGridAddRowCallback(DataGridAddRow), new object[] { grid, values });
                return;
            }
            // The values fill the new row's cells in column order.
            grid.Rows.Add(values);
            // Scrolls so the last row is the first one displayed: with five rows the index is 4.
            // The row just added keeps RowCount at one or more.
            grid.FirstDisplayedScrollingRowIndex = grid.RowCount - 1;
        }
        delegate void DataGridAddRow2Callback(DataGridView grid, DataGridViewRow row);
        public void DataGridAddRow2(DataGridView grid, DataGridViewRow row)
        {
            if (grid.InvokeRequired)
            {
                this.Invoke(new DataGridAddRow2Callback(DataGridAddRow2), new object[] { grid, row });
                return;
            }
            grid.Rows.Add(row);
        }

        delegate void DataGridMoveToLastRowCallback(DataGridView grid);
        public void DataGridMoveToLastRow(DataGridView grid)
        {
            if (grid.InvokeRequired)
            {
                this.Invoke(new DataGridMoveToLastRowCallback(DataGridMoveToLastRow), new object[] { grid });
                return;
            }
            // Scrolls only. DataGridAddRow2 adds a row without scrolling, and this can be called
            // afterwards.
            grid.FirstDisplayedScrollingRowIndex = grid.RowCount - 1;

        }
        delegate void DataGridClearCallback(DataGridView grid);
        public void DataGridClear(DataGridView grid)
        {
            if (grid.InvokeRequired)
            {
                this.Invoke(new DataGridClearCallback(DataGridClear), new object[] { grid });
                return;
            }
            grid.Rows.Clear();
        }
        public void DataGridClearSelection(DataGridView grid)
        {
            if (grid.InvokeRequired)
            {
                // Reuses DataGridClearCallback because its single DataGridView parameter fits this
                // method. A delegate only has to match the signature, not the name.
                this.Invoke(new DataGridClearCallback(DataGridClearSelection), new object[] { grid });
                return;
            }
            grid.ClearSelection();
        }
        delegate void SetTextBoxDelegate(TextBox control, string text);

        public void SetTextBox(TextBox control, string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetTextBoxDelegate(SetTextBox), new object[] { control, text });
            }
            else
            {
                // Null becomes an empty string here. The MaskedTextBox overload below passes text
                // through unchanged.
                control.Text = string.IsNullOrEmpty(text) ? string.Empty : text;
            }
        }
        delegate void SetMaskedTextBoxDelegate(MaskedTextBox control, string text);

        public void SetTextBox(MaskedTextBox control, string text)
        {
            if (this.InvokeRequired)
            {
                // Converting SetTextBox to SetMaskedTextBoxDelegate picks the MaskedTextBox
                // overload, because method-group conversion selects the overload whose parameters
                // match the delegate. So this re-enters itself, not the TextBox version.
                this.Invoke(new SetMaskedTextBoxDelegate(SetTextBox), new object[] { control, text });
            }
            else
            {
                control.Text = text;
            }
        }

        delegate void SetLabelDelegate(Label label, string text, Color color);
        public void SetLabel(Label label, string text, Color color)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetLabelDelegate(SetLabel), new object[] { label, text, color });

            }
            else
            {
                label.Text = text;
                label.ForeColor = color;
            }
        }

        delegate void SetButtonDelegate(Button btn, string text);
        public void SetButton(Button btn, string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetButtonDelegate(SetButton), new object[] { btn, text });

            }
            else
            {
                btn.Text = text;
            }
        }

        delegate void SetVisibilityDelegate(Control ctl, bool visible);
        public void SetVisibility(Control ctl, bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetVisibilityDelegate(SetVisibility), new object[] { ctl, visible });

            }
            else
            {
                ctl.Visible = visible;
            }
        }

        delegate void AddControlDelegate(Control parent, Control child);
        /// <summary>
        /// Behaves the same as AddCtrl further down: child is added to parent on this control's
        /// thread.
        /// </summary>
        public void AddControl(Control parent, Control child)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AddControlDelegate(AddControl), new object[] { parent, child });
            }
            else
            {
                parent.Controls.Add(child);
            }
        }
        delegate void ClearControlsDelegate(Control parent);
        public void ClearControls(Control parent)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ClearControlsDelegate(ClearControls), new object[] { parent });
            }
            else
            {
                // Controls.Clear detaches the children without disposing them, so the caller stays
                // responsible for disposing them.
                parent.Controls.Clear();
            }
        }
        delegate void SetComboboxSelectedIndexDelegate(ComboBox combo, int index);

        delegate void SetComboTextCallback(ComboBox combo, string text);
        public void SetComboboxSelectedIndex(ComboBox combo, int index)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (combo.InvokeRequired)
            {
                SetComboboxSelectedIndexDelegate d = new SetComboboxSelectedIndexDelegate(SetComboboxSelectedIndex);

                this.Invoke(d, new object[] { combo, index });
            }
            else
            {
                combo.SelectedIndex = index;
            }
        }
        public void SetComboboxText(ComboBox combo, string text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (combo.InvokeRequired)
            {
                SetComboTextCallback d = new SetComboTextCallback(SetComboboxText);

                this.Invoke(d, new object[] { combo, text });
            }
            else
            {
                combo.Text = text;
            }
        }
        delegate string GetComboboxTextDelegate(ComboBox combo);

        public string GetComboboxText(ComboBox combo)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (combo.InvokeRequired)
            {
                GetComboboxTextDelegate d = new GetComboboxTextDelegate(GetComboboxText);

                // Invoke hands back the combo text boxed as object; ToString turns it back into a
                // string.
                return this.Invoke(d, new object[] { combo }).ToString();
            }
            else
            {
                return combo.Text;
            }
        }
        delegate object GetComboboxItemDelegate(ComboBox combo);

        public object GetComboboxItem(ComboBox combo)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (combo.InvokeRequired)
            {
                GetComboboxItemDelegate d = new GetComboboxItemDelegate(GetComboboxItem);

                // SelectedItem is returned as is, which is null when nothing is selected.
                return this.Invoke(d, new object[] { combo });
            }
            else
            {
                return combo.SelectedItem;
            }
        }
        delegate void ComboboxSetdataSourceDelegate(ComboBox combo, object source);

        public void ComboboxSetdataSource(ComboBox combo, object source)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (combo.InvokeRequired)
            {
                this.Invoke(new ComboboxSetdataSourceDelegate(ComboboxSetdataSource), new object[] { combo, source });

            }
            else
            {
                combo.DataSource = source;
            }
        }
        delegate void SetComboboxDroppedDownCallback(ComboBox combo, bool droppedDown);
        public void SetComboboxDroppedDown(ComboBox combo, bool droppedDown)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (combo.InvokeRequired)
            {
                this.Invoke(new SetComboboxDroppedDownCallback(SetComboboxDroppedDown), new object[] { combo, droppedDown });
            }
            else
            {
                combo.DroppedDown = droppedDown;
            }
        }
        delegate void ComboboxClearCallback(ComboBox combo);
        /// <summary>
        /// Items.Clear is allowed by WinForms only while the combo's DataSource is null, so a combo
        /// bound through ComboboxSetdataSource must be unbound before this is called.
        /// </summary>
        public void ComboboxClear(ComboBox combo)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.InvokeRequired)
            {
                this.Invoke(new ComboboxClearCallback(ComboboxClear), new object[] { combo });
            }
            else
            {
                combo.Text = string.Empty;
                combo.Items.Clear();
            }
        }
        public void ComboboxFocus(ComboBox combo)
        {
            if (this.InvokeRequired)
            {
                // Reuses ComboboxClearCallback because the shape is the same: one ComboBox and no
                // result. The bool that Focus returns is discarded.
                this.Invoke(new ComboboxClearCallback(ComboboxFocus), new object[] { combo });
            }
            else
            {
                combo.Focus();
            }
        }
        delegate void SetCheckBoxCallback(CheckBox ch, bool ischecked);
        public void SetCheckBox(CheckBox ch, bool ischecked)
        {
            if (ch.InvokeRequired)
            {
                // Marshals through the check box itself rather than through this control.
                ch.Invoke(new SetCheckBoxCallback(SetCheckBox), new object[] { ch, ischecked });
            }
            else
            {
                ch.Checked = ischecked;
            }
        }

        delegate void SetAvailabilityCallback(Control Ctl, bool Enable);

        public void SetAvailability(Control Ctl, bool Enable)
        {
            if (Ctl.InvokeRequired)
            {
                SetAvailabilityCallback d = new SetAvailabilityCallback(SetAvailability);

                this.Invoke(d, new object[] { Ctl, Enable });
            }
            else
            {
                // Disabling a container also makes its child controls unusable, even though their
                // own Enabled values stay unchanged.
                Ctl.Enabled = Enable;
            }
        }
        delegate void NodeSelectCallback(TreeView tree, TreeNode node);
        public void NodeSelect(TreeView tree, TreeNode node)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.InvokeRequired)
            {
                this.Invoke(new NodeSelectCallback(NodeSelect), new object[] { tree, node });

            }
            else
            {
                // Assigning SelectedNode raises the tree's BeforeSelect and AfterSelect events,
                // and their handlers run on the UI thread inside this call.
                tree.SelectedNode = node;
            }
        }

        delegate void NodeExpandCallback(TreeNode node);
        public void NodeExpand(TreeNode node)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NodeExpandCallback(NodeExpand), new object[] { node });
            }
            else
            {
                node.Expand();
            }
        }
        delegate void NodeAddChildCallback(TreeNode parent, TreeNode child);
        public void NodeAddChild(TreeNode parent, TreeNode child)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NodeAddChildCallback(NodeAddChild), new object[] { parent, child });
            }
            else
            {
                // A node can belong to only one collection. Adding a child that is already in
                // another tree or parent makes WinForms throw.
                parent.Nodes.Add(child);
            }
        }

        delegate void TreeAddNodeCallback(TreeView tree, TreeNode node);
        public void TreeAddNode(TreeView tree, TreeNode node)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new TreeAddNodeCallback(TreeAddNode), new object[] { tree, node });
            }
            else
            {
                tree.Nodes.Add(node);
            }
        }

        delegate void TreeClearCallback(TreeView tree, TreeNode parent);
        public void TreeClear(TreeView tree, TreeNode parent)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new TreeClearCallback(TreeClear), new object[] { tree, parent });
            }
            else
            {
                // A null parent clears every root node of the tree. Otherwise only that node's
                // children are removed and the node itself stays.
                if (parent == null)
                    tree.Nodes.Clear();
                else
                    parent.Nodes.Clear();
            }
        }

        delegate void AddCtrlCallback(Control parent, Control child);
        public void AddCtrl(Control parent, Control child)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AddCtrlCallback(AddCtrl), new object[] { parent, child });
                return;
            }
            parent.Controls.Add(child);
        }

        /// <summary>
        /// Releases the components container only on an explicit Dispose, not on the finalizer path
        /// where disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container that Dispose releases; nothing is added to it here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
