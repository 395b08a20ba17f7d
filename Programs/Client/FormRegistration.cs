/*
 * Builds its fields in code and, on Register, checks the input, sends it to
 * Program.RegistraionService.Register and reports the outcome through the two public flags and the
 * dialog result. Success closes the dialog with OK; every refusal or failure goes through
 * ShowError and leaves the dialog open, so the user can correct the input and retry.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using LANDAVEL.Client.EntityModel.Enum;
using Landavel.Client.Console.Localization;

namespace Landavel.Client.Console
{
    /// <summary>
    /// Registration / activation of the client with the vendor's licence server (FormMain.StartRegistration): licence
    /// number and web credentials go to RegistrationService.Register; a refusal is shown with RegistrationCtl's message and the
    /// server's.
    /// </summary>
    public class FormRegistration : Form
    {
        private readonly TextBox textBoxLicence = new TextBox();
        private readonly TextBox textBoxUsername = new TextBox();
        private readonly TextBox textBoxPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly Label labelStatus = new Label { AutoSize = false };
        private readonly Button buttonRegister = new Button { Text = "Register" };
        private readonly Button buttonClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel };

        public FormRegistration()
        {
            this.Text = "Registration";
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ClientSize = new Size(380, 190);
            // Each field row sits 32 pixels below the last: rows at 15, 47 and 79, labels 3 pixels
            // lower to line up with the text, and the status label at 111.
            int top = 15;
            foreach (var field in new[] { Tuple.Create("Licence number", this.textBoxLicence), Tuple.Create("Username", this.textBoxUsername), Tuple.Create("Password", this.textBoxPassword) })
            {
                this.Controls.Add(new Label { Text = field.Item1, Bounds = new Rectangle(12, top + 3, 110, 20) });
                field.Item2.Bounds = new Rectangle(125, top, 240, 23);
                this.Controls.Add(field.Item2);
                top += 32;
            }
            this.labelStatus.Bounds = new Rectangle(12, top, 355, 36);
            this.buttonRegister.Bounds = new Rectangle(209, 152, 75, 25);
            this.buttonClose.Bounds = new Rectangle(290, 152, 75, 25);
            this.buttonRegister.Click += (sender, e) => this.Register();
            this.Controls.AddRange(new Control[] { this.labelStatus, this.buttonRegister, this.buttonClose });
            // Enter runs Register and Esc closes the dialog with Cancel.
            this.AcceptButton = this.buttonRegister;
            this.CancelButton = this.buttonClose;
        }

        /// <summary>
        /// Set by each refusal or failure and cleared by a success; it is false until Register has
        /// been tried.
        /// </summary>
        public bool IsError { get; private set; }

        public bool RegistrationCompleted { get; private set; }

        private void Register()
        {
            // an empty licence number or password is refused before anything is sent
            string refusal = this.textBoxLicence.Text.Trim().Length == 0 ? RegistrationCtl.msgIncorrectNumber : this.textBoxPassword.Text.Length == 0 ? RegistrationCtl.msgWrongPassword : null;
            if (refusal != null)
            {
                this.ShowError(refusal, refusal, RegistrationCtl.titleWarning, MessageBoxIcon.Exclamation);
                return;
            }
            // Refresh paints the wait message now, since the call below blocks the UI thread until
            // it returns.
            this.labelStatus.Text = RegistrationCtl.msgWait;
            this.labelStatus.Refresh();
            try
            {
                // Any exception from the call is caught below, so reaching the next line means the
                // server accepted the registration.
                Program.RegistraionService.Register(this.textBoxLicence.Text.Trim(), this.textBoxUsername.Text.Trim(), this.textBoxPassword.Text);
                this.IsError = false;
                this.RegistrationCompleted = true;
                this.labelStatus.Text = RegistrationCtl.msgRegisteredSuccessfully;
                MessageBox.Show(this, RegistrationCtl.msgRegisteredSuccessfully, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Setting DialogResult closes the dialog when it is shown modally.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception exc)
            {
                // refused by the licence server, server unreachable, or another failure; then the server's message
                string message = (exc is UnauthorizedAccessException ? RegistrationCtl.msgLicKeyNotFound : exc is WebException ? RegistrationCtl.msgUanbleToConnectToServer : RegistrationCtl.msgGeneralError).Trim();
                TalneVan.ExcHandler.ProcessException(exc, LANDAVELApplications.Console.ToString());
                this.ShowError(message, message + Environment.NewLine + exc.Message, RegistrationCtl.titleError, MessageBoxIcon.Hand);
            }
        }

        /// <summary>A refusal or failure: in red under the fields, and in a message box</summary>
        private void ShowError(string status, string message, string title, MessageBoxIcon icon)
        {
            // Leaves the dialog open; IsError stays true until a later Register succeeds.
            this.IsError = true;
            this.labelStatus.Text = status;
            this.labelStatus.ForeColor = Color.Red;
            MessageBox.Show(this, message, title, MessageBoxButtons.OK, icon);
        }
    }
}
