/*
 * Shows the user's pattern folders as a tree and the patterns of the selected folder in a grid,
 * and runs folder scans, pattern loading, validation and removal in the background through
 * ClientWrapper. Each background job gets the same OnStart/OnComplete/OnFail/OnProgress callbacks,
 * and OnComplete picks its follow-up by the operation name in parameters[0]. The methods share
 * selectedFolder (the folder whose patterns fill the grid), myFolders (the scan-folder list stored
 * in ScanFoldersFile) and the progress form. The "published only" toggle filters which folders
 * PopulateFolders puts in the tree.
 */
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
using static LANDAVEL.Client.EntityModel.LANDAVELDelegates;
using LANDAVEL.Client.Framework.UI.Properties;
using LANDAVEL.Client.Config;
using TalneVan;
using TalneVan.Helpers;
using IxvoTia;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace LANDAVEL.Client.Framework.UI.Forms
{
    public partial class FormPatternsManager : Form
    {
        /// <summary>
        /// Collects the files that progress reports flag as not parsed; StartScanFolders replaces
        /// it with an empty list so it only holds the current scan's entries.
        /// </summary>
        List<string> NotParsedFiles = new List<string>();
        /// <summary>
        /// The order here must match the order of iconsBitmap built in FormPatternsManager_Load,
        /// because each value is cast to int and used as an index into that array.
        /// </summary>
        private enum Icons
        {
            Local,
            Published,
            Error
        }
        /// <summary>
        /// Supplies the localized message and caption strings, such as msgCompleted and lblConfirm,
        /// that the handlers below look up by key.
        /// </summary>
        private ResourceManager resourceManager = new ResourceManager(
            @"LANDAVEL.Client.Framework.UI.Localization.FormPatternsManager",
            Assembly.GetExecutingAssembly());

        /// <summary>
        /// The top-level scan folders; PopulateFolders replaces it with the contents of
        /// ScanFoldersFile, and SaveScanFolders writes it back.
        /// </summary>
        private PatternsFolderList myFolders;
        /// <summary>
        /// One progress window is reused by every background job; it is shown before a job starts
        /// and hidden in OnComplete or OnFail.
        /// </summary>
        private FormProgress frmProgress;
        /// <summary>
        /// Paths that hold published patterns; it is only filled while the published-only toggle is
        /// checked, and AddFolderWithPublishedPatterns ignores it otherwise.
        /// </summary>
        private string[] foldersWithPublishedPatterns = null;
        private ClientV2LocalController clientController;
        private ClientWrapper wrapper;
        /// <summary>
        /// Null means no folder is selected, and PopulateGrid then only clears the grid.
        /// </summary>
        private PatternsFolderInfo selectedFolder = null;
        /// <summary>
        /// Stays null until the form loads, so PopulateGrid must not run with a selected folder
        /// before then.
        /// </summary>
        private Image[] iconsBitmap = null;

        public FormPatternsManager()
        {
            InitializeComponent();

            clientController = new ClientV2LocalController(null);

            myFolders = new PatternsFolderList();

            // Owner-drawn text with HideSelection off lets treeView1_DrawNode keep the selected
            // folder highlighted even when the tree loses focus.
            treeView1.HideSelection = false;
            treeView1.DrawMode = TreeViewDrawMode.OwnerDrawText;
            treeView1.DrawNode += new DrawTreeNodeEventHandler(treeView1_DrawNode);

            wrapper = new ClientWrapper();
            frmProgress = new FormProgress();

            // The hidden first column stores each row's position in selectedFolder.Patterns.
            // Sorting reorders the rows, so the handlers read this cell (Cells[0]) to find the
            // pattern rather than relying on the row index.
            DataGridViewColumn hiddenIndex = new DataGridViewColumn();
            hiddenIndex.CellTemplate = new DataGridViewTextBoxCell();
            hiddenIndex.Name = "index";
            hiddenIndex.Visible = false;
            dataGridView1.Columns.Add(hiddenIndex);

            // Holds the status image chosen in PopulateGrid, which can be blank, published or
            // error.
            DataGridViewColumn trashCan = new DataGridViewColumn();
            trashCan.CellTemplate = new DataGridViewImageCell();            
            trashCan.Name = "Status";
            trashCan.Width = 25;
            trashCan.HeaderText = "";
            trashCan.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            trashCan.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridView1.Columns.Add(trashCan);

            DataGridViewColumn type = new DataGridViewColumn();
            type.CellTemplate = new DataGridViewTextBoxCell();
            type.Name = "Type";
            type.Width = 25;
            type.HeaderText = "";
            type.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridView1.Columns.Add(type);

            DataGridViewColumn make = new DataGridViewColumn();
            make.CellTemplate = new DataGridViewTextBoxCell();
            make.Name = "Make";
            make.Width = 150;
            make.HeaderText = "Make";
            make.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridView1.Columns.Add(make);

            DataGridViewColumn model = new DataGridViewColumn();
            model.CellTemplate = new DataGridViewTextBoxCell();
            model.Name = "Model";
            model.Width = 150;
            model.HeaderText = "Model";
            model.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridView1.Columns.Add(model);

            DataGridViewColumn trim = new DataGridViewColumn();
            trim.CellTemplate = new DataGridViewTextBoxCell();
            trim.Name = "Trim";
            trim.Width = 150;
            trim.HeaderText = "Trim";
            trim.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridView1.Columns.Add(trim);

            DataGridViewColumn years = new DataGridViewColumn();
            years.CellTemplate = new DataGridViewTextBoxCell();
            years.Name = "Years";
            years.Width = 150;
            years.HeaderText = "Years";
            years.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridView1.Columns.Add(years);

            DataGridViewColumn filename = new DataGridViewColumn();
            filename.CellTemplate = new DataGridViewTextBoxCell();
            filename.Name = "filename";
            filename.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            filename.HeaderText = "File";
            filename.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridView1.Columns.Add(filename);
        }

        /// <summary>
        /// Builds the icons and then fills the tree; any error is logged and reported instead of
        /// stopping the form from opening.
        /// </summary>
        private void FormPatternsManager_Load(object sender, EventArgs e)
        {
            try
            {
                // A blank 1x1 bitmap stands in for Local, so patterns that are not published and
                // have no error show an empty status cell.
                iconsBitmap = new Image[]
                {
                    new Bitmap(1,1),
                    Properties.Resources.world,
                    Properties.Resources.error
                };

                PopulateFolders();
                // Here selectedFolder is still null, so this only clears the grid.
                PopulateGrid();

                //select root node
                if (treeView1.Nodes.Count > 0)
                {
                    // Setting SelectedNode raises treeView1_AfterSelect, which loads or shows the
                    // first folder's patterns.
                    treeView1.SelectedNode = treeView1.Nodes[0];
                }
            }
            catch (Exception exc)
            {
                HandleException(exc);
            }
        }

        /// <summary>
        /// Brings the progress window back to the front when the form is reactivated during a
        /// background job.
        /// </summary>
        private void FormPatternsManager_Activated(object sender, EventArgs e)
        {
            if (frmProgress.Visible)
            {
                frmProgress.Activate();
            }
        }

        private void ThrowMessage(string title, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            AsyncFormHelper.ShowMessage(this, text, title, buttons, icon);
        }

        /// <summary>
        /// Passes the exception to ExcHandler under the client application's name, then shows the
        /// user only a generic message that points to the Windows application log.
        /// </summary>
        private void HandleException(Exception exc)
        {
            ExcHandler.ProcessException(exc, LANDAVELApplications.FD_ClientV2UI.ToString());
            ThrowMessage("Error", string.Format("Error occured." + System.Environment.NewLine + "See Windows application log for details."), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Adds a child node for each subfolder that passes the published filter, recursing depth
        /// first. When a subfolder is filtered out, its descendants are skipped too, because the
        /// recursion only continues into kept folders.
        /// </summary>
        private void PopulateFoldersRecursion(TreeNode parentNode, PatternsFolderInfo parentFolder)
        {
            foreach (var folder in parentFolder.SubFolders)
            {
                // The node key is derived from the full path through CryptoController.FDCode, and
                // the Tag keeps the PatternsFolderInfo that later handlers read back.
                if (AddFolderWithPublishedPatterns(folder.RootFolder.FullName))
                {
                    var node = new TreeNode();
                    node.Name = CryptoController.FDCode(folder.RootFolder.FullName);
                    node.Tag = folder;
                    node.Text = folder.RootFolder.Name;
                    node.ExpandAll();
                    if (folder.SubFolders.Count > 0)
                    {
                        PopulateFoldersRecursion(node, folder);
                    }
                    parentNode.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Returns true when the published-only toggle is off or no published list has been loaded.
        /// Otherwise it returns true only if some published path starts with the given folder path.
        /// </summary>
        private bool AddFolderWithPublishedPatterns(string folder)
        {
            bool result = true;
            if (foldersWithPublishedPatterns!=null && toolStripButtonAllPublished.Checked)
            {
                result = false;
                foreach (string item in foldersWithPublishedPatterns)
                {
                    // The comparison ignores case through ToUpper on both sides. For example,
                    // folder "D:\Data" matches the published path "d:\data\sub\x".
                    if (item.ToUpper().StartsWith(folder.ToUpper()))
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the whole tree from ScanFoldersFile, so in-memory changes to myFolders must be
        /// saved with SaveScanFolders first, or they are lost here.
        /// </summary>
        private void PopulateFolders()
        {
            // The published list is only refreshed while the toggle is checked; any older list is
            // left in place but ignored by the filter.
            if (toolStripButtonAllPublished.Checked)
            {
                foldersWithPublishedPatterns = clientController.LoadFoldersWithPublishedPatterns();
            }

            AsyncFormHelper.TreeClear(treeView1, null);

            // With no file, the tree stays empty and myFolders keeps its current contents.
            if (System.IO.File.Exists(LANDAVELClientFolders.ScanFoldersFile))
            {
                var doc = new XmlDocument();
                doc.Load(LANDAVELClientFolders.ScanFoldersFile);
                // Replaces myFolders with a new deserialized list. References to old
                // PatternsFolderInfo objects, such as selectedFolder, no longer belong to the
                // list.
                myFolders = new FVDXMLSerializer().DeserializePatternsFolers(doc);
                if (myFolders.Count > 0)
                {
                    foreach (PatternsFolderInfo folder in myFolders)
                    {
                        if (AddFolderWithPublishedPatterns(folder.RootFolder.FullName))
                        {
                            var node = new TreeNode();
                            node.Name = CryptoController.FDCode(folder.RootFolder.FullName);
                            node.Tag = folder;
                            node.Text = folder.RootFolder.Name;
                            node.ExpandAll();
                            if (folder.SubFolders.Count > 0)
                            {
                                PopulateFoldersRecursion(node, folder);
                            }
                            AsyncFormHelper.TreeAddNode(treeView1,node);
                        }
                    }
                }
            }
            else
            {
                AsyncFormHelper.TreeClear(treeView1, null);
            }
        }

        /// <summary>
        /// Clears the grid and, if a folder is selected, adds one row per pattern in list order.
        /// The wait picture covers the grid while rows are added, and the item count goes to the
        /// status bar.
        /// </summary>
        private void PopulateGrid()
        {
            AsyncFormHelper.DataGridClear(dataGridView1);

            if (selectedFolder != null)
            {
                AsyncFormHelper.SetVisibility(pictureBoxDetailsWait, true);
                AsyncFormHelper.SetVisibility(dataGridView1, false);
                for (int i = 0; i < selectedFolder.Patterns.Count; i++)
                {
                    // The status icon is Error when ErrorMsg is non-empty, else Local when
                    // PublishDate is DateTime.MinValue, else Published. The years cell joins
                    // Years[0] and Years[1], so 2010 and 2014 give "2010-2014", and each pattern
                    // needs at least two Years entries.
                    AsyncFormHelper.DataGridAddRow(dataGridView1,
                        new object[]
                        {
                            i,
                            (!string.IsNullOrEmpty(selectedFolder.Patterns[i].ErrorMsg) ? iconsBitmap[(int)Icons.Error] : (selectedFolder.Patterns[i].PublishDate==DateTime.MinValue ? iconsBitmap[(int)Icons.Local] : iconsBitmap[(int)Icons.Published])),
                            selectedFolder.Patterns[i].Type.ShortName,
                            selectedFolder.Patterns[i].VehicleModel.Make.Name,
                            selectedFolder.Patterns[i].VehicleModel.Name,
                            selectedFolder.Patterns[i].VehicleTrimLevel.Name,
                            string.Format("{0}-{1}",selectedFolder.Patterns[i].Years[0],selectedFolder.Patterns[i].Years[1]),
                            Path.GetFileName(selectedFolder.Patterns[i].FileName)
                        });
                }
                toolStripStatusLabel2.Text = string.Format("items in list: {0}", selectedFolder.Patterns.Count.ToString());
                AsyncFormHelper.SetVisibility(dataGridView1, true);
                AsyncFormHelper.SetVisibility(pictureBoxDetailsWait, false);
            }
        }

        /// <summary>
        /// Writes the current myFolders to ScanFoldersFile; the serializer is called with false.
        /// </summary>
        private void SaveScanFolders()
        {
            var doc = new FVDXMLSerializer().Serialize(myFolders,false);
            doc.Save(LANDAVELClientFolders.ScanFoldersFile);
        }

        /// <summary>
        /// Maps every selected row to its pattern's Id through the hidden index column. The order
        /// follows SelectedRows, and no selection gives an empty array.
        /// </summary>
        private string[] GetSelectedPatternIds()
        {
            List<string> result = new List<string>();
            foreach (DataGridViewRow r in dataGridView1.SelectedRows)
            {
                result.Add(selectedFolder.Patterns[Convert.ToInt32(r.Cells[0].Value)].Id.ToString());
            }
            return result.ToArray();
        }
        /// <summary>
        /// Start folder scanning, using the background thread.
        /// </summary>
        /// <param name="folders"></param>
        private void StartScanFolders(string[] folders)
        {
            frmProgress.Show();

            // Resets the list before the job starts, so entries from an earlier scan do not carry
            // over.
            NotParsedFiles = new List<string>();

            // Only files matching the "*.FD?" mask are searched. The job reports back as
            // "FindPatternFiles" in OnComplete.
            wrapper.StartFindPatternFiles(
               new ActionFired(OnStart),
               new ActionFired(OnComplete),
               new ActionFired(OnFail),
               new ActionFired(OnProgress),
               folders, false, new string[] { "*.FD?" });
        }

        private void OnStart(object[] parameters)
        {

        }

        /// <summary>
        /// Dispatches on the operation name that the wrapper passes in parameters[0]. An unknown
        /// name does nothing, and the progress form then stays visible.
        /// </summary>
        private void OnComplete(object[] parameters)
        {
            //handle the complete delegate here. 
            string parmx = parameters[0].ToString();
            // LoadMyPatterns and RemoveMyPatterns refresh the views. FindPatternFiles rebuilds the
            // tree and tells the user the scan finished.
            switch (parmx)
            {
                case "LoadMyPatterns":
                    {
                        AsyncFormHelper.HideForm(frmProgress);
                        PopulateGrid();
                    }
                    break;
                case "RemoveMyPatterns":
                    {
                        AsyncFormHelper.HideForm(frmProgress);
                        selectedFolder = null;
                        myFolders.Clear();
                        PopulateFolders();
                        PopulateGrid();
                    }
                    break;
                // The tree is rebuilt from ScanFoldersFile, but the grid is not refreshed here.
                case "FindPatternFiles":
                    {
                        AsyncFormHelper.HideForm(frmProgress);

                        PopulateFolders();                        
                        _ = parameters[1];
                        AsyncFormHelper.ShowMessage(this, resourceManager.GetString("msgCompleted"), resourceManager.GetString("lblInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
                // After validation, the selected folder's patterns are loaded again so that new
                // ErrorMsg values show in the grid. The progress form stays up until the
                // LoadMyPatterns completion hides it.
                case "ValidateUserDefinedPatterns":
                    {
                        wrapper.StartLoadMyPatterns(
                            new ActionFired(OnStart),
                            new ActionFired(OnComplete),
                            new ActionFired(OnFail),
                            null, selectedFolder, toolStripButtonAllPublished.Checked);
                    }
                    break;
            }
        }

        /// <summary>
        /// parameters[1] is expected to carry the exception. The progress form is hidden before the
        /// error message is shown.
        /// </summary>
        private void OnFail(object[] parameters)
        {
            //handle the fail delegate here.
            AsyncFormHelper.HideForm(frmProgress);
            HandleException(parameters[1] as Exception);
        }

        /// <summary>
        /// parameters[1] is the progress value and parameters[2] an optional payload. Reports are
        /// ignored while the progress window is hidden.
        /// </summary>
        private void OnProgress(object[] parameters)
        {
            if (frmProgress.Visible)
            {
                int progress = Convert.ToInt32(parameters[1]);

                if (progress > 0)
                {
                    // A null payload shows the generic progress text. An object[] whose first
                    // element is true flags a file that could not be parsed, and its second
                    // element is recorded without changing the label. Any other payload is shown
                    // as the label text.
                    if (parameters[2] == null)
                    {
                        frmProgress.Label = resourceManager.GetString("msgProgress");
                    }
                    else if (parameters[2].GetType() == typeof(object[]) && Convert.ToBoolean((parameters[2] as object[]) [0]))
                    {
                        NotParsedFiles.Add((parameters[2] as object[])[1].ToString());
                    }
                    else 
                    { 
                        frmProgress.Label = parameters[2].ToString();
                    }
                    frmProgress.Progress = progress;                    
                }
                else
                {
                    // A value of 0 or less means the total is not known yet, so only the
                    // estimating text is shown and the bar is not moved.
                    frmProgress.Label = resourceManager.GetString("msgEstimating");
                }
            }
        }

        /// <summary>
        /// Paints only the node text area. The node's own font and colors are used, and when they
        /// are unset the tree's font and colors apply.
        /// </summary>
        private void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            Font nodeFont = e.Node.NodeFont;
            if (nodeFont == null) nodeFont = e.Node.TreeView.Font;
            Size sz = TextRenderer.MeasureText(e.Node.Text, nodeFont);                        
            // The box starts one pixel left of the default bounds and is two pixels wider than the
            // measured text, so the highlight covers the text with a little padding.
            Rectangle bounds = new Rectangle(e.Bounds.X - 1, e.Bounds.Y, sz.Width + 2, e.Bounds.Height);
            
            Color foreColor = e.Node.ForeColor;
            if (foreColor == Color.Empty) foreColor = e.Node.TreeView.ForeColor;
            // If node is selected, draw the highlight.
            if (e.Node == e.Node.TreeView.SelectedNode)
            {
                foreColor = SystemColors.HighlightText;
                // A selected node gets white text when the tree has focus and HighlightText
                // otherwise. Its background is always Highlight, because HideSelection is off.
                if ((e.State & TreeNodeStates.Focused) != 0) foreColor = Color.White;
            }

            Color backColor = e.Node.BackColor;
            if (backColor == Color.Empty) backColor = e.Node.TreeView.BackColor;
            if (e.Node == e.Node.TreeView.SelectedNode) backColor = SystemColors.Highlight;
            using (SolidBrush br = new SolidBrush(backColor))
            {
                e.Graphics.FillRectangle(br, bounds);
                TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, bounds, foreColor, TextFormatFlags.GlyphOverhangPadding);
            }
        }

        /// <summary>
        /// Adds a folder chosen in the dialog to myFolders, saves the list, and rebuilds the tree.
        /// A path that Find already returns is rejected with a message instead.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            try
            {
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    if (myFolders.Find(folderBrowserDialog1.SelectedPath) == null)
                    {
                        myFolders.Add(new PatternsFolderInfo(folderBrowserDialog1.SelectedPath));
                        SaveScanFolders();
                        PopulateFolders();
                    }
                    else
                    {
                        MessageBox.Show(string.Format(resourceManager.GetString("msgFolderExists"), folderBrowserDialog1.SelectedPath), resourceManager.GetString("lblInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception exc)
            {
                HandleException(exc);
            }
        }

        /// <summary>
        /// A right-click first selects the clicked node, so the context menu acts on that folder;
        /// this also raises AfterSelect and loads its patterns.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {            
                // Select the clicked node
                treeView1.SelectedNode = e.Node;
            }
        }

        /// <summary>
        /// Makes the clicked folder the grid's source. Patterns already loaded are shown at once;
        /// otherwise a background load starts, and its LoadMyPatterns completion fills the grid.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {            
            // A node whose Tag is not a PatternsFolderInfo leaves selectedFolder null and the grid
            // unchanged.
            selectedFolder = e.Node.Tag as PatternsFolderInfo;
            if (selectedFolder != null)
            {
                toolStripStatusLabel1.Text = string.Format("{0};", selectedFolder.RootFolder.FullName);
                // An empty pattern list counts as not loaded, so a folder with no patterns starts
                // a new load each time it is selected.
                if (selectedFolder.Patterns.Count == 0)
                {
                    wrapper.StartLoadMyPatterns(
                        new ActionFired(OnStart),
                        new ActionFired(OnComplete),
                        new ActionFired(OnFail),
                        null, selectedFolder, toolStripButtonAllPublished.Checked);
                }
                else
                {
                    PopulateGrid();
                }
            }
        }

        /// <summary>
        /// Scans every top-level folder in myFolders, and does nothing when the list is empty.
        /// </summary>
        private void toolStripButtonScan_Click(object sender, EventArgs e)
        {
            if (myFolders.Any())
            {
                StartScanFolders(myFolders.Select(x => x.RootFolder.FullName).ToArray());
            }
        }

        private void clearMyPatternsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // msgConfirmRemove gets a line break as its {0} argument. On Yes, the removal job
            // runs, and the RemoveMyPatterns completion clears the selection and rebuilds both
            // views.
            if (MessageBox.Show(string.Format(resourceManager.GetString("msgConfirmRemove"), Environment.NewLine), resourceManager.GetString("lblConfirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                frmProgress.Label = resourceManager.GetString("msgRemoveProgress");
                frmProgress.Show();
                wrapper.StartRemoveMyPatterns(
                    new ActionFired(OnStart),
                    new ActionFired(OnComplete),
                    new ActionFired(OnFail), null, null);
            }
        }

        /// <summary>
        /// Acts on the first selected row only, and does nothing if the file no longer exists on
        /// disk.
        /// </summary>
        private void goToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                int index = Convert.ToInt32(dataGridView1.SelectedRows[0].Cells[0].Value);
                var file = selectedFolder.Patterns[index].FileName;
                if (System.IO.File.Exists(file))
                {
                    // Explorer's /select switch opens the containing folder with the file
                    // highlighted; the path is quoted so that spaces survive.
                    Process.Start(new ProcessStartInfo("explorer.exe", string.Format(" /select, \"{0}\"", file)));
                }
            }
        }

        /// <summary>
        /// With exactly one row selected, a right-click on a data row moves the selection to that
        /// row, so the context menu acts on the row under the pointer. With several rows selected
        /// the selection is kept, so Validate can still apply to all of them, and header clicks
        /// (row -1) are ignored.
        /// </summary>
        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                //right mouse button clicked
                if (e.RowIndex >= 0 && e.Button == MouseButtons.Right && dataGridView1.SelectedRows.Count == 1)
                {
                    //has the user previously selected any row
                    if (dataGridView1.SelectedRows[0].Index >= 0)
                    {
                        dataGridView1.Rows[dataGridView1.SelectedRows[0].Index].Selected = false;
                    }
                    //force the user to select the row where the mouse is on.
                    if (e.RowIndex >= 0)
                    {
                        dataGridView1.Rows[e.RowIndex].Selected = true;
                    }
                }
            }
            catch (Exception exc)
            {
                HandleException(exc);
            }
        }

        /// <summary>
        /// Scans only the root folder of the selected node.
        /// </summary>
        private void scanForFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                string folder = (treeView1.SelectedNode.Tag as PatternsFolderInfo).RootFolder.FullName;
                StartScanFolders(new string[] { folder });
            }
        }

        /// <summary>
        /// Opens the first selected pattern in the installed edition's executable and points that
        /// application's save dialog at the pattern's directory first.
        /// </summary>
        private void openInFDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    int index = Convert.ToInt32(dataGridView1.SelectedRows[0].Cells[0].Value);
                    var sourceFilePath = selectedFolder.Patterns[index].FileName;

                    string fdAppFile = null;
                    // For any edition other than the two handled here, fdAppFile stays null.
                    // File.Exists(null) returns false, so nothing is started.
                    switch (FDAppController.ObtainFDEdition())
                    {
                        case LANDAVELApplications.FDPRO:
                            fdAppFile = Path.Combine(FDFolders.FDProPath, FDFolders.FDProExeFilename);
                            break;
                        case LANDAVELApplications.FDMax:
                            fdAppFile = Path.Combine(FDFolders.FDMaxPath, FDFolders.FDMaxExeFilename);
                            break;
                    }

                    // Both the pattern file and the executable must exist, otherwise nothing
                    // happens.
                    if (System.IO.File.Exists(sourceFilePath) && System.IO.File.Exists(fdAppFile))
                    {
                        //Set File default dialog box path
                        FDAppController.SetSaveDialogDefaultPath(Path.GetDirectoryName(sourceFilePath));

                        ProcessStartInfo fdStart = new ProcessStartInfo(fdAppFile, string.Format("\"{0}\"", sourceFilePath));
                        Process.Start(fdStart);
                    }
                }
            }
            catch (Exception exc)
            {
                HandleException(exc);
            }
        }

        /// <summary>
        /// CheckOnClick has already flipped the toggle when Click fires. The selection is dropped
        /// so that PopulateGrid only clears the grid, and the tree is rebuilt under the new filter.
        /// </summary>
        private void toolStripButtonAllPublished_Click(object sender, EventArgs e)
        {
            selectedFolder = null;
            PopulateFolders();
            PopulateGrid();
        }

        /// <summary>
        /// Sends the Ids of all selected rows to validation; the ValidateUserDefinedPatterns
        /// completion then reloads the selected folder to show the results.
        /// </summary>
        private void validateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string[] patternIds = GetSelectedPatternIds();
            frmProgress.Show();
            wrapper.StartValidateUserDefinedPatterns(
            new ActionFired(OnStart),
            new ActionFired(OnComplete),
            new ActionFired(OnFail),
            patternIds);
        }

        /// <summary>
        /// Lists the error text of each selected pattern that has one, or shows msgNoErrors when
        /// none of them do.
        /// </summary>
        private void validationErrorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> values = new List<string>();
            foreach (DataGridViewRow r in dataGridView1.SelectedRows)
            {
                var pattern = selectedFolder.Patterns[Convert.ToInt32(r.Cells[0].Value)];
                if (!string.IsNullOrEmpty(pattern.ErrorMsg))
                {
                    // Each ';' in the error text becomes a tab and a line break, so "A;B" shows as
                    // "A", then "B" on the next line; the patterns are separated by blank lines.
                    values.Add(string.Format("{0}\n\t{1}", pattern.DisplayName2, pattern.ErrorMsg.Replace(";", "\t\n")));
                }
            }
            if (values.Count > 0)
            {
                MessageBox.Show(string.Join("\n\n", values.ToArray()),resourceManager.GetString("lblError"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(resourceManager.GetString("msgNoErrors"), resourceManager.GetString("lblInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Removes the selected tree folder from myFolders after confirmation, then saves the list
        /// and rebuilds the tree.
        /// </summary>
        private void removeThisFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                DirectoryInfo folderToDelete = (treeView1.SelectedNode.Tag as PatternsFolderInfo).RootFolder;
                if (MessageBox.Show(resourceManager.GetString("msgRemoveFolderConfirm"), resourceManager.GetString("lblConfirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // DirectoryInfo does not override Equals, so this matches the same object.
                    // That holds for a top-level node, whose Tag came from myFolders. For a
                    // subfolder node the index is -1, and nothing is removed.
                    int indx = myFolders.FindIndex(f => f.RootFolder.Equals(folderToDelete));;
                    if (indx >= 0)
                    {
                        myFolders.RemoveAt(indx);
                        SaveScanFolders();
                        PopulateFolders();
                    }
                }
            }
        }
    }
}
