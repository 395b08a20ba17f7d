/*
 * Edits a vehicle as four text boxes (make, model, year and VIN). The caller reads or fills them
 * through VehicleInstance, or fills make, model and year from the search pattern with
 * RefreshVehicle. Each of the three list buttons opens a pick dialog and writes its choice into a
 * box, so the boxes are what the getter reads back.
 */
using System;
using System.Windows.Forms;

using Accounting.ClassLibrary;
using LANDAVEL.Client.EntityModel;

namespace Accounting.Controls
{
	/// <summary>
	/// The vehicle of a job (frmQuickAccounting): make, model, year and VIN, typed or picked from the client DB
	/// (frmCarMakeList, frmCarModelList of the make, frmCarYearList). RefreshVehicle takes them from the cut
	/// title (SearchPattern, FD's Make_Model_Trim_Year_...) and VIN; VehicleInstance holds what the boxes show.
	/// </summary>
	public class VehicleOptions : UserControl
	{
		public TextBox textBoxMake;
		public TextBox textBoxModel;
		public TextBox textBoxYear;
		private TextBox textBoxVin;
		private Label labelMake;
		private Label labelModel;
		private Label labelYear;
		private Label labelVin;
		private Button buttonMake;
		private Button buttonModel;
		private Button buttonYear;
		/// <summary>
		/// The VehicleInstance getter writes the boxes into this same object and returns it, so
		/// every read hands out the one instance.
		/// </summary>
		private VehicleEntity _vehicle = new VehicleEntity();

		public VehicleOptions()
		{
			this.InitializeComponent();
		}

		/// <summary>The title of the cut the vehicle is looked for by.</summary>
		public string SearchPattern { get; set; }
		public string CutTitle { get; set; }
		public string PatternType { get; set; }

		public string VIN
		{
			get { return this.textBoxVin.Text.Trim(); }
			set { this.textBoxVin.Text = value ?? ""; }
		}

		public VehicleEntity VehicleInstance
		{
			get
			{
				int year;
				this._vehicle.Make.Name = this.textBoxMake.Text.Trim();
				this._vehicle.Model.Name = this.textBoxModel.Text.Trim();
				// An empty or non-numeric year gives 0: "2015" becomes 2015 and "abc" becomes 0.
				// The setter shows a year of 0 or less as an empty box.
				this._vehicle.Year = int.TryParse(this.textBoxYear.Text.Trim(), out year) ? year : 0;
				this._vehicle.Vin = this.VIN;
				return this._vehicle;
			}
			set
			{
				// A null value is replaced by a new entity, which later getter calls then fill
				// from the boxes.
				this._vehicle = value ?? new VehicleEntity();
				this.textBoxMake.Text = this._vehicle.Make.Name ?? "";
				this.textBoxModel.Text = this._vehicle.Model.Name ?? "";
				this.textBoxYear.Text = this._vehicle.Year > 0 ? this._vehicle.Year.ToString() : "";
				this.VIN = this._vehicle.Vin;
			}
		}

		/// <summary>Make, model and year from the cut title SearchPattern.</summary>
		public void RefreshVehicle()
		{
			// With no pattern the boxes keep what they hold. Otherwise make and model come from
			// the parsed pattern, and the year from the same text read as a CutInfo title.
			if (string.IsNullOrEmpty(this.SearchPattern)) return;
			JobVehicle vehicle = new JobVehicle();
			vehicle.Parse(this.SearchPattern);
			this.textBoxMake.Text = vehicle.Make;
			this.textBoxModel.Text = vehicle.Model;
			this.textBoxYear.Text = new CutInfo { Title = this.SearchPattern }.Year.ToString();
		}

		private void buttonMake_Click(object sender, EventArgs e)
		{
			frmCarMakeList frm = new frmCarMakeList();
			frm.SelectMode = true;
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				this.textBoxMake.Text = frm.TheCarMake.Name;
				// The model box is emptied because the model picker is filtered by the make box
				// (see buttonModel_Click), and the old model may not be one of the new make.
				this.textBoxModel.Text = "";
			}
			frm.Dispose();
		}

		private void buttonModel_Click(object sender, EventArgs e)
		{
			frmCarModelList frm = new frmCarModelList();
			frm.SelectMode = true;
			frm.MakeFilter = this.textBoxMake.Text.Trim();
			if (frm.ShowDialog(this) == DialogResult.OK) this.textBoxModel.Text = frm.TheCarModel.Name;
			frm.Dispose();
		}

		private void buttonYear_Click(object sender, EventArgs e)
		{
			frmCarYearList frm = new frmCarYearList();
			frm.SelectMode = true;
			if (frm.ShowDialog(this) == DialogResult.OK) this.textBoxYear.Text = frm.TheCarYear.Name.ToString();
			frm.Dispose();
		}

		private void InitializeComponent()
		{
			this.labelMake = new Label();
			this.labelModel = new Label();
			this.labelYear = new Label();
			this.labelVin = new Label();
			this.textBoxMake = new TextBox();
			this.textBoxModel = new TextBox();
			this.textBoxYear = new TextBox();
			this.textBoxVin = new TextBox();
			this.buttonMake = new Button();
			this.buttonModel = new Button();
			this.buttonYear = new Button();
			this.SuspendLayout();

			Label[] labels = { this.labelMake, this.labelModel, this.labelYear, this.labelVin };
			TextBox[] boxes = { this.textBoxMake, this.textBoxModel, this.textBoxYear, this.textBoxVin };
			string[] names = { "Make", "Model", "Year", "VIN" };
			for (int i = 0; i < 4; i++)
			{
				labels[i].Location = new System.Drawing.Point(4, 8 + i * 30);
				labels[i].Size = new System.Drawing.Size(50, 20);
				labels[i].Text = names[i];
				boxes[i].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				boxes[i].Location = new System.Drawing.Point(58, 4 + i * 30);
				boxes[i].Name = "textBox" + names[i];
				boxes[i].Size = new System.Drawing.Size(300, 20);
			}
			Button[] buttons = { this.buttonMake, this.buttonModel, this.buttonYear };
			EventHandler[] clicks = { this.buttonMake_Click, this.buttonModel_Click, this.buttonYear_Click };
			for (int i = 0; i < 3; i++)
			{
				buttons[i].Anchor = AnchorStyles.Top | AnchorStyles.Right;
				buttons[i].Location = new System.Drawing.Point(366, 4 + i * 30);
				buttons[i].Name = "button" + names[i];
				buttons[i].Size = new System.Drawing.Size(32, 23);
				buttons[i].Text = "...";
				buttons[i].Click += clicks[i];
			}
			this.Controls.AddRange(labels);
			this.Controls.AddRange(boxes);
			this.Controls.AddRange(buttons);
			this.Name = "VehicleOptions";
			this.Size = new System.Drawing.Size(405, 132);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
