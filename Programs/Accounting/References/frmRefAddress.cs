/*
 * Lays out one labelled row per address field in a group box sized from the row count, and leaves
 * reading and writing the object to a derived dialog. On Load, the City, State and Zip combo boxes
 * are filled from those references, and the title is set from IsNewObject. ShowObject then fills
 * the boxes only for an existing object. OK requires a non-blank name; SaveObject then stores the
 * object before the dialog is hidden with DialogResult OK. frmRefVendor keeps a Vendor and inserts
 * or updates it by IsNew.
 */
#region using...
using System;
using System.Drawing;
using System.Windows.Forms;
using Accounting.ClassLibrary;
#endregion

namespace Accounting
{
	/// <summary>
	/// The dialog of a reference with an address (Vendor, Customer): Name (required), Contact, Address, City,
	/// State, Zip (offered from the City, State and Zip references, free text allowed), Phone, Fax, and Email when
	/// the reference has one. The derived dialog reads the fields from its object and saves them.
	/// </summary>
	public abstract class frmRefAddress : System.Windows.Forms.Form
	{
		#region Fields...
		protected System.Windows.Forms.TextBox textBoxName;
		protected System.Windows.Forms.TextBox textBoxContact;
		protected System.Windows.Forms.TextBox textBoxAddress;
		protected System.Windows.Forms.ComboBox comboBoxCity;
		protected System.Windows.Forms.ComboBox comboBoxState;
		protected System.Windows.Forms.ComboBox comboBoxZip;
		protected System.Windows.Forms.TextBox textBoxPhone;
		protected System.Windows.Forms.TextBox textBoxFax;
		protected System.Windows.Forms.TextBox textBoxEmail;
		private System.Windows.Forms.GroupBox groupBoxDetails;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Used in the group box text, the window title and the required-name message.
		/// </summary>
		private readonly string _caption;
		#endregion

		protected frmRefAddress(string caption, bool withEmail)
		{
			Log.Write(this, GetType().Name);
			this._caption = caption;
			InitializeComponent(withEmail);
		}

		/// <summary>true when the object is new (its dialog title says so).</summary>
		protected abstract bool IsNewObject { get; }
		/// <summary>Puts the object's fields into the boxes.</summary>
		protected abstract void ShowObject();
		/// <summary>Takes the boxes into the object and saves it.</summary>
		protected abstract void SaveObject();

		#region Windows Designer generated code
		/// <summary>
		/// Rows are 28 pixels apart, starting at y 24, and Email is the row left out when withEmail
		/// is false. A Vendor therefore gets 8 rows, a group box 24 + 8 × 28 = 248 high, and
		/// buttons at y 34 + 224 = 258.
		/// </summary>
		private void InitializeComponent(bool withEmail)
		{
			this.groupBoxDetails = new System.Windows.Forms.GroupBox();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.textBoxContact = new System.Windows.Forms.TextBox();
			this.textBoxAddress = new System.Windows.Forms.TextBox();
			this.comboBoxCity = new System.Windows.Forms.ComboBox();
			this.comboBoxState = new System.Windows.Forms.ComboBox();
			this.comboBoxZip = new System.Windows.Forms.ComboBox();
			this.textBoxPhone = new System.Windows.Forms.TextBox();
			this.textBoxFax = new System.Windows.Forms.TextBox();
			this.textBoxEmail = new System.Windows.Forms.TextBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBoxDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxDetails: one row per field
			// 
			Control[] boxes = { textBoxName, textBoxContact, textBoxAddress, comboBoxCity, comboBoxState, comboBoxZip, textBoxPhone, textBoxFax, textBoxEmail };
			string[] labels = { "Name:", "Contact:", "Address:", "City:", "State:", "Zip:", "Phone:", "Fax:", "Email:" };
			int rows = withEmail ? boxes.Length : boxes.Length - 1;
			for (int i = 0; i < rows; i++)
			{
				Label label = new Label();
				label.AutoSize = true;
				label.Location = new System.Drawing.Point(16, 27 + i * 28);
				label.Text = labels[i];
				boxes[i].Location = new System.Drawing.Point(84, 24 + i * 28);
				boxes[i].Size = new System.Drawing.Size(230, 20);
				boxes[i].TabIndex = i;
				this.groupBoxDetails.Controls.Add(label);
				this.groupBoxDetails.Controls.Add(boxes[i]);
			}
			this.groupBoxDetails.Location = new System.Drawing.Point(4, 0);
			this.groupBoxDetails.Name = "groupBoxDetails";
			this.groupBoxDetails.Size = new System.Drawing.Size(330, 24 + rows * 28);
			this.groupBoxDetails.TabIndex = 0;
			this.groupBoxDetails.TabStop = false;
			this.groupBoxDetails.Text = " " + this._caption + " ";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(90, 34 + rows * 28);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(179, 34 + rows * 28);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// frmRefAddress
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(338, 68 + rows * 28);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBoxDetails);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmRefAddress_Load);
			this.groupBoxDetails.ResumeLayout(false);
			this.groupBoxDetails.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Events...
		private void frmRefAddress_Load(object sender, System.EventArgs e)
		{
			Log.Write(this, "frmRefAddress_Load");
			try
			{
				// The combo boxes keep the default editable DropDown style, so the saved text need
				// not be one of these items.
				foreach (City city in new City().LoadCitys("", false)) this.comboBoxCity.Items.Add(city.Name);
				foreach (State state in new State().LoadStates("", false)) this.comboBoxState.Items.Add(state.Name);
				foreach (Zip zip in new Zip().LoadZips("", false)) this.comboBoxZip.Items.Add(zip.Name);
				this.Text = this.IsNewObject ? "References:  New " + this._caption : "References:  " + this._caption + " Details";
				// For a new object the boxes start empty and ShowObject is not called, so
				// ShowObject may rely on a loaded object.
				if (!this.IsNewObject) ShowObject();
			}
			catch (Exception ex)
			{
				Log.Error(this, "frmRefAddress_Load", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Log.Write(this, "buttonOK_Click");
			try
			{
				// Only the name is checked; a name of spaces counts as blank.
				if (this.textBoxName.Text.Trim().Length == 0)
				{
					MessageBox.Show("The " + this._caption + " Name is required.", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.textBoxName.Focus();
					return;
				}
				// If saving throws, the error is shown and the dialog stays open with the typed
				// values.
				SaveObject();
				this.DialogResult = DialogResult.OK;
				// Hide does not dispose the form, so whoever created it must dispose it.
				this.Hide();
			}
			catch (Exception ex)
			{
				Log.Error(this, "buttonOK_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
	}

	/// <summary>The Vendor dialog of frmRefVendorList: IsNew inserts, else updates TheVendor.</summary>
	public class frmRefVendor : frmRefAddress
	{
		private bool _isNew = false;
		/// <summary>
		/// Must be set before the dialog loads: ShowObject and SaveObject use it without a null
		/// check.
		/// </summary>
		private Accounting.ClassLibrary.Vendor _vendor = null;

		public frmRefVendor() : base("Vendor", false) { }

		/// <summary>
		/// Write-only; it decides the title, whether ShowObject runs, and whether SaveObject
		/// inserts or updates.
		/// </summary>
		public bool IsNew
		{
			set { this._isNew = value; }
		}
		public Accounting.ClassLibrary.Vendor TheVendor
		{
			set { this._vendor = value; }
		}

		protected override bool IsNewObject
		{
			get { return this._isNew; }
		}

		protected override void ShowObject()
		{
			this.textBoxName.Text = this._vendor.Name;
			this.textBoxContact.Text = this._vendor.Contact;
			this.textBoxAddress.Text = this._vendor.Address;
			this.comboBoxCity.Text = this._vendor.City;
			this.comboBoxState.Text = this._vendor.State;
			this.comboBoxZip.Text = this._vendor.Zip;
			this.textBoxPhone.Text = this._vendor.Phone;
			this.textBoxFax.Text = this._vendor.Fax;
		}

		protected override void SaveObject()
		{
			this._vendor.Name = this.textBoxName.Text.Trim();
			this._vendor.Contact = this.textBoxContact.Text.Trim();
			this._vendor.Address = this.textBoxAddress.Text.Trim();
			this._vendor.City = this.comboBoxCity.Text.Trim();
			this._vendor.State = this.comboBoxState.Text.Trim();
			this._vendor.Zip = this.comboBoxZip.Text.Trim();
			this._vendor.Phone = this.textBoxPhone.Text.Trim();
			this._vendor.Fax = this.textBoxFax.Text.Trim();
			if (this._isNew) this._vendor.InsertVendor();
			else this._vendor.UpdateVendor();
		}
	}
}
