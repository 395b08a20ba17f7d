/*
 * Shows and edits one job of a project: title, notes, its cuts, the roll of each new cut, the
 * vehicle, the closed flag and the price factors. The caller sets TheProject and TheJob before
 * showing the form. Load fills a new job (Id 0) with the project, the current user, Open status
 * and the user's default price factors, then draws everything from the job. The Cuts and Rolls
 * buttons change TheJob through child dialogs and redraw the cut list. OK copies the title, notes,
 * status and vehicle back and sends the whole job to the accounting service. Editing is possible
 * only while the project's status is New.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Accounting.ClassLibrary;
using Accounting.Controls;
using LANDAVEL.Client.EntityModel;

namespace Accounting
{
	/// <summary>
	/// A job of a project (frmProject New / Details): title, notes, the cuts taken from the cut log (frmCutsList),
	/// the roll of each new cut (frmCutsMaterial), the vehicle (VehicleOptions, taken from the first cut's title), the labor and
	/// fixed prices (PriceFactors) and the status (Open / Closed). OK saves the job.
	/// </summary>
	public class frmJob : System.Windows.Forms.Form
	{
		private TextBox textBoxTitle;
		private TextBox textBoxDescription;
		private ListBox listBoxCuts;
		private Button buttonCuts;
		private Button buttonRolls;
		private VehicleOptions vehicleOptions1;
		private CheckBox checkBoxClosed;
		private PriceFactors priceFactors1;
		private Button buttonOK;
		private Button buttonCancel;
		/// <summary>
		/// May be null; it only supplies the name shown in the title bar.
		/// </summary>
		private readonly ProjectCustomer _customer;

		public Project TheProject { get; set; }
		public JobInfo TheJob { get; set; }

		public frmJob(ProjectCustomer customer)
		{
			this._customer = customer;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.textBoxTitle = new TextBox { Location = new Point(90, 10), Width = 500 };
			this.textBoxDescription = new TextBox { Location = new Point(90, 38), Size = new Size(500, 40), Multiline = true };
			this.listBoxCuts = new ListBox { Location = new Point(90, 86), Size = new Size(400, 80) };
			this.buttonCuts = new Button { Location = new Point(500, 86), Size = new Size(90, 23), Text = "Cuts..." };
			this.buttonRolls = new Button { Location = new Point(500, 114), Size = new Size(90, 23), Text = "Rolls..." };
			this.checkBoxClosed = new CheckBox { Location = new Point(500, 144), AutoSize = true, Text = "Closed" };
			this.vehicleOptions1 = new VehicleOptions { Location = new Point(600, 6) };
			this.priceFactors1 = new PriceFactors { Location = new Point(10, 175), Size = new Size(590, 300) };
			this.buttonOK = new Button { Location = new Point(420, 485), Size = new Size(80, 25), Text = "OK" };
			this.buttonCancel = new Button { Location = new Point(510, 485), Size = new Size(80, 25), Text = "Cancel", DialogResult = DialogResult.Cancel };
			this.buttonCuts.Click += new EventHandler(this.buttonCuts_Click);
			this.buttonRolls.Click += new EventHandler(this.buttonRolls_Click);
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.Load += new EventHandler(this.frmJob_Load);
			this.Controls.AddRange(new Control[] {
				new Label { Location = new Point(10, 13), AutoSize = true, Text = "Title" },
				new Label { Location = new Point(10, 41), AutoSize = true, Text = "Notes" },
				new Label { Location = new Point(10, 89), AutoSize = true, Text = "Cuts" },
				this.textBoxTitle, this.textBoxDescription, this.listBoxCuts, this.buttonCuts, this.buttonRolls, this.checkBoxClosed,
				this.vehicleOptions1, this.priceFactors1, this.buttonOK, this.buttonCancel });
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(1010, 520);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterScreen; // wider than the project window
			this.MaximizeBox = this.MinimizeBox = false;
			this.Text = "Job";
		}

		private void frmJob_Load(object sender, EventArgs e)
		{
			try
			{
				// Defaults are set only on a new job, before the drawing below, so an existing job
				// keeps its stored project, owner, status and factors.
				if (this.TheJob.Id == 0)
				{
					this.TheJob.ProjectId = this.TheProject.Id;
					this.TheJob.Username = Program.CurrentUser.Username;
					this.TheJob.Status = LANDAVELJobStatus.Open;
					this.priceFactors1.Job = this.TheJob;
					// Uses the program-wide options when they are loaded, and otherwise reads the
					// current user's stored options.
					this.priceFactors1.PopulateUserFactors(Program.ProgramOptions ?? LoadOptions());
				}
				// A new job shows number 0, as in "Job # 0 – " followed by the customer name.
				this.Text = string.Format("Job # {0} – {1}", this.TheJob.Id, this._customer == null ? "" : this._customer.Name);
				this.priceFactors1.Job = this.TheJob;
				this.textBoxTitle.Text = this.TheJob.Title;
				this.textBoxDescription.Text = this.TheJob.Description;
				this.checkBoxClosed.Checked = this.TheJob.Status == LANDAVELJobStatus.Close;
				this.vehicleOptions1.VehicleInstance = this.TheJob.Vehicle;
				this.DrawCuts();
				// Price factors are filled and drawn after Job is set, for new and existing jobs
				// alike.
				this.priceFactors1.PopulateAll();
				this.priceFactors1.DrawForm();
				// Any project status other than New disables the cut, roll, vehicle, closed and OK
				// controls, leaving only Cancel to leave the form.
				bool open = this.TheProject.Status == ProjectStatus.New;
				this.buttonCuts.Enabled = this.buttonRolls.Enabled = this.vehicleOptions1.Enabled = this.checkBoxClosed.Enabled = this.buttonOK.Enabled = open;
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private static Options LoadOptions()
		{
			// Reads the options stored under the current user's name, so Program.CurrentUser must
			// already be set.
			Options options = new Options(Program.CurrentUser.Username);
			options.LoadOptions();
			return options;
		}

		private void DrawCuts()
		{
			// One line per cut: id, title, width and length in inches with two decimals, and the
			// roll's name when one is chosen. A width of 58.2 shows as 58.20.
			this.listBoxCuts.Items.Clear();
			foreach (CutInfo cut in this.TheJob.Cuts)
				this.listBoxCuts.Items.Add(string.Format("{0} {1} ({2:F2}\" x {3:F2}\") {4}", cut.CutID, cut.Title, cut.Width, cut.Length,
					cut.Material == null ? "" : cut.Material.Name));
		}

		private void buttonCuts_Click(object sender, EventArgs e)
		{
			try
			{
				frmCutsList frm = new frmCutsList();
				frm.TheJob = this.TheJob;
				// The cut dialog changes TheJob itself; on OK this form only copies the results
				// into its own controls.
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					// A title the user has typed is kept; only an empty title takes the job's
					// title.
					if (this.textBoxTitle.Text.Trim().Length == 0)
						this.textBoxTitle.Text = this.TheJob.Title;
					this.vehicleOptions1.VIN = this.TheJob.Vehicle.Vin;
					// The vehicle is looked up from the first cut's title only when no make is
					// shown yet and the job has at least one cut.
					if (this.vehicleOptions1.textBoxMake.Text.Trim().Length == 0 && this.TheJob.Cuts.Count > 0)
					{
						this.vehicleOptions1.SearchPattern = this.TheJob.Cuts[0].Title;
						this.vehicleOptions1.RefreshVehicle();
					}
					this.DrawCuts();
				}
				frm.Dispose();
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>The roll of each cut not stored yet, chosen in frmCutsMaterial; saving takes the cut's length from its roll's stock.</summary>
		private void buttonRolls_Click(object sender, EventArgs e)
		{
			try
			{
				// Only cuts with JobCutID 0, which are not stored with the job yet, get a roll
				// here; stored cuts keep theirs.
				List<CutInfo> cuts = this.TheJob.Cuts.FindAll(c => c.JobCutID == 0);
				JobCutsCollection jobCuts = new JobCutsCollection();
				// jobCuts is built in the same order as cuts, so frm.Materials[i] belongs to
				// cuts[i].
				foreach (CutInfo cut in cuts)
					jobCuts.Add(new JobCuts { CutId = cut.CutID, Title = cut.Title, Width = cut.Width, Length = cut.Length, Vin = cut.VIN });
				frmCutsMaterial frm = new frmCutsMaterial();
				frm.Cuts = jobCuts;
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					// A cut left without a choice (a null slot) keeps whatever material it had.
					for (int i = 0; i < cuts.Count; i++)
						if (frm.Materials[i] != null)
							cuts[i].Material = new MaterialInfo { Id = frm.Materials[i].Id, Name = frm.Materials[i].Name, FactoryPart = frm.Materials[i].FactoryPart, PriceFoot = frm.Materials[i].PriceFoot };
					this.DrawCuts();
				}
				frm.Dispose();
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Controls are copied into TheJob before the service call. If UpdateJob throws,
				// TheJob keeps these values and the form stays open.
				this.TheJob.Title = this.textBoxTitle.Text.Trim();
				this.TheJob.Description = this.textBoxDescription.Text.Trim();
				this.TheJob.Status = this.checkBoxClosed.Checked ? LANDAVELJobStatus.Close : LANDAVELJobStatus.Open;
				this.TheJob.Vehicle = this.vehicleOptions1.VehicleInstance;
				Program.AccountingService.UpdateJob(this.TheJob);
				// Setting DialogResult on a modal form closes it, so no Close call is needed.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
