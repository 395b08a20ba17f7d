/*
 * Lets the user pick saved cuts to attach to a job held in TheJob, which must be set before the
 * form loads. On load it reads the user's options, prefills the Vin or Title filter from a new
 * job's existing cuts, shows a wait window and starts the timer. Each filter edit restarts the
 * same path, and the timer tick runs LoadCutsList to refill the list. ItemCheck keeps the checked
 * items to one group sharing a Vin, or a Title when Vin is empty, and Select copies them into
 * TheJob.Cuts. The shared _isLoading flag stops code-driven text and check changes from reloading
 * or re-running the check rules.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using LANDAVEL.Client.Framework;
using LANDAVEL.Client.EntityModel.Enum;
using LANDAVEL.Client.EntityModel;

using Accounting.ClassLibrary;

namespace Accounting {
    public partial class frmCutsList : Form {

        #region Constructor

        public frmCutsList() {
            
            // Standard Windows Forms initialization
            this.InitializeComponent();

            // Create an instance of a ListView column sorter and assign it 
            // to the ListView control.
            lvwColumnSorter = new ListViewColumnSorter();
            // Assigning the sorter makes the ListView sort through it. Its order starts as None,
            // so Compare returns 0 for every pair and rows keep their insertion order until a
            // column header is clicked.
            this.listViewCuts.ListViewItemSorter = lvwColumnSorter;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Follows the standard designer pattern: managed components such as timerForm are released
        /// only when disposing is true, and the base form is disposed on every path.
        /// </summary>
        protected override void Dispose(bool disposing) {

            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCutsList));
            this.listViewCuts = new System.Windows.Forms.ListView();
            this.columnHeaderCutId = new System.Windows.Forms.ColumnHeader();
            this.FDCode = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderOrderId = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderVin = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTimestamp = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTitle = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWidth = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLength = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderOrderTypeName = new System.Windows.Forms.ColumnHeader();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.timerForm = new System.Windows.Forms.Timer(this.components);
            this.statusBarForm = new System.Windows.Forms.StatusBar();
            this.statusBarPanelCount = new System.Windows.Forms.StatusBarPanel();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelVin = new System.Windows.Forms.Label();
            this.checkBoxWholeWord = new System.Windows.Forms.CheckBox();
            this.checkBoxJobFree = new System.Windows.Forms.CheckBox();
            this.textBoxOrder = new System.Windows.Forms.TextBox();
            this.labelSearch = new System.Windows.Forms.Label();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.buttonCheckAll = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.buttonUnCheckAll = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).BeginInit();
            this.SuspendLayout();
            // 
            // listViewCuts
            // 
            this.listViewCuts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewCuts.CheckBoxes = true;
            this.listViewCuts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCutId,
            this.FDCode,
            this.columnHeaderOrderId,
            this.columnHeaderVin,
            this.columnHeaderTimestamp,
            this.columnHeaderTitle,
            this.columnHeaderWidth,
            this.columnHeaderLength,
            this.columnHeaderOrderTypeName});
            this.listViewCuts.FullRowSelect = true;
            this.listViewCuts.GridLines = true;
            this.listViewCuts.Location = new System.Drawing.Point(0, 56);
            this.listViewCuts.Name = "listViewCuts";
            this.listViewCuts.Size = new System.Drawing.Size(917, 188);
            this.listViewCuts.TabIndex = 8;
            this.listViewCuts.UseCompatibleStateImageBehavior = false;
            this.listViewCuts.View = System.Windows.Forms.View.Details;
            this.listViewCuts.SelectedIndexChanged += new System.EventHandler(this.listViewCuts_SelectedIndexChanged);
            this.listViewCuts.Enter += new System.EventHandler(this.listViewCuts_Enter);
            this.listViewCuts.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewCuts_ColumnClick);
            this.listViewCuts.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewCuts_MouseMove);
            this.listViewCuts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewCuts_KeyDown);
            this.listViewCuts.Click += new System.EventHandler(this.listViewCuts_Click);
            this.listViewCuts.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewCuts_ItemCheck);
            // 
            // columnHeaderCutId
            // 
            this.columnHeaderCutId.Text = "Cut #";
            this.columnHeaderCutId.Width = 78;
            // 
            // FDCode
            // 
            this.FDCode.Text = "FD Code";
            this.FDCode.Width = 80;
            // 
            // columnHeaderOrderId
            // 
            this.columnHeaderOrderId.Text = "Order #";
            this.columnHeaderOrderId.Width = 52;
            // 
            // columnHeaderVin
            // 
            this.columnHeaderVin.Text = "Vin #";
            this.columnHeaderVin.Width = 150;
            // 
            // columnHeaderTimestamp
            // 
            this.columnHeaderTimestamp.Text = "Created";
            this.columnHeaderTimestamp.Width = 66;
            // 
            // columnHeaderTitle
            // 
            this.columnHeaderTitle.Text = "Title";
            this.columnHeaderTitle.Width = 275;
            // 
            // columnHeaderWidth
            // 
            this.columnHeaderWidth.Text = "Width (in)";
            this.columnHeaderWidth.Width = 57;
            // 
            // columnHeaderLength
            // 
            this.columnHeaderLength.Text = "Length (in)";
            this.columnHeaderLength.Width = 62;
            // 
            // columnHeaderOrderTypeName
            // 
            this.columnHeaderOrderTypeName.Text = "OrderType";
            this.columnHeaderOrderTypeName.Width = 63;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(3, 252);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // timerForm
            // 
            this.timerForm.Tick += new System.EventHandler(this.timerForm_Tick);
            // 
            // statusBarForm
            // 
            this.statusBarForm.Location = new System.Drawing.Point(0, 281);
            this.statusBarForm.Name = "statusBarForm";
            this.statusBarForm.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelCount});
            this.statusBarForm.ShowPanels = true;
            this.statusBarForm.Size = new System.Drawing.Size(915, 22);
            this.statusBarForm.TabIndex = 12;
            // 
            // statusBarPanelCount
            // 
            this.statusBarPanelCount.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanelCount.Name = "statusBarPanelCount";
            this.statusBarPanelCount.Text = "Count:";
            this.statusBarPanelCount.Width = 898;
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(192, 6);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(239, 20);
            this.textBoxName.TabIndex = 3;
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // labelVin
            // 
            this.labelVin.AutoSize = true;
            this.labelVin.Location = new System.Drawing.Point(168, 8);
            this.labelVin.Name = "labelVin";
            this.labelVin.Size = new System.Drawing.Size(25, 13);
            this.labelVin.TabIndex = 2;
            this.labelVin.Text = "Vin:";
            // 
            // checkBoxWholeWord
            // 
            this.checkBoxWholeWord.Location = new System.Drawing.Point(437, 4);
            this.checkBoxWholeWord.Name = "checkBoxWholeWord";
            this.checkBoxWholeWord.Size = new System.Drawing.Size(120, 24);
            this.checkBoxWholeWord.TabIndex = 4;
            this.checkBoxWholeWord.Text = "Match Whole Word";
            this.checkBoxWholeWord.CheckedChanged += new System.EventHandler(this.checkBoxWholeWord_CheckedChanged);
            // 
            // checkBoxJobFree
            // 
            this.checkBoxJobFree.Checked = true;
            this.checkBoxJobFree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxJobFree.Location = new System.Drawing.Point(563, 4);
            this.checkBoxJobFree.Name = "checkBoxJobFree";
            this.checkBoxJobFree.Size = new System.Drawing.Size(72, 24);
            this.checkBoxJobFree.TabIndex = 5;
            this.checkBoxJobFree.Text = "Job Free";
            this.checkBoxJobFree.CheckedChanged += new System.EventHandler(this.checkBoxJobFree_CheckedChanged);
            // 
            // textBoxOrder
            // 
            this.textBoxOrder.Location = new System.Drawing.Point(48, 6);
            this.textBoxOrder.Name = "textBoxOrder";
            this.textBoxOrder.Size = new System.Drawing.Size(104, 20);
            this.textBoxOrder.TabIndex = 1;
            this.textBoxOrder.TextChanged += new System.EventHandler(this.textBoxOrder_TextChanged);
            // 
            // labelSearch
            // 
            this.labelSearch.AutoSize = true;
            this.labelSearch.Location = new System.Drawing.Point(0, 8);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size(46, 13);
            this.labelSearch.TabIndex = 0;
            this.labelSearch.Text = "Order #:";
            // 
            // buttonSelect
            // 
            this.buttonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelect.Location = new System.Drawing.Point(837, 252);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(75, 23);
            this.buttonSelect.TabIndex = 11;
            this.buttonSelect.Text = "Select";
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonCheckAll
            // 
            this.buttonCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCheckAll.Location = new System.Drawing.Point(717, 252);
            this.buttonCheckAll.Name = "buttonCheckAll";
            this.buttonCheckAll.Size = new System.Drawing.Size(112, 23);
            this.buttonCheckAll.TabIndex = 10;
            this.buttonCheckAll.Text = "Check Compatible";
            this.buttonCheckAll.Click += new System.EventHandler(this.buttonCheckAll_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(0, 32);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(30, 13);
            this.labelTitle.TabIndex = 6;
            this.labelTitle.Text = "Title:";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(48, 32);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(384, 20);
            this.textBoxTitle.TabIndex = 7;
            this.textBoxTitle.TextChanged += new System.EventHandler(this.textBoxTitle_TextChanged);
            // 
            // buttonUnCheckAll
            // 
            this.buttonUnCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUnCheckAll.Location = new System.Drawing.Point(636, 252);
            this.buttonUnCheckAll.Name = "buttonUnCheckAll";
            this.buttonUnCheckAll.Size = new System.Drawing.Size(75, 23);
            this.buttonUnCheckAll.TabIndex = 13;
            this.buttonUnCheckAll.Text = "UnCheck All";
            this.buttonUnCheckAll.Click += new System.EventHandler(this.buttonUnCheckAll_Click);
            // 
            // frmCutsList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(915, 303);
            this.Controls.Add(this.buttonUnCheckAll);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonCheckAll);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.statusBarForm);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.listViewCuts);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelVin);
            this.Controls.Add(this.checkBoxJobFree);
            this.Controls.Add(this.textBoxOrder);
            this.Controls.Add(this.labelSearch);
            this.Controls.Add(this.checkBoxWholeWord);
            this.Controls.Add(this.textBoxTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "frmCutsList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Cuts";
            this.Load += new System.EventHandler(this.frmCuts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Load & Resize

        /// <summary>
        /// Runs once when the form is shown. It reads TheJob.Status directly, so TheJob must be set
        /// before then. The real list query is deferred to timerForm_Tick so the wait window can
        /// appear first.
        /// </summary>
        private void frmCuts_Load(object sender, EventArgs e) {

            try {
                // The text and checkbox assignments below raise TextChanged and CheckedChanged.
                // With the flag set, those handlers return at once, so setup leads to only the
                // single load armed at the end.
                _isLoading = true;

                _widthForm = this.Width;
                _heightForm = this.Height;
                // The lower bound keeps the list and the bottom buttons visible when the user
                // shrinks the form.
                this.MinimumSize = new Size(680, 336);

                // The list's starting background is saved so ItemCheck can restore it when the
                // last checked item is unchecked.
                defaultColor = this.listViewCuts.BackColor;
                selectColor = Color.Pink;

                // The options supply CutlogPath, which locates the cut log and its Thumbnails
                // folder, and CutDays, which is passed on to the query.
                _options = new Options(Program.CurrentUser.Username);
                _options.LoadOptionsPath();
                _options.LoadOptionsSettings();

                // Only a new job loads its already linked cuts. _jobCutsColl is assigned only
                // here, and buttonSelect_Click and ListView ItemCheck later read it to decide
                // whether more cuts must match them.
                if (this.TheJob.Status == LANDAVELJobStatus.New) {
                    this.buttonCheckAll.Visible = true;
                    this.buttonCheckAll.Enabled = true;
                    this.buttonSelect.Visible = true;
                    this.buttonSelect.Enabled = true;

                    JobCuts jobCuts = new JobCuts();
                    jobCuts.JobId = this.TheJob.Id;
                    _jobCutsColl = jobCuts.LoadJobCutses(null);
                    if (_jobCutsColl.Count > 0) {
                        // Only the first linked cut is used: its Vin, or its Title when the Vin is
                        // empty, becomes the filter with whole-word matching. The list then opens
                        // showing only cuts compatible with the job.
                        foreach (JobCuts jobCut in _jobCutsColl) {
                            if (jobCut.Vin.Length > 0) {
                                this.textBoxName.Text = jobCut.Vin;
                            } else {
                                this.textBoxTitle.Text = jobCut.Title;
                            }
                            this.checkBoxWholeWord.Checked = true;
                            break;
                        }
                    }
                }

                // A closed job can be browsed but not changed, so the check-compatible and select
                // buttons are hidden.
                if (this.TheJob.Status == LANDAVELJobStatus.Close) {
                    this.buttonCheckAll.Visible = false;
                    this.buttonCheckAll.Enabled = false;
                    this.buttonSelect.Visible = false;
                    this.buttonSelect.Enabled = false;
                }

                // Create the wait window
                if (_frm == null) {
                    // A non-null _frm means a wait window is already showing. The timer tick
                    // closes it and sets the field back to null.
                    _frm = new frmWait();
                    _frm.Show();
                }

                _isLoading = false;
                _action = Action.Load;
                // The timer only defers the load until the form and the wait window have painted.
                // timerForm_Tick disables it on its first tick.
                timerForm.Enabled = true;

            } catch (Exception ex) {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                _isLoading = false;
            }
        }

        /// <summary>
        /// Moves and resizes controls by the change since the last size event. Top-row filter
        /// controls stay put, checkBoxJobFree moves only sideways, buttonCancel moves only down,
        /// the list grows both ways, and every other control moves right and down.
        /// </summary>
        void frmCuts_SizeChanged(object sender, EventArgs e) {

            try {

                // Sizes below 100 pixels tall, such as a minimised window, are ignored, and the
                // stored size is left unchanged.
                if (this.Height < 100) return;

                int widthDif = this.Width - _widthForm;
                int heightDif = this.Height - _heightForm;

                // The new size is stored before the loop so the next event measures its change
                // from here and not from the form's first size.
                _widthForm = this.Width;
                _heightForm = this.Height;

                foreach (Control ctrl in this.Controls) {

                    if (ctrl.Name == "listViewCuts") {
                        ctrl.Width += widthDif;
                        ctrl.Height += heightDif;

                        // The width change is split evenly over the columns by integer division,
                        // so some pixels can be left over. With a change of 50 and 9 columns each
                        // column grows by 5, 45 in total. A negative change shrinks each column
                        // the same way.
                        int colIrometer = widthDif / ((ListView)ctrl).Columns.Count;
                        foreach (ColumnHeader colH in ((ListView)ctrl).Columns) {
                            colH.Width += colIrometer;
                        }
                        continue;
                    }

                    if (ctrl.Name == "buttonCancel") {
                        ctrl.Top += heightDif;
                        continue;
                    }

                    if (ctrl.Name == "labelSearch") {
                        continue;
                    }

                    if (ctrl.Name == "textBoxOrder") {
                        continue;
                    }

                    if (ctrl.Name == "labelTitle") {
                        continue;
                    }

                    if (ctrl.Name == "textBoxTitle") {
                        continue;
                    }

                    if (ctrl.Name == "labelVin") {
                        continue;
                    }

                    if (ctrl.Name == "textBoxName") {
                        continue;
                    }

                    if (ctrl.Name == "checkBoxWholeWord") {
                        continue;
                    }

                    if (ctrl.Name == "checkBoxJobFree") {
                        // The compound assignment moves the control right by widthDif once; the
                        // outer assignment only stores the same value again.
                        ctrl.Left = ctrl.Left += widthDif;
                        continue;
                    }

                    ctrl.Left = ctrl.Left += widthDif;
                    ctrl.Top = ctrl.Top += heightDif;

                }
            } catch (Exception ex) {
                Log.Error(this, "frmCuts_SizeChanged", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
            }
        }
        #endregion

        #region Common Actions

        private void buttonCancel_Click(object sender, EventArgs e) {

            try {

                // Setting DialogResult before Close tells the caller the dialog was cancelled.
                this.DialogResult = DialogResult.Cancel;
                this.Close();

            } catch (Exception ex) {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Load CutsList

        /// <summary>
        /// Rebuilds the list from the cut log with the given filters. An orderId of 0 comes from an
        /// empty order box. Cuts already attached to TheJob are skipped, so the same cut can't be
        /// added twice.
        /// </summary>
        private void LoadCutsList(int orderId, string title, string vin, bool isWholeMatch, bool isJobFree) {
            // The guard stops ListView ItemCheck from reacting while rows are cleared and added.
            // The finally block resets it even if the query throws.
            if (_isLoading) return;
            _isLoading = true;
            try {

            // A new ImageList is built on every load. Each row's ImageIndex is the position of its
            // thumbnail in this list and only makes sense inside it.
            ImageList imageListData = new ImageList();
            // previewIndex counts only the thumbnails actually added. A row whose file is missing
            // keeps no image, and the next found thumbnail still gets the next free slot.
            int previewIndex = -1;
            // Thumbnails are looked up in a Thumbnails folder next to the cut log file.
            string docFolder = Path.GetDirectoryName(_options.CutlogPath);
            this.listViewCuts.Items.Clear();
            // Select stays disabled until the user checks or selects something, because the old
            // choices were cleared with the rows.
            this.buttonSelect.Enabled = false;
            this.listViewCuts.SmallImageList = imageListData;

            Cuts cuts = new Cuts();
            cuts.FullPath = _options.CutlogPath;
            // A master user passes null and sees every user's cuts. Anyone else passes their own
            // username.
            CutsCollection cutsColl = cuts.LoadCutses(orderId, title, vin, isWholeMatch, isJobFree, _options.CutDays, Program.CurrentUser.Role == UserRole.MasterUser ? null : Program.CurrentUser.Username);
            if (cutsColl.Count > 0) {
                foreach (Cuts itemCuts in cutsColl) {

                    if (this.TheJob != null) {
                        if (this.TheJob.Cuts.Count > 0) {
                            // Cuts whose Id matches a CutID already on the job are left out of the
                            // list.
                            Predicate<CutInfo> predicate = c => c.CutID == itemCuts.Id;
                            if (this.TheJob.Cuts.Find(predicate) != null) continue;
                        }
                    }

                    // Numbers use two decimals with the current culture's decimal separator, so a
                    // width of 12.5 shows as "12.50". The sorter later parses these strings back
                    // for columns 6 and 7.
                    NumberFormatInfo numberFormat = new NumberFormatInfo();
                    numberFormat.NumberDecimalDigits = 2;
                    numberFormat.NumberDecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                    // The subitem order must match the column headers: Cut #, FD Code, Order #,
                    // Vin #, Created, Title, Width, Length, OrderType. ListViewColumnSorter picks
                    // its parsing by these positions.
                    ListViewItem item = new ListViewItem(itemCuts.Id.ToString());
                    item.SubItems.Add(itemCuts.FDCode);
                    item.SubItems.Add(itemCuts.OrderId.ToString());
                    item.SubItems.Add(itemCuts.Vin);
                    item.SubItems.Add(itemCuts.TimeStamp.ToShortDateString());
                    item.SubItems.Add(itemCuts.Title);
                    item.SubItems.Add(itemCuts.Width.ToString("N", numberFormat));
                    item.SubItems.Add(itemCuts.Length.ToString("N", numberFormat));
                    item.SubItems.Add(itemCuts.OrderTypeName);
                    // The Cuts object is kept in Tag. The check rules and Select read Vin, Title
                    // and the other fields back from it.
                    item.Tag = itemCuts;
                    if (itemCuts.ThumbnailFile.Length > 0) {
                        try {
                            string cutPathImage = Path.Combine(docFolder, "Thumbnails", itemCuts.ThumbnailFile);
                            if (System.IO.File.Exists(cutPathImage)) {
                                // A thumbnail that fails to load is skipped by the empty catch,
                                // and its row is still added without an image.
                                imageListData.Images.Add(Image.FromFile(cutPathImage));
                                previewIndex++;
                                item.ImageIndex = previewIndex;
                            }
                        } catch {
                        }
                    }

                    this.listViewCuts.Items.Add(item);
                }
            }
            // The count is taken after rows matching the job's existing cuts were skipped, so it
            // shows only rows the user can pick.
            this.statusBarForm.Panels[0].Text = "Count: " + this.listViewCuts.Items.Count.ToString();
            } finally {
                _isLoading = false;
            }
        }
        #endregion
        #region Changed

        /// <summary>
        /// A second click on the same column flips the order. A click on a new column sorts it
        /// ascending. For example, clicking Created twice sorts newest first.
        /// </summary>
        private void listViewCuts_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {

            // Determine whether the column is the same as the last column clicked.
            if (e.Column == lvwColumnSorter.SortColumn) {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending) {
                    lvwColumnSorter.Order = SortOrder.Descending;
                } else {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            } else {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.listViewCuts.Sort();
        }

        /// <summary>
        /// Enables Select whenever a row is highlighted. Buttons(), run on mouse move, selection
        /// change and focus, later sets it again from the checked items.
        /// </summary>
        private void listViewCuts_Click(object sender, EventArgs e) {

            try {

                if (this.listViewCuts.SelectedItems.Count > 0) {
                    this.buttonSelect.Enabled = true;
                } else {
                    this.buttonSelect.Enabled = false;
                }

            } catch (Exception ex) {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
            }
        }

        /// <summary>
        /// Each filter handler only shows the wait window and arms the timer. The query itself runs
        /// on the next tick, so the text box shows the new text first.
        /// </summary>
        private void textBoxOrder_TextChanged(object sender, EventArgs e) {
            if (_isLoading) return;

            // Create the wait window
            if (_frm == null) {
                _frm = new frmWait();
                _frm.Show();
            }
            // Focus is set back on the edited box, likely because showing the wait window can take
            // it away.
            textBoxOrder.Focus();

            _action = Action.Load;
            timerForm.Enabled = true;
        }

        private void textBoxName_TextChanged(object sender, EventArgs e) {
            if (_isLoading) return;

            // Create the wait window
            if (_frm == null) {
                _frm = new frmWait();
                _frm.Show();
            }
            textBoxName.Focus();

            _action = Action.Load;
            timerForm.Enabled = true;
        }

        private void textBoxTitle_TextChanged(object sender, EventArgs e) {
            if (_isLoading) return;

            // Create the wait window
            if (_frm == null) {
                _frm = new frmWait();
                _frm.Show();
            }
            textBoxTitle.Focus();

            _action = Action.Load;
            timerForm.Enabled = true;
        }

        /// <summary>
        /// Both checkboxes reuse the order handler, so any filter change leads to the same deferred
        /// reload that reads all filter fields.
        /// </summary>
        private void checkBoxJobFree_CheckedChanged(object sender, EventArgs e) {

            this.textBoxOrder_TextChanged(sender, e);
        }

        private void checkBoxWholeWord_CheckedChanged(object sender, EventArgs e) {

            this.textBoxOrder_TextChanged(sender, e);
        }
        #endregion

        #region Timer

        /// <summary>
        /// Does the work that the load and filter handlers only schedule. The timer is turned off
        /// first, so each arming gives exactly one reload.
        /// </summary>
        private void timerForm_Tick(object sender, EventArgs e) {

            try {

                timerForm.Enabled = false;
                switch (_action) {

                    case Action.Load:

                        // The filters are read from the controls at tick time, so edits made since
                        // the timer was armed are included.
                        string vin = textBoxName.Text.Trim();
                        string title = textBoxTitle.Text.Trim();
                        bool isJobFree = checkBoxJobFree.Checked;
                        bool isWholeMatch = checkBoxWholeWord.Checked;
                        int orderId = 0;
                        try {
                            string orderIdtext = textBoxOrder.Text.Trim();
                            // Text that isn't a number makes int.Parse throw, and the empty catch
                            // leaves orderId at 0, meaning no order filter. A negative entry such
                            // as "-42" becomes 42 through Abs.
                            orderId = orderIdtext.Length > 0 ? int.Parse(orderIdtext) : 0;
                            orderId = System.Math.Abs(orderId);
                        } catch {
                        }
                        this.LoadCutsList(orderId, title, vin, isWholeMatch, isJobFree);
                        break;
                }

                // The wait window is closed and _frm set to null on success here, and in the catch
                // block on failure. The next filter edit can then open a new one.
                if (_frm != null) {
                    _frm.Close();
                    _frm.Dispose();
                    _frm = null;
                }


            } catch (Exception ex) {
                // Close the wait window
                if (_frm != null) {
                    _frm.Close();
                    _frm.Dispose();
                    _frm = null;
                }

                Log.Error(this, "timerForm_Tick", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
            }
        }
        #endregion

        #region Event

        /// <summary>
        /// Copies every checked cut into TheJob.Cuts and closes the dialog with OK. The Enter and
        /// Space keys also call it with null arguments.
        /// </summary>
        private void buttonSelect_Click(object sender, EventArgs e) {

            try {

                if (this.TheJob.Status == LANDAVELJobStatus.Close) return;
                // An empty selection is accepted only when the job already has linked cuts. A new
                // job with no cuts needs at least one checked item.
                if (this.listViewCuts.CheckedItems.Count == 0 && _jobCutsColl.Count == 0) {
                    MessageBox.Show("At least one item should be selected", @"Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Cuts cuts = null;
                // Each checked row's Cuts object becomes a new CutInfo, with its order type
                // wrapped in a CutOrderType.
                foreach (ListViewItem item in this.listViewCuts.CheckedItems) {
                    cuts = (Cuts)item.Tag;
                    this.TheJob.Cuts.Add(new CutInfo { CutID = cuts.Id, FDCode = cuts.FDCode, Comments = cuts.Comments, Width = cuts.Width, Length = cuts.Length, OrderId = cuts.OrderId, OrderType = new CutOrderType { OrderTypeId = cuts.OrderType, FullName = cuts.OrderTypeName }, TimeStamp = cuts.TimeStamp, Title = cuts.Title, Username = cuts.Username, VIN = cuts.Vin, ThumbnailFileName = cuts.ThumbnailFile });
                }

                // For a job that had no linked cuts, its title and vehicle Vin come from the last
                // checked cut, which the loop leaves in cuts. The check rules keep the checked
                // cuts on one Vin or Title.
                if (cuts != null && _jobCutsColl.Count == 0) this.TheJob.Title = cuts.Title;
                if (cuts != null && _jobCutsColl.Count == 0) {
                    if (this.TheJob.Vehicle == null) this.TheJob.Vehicle = new VehicleEntity();
                    this.TheJob.Vehicle.Vin = cuts.Vin;
                }

                this.DialogResult = DialogResult.OK;
                // Hide is used instead of Close, and DialogResult OK is set first, so the caller
                // sees OK and can read TheJob after the dialog ends.
                Hide();

            } catch (Exception ex) {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region MouseMove

        private void listViewCuts_MouseMove(object sender, MouseEventArgs e) {

            try {

                // Mouse movement over the list refreshes the button states from the current
                // checks, because ItemCheck changes them without calling Buttons().
                Buttons();
            } catch (Exception ex) {
                Log.Error(this, "listViewCarYear_MouseMove", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
            }
        }

        /// <summary>
        /// Check Compatible, Select and UnCheck All are enabled only while at least one item is
        /// checked.
        /// </summary>
        private void Buttons() {

            if (this.listViewCuts.CheckedItems.Count > 0) {
                this.buttonCheckAll.Enabled = true;
                this.buttonSelect.Enabled = true;
                this.buttonUnCheckAll.Enabled = true;
            } else {
                this.buttonCheckAll.Enabled = false;
                this.buttonSelect.Enabled = false;
                this.buttonUnCheckAll.Enabled = false;
            }
        }
        #endregion

        #region SelectedIndexChanged

        private void listViewCuts_SelectedIndexChanged(object sender, EventArgs e) {

            try {

                Buttons();
            } catch (Exception ex) {
                Log.Error(this, "listViewCuts_SelectedIndexChanged", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
            }
        }

        private void listViewCuts_Enter(object sender, EventArgs e) {

            try {

                Buttons();
            } catch (Exception ex) {

                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region KeyBoard

        private void listViewCuts_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Return:
                case Keys.Space:
                    // Enter or Space on the list acts like the Select button.
                    this.buttonSelect_Click(null, null);
                    break;
                default:
                    break;
            }

        }
        #endregion

        #region ItemChecked

        /// <summary>
        /// Keeps checks to one group. ItemCheck fires before the check state changes, so
        /// CheckedItems still holds the old set. Returning early leaves e.NewValue as set, and the
        /// finally block still runs.
        /// </summary>
        private void listViewCuts_ItemCheck(object sender, ItemCheckEventArgs e) {
            // Setting item.Checked inside this handler raises ItemCheck again. The flag makes
            // those nested calls return at once, so the rules run only for the user's own click.
            if (_isLoading) return;
            _isLoading = true;

            try {

                // First check with nothing checked yet. The clicked cut becomes the group's key.
                if (this.listViewCuts.CheckedItems.Count == 0) {
                    if (e.NewValue == CheckState.Checked) {
                        Cuts cutsFirst = new Cuts();
                        cutsFirst.FullPath = _options.CutlogPath;
                        // The Cuts object built just above is replaced by the row's Tag. Only the
                        // Tag is used.
                        cutsFirst = (Cuts)this.listViewCuts.Items[e.Index].Tag;

                        // A new job's existing cuts set the key: the first linked cut's Vin, or
                        // its Title when its Vin is empty, must match the clicked cut, or the
                        // check is refused.
                        if (_jobCutsColl != null && _jobCutsColl.Count > 0) {
                            foreach (JobCuts jobCuts in _jobCutsColl) {
                                if (jobCuts.Vin.Length > 0) {
                                    if (jobCuts.Vin != cutsFirst.Vin) {
                                        e.NewValue = CheckState.Unchecked;
                                        MessageBox.Show("You can't select the Cuts with other Vin.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return;
                                    }
                                } else {
                                    if (jobCuts.Title != cutsFirst.Title) {
                                        e.NewValue = CheckState.Unchecked;
                                        MessageBox.Show("You can't select the Cuts with other Title.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return;
                                    }
                                }
                                break;
                            }
                        }

                        // Every row sharing the key's Vin, or its Title when the key has no Vin,
                        // is highlighted and checked. The clicked row is included. For example,
                        // clicking a cut with a Vin checks every listed cut with that Vin.
                        foreach (ListViewItem item in this.listViewCuts.Items) {
                            Cuts cutsCur = new Cuts();
                            cutsCur = (Cuts)item.Tag;
                            if (cutsFirst.Vin.Length > 0) {
                                if (cutsFirst.Vin == cutsCur.Vin) {
                                    item.BackColor = selectColor;
                                    item.Checked = true;
                                }
                            } else {
                                if (cutsFirst.Title == cutsCur.Title) {
                                    item.BackColor = selectColor;
                                    item.Checked = true;
                                }
                            }

                        }
                    }
                }

                // When the item being unchecked is the only checked one, every highlight is
                // cleared because no group remains.
                if (this.listViewCuts.CheckedItems.Count > 0) {
                    if (this.listViewCuts.CheckedItems.Count == 1) {
                        if (this.listViewCuts.CheckedIndices[0] == e.Index &&
                           e.NewValue == CheckState.Unchecked) {
                            foreach (ListViewItem item in this.listViewCuts.Items) {
                                item.BackColor = defaultColor;
                            }
                        }
                    }
                }

                // When another item is checked while a group exists, it must share the first
                // checked item's Vin, or its Title when that item has no Vin. Otherwise the check
                // is refused.
                if (this.listViewCuts.CheckedItems.Count > 0) {
                    if (e.NewValue == CheckState.Checked) {
                        Cuts cutsFirst = new Cuts();
                        cutsFirst = (Cuts)this.listViewCuts.CheckedItems[0].Tag;

                        Cuts cutsCur = new Cuts();
                        cutsCur = (Cuts)this.listViewCuts.Items[e.Index].Tag;

                        if (cutsFirst.Vin.Length > 0) {
                            if (cutsFirst.Vin != cutsCur.Vin) {
                                MessageBox.Show("You can't select the Cuts with other Vin.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                e.NewValue = CheckState.Unchecked;
                                return;
                            }
                        } else {
                            if (cutsFirst.Title != cutsCur.Title) {
                                MessageBox.Show("You can't select the Cuts with other Title.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                e.NewValue = CheckState.Unchecked;
                                return;
                            }
                        }
                        // The accepted item gets the group highlight. After the first-check branch
                        // this runs again and highlights the clicked item a second time, which
                        // changes nothing.
                        this.listViewCuts.Items[e.Index].BackColor = selectColor;
                    }
                }

            } catch (Exception ex) {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                _isLoading = false;
                // refused: Mono's ListView ticks the item all the same
                if (e.NewValue == CheckState.Unchecked && e.CurrentValue == CheckState.Unchecked) {
                    // BeginInvoke runs the uncheck after this handler returns and the control has
                    // applied its own state. That way the refused item ends up unchecked.
                    this.BeginInvoke(new MethodInvoker(delegate { this.listViewCuts.Items[e.Index].Checked = false; }));
                }
            }
        }
        #endregion

        #region Check
        /// <summary>
        /// Checks every listed cut matching the first checked cut in both Vin and Title. It first
        /// refuses to run if the already checked items don't form one group.
        /// </summary>
        private void buttonCheckAll_Click(object sender, EventArgs e) {
            if (_isLoading) return;
            // With the flag set, the item.Checked changes below pass through ItemCheck without its
            // rules or highlighting. The return with nothing checked still clears the flag in the
            // finally block.
            _isLoading = true;
            Log.Write(this, "buttonCheckAll_Click");

            try {
                if (listViewCuts.CheckedItems.Count == 0) return;

                // CheckedIndices[0] is the lowest checked row in list order, and that row is used
                // as the reference cut.
                int checkedIndex = this.listViewCuts.CheckedIndices[0];
                Cuts cuts = new Cuts();
                cuts = (Cuts)this.listViewCuts.Items[checkedIndex].Tag;

                if (this.listViewCuts.CheckedItems.Count > 1) {
                    foreach (ListViewItem item in this.listViewCuts.CheckedItems) {
                        Cuts cutsCur = new Cuts();
                        cutsCur = (Cuts)item.Tag;
                        if (cutsCur.Vin.Length > 0) {
                            if (cutsCur.Vin != cuts.Vin) {
                                MessageBox.Show("You can't select the Cuts with other Vin.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        } else {
                            if (cutsCur.Title != cuts.Title) {
                                MessageBox.Show("You can't select the Cuts with other Title.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                    }
                }

                foreach (ListViewItem item in this.listViewCuts.Items) {
                    Cuts cutsCur = new Cuts();
                    cutsCur = (Cuts)item.Tag;
                    // Matching here needs both Vin and Title to be equal, which is stricter than
                    // the Vin-or-Title rule in ItemCheck.
                    if (cuts.Vin == cutsCur.Vin && cuts.Title == cutsCur.Title)
                        item.Checked = true;
                }
                _isLoading = false;

            } catch (Exception ex) {
                Log.Error(this, "buttonCheckAll_Click", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                _isLoading = false;
            }
        }

        /// <summary>
        /// Unchecks every checked row. Each change goes through ItemCheck without the _isLoading
        /// guard, so unchecking the last one clears the highlights. The button states are refreshed
        /// afterwards.
        /// </summary>
        private void buttonUnCheckAll_Click(object sender, EventArgs e) {
            try {

                foreach (ListViewItem item in this.listViewCuts.CheckedItems) {
                    item.Checked = false;
                }
                Buttons();

            } catch (Exception ex) {
                Log.Error(this, "buttonUnCheckAll_Click", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Sort ListView Column

        // This class is an implementation of the 'IComparer' interface.
        private class ListViewColumnSorter : IComparer {

            // Specifies the column to be sorted
            private int ColumnToSort;
            // Specifies the order in which to sort (i.e. 'Ascending').
            private SortOrder OrderOfSort;
            // Case insensitive comparer object
            private CaseInsensitiveComparer ObjectCompare;

            // Constructor
            public ListViewColumnSorter() {
                // Initialize the column to '0'
                ColumnToSort = 0;

                // Initialize the sort order to 'none'
                OrderOfSort = SortOrder.None;

                // Initialize the CaseInsensitiveComparer object
                ObjectCompare = new CaseInsensitiveComparer();
            }

            // This method is inherited from the IComparer interface. It compares the two objects
            // passed using a case insensitive comparison.
            public int Compare(object x, object y) {
                // Compare reads the subitem at ColumnToSort from both rows. The ascending result
                // is negated for Descending and replaced by 0 when the order is None.
                int compareResult;
                ListViewItem listviewX, listviewY;

                // Cast the objects to be compared to ListViewItem objects
                listviewX = (ListViewItem)x;
                listviewY = (ListViewItem)y;

                // Columns are parsed by position: 0 (Cut #) as int, 4 (Created) as a date, and 6
                // and 7 (Width, Length) as decimals. This way 9 sorts before 10 and dates sort by
                // time, not as text. Every other column compares text without regard to case.
                switch (ColumnToSort) {
                    case 0:
                        // Convert throws if a cell can't be parsed as the column's type. The
                        // ListView's Sort call then fails with that exception.
                        compareResult = ObjectCompare.Compare(Convert.ToInt32(listviewX.SubItems[ColumnToSort].Text),
                                                                  Convert.ToInt32(listviewY.SubItems[ColumnToSort].Text));
                        break;
                    case 4:
                        compareResult = ObjectCompare.Compare(Convert.ToDateTime(listviewX.SubItems[ColumnToSort].Text),
                                                                  Convert.ToDateTime(listviewY.SubItems[ColumnToSort].Text));
                        break;
                    case 6:
                        compareResult = ObjectCompare.Compare(Convert.ToDecimal(listviewX.SubItems[ColumnToSort].Text),
                                                                  Convert.ToDecimal(listviewY.SubItems[ColumnToSort].Text));
                        break;
                    case 7:
                        compareResult = ObjectCompare.Compare(Convert.ToDecimal(listviewX.SubItems[ColumnToSort].Text),
                                                                  Convert.ToDecimal(listviewY.SubItems[ColumnToSort].Text));
                        break;
                    default:
                        // Compare the two items
                        compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text,
                                                                  listviewY.SubItems[ColumnToSort].Text);
                        break;
                }

                // Calculate correct return value based on object comparison
                if (OrderOfSort == SortOrder.Ascending) {
                    // Ascending sort is selected, return normal result of compare operation
                    return compareResult;
                } else if (OrderOfSort == SortOrder.Descending) {
                    // Descending sort is selected, return negative result of compare operation
                    return (-compareResult);
                } else {
                    // Return '0' to indicate they are equal
                    return 0;
                }
            }

            // Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
            public int SortColumn {
                // Changing SortColumn doesn't re-sort by itself. listViewCuts_ColumnClick calls
                // Sort after setting both values.
                set {
                    ColumnToSort = value;
                }
                get {
                    return ColumnToSort;
                }
            }

            // Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
            public SortOrder Order {
                set {
                    OrderOfSort = value;
                }
                get {
                    return OrderOfSort;
                }
            }
        }
        #endregion
    }

    #region Public

    partial class frmCutsList {

        /// <summary>
        /// The form's size as of the last size event. frmCuts_Load sets it and the resize handler
        /// moves controls by the difference from it.
        /// </summary>
        private int _widthForm = 0;
        private int _heightForm = 0;

        /// <summary>
        /// The cuts already linked to TheJob. It stays null unless the job was New when the form
        /// loaded.
        /// </summary>
        JobCutsCollection _jobCutsColl = null;

        // Components
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Tells timerForm_Tick what to do when it fires. Every caller in this form sets Load.
        /// </summary>
        Action _action = Action.Load;
        /// <summary>
        /// The wait window while a load is pending, or null when none is showing.
        /// </summary>
        private frmWait _frm = null;

        // Variables Private
        bool _isLoading = false;

        // Variables Local
        Options _options = null;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView listViewCuts;
        private System.Windows.Forms.ColumnHeader columnHeaderOrderId;
        private System.Windows.Forms.ColumnHeader columnHeaderTitle;
        private System.Windows.Forms.ColumnHeader columnHeaderWidth;
        private System.Windows.Forms.ColumnHeader columnHeaderLength;
        private System.Windows.Forms.ColumnHeader columnHeaderTimestamp;
        private System.Windows.Forms.ColumnHeader columnHeaderCutId;
        private System.Windows.Forms.Timer timerForm;
        private System.Windows.Forms.StatusBar statusBarForm;
        private System.Windows.Forms.StatusBarPanel statusBarPanelCount;
        private System.Windows.Forms.CheckBox checkBoxWholeWord;
        private System.Windows.Forms.CheckBox checkBoxJobFree;
        private System.Windows.Forms.TextBox textBoxOrder;
        private System.Windows.Forms.Label labelSearch;
        private System.Windows.Forms.Button buttonSelect;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelVin;
        private System.Windows.Forms.ColumnHeader columnHeaderVin;
        private System.Windows.Forms.ColumnHeader columnHeaderOrderTypeName;
        private System.Windows.Forms.Button buttonCheckAll;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TextBox textBoxTitle;
        /// <summary>
        /// The list's starting background, saved in frmCuts_Load and used to clear highlights.
        /// </summary>
        Color defaultColor;
        /// <summary>
        /// The highlight color for checked groups, set to pink in frmCuts_Load.
        /// </summary>
        Color selectColor;
        private Button buttonUnCheckAll;
        private ColumnHeader FDCode;

        // Variables Collection
        private ListViewColumnSorter lvwColumnSorter;

        // Form properties

        #region TheJob

        private LANDAVEL.Client.EntityModel.JobInfo _TheJob = null;
        /// <summary>
        /// The job being edited. The caller sets it before showing the form. Select adds the chosen
        /// cuts to its Cuts list, and for a job with no linked cuts also sets its Title and
        /// Vehicle.Vin.
        /// </summary>
        public LANDAVEL.Client.EntityModel.JobInfo TheJob {
            get { return _TheJob; }
            set { _TheJob = value; }
        }
        #endregion
        #endregion
    }
}
