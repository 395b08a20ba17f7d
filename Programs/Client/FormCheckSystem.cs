using System.Windows.Forms;

namespace Landavel.Client.Console
{
    /// <summary>Check of the connection with the vendor's server (FormMain, server status button). Its work comes with the client's server jobs (issue 9).</summary>
    public class FormCheckSystem : Form
    {
        public FormCheckSystem()
        {
            this.Text = "Server connection";
            this.StartPosition = FormStartPosition.CenterParent;
        }

        public bool Result { get; private set; }
    }
}
