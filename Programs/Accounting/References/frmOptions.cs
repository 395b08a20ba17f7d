/*
 * Edits the options of one user through the numeric and text fields that frmRefFields lays out.
 * Options for the given user name are created in the constructor and read by LoadOptions on Load
 * to fill the fields. SaveObject copies every field back and writes the company, settings and path
 * groups. It then reloads the shared Program.ProgramOptions so the running program uses the new
 * values at once.
 */
#region using...
using System;
using System.Windows.Forms;
using Accounting.ClassLibrary;
#endregion

namespace Accounting
{
	/// <summary>
	/// The options of the user logged in (frmMain › Tools › Options, quick accounting's Settings, the wizard's
	/// company step): his price settings (labor rate and multipliers, length added to each cut, days of cuts listed)
	/// and what all users share: the paths of the client DB and cut log, the company and its logo printed on reports.
	/// </summary>
	public class frmOptions : frmRefFields
	{
		private System.Windows.Forms.NumericUpDown numericUpDownLaborRate;
		private System.Windows.Forms.NumericUpDown numericUpDownLaborMultiplier;
		private System.Windows.Forms.NumericUpDown numericUpDownMaterialMultiplier;
		private System.Windows.Forms.NumericUpDown numericUpDownLengthAddition;
		private System.Windows.Forms.NumericUpDown numericUpDownCutDays;
		private System.Windows.Forms.TextBox textBoxLandavelPath;
		private System.Windows.Forms.TextBox textBoxCutlogPath;
		/// <summary>
		/// Eight boxes in a fixed order: company, address, city, state, zip, phone, fax, contact.
		/// Load and save both index them by this order, so a box added in the middle shifts every
		/// later field.
		/// </summary>
		private System.Windows.Forms.TextBox[] textBoxCompany;
		private System.Windows.Forms.TextBox textBoxLogoPath;
		private readonly Options _options;

		public frmOptions(string username) : base("Options")
		{
			this.numericUpDownLaborRate = AddNumber("Labor Rate:", 2, 100000);
			this.numericUpDownLaborMultiplier = AddNumber("Labor Multiplier:", 2, 1000);
			this.numericUpDownMaterialMultiplier = AddNumber("Material Multiplier:", 2, 1000);
			this.numericUpDownLengthAddition = AddNumber("Length Addition:", 2, 1000);
			this.numericUpDownCutDays = AddNumber("Cut Days:", 0, 36500);
			this.textBoxLandavelPath = AddField("LANDAVEL DB:", new TextBox());
			this.textBoxCutlogPath = AddField("Cut Log DB:", new TextBox());
			this.textBoxCompany = new TextBox[] { AddField("Company:", new TextBox()), AddField("Address:", new TextBox()), AddField("City:", new TextBox()),
				AddField("State:", new TextBox()), AddField("Zip:", new TextBox()), AddField("Phone:", new TextBox()), AddField("Fax:", new TextBox()), AddField("Contact:", new TextBox()) };
			this.textBoxLogoPath = AddField("Logo:", new TextBox());
			this.Load += new EventHandler(this.frmOptions_Load);
			this._options = new Options(username);
		}

		/// <summary>
		/// The options always exist, so the dialog always treats them as an edit, never as a new
		/// object.
		/// </summary>
		protected override bool IsNewObject
		{
			get { return false; }
		}

		private void frmOptions_Load(object sender, EventArgs e)
		{
			Log.Write(this, "frmOptions_Load");
			this.Text = "Options";
			try
			{
				this._options.LoadOptions();
				// NumericUpDown throws when a stored value is outside its range; the catch then
				// shows the error, and the fields after it keep their empty defaults.
				this.numericUpDownLaborRate.Value = (decimal)this._options.LaborRate;
				this.numericUpDownLaborMultiplier.Value = (decimal)this._options.LaborMultiplier;
				this.numericUpDownMaterialMultiplier.Value = (decimal)this._options.MaterialMultiplier;
				this.numericUpDownLengthAddition.Value = (decimal)this._options.LengthAddition;
				this.numericUpDownCutDays.Value = this._options.CutDays;
				this.textBoxLandavelPath.Text = this._options.LandavelPath;
				this.textBoxCutlogPath.Text = this._options.CutlogPath;
				string[] company = { this._options.CompanyName, this._options.Address, this._options.City, this._options.State, this._options.Zip, this._options.Phone, this._options.Fax, this._options.Contact };
				for (int i = 0; i < company.Length; i++) this.textBoxCompany[i].Text = company[i];
				this.textBoxLogoPath.Text = this._options.LogoPath;
			}
			catch (Exception ex)
			{
				Log.Error(this, "frmOptions_Load", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected override bool SaveObject()
		{
			this._options.LaborRate = (double)this.numericUpDownLaborRate.Value;
			this._options.LaborMultiplier = (double)this.numericUpDownLaborMultiplier.Value;
			this._options.MaterialMultiplier = (double)this.numericUpDownMaterialMultiplier.Value;
			this._options.LengthAddition = (double)this.numericUpDownLengthAddition.Value;
			this._options.CutDays = (int)this.numericUpDownCutDays.Value;
			// Paths and company texts are trimmed, so spaces typed around them are not stored.
			this._options.LandavelPath = this.textBoxLandavelPath.Text.Trim();
			this._options.CutlogPath = this.textBoxCutlogPath.Text.Trim();
			this._options.CompanyName = this.textBoxCompany[0].Text.Trim();
			this._options.Address = this.textBoxCompany[1].Text.Trim();
			this._options.City = this.textBoxCompany[2].Text.Trim();
			this._options.State = this.textBoxCompany[3].Text.Trim();
			this._options.Zip = this.textBoxCompany[4].Text.Trim();
			this._options.Phone = this.textBoxCompany[5].Text.Trim();
			this._options.Fax = this.textBoxCompany[6].Text.Trim();
			this._options.Contact = this.textBoxCompany[7].Text.Trim();
			this._options.LogoPath = this.textBoxLogoPath.Text.Trim();
			// If one of these writes throws, the groups written before it stay saved and
			// ProgramOptions is not reloaded.
			this._options.UpdateOptionsCompany();
			this._options.UpdateOptionsSettings();
			this._options.UpdateOptionsPath();
			// ProgramOptions may be null; then there is no shared copy to refresh.
			if (Program.ProgramOptions != null) Program.ProgramOptions.LoadOptions();
			// Always true: any failure comes out as an exception from the writes above.
			return true;
		}
	}
}
