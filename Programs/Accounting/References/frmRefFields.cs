/*
 * Builds a small dialog at run time. Derived constructors call AddField or AddNumber in order, and
 * each call puts a label and its control on the next 28-pixel row and grows the form through
 * Arrange. On OK the derived SaveObject checks and stores the fields. A false result leaves the
 * dialog open, an exception is logged and shown, and only success sets DialogResult.OK. The title
 * is built at Load from IsNewObject, so the derived object must be set before the dialog is shown.
 */
#region using...
using System;
using System.Windows.Forms;
using Accounting.ClassLibrary;
#endregion

namespace Accounting
{
	/// <summary>
	/// The dialog of a reference with a few fields (Labor, Material): one labelled row per field, OK saves
	/// (the derived dialog checks and stores), Cancel leaves it.
	/// </summary>
	public abstract class frmRefFields : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBoxFields;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private readonly string _caption;
		/// <summary>
		/// Counts the rows used so far; the next field is placed at this row.
		/// </summary>
		private int _rows = 0;

		protected frmRefFields(string caption)
		{
			Log.Write(this, GetType().Name);
			this._caption = caption;
			InitializeComponent();
		}

		/// <summary>true when the object is new (its dialog title says so).</summary>
		protected abstract bool IsNewObject { get; }
		/// <summary>Checks the fields and stores them; false keeps the dialog open.</summary>
		protected abstract bool SaveObject();

		#region Windows Designer generated code
		/// <summary>
		/// Runs from the constructor after _caption is assigned, since the group box caption uses
		/// it; Arrange(0) then sizes the still-empty form.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxFields = new System.Windows.Forms.GroupBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.groupBoxFields.Location = new System.Drawing.Point(4, 0);
			this.groupBoxFields.Name = "groupBoxFields";
			this.groupBoxFields.TabStop = false;
			this.groupBoxFields.Text = " " + this._caption + " ";
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.groupBoxFields);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmRefFields_Load);
			this.ResumeLayout(false);
			Arrange(0);
		}
		#endregion

		/// <summary>Adds a labelled row holding control (height: its height).</summary>
		protected T AddField<T>(string label, T control, int height = 20) where T : Control
		{
			Label labelField = new Label();
			labelField.AutoSize = true;
			labelField.Location = new System.Drawing.Point(12, 27 + this._rows * 28);
			labelField.Text = label;
			control.Location = new System.Drawing.Point(118, 24 + this._rows * 28);
			control.Size = new System.Drawing.Size(212, height);
			// The tab index is the row number, so tab order follows the order of the AddField
			// calls.
			control.TabIndex = this._rows;
			this.groupBoxFields.Controls.Add(labelField);
			this.groupBoxFields.Controls.Add(control);
			// Rows taken is the ceiling of (height + 8) / 28. A height of 20 gives 28 / 28, one
			// row; a height of 150 gives 158 = 5 × 28 + 18, six rows.
			this._rows += (height + 8) / 28 + ((height + 8) % 28 > 0 ? 1 : 0);
			Arrange(this._rows);
			return control;
		}

		protected NumericUpDown AddNumber(string label, int decimals, decimal maximum)
		{
			NumericUpDown number = new NumericUpDown();
			number.DecimalPlaces = decimals;
			number.Maximum = maximum;
			return AddField(label, number);
		}

		private void Arrange(int rows)
		{
			// Every size is a fixed base plus 28 per row; for example, five rows give a client
			// height of 64 + 140 = 204.
			this.groupBoxFields.Size = new System.Drawing.Size(344, 24 + rows * 28);
			this.buttonCancel.Location = new System.Drawing.Point(96, 32 + rows * 28);
			this.buttonOK.Location = new System.Drawing.Point(185, 32 + rows * 28);
			this.ClientSize = new System.Drawing.Size(352, 64 + rows * 28);
		}

		private void frmRefFields_Load(object sender, EventArgs e)
		{
			// This is set at Load rather than in the constructor, because the derived object is
			// assigned after construction.
			this.Text = this.IsNewObject ? "References:  New " + this._caption : "References:  " + this._caption + " Details";
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			Log.Write(this, "buttonOK_Click");
			try
			{
				if (!SaveObject()) return;
				this.DialogResult = DialogResult.OK;
				// Setting DialogResult ends ShowDialog with OK, and the caller disposes the form.
				this.Hide();
			}
			catch (Exception ex)
			{
				Log.Error(this, "buttonOK_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>Tells that the field is required when it is empty.</summary>
		protected bool Required(TextBox box, string field)
		{
			// Text made only of spaces counts as empty, and focus moves to the box so it can be
			// filled.
			if (box.Text.Trim().Length > 0) return true;
			MessageBox.Show("The " + field + " is required.", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			box.Focus();
			return false;
		}
	}
}
