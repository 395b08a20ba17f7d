using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxvoTia.Admin
{
    partial class FormLocationEdit
    {
        private IContainer components;
        private IxvoTia.Controls.ctlLocationEdit ctlLocationEdit1;
        private Button buttonSave;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLocationEdit));
            this.ctlLocationEdit1 = new IxvoTia.Controls.ctlLocationEdit();
            this.buttonSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ctlLocationEdit1
            // 
            this.ctlLocationEdit1.Location = new System.Drawing.Point(12, 12);
            this.ctlLocationEdit1.Name = "ctlLocationEdit1";
            this.ctlLocationEdit1.Size = new System.Drawing.Size(386, 239);
            this.ctlLocationEdit1.TabIndex = 0;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(309, 297);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // FormLocationEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 332);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.ctlLocationEdit1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLocationEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormLocationEdit";
            this.Load += new System.EventHandler(this.FormLocationEdit_Load);
            this.ResumeLayout(false);

        }
    }
}
