/*
 * Shows a list of State records filtered by name, with buttons to add, edit and delete them and,
 * in select mode, to pick one. Every reload goes through the timer: a handler shows a wait form,
 * sets the pending action to Load and enables the timer, and the tick disables it, reads the name
 * filter and whole-word flag, calls LoadStateList and closes the wait form. The _isLoading flag
 * stops a reload while the Load handler or a list rebuild is running. After a reload, the State
 * whose Id is in _selectedIndex is selected again. In select mode, Select stores the chosen State
 * in TheState, sets DialogResult OK and hides the form.
 */
using Accounting.ClassLibrary;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Accounting
{
  public class frmRefStateList : Form
  {
    /// <summary>
    /// Sorts list items by the Name of the State held in each item's Tag. Only column 0 is
    /// compared, so any other column gives 0 for every pair.
    /// </summary>
    private class ListViewItemComparer : IComparer
    {
      private int _col = 0;
      private bool _isOrderAsc = false;

      public ListViewItemComparer(int column, bool isOrderAsc)
      {
        this._col = column;
        this._isOrderAsc = isOrderAsc;
      }
      public int Compare(object x, object y)
      {
        int returnVal = 0;
        // The casts require every item's Tag to be a State, as LoadStateList sets it.
        State s1 = (State)((ListViewItem)x).Tag;
        State s2 = (State)((ListViewItem)y).Tag;
        if (this._col == 0)
        {
          //State
          string s_1 = s1.Name;
          string s_2 = s2.Name;
          // String.Compare is culture-sensitive and sorts a null name before any non-null one.
          returnVal = String.Compare(s_1, s_2);
        }
        // For descending order the sign is flipped: "Ohio" against "Iowa" gives a positive value,
        // and negating it puts "Ohio" first.
        if (!this._isOrderAsc) returnVal = -returnVal;
        return returnVal;
      }
    }

    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonDelete;
    private System.Windows.Forms.Button buttonDetails;
    private System.Windows.Forms.Button buttonNew;
    private System.Windows.Forms.ColumnHeader columnHeaderName;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ListView listViewState;
    private System.Windows.Forms.CheckBox checkBoxWholeWord;
    private System.Windows.Forms.TextBox textBoxName;
    private System.Windows.Forms.Label labelName;
    private System.Windows.Forms.Button buttonSelect;
    private System.Windows.Forms.StatusBar statusBarForm;
    private System.Windows.Forms.StatusBarPanel statusBarPanelCount;
    private System.Windows.Forms.Timer timerForm;

    /// <summary>
    /// Direction used for the next column click; starting at true makes the first click ascending,
    /// and each click toggles it.
    /// </summary>
    private bool _isOrderAsc = true;
    /// <summary>
    /// Last known form size; SizeChanged moves and resizes controls by the difference from these
    /// values.
    /// </summary>
    int _widthForm = 0;
    int _heightForm = 0;

    #region public properties
    /// <summary>
    /// Set by Select from the chosen item; the caller reads it after an OK result.
    /// </summary>
    private State _state = null;
    public State TheState
    {
      get { return this._state; }
      set { this._state = value; }
    }

    /// <summary>
    /// Must be set before the form loads, because the Load handler hides the Select button when it
    /// is false.
    /// </summary>
    private bool _isSelectMode = false;
    public bool SelectMode
    {
      get { return _isSelectMode; }
      set { this._isSelectMode = value; }
    }
    #endregion public properties

    /// <summary>
    /// Wait form shown while a reload is pending. Each trigger creates one only when this is null,
    /// and the timer tick closes it and sets it back to null.
    /// </summary>
    frmWait _frm = null;
    #region private props
    /// <summary>
    /// Checked by LoadStateList, the timer tick and the name-filter handler, which all return early
    /// while it is true.
    /// </summary>
    bool _isLoading = false;
    /// <summary>
    /// Holds a State Id, not a list position; LoadStateList selects the item whose State has this
    /// Id.
    /// </summary>
    private int _selectedIndex = -1;
    #endregion private props

    #region private action
    /// <summary>
    /// Only action the timer tick dispatches on.
    /// </summary>
    enum Action
    {
      Load = 0
    }
    Action _action = Action.Load;
    #endregion private action

    public frmRefStateList()
    {
      Log.Write(this, "frmRefStateList");
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      Log.Write(this, "Dispose");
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
    /// This method is required for Windows Forms designer support.
    /// Do not change the method contents inside the source code editor. The Forms designer might
    /// not be able to load this method if it was changed manually.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRefStateList));
      this.listViewState = new System.Windows.Forms.ListView();
      this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonDelete = new System.Windows.Forms.Button();
      this.buttonDetails = new System.Windows.Forms.Button();
      this.buttonNew = new System.Windows.Forms.Button();
      this.checkBoxWholeWord = new System.Windows.Forms.CheckBox();
      this.textBoxName = new System.Windows.Forms.TextBox();
      this.labelName = new System.Windows.Forms.Label();
      this.buttonSelect = new System.Windows.Forms.Button();
      this.statusBarForm = new System.Windows.Forms.StatusBar();
      this.statusBarPanelCount = new System.Windows.Forms.StatusBarPanel();
      this.timerForm = new System.Windows.Forms.Timer(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).BeginInit();
      this.SuspendLayout();
      // 
      // listViewState
      // 
      this.listViewState.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName});
      this.listViewState.FullRowSelect = true;
      this.listViewState.GridLines = true;
      this.listViewState.Location = new System.Drawing.Point(0, 32);
      this.listViewState.MultiSelect = false;
      this.listViewState.Name = "listViewState";
      this.listViewState.Size = new System.Drawing.Size(472, 360);
      this.listViewState.TabIndex = 3;
      this.listViewState.UseCompatibleStateImageBehavior = false;
      this.listViewState.View = System.Windows.Forms.View.Details;
      this.listViewState.SelectedIndexChanged += new System.EventHandler(this.listViewState_SelectedIndexChanged);
      this.listViewState.DoubleClick += new System.EventHandler(this.listViewState_DoubleClick);
      this.listViewState.Enter += new System.EventHandler(this.listViewState_Enter);
      this.listViewState.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewState_ColumnClick);
      this.listViewState.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewState_MouseMove);
      this.listViewState.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewState_KeyDown);
      this.listViewState.Click += new System.EventHandler(this.listViewState_Click);
      // 
      // columnHeaderName
      // 
      this.columnHeaderName.Text = "Name";
      this.columnHeaderName.Width = 446;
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
      // checkBoxWholeWord
      // 
      this.checkBoxWholeWord.Location = new System.Drawing.Point(168, 4);
      this.checkBoxWholeWord.Name = "checkBoxWholeWord";
      this.checkBoxWholeWord.Size = new System.Drawing.Size(120, 24);
      this.checkBoxWholeWord.TabIndex = 2;
      this.checkBoxWholeWord.Text = "Match Whole Word";
      this.checkBoxWholeWord.CheckedChanged += new System.EventHandler(this.checkBoxWholeWord_CheckedChanged);
      // 
      // textBoxName
      // 
      this.textBoxName.Location = new System.Drawing.Point(56, 6);
      this.textBoxName.Name = "textBoxName";
      this.textBoxName.Size = new System.Drawing.Size(104, 20);
      this.textBoxName.TabIndex = 1;
      this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
      // 
      // labelName
      // 
      this.labelName.AutoSize = true;
      this.labelName.Location = new System.Drawing.Point(8, 8);
      this.labelName.Name = "labelName";
      this.labelName.Size = new System.Drawing.Size(38, 13);
      this.labelName.TabIndex = 0;
      this.labelName.Text = "Name:";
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
      // timerForm
      // 
      this.timerForm.Tick += new System.EventHandler(this.timerForm_Tick);
      // 
      // frmRefStateList
      // 
      this.AcceptButton = this.buttonNew;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(472, 453);
      this.Controls.Add(this.buttonSelect);
      this.Controls.Add(this.statusBarForm);
      this.Controls.Add(this.checkBoxWholeWord);
      this.Controls.Add(this.textBoxName);
      this.Controls.Add(this.labelName);
      this.Controls.Add(this.buttonNew);
      this.Controls.Add(this.buttonDetails);
      this.Controls.Add(this.buttonDelete);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.listViewState);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(400, 200);
      this.Name = "frmRefStateList";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "References: State List";
      this.Load += new System.EventHandler(this.frmRefState_Load);
      this.SizeChanged += new System.EventHandler(this.frmRefState_SizeChanged);
      ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private void frmRefState_Load(object sender, System.EventArgs e)
    {
      Log.Write(this, "frmRefState_Load");
      try
      {
        this._isLoading = true;
        // The size is captured before any resize, so the first SizeChanged delta is measured
        // against the designer size.
        this._widthForm = this.Width;
        this._heightForm = this.Height;
        // Outside select mode the Select button is hidden and disabled, and a smaller minimum
        // width is allowed.
        if (!this._isSelectMode)
        {
          this.buttonSelect.Visible = false;
          this.buttonSelect.Enabled = false;
          this.MinimumSize = new Size(350, 200);
        }
        else
        {
          this.MinimumSize = new Size(420, 200);
        }

        if (this._frm == null)
        {
          this._frm = new frmWait();
          this._frm.Show();
        }
        // The list is not filled here; the timer loads it after the form and wait form are shown.
        this._isLoading = false;
        this._action = Action.Load;
        this.timerForm.Enabled = true;
      }
      catch (Exception ex)
      {
        Log.Error(this, "frmRefState_Load", ex);
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        // Clearing the flag in finally keeps a failure here from blocking every later reload.
        this._isLoading = false;
      }
    }

    private void frmRefState_SizeChanged(object sender, System.EventArgs e)
    {
      Log.Write(this, "frmRefState_SizeChanged");
      try
      {
        // Very small heights, such as when minimized, are skipped without updating the stored
        // size, so the next delta is measured from the last normal size.
        if (this.Height < 100) return;
        int currentWidth = this.Width;
        int currentHeight = this.Height;
        // Example: widening the form from 488 to 588 gives goww 100, so the list and its column
        // grow by 100 and the right-hand buttons shift right by 100.
        int goww = currentWidth - this._widthForm;
        int gohh = currentHeight - this._heightForm;
        this._widthForm = currentWidth;
        this._heightForm = currentHeight;
        // Controls are matched by their Name strings, so renaming one in the designer changes how
        // it is laid out.
        foreach (Control c in this.Controls)
        {
          if (c.Name == "listViewState")
          {
            c.Width += goww;
            c.Height += gohh;
            foreach (ColumnHeader ch in ((ListView)c).Columns) ch.Width += goww;
          }
          else if (c.Name == "labelName") continue;
          else if (c.Name == "textBoxName") continue;
          else if (c.Name == "checkBoxWholeWord") continue;
          else if (c.Name == "buttonCancel") c.Top += gohh;
          else
          {
            c.Left += goww;
            c.Top += gohh;
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error(this, "frmRefState_SizeChanged", ex);
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
      }
    }

    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
      Log.Write(this, "buttonCancel_Click");
      try
      {
        this.DialogResult = DialogResult.Cancel;
        this.Close();
      }
      catch (Exception ex)
      {
        Log.Error(this, "buttonCancel_Click", ex);
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
      }
    }

    private void LoadStateList(string name, bool isWholeMatch)
    {
      Log.Write(this, "LoadStateList");
      // Returns at once during another load, which also blocks reloads while the Load handler
      // runs.
      if (this._isLoading) return;
      this._isLoading = true;
      try
      {
      this.listViewState.Items.Clear();
      // The list is cleared, so no item is selected and the action buttons are disabled until one
      // is chosen again.
      this.buttonDelete.Enabled = false;
      this.buttonDetails.Enabled = false;
      this.buttonSelect.Enabled = false;
      State oTva = new State();
      // The filter text and whole-match flag pass straight to LoadStates, which decides how names
      // match.
      StateCollection oTvaArr = oTva.LoadStates(name, isWholeMatch);
      if (oTvaArr.Count > 0)
      {
        ListViewItem li;
        foreach (State o in oTvaArr)
        {
          li = new ListViewItem(o.Name);
          li.Tag = o;
          // Restores the selection after New, Details or Delete by matching the State Id saved in
          // _selectedIndex.
          if (o.Id == this._selectedIndex)
          {
            li.Selected = true;
            li.Focused = true;
          }
          listViewState.Items.Add(li);
        }
      }
      // There is no catch here; an exception reaches the timer tick, which closes the wait form
      // and reports it.
      this.statusBarForm.Panels[0].Text = "Count: " + listViewState.Items.Count.ToString();
      }
      finally
      {
        this._isLoading = false;
      }
    }

    private void listViewState_ColumnClick(object sender, ColumnClickEventArgs e)
    {
      try
      {
        // Assigning the sorter sorts the list at once; the direction is toggled afterwards so the
        // next click reverses it.
        ListViewItemComparer ci = new ListViewItemComparer(e.Column, this._isOrderAsc);
        this.listViewState.ListViewItemSorter = ci;
        this._isOrderAsc = !this._isOrderAsc;
      }
      catch (Exception ex)
      {
        Log.Error(this, "listViewState_ColumnClick", ex);
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
      }
    }

    private void listViewState_Click(object sender, System.EventArgs e)
    {
      try
      {
        this.buttonDelete.Enabled = false;
        this.buttonDetails.Enabled = false;
        this.buttonSelect.Enabled = false;
        if (this.listViewState.SelectedItems.Count > 0)
        {
          this.buttonDelete.Enabled = true;
          this.buttonDetails.Enabled = true;
          this.buttonSelect.Enabled = true;
        }
      }
      catch (Exception ex)
      {
        Log.Error(this, "listViewState_Click", ex);
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
      }
    }

    private void buttonNew_Click(object sender, System.EventArgs e)
    {
      Log.Write(this, "buttonNew_Click");
      try
      {
        // A new State goes to the edit dialog; on any result other than Cancel the dialog's State
        // is read back so its Id can be reselected after the reload.
        State oTva = new State();
        frmRefState f = new frmRefState();
        f.TheState = oTva;
        DialogResult dr = f.ShowDialog(this);
        if (dr == DialogResult.Cancel)
        {
          f.Dispose();
          return;
        }
        oTva = f.TheState;
        this._selectedIndex = oTva.Id;
        f.Dispose();
        if (this._frm == null)
        {
          this._frm = new frmWait();
          this._frm.Show();
        }
        this.listViewState.Focus();
        this._action = Action.Load;
        this.timerForm.Enabled = true;
      }
      catch (Exception ex)
      {
        Log.Error(this, "buttonNew_Click", ex);
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
      }
    }

    private void buttonDetails_Click(object sender, System.EventArgs e)
    {
      Log.Write(this, "buttonDetails_Click");
      try
      {
        if (this.listViewState.SelectedItems.Count > 0)
        {
          State oTva = new State();
          // The dialog edits the same object that is the list item's Tag, after LoadState
          // refreshes it.
          oTva = (State)this.listViewState.SelectedItems[0].Tag;
          oTva.LoadState();
          frmRefState f = new frmRefState();
          f.TheState = oTva;
          DialogResult dr = f.ShowDialog(this);
          f.Dispose();
          if (dr == DialogResult.Cancel) return;
          this._selectedIndex = oTva.Id;
          if (this._frm == null)
          {
            this._frm = new frmWait();
            this._frm.Show();
          }
          this.listViewState.Focus();
          this._action = Action.Load;
          this.timerForm.Enabled = true;
        }
      }
      catch (Exception ex)
      {
        Log.Error(this, "buttonDetails_Click", ex);
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
      }
    }

    private void buttonSelect_Click(object sender, System.EventArgs e)
    {
      if (this._isSelectMode)
      {
        // Only acts in select mode with an item selected; the State is reloaded before being
        // handed to the caller.
        if (this.listViewState.SelectedItems.Count > 0)
        {
          this._state = (State)this.listViewState.SelectedItems[0].Tag;
          this._state.LoadState();
          this.DialogResult = DialogResult.OK;
          this.Hide();
        }
      }
    }

    private void buttonDelete_Click(object sender, System.EventArgs e)
    {
      Log.Write(this, "buttonDelete_Click");
      try
      {
        if (this.listViewState.SelectedItems.Count > 0)
        {
          DialogResult dr = MessageBox.Show("Are you sure you wish to delete this State?", "Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
          if (dr == DialogResult.Yes)
          {
            State oTva = (State)this.listViewState.SelectedItems[0].Tag;
            oTva.DeleteState();
            // Chooses the item to reselect before the list is rebuilt: the one above, or the one
            // below if the first item was deleted, or index 0 if that is past the end. With 3
            // items and index 0 deleted, -1 becomes 1.
            int index = this.listViewState.SelectedItems[0].Index - 1;
            if (index < 0) index = this.listViewState.SelectedItems[0].Index + 1;
            if (this.listViewState.Items.Count <= index) index = 0;
            // The list still holds the items from before the delete, so these indexes refer to
            // that list.
            oTva = (State)this.listViewState.Items[index].Tag;
            oTva.LoadState();
            this._selectedIndex = oTva.Id;
            if (this._frm == null)
            {
              this._frm = new frmWait();
              this._frm.Show();
            }
            this.listViewState.Focus();
            this._action = Action.Load;
            this.timerForm.Enabled = true;
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error(this, "buttonDelete_Click", ex);
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
      }
    }

    private void listViewState_DoubleClick(object sender, System.EventArgs e)
    {
      // A double-click edits normally and picks the item in select mode.
      if (!this._isSelectMode) this.buttonDetails_Click(sender, e);
      else this.buttonSelect_Click(sender, e);
    }

    private void timerForm_Tick(object sender, System.EventArgs e)
    {
      // The timer stays enabled while a load is running, so the request is retried on the next
      // tick.
      if (this._isLoading) return;
      try
      {
        // Disabling first makes each request run once; several keystrokes before a tick give a
        // single reload.
        this.timerForm.Enabled = false;
        switch (this._action)
        {
          case Action.Load:
            string name = this.textBoxName.Text.Trim();
            bool isWholeMatch = this.checkBoxWholeWord.Checked;
            this.LoadStateList(name, isWholeMatch);
            break;
        }
        if (this._frm != null)
        {
          this._frm.Close();
          this._frm.Dispose();
          this._frm = null;
        }
      }
      catch (Exception ex)
      {
        // The wait form is also closed on failure so it does not stay open.
        if (this._frm != null)
        {
          this._frm.Close();
          this._frm.Dispose();
          this._frm = null;
        }
        Log.Error(this, "timerForm_Tick", ex);
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
      }
    }

    /// <summary>
    /// Every keystroke requests a reload; focus goes back to the text box because the wait form has
    /// just been shown.
    /// </summary>
    private void textBoxName_TextChanged(object sender, System.EventArgs e)
    {
      if (this._isLoading) return;
      if (this._frm == null)
      {
        this._frm = new frmWait();
        this._frm.Show();
      }
      this.textBoxName.Focus();
      this._action = Action.Load;
      this.timerForm.Enabled = true;
    }

    private void checkBoxWholeWord_CheckedChanged(object sender, System.EventArgs e)
    {
      // The whole-word box shares the same reload path, so toggling it refilters with the current
      // text.
      this.textBoxName_TextChanged(sender, e);
    }

    private void listViewState_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Delete:
          // The handlers called here ignore sender and args, so passing null is enough.
          this.buttonDelete_Click(null, null);
          break;
        case Keys.Space:
          if (!this._isSelectMode) this.buttonDetails_Click(null, null);
          else this.buttonSelect_Click(null, null);
          break;
      }
    }

    private void listViewState_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      try
      {
        // Refreshes the button state as the mouse moves, since Click alone misses selection
        // changes made by keyboard.
        this.Buttons();
      }
      catch (Exception ex)
      {
        Log.Error(this, "listViewState_MouseMove", ex);
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
      }
    }

    private void listViewState_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      try
      {
        this.Buttons();
      }
      catch (Exception ex)
      {
        Log.Error(this, "listViewState_SelectedIndexChanged", ex);
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
      }
    }

    private void listViewState_Enter(object sender, System.EventArgs e)
    {
      try
      {
        this.Buttons();
      }
      catch (Exception ex)
      {
        Log.Error(this, "listViewState_Enter", ex);
        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
      }
    }

    /// <summary>
    /// Enables Delete, Details and Select only when an item is selected; outside select mode,
    /// Select is enabled but stays hidden.
    /// </summary>
    private void Buttons()
    {
      if (this.listViewState.SelectedItems.Count <= 0)
      {
        this.buttonDelete.Enabled = false;
        this.buttonDetails.Enabled = false;
        this.buttonSelect.Enabled = false;
      }
      else
      {
        this.buttonDelete.Enabled = true;
        this.buttonDetails.Enabled = true;
        this.buttonSelect.Enabled = true;
      }
    }
  }
}
