namespace LANDAVEL.Client.Framework.UI.Controls {
	partial class CfgExportImpotCtl {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.checkBoxAccounting = new System.Windows.Forms.CheckBox();
			this.checkBoxLabor = new System.Windows.Forms.CheckBox();
			this.checkBoxVendors = new System.Windows.Forms.CheckBox();
			this.checkBoxInventory = new System.Windows.Forms.CheckBox();
			this.checkBoxMaterials = new System.Windows.Forms.CheckBox();
			this.radioButtonMaterialsAll = new System.Windows.Forms.RadioButton();
			this.radioButtonMaterialsInv = new System.Windows.Forms.RadioButton();
			this.checkBoxReportsCfg = new System.Windows.Forms.CheckBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.labelFile = new System.Windows.Forms.Label();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// checkBoxAccounting
			// 
			this.checkBoxAccounting.AutoSize = true;
			this.checkBoxAccounting.Location = new System.Drawing.Point(21, 18);
			this.checkBoxAccounting.Name = "checkBoxAccounting";
			this.checkBoxAccounting.Size = new System.Drawing.Size(80, 17);
			this.checkBoxAccounting.TabIndex = 0;
			this.checkBoxAccounting.Text = "Accounting";
			this.checkBoxAccounting.UseVisualStyleBackColor = true;
			// 
			// checkBoxLabor
			// 
			this.checkBoxLabor.AutoSize = true;
			this.checkBoxLabor.Location = new System.Drawing.Point(42, 41);
			this.checkBoxLabor.Name = "checkBoxLabor";
			this.checkBoxLabor.Size = new System.Drawing.Size(92, 17);
			this.checkBoxLabor.TabIndex = 1;
			this.checkBoxLabor.Text = "Labor settings";
			this.checkBoxLabor.UseVisualStyleBackColor = true;
			// 
			// checkBoxVendors
			// 
			this.checkBoxVendors.AutoSize = true;
			this.checkBoxVendors.Location = new System.Drawing.Point(42, 64);
			this.checkBoxVendors.Name = "checkBoxVendors";
			this.checkBoxVendors.Size = new System.Drawing.Size(65, 17);
			this.checkBoxVendors.TabIndex = 2;
			this.checkBoxVendors.Text = "Vendors";
			this.checkBoxVendors.UseVisualStyleBackColor = true;
			// 
			// checkBoxInventory
			// 
			this.checkBoxInventory.AutoSize = true;
			this.checkBoxInventory.Location = new System.Drawing.Point(42, 87);
			this.checkBoxInventory.Name = "checkBoxInventory";
			this.checkBoxInventory.Size = new System.Drawing.Size(70, 17);
			this.checkBoxInventory.TabIndex = 3;
			this.checkBoxInventory.Text = "Inventory";
			this.checkBoxInventory.UseVisualStyleBackColor = true;
			// 
			// checkBoxMaterials
			// 
			this.checkBoxMaterials.AutoSize = true;
			this.checkBoxMaterials.Location = new System.Drawing.Point(42, 110);
			this.checkBoxMaterials.Name = "checkBoxMaterials";
			this.checkBoxMaterials.Size = new System.Drawing.Size(68, 17);
			this.checkBoxMaterials.TabIndex = 4;
			this.checkBoxMaterials.Text = "Materials";
			this.checkBoxMaterials.UseVisualStyleBackColor = true;
			// 
			// radioButtonMaterialsAll
			// 
			this.radioButtonMaterialsAll.AutoSize = true;
			this.radioButtonMaterialsAll.Location = new System.Drawing.Point(125, 109);
			this.radioButtonMaterialsAll.Name = "radioButtonMaterialsAll";
			this.radioButtonMaterialsAll.Size = new System.Drawing.Size(67, 17);
			this.radioButtonMaterialsAll.TabIndex = 5;
			this.radioButtonMaterialsAll.TabStop = true;
			this.radioButtonMaterialsAll.Text = "Entire list";
			this.radioButtonMaterialsAll.UseVisualStyleBackColor = true;
			// 
			// radioButtonMaterialsInv
			// 
			this.radioButtonMaterialsInv.AutoSize = true;
			this.radioButtonMaterialsInv.Checked = true;
			this.radioButtonMaterialsInv.Location = new System.Drawing.Point(215, 109);
			this.radioButtonMaterialsInv.Name = "radioButtonMaterialsInv";
			this.radioButtonMaterialsInv.Size = new System.Drawing.Size(141, 17);
			this.radioButtonMaterialsInv.TabIndex = 6;
			this.radioButtonMaterialsInv.TabStop = true;
			this.radioButtonMaterialsInv.Text = "Items from inventory only";
			this.radioButtonMaterialsInv.UseVisualStyleBackColor = true;
			// 
			// checkBoxReportsCfg
			// 
			this.checkBoxReportsCfg.AutoSize = true;
			this.checkBoxReportsCfg.Location = new System.Drawing.Point(21, 157);
			this.checkBoxReportsCfg.Name = "checkBoxReportsCfg";
			this.checkBoxReportsCfg.Size = new System.Drawing.Size(127, 17);
			this.checkBoxReportsCfg.TabIndex = 8;
			this.checkBoxReportsCfg.Text = "Reports configuration";
			this.checkBoxReportsCfg.UseVisualStyleBackColor = true;
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.Location = new System.Drawing.Point(21, 209);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(404, 20);
			this.textBox1.TabIndex = 9;
			// 
			// labelFile
			// 
			this.labelFile.AutoSize = true;
			this.labelFile.Location = new System.Drawing.Point(21, 190);
			this.labelFile.Name = "labelFile";
			this.labelFile.Size = new System.Drawing.Size(67, 13);
			this.labelFile.TabIndex = 10;
			this.labelFile.Text = "Path to save";
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowse.Location = new System.Drawing.Point(350, 233);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
			this.buttonBrowse.TabIndex = 11;
			this.buttonBrowse.Text = "Browse...";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// CfgExportImpotCtl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.radioButtonMaterialsAll);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.radioButtonMaterialsInv);
			this.Controls.Add(this.labelFile);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.checkBoxReportsCfg);
			this.Controls.Add(this.checkBoxMaterials);
			this.Controls.Add(this.checkBoxInventory);
			this.Controls.Add(this.checkBoxVendors);
			this.Controls.Add(this.checkBoxLabor);
			this.Controls.Add(this.checkBoxAccounting);
			this.Name = "CfgExportImpotCtl";
			this.Size = new System.Drawing.Size(428, 262);
			this.Load += new System.EventHandler(this.CfgExportImpotCtl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.CheckBox checkBoxAccounting;
		private System.Windows.Forms.CheckBox checkBoxLabor;
		private System.Windows.Forms.CheckBox checkBoxVendors;
		private System.Windows.Forms.CheckBox checkBoxInventory;
		private System.Windows.Forms.CheckBox checkBoxMaterials;
		private System.Windows.Forms.RadioButton radioButtonMaterialsAll;
		private System.Windows.Forms.RadioButton radioButtonMaterialsInv;
		private System.Windows.Forms.CheckBox checkBoxReportsCfg;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label labelFile;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
	}
}
