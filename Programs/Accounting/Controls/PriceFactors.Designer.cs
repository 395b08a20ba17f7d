namespace Accounting.Controls
{
    partial class PriceFactors
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonselLabor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAddLaborByCar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDelLabor = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.listViewLabor = new System.Windows.Forms.ListView();
            this.columnType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnPcs = new System.Windows.Forms.ColumnHeader();
            this.columnSubtotal = new System.Windows.Forms.ColumnHeader();
            this.labelLaborTotal = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelLaborSubTotal = new System.Windows.Forms.Label();
            this.numericUpDownLaborMultiplier = new System.Windows.Forms.NumericUpDown();
            this.labelTotalLabor_ = new System.Windows.Forms.Label();
            this.labelRate = new System.Windows.Forms.Label();
            this.numericUpDownLaborRate = new System.Windows.Forms.NumericUpDown();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSeLabor2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDelLabor2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.listViewFixPrice = new System.Windows.Forms.ListView();
            this.columnHeaderFilmType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModel = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFixPrice = new System.Windows.Forms.ColumnHeader();
            this.label4 = new System.Windows.Forms.Label();
            this.labelTotalFixPrice = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLaborMultiplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLaborRate)).BeginInit();
            this.toolStrip4.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip3);
            this.splitContainer1.Panel1.Controls.Add(this.listViewLabor);
            this.splitContainer1.Panel1.Controls.Add(this.labelLaborTotal);
            this.splitContainer1.Panel1.Controls.Add(this.label13);
            this.splitContainer1.Panel1.Controls.Add(this.label5);
            this.splitContainer1.Panel1.Controls.Add(this.labelLaborSubTotal);
            this.splitContainer1.Panel1.Controls.Add(this.numericUpDownLaborMultiplier);
            this.splitContainer1.Panel1.Controls.Add(this.labelTotalLabor_);
            this.splitContainer1.Panel1.Controls.Add(this.labelRate);
            this.splitContainer1.Panel1.Controls.Add(this.numericUpDownLaborRate);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip4);
            this.splitContainer1.Panel2.Controls.Add(this.listViewFixPrice);
            this.splitContainer1.Panel2.Controls.Add(this.label4);
            this.splitContainer1.Panel2.Controls.Add(this.labelTotalFixPrice);
            this.splitContainer1.Size = new System.Drawing.Size(1056, 354);
            this.splitContainer1.SplitterDistance = 530;
            this.splitContainer1.TabIndex = 14;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonselLabor,
            this.toolStripSeparator1,
            this.toolStripButtonAddLaborByCar,
            this.toolStripSeparator2,
            this.toolStripButtonDelLabor,
            this.toolStripLabel1});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(528, 25);
            this.toolStrip3.TabIndex = 13;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolStripButtonselLabor
            // 
            this.toolStripButtonselLabor.Image = global::Accounting.Properties.Resources.clock;
            this.toolStripButtonselLabor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonselLabor.Name = "toolStripButtonselLabor";
            this.toolStripButtonselLabor.Size = new System.Drawing.Size(122, 22);
            this.toolStripButtonselLabor.Tag = "0";
            this.toolStripButtonselLabor.Text = "Add labor by time";
            this.toolStripButtonselLabor.Click += new System.EventHandler(this.toolStripButtonselLabor_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonAddLaborByCar
            // 
            this.toolStripButtonAddLaborByCar.Image = global::Accounting.Properties.Resources.car;
            this.toolStripButtonAddLaborByCar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddLaborByCar.Name = "toolStripButtonAddLaborByCar";
            this.toolStripButtonAddLaborByCar.Size = new System.Drawing.Size(114, 22);
            this.toolStripButtonAddLaborByCar.Text = "Add labor by car";
            this.toolStripButtonAddLaborByCar.Click += new System.EventHandler(this.toolStripButtonAddLaborByCar_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonDelLabor
            // 
            this.toolStripButtonDelLabor.Image = global::Accounting.Properties.Resources.cross;
            this.toolStripButtonDelLabor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelLabor.Name = "toolStripButtonDelLabor";
            this.toolStripButtonDelLabor.Size = new System.Drawing.Size(75, 22);
            this.toolStripButtonDelLabor.Text = "Delete all";
            this.toolStripButtonDelLabor.Click += new System.EventHandler(this.toolStripButtonDelLabor_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(65, 22);
            this.toolStripLabel1.Text = "Labor Cost";
            // 
            // listViewLabor
            // 
            this.listViewLabor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewLabor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewLabor.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnType,
            this.columnHeaderName,
            this.columnPcs,
            this.columnSubtotal});
            this.listViewLabor.FullRowSelect = true;
            this.listViewLabor.GridLines = true;
            this.listViewLabor.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewLabor.Location = new System.Drawing.Point(0, 54);
            this.listViewLabor.MultiSelect = false;
            this.listViewLabor.Name = "listViewLabor";
            this.listViewLabor.Size = new System.Drawing.Size(528, 270);
            this.listViewLabor.TabIndex = 4;
            this.listViewLabor.UseCompatibleStateImageBehavior = false;
            this.listViewLabor.View = System.Windows.Forms.View.Details;
            this.listViewLabor.SelectedIndexChanged += new System.EventHandler(this.listViewLabor_SelectedIndexChanged);
            this.listViewLabor.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewLabor_ColumnClick);
            this.listViewLabor.Click += new System.EventHandler(this.listViewLabor_Click);
            // 
            // columnType
            // 
            this.columnType.Text = "";
            this.columnType.Width = 32;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 200;
            // 
            // columnPcs
            // 
            this.columnPcs.Text = "Amount";
            // 
            // columnSubtotal
            // 
            this.columnSubtotal.Text = "Sub total";
            // 
            // labelLaborTotal
            // 
            this.labelLaborTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLaborTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelLaborTotal.Location = new System.Drawing.Point(461, 328);
            this.labelLaborTotal.Name = "labelLaborTotal";
            this.labelLaborTotal.Size = new System.Drawing.Size(64, 20);
            this.labelLaborTotal.TabIndex = 12;
            this.labelLaborTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(304, 332);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(48, 13);
            this.label13.TabIndex = 9;
            this.label13.Text = "Multiplier";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(165, 332);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Labor cost";
            // 
            // labelLaborSubTotal
            // 
            this.labelLaborSubTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLaborSubTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelLaborSubTotal.Location = new System.Drawing.Point(228, 328);
            this.labelLaborSubTotal.Name = "labelLaborSubTotal";
            this.labelLaborSubTotal.Size = new System.Drawing.Size(64, 20);
            this.labelLaborSubTotal.TabIndex = 8;
            this.labelLaborSubTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownLaborMultiplier
            // 
            this.numericUpDownLaborMultiplier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownLaborMultiplier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDownLaborMultiplier.DecimalPlaces = 1;
            this.numericUpDownLaborMultiplier.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLaborMultiplier.Location = new System.Drawing.Point(358, 328);
            this.numericUpDownLaborMultiplier.Name = "numericUpDownLaborMultiplier";
            this.numericUpDownLaborMultiplier.Size = new System.Drawing.Size(64, 20);
            this.numericUpDownLaborMultiplier.TabIndex = 10;
            this.numericUpDownLaborMultiplier.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLaborMultiplier.ValueChanged += new System.EventHandler(this.numericUpDownLaborMultiplier_ValueChanged);
            // 
            // labelTotalLabor_
            // 
            this.labelTotalLabor_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalLabor_.AutoSize = true;
            this.labelTotalLabor_.Location = new System.Drawing.Point(428, 332);
            this.labelTotalLabor_.Name = "labelTotalLabor_";
            this.labelTotalLabor_.Size = new System.Drawing.Size(31, 13);
            this.labelTotalLabor_.TabIndex = 11;
            this.labelTotalLabor_.Text = "Total";
            // 
            // labelRate
            // 
            this.labelRate.AutoSize = true;
            this.labelRate.Location = new System.Drawing.Point(8, 30);
            this.labelRate.Name = "labelRate";
            this.labelRate.Size = new System.Drawing.Size(65, 13);
            this.labelRate.TabIndex = 2;
            this.labelRate.Text = "Rate ($/hr.):";
            // 
            // numericUpDownLaborRate
            // 
            this.numericUpDownLaborRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDownLaborRate.DecimalPlaces = 1;
            this.numericUpDownLaborRate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLaborRate.Location = new System.Drawing.Point(77, 28);
            this.numericUpDownLaborRate.Name = "numericUpDownLaborRate";
            this.numericUpDownLaborRate.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownLaborRate.TabIndex = 3;
            this.numericUpDownLaborRate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLaborRate.ValueChanged += new System.EventHandler(this.numericUpDownLaborRate_ValueChanged);
            // 
            // toolStrip4
            // 
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSeLabor2,
            this.toolStripSeparator3,
            this.toolStripButtonDelLabor2,
            this.toolStripLabel2});
            this.toolStrip4.Location = new System.Drawing.Point(0, 0);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Size = new System.Drawing.Size(520, 25);
            this.toolStrip4.TabIndex = 0;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // toolStripButtonSeLabor2
            // 
            this.toolStripButtonSeLabor2.Image = global::Accounting.Properties.Resources.add;
            this.toolStripButtonSeLabor2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSeLabor2.Name = "toolStripButtonSeLabor2";
            this.toolStripButtonSeLabor2.Size = new System.Drawing.Size(121, 22);
            this.toolStripButtonSeLabor2.Tag = "1";
            this.toolStripButtonSeLabor2.Text = "Add revenue item";
            this.toolStripButtonSeLabor2.Click += new System.EventHandler(this.toolStripButtonSeLabor2_Click_1);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonDelLabor2
            // 
            this.toolStripButtonDelLabor2.Image = global::Accounting.Properties.Resources.cross;
            this.toolStripButtonDelLabor2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelLabor2.Name = "toolStripButtonDelLabor2";
            this.toolStripButtonDelLabor2.Size = new System.Drawing.Size(75, 22);
            this.toolStripButtonDelLabor2.Text = "Delete all";
            this.toolStripButtonDelLabor2.Click += new System.EventHandler(this.toolStripButtonDelLabor2_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(57, 22);
            this.toolStripLabel2.Text = "Revenue";
            // 
            // listViewFixPrice
            // 
            this.listViewFixPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewFixPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewFixPrice.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFilmType,
            this.columnHeaderModel,
            this.columnHeaderFixPrice});
            this.listViewFixPrice.FullRowSelect = true;
            this.listViewFixPrice.GridLines = true;
            this.listViewFixPrice.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewFixPrice.Location = new System.Drawing.Point(3, 54);
            this.listViewFixPrice.MultiSelect = false;
            this.listViewFixPrice.Name = "listViewFixPrice";
            this.listViewFixPrice.ShowGroups = false;
            this.listViewFixPrice.Size = new System.Drawing.Size(514, 272);
            this.listViewFixPrice.TabIndex = 1;
            this.listViewFixPrice.UseCompatibleStateImageBehavior = false;
            this.listViewFixPrice.View = System.Windows.Forms.View.Details;
            this.listViewFixPrice.SelectedIndexChanged += new System.EventHandler(this.listViewFixPrice_SelectedIndexChanged);
            this.listViewFixPrice.DoubleClick += new System.EventHandler(this.listViewFixPrice_DoubleClick);
            this.listViewFixPrice.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewFixPrice_ColumnClick);
            this.listViewFixPrice.Click += new System.EventHandler(this.listViewFixPrice_Click);
            // 
            // columnHeaderFilmType
            // 
            this.columnHeaderFilmType.Text = "Film Type";
            this.columnHeaderFilmType.Width = 99;
            // 
            // columnHeaderModel
            // 
            this.columnHeaderModel.Text = "Model";
            this.columnHeaderModel.Width = 180;
            // 
            // columnHeaderFixPrice
            // 
            this.columnHeaderFixPrice.Text = "Fixed Price";
            this.columnHeaderFixPrice.Width = 70;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(413, 333);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Total";
            // 
            // labelTotalFixPrice
            // 
            this.labelTotalFixPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalFixPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTotalFixPrice.Location = new System.Drawing.Point(450, 329);
            this.labelTotalFixPrice.Name = "labelTotalFixPrice";
            this.labelTotalFixPrice.Size = new System.Drawing.Size(64, 20);
            this.labelTotalFixPrice.TabIndex = 5;
            this.labelTotalFixPrice.Text = "$0.0";
            this.labelTotalFixPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PriceFactors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "PriceFactors";
            this.Size = new System.Drawing.Size(1056, 354);
            this.Load += new System.EventHandler(this.PriceFactors_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLaborMultiplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLaborRate)).EndInit();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton toolStripButtonselLabor;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelLabor;
        private System.Windows.Forms.ListView listViewLabor;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.Label labelLaborTotal;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelLaborSubTotal;
        private System.Windows.Forms.NumericUpDown numericUpDownLaborMultiplier;
        private System.Windows.Forms.Label labelTotalLabor_;
        private System.Windows.Forms.Label labelRate;
        private System.Windows.Forms.NumericUpDown numericUpDownLaborRate;
        private System.Windows.Forms.ToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripButton toolStripButtonSeLabor2;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelLabor2;
        private System.Windows.Forms.ListView listViewFixPrice;
        private System.Windows.Forms.ColumnHeader columnHeaderFilmType;
        private System.Windows.Forms.ColumnHeader columnHeaderModel;
        private System.Windows.Forms.ColumnHeader columnHeaderFixPrice;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelTotalFixPrice;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddLaborByCar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ColumnHeader columnType;
        private System.Windows.Forms.ColumnHeader columnPcs;
        private System.Windows.Forms.ColumnHeader columnSubtotal;
    }
}
