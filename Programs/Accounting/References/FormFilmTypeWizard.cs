/*
 * Collects film type names from a multiline box. On OK each line is trimmed, blank lines are
 * skipped, and a name already taken (ignoring case) is dropped; each name left is kept as a
 * FilmTypeInfo with id 0. With no name left a warning shows and the dialog stays open; otherwise
 * DialogResult OK closes it.
 */
#region using...
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Accounting.ClassLibrary;
using LANDAVEL.Client.EntityModel;
#endregion

namespace Accounting
{
	/// <summary>
	/// The film type wizard of frmRefFilmTypeList (wand button): many film types at once, one name a line.
	/// On OK, FilmTypes holds them (each name once); the list stores them with AccountingService.InsertFilmTypes.
	/// </summary>
	public class FormFilmTypeWizard : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelHint;
		private System.Windows.Forms.TextBox textBoxNames;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;

		public List<FilmTypeInfo> FilmTypes = new List<FilmTypeInfo>();

		public FormFilmTypeWizard()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelHint = new System.Windows.Forms.Label();
			this.textBoxNames = new System.Windows.Forms.TextBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelHint
			// 
			this.labelHint.Location = new System.Drawing.Point(8, 8);
			this.labelHint.Size = new System.Drawing.Size(300, 16);
			this.labelHint.Text = "Film types to add, one a line:";
			// 
			// textBoxNames
			// 
			this.textBoxNames.Location = new System.Drawing.Point(8, 28);
			this.textBoxNames.Multiline = true;
			this.textBoxNames.AcceptsReturn = true;
			this.textBoxNames.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxNames.Name = "textBoxNames";
			this.textBoxNames.Size = new System.Drawing.Size(300, 200);
			this.textBoxNames.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(152, 236);
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(233, 236);
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// FormFilmTypeWizard
			// 
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(316, 268);
			this.Controls.Add(this.labelHint);
			this.Controls.Add(this.textBoxNames);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Film Type Wizard";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			Log.Write(this, "buttonOK_Click");
			// Cleared so each OK rebuilds the list from the box as it is now.
			this.FilmTypes.Clear();
			foreach (string line in this.textBoxNames.Lines)
			{
				string name = line.Trim();
				// For example, the lines "Tint", " tint " and "" give one type, "Tint".
				if (name.Length > 0 && !this.FilmTypes.Exists(f => string.Equals(f.TypeName, name, StringComparison.OrdinalIgnoreCase)))
					this.FilmTypes.Add(new FilmTypeInfo(0, name));
			}
			if (this.FilmTypes.Count == 0)
			{
				MessageBox.Show("Type at least one film type.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
