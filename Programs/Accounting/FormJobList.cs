/*
 * Lists the open jobs of projects in New or Quick status and returns the one picked in SelectedJob
 * when the dialog ends with OK. Each list item keeps its JobInfo in Tag, so the OK button and a
 * double-click both read the job straight from the selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Accounting.ClassLibrary;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;

namespace Accounting
{
	/// <summary>The open jobs of the open projects (the user's; all of them for a master user) to append the cuts to (Quick Accounting).
	/// OK: SelectedJob is the one chosen, with its cuts and labor.</summary>
	public class FormJobList : System.Windows.Forms.Form
	{
		private ListView listViewJobs;
		private Button buttonOK;
		private Button buttonCancel;

		public JobInfo SelectedJob { get; private set; }

		public FormJobList()
		{
			this.listViewJobs = new ListView { Location = new Point(10, 10), Size = new Size(560, 300), View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
			this.listViewJobs.Columns.Add("Job #", 60);
			this.listViewJobs.Columns.Add("Project", 180);
			this.listViewJobs.Columns.Add("Title", 200);
			this.listViewJobs.Columns.Add("User", 100);
			this.buttonOK = new Button { Location = new Point(400, 320), Size = new Size(80, 25), Text = "OK" };
			this.buttonCancel = new Button { Location = new Point(490, 320), Size = new Size(80, 25), Text = "Cancel", DialogResult = DialogResult.Cancel };
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.listViewJobs.DoubleClick += new EventHandler(this.buttonOK_Click);
			this.Load += new EventHandler(this.FormJobList_Load);
			this.Controls.AddRange(new Control[] { this.listViewJobs, this.buttonOK, this.buttonCancel });
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(580, 355);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Jobs";
		}

		private void FormJobList_Load(object sender, EventArgs e)
		{
			try
			{
				// A master user passes null instead of a username to LoadJobs; any other user
				// passes their own name.
				string username = Program.CurrentUser.Role == UserRole.MasterUser ? null : Program.CurrentUser.Username;
				foreach (Project project in new Project().LoadProjects())
				{
					// Projects in any other state are skipped, and below, jobs that are not Open
					// are skipped too.
					if (project.Status != ProjectStatus.New && project.Status != ProjectStatus.Quick) continue;
					foreach (JobInfo job in Program.AccountingService.LoadJobs(project.Id, username))
					{
						if (job.Status != LANDAVELJobStatus.Open) continue;
						ListViewItem item = new ListViewItem(new string[] { job.Id.ToString(), project.Description, job.Title, job.Username });
						// Tag holds the job, so buttonOK_Click needs no second lookup.
						item.Tag = job;
						this.listViewJobs.Items.Add(item);
					}
				}
			}
			catch (Exception err)
			{
				// A failure leaves the jobs added so far in the list.
				MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// With nothing selected the dialog stays open and SelectedJob keeps its value.
			if (this.listViewJobs.SelectedItems.Count == 0) return;
			this.SelectedJob = (JobInfo)this.listViewJobs.SelectedItems[0].Tag;
			// Setting DialogResult closes the modal dialog.
			this.DialogResult = DialogResult.OK;
		}
	}
}
