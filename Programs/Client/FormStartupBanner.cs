/*
 * Shows one broadcast message from the action blocks as HTML in a borderless, topmost window that
 * closes itself after a countdown. Load picks the message, rotating through several by an index
 * kept in the current user's registry, and starts a 10 ms timer. Each tick is marshalled to the UI
 * thread, where the bar drops by one while the cursor is outside the form. DocumentCompleted sizes
 * the window once and wires link handling, which hands URLs to the default browser through
 * OpenLink and then closes the form.
 */
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Constants;
using Landavel.Client.Console.Model;
using TalneVan.Helpers;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;


namespace Landavel.Client.Console

{
    /// <summary>
    /// Form with WebBrowsser that shows broadcast message.
    /// </summary>
    public partial class FormStartupBanner : Form
    {
        private IEnumerable<BroadcastMessageInfo> messages;
        /// <summary>
        /// -1 means no message was found, so Load shows nothing and never starts the timer.
        /// </summary>
        private int messageIndexToDsiplay = -1;
        /// <summary>
        /// Designer position of the close button, restored when DocumentCompleted shrinks the form.
        /// </summary>
        private int buttonCloseLeft;
        /// <summary>
        /// Raises Elapsed on a thread-pool thread, which is why ProgressTimer_Elapsed marshals to
        /// the UI thread.
        /// </summary>
        private System.Timers.Timer progressTimer;
        /// <summary>
        /// DocumentCompleted can fire more than once; this limits sizing and handler wiring to the
        /// first time, so handlers are never attached twice.
        /// </summary>
        private bool runOnce = false;
        /// <summary>
        /// Set in FormClosing so that ticks already queued stop touching the form.
        /// </summary>
        private bool formClosing = false;


        List<ActionBlock> actionBlocks;
        string defaultBrowser;

        // CTOR
        public FormStartupBanner(List<ActionBlock> actionBlocks)
        {
            InitializeComponent();

            this.actionBlocks = actionBlocks;
            buttonCloseLeft = buttonClose.Left;

            // With the designer's Maximum and Value of 500, the bar empties after 500 ticks,
            // nominally five seconds with the cursor outside the form.
            progressTimer = new System.Timers.Timer(10);
            progressTimer.Elapsed += ProgressTimer_Elapsed;

        }

        void ChangeProgress()
        {
            // The countdown only advances while the mouse is outside the form, so hovering over
            // the banner pauses it.
            var p = PointToClient(Cursor.Position);

            if (!ClientRectangle.Contains(p))
            {
                if (progressBar1.Value > 0)
                {
                    TalneVan.Helpers.AsyncFormHelper.SetProgress(progressBar1, progressBar1.Value - 1);
                    return;
                }
                else
                {
                    // Setting DialogResult on a modal form closes it and returns OK from
                    // ShowDialog.
                    DialogResult = DialogResult.OK;
                }
            }
        }


        #region FormStartupBanner events

        private void ProgressTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (IsDisposed || formClosing)
            {
                return;
            }

            // Exceptions from Invoke, such as the handle going away between the check and the
            // call, are discarded so the timer thread never throws.
            try
            {
                if (InvokeRequired)
                {
                    Invoke((MethodInvoker)(() =>
                    {
                        ChangeProgress();
                    }));
                }
                else
                {
                    ChangeProgress();
                }
            }
            catch
            {
            }

        }

        private void FormStartupBanner_Load(object sender, EventArgs e)
        {
            defaultBrowser = TalneVan.RunTimeController.GetSystemDefaultBrowser();

            var messagesBlock = actionBlocks.FirstOrDefault(x => x.ActionBlockNumber == (int)ClientIssues.BroadcastMessage);
            if (messagesBlock != null)
            {
                // Expects the broadcast block to hold at least one action, since First throws on
                // an empty list.
                messages = messagesBlock.Actions.First().Tag as IEnumerable<BroadcastMessageInfo>;

                if (messages != null)
                {
                    messageIndexToDsiplay = 0;

                    // Rotation example: with 3 messages a stored index of 0 gives 1, and a stored
                    // 2 (the last) wraps to 0. A single message always uses index 0 without
                    // reading the registry.
                    if (messages.Count() > 1)
                    {
                        var lastIndex = RegistryHelper.ReadKey(Registry.CurrentUser, "Software\\LANDAVELSoftware", "LastBroadcastMsgIndex");
                        if (lastIndex != null)
                        {
                            var last = Convert.ToInt32(lastIndex);

                            if (last >= messages.Count() - 1)
                            {
                                messageIndexToDsiplay = 0;
                            }
                            else
                            {
                                messageIndexToDsiplay = last + 1;
                            }
                        }
                    }
                }
            }

            if (messageIndexToDsiplay >= 0)
            {
                // Written before display, so the next start moves on to another message even if
                // this one is closed early.
                RegistryHelper.WriteKey(Registry.CurrentUser, "Software\\LANDAVELSoftware", "LastBroadcastMsgIndex", messageIndexToDsiplay);

                var message = messages.ElementAt(messageIndexToDsiplay);

                // Setting DocumentText loads the HTML and raises DocumentCompleted, which finishes
                // the layout.
                webBrowser1.DocumentText = message.Body;

                progressTimer.Enabled = true;
                progressTimer.Start();
            }

        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            var wb = sender as WebBrowser;

            if (wb != null)
            {
                if (wb.Document != null)
                {
                    if (wb.Document.Body != null)
                    {
                        if (!string.IsNullOrEmpty(wb.Document.Body.InnerText))
                        {
                            // Inner Text
                            if (!runOnce)
                            {
                                runOnce = true;

                                var contentHeight = wb.Document.Body.ScrollRectangle.Height;

                                // Example: content of 150 px is raised to 200, and 220 is under
                                // the designer height of 422, so the form shrinks to 220. Content
                                // of 500 gives 520, so the height stays and the close button moves
                                // 25 px left.
                                if (contentHeight < 200)
                                {
                                    contentHeight = 200;
                                }

                                if (contentHeight + 20 < Height)
                                {
                                    webBrowser1.ScrollBarsEnabled = false;

                                    buttonClose.Left = buttonCloseLeft;

                                    Height = contentHeight + 20;
                                }
                                else
                                {
                                    buttonClose.Left -= 25;
                                }


                                // Without a NavigateUrl, links inside the HTML open in the default
                                // browser; with one, any click on the document opens that URL.
                                if (string.IsNullOrEmpty(messages.ElementAt(messageIndexToDsiplay).NavigateUrl))
                                {
                                    webBrowser1.Navigating += webBrowser1_Navigating;
                                    webBrowser1.NewWindow += WebBrowser1_NewWindow;
                                }
                                else
                                {
                                    webBrowser1.Document.Click += Document_Click;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void OpenLink(string link)
        {
            try
            {
                // On success the timer stops and the form closes; on failure an error is shown and
                // logged, and the form stays open.
                System.Diagnostics.Process.Start(new ProcessStartInfo(defaultBrowser, link));
                progressTimer.Stop();
                Close();

            }
            catch (Exception ex)
            {
                AsyncFormHelper.ShowMessage(this,
                    Program.InCodeResourceManager.GetString("MESSAGE_DefaultErrorLog", Thread.CurrentThread.CurrentCulture),
                    Program.InCodeResourceManager.GetString(LANDAVELMessages.GenericError.ToString(), Thread.CurrentThread.CurrentCulture),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                TalneVan.ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Console.ToString());
            }
        }

        private void WebBrowser1_NewWindow(object sender, CancelEventArgs e)
        {
            // Cancelled so no separate browser window opens; the status text, if any, is opened
            // instead.
            e.Cancel = true;
            if (!string.IsNullOrEmpty(webBrowser1.StatusText))
            {
                OpenLink(webBrowser1.StatusText);
            }
        }

        private void Document_Click(object sender, HtmlElementEventArgs e)
        {
            OpenLink(messages.ElementAt(messageIndexToDsiplay).NavigateUrl);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (string.IsNullOrEmpty(messages.ElementAt(messageIndexToDsiplay).NavigateUrl))
            {
                // URLs without a host are ignored here, so only real links are passed on.
                if (!string.IsNullOrEmpty(e.Url.Host))
                {
                    OpenLink(e.Url.ToString());
                }
            }
        }

        private void FormStartupBanner_FormClosing(object sender, FormClosingEventArgs e)
        {
            formClosing = true;
            progressTimer.Stop();
        }

        #endregion
    }
}
