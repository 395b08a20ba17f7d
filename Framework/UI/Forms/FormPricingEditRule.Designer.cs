using System.ComponentModel;

namespace LANDAVEL.Client.Framework.UI.Forms
{
    partial class FormPricingEditRule
    {
        private System.Windows.Forms.Label labelEntityValue;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label labelMiltiplier;
        private System.Windows.Forms.Label labelToAddValue;
        private System.Windows.Forms.TextBox textBoxMultiplier;
        private System.Windows.Forms.TextBox textBoxToAddValue;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox checkBoxPerSQFTPrice;
        private System.Windows.Forms.TextBox textBoxPerSQFTPrice;
        private System.Windows.Forms.Label labelMeasureUnit;
        private System.Windows.Forms.TextBox textBoxTrimPattern;
        private System.Windows.Forms.TextBox textBoxDescriptionPattern;
        private System.Windows.Forms.Label labelTrim;
        private System.Windows.Forms.Label labelDescription;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPricingEditRule));
            this.labelEntityValue = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.labelMiltiplier = new System.Windows.Forms.Label();
            this.labelToAddValue = new System.Windows.Forms.Label();
            this.textBoxMultiplier = new System.Windows.Forms.TextBox();
            this.textBoxToAddValue = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxPerSQFTPrice = new System.Windows.Forms.CheckBox();
            this.textBoxPerSQFTPrice = new System.Windows.Forms.TextBox();
            this.labelMeasureUnit = new System.Windows.Forms.Label();
            this.textBoxTrimPattern = new System.Windows.Forms.TextBox();
            this.textBoxDescriptionPattern = new System.Windows.Forms.TextBox();
            this.labelTrim = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelEntityValue
            // 
            this.labelEntityValue.AutoSize = true;
            this.labelEntityValue.Location = new System.Drawing.Point(12, 22);
            this.labelEntityValue.Name = "labelEntityValue";
            this.labelEntityValue.Size = new System.Drawing.Size(68, 13);
            this.labelEntityValue.TabIndex = 2;
            this.labelEntityValue.Text = "Pattern Type";
            // 
            // comboBox2
            // 
            this.comboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(220, 19);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(305, 21);
            this.comboBox2.TabIndex = 3;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.comboBox2.TextUpdate += new System.EventHandler(this.comboBox2_TextUpdate);
            // 
            // labelMiltiplier
            // 
            this.labelMiltiplier.AutoSize = true;
            this.labelMiltiplier.Location = new System.Drawing.Point(12, 130);
            this.labelMiltiplier.Name = "labelMiltiplier";
            this.labelMiltiplier.Size = new System.Drawing.Size(48, 13);
            this.labelMiltiplier.TabIndex = 4;
            this.labelMiltiplier.Text = "Multiplier";
            // 
            // labelToAddValue
            // 
            this.labelToAddValue.AutoSize = true;
            this.labelToAddValue.Location = new System.Drawing.Point(12, 160);
            this.labelToAddValue.Name = "labelToAddValue";
            this.labelToAddValue.Size = new System.Drawing.Size(67, 13);
            this.labelToAddValue.TabIndex = 5;
            this.labelToAddValue.Text = "Value to add";
            // 
            // textBoxMultiplier
            // 
            this.textBoxMultiplier.Location = new System.Drawing.Point(220, 127);
            this.textBoxMultiplier.Name = "textBoxMultiplier";
            this.textBoxMultiplier.Size = new System.Drawing.Size(100, 20);
            this.textBoxMultiplier.TabIndex = 6;
            this.textBoxMultiplier.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // textBoxToAddValue
            // 
            this.textBoxToAddValue.Location = new System.Drawing.Point(220, 157);
            this.textBoxToAddValue.Name = "textBoxToAddValue";
            this.textBoxToAddValue.Size = new System.Drawing.Size(100, 20);
            this.textBoxToAddValue.TabIndex = 7;
            this.textBoxToAddValue.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(458, 222);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(377, 222);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkBoxPerSQFTPrice
            // 
            this.checkBoxPerSQFTPrice.AutoSize = true;
            this.checkBoxPerSQFTPrice.Location = new System.Drawing.Point(15, 103);
            this.checkBoxPerSQFTPrice.Name = "checkBoxPerSQFTPrice";
            this.checkBoxPerSQFTPrice.Size = new System.Drawing.Size(133, 17);
            this.checkBoxPerSQFTPrice.TabIndex = 10;
            this.checkBoxPerSQFTPrice.Text = "Use per area unit price";
            this.checkBoxPerSQFTPrice.UseVisualStyleBackColor = true;
            this.checkBoxPerSQFTPrice.CheckedChanged += new System.EventHandler(this.checkBoxPerSQFTPrice_CheckedChanged);
            // 
            // textBoxPerSQFTPrice
            // 
            this.textBoxPerSQFTPrice.Location = new System.Drawing.Point(220, 101);
            this.textBoxPerSQFTPrice.Name = "textBoxPerSQFTPrice";
            this.textBoxPerSQFTPrice.Size = new System.Drawing.Size(100, 20);
            this.textBoxPerSQFTPrice.TabIndex = 11;
            this.textBoxPerSQFTPrice.TextChanged += new System.EventHandler(this.textBoxPerSQFTPrice_TextChanged);
            // 
            // labelMeasureUnit
            // 
            this.labelMeasureUnit.AutoSize = true;
            this.labelMeasureUnit.Location = new System.Drawing.Point(326, 104);
            this.labelMeasureUnit.Name = "labelMeasureUnit";
            this.labelMeasureUnit.Size = new System.Drawing.Size(53, 13);
            this.labelMeasureUnit.TabIndex = 18;
            this.labelMeasureUnit.Text = "per SQFT";
            // 
            // textBoxTrimPattern
            // 
            this.textBoxTrimPattern.Location = new System.Drawing.Point(220, 49);
            this.textBoxTrimPattern.Name = "textBoxTrimPattern";
            this.textBoxTrimPattern.Size = new System.Drawing.Size(304, 20);
            this.textBoxTrimPattern.TabIndex = 21;
            this.textBoxTrimPattern.TextChanged += new System.EventHandler(this.textBoxTrimPattern_TextChanged);
            // 
            // textBoxDescriptionPattern
            // 
            this.textBoxDescriptionPattern.Location = new System.Drawing.Point(220, 74);
            this.textBoxDescriptionPattern.Name = "textBoxDescriptionPattern";
            this.textBoxDescriptionPattern.Size = new System.Drawing.Size(304, 20);
            this.textBoxDescriptionPattern.TabIndex = 22;
            this.textBoxDescriptionPattern.TextChanged += new System.EventHandler(this.textBoxDescriptionPattern_TextChanged);
            // 
            // labelTrim
            // 
            this.labelTrim.AutoSize = true;
            this.labelTrim.Location = new System.Drawing.Point(12, 52);
            this.labelTrim.Name = "labelTrim";
            this.labelTrim.Size = new System.Drawing.Size(70, 13);
            this.labelTrim.TabIndex = 23;
            this.labelTrim.Text = "Trim contains";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(12, 77);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(103, 13);
            this.labelDescription.TabIndex = 24;
            this.labelDescription.Text = "Description contains";
            // 
            // FormPricingEditRule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 258);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelTrim);
            this.Controls.Add(this.textBoxDescriptionPattern);
            this.Controls.Add(this.textBoxTrimPattern);
            this.Controls.Add(this.labelMeasureUnit);
            this.Controls.Add(this.textBoxPerSQFTPrice);
            this.Controls.Add(this.checkBoxPerSQFTPrice);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxToAddValue);
            this.Controls.Add(this.textBoxMultiplier);
            this.Controls.Add(this.labelToAddValue);
            this.Controls.Add(this.labelMiltiplier);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.labelEntityValue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPricingEditRule";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit price table rule";
            this.Load += new System.EventHandler(this.FormPricingEditRule_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

            #endregion
        }
    }
}
