/*
 * A user control with three fields: a drop-down of makes, and read-only model and year boxes that
 * only their "..." dialogs can fill. Choosing another make clears the model, and the model dialog
 * is filtered to the chosen make. The getters trim the text and give "%" when it is empty.
 */
using System;
using System.Windows.Forms;

using Accounting.ClassLibrary;

namespace Accounting.Controls
{
	/// <summary>
	/// Make, model and year of a car for a search (frmQS): the makes of the client DB in a list (Fill), the
	/// model and the year picked from the client DB (frmCarModelList of the make, frmCarYearList), each "..."
	/// also the browser of its list. Make, Model, Year: the choice, "%" (any) when none.
	/// </summary>
	public class MakeModelYear : UserControl
	{
		private Label labelMake;
		private Label labelModel;
		private Label labelYear;
		private ComboBox comboBoxMake;
		private TextBox textBoxModel;
		private TextBox textBoxYear;
		private Button buttonMake;
		private Button buttonModel;
		private Button buttonYear;

		public MakeModelYear()
		{
			this.InitializeComponent();
		}

		public string Make
		{
			get { return Any(this.comboBoxMake.Text); }
		}

		public string Model
		{
			get { return Any(this.textBoxModel.Text); }
		}

		public string Year
		{
			get { return Any(this.textBoxYear.Text); }
		}

		private static string Any(string text)
		{
			// Example: " ab " gives "ab", while "" or only spaces give "%".
			return text.Trim().Length > 0 ? text.Trim() : "%";
		}

		/// <summary>Lists the active makes of the client DB (first: none), clears model and year.</summary>
		public void Fill()
		{
			// Program.CurrentUser must be set before Fill, since its Username picks the options
			// that give the client DB path in LandavelPath.
			Options options = new Options(Program.CurrentUser.Username);
			options.LoadOptionsPath();
			CarMake make = new CarMake();
			make.FullPath = options.LandavelPath;
			this.comboBoxMake.Items.Clear();
			// The blank first item, selected below, stands for no make, which Make turns into "%".
			this.comboBoxMake.Items.Add("");
			foreach (CarMake carMake in make.LoadCarMakes())
				this.comboBoxMake.Items.Add(carMake.Name);
			this.comboBoxMake.SelectedIndex = 0;
			this.textBoxModel.Text = "";
			this.textBoxYear.Text = "";
		}

		private void buttonMake_Click(object sender, EventArgs e)
		{
			frmCarMakeList frm = new frmCarMakeList();
			frm.SelectMode = true;
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				// A make chosen in the dialog but missing from the list is added first, so
				// FindStringExact finds it and it can be selected.
				if (this.comboBoxMake.FindStringExact(frm.TheCarMake.Name) < 0) this.comboBoxMake.Items.Add(frm.TheCarMake.Name);
				this.comboBoxMake.SelectedIndex = this.comboBoxMake.FindStringExact(frm.TheCarMake.Name);
			}
			frm.Dispose();
		}

		private void buttonModel_Click(object sender, EventArgs e)
		{
			frmCarModelList frm = new frmCarModelList();
			frm.SelectMode = true;
			// With the blank item chosen the filter is "".
			frm.MakeFilter = this.comboBoxMake.Text.Trim();
			if (frm.ShowDialog(this) == DialogResult.OK) this.textBoxModel.Text = frm.TheCarModel.Name;
			frm.Dispose();
		}

		private void buttonYear_Click(object sender, EventArgs e)
		{
			frmCarYearList frm = new frmCarYearList();
			frm.SelectMode = true;
			// The year's Name goes through ToString to reach the text box.
			if (frm.ShowDialog(this) == DialogResult.OK) this.textBoxYear.Text = frm.TheCarYear.Name.ToString();
			frm.Dispose();
		}

		private void comboBoxMake_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A model belongs to a make, so choosing another make drops it. The year stays, and
			// Fill setting index 0 also clears the model here.
			this.textBoxModel.Text = "";
		}

		private void InitializeComponent()
		{
			this.labelMake = new Label();
			this.labelModel = new Label();
			this.labelYear = new Label();
			this.comboBoxMake = new ComboBox();
			this.textBoxModel = new TextBox();
			this.textBoxYear = new TextBox();
			this.buttonMake = new Button();
			this.buttonModel = new Button();
			this.buttonYear = new Button();
			this.SuspendLayout();

			this.labelMake.Location = new System.Drawing.Point(0, 8);
			this.labelMake.Size = new System.Drawing.Size(48, 20);
			this.labelMake.Text = "Make";
			this.labelModel.Location = new System.Drawing.Point(0, 40);
			this.labelModel.Size = new System.Drawing.Size(48, 20);
			this.labelModel.Text = "Model";
			this.labelYear.Location = new System.Drawing.Point(0, 72);
			this.labelYear.Size = new System.Drawing.Size(48, 20);
			this.labelYear.Text = "Year";

			this.comboBoxMake.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxMake.Location = new System.Drawing.Point(52, 4);
			this.comboBoxMake.Name = "comboBoxMake";
			this.comboBoxMake.Size = new System.Drawing.Size(140, 21);
			this.comboBoxMake.SelectedIndexChanged += new EventHandler(this.comboBoxMake_SelectedIndexChanged);
			this.textBoxModel.Location = new System.Drawing.Point(52, 36);
			this.textBoxModel.Name = "textBoxModel";
			this.textBoxModel.ReadOnly = true;
			this.textBoxModel.Size = new System.Drawing.Size(140, 20);
			this.textBoxYear.Location = new System.Drawing.Point(52, 68);
			this.textBoxYear.Name = "textBoxYear";
			this.textBoxYear.ReadOnly = true;
			this.textBoxYear.Size = new System.Drawing.Size(140, 20);

			this.buttonMake.Location = new System.Drawing.Point(198, 4);
			this.buttonMake.Name = "buttonMake";
			this.buttonMake.Size = new System.Drawing.Size(28, 23);
			this.buttonMake.Text = "...";
			this.buttonMake.Click += new EventHandler(this.buttonMake_Click);
			this.buttonModel.Location = new System.Drawing.Point(198, 36);
			this.buttonModel.Name = "buttonModel";
			this.buttonModel.Size = new System.Drawing.Size(28, 23);
			this.buttonModel.Text = "...";
			this.buttonModel.Click += new EventHandler(this.buttonModel_Click);
			this.buttonYear.Location = new System.Drawing.Point(198, 68);
			this.buttonYear.Name = "buttonYear";
			this.buttonYear.Size = new System.Drawing.Size(28, 23);
			this.buttonYear.Text = "...";
			this.buttonYear.Click += new EventHandler(this.buttonYear_Click);

			this.Controls.AddRange(new Control[] { this.labelMake, this.labelModel, this.labelYear, this.comboBoxMake, this.textBoxModel, this.textBoxYear, this.buttonMake, this.buttonModel, this.buttonYear });
			this.Name = "MakeModelYear";
			this.Size = new System.Drawing.Size(232, 104);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
