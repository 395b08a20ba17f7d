/*
 * Edits one Project in a modal dialog: its created date, description and customer address, plus a
 * grid of its jobs with their costs. All handlers share the fields _theProject and
 * _projectCustomer. Load saves a project that is still new, loads its customer and draws the form;
 * if a New project has no customer, a timer opens the customer picker and then the new-job dialog.
 * Toolbar toggle buttons move the status from New to Invoice to Closed, or from Invoice back to
 * New. _isLoading stops the CheckedChanged handlers from treating changes made by DrawForm as user
 * clicks. Context-menu items start report builds on the shared Program.reportingController, and
 * its completion event opens the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;

using Accounting.ClassLibrary;
using LANDAVEL.Client.Reports.Model.Enum;
using TalneVan.Helpers;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
using LANDAVEL.Client.Framework.Helpers;

namespace Accounting
{
	/// <summary>
	/// Dialog bound to the Project passed in by the caller. Changes are written through
	/// Project.UpdateProject as they happen, not only when OK is pressed.
	/// </summary>
	public class frmProject : System.Windows.Forms.Form
	{
		/// <summary>
		/// Chooses what timerForm_Tick does when it fires.
		/// </summary>
		enum Action
		{
			SelectCustomer,
			NewJob,
		}

		private System.Windows.Forms.Button			buttonOK;
		private System.ComponentModel.IContainer	components = null;
		private System.Windows.Forms.Label			labelCreated1;
		/// <summary>
		/// Re-entrancy guard. DrawForm sets it while it changes the Checked state of the status
		/// buttons, so the CheckedChanged handlers return at once instead of changing the status.
		/// timerForm_Tick also waits while it is set.
		/// </summary>
		bool _isLoading = false;
		Project _theProject = null;
		ProjectCustomer _projectCustomer = null;
		/// <summary>
		/// Holds the Id of the last job edited in the details dialog, not a grid row index.
		/// </summary>
		private int _selectedIndex = -1;
		private Action _action = Action.SelectCustomer;

		public Project TheProject 
		{
			get { return _theProject; }
			set { _theProject = value; }
		}

		private System.Windows.Forms.Button buttonCustomer;
		private System.Windows.Forms.GroupBox groupBoxCustomer;
		private System.Windows.Forms.Label labelCustomer;
		private System.Windows.Forms.TextBox textBoxDescription;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Timer timerForm;
		private System.Windows.Forms.DateTimePicker dateTimePickerCreated;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButtonJDel;
		private System.Windows.Forms.ToolStripButton toolStripButtonJNew;
		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripButton toolStripButtonNew;
		private System.Windows.Forms.ToolStripButton toolStripButtonInvoice;
		private System.Windows.Forms.ToolStripButton toolStripButtonClose;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripLabel toolStripLabelTotal;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripLabel toolStripLabelId;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private DataGridView dataGridView1;
		private ToolStripMenuItem jobReportToolStripMenuItem;
		private ToolStripMenuItem invoiceToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator3;

		/// <summary>
		/// Builds the grid columns in code. Their order fixes the cell positions that LoadJobList
		/// fills.
		/// </summary>
		public frmProject(Project project)
		{
			InitializeComponent();
			// Subscribes to the static controller. Dispose must detach these handlers, or the
			// controller keeps the form referenced and keeps calling it after it closes.
			Program.reportingController.OperationCompleted += new EventHandler<OperationsEventArgs>(reportController_OperationCompleted);
			Program.reportingController.OperationFailed += new EventHandler<OperationsEventArgs>(reportController_OperationFailed);
			Program.reportingController.OperationStarted += new EventHandler<OperationsEventArgs>(reportController_OperationStarted);

			
			// If a column is added, removed or reordered here, the object array in LoadJobList
			// must change to match.
			DataGridViewColumn column = new DataGridViewColumn();
			column.CellTemplate = new DataGridViewTextBoxCell();
			column.Name = "Id";
			column.Width = 60;
			column.HeaderText = "Job #";
			// Automatic sorting compares cell values. The cost columns hold currency strings built
			// in LoadJobList, so they sort as text.
			column.SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView1.Columns.Add(column);

			column = new DataGridViewColumn();
			column.CellTemplate = new DataGridViewTextBoxCell();
			column.Name = "Title";
			column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			column.HeaderText = "Title";
			column.SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView1.Columns.Add(column);

			column = new DataGridViewColumn();
			column.CellTemplate = new DataGridViewTextBoxCell();
			column.Name = "Status";
			column.Width = 40;
			column.HeaderText = "Status";
			column.SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView1.Columns.Add(column);

			column = new DataGridViewColumn();
			column.CellTemplate = new DataGridViewTextBoxCell();
			column.Name = "Labor cost";
			column.Width = 100;
			column.HeaderText = "Labor cost";
			column.SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView1.Columns.Add(column);

			column = new DataGridViewColumn();
			column.CellTemplate = new DataGridViewTextBoxCell();
			column.Name = "Material cost";
			column.Width = 100;
			column.HeaderText = "Material cost";
			column.SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView1.Columns.Add(column);

			column = new DataGridViewColumn();
			column.CellTemplate = new DataGridViewTextBoxCell();
			column.Name = "Total cost";
			column.Width = 100;
			column.HeaderText = "Total cost";
			column.SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView1.Columns.Add(column);

			column = new DataGridViewColumn();
			column.CellTemplate = new DataGridViewTextBoxCell();
			column.Name = "Revenue";
			column.Width = 100;
			column.HeaderText = "Revenue";
			column.SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView1.Columns.Add(column);

			// Stored only after the controls exist. Nothing reads it until Load, so a caller may
			// also replace it through TheProject before showing the form.
			_theProject = project;
		}
		/// <summary>
		/// Detaching with new delegate instances works because delegates compare equal by target
		/// and method. This runs before the disposing check, so it happens on both dispose paths.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			Program.reportingController.OperationCompleted -= new EventHandler<OperationsEventArgs>(reportController_OperationCompleted);
			Program.reportingController.OperationFailed -= new EventHandler<OperationsEventArgs>(reportController_OperationFailed);
			Program.reportingController.OperationStarted -= new EventHandler<OperationsEventArgs>(reportController_OperationStarted);
			
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout. buttonOK is both AcceptButton and CancelButton and has DialogResult OK,
		/// so Enter and Esc both click it, which saves and closes the form.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProject));
			this.buttonOK = new System.Windows.Forms.Button();
			this.dateTimePickerCreated = new System.Windows.Forms.DateTimePicker();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonCustomer = new System.Windows.Forms.Button();
			this.groupBoxCustomer = new System.Windows.Forms.GroupBox();
			this.labelCustomer = new System.Windows.Forms.Label();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.jobReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.invoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.labelCreated1 = new System.Windows.Forms.Label();
			this.timerForm = new System.Windows.Forms.Timer(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonJDel = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonJNew = new System.Windows.Forms.ToolStripButton();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonInvoice = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonClose = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabelTotal = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabelId = new System.Windows.Forms.ToolStripLabel();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.groupBoxCustomer.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(830, 493);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// dateTimePickerCreated
			// 
			this.dateTimePickerCreated.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerCreated.Location = new System.Drawing.Point(81, 28);
			this.dateTimePickerCreated.Name = "dateTimePickerCreated";
			this.dateTimePickerCreated.Size = new System.Drawing.Size(112, 20);
			this.dateTimePickerCreated.TabIndex = 19;
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Location = new System.Drawing.Point(430, 70);
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxDescription.Size = new System.Drawing.Size(475, 56);
			this.textBoxDescription.TabIndex = 13;
			this.textBoxDescription.Validated += new System.EventHandler(this.textBoxDescription_Validated);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(427, 54);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(63, 13);
			this.label1.TabIndex = 12;
			this.label1.Text = "Description:";
			// 
			// buttonCustomer
			// 
			this.buttonCustomer.Image = ((System.Drawing.Image)(resources.GetObject("buttonCustomer.Image")));
			this.buttonCustomer.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonCustomer.Location = new System.Drawing.Point(22, 54);
			this.buttonCustomer.Name = "buttonCustomer";
			this.buttonCustomer.Size = new System.Drawing.Size(84, 20);
			this.buttonCustomer.TabIndex = 10;
			this.buttonCustomer.Text = "Customer";
			this.buttonCustomer.Click += new System.EventHandler(this.buttonCustomer_Click);
			// 
			// groupBoxCustomer
			// 
			this.groupBoxCustomer.Controls.Add(this.labelCustomer);
			this.groupBoxCustomer.Location = new System.Drawing.Point(10, 54);
			this.groupBoxCustomer.Name = "groupBoxCustomer";
			this.groupBoxCustomer.Size = new System.Drawing.Size(384, 72);
			this.groupBoxCustomer.TabIndex = 11;
			this.groupBoxCustomer.TabStop = false;
			// 
			// labelCustomer
			// 
			this.labelCustomer.Location = new System.Drawing.Point(8, 24);
			this.labelCustomer.Name = "labelCustomer";
			this.labelCustomer.Size = new System.Drawing.Size(360, 40);
			this.labelCustomer.TabIndex = 0;
			this.labelCustomer.Text = "...";
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jobReportToolStripMenuItem,
            this.invoiceToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(153, 70);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// jobReportToolStripMenuItem
			// 
			this.jobReportToolStripMenuItem.Image = global::Accounting.Properties.Resources.pdf;
			this.jobReportToolStripMenuItem.Name = "jobReportToolStripMenuItem";
			this.jobReportToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.jobReportToolStripMenuItem.Text = "Job report";
			this.jobReportToolStripMenuItem.Click += new System.EventHandler(this.jobReportToolStripMenuItem_Click);
			// 
			// invoiceToolStripMenuItem
			// 
			this.invoiceToolStripMenuItem.Image = global::Accounting.Properties.Resources.pdf;
			this.invoiceToolStripMenuItem.Name = "invoiceToolStripMenuItem";
			this.invoiceToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.invoiceToolStripMenuItem.Text = "Invoice";
			this.invoiceToolStripMenuItem.Click += new System.EventHandler(this.invoiceToolStripMenuItem_Click);
			// 
			// labelCreated1
			// 
			this.labelCreated1.AutoSize = true;
			this.labelCreated1.Location = new System.Drawing.Point(9, 31);
			this.labelCreated1.Name = "labelCreated1";
			this.labelCreated1.Size = new System.Drawing.Size(50, 13);
			this.labelCreated1.TabIndex = 6;
			this.labelCreated1.Text = "Created :";
			// 
			// timerForm
			// 
			this.timerForm.Tick += new System.EventHandler(this.timerForm_Tick);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.dataGridView1);
			this.panel1.Controls.Add(this.toolStrip1);
			this.panel1.Location = new System.Drawing.Point(0, 132);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(917, 355);
			this.panel1.TabIndex = 2;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(0, 25);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(917, 330);
			this.dataGridView1.TabIndex = 16;
			this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentDoubleClick);
			this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonJDel,
            this.toolStripSeparator3,
            this.toolStripButtonJNew});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(917, 25);
			this.toolStrip1.TabIndex = 15;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButtonJDel
			// 
			this.toolStripButtonJDel.Image = global::Accounting.Properties.Resources.cross;
			this.toolStripButtonJDel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonJDel.Name = "toolStripButtonJDel";
			this.toolStripButtonJDel.Size = new System.Drawing.Size(60, 22);
			this.toolStripButtonJDel.Text = "Delete";
			this.toolStripButtonJDel.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonJNew
			// 
			this.toolStripButtonJNew.Image = global::Accounting.Properties.Resources.add;
			this.toolStripButtonJNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonJNew.Name = "toolStripButtonJNew";
			this.toolStripButtonJNew.Size = new System.Drawing.Size(51, 22);
			this.toolStripButtonJNew.Text = "New";
			this.toolStripButtonJNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// toolStrip2
			// 
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonInvoice,
            this.toolStripButtonClose,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.toolStripLabelTotal,
            this.toolStripSeparator2,
            this.toolStripLabel2,
            this.toolStripLabelId});
			this.toolStrip2.Location = new System.Drawing.Point(0, 0);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(917, 25);
			this.toolStrip2.TabIndex = 3;
			this.toolStrip2.Text = "toolStrip2";
			// 
			// toolStripButtonNew
			// 
			this.toolStripButtonNew.CheckOnClick = true;
			this.toolStripButtonNew.Image = global::Accounting.Properties.Resources.add;
			this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonNew.Name = "toolStripButtonNew";
			this.toolStripButtonNew.Size = new System.Drawing.Size(51, 22);
			this.toolStripButtonNew.Text = "New";
			this.toolStripButtonNew.CheckedChanged += new System.EventHandler(this.radioButtonStatusNew_CheckedChanged);
			// 
			// toolStripButtonInvoice
			// 
			this.toolStripButtonInvoice.CheckOnClick = true;
			this.toolStripButtonInvoice.Image = global::Accounting.Properties.Resources.accept;
			this.toolStripButtonInvoice.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonInvoice.Name = "toolStripButtonInvoice";
			this.toolStripButtonInvoice.Size = new System.Drawing.Size(65, 22);
			this.toolStripButtonInvoice.Text = "Invoice";
			this.toolStripButtonInvoice.CheckedChanged += new System.EventHandler(this.radioButtonStatusInvioce_CheckedChanged);
			this.toolStripButtonInvoice.Click += new System.EventHandler(this.toolStripButtonInvoice_Click);
			// 
			// toolStripButtonClose
			// 
			this.toolStripButtonClose.CheckOnClick = true;
			this.toolStripButtonClose.Image = global::Accounting.Properties.Resources.cross;
			this.toolStripButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonClose.Name = "toolStripButtonClose";
			this.toolStripButtonClose.Size = new System.Drawing.Size(56, 22);
			this.toolStripButtonClose.Text = "Close";
			this.toolStripButtonClose.CheckedChanged += new System.EventHandler(this.radioButtonStatusClose_CheckedChanged);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(39, 22);
			this.toolStripLabel1.Text = "Total: ";
			// 
			// toolStripLabelTotal
			// 
			this.toolStripLabelTotal.Name = "toolStripLabelTotal";
			this.toolStripLabelTotal.Size = new System.Drawing.Size(22, 22);
			this.toolStripLabelTotal.Text = "0.0";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(60, 22);
			this.toolStripLabel2.Text = "Project #: ";
			// 
			// toolStripLabelId
			// 
			this.toolStripLabelId.Name = "toolStripLabelId";
			this.toolStripLabelId.Size = new System.Drawing.Size(0, 22);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Location = new System.Drawing.Point(0, 519);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(917, 22);
			this.statusStrip1.TabIndex = 20;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// frmProject
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(917, 541);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.dateTimePickerCreated);
			this.Controls.Add(this.textBoxDescription);
			this.Controls.Add(this.toolStrip2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonCustomer);
			this.Controls.Add(this.groupBoxCustomer);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.labelCreated1);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProject";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Project";
			this.Load += new System.EventHandler(this.frmProject_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmProject_Closing);
			this.groupBoxCustomer.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void frmProject_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Id 0 means the project is not stored yet. Inserting it first gives it an Id,
				// which new jobs copy into their ProjectId.
				if(_theProject.Id==0)
                    _theProject.InsertProject();
                
                //load customer
                _projectCustomer = new ProjectCustomer();
                _projectCustomer.Id = _theProject.CustomerId;
                _projectCustomer.LoadProjectCustomer();
                
                // Quick is shown and handled as New. The change is stored only when a later
                // UpdateProject call saves the project.
                if(_theProject.Status == ProjectStatus.Quick)
                    _theProject.Status = ProjectStatus.New;

                //show project info  
                DrawForm();

                // A New project without a customer gets the customer picker from the timer. The
                // picker then opens after Load returns, over a form that is already visible.
                if (_theProject.Status == ProjectStatus.New)
                {
                    if(_theProject.CustomerId == 0)
                    {
                        _action = Action.SelectCustomer;
                        timerForm.Enabled = true;
                    }
                }
                
            }
			catch(Exception err)
			{
				// Errors are shown and the form stays open with whatever loaded before the
				// failure.
				MessageBox.Show(err.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Empty handler: closing is never cancelled here.
		/// </summary>
		private void frmProject_Closing(object sender , CancelEventArgs e)
		{
			try
			{
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
			}
		}


		/// <summary>
		/// Runs for every report the shared controller completes, not only those started here.
		/// OutParameters[1] is used as the output file path; it is quoted and passed to
		/// explorer.exe, which opens it.
		/// </summary>
		void reportController_OperationCompleted(object sender, OperationsEventArgs e)
		{
			object[] result = e.State.OutParameters;
			if (result != null)
			{
				System.Diagnostics.ProcessStartInfo processInfo =
				   new System.Diagnostics.ProcessStartInfo("explorer.exe");
				processInfo.Arguments = string.Format("\"{0}\"", result[1]);
				System.Diagnostics.Process.Start(processInfo);
				// The progress form is hidden only when a result is present.
				AsyncFormHelper.HideForm(Program.ProgressForm);
			}
		}
		void reportController_OperationStarted(object sender, OperationsEventArgs e)
		{
		}
		/// <summary>
		/// Shows the controller's failure message with an error icon.
		/// </summary>
		void reportController_OperationFailed(object sender, OperationsEventArgs e)
		{
			AsyncFormHelper.ShowMessage(this, e.State.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Saves the picker date and recomputes Total from every job of the project. LoadJobs gets
		/// a null second argument here, unlike the user-dependent grid load. The button's
		/// DialogResult closes the form even when an error is shown.
		/// </summary>
		private void buttonOK_Click(object sender , EventArgs e)
		{
			try
			{
                _theProject.Created = dateTimePickerCreated.Value;

                //calculate project.total
                List<JobInfo> jobInfoList = Program.AccountingService.LoadJobs(_theProject.Id, null);
                // Reset before summing, so pressing OK twice doesn't double the total. Example:
                // jobs with TotalCost 100 and 250 give Total 350.
                _theProject.Total = 0;
                foreach(JobInfo job in jobInfoList)
                {
                    // Costs are recalculated before TotalCost is read, so the sum uses current
                    // figures.
                    AccountingHelper.RecalculateCostsWithinJob(job);
                    _theProject.Total += job.TotalCost;
                }

                _theProject.UpdateProject();
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Reloads the grid and redraws every control from _theProject. Returns at once if the
		/// guard is already set, so callers inside a status handler must clear _isLoading first, or
		/// the redraw is skipped.
		/// </summary>
		private void DrawForm()
		{
			if (_isLoading) return;
			_isLoading = true;

			LoadJobList();

			toolStripLabelId.Text = _theProject.Id.ToString();
			dateTimePickerCreated.Value = _theProject.Created;
			// The "c" format uses the current culture's currency symbol and decimals.
			toolStripLabelTotal.Text = _theProject.Total.ToString("c");

			this.Text = "Project # " + _theProject.Id.ToString();
				

			textBoxDescription.Text = _theProject.Description;
			// Builds three address lines from the customer. With Id 0 the label is cleared.
			string s = "";
			if (_projectCustomer.Id > 0)
			{
				s = _projectCustomer.Name + Environment.NewLine +
					_projectCustomer.Address + Environment.NewLine +
					_projectCustomer.City + ", " + _projectCustomer.State + " " + _projectCustomer.Zip;
			}
			else
			{
				s = "";
			}
			// With all fields empty the text is two newlines, a comma and spaces. Trim leaves ",",
			// which the next line clears.
			s = s.Trim();
			if(s==",") s = "";
			labelCustomer.Text = s;
			// Each status enables only the actions it allows. A status other than these three
			// leaves the controls as they were.
			if(_theProject.Status == ProjectStatus.New)
			{
				toolStripButtonNew.Enabled = true;
				toolStripButtonNew.Checked = true;
				toolStripButtonInvoice.Enabled = true;
				toolStripButtonInvoice.Checked = false;
				toolStripButtonClose.Enabled = false;
				toolStripButtonClose.Checked = false;
				buttonCustomer.Enabled = true;
				buttonCustomer.Visible = true;
				groupBoxCustomer.Text = "";
				textBoxDescription.ReadOnly = false;
				// Delete is enabled only when a row is selected after the reload.
				toolStripButtonJDel.Enabled = dataGridView1.SelectedRows.Count > 0;
				toolStripButtonJNew.Enabled = true;
			}
			if(_theProject.Status == ProjectStatus.Invoice)
			{
				toolStripButtonNew.Enabled = true;
				toolStripButtonNew.Checked = false;
				toolStripButtonInvoice.Enabled = true;
				toolStripButtonInvoice.Checked = true;
				toolStripButtonClose.Enabled = true;
				toolStripButtonClose.Checked = false;
				buttonCustomer.Enabled = false;
				buttonCustomer.Visible = false; 
				groupBoxCustomer.Text = "Customer";
				textBoxDescription.ReadOnly = true;
				toolStripButtonJDel.Enabled = false;
				toolStripButtonJNew.Enabled = false;
			}
			if(_theProject.Status == ProjectStatus.Closed)
			{
				toolStripButtonNew.Enabled = false;
				toolStripButtonNew.Checked = false;
				toolStripButtonInvoice.Enabled = false;
				toolStripButtonInvoice.Checked = false;
				toolStripButtonClose.Enabled = true;
				toolStripButtonClose.Checked = true;
				buttonCustomer.Enabled = false;
				buttonCustomer.Visible = false; 
				groupBoxCustomer.Text = "Customer";
				textBoxDescription.ReadOnly = true;
				toolStripButtonJDel.Enabled = false;
				toolStripButtonJNew.Enabled = false;
			}
			_isLoading = false;
		}

		/// <summary>
		/// Passes null for master users and the current username for everyone else, so the grid can
		/// show a subset of the project's jobs.
		/// </summary>
		private void LoadJobList()
		{
            List<JobInfo> jobList = Program.AccountingService.LoadJobs(_theProject.Id,
                Program.CurrentUser.Role == UserRole.MasterUser ? null : Program.CurrentUser.Username);
			//load job list
            
            dataGridView1.Rows.Clear();
            foreach(JobInfo job in jobList)
            {
                // Cell order follows the constructor's columns. Total cost is computed here as
                // labor plus material: 40 and 60 give 100 formatted as currency.
                dataGridView1.Rows.Add(new object[] { job.Id, job.Title, job.Status.ToString(), job.LaborCost.ToString("c"), 
                    job.MaterialCost.ToString("c"), string.Format("{0:C}", (job.LaborCost + job.MaterialCost)), string.Format("{0:C}", job.TotalRevenue) });
                // The Tag keeps the JobInfo, so later handlers get the job straight from the
                // selected row.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Tag = job;
            }
		}

		/// <summary>
		/// Adds a job only to a New project. On OK just the grid is reloaded; the total label and
		/// buttons keep their old state.
		/// </summary>
		private void buttonNew_Click(object sender , EventArgs e)
		{
			try
			{
				if(_theProject.Status != ProjectStatus.New)
				{
					toolStripButtonJNew.Enabled = false;
					return;
				}
				JobInfo jobInfo = new JobInfo();
				jobInfo.ProjectId = _theProject.Id;
				frmJob frm = new frmJob(_projectCustomer);
				frm.TheProject = _theProject;
				frm.TheJob = jobInfo;
				DialogResult result = frm.ShowDialog(this);
				if(result == DialogResult.OK)
				{
					LoadJobList();
				}
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Returns the Description of the job in the last grid row, or an empty string when the
		/// grid is empty.
		/// </summary>
		private string GetLastJobDescription()
		{
			if(dataGridView1.Rows.Count > 0)
			{
				Job j = new Job();
				j = (Job)dataGridView1.Rows[dataGridView1.Rows.Count - 1].Tag;
				return j.Description;
			}
			else
				return "";
		}

		/// <summary>
		/// Edits the selected job in frmJob. Reached by double-click and the Space key; does
		/// nothing when no row is selected.
		/// </summary>
		private void buttonDetails_Click(object sender , EventArgs e)
		{
			try
			{
				if(dataGridView1.SelectedRows.Count == 0)
				{
					return;
				}

                JobInfo job = (dataGridView1.SelectedRows[0].Tag as JobInfo);
				frmJob frm = new frmJob(_projectCustomer);
				frm.TheProject = _theProject;
                frm.TheJob = job;
				DialogResult result = frm.ShowDialog(this);
				if(result == DialogResult.OK)
				{
                    job = frm.TheJob;
                    // Records the edited job's Id before the whole form is redrawn.
                    _selectedIndex = job.Id;

                    DrawForm();
				}
                else
                {
                    // The dialog is closed and disposed only on this path.
                    frm.Close();
                    frm.Dispose();
                }
			}
			catch(Exception err)
			{
				Log.Error(this,"buttonDetails_Click",err);
				MessageBox.Show(err.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
			}
		}
		
		/// <summary>
		/// Forwards to the details handler.
		/// </summary>
		private void listViewJob_DoubleClick(object sender , EventArgs e)
		{
			buttonDetails_Click(sender,e);
		}

		/// <summary>
		/// Logs the click, then refreshes the Delete button state.
		/// </summary>
		private void listViewJob_Click(object sender , EventArgs e)
		{
			Log.Write(this,"listViewJob_Click");
			try
			{
				Buttons();
			}
			catch(Exception err)
			{
				Log.Error(this,"listViewJob_Click",err);
				MessageBox.Show(err.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Delete is enabled only for a New project with a selected row. Invoice and Closed always
		/// disable it, whatever the selection.
		/// </summary>
		private void Buttons()
		{
			if(_theProject.Status == ProjectStatus.New)
				if(dataGridView1.SelectedRows.Count > 0)
				{
					toolStripButtonJDel.Enabled = true;
				}
				else
				{
					toolStripButtonJDel.Enabled = false;
				}
			if(_theProject.Status == ProjectStatus.Invoice)
				if(dataGridView1.SelectedRows.Count > 0)
				{
					toolStripButtonJDel.Enabled = false;
				}
				else
				{
					toolStripButtonJDel.Enabled = false;
				}
			if(_theProject.Status == ProjectStatus.Closed)
				if(dataGridView1.SelectedRows.Count > 0)
				{
					toolStripButtonJDel.Enabled = false;
				}
				else
				{
					toolStripButtonJDel.Enabled = false;
				}
		}

		/// <summary>
		/// Deletes only in a New project, only with a selected row, and only after a Yes answer.
		/// Outside New it disables the job New button and returns.
		/// </summary>
		private void buttonDelete_Click(object sender , EventArgs e)
		{
			try
			{
				if(_theProject.Status != ProjectStatus.New)
				{
					toolStripButtonJNew.Enabled = false;
					return;
				}

				if(_theProject.Status == ProjectStatus.New)
				{
					if(dataGridView1.SelectedRows.Count > 0)
					{
						DialogResult result = MessageBox.Show("You are about to delere the job. Continue?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if(result == DialogResult.Yes)
						{
                            JobInfo ji = (JobInfo)dataGridView1.SelectedRows[0].Tag;
                            // The row's Tag gives the Id, then DrawForm reloads the grid from the
                            // service.
                            Program.AccountingService.DeleteJob(ji.Id);
                            DrawForm();
						}
					}
				}
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		private void listViewJob_MouseMove(object sender , MouseEventArgs e)
		{
			try
			{
				// Refreshes the Delete button on each mouse move.
				Buttons();
			}
			catch(Exception err)
			{
				Log.Error(this,"listViewJob_MouseMove",err);
				MessageBox.Show(err.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Lets the user pick a customer while the project is New; in any other status it hides the
		/// button instead.
		/// </summary>
		private void buttonCustomer_Click(object sender , EventArgs e)
		{
			try
			{
				if(_theProject.Status != ProjectStatus.New)
				{
					buttonCustomer.Enabled = false;
					buttonCustomer.Visible = false; 
					groupBoxCustomer.Text = "Customer";
					return;
				}
				Customer customer = new Customer();
				frmRefCustomerList frm = new frmRefCustomerList();
				frm.TheCustomer = customer;
				frm.SelectMode = true;
				DialogResult result = frm.ShowDialog(this);
				if(result == DialogResult.OK)
				{
					// The chosen customer is copied into the project's own customer record. An Id
					// of 0 after the copy means it is inserted; otherwise the existing record is
					// updated.
					_projectCustomer.Copy(frm.TheCustomer);
					frm.Close();
					frm.Dispose();

                    //insert
                    if (_projectCustomer.Id == 0)
                        _projectCustomer.InsertProjectCustomer();
                    else
                        _projectCustomer.UpdateProjectCustomer();
                    _theProject.CustomerId = _projectCustomer.Id;
                    // The description box text is taken before UpdateProject, so the save stores
                    // what is currently typed.
                    _theProject.Description = textBoxDescription.Text.Trim();
					_theProject.UpdateProject();
					
					string s =	_projectCustomer.Name + Environment.NewLine +
						_projectCustomer.Address + Environment.NewLine + 
						_projectCustomer.City + ", " + _projectCustomer.State + " " + _projectCustomer.Zip;
					s = s.Trim();
					if(s==",") s = "";
					labelCustomer.Text = s;
				}
				else
				{
					frm.Close();
					frm.Dispose();
				}
				// Runs after OK or cancel. For a project with no job rows the new-job dialog
				// follows, which on first open chains Load, the timer, the customer picker and the
				// new job.
				if(dataGridView1.Rows.Count == 0)
					buttonNew_Click(null,null);
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Invoice printing is allowed only for Invoice or Closed projects.
		/// </summary>
		private void buttonPrint_Click(object sender , EventArgs e)
		{
			try
			{
				if(_theProject.Status != ProjectStatus.Invoice && _theProject.Status != ProjectStatus.Closed)
				{
					MessageBox.Show("You can print Invoice for Project with status 'Invoice' only.",this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}
				frmReportInvoice2 frm = new frmReportInvoice2();
				frm.ReportType = InvoiceReportType.Invoice;
				frm.TheProject = _theProject;
				frm.ShowDialog(this);
				frm.Dispose();
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
			}

		}

		/// <summary>
		/// Saves the description when focus leaves the box, and only for New projects.
		/// </summary>
		private void textBoxDescription_Validated(object sender , EventArgs e)
		{
			try
			{
				if(_theProject.Status != ProjectStatus.New) return;
				
				_theProject.Description = textBoxDescription.Text.Trim();
				_theProject.UpdateProject();
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Refreshes the Delete button state on enter.
		/// </summary>
		private void listViewJob_Enter(object sender , EventArgs e)
		{
			try
			{
				Buttons();
			}
			catch(Exception err)
			{
				Log.Error(this,"listViewCity_Enter",err);
				MessageBox.Show(err.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		private void listViewJob_SelectedIndexChanged(object sender , EventArgs e)
		{
			try
			{
				Buttons();
			}
			catch(Exception err)
			{
				Log.Error(this,"listViewCity_SelectedIndexChanged",err);
				MessageBox.Show(err.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Delete removes the selected job and Space opens it. Both pass null sender and args.
		/// </summary>
		private void listViewJob_KeyDown(object sender , KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Delete:
					buttonDelete_Click(null,null);
					break;
				case Keys.Space:
					buttonDetails_Click(null,null);
					break;
			}
		}

		/// <summary>
		/// Returns an Invoice project to New when the New button becomes checked. In New or Closed
		/// it only clears the guard.
		/// </summary>
		private void radioButtonStatusNew_CheckedChanged(object sender , EventArgs e)
		{
			if(_isLoading) return;
			// The guard is held while the status is read. Each case clears it before DrawForm,
			// which would otherwise return without drawing.
			_isLoading = true;
			switch(_theProject.Status)
			{
				case ProjectStatus.New:
					_isLoading = false;
					break;
				case ProjectStatus.Invoice:
					_isLoading = false;
					if(toolStripButtonNew.Checked)
					{
						_theProject.Status = ProjectStatus.New;
						_theProject.UpdateProject();
						DrawForm();
					}
					break;
				case ProjectStatus.Closed:
					_isLoading = false;
					break;
			}
		}

		/// <summary>
		/// Moves a New project to Invoice, in this order: it must have a customer, at least one
		/// grid row, and no job whose status isn't Close.
		/// </summary>
		private void radioButtonStatusInvioce_CheckedChanged(object sender , EventArgs e)
		{
			if(_isLoading) return;
			_isLoading = true;
			switch(_theProject.Status)
			{
				case ProjectStatus.New:
					_isLoading = false;
					if(toolStripButtonInvoice.Checked)
					{
						// Each refusal re-checks New with the guard set, so the New handler
						// doesn't run from that change.
						if(_theProject.CustomerId <= 0)
						{
							MessageBox.Show("You would't change status to 'Invoice'." + Environment.NewLine + Environment.NewLine + "Current Project has no Customer.",
							"Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
							_isLoading = true;
							toolStripButtonNew.Checked = true;
							_isLoading = false;
						}
						else if(dataGridView1.Rows.Count == 0)
						{
							MessageBox.Show("You would't change status to 'Invoice'." + Environment.NewLine + Environment.NewLine + "Current Project has no job.",
								"Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
							_isLoading = true;
							toolStripButtonNew.Checked = true;
							_isLoading = false;
						}
						else
						{
							// All jobs are loaded with a null filter, so jobs hidden from the grid
							// are checked too.
							Job j = new Job();
							j.ProjectId = _theProject.Id;
							JobCollection jc = j.LoadJobs(null);
							double amt = 0;
							foreach(Job job in jc)
							{
								if(job.Status != JobStatus.Close)
								{
									MessageBox.Show("You would't change status to 'Invoice'." + Environment.NewLine + Environment.NewLine + "Current Project has job with status 'Open'.",
										"Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
									_isLoading = true;
									toolStripButtonNew.Checked = true;
									_isLoading = false;
									// Stops at the first open job; nothing is saved.
									return;
								}
								amt += job.Amount;
							}
							_theProject.Status = ProjectStatus.Invoice;
							// Total becomes the sum of job.Amount: Amounts 120.5 and 79.5 give
							// 200. buttonOK_Click later replaces it with the sum of TotalCost.
							_theProject.Total = amt;
							_theProject.UpdateProject();
							DrawForm();
						}
					}
					break;
				case ProjectStatus.Invoice:
					_isLoading = false;
					break;
				case ProjectStatus.Closed:
					_isLoading = false;
					break;
			}
		}

		/// <summary>
		/// Moves an Invoice project to Closed when the Close button becomes checked and every job
		/// has status Close. Otherwise it re-checks Invoice under the guard.
		/// </summary>
		private void radioButtonStatusClose_CheckedChanged(object sender , EventArgs e)
		{
            if (_isLoading) return;
            switch (_theProject.Status)
            {
                case ProjectStatus.New:
                    _isLoading = false;
                    break;
                case ProjectStatus.Invoice:
                    _isLoading = false;
                    if (toolStripButtonClose.Checked)
                    {
                        Job j = new Job();
                        j.ProjectId = _theProject.Id;
                        JobCollection jc = j.LoadJobs(null);
                        foreach (Job job in jc)
                        {
                            if (job.Status != JobStatus.Close)
                            {
                                MessageBox.Show("YUnable to change status to \"Invoice\"." + Environment.NewLine + Environment.NewLine + "Current Project has job with status 'Open'.",
                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                _isLoading = true;
                                toolStripButtonInvoice.Checked = true;
                                _isLoading = false;
                                return;
                            }
                        }
                        // Saved and redrawn, which leaves only the Close button enabled.
                        _theProject.Status = ProjectStatus.Closed;
                        _theProject.UpdateProject();
                        DrawForm();
                    }
                    break;
                case ProjectStatus.Closed:
                    _isLoading = false;
                    break;
            }
		}

		/// <summary>
		/// Returns while DrawForm runs and leaves the timer enabled, so the next tick tries again.
		/// Once past that check it disables itself first, so the action runs once.
		/// </summary>
		private void timerForm_Tick(object sender , EventArgs e)
		{
            if (_isLoading) return;

			try
			{
				timerForm.Enabled = false;

				switch(_action)
				{
					case Action.SelectCustomer:
						buttonCustomer_Click(null,null);
						break;
					case Action.NewJob:
						buttonNew_Click(null,null);
						break;
				}
			}
			catch(Exception err)
			{
				Log.Error(this,"timerForm_Tick",err);
				MessageBox.Show(err.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Empty handler.
		/// </summary>
		private void groupBoxProjectDetails_Enter(object sender , EventArgs e)
		{
		
		}

		/// <summary>
		/// Same status gate as buttonPrint_Click, but requests the summary invoice.
		/// </summary>
		private void	buttonSummary_Click(object sender , EventArgs e)
		{
			try
			{
				if(_theProject.Status != ProjectStatus.Invoice && _theProject.Status != ProjectStatus.Closed)
				{
					MessageBox.Show("You can print Invoice for Project with status 'Invoice' only.",this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}
				frmReportInvoice2 frm = new frmReportInvoice2();
				frm.ReportType = InvoiceReportType.SummaryInvoice;
				frm.TheProject = _theProject;
				frm.ShowDialog(this);
				frm.Dispose();
			}
			catch(Exception err)
			{
				Log.Error(this,"buttonSummary_Click",err);
				MessageBox.Show(err.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Empty; the status change is handled in CheckedChanged.
		/// </summary>
		private void toolStripButtonInvoice_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Ignores the clicked cell and acts on the selected row.
		/// </summary>
		private void dataGridView1_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			buttonDetails_Click(sender, e);
		}

		/// <summary>
		/// On right-click, moves the selection to the clicked row so the context menu acts on it.
		/// MultiSelect is off, so this changes it only when exactly one row is already selected.
		/// </summary>
		private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0)
				return;

			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				if (dataGridView1.SelectedRows.Count == 1)
				{
					if (dataGridView1.SelectedRows[0].Index >= 0)
						dataGridView1.Rows[dataGridView1.SelectedRows[0].Index].Selected = false;

					if (e.RowIndex >= 0)
						dataGridView1.Rows[e.RowIndex].Selected = true;
				}
			}
		}

		/// <summary>
		/// Starts an asynchronous report build for the selected job. The argument array holds the
		/// job Id, null, the report kind and false.
		/// </summary>
		private void jobReportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (dataGridView1.SelectedRows.Count == 0)
				return;
			JobInfo job = (dataGridView1.SelectedRows[0].Tag as JobInfo);
			Program.reportingController.StartBuildReport(Reports.JobFormMelsabex, new object[] { job.Id, null, Reports.JobFormMelsabex, false }, true);
		}

		private void invoiceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (dataGridView1.SelectedRows.Count == 0)
				return;
			JobInfo job = (dataGridView1.SelectedRows[0].Tag as JobInfo);
			// Differs from the job report only in the third array element, the report kind.
			Program.reportingController.StartBuildReport(Reports.JobFormMelsabex, new object[] { job.Id, null, Reports.InvoiceMelsabex, false }, true);
		}

		/// <summary>
		/// Empty; the menu always opens.
		/// </summary>
		private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
	}	
}
