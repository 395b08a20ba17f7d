/*
 * Lets the user pick manual launch or launch by cut, saves that choice as an integer under the
 * current user's registry key and starts or stops a Windows service to match. On load the radio
 * buttons are set from the service's current status, not from the saved registry value. OK applies
 * the choice through btnApply_Click and then closes the form. The service controller set up in
 * InitializeComponent is the state that the load and apply steps share.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.ServiceProcess;
using Microsoft.Win32;

namespace Accounting
{
	public class frmAutoLaunchSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.RadioButton rbManualLaunch;
		private System.Windows.Forms.RadioButton rbLaunchByCut;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.ServiceProcess.ServiceController serviceController1;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public frmAutoLaunchSettings()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAutoLaunchSettings));
            this.rbManualLaunch = new System.Windows.Forms.RadioButton();
            this.rbLaunchByCut = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.serviceController1 = new System.ServiceProcess.ServiceController();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbManualLaunch
            // 
            this.rbManualLaunch.Checked = true;
            this.rbManualLaunch.Location = new System.Drawing.Point(16, 32);
            this.rbManualLaunch.Name = "rbManualLaunch";
            this.rbManualLaunch.Size = new System.Drawing.Size(120, 24);
            this.rbManualLaunch.TabIndex = 0;
            this.rbManualLaunch.TabStop = true;
            this.rbManualLaunch.Text = "Manual Launch";
            this.rbManualLaunch.CheckedChanged += new System.EventHandler(this.rbManualLaunch_CheckedChanged);
            // 
            // rbLaunchByCut
            // 
            this.rbLaunchByCut.Location = new System.Drawing.Point(16, 64);
            this.rbLaunchByCut.Name = "rbLaunchByCut";
            this.rbLaunchByCut.Size = new System.Drawing.Size(96, 24);
            this.rbLaunchByCut.TabIndex = 1;
            this.rbLaunchByCut.Text = "Launch by Cut";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbLaunchByCut);
            this.groupBox1.Controls.Add(this.rbManualLaunch);
            this.groupBox1.Location = new System.Drawing.Point(8, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(272, 112);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Launch Settings";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(208, 144);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // serviceController1
            // 
            this.serviceController1.ServiceName = "QuickAccountingAutoLaunch";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(8, 144);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            // 
            // frmAutoLaunchSettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(298, 183);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAutoLaunchSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quick Accounting Auto Launch Settings";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Stored in the registry as its integer value (ManualLaunch = 0, LaunchByCut = 1 by
		/// declaration order), so reordering the members changes what saved values mean.
		/// </summary>
		private enum eLaunchType
		{
			ManualLaunch,
			LaunchByCut
		};

		/// <summary>
		/// Creates the key if it is missing, writes the chosen type, then waits up to 30 seconds
		/// for the service to reach the matching state. A missing service, denied access or a wait
		/// that times out raises an exception, which ends up as an error box.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			try
			{
				RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\LANDAVELSoftware\Accounting");
				if(rbLaunchByCut.Checked)
				{
					rk.SetValue("AutoLaunchType", (int)eLaunchType.LaunchByCut);
					
					//try to start service
					if(serviceController1.Status != ServiceControllerStatus.Running)
					{
						// Start is only called when the service is not already running, because
						// ServiceController.Start throws on a running service.
						serviceController1.Start();
						serviceController1.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
					}
				}
				else
				{
					rk.SetValue("AutoLaunchType", (int)eLaunchType.ManualLaunch);
					
					//try to stop service
					if(serviceController1.Status != ServiceControllerStatus.Stopped)
					{
						serviceController1.Stop();
						serviceController1.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
					}
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
		}

		/// <summary>
		/// Stopped selects manual and Running selects launch by cut. Pending states leave the
		/// designer default of manual. InvalidOperationException, which Status throws when the
		/// service is not installed, is swallowed so the form still opens.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			try
			{
			if(serviceController1.Status == ServiceControllerStatus.Stopped)
			{
				rbLaunchByCut.Checked = false;
				rbManualLaunch.Checked = true;
			}
			if(serviceController1.Status == ServiceControllerStatus.Running)
			{
				rbLaunchByCut.Checked = true;
				rbManualLaunch.Checked = false;
			}
			}
			catch(System.InvalidOperationException)
			{
			}
		}

		private void rbManualLaunch_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Close runs even after a failed apply, because btnApply_Click reports errors itself
			// and returns normally.
			btnApply_Click(sender, e);
			Close();
		}
	}
}
