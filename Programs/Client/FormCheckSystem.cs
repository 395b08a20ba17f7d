/*
 * Runs three server checks in turn and lists each one with OK or the error text. The checks are
 * the configured server URL, the server time from api/ping and the flags from api/flags. They run
 * on the UI thread when the form is first shown and again on Check again. A run sets Result to
 * false if any check throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Services;

namespace Landavel.Client.Console
{
    /// <summary>
    /// Check of the connection with the vendor's server (FormMain, server status button): the address, the server's
    /// answer and time (api/ping) and its flags (api/flags). Result: every check passed.
    /// </summary>
    public class FormCheckSystem : Form
    {
        private readonly ListView listViewChecks = new ListView { View = View.Details, FullRowSelect = true };
        private readonly Button buttonCheck = new Button { Text = "Check again" };
        private readonly Button buttonClose = new Button { Text = "Close", DialogResult = DialogResult.OK };

        public FormCheckSystem()
        {
            this.Text = "Server connection";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(480, 200);
            this.listViewChecks.Bounds = new Rectangle(12, 12, 456, 140);
            this.listViewChecks.Columns.Add("Check", 150);
            this.listViewChecks.Columns.Add("Result", 300);
            this.buttonCheck.Bounds = new Rectangle(300, 163, 87, 25);
            this.buttonClose.Bounds = new Rectangle(393, 163, 75, 25);
            this.buttonCheck.Click += (sender, e) => this.RunChecks();
            this.Controls.AddRange(new Control[] { this.listViewChecks, this.buttonCheck, this.buttonClose });
            this.CancelButton = this.buttonClose;
            // Uses Shown, not Load, so the window is already on screen while the checks run.
            this.Shown += (sender, e) => this.RunChecks();
        }

        public bool Result { get; private set; }

        private void RunChecks()
        {
            this.Cursor = Cursors.WaitCursor;
            this.listViewChecks.Items.Clear();
            // One provider serves both web calls of a run.
            var provider = new WebApiProvider();
            // Each entry pairs a row label with a delegate that returns the text shown after "OK:
            // "; the delegates run only in the loop below.
            var checks = new List<KeyValuePair<string, Func<string>>>
            {
                new KeyValuePair<string, Func<string>>("Server address", () => Singleton<ClientConfiguration>.Instance.ServerURL),
                new KeyValuePair<string, Func<string>>("Server time", () => provider.Get<DateTime>("api/ping").ToLocalTime().ToString()),
                new KeyValuePair<string, Func<string>>("Server flags", () =>
                {
                    var flags = provider.Get<WebServiceFlags>("api/flags");
                    return string.Format("ForceUpdate={0}, KillSwitch={1}, PendingBroadcastMsg={2}", flags.ForceUpdate, flags.KillSwitch, flags.PendingBroadcastMsg);
                })
            };
            // Reset before each run; a single failing check sets it to false for that run.
            this.Result = true;
            foreach (var check in checks)
            {
                var item = this.listViewChecks.Items.Add(check.Key);
                // Each check has its own try, so a failure is recorded in red and the next check
                // still runs.
                try
                {
                    item.SubItems.Add("OK: " + check.Value());
                }
                catch (Exception exc)
                {
                    this.Result = false;
                    item.SubItems.Add("Failed: " + exc.Message);
                    item.ForeColor = Color.Red;
                }
                // Repainting after each row lets results appear one by one, because the loop
                // blocks the UI thread.
                this.listViewChecks.Refresh();
            }
            this.Cursor = Cursors.Default;
        }
    }
}
