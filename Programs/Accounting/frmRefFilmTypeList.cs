/*
 * Shows a filterable list of film types and lets the user add, edit, delete or, in select mode,
 * pick one to hand back to the caller. Reloads never run directly from the event handlers: each
 * handler sets _action, shows a frmWait form if none is open and enables timerForm. The next tick
 * then calls LoadFilmTypeList, which fills the ListView from FilmType.LoadFilmTypes, and then
 * closes and disposes the frmWait form. The _isLoading flag guards the reload and the filter
 * handlers against re-entry, and _selectedIndex carries the Id of the row to reselect across a
 * reload.
 */
#region NameSpace

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using LANDAVEL.Client.EntityModel.Enum;

using Accounting.ClassLibrary;

#endregion
namespace Accounting
{
    #region frmRefFilmTypeList

    /// <summary>
    /// Set SelectMode before the form loads, because the Load handler reads it once to decide
    /// whether the Select button is shown. In select mode, read the chosen item from TheFilmType
    /// after the dialog returns OK.
    /// </summary>
    public class frmRefFilmTypeList : System.Windows.Forms.Form
    {
        #region private class ListViewItemComparer

        /// <summary>
        /// Sorts rows by the FilmType held in each item's Tag rather than by the displayed text.
        /// Every item in the list must carry a FilmType Tag, or the casts throw.
        /// </summary>
        private class ListViewItemComparer : System.Collections.IComparer
        {
            #region Variables

            private int _col = 0;
            private bool _isOrderAsc = false;

            #endregion

            #region class Methods

            public ListViewItemComparer(int column, bool isOrderAsc)
            {
                _col = column;
                _isOrderAsc = isOrderAsc;
            }

            /// <summary>
            /// Only column 0 is handled; any other column leaves returnVal at 0, so all rows
            /// compare equal. The sign is flipped for descending order, so a result of -1 for "A"
            /// vs "B" becomes 1.
            /// </summary>
            public int Compare(object x, object y)
            {
                int returnVal = 0;
                FilmType itemX = (FilmType)((ListViewItem)x).Tag;
                FilmType itemY = (FilmType)((ListViewItem)y).Tag;

                switch (_col)
                {
                    case 0:
                        string nameX = itemX.Name;
                        string nameY = itemY.Name;

                        // String.Compare here is culture-sensitive and case-aware, and a null Name
                        // sorts before any string.
                        returnVal = String.Compare(nameX, nameY);
                        break;


                }
                // Applied after the switch so that descending order also covers columns that
                // return 0, which stay 0.
                if (!_isOrderAsc)
                    returnVal = -returnVal;
                return returnVal;
            }

            #endregion

        }

        #endregion

        #region private enum Action

        /// <summary>
        /// Picks the work that timerForm_Tick performs; Load is currently the only case in its
        /// switch.
        /// </summary>
        private enum Action
        {
            Load
        }

        #endregion

        #region Variables

        /// <summary>
        /// Direction for the next column-header click; it starts true, so the first click sorts
        /// ascending.
        /// </summary>
        private bool _isOrderAsc = true;
        /// <summary>
        /// The last known form size, used by frmRefFilmType_SizeChanged to compute how far controls
        /// must move or grow.
        /// </summary>
        private int _widthForm = 0;
        private int _heightForm = 0;
        private FilmType _filmType = null;
        private bool _isSelectMode = false;
        /// <summary>
        /// The frmWait form shown while a reload is pending; it is non-null only between scheduling
        /// a reload and the tick that closes it.
        /// </summary>
        private frmWait _frm = null;
        /// <summary>
        /// Re-entry guard: while true, LoadFilmTypeList, timerForm_Tick and
        /// textBoxFilmType_TextChanged return early.
        /// </summary>
        private bool _isLoading = false;
        /// <summary>
        /// Despite its name this holds a FilmType Id, not a list position; LoadFilmTypeList selects
        /// the row whose Id matches. The value -1 selects nothing only while no loaded film type
        /// has that Id.
        /// </summary>
        private int _selectedIndex = -1;
        private Action _action = Action.Load;

        #endregion

        #region Custom Properties

        public FilmType TheFilmType
        {
            get { return _filmType; }
            set { _filmType = value; }
        }

        public bool SelectMode
        {

            get { return _isSelectMode; }
            set { _isSelectMode = value; }

        }

        #endregion

        #region Methodds

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonDetails;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.ListView listViewFilmType;
        private System.Windows.Forms.StatusBar statusBarForm;
        private System.Windows.Forms.StatusBarPanel statusBarPanelCount;
        private System.Windows.Forms.Button buttonSelect;
        private System.Windows.Forms.CheckBox checkBoxWholeWord;
        private System.Windows.Forms.Timer timerForm;
        private System.Windows.Forms.ColumnHeader columnHeaderFilmType;
        private System.Windows.Forms.TextBox textBoxFilmType;
        private System.Windows.Forms.Label labelFilmType;
        private System.Windows.Forms.Button buttonWizard;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmRefFilmTypeList()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRefFilmTypeList));
            this.listViewFilmType = new System.Windows.Forms.ListView();
            this.columnHeaderFilmType = new System.Windows.Forms.ColumnHeader();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonDetails = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.textBoxFilmType = new System.Windows.Forms.TextBox();
            this.labelFilmType = new System.Windows.Forms.Label();
            this.statusBarForm = new System.Windows.Forms.StatusBar();
            this.statusBarPanelCount = new System.Windows.Forms.StatusBarPanel();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.checkBoxWholeWord = new System.Windows.Forms.CheckBox();
            this.timerForm = new System.Windows.Forms.Timer(this.components);
            this.buttonWizard = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).BeginInit();
            this.SuspendLayout();
            // 
            // listViewFilmType
            // 
            this.listViewFilmType.AllowDrop = true;
            this.listViewFilmType.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFilmType});
            this.listViewFilmType.FullRowSelect = true;
            this.listViewFilmType.GridLines = true;
            this.listViewFilmType.Location = new System.Drawing.Point(0, 34);
            this.listViewFilmType.MultiSelect = false;
            this.listViewFilmType.Name = "listViewFilmType";
            this.listViewFilmType.Size = new System.Drawing.Size(472, 358);
            this.listViewFilmType.TabIndex = 3;
            this.listViewFilmType.UseCompatibleStateImageBehavior = false;
            this.listViewFilmType.View = System.Windows.Forms.View.Details;
            this.listViewFilmType.SelectedIndexChanged += new System.EventHandler(this.listViewFilmType_SelectedIndexChanged);
            this.listViewFilmType.DoubleClick += new System.EventHandler(this.listViewFilmType_DoubleClick);
            this.listViewFilmType.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewFilmType_ColumnClick);
            this.listViewFilmType.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewFilmType_MouseMove);
            this.listViewFilmType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewFilmType_KeyDown);
            this.listViewFilmType.Click += new System.EventHandler(this.listViewFilmType_Click);
            // 
            // columnHeaderFilmType
            // 
            this.columnHeaderFilmType.Text = "Type (Match string)";
            this.columnHeaderFilmType.Width = 468;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(8, 400);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(232, 400);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonDelete.TabIndex = 6;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonDetails
            // 
            this.buttonDetails.Location = new System.Drawing.Point(312, 400);
            this.buttonDetails.Name = "buttonDetails";
            this.buttonDetails.Size = new System.Drawing.Size(75, 23);
            this.buttonDetails.TabIndex = 7;
            this.buttonDetails.Text = "Details";
            this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(392, 400);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(75, 23);
            this.buttonNew.TabIndex = 8;
            this.buttonNew.Text = "New";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // textBoxFilmType
            // 
            this.textBoxFilmType.Location = new System.Drawing.Point(64, 6);
            this.textBoxFilmType.Name = "textBoxFilmType";
            this.textBoxFilmType.Size = new System.Drawing.Size(104, 20);
            this.textBoxFilmType.TabIndex = 1;
            this.textBoxFilmType.TextChanged += new System.EventHandler(this.textBoxFilmType_TextChanged);
            // 
            // labelFilmType
            // 
            this.labelFilmType.AutoSize = true;
            this.labelFilmType.Location = new System.Drawing.Point(8, 8);
            this.labelFilmType.Name = "labelFilmType";
            this.labelFilmType.Size = new System.Drawing.Size(55, 13);
            this.labelFilmType.TabIndex = 0;
            this.labelFilmType.Text = "Film Type:";
            // 
            // statusBarForm
            // 
            this.statusBarForm.Location = new System.Drawing.Point(0, 431);
            this.statusBarForm.Name = "statusBarForm";
            this.statusBarForm.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelCount});
            this.statusBarForm.ShowPanels = true;
            this.statusBarForm.Size = new System.Drawing.Size(472, 22);
            this.statusBarForm.TabIndex = 9;
            // 
            // statusBarPanelCount
            // 
            this.statusBarPanelCount.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanelCount.Name = "statusBarPanelCount";
            this.statusBarPanelCount.Text = "Count:";
            this.statusBarPanelCount.Width = 455;
            // 
            // buttonSelect
            // 
            this.buttonSelect.Location = new System.Drawing.Point(152, 400);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(75, 23);
            this.buttonSelect.TabIndex = 5;
            this.buttonSelect.Text = "Select";
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // checkBoxWholeWord
            // 
            this.checkBoxWholeWord.Location = new System.Drawing.Point(176, 4);
            this.checkBoxWholeWord.Name = "checkBoxWholeWord";
            this.checkBoxWholeWord.Size = new System.Drawing.Size(120, 24);
            this.checkBoxWholeWord.TabIndex = 2;
            this.checkBoxWholeWord.Text = "Match Whole Word";
            this.checkBoxWholeWord.CheckedChanged += new System.EventHandler(this.checkBoxWholeWord_CheckedChanged);
            // 
            // timerForm
            // 
            this.timerForm.Tick += new System.EventHandler(this.timerForm_Tick);
            // 
            // buttonWizard
            // 
            this.buttonWizard.Image = global::Accounting.Properties.Resources.wand;
            this.buttonWizard.Location = new System.Drawing.Point(433, 4);
            this.buttonWizard.Name = "buttonWizard";
            this.buttonWizard.Size = new System.Drawing.Size(27, 24);
            this.buttonWizard.TabIndex = 10;
            this.buttonWizard.UseVisualStyleBackColor = true;
            this.buttonWizard.Click += new System.EventHandler(this.buttonWizard_Click);
            // 
            // frmRefFilmTypeList
            // 
            this.AcceptButton = this.buttonNew;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(472, 453);
            this.Controls.Add(this.buttonWizard);
            this.Controls.Add(this.textBoxFilmType);
            this.Controls.Add(this.labelFilmType);
            this.Controls.Add(this.checkBoxWholeWord);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.statusBarForm);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonDetails);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.listViewFilmType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "frmRefFilmTypeList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Film types";
            this.Load += new System.EventHandler(this.frmRefFilmTypeList_Load);
            this.SizeChanged += new System.EventHandler(this.frmRefFilmType_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void frmRefFilmTypeList_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Held true during setup so that changes made here do not start a reload through
                // the TextChanged handler.
                _isLoading = true;
                _widthForm = this.Width;
                _heightForm = this.Height;
                // Outside select mode the Select button is both hidden and disabled, and the
                // minimum width drops from 420 to 350.
                if (!_isSelectMode)
                {
                    buttonSelect.Visible = false;
                    buttonSelect.Enabled = false;
                    this.MinimumSize = new Size(350, 200);
                }
                else
                    this.MinimumSize = new Size(420, 200);

                if (_frm == null)
                {
                    _frm = new frmWait();
                    _frm.Show();
                }
                _isLoading = false;
                _action = Action.Load;
                // The first load is deferred to the timer so the form can appear before the list
                // is filled.
                timerForm.Enabled = true;
    
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _isLoading = false;
            }
        }

        private void frmRefFilmType_SizeChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Heights below 100 are ignored without updating the stored size, so the next real
                // resize is measured from the last accepted size.
                if (this.Height < 100)
                    return;
                int newWidth = this.Width;
                int newHeight = this.Height;
                // Example: going from 472x453 to 502x473 gives wDif 30 and hDif 20. The list grows
                // by 30 by 20, its column widens by 30, and the right-hand buttons move 30 right
                // and 20 down.
                int wDif = newWidth - _widthForm;
                int hDif = newHeight - _heightForm;
                _widthForm = newWidth;
                _heightForm = newHeight;

                foreach (System.Windows.Forms.Control c in this.Controls)
                {
                    // Controls are matched by their Name string, so renaming a control in the
                    // designer moves it into the final else branch.
                    if (c.Name == "listViewFilmType")
                    {
                        c.Width = c.Width + wDif;
                        c.Height = c.Height + hDif;
                        int cwDif = wDif;
                        foreach (ColumnHeader col in ((ListView)c).Columns)
                        {
                            // Every column gets the full width delta; with more than one column
                            // the total would grow by a multiple of wDif.
                            col.Width = col.Width + cwDif;
                        }

                    }
                    else if (c.Name == "labelFilmType")
                    {
                    }
                    else if (c.Name == "textBoxFilmType")
                    {
                    }
                    else if (c.Name == "checkBoxWholeWord")
                    {
                    }
                    else if (c.Name == "buttonCancel")
                    {
                        // Cancel stays anchored to the left edge and only follows the bottom.
                        c.Top = c.Top + hDif;
                    }
                    else
                    {
                        // Everything not named above, including the status bar, the Select,
                        // Delete, Details and New buttons and the wizard button, moves with both
                        // the right and bottom edges.
                        c.Left = c.Left + wDif;
                        c.Top = c.Top + hDif;
                    }

                }
            }
            catch (System.Exception ex)
            {
                Log.Error(this, "frmRefFilmType_SizeChanged", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void LoadFilmTypeList(string filmType, bool isWholeMatch)
        {
            // A reload already in progress makes this call a no-op rather than queueing a second
            // one.
            if (_isLoading)
                return;
            _isLoading = true;
            try
            {
            listViewFilmType.Items.Clear();
            // Buttons are disabled because clearing the items drops any selection; they are
            // re-enabled through Buttons when the selection changes again.
            buttonDelete.Enabled = false;
            buttonDetails.Enabled = false;
            buttonSelect.Enabled = false;

            FilmType dbFilmType = new FilmType();
            FilmTypeCollection dbFilmTypes = dbFilmType.LoadFilmTypes(filmType, isWholeMatch);
            if (dbFilmTypes.Count > 0)
            {
                ListViewItem item;
                foreach (FilmType ft in dbFilmTypes)
                {
                    item = new ListViewItem(ft.Name);
                    item.Tag = ft;
                    // Restores the selection by Id after a reload, so a row that was just created,
                    // edited or chosen as a delete neighbour stays highlighted.
                    if (ft.Id == _selectedIndex)
                    {
                        item.Selected = true;
                        item.Focused = true;
                    }
                    listViewFilmType.Items.Add(item);
                }
            }
            // Panels[0] is statusBarPanelCount, the only panel added in InitializeComponent.
            statusBarForm.Panels[0].Text = "Count: " + listViewFilmType.Items.Count.ToString();
            }
            finally
            {
                _isLoading = false;
            }
        }

        private void listViewFilmType_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            try
            {
                // Assigning a new sorter makes the ListView sort at once with the current
                // direction; the flag is flipped afterwards, so clicks alternate ascending and
                // descending.
                listViewFilmType.ListViewItemSorter = new ListViewItemComparer(e.Column, _isOrderAsc);
                _isOrderAsc = !_isOrderAsc;
            }
            catch (System.Exception ex)
            {
                Log.Error(this, "listViewFilmType_ColumnClick", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        private void listViewFilmType_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Disables the buttons first and re-enables them only when a row is selected;
                // clicking empty space leaves them off.
                buttonDelete.Enabled = false;
                buttonDetails.Enabled = false;
                this.buttonSelect.Enabled = false;
                if (listViewFilmType.SelectedItems.Count > 0)
                {
                    buttonDelete.Enabled = true;
                    buttonDetails.Enabled = true;
                    buttonSelect.Enabled = true;
                }
            }
            catch (System.Exception ex)
            {
                Log.Error(this, "listViewFilmType_Click", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                FilmType ft = new FilmType();
                frmRefFilmType frmF = new frmRefFilmType();
                frmF.TheFilmType = ft;
                DialogResult rs = frmF.ShowDialog(this);
                // A cancelled dialog disposes the editor and returns without reloading. Otherwise
                // the Id from the edited FilmType is kept so that the new row is selected after
                // the reload.
                if (rs == DialogResult.Cancel)
                {
                    frmF.Dispose();
                    return;
                }
                ft = frmF.TheFilmType;
                _selectedIndex = ft.Id;
                frmF.Dispose();
                if (_frm == null)
                {
                    _frm = new frmWait();
                    _frm.Show();
                }
                listViewFilmType.Focus();
                _action = Action.Load;
                timerForm.Enabled = true;
            }
            catch (System.Exception ex)
            {
                Log.Error(this, "buttonNew_Click", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonDetails_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (listViewFilmType.SelectedItems.Count > 0)
                {
                    FilmType dbFilmType = new FilmType();
                    // The FilmType object is taken from the row's Tag and refreshed with
                    // LoadFilmType before being passed to the editor. Edits are therefore made on
                    // the same object the row holds.
                    dbFilmType = (FilmType)listViewFilmType.SelectedItems[0].Tag;
                    dbFilmType.LoadFilmType();
                    frmRefFilmType frmF = new frmRefFilmType();
                    frmF.TheFilmType = dbFilmType;
                    DialogResult rs = frmF.ShowDialog(this);
                    frmF.Dispose();
                    // The editor is disposed before the result is checked, so both outcomes
                    // release it.
                    if (rs == DialogResult.Cancel)
                        return;
                    _selectedIndex = dbFilmType.Id;
                    if (_frm == null)
                    {
                        _frm = new frmWait();
                        _frm.Show();
                    }
                    listViewFilmType.Focus();
                    _action = Action.Load;
                    timerForm.Enabled = true;
                }
            }
            catch (System.Exception ex)
            {
                Log.Error(this, "buttonDetails_Click", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonSelect_Click(object sender, System.EventArgs e)
        {
            // Does nothing outside select mode, which also covers the double-click and Space
            // paths.
            if (_isSelectMode)
            {
                if (listViewFilmType.SelectedItems.Count > 0)
                {
                    _filmType = (FilmType)listViewFilmType.SelectedItems[0].Tag;
                    _filmType.LoadFilmType();
                    DialogResult = DialogResult.OK;
                    // The form is hidden rather than closed, with DialogResult already set to OK,
                    // so the caller can still read TheFilmType.
                    this.Hide();
                }
            }
        }

        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (listViewFilmType.SelectedItems.Count > 0)
                {
                    DialogResult rs = MessageBox.Show("Are you sure you wish to delete this FilmType?", "Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rs == DialogResult.Yes)
                    {
                        FilmType filmType = (FilmType)listViewFilmType.SelectedItems[0].Tag;
                        filmType.DeleteFilmType();
                        // Picks a neighbour to select after the reload: the previous row, or the
                        // next one if the deleted row was first. Example: deleting index 0 of 3
                        // gives -1, then 1. With a single row the result goes -1, then 1, then 0,
                        // which is the deleted row, since the list has not yet been reloaded.
                        int selIndex = listViewFilmType.SelectedItems[0].Index - 1;
                        if (selIndex < 0)
                            selIndex = listViewFilmType.SelectedItems[0].Index + 1;
                        if (listViewFilmType.Items.Count <= selIndex)
                            selIndex = 0;
                        filmType = (FilmType)listViewFilmType.Items[selIndex].Tag;
                        // The neighbour is reloaded only to obtain its Id for _selectedIndex
                        // before the deferred reload.
                        filmType.LoadFilmType();
                        _selectedIndex = filmType.Id;
                        if (_frm == null)
                        {
                            _frm = new frmWait();
                            _frm.Show();
                        }
                        listViewFilmType.Focus();
                        _action = Action.Load;
                        timerForm.Enabled = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.Error(this, "buttonDelete_Click", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void listViewFilmType_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-click opens the editor in normal mode and returns the item in select mode.
            if (!_isSelectMode)
            {
                buttonDetails_Click(sender, e);
            }
            else
            {
                buttonSelect_Click(sender, e);
            }
        }

        private void timerForm_Tick(object sender, System.EventArgs e)
        {
            // If a load is running, the tick returns with the timer still enabled, so the work is
            // retried on a later tick.
            if (_isLoading)
                return;
            try
            {
                // The timer is disabled first so each scheduled action runs once per request.
                timerForm.Enabled = false;

                switch(_action)
                {
                    case Action.Load:
                        // The filter text is trimmed, so leading and trailing spaces never reach
                        // LoadFilmTypes.
                        LoadFilmTypeList(textBoxFilmType.Text.Trim(), checkBoxWholeWord.Checked);
                        break;
                }
                // Closing frmWait after the switch, and again in the catch block, ensures a failed
                // load does not leave it open.
                if (_frm != null)
                {
                    _frm.Close();
                    _frm.Dispose();
                    _frm = null;
                }

            }
            catch (System.Exception ex)
            {
                if (_frm != null)
                {
                    _frm.Close();
                    _frm.Dispose();
                    _frm = null;
                }
                Log.Error(this, "timerForm_Tick", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        private void textBoxFilmType_TextChanged(object sender, System.EventArgs e)
        {
            // While the form is loading or a reload is running, text changes are ignored instead
            // of scheduling another reload.
            if (_isLoading)
                return;

            if (_frm == null)
            {
                _frm = new frmWait();
                _frm.Show();
            }
            // Focus is returned to the filter box so typing can continue while the reload is
            // pending.
            textBoxFilmType.Focus();
            _action = Action.Load;
            timerForm.Enabled = true;
        }

        private void checkBoxWholeWord_CheckedChanged(object sender, System.EventArgs e)
        {
            // Toggling whole-word matching follows the same deferred reload path as editing the
            // filter text.
            textBoxFilmType_TextChanged(sender, e);
        }

        private void listViewFilmType_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    // The null sender and args are safe here because the handlers called do not
                    // read them.
                    buttonDelete_Click(null, null);
                    break;
                // Space mirrors double-click, opening the editor or selecting depending on the
                // mode.
                case Keys.Space: //32
                    if (!_isSelectMode)
                    {
                        buttonDetails_Click(null, null);
                    }
                    else
                    {
                        buttonSelect_Click(null, null);
                    }
                    break;

            }
        }

        private void listViewFilmType_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Re-syncing the buttons on mouse move catches selection changes that do not go
                // through the Click handler.
                Buttons();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void listViewFilmType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Buttons();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps Delete, Details and Select enabled exactly when a row is selected. Select can
        /// become enabled while hidden, but it stays invisible outside select mode.
        /// </summary>
        private void Buttons()
        {
            if (listViewFilmType.SelectedItems.Count > 0)
            {
                buttonDelete.Enabled = true;
                buttonDetails.Enabled = true;
                buttonSelect.Enabled = true;
            }
            else
            {
                buttonDelete.Enabled = false;
                buttonDetails.Enabled = false;
                buttonSelect.Enabled = false;
            }
        }

        private void buttonWizard_Click(object sender, EventArgs e)
        {
            try
            {
                FormFilmTypeWizard frm = new FormFilmTypeWizard();
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The wizard's film types are inserted through the accounting service as one
                    // array.
                    Program.AccountingService.InsertFilmTypes(frm.FilmTypes.ToArray(), true);
                    // This reload runs directly rather than through the timer, so no frmWait form
                    // is shown, and _selectedIndex is left as it was.
                    LoadFilmTypeList(this.textBoxFilmType.Text.Trim(), this.checkBoxWholeWord.Checked);
                }
            }
            catch (Exception ex)
            {
                TalneVan.ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
                System.Windows.Forms.MessageBox.Show(ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        #endregion
    }

    #endregion
}
