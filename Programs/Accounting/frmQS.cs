/*
 * Collects filter criteria for an inventory-by-car report and opens frmReportQuick2 modally with
 * them. On load it fills the date preset combo, seeds the pickers and fills the make/model/year
 * control. Choosing a preset rewrites the From/To pickers, and the checkboxes enable or disable
 * their inputs. The Report button checks the date range, copies every criterion onto the report
 * form, sends "%" for an unchecked VIN or customer filter, and shows that form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources; 
using Accounting.ClassLibrary; 

namespace Accounting 
{
	/// <summary>
	/// Dialog whose controls hold all the state; nothing is stored in fields beyond the designer
	/// controls.
	/// </summary>
	public class frmQS : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonReport;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.Label labelTo;
		private System.Windows.Forms.Label labelFrom;
		private System.Windows.Forms.ComboBox comboBoxDate;
		private System.Windows.Forms.TextBox textBoxVIN;
		private System.Windows.Forms.CheckBox checkBoxVIN;
		private System.Windows.Forms.CheckBox checkBoxDates;
		private System.Windows.Forms.CheckBox checkBoxCustomer;
		private System.Windows.Forms.TextBox textBoxCustomerName;
		private Controls.MakeModelYear makeModelYearControl;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmQS()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = 
				new ResourceManager(typeof(frmQS));

			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.makeModelYearControl = new Accounting.Controls.MakeModelYear();
			this.textBoxCustomerName = new System.Windows.Forms.TextBox();
			this.checkBoxCustomer = new System.Windows.Forms.CheckBox();
			this.checkBoxDates = new System.Windows.Forms.CheckBox();
			this.checkBoxVIN = new System.Windows.Forms.CheckBox();
			this.textBoxVIN = new System.Windows.Forms.TextBox();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.labelTo = new System.Windows.Forms.Label();
			this.labelFrom = new System.Windows.Forms.Label();
			this.comboBoxDate = new System.Windows.Forms.ComboBox();
			this.buttonReport = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.makeModelYearControl);
			this.groupBox1.Controls.Add(this.textBoxCustomerName);
			this.groupBox1.Controls.Add(this.checkBoxCustomer);
			this.groupBox1.Controls.Add(this.checkBoxDates);
			this.groupBox1.Controls.Add(this.checkBoxVIN);
			this.groupBox1.Controls.Add(this.textBoxVIN);
			this.groupBox1.Controls.Add(this.dateTimePickerTo);
			this.groupBox1.Controls.Add(this.dateTimePickerFrom);
			this.groupBox1.Controls.Add(this.labelTo);
			this.groupBox1.Controls.Add(this.labelFrom);
			this.groupBox1.Controls.Add(this.comboBoxDate);
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Inventory Report by Car";
			this.groupBox1.Size = new System.Drawing.Size(272, 288);
			// 
			// makeModelYearControl
			// 
			this.makeModelYearControl.Location = new System.Drawing.Point(8, 112);
			this.makeModelYearControl.Name = "makeModelYearControl";
			this.makeModelYearControl.TabIndex = 28;
			this.makeModelYearControl.Size = new System.Drawing.Size(232, 104);
			// 
			// textBoxCustomerName
			// 
			this.textBoxCustomerName.Location = new System.Drawing.Point(88, 258);
			this.textBoxCustomerName.Name = "textBoxCustomerName";
			this.textBoxCustomerName.TabIndex = 27;
			this.textBoxCustomerName.Text = "";
			this.textBoxCustomerName.Size = new System.Drawing.Size(168, 20);
			// 
			// checkBoxCustomer
			// 
			this.checkBoxCustomer.Checked = true;
			this.checkBoxCustomer.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxCustomer.Location = new System.Drawing.Point(8, 256);
			this.checkBoxCustomer.Name = "checkBoxCustomer";
			this.checkBoxCustomer.TabIndex = 26;
			this.checkBoxCustomer.Text = "Customer";
			this.checkBoxCustomer.Size = new System.Drawing.Size(72, 24);
			this.checkBoxCustomer.CheckedChanged += new System.EventHandler(this.checkBoxCustomer_CheckedChanged);
			// 
			// checkBoxDates
			// 
			this.checkBoxDates.Checked = true;
			this.checkBoxDates.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDates.Location = new System.Drawing.Point(9, 19);
			this.checkBoxDates.Name = "checkBoxDates";
			this.checkBoxDates.TabIndex = 19;
			this.checkBoxDates.Text = "Dates:";
			this.checkBoxDates.Size = new System.Drawing.Size(56, 24);
			this.checkBoxDates.CheckedChanged += new System.EventHandler(this.checkBoxDates_CheckedChanged);
			// 
			// checkBoxVIN
			// 
			this.checkBoxVIN.Checked = true;
			this.checkBoxVIN.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxVIN.Location = new System.Drawing.Point(8, 224);
			this.checkBoxVIN.Name = "checkBoxVIN";
			this.checkBoxVIN.TabIndex = 18;
			this.checkBoxVIN.Text = "VIN";
			this.checkBoxVIN.Size = new System.Drawing.Size(48, 24);
			this.checkBoxVIN.CheckedChanged += new System.EventHandler(this.checkBoxVIN_CheckedChanged);
			// 
			// textBoxVIN
			// 
			this.textBoxVIN.Location = new System.Drawing.Point(88, 224);
			this.textBoxVIN.Name = "textBoxVIN";
			this.textBoxVIN.TabIndex = 17;
			this.textBoxVIN.Text = "";
			this.textBoxVIN.Size = new System.Drawing.Size(168, 20);
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerTo.Location = new System.Drawing.Point(112, 77);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.TabIndex = 15;
			this.dateTimePickerTo.Value = new System.DateTime(2006, 5, 16, 23, 59, 0, 0);
			this.dateTimePickerTo.Size = new System.Drawing.Size(88, 20);
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerFrom.Location = new System.Drawing.Point(112, 53);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.TabIndex = 14;
			this.dateTimePickerFrom.Value = new System.DateTime(2006, 5, 16, 0, 0, 0, 0);
			this.dateTimePickerFrom.Size = new System.Drawing.Size(88, 20);
			// 
			// labelTo
			// 
			this.labelTo.AutoSize = true;
			this.labelTo.Location = new System.Drawing.Point(72, 77);
			this.labelTo.Name = "labelTo";
			this.labelTo.Size = new System.Drawing.Size(21, 16);
			this.labelTo.TabIndex = 13;
			this.labelTo.Text = "To:";
			// 
			// labelFrom
			// 
			this.labelFrom.AutoSize = true;
			this.labelFrom.Location = new System.Drawing.Point(72, 53);
			this.labelFrom.Name = "labelFrom";
			this.labelFrom.Size = new System.Drawing.Size(34, 16);
			this.labelFrom.TabIndex = 12;
			this.labelFrom.Text = "From:";
			// 
			// comboBoxDate
			// 
			this.comboBoxDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDate.Location = new System.Drawing.Point(72, 21);
			this.comboBoxDate.Name = "comboBoxDate";
			this.comboBoxDate.TabIndex = 11;
			this.comboBoxDate.Size = new System.Drawing.Size(128, 21);
			this.comboBoxDate.SelectedIndexChanged += new System.EventHandler(this.comboBoxDate_SelectedIndexChanged);
			// 
			// buttonReport
			// 
			this.buttonReport.Location = new System.Drawing.Point(144, 312);
			this.buttonReport.Name = "buttonReport";
			this.buttonReport.TabIndex = 6;
			this.buttonReport.Text = "Report";
			this.buttonReport.Click += new System.EventHandler(this.buttonReport_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(56, 312);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			// 
			// frmQS
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(294, 339);
			this.Controls.Add(this.buttonReport);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmQS";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Quick Search Report";
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Load += new System.EventHandler(this.QS_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void QS_Load(object sender, System.EventArgs e)
		{
			Log.Write(this, 
				"void QS_Load(object sender, System.EventArgs e)");
			
			try 
			{ 
				//------ combo date
				comboBoxDate.Items.Add("Days to choose");
				comboBoxDate.Items.Add("Today");
				comboBoxDate.Items.Add("This week");
				comboBoxDate.Items.Add("This month");
				// Moving from no selection to index 0 raises SelectedIndexChanged, so the
				// custom-range branch runs before the pickers are seeded below.
				comboBoxDate.SelectedIndex = 0;

				//------ dates
				dateTimePickerFrom.Value = DateTime.Now.AddDays(-1);
				dateTimePickerTo.Value = DateTime.Now;

				//------ make year ------
				makeModelYearControl.Fill();
			
			} 
			catch (ApplicationException error)
			{
				// Only ApplicationException is caught here; any other exception from Fill or the
				// control setup leaves this handler.
				Log.Error(this, 
					"void QS_Load(object sender, System.EventArgs e)", error);
				MessageBox.Show(error.Message, this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);

			}
		}

		private void comboBoxDate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Log.Write(this, 
				"void comboBoxDate_SelectedIndexChanged(object sender, System.EventArgs e)");

			ComboBox combo = (ComboBox)sender;

			// Index 0 is the custom range, where the user picks dates, so its pickers are reset to
			// yesterday through now and enabled; presets 1 to 3 compute both dates and lock the
			// pickers.
			if (combo.SelectedIndex > 0 
				)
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

			DateTime d1 = DateTime.Today;
			DateTime d2 = DateTime.Today;

			switch(comboBoxDate.SelectedIndex)
			{
				case 0: 
				{
					d1 = dateTimePickerFrom.Value;
					d2 = dateTimePickerTo.Value;

					// Pads d2 up to 23:59:59.999 of its own day, one field at a time; 14:30:10.250
					// becomes 23:30:10.250, then 23:59:10.250, then 23:59:59.250, then
					// 23:59:59.999.
					if (d2.Hour < 23)
					{  d2 = d2.AddHours(23 - d2.Hour);  }
					if (d2.Minute < 59)
					{  d2 = d2.AddMinutes(59 - d2.Minute);   }
					if (d2.Second < 59)
					{  d2 = d2.AddSeconds(59 - d2.Second);   }
					if (d2.Millisecond < 999)
					{  d2 = d2.AddMilliseconds(999 - d2.Millisecond);   }
				}  break;
				// Today runs from midnight, which d1 already holds, to 23:59:59.999.
				case 1:
				{
					d2 = d2.AddHours(23);
					d2 = d2.AddMinutes(59);
					d2 = d2.AddSeconds(59);
					d2 = d2.AddMilliseconds(999);
				}  break;
				case 2:
				{
					// Steps d1 back to the Monday of the current week, so Sunday goes back six
					// days and the week runs Monday to Sunday; on a Thursday d1 moves back three
					// days.
					switch (d1.DayOfWeek) 
					{ 
						case DayOfWeek.Monday: 
						{
							d1 = d1.AddDays(0);
						}  break;
						case DayOfWeek.Tuesday: 
						{
							d1 = d1.AddDays(-1);
						}  break;
						case DayOfWeek.Wednesday: 
						{
							d1 = d1.AddDays(-2);
						}  break;
						case DayOfWeek.Thursday: 
						{
							d1 = d1.AddDays(-3);
						}  break;
						case DayOfWeek.Friday: 
						{
							d1 = d1.AddDays(-4);
						}  break;
						case DayOfWeek.Saturday: 
						{
							d1 = d1.AddDays(-5);
						}  break;
						case DayOfWeek.Sunday: 
						{
							d1 = d1.AddDays(-6);
						}  break;
					}
					// End of week is the Sunday six days after that Monday, at 23:59:59.999.
					d2 = d1.AddDays(6);
					d2 = d2.AddHours(23);
					d2 = d2.AddMinutes(59);
					d2 = d2.AddSeconds(59);
					d2 = d2.AddMilliseconds(999);
				}  break;
				case 3:
				{
					// Steps back to the first of the month (on the 17th, AddDays(-16)), then moves
					// d2 forward by DaysInMonth minus one, so a 30-day month ends on the 30th at
					// 23:59:59.999.
					d1 = d1.AddDays(-d1.Day + 1);
					d2 = d1;
					d2 = d2.AddDays(DateTime.DaysInMonth(d1.Year, d1.Month) - 1);
					d2 = d2.AddHours(23);
					d2 = d2.AddMinutes(59);
					d2 = d2.AddSeconds(59);
					d2 = d2.AddMilliseconds(999);
				}  break;
			}

			// Presets show their computed range in the now disabled pickers, and the Report button
			// reads it back from them.
			dateTimePickerFrom.Value = d1;
			dateTimePickerTo.Value = d2;
		}

		private void checkBoxDates_CheckedChanged(object sender, System.EventArgs e)
		{
			Log.Write(this, 
				"void checkBoxDates_CheckedChanged(object sender, System.EventArgs e)");
			// Checking re-enables both pickers whatever preset the combo holds.
			if (checkBoxDates.Checked) 
			{ 
				dateTimePickerFrom.Enabled = true;
				dateTimePickerTo.Enabled = true;
				comboBoxDate.Enabled = true;
			}
			else 
			{ 
				dateTimePickerFrom.Enabled = false;
				dateTimePickerTo.Enabled = false;
				comboBoxDate.Enabled = false;
			}
		}

		private void checkBoxVIN_CheckedChanged(object sender, System.EventArgs e)
		{
			Log.Write(this, 
				"void checkBoxVIN_CheckedChanged(object sender, System.EventArgs e)");
			if (checkBoxVIN.Checked) textBoxVIN.Enabled = true;  
			else textBoxVIN.Enabled = false;  
		}

		private void buttonReport_Click(object sender, System.EventArgs e)
		{
			try
			{
				Log.Write(this, 
					"void buttonReport_Click(object sender, System.EventArgs e)");
			
				frmReportQuick2 _form = new frmReportQuick2();

				//---- dates
				if (checkBoxDates.Checked) 
				{
					// The range is checked only when the date filter is on; this
					// AccountingException goes to the first catch, which shows it without logging.
					if (dateTimePickerFrom.Value > dateTimePickerTo.Value)
					{  throw new AccountingException(
						   "Date [To] cannot be less than date [From]!"); }
				}

				//--- dates
				_form.From = dateTimePickerFrom.Value;
				_form.To = dateTimePickerTo.Value;
				_form.IsDate = checkBoxDates.Checked;
				
				//--- make, model, year
				_form.Make = makeModelYearControl.Make;
				_form.Model = makeModelYearControl.Model;
				_form.Year = makeModelYearControl.Year;

				//--- vin
				if (checkBoxVIN.Checked) _form.VIN = textBoxVIN.Text;
				else _form.VIN = "%";

				//--- customer
				if (checkBoxCustomer.Checked) 
					_form.CustomerName = textBoxCustomerName.Text;
				else _form.CustomerName = "%";

				//--- report type
				_form.ReportType = QuickReportType.Inventory;
				_form.InventoryType = InventoryReportType.ByCarSearch;

				DialogResult _result = _form.ShowDialog(this);
				// Runs only after the modal report dialog has closed.
				_form.Dispose();
			}
			catch (AccountingException error)
			{
				MessageBox.Show(error.Message, this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);

			}
			catch (Exception error)
			{
				// Unexpected errors are both shown and logged, unlike validation errors.
				MessageBox.Show(error.Message, this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				
				Log.Error(this, 
					"void buttonReport_Click(object sender, System.EventArgs e)", error);

			}
		}

		private void checkBoxCustomer_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same enable toggle as the VIN filter, applied to the customer name box.
			if (checkBoxCustomer.Checked) textBoxCustomerName.Enabled = true;  
			else textBoxCustomerName.Enabled = false; 		
		}

	}
}
