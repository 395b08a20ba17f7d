namespace Landavel.Client.Console
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelLastMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelLastMessageText = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSplitButtonStatistics = new System.Windows.Forms.ToolStripDropDownButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.buttonFullUpdate = new System.Windows.Forms.Button();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.buttonIncUpdate = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.labelLastSync = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonFd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemLogMeIn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonPackage = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonRegistration = new System.Windows.Forms.Button();
            this.labelExpdate = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panelEmergency = new System.Windows.Forms.Panel();
            this.buttonCmpMgmt = new System.Windows.Forms.Button();
            this.buttonUserPackagesOnServer = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.progressBarSoftwareCheck = new System.Windows.Forms.ProgressBar();
            this.buttonCheckForUpdate = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.buttonDeploy = new System.Windows.Forms.Button();
            this.buttonNetwork = new System.Windows.Forms.Button();
            this.buttonFDCutlog = new System.Windows.Forms.Button();
            this.textBoxPasscode = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dbStat1 = new Landavel.Client.Console.Controls.DBStat();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.landavelLogGrid1 = new IxvoTia.Controls.LANDAVELLogGrid();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.reportingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.videoTutorialsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LabelPDFPriceCatalogMessage = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.radDaily = new System.Windows.Forms.RadioButton();
            this.radWeekly = new System.Windows.Forms.RadioButton();
            this.radMonthly = new System.Windows.Forms.RadioButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.panelEmergency.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelLastMessage,
            this.toolStripStatusLabelLastMessageText,
            this.toolStripSplitButtonStatistics});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // toolStripStatusLabelLastMessage
            // 
            this.toolStripStatusLabelLastMessage.Name = "toolStripStatusLabelLastMessage";
            resources.ApplyResources(this.toolStripStatusLabelLastMessage, "toolStripStatusLabelLastMessage");
            // 
            // toolStripStatusLabelLastMessageText
            // 
            this.toolStripStatusLabelLastMessageText.Name = "toolStripStatusLabelLastMessageText";
            resources.ApplyResources(this.toolStripStatusLabelLastMessageText, "toolStripStatusLabelLastMessageText");
            this.toolStripStatusLabelLastMessageText.Spring = true;
            // 
            // toolStripSplitButtonStatistics
            // 
            this.toolStripSplitButtonStatistics.Image = global::Landavel.Client.Console.Properties.Resources.exclamation;
            resources.ApplyResources(this.toolStripSplitButtonStatistics, "toolStripSplitButtonStatistics");
            this.toolStripSplitButtonStatistics.Name = "toolStripSplitButtonStatistics";
            this.toolStripSplitButtonStatistics.Click += new System.EventHandler(this.toolStripSplitButtonStatistics_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel3);
            this.tabPage1.Controls.Add(this.toolStrip2);
            this.tabPage1.Controls.Add(this.panel2);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel3.Controls.Add(this.textBoxStatus);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.pictureBox2);
            this.panel3.Controls.Add(this.buttonFullUpdate);
            this.panel3.Controls.Add(this.progressBar2);
            this.panel3.Controls.Add(this.buttonIncUpdate);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.labelLastSync);
            this.panel3.Controls.Add(this.progressBar1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxStatus.ForeColor = System.Drawing.SystemColors.WindowFrame;
            resources.ApplyResources(this.textBoxStatus, "textBoxStatus");
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Landavel.Client.Console.Properties.Resources.database;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Tag = "database";
            // 
            // buttonFullUpdate
            // 
            resources.ApplyResources(this.buttonFullUpdate, "buttonFullUpdate");
            this.buttonFullUpdate.Name = "buttonFullUpdate";
            this.buttonFullUpdate.TabStop = false;
            this.buttonFullUpdate.UseVisualStyleBackColor = true;
            this.buttonFullUpdate.Click += new System.EventHandler(this.buttonFullUpdate_Click);
            // 
            // progressBar2
            // 
            resources.ApplyResources(this.progressBar2, "progressBar2");
            this.progressBar2.MarqueeAnimationSpeed = 20;
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Step = 1;
            // 
            // buttonIncUpdate
            // 
            resources.ApplyResources(this.buttonIncUpdate, "buttonIncUpdate");
            this.buttonIncUpdate.Name = "buttonIncUpdate";
            this.buttonIncUpdate.TabStop = false;
            this.buttonIncUpdate.UseVisualStyleBackColor = true;
            this.buttonIncUpdate.Click += new System.EventHandler(this.buttonIncUpdate_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // labelLastSync
            // 
            resources.ApplyResources(this.labelLastSync, "labelLastSync");
            this.labelLastSync.Name = "labelLastSync";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Step = 1;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonFd,
            this.toolStripSeparator1,
            this.toolStripMenuItemLogMeIn,
            this.toolStripButtonPackage});
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.Name = "toolStrip2";
            // 
            // toolStripButtonFd
            // 
            this.toolStripButtonFd.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.toolStripButtonFd, "toolStripButtonFd");
            this.toolStripButtonFd.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonFd.Name = "toolStripButtonFd";
            this.toolStripButtonFd.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.toolStripButtonFd.Click += new System.EventHandler(this.toolStripButtonFd_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripMenuItemLogMeIn
            // 
            this.toolStripMenuItemLogMeIn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripMenuItemLogMeIn.AutoToolTip = true;
            resources.ApplyResources(this.toolStripMenuItemLogMeIn, "toolStripMenuItemLogMeIn");
            this.toolStripMenuItemLogMeIn.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.toolStripMenuItemLogMeIn.Margin = new System.Windows.Forms.Padding(0, 0, 10, 2);
            this.toolStripMenuItemLogMeIn.Name = "toolStripMenuItemLogMeIn";
            this.toolStripMenuItemLogMeIn.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.toolStripMenuItemLogMeIn.Click += new System.EventHandler(this.toolStripMenuItemLogMeIn_Click);
            // 
            // toolStripButtonPackage
            // 
            resources.ApplyResources(this.toolStripButtonPackage, "toolStripButtonPackage");
            this.toolStripButtonPackage.Name = "toolStripButtonPackage";
            this.toolStripButtonPackage.Click += new System.EventHandler(this.toolStripButtonPackage_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.buttonRegistration);
            this.panel2.Controls.Add(this.labelExpdate);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Name = "panel2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // buttonRegistration
            // 
            resources.ApplyResources(this.buttonRegistration, "buttonRegistration");
            this.buttonRegistration.Name = "buttonRegistration";
            this.buttonRegistration.TabStop = false;
            this.buttonRegistration.UseVisualStyleBackColor = true;
            this.buttonRegistration.Click += new System.EventHandler(this.buttonRegistration_Click);
            // 
            // labelExpdate
            // 
            resources.ApplyResources(this.labelExpdate, "labelExpdate");
            this.labelExpdate.Name = "labelExpdate";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.panelEmergency);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // panelEmergency
            // 
            this.panelEmergency.Controls.Add(this.buttonCmpMgmt);
            this.panelEmergency.Controls.Add(this.buttonUserPackagesOnServer);
            this.panelEmergency.Controls.Add(this.button1);
            this.panelEmergency.Controls.Add(this.progressBarSoftwareCheck);
            this.panelEmergency.Controls.Add(this.buttonCheckForUpdate);
            this.panelEmergency.Controls.Add(this.button2);
            this.panelEmergency.Controls.Add(this.buttonDeploy);
            this.panelEmergency.Controls.Add(this.buttonNetwork);
            this.panelEmergency.Controls.Add(this.buttonFDCutlog);
            this.panelEmergency.Controls.Add(this.textBoxPasscode);
            resources.ApplyResources(this.panelEmergency, "panelEmergency");
            this.panelEmergency.Name = "panelEmergency";
            // 
            // buttonCmpMgmt
            // 
            this.buttonCmpMgmt.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonCmpMgmt, "buttonCmpMgmt");
            this.buttonCmpMgmt.Name = "buttonCmpMgmt";
            this.buttonCmpMgmt.TabStop = false;
            this.buttonCmpMgmt.UseVisualStyleBackColor = true;
            this.buttonCmpMgmt.Click += new System.EventHandler(this.buttonCmpMgmt_Click);
            // 
            // buttonUserPackagesOnServer
            // 
            resources.ApplyResources(this.buttonUserPackagesOnServer, "buttonUserPackagesOnServer");
            this.buttonUserPackagesOnServer.Name = "buttonUserPackagesOnServer";
            this.buttonUserPackagesOnServer.TabStop = false;
            this.buttonUserPackagesOnServer.UseVisualStyleBackColor = true;
            this.buttonUserPackagesOnServer.Click += new System.EventHandler(this.buttonUserPackagesOnServer_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.TabStop = false;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // progressBarSoftwareCheck
            // 
            resources.ApplyResources(this.progressBarSoftwareCheck, "progressBarSoftwareCheck");
            this.progressBarSoftwareCheck.Name = "progressBarSoftwareCheck";
            this.progressBarSoftwareCheck.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // buttonCheckForUpdate
            // 
            resources.ApplyResources(this.buttonCheckForUpdate, "buttonCheckForUpdate");
            this.buttonCheckForUpdate.Name = "buttonCheckForUpdate";
            this.buttonCheckForUpdate.TabStop = false;
            this.buttonCheckForUpdate.UseVisualStyleBackColor = true;
            this.buttonCheckForUpdate.Click += new System.EventHandler(this.buttonCheckForUpdate_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.TabStop = false;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // buttonDeploy
            // 
            resources.ApplyResources(this.buttonDeploy, "buttonDeploy");
            this.buttonDeploy.Name = "buttonDeploy";
            this.buttonDeploy.TabStop = false;
            this.buttonDeploy.UseVisualStyleBackColor = true;
            this.buttonDeploy.Click += new System.EventHandler(this.buttonDeploy_Click);
            // 
            // buttonNetwork
            // 
            resources.ApplyResources(this.buttonNetwork, "buttonNetwork");
            this.buttonNetwork.FlatAppearance.BorderSize = 0;
            this.buttonNetwork.Name = "buttonNetwork";
            this.buttonNetwork.TabStop = false;
            this.buttonNetwork.UseVisualStyleBackColor = true;
            this.buttonNetwork.Click += new System.EventHandler(this.buttonNetwork_Click);
            // 
            // buttonFDCutlog
            // 
            resources.ApplyResources(this.buttonFDCutlog, "buttonFDCutlog");
            this.buttonFDCutlog.FlatAppearance.BorderSize = 0;
            this.buttonFDCutlog.Name = "buttonFDCutlog";
            this.buttonFDCutlog.TabStop = false;
            this.buttonFDCutlog.UseVisualStyleBackColor = true;
            this.buttonFDCutlog.Click += new System.EventHandler(this.buttonFDCutlog_Click);
            // 
            // textBoxPasscode
            // 
            resources.ApplyResources(this.textBoxPasscode, "textBoxPasscode");
            this.textBoxPasscode.Name = "textBoxPasscode";
            this.textBoxPasscode.TabStop = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dbStat1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dbStat1
            // 
            resources.ApplyResources(this.dbStat1, "dbStat1");
            this.dbStat1.Name = "dbStat1";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.landavelLogGrid1);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // landavelLogGrid1
            // 
            resources.ApplyResources(this.landavelLogGrid1, "landavelLogGrid1");
            this.landavelLogGrid1.Name = "landavelLogGrid1";
            this.landavelLogGrid1.OnGridDoubleClick = null;
            this.landavelLogGrid1.OnLogClear = null;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = global::Landavel.Client.Console.Properties.Resources.arrow_left;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click_1);
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Image = global::Landavel.Client.Console.Properties.Resources.arrow_left;
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            resources.ApplyResources(this.exitToolStripMenuItem1, "exitToolStripMenuItem1");
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem1,
            this.reportingToolStripMenuItem,
            this.toolStripMenuItemProfile,
            this.settingsToolStripMenuItem,
            this.chatToolStripMenuItem,
            this.toolStripMenuItem2,
            this.videoTutorialsToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // reportingToolStripMenuItem
            // 
            this.reportingToolStripMenuItem.Image = global::Landavel.Client.Console.Properties.Resources.report;
            this.reportingToolStripMenuItem.Name = "reportingToolStripMenuItem";
            resources.ApplyResources(this.reportingToolStripMenuItem, "reportingToolStripMenuItem");
            this.reportingToolStripMenuItem.Click += new System.EventHandler(this.reportingToolStripMenuItem_Click);
            // 
            // toolStripMenuItemProfile
            // 
            this.toolStripMenuItemProfile.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripMenuItemProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItemProfile.Image = global::Landavel.Client.Console.Properties.Resources.customergreen;
            this.toolStripMenuItemProfile.Name = "toolStripMenuItemProfile";
            resources.ApplyResources(this.toolStripMenuItemProfile, "toolStripMenuItemProfile");
            this.toolStripMenuItemProfile.Click += new System.EventHandler(this.toolStripMenuItemProfile_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.settingsToolStripMenuItem.Image = global::Landavel.Client.Console.Properties.Resources.cog;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Padding = new System.Windows.Forms.Padding(4, 0, 20, 0);
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // chatToolStripMenuItem
            // 
            this.chatToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.chatToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.chatToolStripMenuItem.Image = global::Landavel.Client.Console.Properties.Resources.chat;
            this.chatToolStripMenuItem.Name = "chatToolStripMenuItem";
            this.chatToolStripMenuItem.Padding = new System.Windows.Forms.Padding(4, 0, 20, 0);
            resources.ApplyResources(this.chatToolStripMenuItem, "chatToolStripMenuItem");
            this.chatToolStripMenuItem.Click += new System.EventHandler(this.chatToolStripMenuItem_Click_1);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // videoTutorialsToolStripMenuItem
            // 
            this.videoTutorialsToolStripMenuItem.Image = global::Landavel.Client.Console.Properties.Resources.control_play;
            this.videoTutorialsToolStripMenuItem.Name = "videoTutorialsToolStripMenuItem";
            resources.ApplyResources(this.videoTutorialsToolStripMenuItem, "videoTutorialsToolStripMenuItem");
            this.videoTutorialsToolStripMenuItem.Click += new System.EventHandler(this.videoTutorialsToolStripMenuItem_Click);
            // 
            // LabelPDFPriceCatalogMessage
            // 
            resources.ApplyResources(this.LabelPDFPriceCatalogMessage, "LabelPDFPriceCatalogMessage");
            this.LabelPDFPriceCatalogMessage.Name = "LabelPDFPriceCatalogMessage";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // radDaily
            // 
            resources.ApplyResources(this.radDaily, "radDaily");
            this.radDaily.Name = "radDaily";
            // 
            // radWeekly
            // 
            resources.ApplyResources(this.radWeekly, "radWeekly");
            this.radWeekly.Name = "radWeekly";
            // 
            // radMonthly
            // 
            resources.ApplyResources(this.radMonthly, "radMonthly");
            this.radMonthly.Name = "radMonthly";
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.ResizeEnd += new System.EventHandler(this.Form1_ResizeEnd);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.panelEmergency.ResumeLayout(false);
            this.panelEmergency.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelLastMessageText;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelLastMessage;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.TextBox textBoxPasscode;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label labelExpdate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelLastSync;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label LabelPDFPriceCatalogMessage;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.RadioButton radDaily;
        private System.Windows.Forms.RadioButton radWeekly;
        private System.Windows.Forms.RadioButton radMonthly;
        private System.Windows.Forms.ToolStripMenuItem reportingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.Panel panelEmergency;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLogMeIn;
        private System.Windows.Forms.ToolStripButton toolStripButtonPackage;
        private System.Windows.Forms.Button buttonFDCutlog;
        private System.Windows.Forms.Button buttonNetwork;
        private System.Windows.Forms.Button buttonDeploy;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button buttonCheckForUpdate;
        private System.Windows.Forms.ProgressBar progressBarSoftwareCheck;
        private System.Windows.Forms.ToolStripDropDownButton toolStripSplitButtonStatistics;
        private System.Windows.Forms.TabPage tabPage2;
        private Landavel.Client.Console.Controls.DBStat dbStat1;
        private System.Windows.Forms.Button buttonFullUpdate;
        private System.Windows.Forms.Button buttonRegistration;
        private System.Windows.Forms.Button buttonIncUpdate;
        private System.Windows.Forms.ToolStripButton toolStripButtonFd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage4;
        private IxvoTia.Controls.LANDAVELLogGrid landavelLogGrid1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonUserPackagesOnServer;
        private System.Windows.Forms.ToolStripMenuItem chatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProfile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem videoTutorialsToolStripMenuItem;
        private System.Windows.Forms.Button buttonCmpMgmt;
        private System.Windows.Forms.TextBox textBoxStatus;
    }
}
