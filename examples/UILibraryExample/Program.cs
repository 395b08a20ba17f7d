/*
 * Shows a window of buttons, each opening one control or dialog of the UI libraries with sample
 * data, and writes what came back into the label at the bottom. FormExample keeps what the dialogs
 * return in fields between openings: the window placement, the kit descriptions per type and the
 * billing address. Opening a dialog again therefore starts from its last result. CutFilterPanel
 * shows a StateRecoverControl subclass that overrides data collection, validation and reset, and
 * updates its controls from a worker thread through the base class helpers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using IxvoTia;
using IxvoTia.Admin;
using IxvoTia.Controls;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.UI.Controls;
using TalneVan;

namespace UILibraryExample
{
    /// <summary>
    /// Example program for the controls and dialogs of the UI libraries (IxvoTia, LANDAVEL.Client.Framework.UI)
    /// that no program of the product opens: one button each, used as a caller would use it.
    /// </summary>
    public class FormExample : Form
    {
        private readonly FlowLayoutPanel panelButtons = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8) };
        private readonly Label labelResult = new Label { Dock = DockStyle.Bottom, Height = 48, BorderStyle = BorderStyle.Fixed3D };
        /// <summary>
        /// Null until the remembered window is first closed; ShowRememberedWindow uses this to
        /// choose between centring and restoring.
        /// </summary>
        private WindowStateInfo windowState;
        /// <summary>
        /// Last accepted description per kit type key, "S" or "F" as the two buttons pass them.
        /// </summary>
        private readonly Dictionary<string, DescriptionInfo> descriptions = new Dictionary<string, DescriptionInfo>();
        /// <summary>
        /// Replaced by the dialog's LocationInstance only when the dialog ends with OK.
        /// </summary>
        private LocationInfo billing = new LocationInfo();
        /// <summary>
        /// Sample countries for the address dialog; each state's RegionID equals its country's
        /// RegionID, and StateIDs are unique across both lists.
        /// </summary>
        private readonly List<RegionInfo> countries = new List<RegionInfo>
        {
            new RegionInfo { RegionID = 1, ISO2 = "US", CountryName = "United States", States = new List<RegionStateInfo> { new RegionStateInfo { StateID = 1, RegionID = 1, Code = "CA", Name = "California" }, new RegionStateInfo { StateID = 2, RegionID = 1, Code = "TX", Name = "Texas" } } },
            new RegionInfo { RegionID = 2, ISO2 = "CA", CountryName = "Canada", States = new List<RegionStateInfo> { new RegionStateInfo { StateID = 3, RegionID = 2, Code = "ON", Name = "Ontario" } } }
        };

        public FormExample()
        {
            this.Text = "UI library example";
            this.ClientSize = new Size(430, 250);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.labelResult);
            this.AddButton("Star rating", this.ShowStarRating);
            this.AddButton("Tree view (filled by a worker)", this.ShowTreeView);
            this.AddButton("Window that remembers its place", this.ShowRememberedWindow);
            this.AddButton("Text box with a length limit", this.ShowTextBoxExt);
            this.AddButton("Kit description (tint)", () => this.EditDescription("S"));
            this.AddButton("Kit description (paint)", () => this.EditDescription("F"));
            this.AddButton("Billing address", this.EditBilling);
            this.AddButton("Message box closing by itself", this.ShowAutoCloseMessage);
            this.AddButton("Message box with help link", this.ShowHelpMessage);
            this.AddButton("Remembered filter panel", this.ShowFilterPanel);
        }

        /// <summary>
        /// Each button calls its action through a closure, so buttons sharing a method pass their
        /// argument in a lambda, as the two kit description buttons do.
        /// </summary>
        private void AddButton(string text, Action action)
        {
            var button = new Button { Text = text, Size = new Size(200, 30) };
            button.Click += (s, e) => action();
            this.panelButtons.Controls.Add(button);
        }

        private static Form NewDialog(string text, int width, int height)
        {
            // KeyPreview lets the form see Escape before the focused control does, so Escape
            // closes every dialog built here.
            var form = new Form { Text = text, ClientSize = new Size(width, height), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, KeyPreview = true };
            form.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) form.Close(); };
            return form;
        }

        private void ShowStarRating()
        {
            using (Form form = NewDialog("Rate the pattern", 240, 60))
            {
                // Starts at 2.5; each star click updates the label through OnStarClicked while the
                // dialog is open.
                var rating = new StarRating { Location = new Point(10, 8), Rating = 2.5 };
                var label = new Label { Location = new Point(10, 36), AutoSize = true, Text = "Click a star" };
                rating.OnStarClicked += (s, e) => label.Text = "You rated " + rating.Rating + " of 5";
                form.Controls.AddRange(new Control[] { rating, label });
                form.ShowDialog(this);
                // Read after the dialog closes, so the result is the last rating, whether or not a
                // star was clicked.
                this.labelResult.Text = "Rating: " + rating.Rating;
            }
        }

        private void ShowTreeView()
        {
            using (Form form = NewDialog("Folders beside the program", 300, 300))
            {
                var tree = new LANDAVELTreeView { Dock = DockStyle.Fill };
                form.Controls.Add(tree);
                // The tree is filled on a background thread once the dialog is shown, through the
                // tree's own methods instead of its Nodes collection; IsBackground keeps the
                // thread from holding the process open.
                form.Shown += (s, e) => new Thread(() =>
                {
                    var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                    var rootNode = new TreeNode(root.Name);
                    tree.TreeClear(null);
                    tree.TreeAddNode(rootNode);
                    // Two levels: the folders beside the program and their direct subfolders.
                    foreach (DirectoryInfo folder in root.GetDirectories())
                    {
                        var node = new TreeNode(folder.Name);
                        tree.NodeAddChild(rootNode, node);
                        foreach (DirectoryInfo sub in folder.GetDirectories())
                        {
                            tree.NodeAddChild(node, new TreeNode(sub.Name));
                        }
                    }
                    tree.NodeExpand(rootNode);
                    // Selects the first folder, or the root when there are no subfolders, so a
                    // node is selected in both cases.
                    tree.NodeSelect(rootNode.Nodes.Count > 0 ? rootNode.Nodes[0] : rootNode);
                }) { IsBackground = true }.Start();
                // The selection is read while the dialog closes, before it is disposed; it shows
                // "none" if the dialog closed before the worker selected a node.
                form.FormClosing += (s, e) => this.labelResult.Text = "Selected folder: " + (tree.SelectedNode == null ? "none" : tree.SelectedNode.FullPath);
                form.ShowDialog(this);
            }
        }

        private void ShowRememberedWindow()
        {
            using (Form form = NewDialog("Move or resize me, close me, open me again", 380, 120))
            {
                form.MaximizeBox = true;
                // The first opening centres on the parent; later openings use Manual so the saved
                // state can place the window on Load.
                form.StartPosition = this.windowState == null ? FormStartPosition.CenterParent : FormStartPosition.Manual;
                form.Load += (s, e) =>
                {
                    if (this.windowState != null)
                    {
                        this.windowState.SetState(form);
                    }
                };
                // Captured on every close, including Escape and the close box, so windowState is
                // set by the time the label below reads it.
                form.FormClosing += (s, e) => this.windowState = new WindowStateInfo(form);
                form.ShowDialog(this);
                this.labelResult.Text = string.Format("Window remembered at {0},{1} size {2}x{3} ({4})", this.windowState.Left, this.windowState.Top, this.windowState.Width, this.windowState.Height, this.windowState.WindowState);
            }
        }

        private void ShowTextBoxExt()
        {
            using (Form form = NewDialog("Roll code (at most 8 characters)", 300, 70))
            {
                // The buttons set and append text by code rather than by typing: the 14-character
                // value and the append show how TextBoxExt treats text beyond MaxLength 8.
                var textBox = new TextBoxExt { Location = new Point(10, 10), Width = 280, MaxLength = 8 };
                var paste = new Button { Text = "Set \"FILM-ROLL-2024\"", Location = new Point(10, 38), Width = 140 };
                var append = new Button { Text = "Append \"XYZ\"", Location = new Point(160, 38), Width = 130 };
                paste.Click += (s, e) => textBox.Text = "FILM-ROLL-2024";
                append.Click += (s, e) => textBox.AppendText("XYZ");
                form.Controls.AddRange(new Control[] { textBox, paste, append });
                form.ShowDialog(this);
                this.labelResult.Text = "Roll code: " + textBox.Text;
            }
        }

        private void EditDescription(string type)
        {
            using (var form = new FormDescription(type, 24))
            {
                // Reopening a kit type starts from its last accepted description; a type not yet
                // stored starts from the dialog's own default.
                if (this.descriptions.ContainsKey(type))
                {
                    form.Description = this.descriptions[type];
                }
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // A cancelled dialog leaves the stored description unchanged.
                    this.descriptions[type] = form.Description;
                    this.labelResult.Text = "Kit: " + KitDetailsController.GetDescriptionText(form.Description, type);
                }
            }
        }

        private void EditBilling()
        {
            using (var form = new FormLocationEdit { LocationType = 1, LocationInstance = this.billing, Countries = this.countries })
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    this.billing = form.LocationInstance;
                    // The address part comes from LocationInfo's string conversion, and the
                    // dialog's ChangesOccured flag adds "(changed)".
                    this.labelResult.Text = "Billing: " + this.billing.CompanyName + ", " + this.billing + (form.ChangesOccured ? " (changed)" : string.Empty);
                }
            }
        }

        private void ShowAutoCloseMessage()
        {
            var box = new LANDAVELMessageBox("The plotter starts cutting in {0} seconds.", "Cutting in {0} s", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, 10000, DialogResult.OK, this,
                (s, e) => this.labelResult.Text = "Cutting message closed with " + e.Result);
            // The outcome arrives only through the callback, which writes e.Result to the label.
            box.ShowForm();
        }

        private void ShowHelpMessage()
        {
            // The link label is placed by the caller and handed to the message box; clicking it
            // writes the question to the label.
            var help = new LinkLabel { Text = "How do I connect the plotter?", AutoSize = true, Left = 60, Top = 80 };
            help.LinkClicked += (s, e) => this.labelResult.Text = "Help asked: " + help.Text;
            new LANDAVELMessageBox(this, "The plotter does not answer.", "Plotter", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, help).ShowForm();
        }

        private void ShowFilterPanel()
        {
            using (Form form = NewDialog("Cut report filter (remembered)", 300, 150))
            {
                var panel = new CutFilterPanel { Name = "ExampleCutFilter", Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                // Restores the remembered values on Load, before the panel is first shown.
                form.Load += (s, e) => panel.RestoreChoice();
                form.ShowDialog(this);
                // CollectData returns the customer, the plotted flag and the days, for example
                // "Shop 7, False, 30".
                this.labelResult.Text = "Filter: " + string.Join(", ", panel.CollectData());
            }
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for COM-based features such as the
        /// clipboard and common dialogs.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FormExample());
        }
    }

    /// <summary>A report filter panel as the report tool builds them: remembers its values, checks them, reports from a worker thread.</summary>
    public class CutFilterPanel : StateRecoverControl
    {
        private readonly TextBox textBoxCustomer = new TextBox { Name = "textBoxCustomer", Location = new Point(90, 10), Width = 190 };
        private readonly CheckBox checkBoxPlotted = new CheckBox { Name = "checkBoxPlotted", Text = "Plotted cuts only", Location = new Point(90, 36), AutoSize = true };
        /// <summary>
        /// Days run from 0 to 365 and start at 30, the same value DropToDefault restores.
        /// </summary>
        private readonly NumericUpDown numericUpDownDays = new NumericUpDown { Name = "numericUpDownDays", Location = new Point(90, 62), Maximum = 365, Value = 30 };
        private readonly Button buttonSave = new Button { Text = "Remember", Location = new Point(90, 92) };
        private readonly Button buttonClear = new Button { Text = "Forget", Location = new Point(175, 92) };
        private readonly Label labelStatus = new Label { Location = new Point(10, 124), AutoSize = true };

        public CutFilterPanel()
        {
            this.Controls.AddRange(new Control[] { new Label { Text = "Customer", Location = new Point(10, 13), AutoSize = true }, new Label { Text = "Days", Location = new Point(10, 65), AutoSize = true },
                this.textBoxCustomer, this.checkBoxPlotted, this.numericUpDownDays, this.buttonSave, this.buttonClear, this.labelStatus });
            this.buttonSave.Click += this.buttonSave_Click;
            this.buttonClear.Click += (s, e) =>
            {
                // Forget clears the remembered choice, then resets the controls to their defaults.
                this.ClearChoice();
                this.DropToDefault();
                this.SetLabel(this.labelStatus, "Forgotten", Color.Black);
            };
        }

        public override object[] CollectData()
        {
            return new object[] { this.textBoxCustomer.Text.Trim(), this.checkBoxPlotted.Checked, this.numericUpDownDays.Value };
        }

        public override bool ValidateCtl()
        {
            // Only the customer is required, and whitespace alone counts as empty.
            if (this.textBoxCustomer.Text.Trim().Length == 0)
            {
                this.HighlightRequiredControl(this.textBoxCustomer, Color.Red);
                this.SetLabel(this.labelStatus, "Enter a customer", Color.Red);
                return false;
            }
            return true;
        }

        public override void DropToDefault()
        {
            this.textBoxCustomer.Text = string.Empty;
            this.checkBoxPlotted.Checked = false;
            this.numericUpDownDays.Value = 30;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Nothing is remembered when validation fails; ValidateCtl has already highlighted the
            // field and set the status.
            if (!this.ValidateCtl())
            {
                return;
            }
            this.RememberChoice();
            // The button stays disabled until the worker thread enables it again; that thread
            // changes the label and the button through SetLabel and SetAvailability.
            this.SetAvailability(this.buttonSave, false);
            new Thread(() =>
            {
                this.SetLabel(this.labelStatus, "Remembered at " + DateTime.Now.ToLongTimeString(), Color.Green);
                this.SetAvailability(this.buttonSave, true);
            }) { IsBackground = true }.Start();
        }
    }
}
