/*
 * Shows the setup steps that WizardController.GetSteps returns, each row with type, status and
 * messages joined by commas, with the WizardStep kept in the Tag. Open, or a double click, picks a
 * window by the selected step's type, shows it modally, disposes it and reloads all steps so a
 * finished step shows its new status. The first row is selected after each load, so Open works
 * without a click.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Accounting.ClassLibrary;
using Accounting.Controllers;
using Accounting.Model;

namespace Accounting
{
	/// <summary>
	/// The setup wizard (frmMain's blinking wand): the steps of WizardController with their status and what they
	/// still miss; Open shows the window where the chosen step is done (options with the company, the labor price
	/// list, the material inventory), then the steps are checked again.
	/// </summary>
	public class FormWizard : Form
	{
		private ListView listViewSteps;
		private Button buttonOpen;
		private Button buttonClose;

		public FormWizard()
		{
			this.listViewSteps = new ListView();
			this.buttonOpen = new Button();
			this.buttonClose = new Button();
			this.listViewSteps.Columns.Add("Step", 140);
			this.listViewSteps.Columns.Add("Status", 110);
			this.listViewSteps.Columns.Add("To do", 300);
			this.listViewSteps.Dock = DockStyle.Top;
			this.listViewSteps.FullRowSelect = true;
			this.listViewSteps.HideSelection = false;
			this.listViewSteps.MultiSelect = false;
			this.listViewSteps.Height = 120;
			this.listViewSteps.View = View.Details;
			this.listViewSteps.DoubleClick += new EventHandler(this.buttonOpen_Click);
			this.buttonOpen.Text = "Open";
			this.buttonOpen.SetBounds(380, 130, 80, 25);
			this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
			this.buttonClose.Text = "Close";
			this.buttonClose.SetBounds(470, 130, 80, 25);
			this.buttonClose.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this.listViewSteps, this.buttonOpen, this.buttonClose });
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(560, 165);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Setup Wizard";
			this.Load += new EventHandler(this.FormWizard_Load);
		}

		private void FormWizard_Load(object sender, EventArgs e)
		{
			this.LoadSteps();
		}

		private void LoadSteps()
		{
			this.listViewSteps.Items.Clear();
			foreach (WizardStep step in new WizardController().GetSteps())
			{
				// Messages [A, B] show as "A, B"; an empty list gives an empty To do column.
				ListViewItem item = new ListViewItem(new string[] { step.Type.ToString(), step.Status.ToString(), string.Join(", ", step.Messages.Select(m => m.ToString())) });
				item.Tag = step;
				this.listViewSteps.Items.Add(item);
			}
			// Reloading drops the selection, so the first step is chosen again rather than the one
			// just opened.
			if (this.listViewSteps.Items.Count > 0) this.listViewSteps.Items[0].Selected = true;
		}

		private void buttonOpen_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.listViewSteps.SelectedItems.Count == 0) return;
				Form form;
				// Every type other than company and labor settings opens the material list, so a
				// new step type lands there unless it gets its own case.
				switch (((WizardStep)this.listViewSteps.SelectedItems[0].Tag).Type)
				{
					case WizardStepType.CompanySettings:
						// Options are those of the user logged in; with no one logged in this
						// throws, and the catch below reports it.
						form = new frmOptions(Program.CurrentUser.Username);
						break;
					case WizardStepType.LaborSettings:
						form = new frmRefLaborList();
						break;
					default:
						form = new frmMaterialList();
						break;
				}
				// Steps are reloaded only when the dialog was shown and closed without throwing.
				using (form) form.ShowDialog(this);
				this.LoadSteps();
			}
			catch (Exception ex)
			{
				Log.Error(this, "buttonOpen_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
