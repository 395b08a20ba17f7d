namespace LANDAVEL.Client.Reports.Controls
{
	partial class ReportLaborVsRevenueFilter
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.linkLabelDropLastRunTime = new System.Windows.Forms.LinkLabel();
			this.dateTimePickerLastRun = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.checkBoxRunBySchedule = new System.Windows.Forms.CheckBox();
			this.linkLabelThosMonth = new System.Windows.Forms.LinkLabel();
			this.linkLabelThisWeek = new System.Windows.Forms.LinkLabel();
			this.linkLabelYesterday = new System.Windows.Forms.LinkLabel();
			this.linkLabel5 = new System.Windows.Forms.LinkLabel();
			this.textBoxEMail = new System.Windows.Forms.TextBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimePickerDateFinish = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.dateTimePickerDateStart = new System.Windows.Forms.DateTimePicker();
			this.button1 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxUsers = new System.Windows.Forms.TextBox();
			this.buttonClearUsers = new System.Windows.Forms.Button();
			this.linkLabelLastMonth = new System.Windows.Forms.LinkLabel();
			this.linkLabel_lastWeek = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// linkLabelDropLastRunTime
			// 
			this.linkLabelDropLastRunTime.AutoSize = true;
			this.linkLabelDropLastRunTime.Location = new System.Drawing.Point(381, 45);
			this.linkLabelDropLastRunTime.Name = "linkLabelDropLastRunTime";
			this.linkLabelDropLastRunTime.Size = new System.Drawing.Size(94, 13);
			this.linkLabelDropLastRunTime.TabIndex = 85;
			this.linkLabelDropLastRunTime.TabStop = true;
			this.linkLabelDropLastRunTime.Text = "Drop time to 00:00";
			this.linkLabelDropLastRunTime.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDropLastRunTime_LinkClicked);
			// 
			// dateTimePickerLastRun
			// 
			this.dateTimePickerLastRun.CustomFormat = "dddd, MMMM dd, yyyy, hh:mm tt";
			this.dateTimePickerLastRun.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerLastRun.Location = new System.Drawing.Point(115, 41);
			this.dateTimePickerLastRun.Name = "dateTimePickerLastRun";
			this.dateTimePickerLastRun.Size = new System.Drawing.Size(260, 20);
			this.dateTimePickerLastRun.TabIndex = 84;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(22, 45);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(45, 13);
			this.label6.TabIndex = 83;
			this.label6.Text = "Last run";
			// 
			// checkBoxRunBySchedule
			// 
			this.checkBoxRunBySchedule.AutoSize = true;
			this.checkBoxRunBySchedule.Location = new System.Drawing.Point(115, 20);
			this.checkBoxRunBySchedule.Name = "checkBoxRunBySchedule";
			this.checkBoxRunBySchedule.Size = new System.Drawing.Size(305, 17);
			this.checkBoxRunBySchedule.TabIndex = 82;
			this.checkBoxRunBySchedule.Text = "Use last run time as a start date (use it with scheduled runs)";
			this.checkBoxRunBySchedule.UseVisualStyleBackColor = true;
			// 
			// linkLabelThosMonth
			// 
			this.linkLabelThosMonth.AutoSize = true;
			this.linkLabelThosMonth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.linkLabelThosMonth.Location = new System.Drawing.Point(474, 71);
			this.linkLabelThosMonth.Name = "linkLabelThosMonth";
			this.linkLabelThosMonth.Size = new System.Drawing.Size(59, 13);
			this.linkLabelThosMonth.TabIndex = 81;
			this.linkLabelThosMonth.TabStop = true;
			this.linkLabelThosMonth.Text = "This month";
			this.linkLabelThosMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelThosMonth_LinkClicked);
			// 
			// linkLabelThisWeek
			// 
			this.linkLabelThisWeek.AutoSize = true;
			this.linkLabelThisWeek.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.linkLabelThisWeek.Location = new System.Drawing.Point(397, 71);
			this.linkLabelThisWeek.Name = "linkLabelThisWeek";
			this.linkLabelThisWeek.Size = new System.Drawing.Size(56, 13);
			this.linkLabelThisWeek.TabIndex = 80;
			this.linkLabelThisWeek.TabStop = true;
			this.linkLabelThisWeek.Text = "This week";
			this.linkLabelThisWeek.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelThisWeek_LinkClicked);
			// 
			// linkLabelYesterday
			// 
			this.linkLabelYesterday.AutoSize = true;
			this.linkLabelYesterday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.linkLabelYesterday.Location = new System.Drawing.Point(321, 99);
			this.linkLabelYesterday.Name = "linkLabelYesterday";
			this.linkLabelYesterday.Size = new System.Drawing.Size(54, 13);
			this.linkLabelYesterday.TabIndex = 79;
			this.linkLabelYesterday.TabStop = true;
			this.linkLabelYesterday.Text = "Yesterday";
			this.linkLabelYesterday.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelYesterday_LinkClicked);
			// 
			// linkLabel5
			// 
			this.linkLabel5.AutoSize = true;
			this.linkLabel5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.linkLabel5.Location = new System.Drawing.Point(321, 71);
			this.linkLabel5.Name = "linkLabel5";
			this.linkLabel5.Size = new System.Drawing.Size(37, 13);
			this.linkLabel5.TabIndex = 78;
			this.linkLabel5.TabStop = true;
			this.linkLabel5.Text = "Today";
			this.linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel5_LinkClicked);
			// 
			// textBoxEMail
			// 
			this.textBoxEMail.Location = new System.Drawing.Point(286, 187);
			this.textBoxEMail.Name = "textBoxEMail";
			this.textBoxEMail.Size = new System.Drawing.Size(247, 20);
			this.textBoxEMail.TabIndex = 77;
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(115, 189);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(93, 17);
			this.checkBox1.TabIndex = 76;
			this.checkBox1.Text = "Send to e-mail";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(23, 99);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(58, 13);
			this.label2.TabIndex = 75;
			this.label2.Text = "Finish dtae";
			// 
			// dateTimePickerDateFinish
			// 
			this.dateTimePickerDateFinish.Location = new System.Drawing.Point(115, 93);
			this.dateTimePickerDateFinish.Name = "dateTimePickerDateFinish";
			this.dateTimePickerDateFinish.Size = new System.Drawing.Size(200, 20);
			this.dateTimePickerDateFinish.TabIndex = 74;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(23, 71);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 13);
			this.label1.TabIndex = 73;
			this.label1.Text = "Start date";
			// 
			// dateTimePickerDateStart
			// 
			this.dateTimePickerDateStart.Location = new System.Drawing.Point(115, 67);
			this.dateTimePickerDateStart.Name = "dateTimePickerDateStart";
			this.dateTimePickerDateStart.Size = new System.Drawing.Size(200, 20);
			this.dateTimePickerDateStart.TabIndex = 72;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(6, 268);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 87;
			this.button1.Text = "Apply";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(22, 123);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(34, 13);
			this.label3.TabIndex = 88;
			this.label3.Text = "Users";
			// 
			// textBoxUsers
			// 
			this.textBoxUsers.Cursor = System.Windows.Forms.Cursors.Hand;
			this.textBoxUsers.Location = new System.Drawing.Point(115, 120);
			this.textBoxUsers.Name = "textBoxUsers";
			this.textBoxUsers.ReadOnly = true;
			this.textBoxUsers.Size = new System.Drawing.Size(418, 20);
			this.textBoxUsers.TabIndex = 89;
			this.textBoxUsers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBoxUsers_MouseDoubleClick);
			// 
			// buttonClearUsers
			// 
			this.buttonClearUsers.Image = global::LANDAVEL.Client.Reports.Properties.Resources.cross;
			this.buttonClearUsers.Location = new System.Drawing.Point(539, 118);
			this.buttonClearUsers.Name = "buttonClearUsers";
			this.buttonClearUsers.Size = new System.Drawing.Size(23, 23);
			this.buttonClearUsers.TabIndex = 90;
			this.buttonClearUsers.UseVisualStyleBackColor = true;
			this.buttonClearUsers.Click += new System.EventHandler(this.buttonClearUsers_Click);
			// 
			// linkLabelLastMonth
			// 
			this.linkLabelLastMonth.AutoSize = true;
			this.linkLabelLastMonth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.linkLabelLastMonth.Location = new System.Drawing.Point(474, 99);
			this.linkLabelLastMonth.Name = "linkLabelLastMonth";
			this.linkLabelLastMonth.Size = new System.Drawing.Size(59, 13);
			this.linkLabelLastMonth.TabIndex = 91;
			this.linkLabelLastMonth.TabStop = true;
			this.linkLabelLastMonth.Text = "Last month";
			this.linkLabelLastMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLastMonth_LinkClicked);
			// 
			// linkLabel_lastWeek
			// 
			this.linkLabel_lastWeek.AutoSize = true;
			this.linkLabel_lastWeek.Location = new System.Drawing.Point(397, 99);
			this.linkLabel_lastWeek.Name = "linkLabel_lastWeek";
			this.linkLabel_lastWeek.Size = new System.Drawing.Size(56, 13);
			this.linkLabel_lastWeek.TabIndex = 97;
			this.linkLabel_lastWeek.TabStop = true;
			this.linkLabel_lastWeek.Text = "Last week";
			this.linkLabel_lastWeek.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_lastWeek_LinkClicked);
			// 
			// ReportLaborVsRevenueFilter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.linkLabel_lastWeek);
			this.Controls.Add(this.linkLabelLastMonth);
			this.Controls.Add(this.buttonClearUsers);
			this.Controls.Add(this.textBoxUsers);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.linkLabelDropLastRunTime);
			this.Controls.Add(this.dateTimePickerLastRun);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.checkBoxRunBySchedule);
			this.Controls.Add(this.linkLabelThosMonth);
			this.Controls.Add(this.linkLabelThisWeek);
			this.Controls.Add(this.linkLabelYesterday);
			this.Controls.Add(this.linkLabel5);
			this.Controls.Add(this.textBoxEMail);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dateTimePickerDateFinish);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dateTimePickerDateStart);
			this.Name = "ReportLaborVsRevenueFilter";
			this.Size = new System.Drawing.Size(647, 301);
			this.Load += new System.EventHandler(this.ReportLaborVsRevenueFilter_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.LinkLabel linkLabelDropLastRunTime;
		private System.Windows.Forms.DateTimePicker dateTimePickerLastRun;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox checkBoxRunBySchedule;
		private System.Windows.Forms.LinkLabel linkLabelThosMonth;
		private System.Windows.Forms.LinkLabel linkLabelThisWeek;
		private System.Windows.Forms.LinkLabel linkLabelYesterday;
		private System.Windows.Forms.LinkLabel linkLabel5;
		private System.Windows.Forms.TextBox textBoxEMail;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateTimePickerDateFinish;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dateTimePickerDateStart;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxUsers;
		private System.Windows.Forms.Button buttonClearUsers;
		private System.Windows.Forms.LinkLabel linkLabelLastMonth;
		private System.Windows.Forms.LinkLabel linkLabel_lastWeek;
	}
}
