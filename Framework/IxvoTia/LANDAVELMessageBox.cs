/*
 * A custom modal message box built on a Form. Its constructors only store settings. The Load
 * handler then builds the optional "don't ask" checkbox, the help link, the title, the label and
 * the buttons, and starts a countdown timer when one is set. A button click or the final timer
 * tick records the result in _defaultResult and closes the form through AsyncFormHelper.
 * FormClosing then writes the don't-ask choice under HKCU, and FormClosed raises OnMeClose with
 * that result. Callers can check DontAsk before showing the box, and BeginShow or ShowForm moves
 * the ShowDialog call onto the parent's UI thread.
 */
using TalneVan.Helpers;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;

namespace IxvoTia {
    public partial class LANDAVELMessageBox : Form {
        /// <summary>
        /// Subkey under HKEY_CURRENT_USER. Each message key is stored here as a flag, next to a
        /// "&lt;key&gt;Choice" value that holds the remembered DialogResult as an int.
        /// </summary>
        private static string dontAskPath = @"Software\LANDAVELSoftware\TalneVan\DontAsk";
        string dontAskKey;
        bool dontAskValue;

        /// <summary>
        /// Countdown length in milliseconds; 0 means no timer is started. _timeElapsed grows by
        /// 1000 on each tick.
        /// </summary>
        private int _timeToWait;
        private int _timeElapsed;
        private string _waitCaptionFormatString;
        private string _messageFormatString;
        private DialogResult _defaultResult;
        private MessageBoxIcon _icon;
        private Form _parent;
        private System.Threading.Timer _timer;
        /// <summary>
        /// Assigned, not added to, by the main constructor, so it holds only the onClose handler
        /// passed in. It is raised from FormClosed with the final _defaultResult.
        /// </summary>
        public event EventHandler<FormLANDAVELMessageEventArgs> OnMeClose;
        private MessageBoxButtons _buttons;
        private LinkLabel helpLink;

        /// <summary>
        /// Win32 system-menu calls. RemoveMenu with MF_BYPOSITION treats nPosition as a zero-based
        /// index rather than a command ID, so the item at count - 1 is removed whatever it is.
        /// </summary>
        [DllImport("User32", EntryPoint = "RemoveMenu")]
        private static extern int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags);
        [DllImport("User32", EntryPoint = "GetSystemMenu")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        [DllImport("User32", EntryPoint = "GetMenuItemCount")]
        private static extern int GetMenuItemCount(IntPtr hWnd);
        [DllImport("User32.Dll", EntryPoint = "DrawMenuBar")]
        public static extern IntPtr DrawMenuBar(int hwnd);

        private const int MF_BYPOSITION = 0x400;

        /// <summary>
        /// When ShowDialog returns, it gives the button that was clicked. This property gives a default value if the dialog exits another means than normal (such as a timeout)
        /// </summary>
        public DialogResult DefaultResult {
            // Starts as the constructor's defaultResult and is overwritten by a button click or by
            // FormClosing. After the dialog closes it therefore holds the button chosen, or the
            // default if the timeout fired.
            get { return _defaultResult; }
        }

        /// <summary>
        /// Disables the close button on the title bar. Enforces the choice of one of the options
        /// </summary>
        private void DisableCloseButton() {

            //Access the Close menu from the System menu 
            IntPtr hMenu = GetSystemMenu(this.Handle, false);

            int menuItemCount = GetMenuItemCount(hMenu);

            //The Close menu item is the last one in the System menu, so get its position 
            RemoveMenu(hMenu, menuItemCount - 1, MF_BYPOSITION);

            //Redraw the menu to reflect the change 
            DrawMenuBar((int)this.Handle);

        }

        /// <summary>
        /// Invoke runs DisableCloseButton synchronously on the thread that owns the handle, because
        /// the menu calls need the form's window.
        /// </summary>
        private void SafeDisableCloseButton() {
            if (InvokeRequired) {
                Invoke(new MethodInvoker(DisableCloseButton));
            } else {
                DisableCloseButton();
            }
        }

        /// <summary>
        /// Enables the close button on the title bar. Allows closing of the dialog using the close button
        /// </summary>
        private void EnableCloseButton() {

            //Access the Close menu from the System menu 
            IntPtr hMenu = GetSystemMenu(this.Handle, true);

            int menuItemCount = GetMenuItemCount(hMenu);

            //The Close menu item is the last one in the System menu, so get its position 
            RemoveMenu(hMenu, menuItemCount - 1, MF_BYPOSITION);

            //Redraw the menu to reflect the change 
            DrawMenuBar((int)this.Handle);

        }

        /// <summary>
        /// Checks to see whether the user has chosen to ignore this dialog
        /// </summary>
        /// <param name="key">Message ID. This should be unique for your application</param>
        /// <param name="choice">Default value if user has chosen to ignore this message</param>
        /// <returns>True if user has chosen to ignore dialog</returns>
        public static bool DontAsk(string key, ref DialogResult choice) {
            // Returns false with choice None unless the flag is stored as a non-empty string.
            // Convert.ToBoolean then parses it, so "True" returns true. A missing Choice value
            // maps to 0, which is DialogResult.None.
            object dontAsk = RegistryHelper.ReadKey(Registry.CurrentUser, dontAskPath, key);
            choice = DialogResult.None;
            bool result = false;
            if (!string.IsNullOrEmpty(dontAsk as string)) {
                result = Convert.ToBoolean(dontAsk);
                dontAsk = RegistryHelper.ReadKey(Registry.CurrentUser, dontAskPath, key + "Choice");
                choice = (dontAsk == null ? 0 : (DialogResult)Convert.ToInt32(dontAsk));
            }
            return result;
        }

        /// <summary>
        /// The main constructor, which the other constructors chain to. A null dontAskKey means no
        /// checkbox and no registry writes. Setting this.DialogResult to the default gives
        /// ShowDialog a result even when no button sets one.
        /// </summary>
        public LANDAVELMessageBox(string messageFormatString, string waitCaptionFormatString, MessageBoxButtons buttons, MessageBoxIcon icon, int timeToWait, DialogResult defaultResult, Form parent, EventHandler<FormLANDAVELMessageEventArgs> onClose) {
            InitializeComponent();
            // Base layout: a 150-pixel-high window with the button panel at 65. The longer
            // constructors enlarge both to leave room for the extra row.
            Height = 150;
            panel1.Top = 65;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            _icon = icon;
            _messageFormatString = messageFormatString;
            _parent = parent;
            _timeToWait = timeToWait;
            _timeElapsed = 0;
            _waitCaptionFormatString = waitCaptionFormatString;
            _defaultResult = defaultResult;
            this.DialogResult = defaultResult;
            _buttons = buttons;
            OnMeClose = onClose;

            dontAskKey = null;
        }

        /// <summary>
        /// Don't-ask variant: no timer (timeToWait 0) and no close handler. It grows to 180 high
        /// and moves the panel to 110 so the checkbox added at Top 80 in Load fits above the
        /// buttons.
        /// </summary>
        public LANDAVELMessageBox(string messageFormatString, string waitCaptionFormatString, MessageBoxButtons buttons, MessageBoxIcon icon, Form parent, string key) : this(messageFormatString, waitCaptionFormatString, buttons, icon, 0, DialogResult.None, parent, null) {
            Height = 180;
            panel1.Top = 110;
            this.dontAskKey = key;
            this.dontAskValue = false;
        }

        /// <summary>
        /// Help-link variant with the same taller layout. The link control is added to the form in
        /// Load at whatever position the caller gave it.
        /// </summary>
        public LANDAVELMessageBox(Form parent, string messageFormatString, string waitCaptionFormatString, MessageBoxButtons buttons, MessageBoxIcon icon, LinkLabel helpLink) : this(messageFormatString, waitCaptionFormatString, buttons, icon, 0, DialogResult.None, parent, null) {
            Height = 180;
            panel1.Top = 110;
            this.helpLink = helpLink;
        }

        /// <summary>
        /// Same taller layout and chained settings as the other variants; the controls argument is
        /// not referenced in this constructor.
        /// </summary>
        public LANDAVELMessageBox(Form parent, string messageFormatString, string waitCaptionFormatString, MessageBoxButtons buttons, MessageBoxIcon icon, Control[] controls) : this(messageFormatString, waitCaptionFormatString, buttons, icon, 0, DialogResult.None, parent, null) {
            Height = 180;
            panel1.Top = 110;
        }

        private void LANDAVELMessageBox_Load(object sender, EventArgs e) {
            // The checkbox starts from the stored flag, so a previously checked "Don't ask me
            // again" shows as checked. dontAskValue follows the checkbox through ch_CheckedChanged
            // and is saved on closing.
            if (!string.IsNullOrEmpty(dontAskKey)) {
                object dontAsk = RegistryHelper.ReadKey(Registry.CurrentUser, dontAskPath, dontAskKey);
                CheckBox ch = new CheckBox();
                ch.Top = 80;
                ch.Left = 60;
                ch.AutoSize = true;
                ch.Text = "Don't ask me again";
                ch.CheckedChanged += ch_CheckedChanged;
                if (!string.IsNullOrEmpty(dontAsk as string)) {
                    dontAskValue = Convert.ToBoolean(dontAsk);
                }
                ch.Checked = dontAskValue;
                Controls.Add(ch);
            }
            if (helpLink != null) {
                this.Controls.Add(helpLink);
            }
            // "{0}" is replaced with the whole seconds left. For example, with timeToWait 10000
            // and nothing elapsed the title shows 10; with no timer it shows 0.
            if (_waitCaptionFormatString.Contains("{0}")) {
                AsyncFormHelper.SetTitle(this, string.Format(_waitCaptionFormatString, (_timeToWait - _timeElapsed) / 1000));
            } else {
                AsyncFormHelper.SetTitle(this, _waitCaptionFormatString);
            }

            if (_messageFormatString.Contains("{0}")) {
                AsyncFormHelper.SetLabel(label1, string.Format(_messageFormatString, (_timeToWait - _timeElapsed) / 1000), Color.Black);
            } else {
                AsyncFormHelper.SetLabel(label1, _messageFormatString, Color.Black);
            }

            // label1 is AutoSize, so its width reflects the text just set. Adding 100 leaves the
            // 60-pixel left margin used for the icon plus 40 on the right; a 200-pixel label gives
            // a 300-pixel form.
            Width = label1.Width + 100;
            label1.Top = 20;
            label1.Left = 60;

            // Button positions are computed from the form width and placed inside panel1 using the
            // default Button width of 75. For YesNoCancel on a 300-wide form, Yes starts at 150 -
            // 112 - 5 = 33, No at 118 and Cancel at 203. MessageBoxButtons values not listed here
            // add no buttons.
            switch (_buttons) {
                case MessageBoxButtons.YesNoCancel:
                    Button yes = new Button();
                    yes.Text = DialogResult.Yes.ToString();
                    yes.DialogResult = DialogResult.Yes;
                    yes.Click += Button_Click;
                    yes.Left = this.Width / 2 - (int)(yes.Width * 1.5) - 5;
                    panel1.Controls.Add(yes);
                    Button no = new Button();
                    no.Text = DialogResult.No.ToString();
                    no.DialogResult = DialogResult.No;
                    no.Click += Button_Click;
                    no.Left = yes.Right + 10;
                    panel1.Controls.Add(no);
                    Button cancel = new Button();
                    cancel.Text = DialogResult.Cancel.ToString();
                    cancel.DialogResult = DialogResult.Cancel;
                    cancel.Click += Button_Click;
                    cancel.Left = no.Right + 10;
                    panel1.Controls.Add(cancel);
                    break;
                case MessageBoxButtons.YesNo:
                    yes = new Button();
                    yes.Text = DialogResult.Yes.ToString();
                    yes.DialogResult = DialogResult.Yes;
                    yes.Click += Button_Click;
                    yes.Left = this.Width / 2 - yes.Width - 5;
                    panel1.Controls.Add(yes);
                    no = new Button();
                    no.Text = DialogResult.No.ToString();
                    no.DialogResult = DialogResult.No;
                    no.Click += Button_Click;
                    no.Left = yes.Right + 10;
                    panel1.Controls.Add(no);
                    break;
                case MessageBoxButtons.OKCancel:
                    Button ok = new Button();
                    ok.Text = DialogResult.OK.ToString();
                    ok.DialogResult = DialogResult.OK;
                    ok.Click += Button_Click;
                    ok.Left = this.Width / 2 - ok.Width - 5;
                    panel1.Controls.Add(ok);
                    cancel = new Button();
                    cancel.Text = DialogResult.Cancel.ToString();
                    cancel.DialogResult = DialogResult.Cancel;
                    cancel.Click += Button_Click;
                    cancel.Left = ok.Right + 10;
                    panel1.Controls.Add(cancel);
                    break;
                case MessageBoxButtons.OK:
                    ok = new Button();
                    ok.Text = DialogResult.OK.ToString();
                    ok.DialogResult = DialogResult.OK;
                    ok.Click += Button_Click;
                    ok.Left = this.Width / 2 - ok.Width / 2;
                    panel1.Controls.Add(ok);
                    break;
            }

            // Centres on the primary screen regardless of the parent. For example, a 1080-high
            // screen and a 180-high form give Top 450.
            int sHeight = Screen.PrimaryScreen.Bounds.Height;
            int sWidth = Screen.PrimaryScreen.Bounds.Width;
            this.Top = sHeight / 2 - this.Height / 2;
            this.Left = sWidth / 2 - this.Width / 2;

            if (_timeToWait > 0) {
                // The state value 1000 is both the first delay and the period, and it is added to
                // _timeElapsed on each tick. The callback runs on a thread-pool thread, not the UI
                // thread.
                _timer = new System.Threading.Timer(this.timer1_Tick, 1000, 1000, 1000);
            }

        }

        private void ch_CheckedChanged(object sender, EventArgs e) {
            dontAskValue = (sender as CheckBox).Checked;
        }

        private void Button_Click(object sender, EventArgs e) {
            // Stops the timer before recording the result, so a tick cannot close the form or show
            // the countdown after the user has chosen.
            if (_timer != null) {
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
            }
            _defaultResult = ((Button)sender).DialogResult;
            AsyncFormHelper.CloseForm(this);
        }

        /// <summary>
        /// Used by BeginShow and ShowForm to call themselves again through the parent's Invoke.
        /// </summary>
        private delegate void ShowDialogCallback();

        private delegate DialogResult ShowDialogCallback2();

        protected override void OnPaint(PaintEventArgs e) {
            Graphics g = e.Graphics;
            Icon icon = null;
            // Information, Error and Warning share enum values with Asterisk, Hand and
            // Exclamation, so they are covered too. Any other value, such as None, draws nothing,
            // and the 32x32 icon at (16,14) sits in the margin left of label1.
            switch (_icon) {
                case MessageBoxIcon.Asterisk:
                    icon = SystemIcons.Information;
                    break;
                case MessageBoxIcon.Exclamation:
                    icon = System.Drawing.SystemIcons.Exclamation;
                    break;
                case MessageBoxIcon.Hand:
                    icon = System.Drawing.SystemIcons.Error;
                    break;
                case MessageBoxIcon.Question:
                    icon = System.Drawing.SystemIcons.Question;
                    break;
            }
            if (icon != null) {
                g.DrawIcon(icon, new Rectangle(new Point(16, 14), new Size(32, 32)));
            }
        }



        public void BeginShow() {
            // Invoke is synchronous, so a caller on another thread blocks until the dialog is
            // closed.
            if (_parent.InvokeRequired) {
                _parent.Invoke(new ShowDialogCallback(BeginShow));
            } else {
                ShowDialog(_parent);
            }
        }

        public DialogResult ShowForm() {
            if (_parent.InvokeRequired) {
                return (DialogResult)_parent.Invoke(new ShowDialogCallback2(ShowForm));
            } else {
                // Resets DialogResult to the latest _defaultResult before showing. The returned
                // value is whatever ShowDialog reports when the form closes.
                DialogResult = _defaultResult;
                return ShowDialog(_parent);
            }
        }

        private void timer1_Tick(object state) {
            // With timeToWait 5000, the fifth tick makes elapsed 5000. That stops the timer and
            // closes the form, leaving _defaultResult as the constructor's default.
            _timeElapsed += (int)state;
            if (_waitCaptionFormatString.Contains("{0}")) {
                AsyncFormHelper.SetTitle(this, string.Format(_waitCaptionFormatString, (_timeToWait - _timeElapsed) / 1000));
            }
            if (_messageFormatString.Contains("{0}")) {
                AsyncFormHelper.SetLabel(label1, string.Format(_messageFormatString, (_timeToWait - _timeElapsed) / 1000), Color.Black);
            }
            if (_timeElapsed >= _timeToWait) {
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
                AsyncFormHelper.CloseForm(this);
            }
        }

        private void LANDAVELMessageBox_FormClosed(object sender, FormClosedEventArgs e) {
            // FormClosed comes after FormClosing, so handlers receive the result after any update
            // made while closing.
            if (OnMeClose != null) {
                OnMeClose(this, new FormLANDAVELMessageEventArgs(_defaultResult));
            }
        }

        private void LANDAVELMessageBox_FormClosing(object sender, FormClosingEventArgs e) {
            // The elapsed check keeps a timeout close from replacing the default with the
            // DialogResult the form carries at that moment.
            if (DialogResult != DialogResult.None && (_timeToWait == 0 || _timeElapsed < _timeToWait)) {
                _defaultResult = DialogResult; // Mono closes a modal form when a button sets DialogResult, before Button_Click runs
            }
            // Saves the flag and the result as an int; for example, checking the box and clicking
            // No stores true and 7. DontAsk reads these two values back on the next call.
            if (!string.IsNullOrEmpty(dontAskKey)) {
                RegistryHelper.WriteKey(Registry.CurrentUser, dontAskPath, dontAskKey, dontAskValue);
                RegistryHelper.WriteKey(Registry.CurrentUser, dontAskPath, dontAskKey + "Choice", (int)_defaultResult);
            }
        }
    }
}
