/*
 * Builds one ActionBlockCtl per open action block when the form loads and wires every control's
 * OnActionFired to one dispatcher. The dispatcher carries out the chosen action, marks the block
 * completed or skipped, then redraws that control and the buttons. Program.ActionBlocks is shared
 * state: the dispatcher changes the blocks' Completed and Skipped flags and RefreshButtons reads
 * them again, so OK becomes available as soon as the last critical block is resolved. Long work
 * runs on the UI thread behind a wait panel, and some actions only set Program.Parameters flags
 * for the main window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel.Enum;
using Landavel.Client.Console.Controllers;
using Landavel.Client.Console.Controls;
using Landavel.Client.Console.Model;
using TalneVan;
using ValsaVex.Core;
using Strings = Landavel.Client.Console.Localization.FormPreLounch;

namespace Landavel.Client.Console
{
    /// <summary>
    /// The start-up check: lists the action blocks of Program.ActionBlocks to show and runs their actions. OK (once no
    /// critical block is open) or Ignore starts the client, Cancel quits. An upgrade being installed quits (Cancel).
    /// </summary>
    public partial class FormPreLounch : Form
    {
        /// <summary>
        /// Key passed to ActionBlockController.SaveAgreement when the user accepts the agreement.
        /// </summary>
        private const string AGREEMENT_CODE = "company_responsibility";
        /// <summary>
        /// Key under which the do-not-show choice is saved; the dispatcher uses this one key
        /// whichever block fired the DoNotShow action.
        /// </summary>
        private const string PREEXPIRATION_KEY = "preexpiration";
        /// <summary>Thumbnails the cut log keeps when it is compressed.</summary>
        private const int THUMBNAILS_KEPT = 1000;
        /// <summary>
        /// Link text appended to the warning; its length also places the clickable area in
        /// FormPreLounch_Load.
        /// </summary>
        private const string TECH_SUPPORT = "Tech Support";

        public FormPreLounch()
        {
            InitializeComponent();
        }

        /// <summary>Opens the address in the default browser.</summary>
        internal static void OpenLink(string url)
        {
            // Starts the default browser found by RunTimeController with the address as its
            // argument, instead of leaving the shell to pick a handler.
            Process.Start(new ProcessStartInfo(RunTimeController.GetSystemDefaultBrowser(), url));
        }

        private void FormPreLounch_Load(object sender, EventArgs e)
        {
            this.Text = string.Format("{0} Client", Program.OEM.ProductName);
            this.labelHeader.Text = Strings.msgCriticalIssues;
            this.labelWarning.Text = string.Concat(Strings.msgCriticalIssuesWarning.Trim(), " ", TECH_SUPPORT);
            // The link covers exactly the appended text: for a 7-character warning the label holds
            // 7 + 1 + 12 = 20 characters, so the link starts at 20 - 12 = 8 and runs for 12.
            this.labelWarning.LinkArea = new LinkArea(this.labelWarning.Text.Length - TECH_SUPPORT.Length, TECH_SUPPORT.Length);
            // Only blocks still open are listed, higher BlockType values first; RefreshButtons
            // tests the same three conditions, so the two must change together.
            foreach (var block in Program.ActionBlocks.Where(b => b.Show && !b.Skipped && !b.Completed).OrderByDescending(b => b.BlockType))
            {
                // Each control is 26 pixels narrower than the panel's client area, and every
                // control reports its actions to the one dispatcher below.
                var control = new ActionBlockCtl(block) { Width = this.flowLayoutPanelBlocks.ClientSize.Width - 26, OnActionFired = this.ActionBlockCtlOnActionFired };
                this.flowLayoutPanelBlocks.Controls.Add(control);
                // Draws the block's initial state; the dispatcher calls this again after every
                // action.
                control.RefreshState();
            }
            this.RefreshButtons();
        }

        /// <summary>Starts TechSupport, or opens the support page when it is not installed (as the main window's menu does).</summary>
        private void labelWarning_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // When the TechSupport executable is not at its expected path, the support page opens
            // in the browser instead.
            string pathExe = LANDAVELTechSupportFolders.GetTechSupportActualExePath();
            if (File.Exists(pathExe))
            {
                Process.Start(pathExe);
            }
            else
            {
                OpenLink(@"https://www.vendor.example/tech-support");
            }
        }

        private void RefreshButtons()
        {
            // OK is disabled while any critical block is shown and neither skipped nor completed;
            // the warning with the support link is visible only in that case.
            bool criticalOpen = Program.ActionBlocks.Any(b => b.Show && !b.Skipped && !b.Completed && b.BlockType == ActionBlockType.Critical);
            this.buttonOK.Enabled = !criticalOpen;
            this.labelWarning.Visible = criticalOpen;
        }

        private void ActionBlockCtlOnActionFired(params object[] parameters)
        {
            // The control passes itself, then the action; DoNotShow also passes the check box
            // state as a bool in parameters[2].
            var control = (ActionBlockCtl)parameters[0];
            var action = (Model.Action)parameters[1];
            var block = control.Block;
            try
            {
                // Completed is set only after an action's work returns: an exception jumps to the
                // catch, so the block stays open and can be tried again.
                switch (action.ActionType)
                {
                    case ActionType.Download:
                    case ActionType.DemoUpgrade:
                        OpenLink((string)action.Tag);
                        break;
                    case ActionType.RenewSubscription:
                        // Uses the block's first link; a block with no links throws here, and the
                        // catch below reports it.
                        OpenLink(block.Links.Values.First());
                        break;
                    case ActionType.ContactDistributor:
                        OpenLink(Program.OEM.Url);
                        break;
                    case ActionType.Install:
                        // Starts the installer and ends the form with Cancel, so the client quits
                        // instead of starting; return skips the refresh because the form is
                        // closing.
                        Process.Start((string)action.Tag);
                        block.Completed = true;
                        this.DialogResult = DialogResult.Cancel;
                        return;
                    case ActionType.Register:
                        if (MessageBox.Show(this, Strings.msgSureToProceed, action.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // the main window opens the registration when it loads
                            Program.Parameters.StartRegistration = true;
                            block.Completed = true;
                        }
                        break;
                    case ActionType.Agreement:
                        if (MessageBox.Show(this, Strings.agreement, block.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            ActionBlockController.SaveAgreement(AGREEMENT_CODE);
                            block.Completed = true;
                        }
                        break;
                    case ActionType.Deploy:
                        // Runs synchronously behind the wait panel; the block is marked completed
                        // even when Deploy only launches the update tool and returns at once.
                        this.RunWithWaitPanel(action.Title, block.Title, () => this.Deploy(action.ElevationRequired));
                        block.Completed = true;
                        break;
                    case ActionType.CutlogCompress:
                        this.RunWithWaitPanel(action.Title, block.Title, CompressCutlog);
                        block.Completed = true;
                        break;
                    case ActionType.UpdateInc:
                        // the main window starts the update when it loads
                        Program.Parameters.ImmediateUpdate = true;
                        block.Completed = true;
                        break;
                    case ActionType.DoNotShow:
                        // Only a checked box saves the choice and skips the block; unchecking does
                        // nothing here.
                        if ((bool)parameters[2])
                        {
                            ActionBlockController.SaveDoNotShow(PREEXPIRATION_KEY, true);
                            block.Skipped = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors from any action are shown and passed to ExcHandler, and the refresh below
                // still runs afterwards.
                MessageBox.Show(this, ex.Message, Program.InCodeResourceManager.GetString("LABEL_Exception", Program.culture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExcHandler.ProcessException(ex, LANDAVELApplications.Console.ToString());
            }
            control.RefreshState();
            this.RefreshButtons();
        }

        /// <summary>Runs the work with the "please wait" panel over the form.</summary>
        private void RunWithWaitPanel(string status, string description, System.Action work)
        {
            var panel = AsyncUIController.BuildWaitPanel(status, description);
            AsyncUIController.ShowPanel(panel, this);
            this.Cursor = Cursors.WaitCursor;
            // Paints the panel and cursor now, because the work runs on the UI thread and nothing
            // repaints until it returns.
            this.Refresh();
            try
            {
                work();
            }
            finally
            {
                // Runs even when the work throws, so the panel never stays over the form; the
                // exception itself goes on to the dispatcher's catch.
                this.Controls.Remove(panel);
                panel.Dispose();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>Deploys data and configuration to FD (ValsaVex UpdateClient); ValsaVex.exe raises its own rights when they are needed.</summary>
        private void Deploy(bool elevationRequired)
        {
            // The work goes to the update tool as a separate process only when elevation is
            // required on a Vista-or-later system without admin rights, and that process is not
            // waited for. Otherwise the update form runs inside this process as a modal dialog.
            if (elevationRequired && RunTimeController.IsReallyVista() && !RunTimeController.IsElevated())
            {
                Process.Start(Path.Combine(Application.StartupPath, PatchController.UPDATE_TOOL_FILENAME), "updateclient auto");
                return;
            }
            new ValsaVex.Core.UI.FormMain(new RunParameters() { Auto = true, UpdateMode = UpdateModes.UpdateClient }) { WAIT_TILL_EXIT = 0 }.ShowDialog(this);
        }

        /// <summary>Packs the thumbnails of FD's cut log, all but the newest THUMBNAILS_KEPT, into CutLog\ThumbnailsArchive\&lt;time&gt;.zip.</summary>
        private static void CompressCutlog()
        {
            string cutlogPath = FDFolders.ObtainFDCutLogPath();
            // Sorts newest first by last write time and skips the first 1000, so with 1500
            // thumbnails the 500 oldest are archived; only .jpg files directly in Thumbnails
            // count.
            var files = new DirectoryInfo(Path.Combine(cutlogPath, "Thumbnails")).GetFiles("*.jpg").OrderByDescending(f => f.LastWriteTimeUtc).Skip(THUMBNAILS_KEPT).ToList();
            // CreateDirectory returns the existing folder when there is one; the archive is named
            // by the local time in yyyyMMddHHmmss form.
            string archive = Path.Combine(Directory.CreateDirectory(Path.Combine(cutlogPath, "ThumbnailsArchive")).FullName, DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip");
            using (ZipArchive zip = ZipFile.Open(archive, ZipArchiveMode.Create))
            {
                foreach (var file in files)
                {
                    zip.CreateEntryFromFile(file.FullName, file.Name);
                }
            }
            // Files are deleted only after the archive is closed, so if writing the archive
            // throws, nothing is deleted.
            files.ForEach(f => f.Delete());
        }
    }
}
