/*
 * Edits the name of a single City record in a modal dialog and writes it back. The caller must
 * assign TheCity before showing the form: Load uses its Id to pick the title and fill the text
 * box. OK rejects a blank or already existing name, then calls UpdateCity for an existing record
 * or InsertCity for a new one. It then replaces TheCity with the saved object so the caller can
 * read the result after ShowDialog returns.
 */
#region using...
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Accounting.ClassLibrary;
#endregion

namespace Accounting
{
	/// <summary>
	/// Summary description for frmRefCity.
	/// </summary>
	public class frmRefCity : System.Windows.Forms.Form
	{
		#region Properties...
		/// <summary>
		/// Passes the city between this dialog and the form that opens it: read at Load, and
		/// replaced by the saved object when OK succeeds.
		/// </summary>
		public Accounting.ClassLibrary.City TheCity
		{
			get { return _theCity; }
			set { _theCity = value; }
		}
		#endregion

		#region Fields...
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.GroupBox groupBoxCity;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		// The transfer class to get data from the form to the upper form
		private Accounting.ClassLibrary.City _theCity = null;
		#endregion

		#region Constructor/Dispose...

		public frmRefCity()
		{
			Log.Write(this, "frmRefCity");
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing  )
		{
			Log.Write(this, "Dispose");
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRefCity));
			this.groupBoxCity = new System.Windows.Forms.GroupBox();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelName = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBoxCity.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxCity
			// 
			this.groupBoxCity.Controls.Add(this.textBoxName);
			this.groupBoxCity.Controls.Add(this.labelName);
			this.groupBoxCity.Location = new System.Drawing.Point(2, 0);
			this.groupBoxCity.Name = "groupBoxCity";
			this.groupBoxCity.Size = new System.Drawing.Size(288, 72);
			this.groupBoxCity.TabIndex = 0;
			this.groupBoxCity.TabStop = false;
			this.groupBoxCity.Text = " City ";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(84, 32);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(168, 20);
			this.textBoxName.TabIndex = 1;
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(36, 32);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(38, 13);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "Name:";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(64, 80);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(153, 80);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// frmRefCity
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(292, 115);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBoxCity);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRefCity";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "References:  City";
			this.Load += new System.EventHandler(this.frmRefCity_Load);
			this.groupBoxCity.ResumeLayout(false);
			this.groupBoxCity.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Events...
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Log.Write(this, "buttonCancel_Click");
			try
			{
				// The designer also gives this button DialogResult Cancel, so the result is Cancel
				// either way.
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
				Close();
			}
			catch (Exception ex)
			{
				Log.Error(this, "buttonCancel_Click", ex);
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{}
		}

		private void frmRefCity_Load(object sender, System.EventArgs e)
		{
			Log.Write(this, "frmRefCity_Load");
			try
			{
				// An Id of 0 marks a city that has not been saved yet, so the title says "New
				// City" and the text box is left empty.
				if (_theCity.Id == 0)
				{
					Text = "References:  New City";
				}
				else
				{
					Text = "References:  City Details";
				
					// Populate screen with Data from DalRefCity 
					textBoxName.Text = _theCity.Name;
				}
			}
			catch (Exception ex)
			{
				Log.Error(this, "frmRefCity_Load", ex);
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Log.Write(this, "buttonOK_Click");
			try
			{
				// Whitespace alone counts as empty, because the name is trimmed before the length
				// test and trimmed again before it is stored.
				if (textBoxName.Text.Trim().Length == 0)
				{
					MessageBox.Show("The City Name is required.", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					textBoxName.Focus();
					return;
				}

				// check if City with new name is already exists
				Accounting.ClassLibrary.City city = new Accounting.ClassLibrary.City();
				city.Name = textBoxName.Text.Trim();
				// The Id is copied onto the fresh object so that Exists() and UpdateCity() below
				// work with the record being edited. A new city keeps the Id it was constructed
				// with.
				if (_theCity.Id > 0) city.Id = _theCity.Id;
				if (city.Exists())
				{
					MessageBox.Show("City with such Name already exists.", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					textBoxName.Focus();
					return;
				}

				if (_theCity.Id > 0) city.UpdateCity();
				else city.InsertCity();
				// The saved object replaces the one passed in, so the caller gets any values set
				// by InsertCity or UpdateCity.
				_theCity = city;
				
				DialogResult = DialogResult.OK;
				// The form is hidden rather than closed so the caller can still read TheCity
				// before it disposes the form itself.
				Hide();
			}
			catch (Exception ex)
			{
				Log.Error(this, "buttonOK_Click", ex);
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{}
		}
		#endregion
	}
}
