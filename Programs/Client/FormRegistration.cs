using System.Windows.Forms;

namespace Landavel.Client.Console
{
    /// <summary>Registration / activation of the client with the vendor's server (FormMain.StartRegistration). Its work comes with the client's server jobs (issue 9).</summary>
    public class FormRegistration : Form
    {
        public FormRegistration()
        {
            this.Text = "Registration";
            this.StartPosition = FormStartPosition.CenterParent;
        }

        public bool IsError { get; private set; }

        public bool RegistrationCompleted { get; private set; }
    }
}
