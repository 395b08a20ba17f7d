/*
 * Edits a reference record that has only a name, with one dialog shared by the State, Car Color
 * and Film Type subclasses. Each subclass passes its caption to the base constructor and exposes
 * the protected Reference field through a typed property. The caller must set that property before
 * showing the form, because Load reads Reference.Id to choose between an empty new form and one
 * showing the stored name. OK validates the name, checks it against the other rows and saves the
 * object in place, so the caller reads the result from the same object it passed in.
 */
#region using...
using System;
using System.Windows.Forms;
using Accounting.ClassLibrary;
#endregion

namespace Accounting
{
	/// <summary>
	/// The dialog of a reference that is only a name (State, Car Color, Film Type), as frmRefCity is for City:
	/// the name is required and unique; OK saves it (new or changed) and leaves the saved object in Reference.
	/// </summary>
	public class frmRefName : System.Windows.Forms.Form
	{
		#region Fields...
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.GroupBox groupBoxName;
		private readonly string _caption;
		/// <summary>
		/// Shared with the subclass properties, which cast it back to their own type; null until
		/// the caller assigns one.
		/// </summary>
		protected NameReference Reference = null;
		#endregion

		protected frmRefName(string caption)
		{
			Log.Write(this, GetType().Name);
			// The caption is stored before InitializeComponent because the group box title is
			// built from it there.
			this._caption = caption;
			InitializeComponent();
		}

		#region Windows Designer generated code
		private void InitializeComponent()
		{
			this.groupBoxName = new System.Windows.Forms.GroupBox();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelName = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBoxName.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxName
			// 
			this.groupBoxName.Controls.Add(this.textBoxName);
			this.groupBoxName.Controls.Add(this.labelName);
			this.groupBoxName.Location = new System.Drawing.Point(2, 0);
			this.groupBoxName.Name = "groupBoxName";
			this.groupBoxName.Size = new System.Drawing.Size(288, 72);
			this.groupBoxName.TabIndex = 0;
			this.groupBoxName.TabStop = false;
			this.groupBoxName.Text = " " + this._caption + " ";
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
			// frmRefName
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(292, 115);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBoxName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmRefName_Load);
			this.groupBoxName.ResumeLayout(false);
			this.groupBoxName.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Events...
		private void frmRefName_Load(object sender, System.EventArgs e)
		{
			Log.Write(this, "frmRefName_Load");
			// Id 0 marks an object not saved yet, which gets the "New" title and an empty name
			// box.
			if (this.Reference.Id == 0)
			{
				this.Text = "References:  New " + this._caption;
			}
			else
			{
				this.Text = "References:  " + this._caption + " Details";
				this.textBoxName.Text = this.Reference.Name;
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Log.Write(this, "buttonOK_Click");
			// Kept so the name can be put back whenever the dialog does not save, leaving the
			// caller's object as it was.
			string oldName = this.Reference.Name;
			try
			{
				if (this.textBoxName.Text.Trim().Length == 0)
				{
					MessageBox.Show("The " + this._caption + " Name is required.", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.textBoxName.Focus();
					return;
				}

				// check if the name is already used by another row
				this.Reference.Name = this.textBoxName.Text.Trim();
				// Exists runs after the typed name is put on the object, so it checks that name.
				// On a clash the old name is restored before the message is shown.
				if (this.Reference.Exists())
				{
					this.Reference.Name = oldName;
					MessageBox.Show(this._caption + " with such Name already exists.", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.textBoxName.Focus();
					return;
				}
				this.Reference.Save();

				// Setting DialogResult ends ShowDialog with OK; Hide leaves the form and its saved
				// Reference for the caller to read.
				this.DialogResult = DialogResult.OK;
				this.Hide();
			}
			catch (Exception ex)
			{
				// A failed save also restores the old name, and the dialog stays open for another
				// try.
				this.Reference.Name = oldName;
				Log.Error(this, "buttonOK_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
	}

	/// <summary>The State dialog of frmRefStateList.</summary>
	public class frmRefState : frmRefName
	{
		public frmRefState() : base("State") { }

		public State TheState
		{
			// The cast matches because in this subclass only this setter assigns Reference.
			get { return (State)this.Reference; }
			set { this.Reference = value; }
		}
	}

	/// <summary>The Car Color dialog of frmRefCarColorList.</summary>
	public class frmRefCarColor : frmRefName
	{
		public frmRefCarColor() : base("Color") { }

		public Accounting.ClassLibrary.CarColor TheCarColor
		{
			get { return (Accounting.ClassLibrary.CarColor)this.Reference; }
			set { this.Reference = value; }
		}
	}

	/// <summary>The Film Type dialog of frmRefFilmTypeList.</summary>
	public class frmRefFilmType : frmRefName
	{
		public frmRefFilmType() : base("Film Type") { }

		public FilmType TheFilmType
		{
			get { return (FilmType)this.Reference; }
			set { this.Reference = value; }
		}
	}
}
