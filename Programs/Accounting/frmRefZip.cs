/*
 * Adds or edits one Zip record in a small fixed dialog. The caller sets TheZip before showing it;
 * Load reads its Id, and Id 0 means a new zip, while any other Id fills in the stored name. OK
 * requires a non-blank trimmed name and builds a new Zip carrying that name, plus the Id when the
 * Id is positive. It rejects the name when Exists reports a clash, and otherwise updates or
 * inserts the record. The new Zip then replaces TheZip, and the dialog returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Accounting
{
	public class frmRefZip : System.Windows.Forms.Form
	{
		#region Constructor
		public frmRefZip()
		{
			Accounting.ClassLibrary.Log.Write(this, "frmRefZip");

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			Accounting.ClassLibrary.Log.Write(this, "Dispose");
			if( disposing ){
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRefZip));
			this.groupBoxZip = new System.Windows.Forms.GroupBox();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelName = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBoxZip.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxZip
			// 
			this.groupBoxZip.Controls.Add(this.textBoxName);
			this.groupBoxZip.Controls.Add(this.labelName);
			this.groupBoxZip.Location = new System.Drawing.Point(2, 0);
			this.groupBoxZip.Name = "groupBoxZip";
			this.groupBoxZip.Size = new System.Drawing.Size(288, 72);
			this.groupBoxZip.TabIndex = 0;
			this.groupBoxZip.TabStop = false;
			this.groupBoxZip.Text = " Zip ";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(84, 32);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(168, 20);
			this.textBoxName.TabIndex = 0;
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
			// frmRefZip
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(292, 115);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBoxZip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRefZip";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "References:  Zip";
			this.Load += new System.EventHandler(this.frmRefZip_Load);
			this.groupBoxZip.ResumeLayout(false);
			this.groupBoxZip.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Properties
		/// <summary>
		/// Must be non-null before the form loads. After OK it refers to the newly built Zip, not
		/// the object the caller passed in.
		/// </summary>
		public Accounting.ClassLibrary.Zip TheZip
		{
			get{ return _theZip;}
			set{ _theZip = value;}
		}
		#endregion

		#region Controls
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.GroupBox groupBoxZip;
		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region EventHandling
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "buttonCancel_Click");
			try{
				// Sets Cancel directly, so the caller sees Cancel whether the button or the Esc
				// key closed the form.
				DialogResult = DialogResult.Cancel;
				this.Close();
			}
			catch(Exception x){
				Accounting.ClassLibrary.Log.Error(this, "buttonCancel_Click", x);
				MessageBox.Show(x.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally{
			}
		}
		private void frmRefZip_Load(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "frmRefZip_Load");
			try{
				// Id 0 selects the new-zip title and leaves the name box empty.
				if(_theZip.Id == 0){
					this.Text = "References:  New Zip";
				}
				else{
					this.Text = "References:  Zip Details";
					textBoxName.Text = _theZip.Name;
				}
			}
			catch(Exception x){
				Accounting.ClassLibrary.Log.Error(this, "frmRefZip_Load", x);
				MessageBox.Show(x.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally{
			}
		}
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "buttonOK_Click");
			try{
				if(textBoxName.Text.Trim().Length == 0){
					MessageBox.Show("The Zip Name is required.", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					textBoxName.Focus();
					return;
				}
				// A separate object is built, so a rejected name leaves the caller's TheZip
				// unchanged.
				Accounting.ClassLibrary.Zip theZip = new Accounting.ClassLibrary.Zip();
				theZip.Name = textBoxName.Text.Trim();
				// The Id is copied only for a positive Id, so the Exists check and the save can
				// tell an edit from an insert.
				if(_theZip.Id > 0) theZip.Id = _theZip.Id;
				if(theZip.Exists()){
					MessageBox.Show("Zip with such Name already exists.", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					textBoxName.Focus();
					return;
				}

				// A positive Id on the original record chooses update; otherwise a new record is
				// inserted.
				if(_theZip.Id > 0) theZip.UpdateZip();
				else theZip.InsertZip();

				// Swapping the field lets the caller read the saved name and Id through TheZip
				// once the dialog returns OK.
				_theZip = theZip;
				DialogResult = DialogResult.OK;
				this.Hide();
			}
			catch(Exception x){
				Accounting.ClassLibrary.Log.Error(this, "buttonOK_Click", x);
				MessageBox.Show(x.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally{
			}
		}
		#endregion

		#region Support Functions
		private Accounting.ClassLibrary.Zip _theZip = null;
		#endregion
	}
}
