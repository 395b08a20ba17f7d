using System.Windows.Forms;

namespace Landavel.Client.Console
{
    /// <summary>The user's data packages on the vendor's server (FormMain, Tools). Its work comes with the client's server jobs (issue 9).</summary>
    public class FormPackageList : Form
    {
        public FormPackageList()
        {
            this.Text = "Packages on the server";
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
