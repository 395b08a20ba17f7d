namespace LANDAVEL.Client.Framework
{
    partial class FormGlobalSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Built-in UI designer code
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGlobalSettings));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewColoredAuthorsCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewColoredAuthorsCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewViewModeCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonImport = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.checkBoxAutoVinButton = new System.Windows.Forms.CheckBox();
            this.checkBoxDisableVinSkip = new System.Windows.Forms.CheckBox();
            this.checkBoxREmemberVin = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoVin = new System.Windows.Forms.CheckBox();
            this.checkBoxForceVIN = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonClearCutlog = new System.Windows.Forms.Button();
            this.textBoxCutlogPwd = new System.Windows.Forms.TextBox();
            this.checkBoxPubPatterns = new System.Windows.Forms.CheckBox();
            this.checkBoxFprceSearchTextToCutlog = new System.Windows.Forms.CheckBox();
            this.textBoxFormTitle = new System.Windows.Forms.TextBox();
            this.checkBoxQA = new System.Windows.Forms.CheckBox();
            this.checkBoxRememberLastKit = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.panelAuthorColor = new System.Windows.Forms.Panel();
            this.labelAuthorCode = new System.Windows.Forms.Label();
            this.checkBoxColoredAuthors = new System.Windows.Forms.CheckBox();
            this.dataGridViewColoredAuthors = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectForeColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectBackColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.setBoldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setNormalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.dataGridViewViewMode = new System.Windows.Forms.DataGridView();
            this.linkLabelAllStroke = new System.Windows.Forms.LinkLabel();
            this.linkLabelAllFill = new System.Windows.Forms.LinkLabel();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.dataGridViewUI = new System.Windows.Forms.DataGridView();
            this.Key = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panelProxy = new System.Windows.Forms.Panel();
            this.checkBoxProxyUseCredentials = new System.Windows.Forms.CheckBox();
            this.textBoxProxyAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxProxyPassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxProxyPort = new System.Windows.Forms.TextBox();
            this.textBoxProxyUsername = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBoxUseProxy = new System.Windows.Forms.CheckBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.checkBoxPanicUpdate = new System.Windows.Forms.CheckBox();
            this.panelAutoupdate = new System.Windows.Forms.Panel();
            this.buttonDaysList = new System.Windows.Forms.Button();
            this.textBoxAutoUpdateDays = new System.Windows.Forms.TextBox();
            this.dateTimePickerAutoUpdate = new System.Windows.Forms.DateTimePicker();
            this.checkBoxAutoUpdate = new System.Windows.Forms.CheckBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.panelAuthorColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewColoredAuthors)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tabPage9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewViewMode)).BeginInit();
            this.tabPage10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUI)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.panelProxy.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.panelAutoupdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonExport,
            this.toolStripSeparator1,
            this.toolStripButtonImport});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButtonExport
            // 
            this.toolStripButtonExport.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButtonExport, "toolStripButtonExport");
            this.toolStripButtonExport.Name = "toolStripButtonExport";
            this.toolStripButtonExport.Click += new System.EventHandler(this.toolStripButtonExport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonImport
            // 
            this.toolStripButtonImport.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButtonImport, "toolStripButtonImport");
            this.toolStripButtonImport.Name = "toolStripButtonImport";
            this.toolStripButtonImport.Click += new System.EventHandler(this.toolStripButtonImport_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.tabControl2);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Controls.Add(this.tabPage7);
            this.tabControl2.Controls.Add(this.tabPage9);
            this.tabControl2.Controls.Add(this.tabPage10);
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.checkBoxAutoVinButton);
            this.tabPage6.Controls.Add(this.checkBoxDisableVinSkip);
            this.tabPage6.Controls.Add(this.checkBoxREmemberVin);
            this.tabPage6.Controls.Add(this.checkBoxAutoVin);
            this.tabPage6.Controls.Add(this.checkBoxForceVIN);
            this.tabPage6.Controls.Add(this.panel1);
            this.tabPage6.Controls.Add(this.checkBoxPubPatterns);
            this.tabPage6.Controls.Add(this.checkBoxFprceSearchTextToCutlog);
            this.tabPage6.Controls.Add(this.textBoxFormTitle);
            this.tabPage6.Controls.Add(this.checkBoxQA);
            this.tabPage6.Controls.Add(this.checkBoxRememberLastKit);
            this.tabPage6.Controls.Add(this.label8);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoVinButton
            // 
            resources.ApplyResources(this.checkBoxAutoVinButton, "checkBoxAutoVinButton");
            this.checkBoxAutoVinButton.Name = "checkBoxAutoVinButton";
            this.checkBoxAutoVinButton.UseVisualStyleBackColor = true;
            this.checkBoxAutoVinButton.CheckedChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // checkBoxDisableVinSkip
            // 
            resources.ApplyResources(this.checkBoxDisableVinSkip, "checkBoxDisableVinSkip");
            this.checkBoxDisableVinSkip.Name = "checkBoxDisableVinSkip";
            this.checkBoxDisableVinSkip.UseVisualStyleBackColor = true;
            this.checkBoxDisableVinSkip.CheckedChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // checkBoxREmemberVin
            // 
            resources.ApplyResources(this.checkBoxREmemberVin, "checkBoxREmemberVin");
            this.checkBoxREmemberVin.Name = "checkBoxREmemberVin";
            this.checkBoxREmemberVin.UseVisualStyleBackColor = true;
            this.checkBoxREmemberVin.CheckedChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // checkBoxAutoVin
            // 
            resources.ApplyResources(this.checkBoxAutoVin, "checkBoxAutoVin");
            this.checkBoxAutoVin.Name = "checkBoxAutoVin";
            this.checkBoxAutoVin.UseVisualStyleBackColor = true;
            this.checkBoxAutoVin.CheckedChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // checkBoxForceVIN
            // 
            resources.ApplyResources(this.checkBoxForceVIN, "checkBoxForceVIN");
            this.checkBoxForceVIN.Name = "checkBoxForceVIN";
            this.checkBoxForceVIN.UseVisualStyleBackColor = true;
            this.checkBoxForceVIN.CheckedChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.buttonClearCutlog);
            this.panel1.Controls.Add(this.textBoxCutlogPwd);
            this.panel1.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // buttonClearCutlog
            // 
            resources.ApplyResources(this.buttonClearCutlog, "buttonClearCutlog");
            this.buttonClearCutlog.Name = "buttonClearCutlog";
            this.buttonClearCutlog.UseVisualStyleBackColor = true;
            this.buttonClearCutlog.Click += new System.EventHandler(this.buttonClearCutlog_Click);
            // 
            // textBoxCutlogPwd
            // 
            resources.ApplyResources(this.textBoxCutlogPwd, "textBoxCutlogPwd");
            this.textBoxCutlogPwd.Name = "textBoxCutlogPwd";
            // 
            // checkBoxPubPatterns
            // 
            resources.ApplyResources(this.checkBoxPubPatterns, "checkBoxPubPatterns");
            this.checkBoxPubPatterns.Name = "checkBoxPubPatterns";
            this.checkBoxPubPatterns.UseVisualStyleBackColor = true;
            this.checkBoxPubPatterns.CheckedChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // checkBoxFprceSearchTextToCutlog
            // 
            resources.ApplyResources(this.checkBoxFprceSearchTextToCutlog, "checkBoxFprceSearchTextToCutlog");
            this.checkBoxFprceSearchTextToCutlog.Name = "checkBoxFprceSearchTextToCutlog";
            this.checkBoxFprceSearchTextToCutlog.UseVisualStyleBackColor = true;
            this.checkBoxFprceSearchTextToCutlog.CheckedChanged += new System.EventHandler(this.checkBoxFprceSearchTextToCutlog_CheckedChanged);
            // 
            // textBoxFormTitle
            // 
            resources.ApplyResources(this.textBoxFormTitle, "textBoxFormTitle");
            this.textBoxFormTitle.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxFormTitle.Name = "textBoxFormTitle";
            this.textBoxFormTitle.TextChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // checkBoxQA
            // 
            resources.ApplyResources(this.checkBoxQA, "checkBoxQA");
            this.checkBoxQA.Name = "checkBoxQA";
            this.checkBoxQA.UseVisualStyleBackColor = true;
            this.checkBoxQA.CheckedChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // checkBoxRememberLastKit
            // 
            resources.ApplyResources(this.checkBoxRememberLastKit, "checkBoxRememberLastKit");
            this.checkBoxRememberLastKit.Name = "checkBoxRememberLastKit";
            this.checkBoxRememberLastKit.UseVisualStyleBackColor = true;
            this.checkBoxRememberLastKit.CheckedChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.panelAuthorColor);
            this.tabPage7.Controls.Add(this.checkBoxColoredAuthors);
            this.tabPage7.Controls.Add(this.dataGridViewColoredAuthors);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // panelAuthorColor
            // 
            this.panelAuthorColor.BackColor = System.Drawing.SystemColors.HighlightText;
            this.panelAuthorColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAuthorColor.Controls.Add(this.labelAuthorCode);
            this.panelAuthorColor.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panelAuthorColor, "panelAuthorColor");
            this.panelAuthorColor.Name = "panelAuthorColor";
            this.panelAuthorColor.Click += new System.EventHandler(this.panelAuthorColor_Click);
            // 
            // labelAuthorCode
            // 
            resources.ApplyResources(this.labelAuthorCode, "labelAuthorCode");
            this.labelAuthorCode.Name = "labelAuthorCode";
            this.labelAuthorCode.Click += new System.EventHandler(this.labelAuthorCode_Click);
            // 
            // checkBoxColoredAuthors
            // 
            resources.ApplyResources(this.checkBoxColoredAuthors, "checkBoxColoredAuthors");
            this.checkBoxColoredAuthors.Name = "checkBoxColoredAuthors";
            this.checkBoxColoredAuthors.UseVisualStyleBackColor = true;
            this.checkBoxColoredAuthors.CheckedChanged += new System.EventHandler(this.checkBoxColoredAuthors_CheckedChanged);
            // 
            // dataGridViewColoredAuthors
            // 
            this.dataGridViewColoredAuthors.AllowUserToAddRows = false;
            this.dataGridViewColoredAuthors.AllowUserToDeleteRows = false;
            this.dataGridViewColoredAuthors.AllowUserToResizeColumns = false;
            this.dataGridViewColoredAuthors.AllowUserToResizeRows = false;
            this.dataGridViewColoredAuthors.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewColoredAuthorsCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewColoredAuthorsCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewColoredAuthorsCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewColoredAuthorsCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewColoredAuthorsCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewColoredAuthorsCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewColoredAuthorsCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewColoredAuthors.ColumnHeadersDefaultCellStyle = dataGridViewColoredAuthorsCellStyle1;
            this.dataGridViewColoredAuthors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewColoredAuthors.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.dataGridViewColoredAuthors, "dataGridViewColoredAuthors");
            this.dataGridViewColoredAuthors.MultiSelect = false;
            this.dataGridViewColoredAuthors.Name = "dataGridViewColoredAuthors";
            this.dataGridViewColoredAuthors.ReadOnly = true;
            this.dataGridViewColoredAuthors.RowHeadersVisible = false;
            dataGridViewColoredAuthorsCellStyle3.SelectionBackColor = System.Drawing.Color.Gainsboro;
            dataGridViewColoredAuthorsCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewColoredAuthors.RowsDefaultCellStyle = dataGridViewColoredAuthorsCellStyle3;
            this.dataGridViewColoredAuthors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewColoredAuthors.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewColoredAuthors_CellMouseDown);
            this.dataGridViewColoredAuthors.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridViewColoredAuthors_CellPainting);
            this.dataGridViewColoredAuthors.SelectionChanged += new System.EventHandler(this.dataGridViewColoredAuthors_SelectionChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectForeColorToolStripMenuItem,
            this.selectBackColorToolStripMenuItem,
            this.toolStripMenuItem3,
            this.setBoldToolStripMenuItem,
            this.setNormalToolStripMenuItem,
            this.toolStripMenuItem1,
            this.clearToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // selectForeColorToolStripMenuItem
            // 
            this.selectForeColorToolStripMenuItem.Name = "selectForeColorToolStripMenuItem";
            resources.ApplyResources(this.selectForeColorToolStripMenuItem, "selectForeColorToolStripMenuItem");
            this.selectForeColorToolStripMenuItem.Click += new System.EventHandler(this.selectForeColorToolStripMenuItem_Click);
            // 
            // selectBackColorToolStripMenuItem
            // 
            this.selectBackColorToolStripMenuItem.Name = "selectBackColorToolStripMenuItem";
            resources.ApplyResources(this.selectBackColorToolStripMenuItem, "selectBackColorToolStripMenuItem");
            this.selectBackColorToolStripMenuItem.Click += new System.EventHandler(this.selectBackColorToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // setBoldToolStripMenuItem
            // 
            this.setBoldToolStripMenuItem.Name = "setBoldToolStripMenuItem";
            resources.ApplyResources(this.setBoldToolStripMenuItem, "setBoldToolStripMenuItem");
            this.setBoldToolStripMenuItem.Click += new System.EventHandler(this.setBoldToolStripMenuItem_Click);
            // 
            // setNormalToolStripMenuItem
            // 
            this.setNormalToolStripMenuItem.Name = "setNormalToolStripMenuItem";
            resources.ApplyResources(this.setNormalToolStripMenuItem, "setNormalToolStripMenuItem");
            this.setNormalToolStripMenuItem.Click += new System.EventHandler(this.setNormalToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            resources.ApplyResources(this.clearToolStripMenuItem, "clearToolStripMenuItem");
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.dataGridViewViewMode);
            this.tabPage9.Controls.Add(this.linkLabelAllStroke);
            this.tabPage9.Controls.Add(this.linkLabelAllFill);
            resources.ApplyResources(this.tabPage9, "tabPage9");
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // dataGridViewViewMode
            // 
            this.dataGridViewViewMode.AllowUserToAddRows = false;
            this.dataGridViewViewMode.AllowUserToDeleteRows = false;
            this.dataGridViewViewMode.AllowUserToResizeColumns = false;
            this.dataGridViewViewMode.AllowUserToResizeRows = false;
            this.dataGridViewViewMode.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewViewMode.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewViewModeCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewViewModeCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewViewModeCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewViewModeCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewViewModeCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewViewModeCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewViewModeCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewViewMode.DefaultCellStyle = dataGridViewViewModeCellStyle1;
            resources.ApplyResources(this.dataGridViewViewMode, "dataGridViewViewMode");
            this.dataGridViewViewMode.MultiSelect = false;
            this.dataGridViewViewMode.Name = "dataGridViewViewMode";
            this.dataGridViewViewMode.RowHeadersVisible = false;
            this.dataGridViewViewMode.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewViewMode.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewViewMode_CellContentClick);
            this.dataGridViewViewMode.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewViewMode_CellValueChanged);
            // 
            // linkLabelAllStroke
            // 
            resources.ApplyResources(this.linkLabelAllStroke, "linkLabelAllStroke");
            this.linkLabelAllStroke.Name = "linkLabelAllStroke";
            this.linkLabelAllStroke.TabStop = true;
            this.linkLabelAllStroke.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAllStroke_LinkClicked);
            // 
            // linkLabelAllFill
            // 
            resources.ApplyResources(this.linkLabelAllFill, "linkLabelAllFill");
            this.linkLabelAllFill.Name = "linkLabelAllFill";
            this.linkLabelAllFill.TabStop = true;
            this.linkLabelAllFill.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAllFill_LinkClicked);
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.dataGridViewUI);
            resources.ApplyResources(this.tabPage10, "tabPage10");
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // dataGridViewUI
            // 
            this.dataGridViewUI.AllowUserToAddRows = false;
            this.dataGridViewUI.AllowUserToDeleteRows = false;
            this.dataGridViewUI.AllowUserToResizeRows = false;
            this.dataGridViewUI.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewUI.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewUI.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Key,
            this.Value});
            resources.ApplyResources(this.dataGridViewUI, "dataGridViewUI");
            this.dataGridViewUI.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewUI.MultiSelect = false;
            this.dataGridViewUI.Name = "dataGridViewUI";
            this.dataGridViewUI.RowHeadersVisible = false;
            this.dataGridViewUI.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewUI_CellEndEdit);
            // 
            // Key
            // 
            this.Key.FillWeight = 200F;
            resources.ApplyResources(this.Key, "Key");
            this.Key.Name = "Key";
            this.Key.ReadOnly = true;
            // 
            // Value
            // 
            this.Value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Value, "Value");
            this.Value.Name = "Value";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panelProxy);
            this.tabPage2.Controls.Add(this.checkBoxUseProxy);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panelProxy
            // 
            this.panelProxy.Controls.Add(this.checkBoxProxyUseCredentials);
            this.panelProxy.Controls.Add(this.textBoxProxyAddress);
            this.panelProxy.Controls.Add(this.label3);
            this.panelProxy.Controls.Add(this.textBoxProxyPassword);
            this.panelProxy.Controls.Add(this.label4);
            this.panelProxy.Controls.Add(this.label5);
            this.panelProxy.Controls.Add(this.textBoxProxyPort);
            this.panelProxy.Controls.Add(this.textBoxProxyUsername);
            this.panelProxy.Controls.Add(this.label6);
            resources.ApplyResources(this.panelProxy, "panelProxy");
            this.panelProxy.Name = "panelProxy";
            // 
            // checkBoxProxyUseCredentials
            // 
            resources.ApplyResources(this.checkBoxProxyUseCredentials, "checkBoxProxyUseCredentials");
            this.checkBoxProxyUseCredentials.Name = "checkBoxProxyUseCredentials";
            this.checkBoxProxyUseCredentials.UseVisualStyleBackColor = true;
            this.checkBoxProxyUseCredentials.CheckedChanged += new System.EventHandler(this.checkBoxProxyUseCredentials_CheckedChanged);
            this.checkBoxProxyUseCredentials.TextChanged += new System.EventHandler(this.OnNetworkSettingsChanged);
            // 
            // textBoxProxyAddress
            // 
            resources.ApplyResources(this.textBoxProxyAddress, "textBoxProxyAddress");
            this.textBoxProxyAddress.Name = "textBoxProxyAddress";
            this.textBoxProxyAddress.TextChanged += new System.EventHandler(this.OnNetworkSettingsChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxProxyPassword
            // 
            resources.ApplyResources(this.textBoxProxyPassword, "textBoxProxyPassword");
            this.textBoxProxyPassword.Name = "textBoxProxyPassword";
            this.textBoxProxyPassword.TextChanged += new System.EventHandler(this.OnNetworkSettingsChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // textBoxProxyPort
            // 
            resources.ApplyResources(this.textBoxProxyPort, "textBoxProxyPort");
            this.textBoxProxyPort.Name = "textBoxProxyPort";
            this.textBoxProxyPort.TextChanged += new System.EventHandler(this.OnNetworkSettingsChanged);
            // 
            // textBoxProxyUsername
            // 
            resources.ApplyResources(this.textBoxProxyUsername, "textBoxProxyUsername");
            this.textBoxProxyUsername.Name = "textBoxProxyUsername";
            this.textBoxProxyUsername.TextChanged += new System.EventHandler(this.OnNetworkSettingsChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // checkBoxUseProxy
            // 
            resources.ApplyResources(this.checkBoxUseProxy, "checkBoxUseProxy");
            this.checkBoxUseProxy.Name = "checkBoxUseProxy";
            this.checkBoxUseProxy.UseVisualStyleBackColor = true;
            this.checkBoxUseProxy.CheckedChanged += new System.EventHandler(this.checkBoxUseProxy_CheckedChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.checkBoxPanicUpdate);
            this.tabPage5.Controls.Add(this.panelAutoupdate);
            this.tabPage5.Controls.Add(this.checkBoxAutoUpdate);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // checkBoxPanicUpdate
            // 
            resources.ApplyResources(this.checkBoxPanicUpdate, "checkBoxPanicUpdate");
            this.checkBoxPanicUpdate.Name = "checkBoxPanicUpdate";
            this.checkBoxPanicUpdate.UseVisualStyleBackColor = true;
            this.checkBoxPanicUpdate.CheckedChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // panelAutoupdate
            // 
            this.panelAutoupdate.Controls.Add(this.buttonDaysList);
            this.panelAutoupdate.Controls.Add(this.textBoxAutoUpdateDays);
            this.panelAutoupdate.Controls.Add(this.dateTimePickerAutoUpdate);
            resources.ApplyResources(this.panelAutoupdate, "panelAutoupdate");
            this.panelAutoupdate.Name = "panelAutoupdate";
            // 
            // buttonDaysList
            // 
            resources.ApplyResources(this.buttonDaysList, "buttonDaysList");
            this.buttonDaysList.Name = "buttonDaysList";
            this.buttonDaysList.UseVisualStyleBackColor = true;
            this.buttonDaysList.Click += new System.EventHandler(this.buttonDaysList_Click);
            // 
            // textBoxAutoUpdateDays
            // 
            resources.ApplyResources(this.textBoxAutoUpdateDays, "textBoxAutoUpdateDays");
            this.textBoxAutoUpdateDays.Name = "textBoxAutoUpdateDays";
            // 
            // dateTimePickerAutoUpdate
            // 
            this.dateTimePickerAutoUpdate.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.dateTimePickerAutoUpdate, "dateTimePickerAutoUpdate");
            this.dateTimePickerAutoUpdate.Name = "dateTimePickerAutoUpdate";
            this.dateTimePickerAutoUpdate.ShowUpDown = true;
            this.dateTimePickerAutoUpdate.Value = new System.DateTime(2011, 10, 4, 9, 0, 0, 0);
            this.dateTimePickerAutoUpdate.ValueChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // checkBoxAutoUpdate
            // 
            resources.ApplyResources(this.checkBoxAutoUpdate, "checkBoxAutoUpdate");
            this.checkBoxAutoUpdate.Name = "checkBoxAutoUpdate";
            this.checkBoxAutoUpdate.UseVisualStyleBackColor = true;
            this.checkBoxAutoUpdate.CheckedChanged += new System.EventHandler(this.OnControlChanged);
            this.checkBoxAutoUpdate.Click += new System.EventHandler(this.checkBoxAutoUpdate_Click);
            // 
            // folderBrowserDialog1
            // 
            resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "*.jpg;*.bmp;*.png";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            this.openFileDialog1.RestoreDirectory = true;
            // 
            // colorDialog1
            // 
            this.colorDialog1.AnyColor = true;
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.FileName = "openFileDialog2";
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormGlobalSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGlobalSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormGlobalSettings_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.panelAuthorColor.ResumeLayout(false);
            this.panelAuthorColor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewColoredAuthors)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tabPage9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewViewMode)).EndInit();
            this.tabPage10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUI)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panelProxy.ResumeLayout(false);
            this.panelProxy.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.panelAutoupdate.ResumeLayout(false);
            this.panelAutoupdate.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panelProxy;
        private System.Windows.Forms.CheckBox checkBoxProxyUseCredentials;
        private System.Windows.Forms.TextBox textBoxProxyAddress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxProxyPassword;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxProxyPort;
        private System.Windows.Forms.TextBox textBoxProxyUsername;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBoxUseProxy;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.CheckBox checkBoxRememberLastKit;
        private System.Windows.Forms.TextBox textBoxFormTitle;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Panel panelAutoupdate;
        private System.Windows.Forms.DateTimePicker dateTimePickerAutoUpdate;
        private System.Windows.Forms.CheckBox checkBoxAutoUpdate;
        private System.Windows.Forms.CheckBox checkBoxQA;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.CheckBox checkBoxColoredAuthors;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem selectForeColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectBackColorToolStripMenuItem;
        private System.Windows.Forms.DataGridView dataGridViewColoredAuthors;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem setBoldToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setNormalToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBoxFprceSearchTextToCutlog;
        private System.Windows.Forms.CheckBox checkBoxPanicUpdate;
        private System.Windows.Forms.CheckBox checkBoxPubPatterns;
        private System.Windows.Forms.ToolStripButton toolStripButtonExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonImport;
        private System.Windows.Forms.Button buttonClearCutlog;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxCutlogPwd;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
        private System.Windows.Forms.CheckBox checkBoxForceVIN;
        private System.Windows.Forms.CheckBox checkBoxAutoVin;
        private System.Windows.Forms.CheckBox checkBoxREmemberVin;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.LinkLabel linkLabelAllStroke;
        private System.Windows.Forms.LinkLabel linkLabelAllFill;
        private System.Windows.Forms.DataGridView dataGridViewViewMode;
        private System.Windows.Forms.CheckBox checkBoxDisableVinSkip;
        private System.Windows.Forms.CheckBox checkBoxAutoVinButton;
        private System.Windows.Forms.TextBox textBoxAutoUpdateDays;
        private System.Windows.Forms.Button buttonDaysList;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.DataGridView dataGridViewUI;
        private System.Windows.Forms.DataGridViewTextBoxColumn Key;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.Panel panelAuthorColor;
        private System.Windows.Forms.Label labelAuthorCode;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}
