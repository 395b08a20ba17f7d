/*
 * Dialog that gathers quick-report settings and opens frmReportQuick2 modally with them. Inventory
 * options sit in groupBoxInventory and the other report types sit in groupBox1, so WinForms only
 * keeps radio buttons exclusive within each container; the Click handlers clear the other group by
 * hand. CheckedChanged handlers turn the date and user filters on or off depending on which option
 * becomes checked. The date preset combo fills both pickers with ranges that end at 23:59:59.999.
 * On Load the form fills the presets and the user list, putting an " All Users " entry first.
 */
using Accounting.ClassLibrary;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Accounting
{
    public class frmQR : System.Windows.Forms.Form
	{
		#region Controls

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioButtonInventory;
		private System.Windows.Forms.RadioButton radioButtonLabor;
		private System.Windows.Forms.RadioButton radioButtonSummary;
		private System.Windows.Forms.Button buttonReport;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBoxDate;
		private System.Windows.Forms.Label labelFrom;
		private System.Windows.Forms.Label labelTo;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.Label labelLogin;
		private System.Windows.Forms.ComboBox comboBoxUser;
		private System.Windows.Forms.RadioButton radioButtonMaterial;
		private System.Windows.Forms.RadioButton radioButtonCar;
		private System.Windows.Forms.RadioButton radioButtonVIN;
		private System.Windows.Forms.RadioButton radioButtonLot;
		private System.Windows.Forms.RadioButton radioButtonInStock;
		private System.Windows.Forms.GroupBox groupBoxInventory;
		private System.Windows.Forms.RadioButton radioButtonInStockWithBarCodes;
        private System.Windows.Forms.RadioButton radioButtonCutLog;

        #endregion Controls
		/// <summary>
		/// Stays null unless designer components are added; Dispose only releases it when it is
		/// non-null.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public frmQR()
		{
            Log.Write(this, "frmQR");

            InitializeComponent();
		}

		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQR));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonCutLog = new System.Windows.Forms.RadioButton();
            this.radioButtonInventory = new System.Windows.Forms.RadioButton();
            this.labelLogin = new System.Windows.Forms.Label();
            this.comboBoxUser = new System.Windows.Forms.ComboBox();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.labelTo = new System.Windows.Forms.Label();
            this.labelFrom = new System.Windows.Forms.Label();
            this.comboBoxDate = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButtonSummary = new System.Windows.Forms.RadioButton();
            this.radioButtonLabor = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxInventory = new System.Windows.Forms.GroupBox();
            this.radioButtonInStockWithBarCodes = new System.Windows.Forms.RadioButton();
            this.radioButtonLot = new System.Windows.Forms.RadioButton();
            this.radioButtonVIN = new System.Windows.Forms.RadioButton();
            this.radioButtonCar = new System.Windows.Forms.RadioButton();
            this.radioButtonMaterial = new System.Windows.Forms.RadioButton();
            this.radioButtonInStock = new System.Windows.Forms.RadioButton();
            this.buttonReport = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBoxInventory.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonCutLog);
            this.groupBox1.Controls.Add(this.radioButtonInventory);
            this.groupBox1.Controls.Add(this.labelLogin);
            this.groupBox1.Controls.Add(this.comboBoxUser);
            this.groupBox1.Controls.Add(this.dateTimePickerTo);
            this.groupBox1.Controls.Add(this.dateTimePickerFrom);
            this.groupBox1.Controls.Add(this.labelTo);
            this.groupBox1.Controls.Add(this.labelFrom);
            this.groupBox1.Controls.Add(this.comboBoxDate);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.radioButtonSummary);
            this.groupBox1.Controls.Add(this.radioButtonLabor);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.groupBoxInventory);
            this.groupBox1.Location = new System.Drawing.Point(2, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 304);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // radioButtonCutLog
            // 
            this.radioButtonCutLog.Location = new System.Drawing.Point(40, 256);
            this.radioButtonCutLog.Name = "radioButtonCutLog";
            this.radioButtonCutLog.Size = new System.Drawing.Size(104, 24);
            this.radioButtonCutLog.TabIndex = 14;
            this.radioButtonCutLog.Text = "Cut Log Report";
            this.radioButtonCutLog.Click += new System.EventHandler(this.OnNotInventiryClick);
            this.radioButtonCutLog.CheckedChanged += new System.EventHandler(this.OnFilterEnabled);
            // 
            // radioButtonInventory
            // 
            this.radioButtonInventory.Checked = true;
            this.radioButtonInventory.Location = new System.Drawing.Point(24, 48);
            this.radioButtonInventory.Name = "radioButtonInventory";
            this.radioButtonInventory.Size = new System.Drawing.Size(104, 20);
            this.radioButtonInventory.TabIndex = 1;
            this.radioButtonInventory.TabStop = true;
            this.radioButtonInventory.Text = "Inventory report";
            this.radioButtonInventory.Visible = false;
            // 
            // labelLogin
            // 
            this.labelLogin.AutoSize = true;
            this.labelLogin.Location = new System.Drawing.Point(200, 136);
            this.labelLogin.Name = "labelLogin";
            this.labelLogin.Size = new System.Drawing.Size(32, 13);
            this.labelLogin.TabIndex = 11;
            this.labelLogin.Text = "User:";
            // 
            // comboBoxUser
            // 
            this.comboBoxUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUser.Location = new System.Drawing.Point(200, 160);
            this.comboBoxUser.Name = "comboBoxUser";
            this.comboBoxUser.Size = new System.Drawing.Size(128, 21);
            this.comboBoxUser.TabIndex = 10;
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerTo.Location = new System.Drawing.Point(240, 104);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(88, 20);
            this.dateTimePickerTo.TabIndex = 9;
            this.dateTimePickerTo.Value = new System.DateTime(2006, 5, 16, 23, 59, 0, 0);
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFrom.Location = new System.Drawing.Point(240, 80);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(88, 20);
            this.dateTimePickerFrom.TabIndex = 8;
            this.dateTimePickerFrom.Value = new System.DateTime(2006, 5, 16, 0, 0, 0, 0);
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(200, 104);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(23, 13);
            this.labelTo.TabIndex = 7;
            this.labelTo.Text = "To:";
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(200, 80);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(33, 13);
            this.labelFrom.TabIndex = 6;
            this.labelFrom.Text = "From:";
            // 
            // comboBoxDate
            // 
            this.comboBoxDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDate.Location = new System.Drawing.Point(200, 48);
            this.comboBoxDate.Name = "comboBoxDate";
            this.comboBoxDate.Size = new System.Drawing.Size(128, 21);
            this.comboBoxDate.TabIndex = 5;
            this.comboBoxDate.SelectedIndexChanged += new System.EventHandler(this.comboBoxDate_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(200, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Dates:";
            // 
            // radioButtonSummary
            // 
            this.radioButtonSummary.Location = new System.Drawing.Point(40, 232);
            this.radioButtonSummary.Name = "radioButtonSummary";
            this.radioButtonSummary.Size = new System.Drawing.Size(112, 20);
            this.radioButtonSummary.TabIndex = 3;
            this.radioButtonSummary.Text = "Summary Report";
            this.radioButtonSummary.Click += new System.EventHandler(this.OnNotInventiryClick);
            this.radioButtonSummary.CheckedChanged += new System.EventHandler(this.OnFilterEnabled);
            // 
            // radioButtonLabor
            // 
            this.radioButtonLabor.Location = new System.Drawing.Point(40, 208);
            this.radioButtonLabor.Name = "radioButtonLabor";
            this.radioButtonLabor.Size = new System.Drawing.Size(104, 20);
            this.radioButtonLabor.TabIndex = 2;
            this.radioButtonLabor.Text = "Labor Report";
            this.radioButtonLabor.Click += new System.EventHandler(this.OnNotInventiryClick);
            this.radioButtonLabor.CheckedChanged += new System.EventHandler(this.OnFilterEnabled);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Report Type:";
            // 
            // groupBoxInventory
            // 
            this.groupBoxInventory.Controls.Add(this.radioButtonInStockWithBarCodes);
            this.groupBoxInventory.Controls.Add(this.radioButtonLot);
            this.groupBoxInventory.Controls.Add(this.radioButtonVIN);
            this.groupBoxInventory.Controls.Add(this.radioButtonCar);
            this.groupBoxInventory.Controls.Add(this.radioButtonMaterial);
            this.groupBoxInventory.Controls.Add(this.radioButtonInStock);
            this.groupBoxInventory.Location = new System.Drawing.Point(16, 51);
            this.groupBoxInventory.Name = "groupBoxInventory";
            this.groupBoxInventory.Size = new System.Drawing.Size(176, 149);
            this.groupBoxInventory.TabIndex = 13;
            this.groupBoxInventory.TabStop = false;
            this.groupBoxInventory.Text = "Inventory report";
            // 
            // radioButtonInStockWithBarCodes
            // 
            this.radioButtonInStockWithBarCodes.Location = new System.Drawing.Point(16, 40);
            this.radioButtonInStockWithBarCodes.Name = "radioButtonInStockWithBarCodes";
            this.radioButtonInStockWithBarCodes.Size = new System.Drawing.Size(152, 24);
            this.radioButtonInStockWithBarCodes.TabIndex = 18;
            this.radioButtonInStockWithBarCodes.Text = "In Stock (with Bar Codes)";
            this.radioButtonInStockWithBarCodes.Click += new System.EventHandler(this.OnInventiryClick);
            this.radioButtonInStockWithBarCodes.CheckedChanged += new System.EventHandler(this.OnFilterDisabled);
            // 
            // radioButtonLot
            // 
            this.radioButtonLot.Location = new System.Drawing.Point(16, 120);
            this.radioButtonLot.Name = "radioButtonLot";
            this.radioButtonLot.Size = new System.Drawing.Size(104, 20);
            this.radioButtonLot.TabIndex = 16;
            this.radioButtonLot.Text = "By LOT #";
            this.radioButtonLot.Click += new System.EventHandler(this.OnInventiryClick);
            this.radioButtonLot.CheckedChanged += new System.EventHandler(this.OnFilterEnabled);
            // 
            // radioButtonVIN
            // 
            this.radioButtonVIN.Location = new System.Drawing.Point(16, 98);
            this.radioButtonVIN.Name = "radioButtonVIN";
            this.radioButtonVIN.Size = new System.Drawing.Size(80, 20);
            this.radioButtonVIN.TabIndex = 15;
            this.radioButtonVIN.Text = "By VIN";
            this.radioButtonVIN.Click += new System.EventHandler(this.OnInventiryClick);
            this.radioButtonVIN.CheckedChanged += new System.EventHandler(this.OnFilterEnabled);
            // 
            // radioButtonCar
            // 
            this.radioButtonCar.Location = new System.Drawing.Point(16, 62);
            this.radioButtonCar.Name = "radioButtonCar";
            this.radioButtonCar.Size = new System.Drawing.Size(104, 20);
            this.radioButtonCar.TabIndex = 14;
            this.radioButtonCar.Text = "By Car";
            this.radioButtonCar.Click += new System.EventHandler(this.OnInventiryClick);
            this.radioButtonCar.CheckedChanged += new System.EventHandler(this.OnFilterEnabled);
            // 
            // radioButtonMaterial
            // 
            this.radioButtonMaterial.Location = new System.Drawing.Point(16, 80);
            this.radioButtonMaterial.Name = "radioButtonMaterial";
            this.radioButtonMaterial.Size = new System.Drawing.Size(80, 20);
            this.radioButtonMaterial.TabIndex = 13;
            this.radioButtonMaterial.Text = "By Material";
            this.radioButtonMaterial.Click += new System.EventHandler(this.OnInventiryClick);
            this.radioButtonMaterial.CheckedChanged += new System.EventHandler(this.OnFilterEnabled);
            // 
            // radioButtonInStock
            // 
            this.radioButtonInStock.Checked = true;
            this.radioButtonInStock.Location = new System.Drawing.Point(16, 24);
            this.radioButtonInStock.Name = "radioButtonInStock";
            this.radioButtonInStock.Size = new System.Drawing.Size(104, 20);
            this.radioButtonInStock.TabIndex = 17;
            this.radioButtonInStock.TabStop = true;
            this.radioButtonInStock.Text = "In Stock";
            this.radioButtonInStock.Click += new System.EventHandler(this.OnInventiryClick);
            this.radioButtonInStock.CheckedChanged += new System.EventHandler(this.OnFilterDisabled);
            // 
            // buttonReport
            // 
            this.buttonReport.Location = new System.Drawing.Point(192, 312);
            this.buttonReport.Name = "buttonReport";
            this.buttonReport.Size = new System.Drawing.Size(75, 23);
            this.buttonReport.TabIndex = 4;
            this.buttonReport.Text = "Report";
            this.buttonReport.Click += new System.EventHandler(this.buttonReport_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(104, 312);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // frmQR
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(366, 339);
            this.Controls.Add(this.buttonReport);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmQR";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Quick Report";
            this.Load += new System.EventHandler(this.frmQR_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxInventory.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// radioButtonInStock is set to Checked before its CheckedChanged handler is attached, so
		/// OnFilterDisabled never runs at startup and the filters are disabled here instead.
		/// </summary>
		private void frmQR_Load(object sender, System.EventArgs e)
		{
            Log.Write(this, "frmQR_Load");
            try
			{
                comboBoxDate.Items.Add("Days to choose");
				comboBoxDate.Items.Add("Today");
				comboBoxDate.Items.Add("This week");
				comboBoxDate.Items.Add("This month");

				// Setting index 0 raises comboBoxDate_SelectedIndexChanged, which enables the
				// pickers; the lines below reset their values and disable them again.
				comboBoxDate.SelectedIndex = 0;
				
                if(!radioButtonLabor.Checked)
                    comboBoxUser.Enabled = false;
				
				dateTimePickerFrom.Value = DateTime.Now.AddDays(-1);
                dateTimePickerTo.Value = DateTime.Now;

                User u = new User();
                UserCollection uc = u.LoadUsers();
                User allusers = new User();
                allusers.Username = " All Users ";
                // The placeholder goes at index 0, so it is the default selection. With
                // ValueMember set to Username, SelectedValue in buttonReport_Click is that name
                // string.
                uc.Insert(0, allusers);
                comboBoxUser.DataSource = uc;
                comboBoxUser.DisplayMember = "Username"; 
                comboBoxUser.ValueMember = "Username";

                comboBoxDate.Enabled = false;
                dateTimePickerFrom.Enabled = false;
                dateTimePickerTo.Enabled = false;
            }
            catch (Exception exc)
            {
                Log.Error(this, "frmQR_Load", exc);

                MessageBox.Show(exc.Message, this.Text,	MessageBoxButtons.OK, MessageBoxIcon.Error);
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
  				// Setting DialogResult before Close tells the caller the dialog was cancelled.
  				DialogResult = DialogResult.Cancel;
				this.Close();
			}
			catch(Exception exc)
			{
                Log.Error(this, "buttonCancel_Click", exc);

                MessageBox.Show(exc.Message, this.Text,	MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Index 0 reopens the pickers with a range from yesterday to now; any other index locks
		/// them. The switch then replaces both values with the chosen range.
		/// </summary>
		private void comboBoxDate_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox cb = (ComboBox)sender;

			if(cb.SelectedIndex > 0)
			{
				dateTimePickerFrom.Enabled = false;
				dateTimePickerTo.Enabled = false;
			}
			else
			{
				dateTimePickerFrom.Value = DateTime.Now.AddDays(-1);
                dateTimePickerTo.Value = DateTime.Now;

				dateTimePickerFrom.Enabled = true;
				dateTimePickerTo.Enabled = true;
			}

			DateTime from = DateTime.Today;
			DateTime to = DateTime.Today;

			switch(comboBoxDate.SelectedIndex)
			{
				case 0: // custom dates

					// user select the custom dates
					from = dateTimePickerFrom.Value;
					to = dateTimePickerTo.Value;

					// if the time not at the end of day
					// move time to the end of the day
					if(to.Hour < 23)
					{
						to = to.AddHours(23 - to.Hour);
					}
					if(to.Minute < 59)
					{
						to = to.AddMinutes(59 - to.Minute);
					}
					if(to.Second < 59)
					{
						to = to.AddSeconds(59 - to.Second);
					}
					if(to.Millisecond < 999)
					{
						to = to.AddMilliseconds(999 - to.Millisecond);
					}

					break;

				case 1: // today

					// DateTime.Today is midnight, so adding these four amounts gives 23:59:59.999
					// of the same day.
					to = to.AddHours(23);
					to = to.AddMinutes(59);
					to = to.AddSeconds(59);
					to = to.AddMilliseconds(999);

					break;

				case 2: // this week

					// Steps back to Monday, so each week runs Monday to Sunday. Example: on a
					// Thursday, from moves back 3 days to Monday, and to becomes Monday plus 6
					// days, a Sunday, at 23:59:59.999.
					switch (from.DayOfWeek)
					{
						case DayOfWeek.Monday:

							from = from.AddDays(0);

							break;

						case DayOfWeek.Tuesday:

							from = from.AddDays(-1);

							break;

						case DayOfWeek.Wednesday:

							from = from.AddDays(-2);

							break;

						case DayOfWeek.Thursday:

							from = from.AddDays(-3);

							break;

						case DayOfWeek.Friday:

							from = from.AddDays(-4);

							break;

						case DayOfWeek.Saturday:

							from = from.AddDays(-5);

							break;

                        case DayOfWeek.Sunday:

                            from = from.AddDays(-6);

                            break;
                    }

					to = from.AddDays(6);

					to = to.AddHours(23);
					to = to.AddMinutes(59);
					to = to.AddSeconds(59);
					to = to.AddMilliseconds(999);

					break;

				case 3: // this month

					// Steps back to the 1st of the month. Example: on the 17th, AddDays(-16) gives
					// the 1st. In a 29-day February, to then moves 28 days forward to the 29th.
					from = from.AddDays(-from.Day + 1); 
					to = from;
					to = to.AddDays(DateTime.DaysInMonth(from.Year, from.Month) - 1);

					to = to.AddHours(23);
					to = to.AddMinutes(59);
					to = to.AddSeconds(59);
					to = to.AddMilliseconds(999);

					break;
			}
			
			dateTimePickerFrom.Value = from;
			dateTimePickerTo.Value = to;
		}

		private void buttonReport_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The double negation means this check runs when any report other than the two In
				// Stock options is chosen. Those two are the only options that disable the date
				// filters.
				if(!(!radioButtonCutLog.Checked && !radioButtonCar.Checked && !radioButtonMaterial.Checked && !radioButtonVIN.Checked && !radioButtonLot.Checked && !radioButtonLabor.Checked)
                    || radioButtonSummary.Checked)
				{
					if(dateTimePickerFrom.Value > dateTimePickerTo.Value)
					{
						MessageBox.Show("Date [From] must be less than date [To]", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}

				//create report window
                frmReportQuick2 rt = new frmReportQuick2();

				//set report params
				if(radioButtonInventory.Checked)
					rt.ReportType = QuickReportType.Inventory;
				// These checks run in order, so a later match overrides ReportType set by an
				// earlier one.
				if(radioButtonLabor.Checked)
					rt.ReportType = QuickReportType.Labor;
				if(radioButtonSummary.Checked)
					rt.ReportType = QuickReportType.Summary;
                if (radioButtonCutLog.Checked)
                    rt.ReportType = QuickReportType.Cutlog;

                rt.From = dateTimePickerFrom.Value;
				rt.To = dateTimePickerTo.Value;

				// OnNotInventiryClick clears every inventory option when Labor, Summary or Cut Log
				// is clicked, so InventoryType stays unset for those reports.
				if(radioButtonInStock.Checked)
					rt.InventoryType = InventoryReportType.InStock;
				if(radioButtonInStockWithBarCodes.Checked)
					rt.InventoryType = InventoryReportType.InStockWithBarCodes;
				if(radioButtonMaterial.Checked)
					rt.InventoryType = InventoryReportType.ByMaterial;
				if(radioButtonCar.Checked)
					rt.InventoryType = InventoryReportType.ByCar;
				if(radioButtonVIN.Checked)
					rt.InventoryType = InventoryReportType.ByVIN;
				if(radioButtonLot.Checked)
					rt.InventoryType = InventoryReportType.ByLOT;

                // Sends the selected user's name, or " All Users " when the placeholder is
                // selected.
                rt.Username = comboBoxUser.SelectedValue.ToString();

				//display report
                DialogResult dr = rt.ShowDialog(this);

				// A form shown with ShowDialog is not disposed when it closes, so it is released
				// here.
				rt.Dispose();
			}
			catch(Exception exc)
			{
                Log.Error(this, "buttonReport_Click", exc);

                MessageBox.Show(exc.Message, this.Text,	MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// CheckedChanged fires on both the button being checked and the one being unchecked. Only
		/// the newly checked button changes the filters.
		/// </summary>
		private void OnFilterEnabled(object sender, EventArgs e)
		{
			if(((RadioButton)sender).Checked)
				FilterEnabled(sender, true);
		}

		private void OnFilterDisabled(object sender, EventArgs e)
		{
			if(((RadioButton)sender).Checked)
				FilterEnabled(sender, false);
		}

		/// <summary>
		/// Turns the date combo, both pickers and the user combo on or off together.
		/// </summary>
		private void FilterEnabled(object sender, bool value)
		{
			if(((RadioButton)sender).Checked)
			{
				comboBoxDate.Enabled = value;
				dateTimePickerFrom.Enabled = value;
				dateTimePickerTo.Enabled = value;
				comboBoxUser.Enabled = value;
			}
		}

		/// <summary>
		/// Clears the non-inventory report options, which sit in the outer group box and so are not
		/// cleared automatically when an inventory option is picked.
		/// </summary>
		private void OnInventiryClick(object sender, EventArgs e)
		{
			if(((RadioButton)sender).Checked)
			{
				radioButtonLabor.Checked = false;
				radioButtonSummary.Checked = false;
                radioButtonCutLog.Checked = false;
            }
		}

		/// <summary>
		/// Clears all six inventory options, which sit in the nested group box and so are not
		/// cleared automatically when a non-inventory report is picked.
		/// </summary>
		private void OnNotInventiryClick(object sender, EventArgs e)
		{
			if(((RadioButton)sender).Checked)
			{
				radioButtonInStock.Checked = false;
				radioButtonInStockWithBarCodes.Checked = false;
				radioButtonCar.Checked = false;
				radioButtonMaterial.Checked = false;
				radioButtonVIN.Checked = false;
				radioButtonLot.Checked = false;
			}
		}
	}
}
