namespace Landavel.Client.Console.Controls
{
    partial class DBStat
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.listViewStat = new System.Windows.Forms.ListView();
            this.columnHeaderItem = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listViewStat
            // 
            this.listViewStat.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderItem,
            this.columnHeaderValue});
            this.listViewStat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewStat.FullRowSelect = true;
            this.listViewStat.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewStat.Location = new System.Drawing.Point(0, 0);
            this.listViewStat.Name = "listViewStat";
            this.listViewStat.Size = new System.Drawing.Size(576, 369);
            this.listViewStat.TabIndex = 0;
            this.listViewStat.UseCompatibleStateImageBehavior = false;
            this.listViewStat.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderItem
            // 
            this.columnHeaderItem.Text = "";
            this.columnHeaderItem.Width = 150;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = "";
            this.columnHeaderValue.Width = 400;
            // 
            // DBStat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewStat);
            this.Name = "DBStat";
            this.Size = new System.Drawing.Size(576, 369);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listViewStat;
        private System.Windows.Forms.ColumnHeader columnHeaderItem;
        private System.Windows.Forms.ColumnHeader columnHeaderValue;
    }
}
