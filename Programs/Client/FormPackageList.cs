/*
 * Lists the package names the server returns and marks whether a file of that name is already in
 * DownloadPath. Download fetches each selected package into DownloadPath under its listed name,
 * then relists so the marks are current. The list is filled on Load. A listing error appears in
 * the status label, and a download error in a message box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.Framework.Services;

namespace Landavel.Client.Console
{
    /// <summary>
    /// The user's data packages on the vendor's server (FormMain, Tools): the list the server gives (api/packages), and
    /// Download of the ones selected into DownloadPath, from where the offline package update (FormMain) imports them.
    /// </summary>
    public class FormPackageList : Form
    {
        private readonly ListView listViewPackages = new ListView { View = View.Details, FullRowSelect = true };
        private readonly Label labelStatus = new Label { AutoSize = false };
        private readonly Button buttonDownload = new Button { Text = "Download" };
        private readonly Button buttonClose = new Button { Text = "Close", DialogResult = DialogResult.OK };

        /// <summary>
        /// Static, so it can be read without an instance of this form; the path is combined again
        /// on every read.
        /// </summary>
        public static string DownloadPath
        {
            get { return Path.Combine(LANDAVELClientFolders.ClientDataPath, "Import"); }
        }

        public FormPackageList()
        {
            this.Text = "Packages on the server";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(480, 260);
            this.listViewPackages.Bounds = new Rectangle(12, 12, 456, 180);
            this.listViewPackages.Columns.Add("Package", 300);
            this.listViewPackages.Columns.Add("On this computer", 150);
            this.labelStatus.Bounds = new Rectangle(12, 198, 456, 20);
            this.buttonDownload.Bounds = new Rectangle(312, 223, 75, 25);
            this.buttonClose.Bounds = new Rectangle(393, 223, 75, 25);
            this.buttonDownload.Click += (sender, e) => this.Download();
            this.Controls.AddRange(new Control[] { this.listViewPackages, this.labelStatus, this.buttonDownload, this.buttonClose });
            this.CancelButton = this.buttonClose;
            this.Load += (sender, e) => this.ListPackages();
        }

        private void ListPackages()
        {
            // Cleared first, so relisting after a download replaces the rows.
            this.listViewPackages.Items.Clear();
            try
            {
                foreach (string name in new WebApiProvider().Get<List<string>>("api/packages"))
                {
                    // The mark only tests for a file with the same name; it does not compare
                    // contents or size.
                    this.listViewPackages.Items.Add(new ListViewItem(new[] { name, File.Exists(Path.Combine(DownloadPath, name)) ? "Yes" : "No" }));
                }
                this.labelStatus.Text = string.Format("{0} package(s) on the server", this.listViewPackages.Items.Count);
            }
            catch (Exception exc)
            {
                this.labelStatus.Text = exc.Message;
            }
        }

        private void Download()
        {
            // With nothing selected there is nothing to do, and no message is shown.
            if (this.listViewPackages.SelectedItems.Count == 0)
            {
                return;
            }
            try
            {
                // Creates the folder if it is absent; an existing folder is left as it is.
                Directory.CreateDirectory(DownloadPath);
                foreach (ListViewItem item in this.listViewPackages.SelectedItems)
                {
                    // The name is escaped for the URL only: "spring set.zip" is requested as
                    // "spring%20set.zip" but saved as "spring set.zip".
                    new WebApiProvider().Download("api/packages/" + Uri.EscapeDataString(item.Text), Path.Combine(DownloadPath, item.Text));
                }
                // Relisting updates the marks and puts a count in the status label, which the next
                // line then replaces.
                this.ListPackages();
                this.labelStatus.Text = "Downloaded to " + DownloadPath;
            }
            catch (Exception exc)
            {
                // A failure stops the loop: packages already downloaded stay on disk, and the list
                // is not refreshed.
                MessageBox.Show(this, exc.Message, "Download", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
