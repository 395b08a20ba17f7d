/*
 * A TreeView with two jobs: it lets other threads change nodes, and it draws each node's text
 * itself. Each public node method first checks InvokeRequired. If the call came from another
 * thread, it sends the same call to the UI thread through Invoke and returns only after that
 * finishes. The second pass takes the else branch and does the real change. The constructor turns
 * on owner-drawn text and hooks treeView1_DrawNode. That handler paints a node's background and
 * text, taking the node's own font and colours first and the tree's as the fallback. A selected
 * node always gets the highlight colours.
 */
using global::System;
using global::System.Drawing;
using global::System.Windows.Forms;

namespace IxvoTia.Controls
{
    public class LANDAVELTreeView : TreeView
    {
        /// <summary>
        /// Each delegate matches the signature of one public wrapper below, so the wrapper can pass
        /// itself to Invoke with the same arguments.
        /// </summary>
        private delegate void NodeAddChildCallback(TreeNode parent, TreeNode child);

        private delegate void NodeExpandCallback(TreeNode node);

        private delegate void NodeSelectCallback(TreeNode node);

        private delegate void TreeAddNodeCallback(TreeNode node);

        private delegate void TreeClearCallback(TreeNode parent);

        public void NodeSelect(TreeNode node)
        {
            if (InvokeRequired)
            {
                Invoke(new NodeSelectCallback(NodeSelect), node);
            }
            else
            {
                base.SelectedNode = node;
            }
        }

        public void NodeExpand(TreeNode node)
        {
            if (InvokeRequired)
            {
                Invoke(new NodeExpandCallback(NodeExpand), node);
            }
            else
            {
                node.Expand();
            }
        }

        public void NodeAddChild(TreeNode parent, TreeNode child)
        {
            if (InvokeRequired)
            {
                Invoke(new NodeAddChildCallback(NodeAddChild), parent, child);
            }
            else
            {
                parent.Nodes.Add(child);
            }
        }

        public void TreeAddNode(TreeNode node)
        {
            if (InvokeRequired)
            {
                Invoke(new TreeAddNodeCallback(TreeAddNode), node);
            }
            else
            {
                base.Nodes.Add(node);
            }
        }

        /// <summary>
        /// A null parent clears the top-level nodes; any other node has only its children removed
        /// and is itself kept.
        /// </summary>
        public void TreeClear(TreeNode parent)
        {
            if (InvokeRequired)
            {
                Invoke(new TreeClearCallback(TreeClear), parent);
            }
            else
            {
                if (parent == null)
                    base.Nodes.Clear();
                else
                    parent.Nodes.Clear();
            }
        }

        public LANDAVELTreeView()
        {
            // Keeps the selected node highlighted even when the tree loses focus.
            HideSelection = false;
            // Only the text area is drawn by treeView1_DrawNode; lines, plus/minus glyphs and
            // check boxes keep their standard look.
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.DrawNode += new DrawTreeNodeEventHandler(this.treeView1_DrawNode);
        }

        private void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // A node with no font of its own uses the tree's font, and that same font is used for
            // both measuring and drawing.
            Font font = e.Node.NodeFont == null ? e.Node.TreeView.Font : e.Node.NodeFont;
            Size size = TextRenderer.MeasureText(e.Node.Text, font);
            // The fill is as wide as the measured text plus one pixel on each side, starting one
            // pixel left of the given bounds, instead of the full row width.
            Rectangle bounds = new Rectangle(e.Bounds.X - 1, e.Bounds.Y, size.Width + 2, e.Bounds.Height);
            Color nodeForeColor = e.Node.ForeColor;
            if (nodeForeColor == Color.Empty)
                nodeForeColor = e.Node.TreeView.ForeColor;
            // A selected node uses the system highlight text colour, switched to white while the
            // node has focus.
            if (e.Node == e.Node.TreeView.SelectedNode)
            {
                nodeForeColor = SystemColors.HighlightText;

                if ((e.State & TreeNodeStates.Focused) != 0)
                    nodeForeColor = Color.White;
            }
            Color backColor = e.Node.BackColor;
            if (backColor == Color.Empty)
                backColor = e.Node.TreeView.BackColor;

            if (e.Node == e.Node.TreeView.SelectedNode)
                backColor = SystemColors.Highlight;

            SolidBrush brush = new SolidBrush(backColor);
            e.Graphics.FillRectangle(brush, bounds);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, font, bounds, nodeForeColor, TextFormatFlags.Default);


            // The brush is disposed here because a new one is made on every node paint.
            brush.Dispose();
        }

        private void FilterTree_Load(object sender, EventArgs e)
        {
        }
        private void treeView1_MouseUp(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// Left-clicking a node that has children toggles it when the click lands right of its
        /// indent. A right click makes the clicked node the selected one.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //force behaviour to support expanding when the node has childs
            if (e.Node.Nodes.Count > 0 && e.Button == MouseButtons.Left)
            {
                // Example: a node at Level 1 with Indent 19 toggles only when the click's X is 38
                // or more, so clicks on the plus/minus area to the left are not handled here.
                if ((e.Node.Level + 1) * Indent <= e.Location.X)
                {
                    if (e.Node.IsExpanded)
                    {
                        e.Node.Collapse();
                    }
                    else
                    {
                        e.Node.Expand();
                    }
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                SelectedNode = e.Node;
            }
        }
    }
}
