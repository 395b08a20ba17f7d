/*
 * Lets the user build a DescriptionInfo by ticking check boxes and radio buttons, and shows the
 * resulting text live. Each selectable control's Tag names a public DescriptionInfo property, and
 * its Text is the value written there. BuildDescription collects the checked controls of every
 * group box on the remaining tab pages into a fresh DescriptionInfo, and PopulateDescription does
 * the reverse when the form loads. Selection clicks, Clear buttons, size changes and OK all go
 * through BuildAndPopulateDeacription, which replaces Description and refreshes the read-only text
 * box through KitDetailsController.GetDescriptionText.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using LANDAVEL.Client.EntityModel;
using TalneVan;

namespace IxvoTia
{
    public class FormDescription : Form
    {
        /// <summary>
        /// Kit type code; FormDescription_Load uses it to decide which tab stays, and it is passed
        /// to GetDescriptionText on every refresh.
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Stored inside Description rather than in a field: the getter returns 0 while Description
        /// is null, and the setter creates a DescriptionInfo on demand, so the constructor always
        /// leaves Description non-null.
        /// </summary>
        public int RollWidth
        {
            get
            {
                return Description != null ? Description.RollWidth : 0;
            }
            set
            {
                if (Description == null)
                {
                    Description = new DescriptionInfo();
                }
                Description.RollWidth = value;
            }
        }
        /// <summary>
        /// Replaced wholesale on every rebuild; a caller can assign it before showing the form to
        /// preselect controls, and reads it after OK.
        /// </summary>
        public DescriptionInfo Description { get; set; }

        public FormDescription(string type, int rollWidth)
        {
            // Must run before RollWidth is set, because building the description later depends on
            // the controls existing.
            InitializeComponent();
            Type = type;
            RollWidth = rollWidth;
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared by every Clear button; the button's parent group box is the one cleared. Only
        /// controls whose exact type is CheckBox or RadioButton are unchecked, and the description
        /// is rebuilt afterwards so the text reflects the cleared group.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            var parent = (sender as Button).Parent as GroupBox;
            if (parent != null)
            {
                foreach (Control item in parent.Controls)
                {
                    if (item.GetType() == typeof(CheckBox))
                    {
                        (item as CheckBox).Checked = false;
                    }
                    if (item.GetType() == typeof(RadioButton))
                    {
                        (item as RadioButton).Checked = false;
                    }
                }
            }
            BuildAndPopulateDeacription();
        }

        private void itemValueChanged(object sender, EventArgs e)
        {
            BuildAndPopulateDeacription();
        }

        private void BuildAndPopulateDeacription()
        {
            Description = BuildDescription();
            textBox1.Text = KitDetailsController.GetDescriptionText(Description, Type);
        }

        /// <summary>
        /// Rebuilds first so the Description the caller reads matches what is on screen at the
        /// moment the dialog result is set.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            BuildAndPopulateDeacription();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns Tag to the Texts of the checked controls carrying that Tag, in control Name
        /// order. Example: with chExt01 "EXT" and chExt02 "LONG" both checked, the result is
        /// {"TintExt1": ["EXT", "LONG"]}.
        /// </summary>
        private Dictionary<string, List<string>> GetGroupValue(GroupBox group)
        {
            Dictionary<string, List<string>> groupValue = new Dictionary<string, List<string>>();

            List<Control> selectableControls = new List<Control>();

            foreach (Control item in group.Controls)
            {
                if (item.GetType() == typeof(CheckBox) || item.GetType() == typeof(RadioButton))
                {
                    selectableControls.Add(item);
                }
            }
            // Sorting by Name makes the joined string order independent of the order in which
            // controls were added to the group.
            selectableControls.Sort(delegate (Control c1, Control c2) { return c1.Name.CompareTo(c2.Name); });
            foreach (var item in selectableControls)
            {
                var control = item;
                if (control.GetType() == typeof(CheckBox) && (control as CheckBox).Checked)
                {
                    // Every checked selectable control needs a non-null Tag, since it becomes the
                    // dictionary key.
                    if (!groupValue.ContainsKey(control.Tag.ToString()))
                    {
                        groupValue.Add(control.Tag.ToString(), new List<string>());
                    }
                    groupValue[control.Tag.ToString()].Add(control.Text);
                }
                if (control.GetType() == typeof(RadioButton) && (control as RadioButton).Checked)
                {
                    if (!groupValue.ContainsKey(control.Tag.ToString()))
                    {
                        groupValue.Add(control.Tag.ToString(), new List<string>());
                    }
                    groupValue[control.Tag.ToString()].Add(control.Text);
                }
            }
            return groupValue;
        }

        /// <summary>
        /// Starts from a new DescriptionInfo each time, so anything unchecked falls back to its
        /// default. Tags with no matching public property, or with a property that is neither
        /// string nor bool, are skipped.
        /// </summary>
        private DescriptionInfo BuildDescription()
        {
            var description = new DescriptionInfo();
            description.ExtDetails = this.textBoxDetails.Text.Trim().ToUpper();
            // 0 stands for no size selected; the same value is written back when the size is
            // disabled.
            description.RollWidth = toolStripComboBox1.SelectedItem == null ? 0 : Convert.ToInt32(toolStripComboBox1.SelectedItem);
            // Only group boxes placed directly on a tab page are scanned, and a tab removed in
            // FormDescription_Load is not visited at all.
            foreach (TabPage tab in tabControl1.TabPages)
            {
                foreach (var ctrl in tab.Controls)
                {
                    var group = ctrl as GroupBox;
                    if (group != null)
                    {
                        foreach (var kit in GetGroupValue(group))
                        {
                            PropertyInfo pi = description.GetType().GetProperty(kit.Key, BindingFlags.Instance | BindingFlags.Public);
                            if (pi != null)
                            {
                                if (pi.PropertyType == typeof(string))
                                {
                                    // Several checked controls with one Tag are joined by single
                                    // spaces, for example "EXT LONG" for TintExt1.
                                    pi.SetValue(description, string.Join(" ", kit.Value.ToArray()), null);
                                }
                                if (pi.PropertyType == typeof(bool))
                                {
                                    // A bool property becomes true if any control with that Tag is
                                    // checked.
                                    pi.SetValue(description, true, null);
                                }
                            }
                        }
                    }
                }
            }
            return description;
        }

        /// <summary>
        /// Restores control states from Description. A radio button is checked when its Text equals
        /// the stored string exactly. A check box is also checked when its Text is one of the
        /// space-separated words, so a check box whose Text contains a space only matches the whole
        /// value.
        /// </summary>
        private void PopulateDescription()
        {
            if (Description == null)
                return;
            textBoxDetails.Text = Description.ExtDetails;
            foreach (TabPage tab in tabControl1.TabPages)
            {
                foreach (var ctrl in tab.Controls)
                {
                    var group = ctrl as GroupBox;
                    if (group != null)
                    {
                        foreach (Control item in group.Controls)
                        {
                            var control = item;
                            if (control.GetType() == typeof(RadioButton) || control.GetType() == typeof(CheckBox))
                            {

                                // Unlike GetGroupValue, this reads the Tag of unchecked controls
                                // too, so every check box and radio button in these groups needs a
                                // Tag.
                                PropertyInfo pi = Description.GetType().GetProperty(control.Tag.ToString(), BindingFlags.Instance | BindingFlags.Public);
                                if (pi != null)
                                {
                                    if (pi.PropertyType == typeof(string))
                                    {
                                        var value = pi.GetValue(Description, null) as string;
                                        if (!string.IsNullOrEmpty(value) && (control.Text == value || control is CheckBox && Array.IndexOf(value.Split(' '), control.Text) >= 0))
                                        {
                                            if (control.GetType() == typeof(RadioButton))
                                            {
                                                (control as RadioButton).Checked = true;
                                            }
                                            else
                                            {
                                                (control as CheckBox).Checked = true;
                                            }
                                        }
                                    }
                                    // Every control sharing a bool Tag receives the same checked
                                    // state.
                                    if (pi.PropertyType == typeof(bool))
                                    {
                                        bool value = Convert.ToBoolean(pi.GetValue(Description, null));
                                        if (control.GetType() == typeof(RadioButton))
                                        {
                                            (control as RadioButton).Checked = value;
                                        }
                                        else
                                        {
                                            (control as CheckBox).Checked = value;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// TabPages[0] is "Tint" (tabPage2 is added first) and TabPages[1] is "Paint". The first
        /// list of codes removes Paint. All other codes, including unknown ones through default,
        /// keep both tabs and open on Paint.
        /// </summary>
        private void FormDescription_Load(object sender, EventArgs e)
        {

            string type = Type;
            switch (type)
            {
                case "W":
                case "S":
                case "L":
                case "SF":
                case "LF":
                    tabControl1.TabPages.RemoveAt(1);
                    break;
                case "F":
                case "SD":
                case "LD":
                case "FLD":
                case "FSD":
                default:
                    tabControl1.SelectedIndex = 1;
                    break;
            }

            // Runs before the size combo is filled, so a rebuild triggered by setting the combo
            // selection reads the already restored selections.
            PopulateDescription();

            foreach (var item in KitDetailsInfo.AllRollWidths)
            {
                toolStripComboBox1.Items.Add(item);
            }

            // 0 means no size; the selection only takes effect if an equal item is in the list.
            if (RollWidth > 0)
            {
                toolStripComboBox1.SelectedItem = RollWidth;
            }
            // Refreshes explicitly, because no combo event may have fired during load.
            textBox1.Text = KitDetailsController.GetDescriptionText(Description, Type);
        }

        /// <summary>
        /// "Disable size" button: zeroes the width, then clears the combo and rebuilds.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            Description.RollWidth = 0;
            PopulateSizeCombo();
        }

        /// <summary>
        /// With the selection cleared, the rebuild reads RollWidth as 0 from the combo.
        /// </summary>
        private void PopulateSizeCombo()
        {
            if (Description.RollWidth == 0)
            {
                toolStripComboBox1.SelectedItem = null;
            }
            BuildAndPopulateDeacription();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Tag strings link each selectable control to a DescriptionInfo property,
        /// and every Clear button shares buttonClear_Click. The size combo wires both
        /// DropDownClosed and TextChanged to itemValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.g1Ctl09 = new CheckBox();
            this.g1Ctl08 = new CheckBox();
            this.g1ctl03 = new RadioButton();
            this.g1Ctl07 = new CheckBox();
            this.buttonClear = new Button();
            this.g1Ctl06 = new RadioButton();
            this.g1Ctl05 = new RadioButton();
            this.g1Ctl04 = new RadioButton();
            this.g1Ctl02 = new RadioButton();
            this.g1Ctl01 = new RadioButton();
            this.g2Ctl04 = new CheckBox();
            this.g2Ctl03 = new CheckBox();
            this.g2Ctl02 = new CheckBox();
            this.g4Ctl01 = new RadioButton();
            this.g4Ctl02 = new RadioButton();
            this.groupBox3 = new GroupBox();
            this.g5ctl22 = new CheckBox();
            this.g5ctl21 = new CheckBox();
            this.g5ctl20 = new CheckBox();
            this.g5ctl19 = new CheckBox();
            this.g5ctl18 = new CheckBox();
            this.g5ctl17 = new CheckBox();
            this.g5Ctl16 = new CheckBox();
            this.g5ctl15 = new CheckBox();
            this.g5Ctl14 = new CheckBox();
            this.g5Ctl13 = new CheckBox();
            this.g5Ctl12 = new CheckBox();
            this.g5Ctl11 = new CheckBox();
            this.g5Ctl10 = new CheckBox();
            this.g5Ctl09 = new CheckBox();
            this.button3 = new Button();
            this.g5Ctl06 = new CheckBox();
            this.g5Ctl05 = new CheckBox();
            this.g5Ctl08 = new CheckBox();
            this.g5Ctl04 = new CheckBox();
            this.g5Ctl03 = new CheckBox();
            this.g5Ctl02 = new CheckBox();
            this.g5Ctl01 = new CheckBox();
            this.groupBox4 = new GroupBox();
            this.g4Ctl07 = new CheckBox();
            this.g4Ctl05 = new CheckBox();
            this.g4Ctl04 = new CheckBox();
            this.g4Ctl08 = new CheckBox();
            this.g4Ctl09 = new CheckBox();
            this.button4 = new Button();
            this.groupBox5 = new GroupBox();
            this.g2Ctl06 = new CheckBox();
            this.g2Ctl05 = new CheckBox();
            this.button5 = new Button();
            this.g2Ctl01 = new CheckBox();
            this.tabControl1 = new TabControl();
            this.tabPage2 = new TabPage();
            this.groupBox8 = new GroupBox();
            this.chExt19 = new CheckBox();
            this.chExt16 = new RadioButton();
            this.chExt10 = new CheckBox();
            this.chExt03 = new CheckBox();
            this.chExt15 = new RadioButton();
            this.chExt06 = new CheckBox();
            this.chExt14 = new RadioButton();
            this.chExt09 = new CheckBox();
            this.chExt05 = new CheckBox();
            this.chExt02 = new CheckBox();
            this.chExt13 = new RadioButton();
            this.chExt04 = new CheckBox();
            this.chExt11 = new CheckBox();
            this.chExt18 = new CheckBox();
            this.chExt01 = new CheckBox();
            this.chExt07 = new CheckBox();
            this.chExt08 = new CheckBox();
            this.button7 = new Button();
            this.groupBox7 = new GroupBox();
            this.rbBody06 = new RadioButton();
            this.rbBody03 = new RadioButton();
            this.rbBody07 = new RadioButton();
            this.rbBody09 = new RadioButton();
            this.rbBody11 = new RadioButton();
            this.rbBody10 = new RadioButton();
            this.rbBody08 = new RadioButton();
            this.rbBody05 = new RadioButton();
            this.rbBody04 = new RadioButton();
            this.rbBody02 = new RadioButton();
            this.button6 = new Button();
            this.rbBody01 = new RadioButton();
            this.groupBox6 = new GroupBox();
            this.rbDoors04 = new RadioButton();
            this.rbDoors03 = new RadioButton();
            this.rbTint02 = new RadioButton();
            this.button1 = new Button();
            this.rbDoors01 = new RadioButton();
            this.tabPage1 = new TabPage();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButton1 = new ToolStripButton();
            this.toolStripLabel1 = new ToolStripLabel();
            this.toolStripComboBox1 = new ToolStripComboBox();
            this.textBox1 = new TextBox();
            this.label1 = new Label();
            this.buttonOK = new Button();
            this.label2 = new Label();
            this.textBoxDetails = new TextBox();
            this.g4Ctl06 = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.g1Ctl09);
            this.groupBox1.Controls.Add(this.g1Ctl08);
            this.groupBox1.Controls.Add(this.g1ctl03);
            this.groupBox1.Controls.Add(this.g1Ctl07);
            this.groupBox1.Controls.Add(this.buttonClear);
            this.groupBox1.Controls.Add(this.g1Ctl06);
            this.groupBox1.Controls.Add(this.g1Ctl05);
            this.groupBox1.Controls.Add(this.g1Ctl04);
            this.groupBox1.Controls.Add(this.g1Ctl02);
            this.groupBox1.Controls.Add(this.g1Ctl01);
            this.groupBox1.Location = new Point(8, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(150, 272);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Type prefix";
            // 
            // g1Ctl09
            // 
            this.g1Ctl09.AutoSize = true;
            this.g1Ctl09.Location = new Point(18, 241);
            this.g1Ctl09.Name = "g1Ctl09";
            this.g1Ctl09.Size = new Size(72, 17);
            this.g1Ctl09.TabIndex = 19;
            this.g1Ctl09.Tag = "Stripes";
            this.g1Ctl09.Text = "STRIPES";
            this.g1Ctl09.UseVisualStyleBackColor = true;
            this.g1Ctl09.Click += new EventHandler(this.itemValueChanged);
            // 
            // g1Ctl08
            // 
            this.g1Ctl08.AutoSize = true;
            this.g1Ctl08.Location = new Point(18, 217);
            this.g1Ctl08.Name = "g1Ctl08";
            this.g1Ctl08.Size = new Size(81, 17);
            this.g1Ctl08.TabIndex = 18;
            this.g1Ctl08.Tag = "Graphics";
            this.g1Ctl08.Text = "GRAPHICS";
            this.g1Ctl08.UseVisualStyleBackColor = true;
            this.g1Ctl08.Click += new EventHandler(this.itemValueChanged);
            // 
            // g1ctl03
            // 
            this.g1ctl03.AutoSize = true;
            this.g1ctl03.Location = new Point(18, 98);
            this.g1ctl03.Name = "g1ctl03";
            this.g1ctl03.Size = new Size(55, 17);
            this.g1ctl03.TabIndex = 13;
            this.g1ctl03.TabStop = true;
            this.g1ctl03.Tag = "Prefix";
            this.g1ctl03.Text = "REAR";
            this.g1ctl03.UseVisualStyleBackColor = true;
            this.g1ctl03.Click += new EventHandler(this.itemValueChanged);
            // 
            // g1Ctl07
            // 
            this.g1Ctl07.AutoSize = true;
            this.g1Ctl07.Location = new Point(18, 193);
            this.g1Ctl07.Name = "g1Ctl07";
            this.g1Ctl07.Size = new Size(52, 17);
            this.g1Ctl07.TabIndex = 17;
            this.g1Ctl07.Tag = "Full";
            this.g1Ctl07.Text = "FULL";
            this.g1Ctl07.UseVisualStyleBackColor = true;
            this.g1Ctl07.Click += new EventHandler(this.itemValueChanged);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new Point(18, 19);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new Size(75, 23);
            this.buttonClear.TabIndex = 10;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new EventHandler(this.buttonClear_Click);
            // 
            // g1Ctl06
            // 
            this.g1Ctl06.AutoSize = true;
            this.g1Ctl06.Location = new Point(18, 167);
            this.g1Ctl06.Name = "g1Ctl06";
            this.g1Ctl06.Size = new Size(48, 17);
            this.g1Ctl06.TabIndex = 16;
            this.g1Ctl06.Tag = "Prefix";
            this.g1Ctl06.Text = "HFM";
            this.g1Ctl06.UseVisualStyleBackColor = true;
            this.g1Ctl06.Click += new EventHandler(this.itemValueChanged);
            // 
            // g1Ctl05
            // 
            this.g1Ctl05.AutoSize = true;
            this.g1Ctl05.Location = new Point(18, 144);
            this.g1Ctl05.Name = "g1Ctl05";
            this.g1Ctl05.Size = new Size(39, 17);
            this.g1Ctl05.TabIndex = 15;
            this.g1Ctl05.Tag = "Prefix";
            this.g1Ctl05.Text = "HF";
            this.g1Ctl05.UseVisualStyleBackColor = true;
            this.g1Ctl05.Click += new EventHandler(this.itemValueChanged);
            // 
            // g1Ctl04
            // 
            this.g1Ctl04.AutoSize = true;
            this.g1Ctl04.Location = new Point(18, 121);
            this.g1Ctl04.Name = "g1Ctl04";
            this.g1Ctl04.Size = new Size(42, 17);
            this.g1Ctl04.TabIndex = 14;
            this.g1Ctl04.Tag = "Prefix";
            this.g1Ctl04.Text = "HM";
            this.g1Ctl04.UseVisualStyleBackColor = true;
            this.g1Ctl04.Click += new EventHandler(this.itemValueChanged);
            // 
            // g1Ctl02
            // 
            this.g1Ctl02.AutoSize = true;
            this.g1Ctl02.Location = new Point(18, 75);
            this.g1Ctl02.Name = "g1Ctl02";
            this.g1Ctl02.Size = new Size(104, 17);
            this.g1Ctl02.TabIndex = 12;
            this.g1Ctl02.Tag = "Prefix";
            this.g1Ctl02.Text = "REAR BUMPER";
            this.g1Ctl02.UseVisualStyleBackColor = true;
            this.g1Ctl02.Click += new EventHandler(this.itemValueChanged);
            // 
            // g1Ctl01
            // 
            this.g1Ctl01.AutoSize = true;
            this.g1Ctl01.Location = new Point(18, 52);
            this.g1Ctl01.Name = "g1Ctl01";
            this.g1Ctl01.Size = new Size(71, 17);
            this.g1Ctl01.TabIndex = 11;
            this.g1Ctl01.Tag = "Prefix";
            this.g1Ctl01.Text = "BUMPER";
            this.g1Ctl01.UseVisualStyleBackColor = true;
            this.g1Ctl01.Click += new EventHandler(this.itemValueChanged);
            // 
            // g2Ctl04
            // 
            this.g2Ctl04.AutoSize = true;
            this.g2Ctl04.Location = new Point(20, 122);
            this.g2Ctl04.Name = "g2Ctl04";
            this.g2Ctl04.Size = new Size(111, 17);
            this.g2Ctl04.TabIndex = 24;
            this.g2Ctl04.Tag = "LicenseCut";
            this.g2Ctl04.Text = "PLATE CUT OUT";
            this.g2Ctl04.UseVisualStyleBackColor = true;
            this.g2Ctl04.Click += new EventHandler(this.itemValueChanged);
            // 
            // g2Ctl03
            // 
            this.g2Ctl03.AutoSize = true;
            this.g2Ctl03.Location = new Point(20, 99);
            this.g2Ctl03.Name = "g2Ctl03";
            this.g2Ctl03.Size = new Size(78, 17);
            this.g2Ctl03.TabIndex = 23;
            this.g2Ctl03.Tag = "Sensors";
            this.g2Ctl03.Text = "SENSORS";
            this.g2Ctl03.UseVisualStyleBackColor = true;
            this.g2Ctl03.Click += new EventHandler(this.itemValueChanged);
            // 
            // g2Ctl02
            // 
            this.g2Ctl02.AutoSize = true;
            this.g2Ctl02.Location = new Point(20, 75);
            this.g2Ctl02.Name = "g2Ctl02";
            this.g2Ctl02.Size = new Size(81, 17);
            this.g2Ctl02.TabIndex = 22;
            this.g2Ctl02.Tag = "Washers";
            this.g2Ctl02.Text = "WASHERS";
            this.g2Ctl02.UseVisualStyleBackColor = true;
            this.g2Ctl02.Click += new EventHandler(this.itemValueChanged);
            // 
            // g4Ctl01
            // 
            this.g4Ctl01.AutoSize = true;
            this.g4Ctl01.Location = new Point(20, 50);
            this.g4Ctl01.Name = "g4Ctl01";
            this.g4Ctl01.Size = new Size(56, 17);
            this.g4Ctl01.TabIndex = 31;
            this.g4Ctl01.TabStop = true;
            this.g4Ctl01.Tag = "Bikini";
            this.g4Ctl01.Text = "BIKINI";
            this.g4Ctl01.UseVisualStyleBackColor = true;
            this.g4Ctl01.Click += new EventHandler(this.itemValueChanged);
            // 
            // g4Ctl02
            // 
            this.g4Ctl02.AutoSize = true;
            this.g4Ctl02.Location = new Point(20, 73);
            this.g4Ctl02.Name = "g4Ctl02";
            this.g4Ctl02.Size = new Size(80, 17);
            this.g4Ctl02.TabIndex = 32;
            this.g4Ctl02.TabStop = true;
            this.g4Ctl02.Tag = "Straight";
            this.g4Ctl02.Text = "STRAIGHT";
            this.g4Ctl02.UseVisualStyleBackColor = true;
            this.g4Ctl02.Click += new EventHandler(this.itemValueChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.g5ctl22);
            this.groupBox3.Controls.Add(this.g5ctl21);
            this.groupBox3.Controls.Add(this.g5ctl20);
            this.groupBox3.Controls.Add(this.g5ctl19);
            this.groupBox3.Controls.Add(this.g5ctl18);
            this.groupBox3.Controls.Add(this.g5ctl17);
            this.groupBox3.Controls.Add(this.g5Ctl16);
            this.groupBox3.Controls.Add(this.g5ctl15);
            this.groupBox3.Controls.Add(this.g5Ctl14);
            this.groupBox3.Controls.Add(this.g5Ctl13);
            this.groupBox3.Controls.Add(this.g5Ctl12);
            this.groupBox3.Controls.Add(this.g5Ctl11);
            this.groupBox3.Controls.Add(this.g5Ctl10);
            this.groupBox3.Controls.Add(this.g5Ctl09);
            this.groupBox3.Controls.Add(this.button3);
            this.groupBox3.Controls.Add(this.g5Ctl06);
            this.groupBox3.Controls.Add(this.g5Ctl05);
            this.groupBox3.Controls.Add(this.g5Ctl08);
            this.groupBox3.Controls.Add(this.g5Ctl04);
            this.groupBox3.Controls.Add(this.g5Ctl03);
            this.groupBox3.Controls.Add(this.g5Ctl02);
            this.groupBox3.Controls.Add(this.g5Ctl01);
            this.groupBox3.Location = new Point(476, 7);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(429, 272);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Tag = "U";
            this.groupBox3.Text = "Urethane";
            // 
            // g5ctl22
            // 
            this.g5ctl22.AutoSize = true;
            this.g5ctl22.Location = new Point(150, 216);
            this.g5ctl22.Name = "g5ctl22";
            this.g5ctl22.Size = new Size(134, 17);
            this.g5ctl22.TabIndex = 70;
            this.g5ctl22.Tag = "ConvertibleBoot";
            this.g5ctl22.Text = "CONVERTIBLE BOOT";
            this.g5ctl22.UseVisualStyleBackColor = true;
            this.g5ctl22.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5ctl21
            // 
            this.g5ctl21.AutoSize = true;
            this.g5ctl21.Location = new Point(150, 192);
            this.g5ctl21.Name = "g5ctl21";
            this.g5ctl21.Size = new Size(65, 17);
            this.g5ctl21.TabIndex = 69;
            this.g5ctl21.Tag = "Intake";
            this.g5ctl21.Text = "INTAKE";
            this.g5ctl21.UseVisualStyleBackColor = true;
            this.g5ctl21.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5ctl20
            // 
            this.g5ctl20.AutoSize = true;
            this.g5ctl20.Location = new Point(150, 169);
            this.g5ctl20.Name = "g5ctl20";
            this.g5ctl20.Size = new Size(82, 17);
            this.g5ctl20.TabIndex = 68;
            this.g5ctl20.Tag = "BedRails";
            this.g5ctl20.Text = "BED RAILS";
            this.g5ctl20.UseVisualStyleBackColor = true;
            this.g5ctl20.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5ctl19
            // 
            this.g5ctl19.AutoSize = true;
            this.g5ctl19.Location = new Point(150, 148);
            this.g5ctl19.Name = "g5ctl19";
            this.g5ctl19.Size = new Size(92, 17);
            this.g5ctl19.TabIndex = 67;
            this.g5ctl19.Tag = "BackSeat";
            this.g5ctl19.Text = "SEAT BACKS";
            this.g5ctl19.UseVisualStyleBackColor = true;
            this.g5ctl19.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5ctl18
            // 
            this.g5ctl18.AutoSize = true;
            this.g5ctl18.Location = new Point(150, 122);
            this.g5ctl18.Name = "g5ctl18";
            this.g5ctl18.Size = new Size(91, 17);
            this.g5ctl18.TabIndex = 66;
            this.g5ctl18.Tag = "TailLights";
            this.g5ctl18.Text = "TAIL LIGHTS";
            this.g5ctl18.UseVisualStyleBackColor = true;
            this.g5ctl18.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5ctl17
            // 
            this.g5ctl17.AutoSize = true;
            this.g5ctl17.Location = new Point(150, 98);
            this.g5ctl17.Name = "g5ctl17";
            this.g5ctl17.Size = new Size(67, 17);
            this.g5ctl17.TabIndex = 50;
            this.g5ctl17.Tag = "Engine";
            this.g5ctl17.Text = "ENGINE";
            this.g5ctl17.UseVisualStyleBackColor = true;
            this.g5ctl17.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5Ctl16
            // 
            this.g5Ctl16.AutoSize = true;
            this.g5Ctl16.Location = new Point(150, 75);
            this.g5Ctl16.Name = "g5Ctl16";
            this.g5Ctl16.Size = new Size(72, 17);
            this.g5Ctl16.TabIndex = 49;
            this.g5Ctl16.Tag = "Spoiler";
            this.g5Ctl16.Text = "SPOILER";
            this.g5Ctl16.UseVisualStyleBackColor = true;
            this.g5Ctl16.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5ctl15
            // 
            this.g5ctl15.AutoSize = true;
            this.g5ctl15.Location = new Point(150, 53);
            this.g5ctl15.Name = "g5ctl15";
            this.g5ctl15.Size = new Size(64, 17);
            this.g5ctl15.TabIndex = 48;
            this.g5ctl15.Tag = "Trunk";
            this.g5ctl15.Text = "TRUNK";
            this.g5ctl15.UseVisualStyleBackColor = true;
            this.g5ctl15.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5Ctl14
            // 
            this.g5Ctl14.AutoSize = true;
            this.g5Ctl14.Location = new Point(16, 194);
            this.g5Ctl14.Name = "g5Ctl14";
            this.g5Ctl14.Size = new Size(72, 17);
            this.g5Ctl14.TabIndex = 47;
            this.g5Ctl14.Tag = "GasCap";
            this.g5Ctl14.Text = "GAS CAP";
            this.g5Ctl14.UseVisualStyleBackColor = true;
            this.g5Ctl14.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5Ctl13
            // 
            this.g5Ctl13.AutoSize = true;
            this.g5Ctl13.Location = new Point(292, 169);
            this.g5Ctl13.Name = "g5Ctl13";
            this.g5Ctl13.Size = new Size(92, 17);
            this.g5Ctl13.TabIndex = 65;
            this.g5Ctl13.Tag = "Passenger";
            this.g5Ctl13.Text = "PASSENGER";
            this.g5Ctl13.UseVisualStyleBackColor = true;
            this.g5Ctl13.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5Ctl12
            // 
            this.g5Ctl12.AutoSize = true;
            this.g5Ctl12.Location = new Point(292, 147);
            this.g5Ctl12.Name = "g5Ctl12";
            this.g5Ctl12.Size = new Size(67, 17);
            this.g5Ctl12.TabIndex = 64;
            this.g5Ctl12.Tag = "Driver";
            this.g5Ctl12.Text = "DRIVER";
            this.g5Ctl12.UseVisualStyleBackColor = true;
            this.g5Ctl12.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5Ctl11
            // 
            this.g5Ctl11.AutoSize = true;
            this.g5Ctl11.Location = new Point(292, 123);
            this.g5Ctl11.Name = "g5Ctl11";
            this.g5Ctl11.Size = new Size(65, 17);
            this.g5Ctl11.TabIndex = 63;
            this.g5Ctl11.Tag = "Doors";
            this.g5Ctl11.Text = "DOORS";
            this.g5Ctl11.UseVisualStyleBackColor = true;
            this.g5Ctl11.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5Ctl10
            // 
            this.g5Ctl10.AutoSize = true;
            this.g5Ctl10.Location = new Point(292, 99);
            this.g5Ctl10.Name = "g5Ctl10";
            this.g5Ctl10.Size = new Size(98, 17);
            this.g5Ctl10.TabIndex = 62;
            this.g5Ctl10.Tag = "DoorEdges";
            this.g5Ctl10.Text = "DOOR EDGES";
            this.g5Ctl10.UseVisualStyleBackColor = true;
            this.g5Ctl10.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5Ctl09
            // 
            this.g5Ctl09.AutoSize = true;
            this.g5Ctl09.Location = new Point(292, 76);
            this.g5Ctl09.Name = "g5Ctl09";
            this.g5Ctl09.Size = new Size(90, 17);
            this.g5Ctl09.TabIndex = 61;
            this.g5Ctl09.Tag = "DoorCups";
            this.g5Ctl09.Text = "DOOR CUPS";
            this.g5Ctl09.UseVisualStyleBackColor = true;
            this.g5Ctl09.Click += new EventHandler(this.itemValueChanged);
            // 
            // button3
            // 
            this.button3.Location = new Point(16, 18);
            this.button3.Name = "button3";
            this.button3.Size = new Size(75, 23);
            this.button3.TabIndex = 40;
            this.button3.Text = "Clear";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.buttonClear_Click);
            // 
            // g5Ctl06
            // 
            this.g5Ctl06.AutoSize = true;
            this.g5Ctl06.Location = new Point(16, 171);
            this.g5Ctl06.Name = "g5Ctl06";
            this.g5Ctl06.Size = new Size(88, 17);
            this.g5Ctl06.TabIndex = 46;
            this.g5Ctl06.Tag = "SkidPlate";
            this.g5Ctl06.Text = "SKID PLATE";
            this.g5Ctl06.UseVisualStyleBackColor = true;
            this.g5Ctl06.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5Ctl05
            // 
            this.g5Ctl05.AutoSize = true;
            this.g5Ctl05.Location = new Point(16, 148);
            this.g5Ctl05.Name = "g5Ctl05";
            this.g5Ctl05.Size = new Size(110, 17);
            this.g5Ctl05.TabIndex = 45;
            this.g5Ctl05.Tag = "MudSplashes";
            this.g5Ctl05.Text = "MUD SPLASHES";
            this.g5Ctl05.UseVisualStyleBackColor = true;
            this.g5Ctl05.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5Ctl08
            // 
            this.g5Ctl08.AutoSize = true;
            this.g5Ctl08.Location = new Point(292, 52);
            this.g5Ctl08.Name = "g5Ctl08";
            this.g5Ctl08.Size = new Size(117, 17);
            this.g5Ctl08.TabIndex = 60;
            this.g5Ctl08.Tag = "DoorSplashes";
            this.g5Ctl08.Text = "DOOR SPLASHES";
            this.g5Ctl08.UseVisualStyleBackColor = true;
            this.g5Ctl08.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5Ctl04
            // 
            this.g5Ctl04.AutoSize = true;
            this.g5Ctl04.Location = new Point(16, 124);
            this.g5Ctl04.Name = "g5Ctl04";
            this.g5Ctl04.Size = new Size(78, 17);
            this.g5Ctl04.TabIndex = 44;
            this.g5Ctl04.Tag = "Rockers";
            this.g5Ctl04.Text = "ROCKERS";
            this.g5Ctl04.UseVisualStyleBackColor = true;
            this.g5Ctl04.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5Ctl03
            // 
            this.g5Ctl03.AutoSize = true;
            this.g5Ctl03.Location = new Point(16, 101);
            this.g5Ctl03.Name = "g5Ctl03";
            this.g5Ctl03.Size = new Size(57, 17);
            this.g5Ctl03.TabIndex = 43;
            this.g5Ctl03.Tag = "Grill";
            this.g5Ctl03.Text = "GRILL";
            this.g5Ctl03.UseVisualStyleBackColor = true;
            this.g5Ctl03.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5Ctl02
            // 
            this.g5Ctl02.AutoSize = true;
            this.g5Ctl02.Location = new Point(16, 76);
            this.g5Ctl02.Name = "g5Ctl02";
            this.g5Ctl02.Size = new Size(70, 17);
            this.g5Ctl02.TabIndex = 42;
            this.g5Ctl02.Tag = "Pillars";
            this.g5Ctl02.Text = "PILLARS";
            this.g5Ctl02.UseVisualStyleBackColor = true;
            this.g5Ctl02.Click += new EventHandler(this.itemValueChanged);
            // 
            // g5Ctl01
            // 
            this.g5Ctl01.AutoSize = true;
            this.g5Ctl01.Location = new Point(16, 53);
            this.g5Ctl01.Name = "g5Ctl01";
            this.g5Ctl01.Size = new Size(56, 17);
            this.g5Ctl01.TabIndex = 41;
            this.g5Ctl01.Tag = "Roof";
            this.g5Ctl01.Text = "ROOF";
            this.g5Ctl01.UseVisualStyleBackColor = true;
            this.g5Ctl01.Click += new EventHandler(this.itemValueChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.groupBox4.Controls.Add(this.g4Ctl06);
            this.groupBox4.Controls.Add(this.g4Ctl07);
            this.groupBox4.Controls.Add(this.g4Ctl05);
            this.groupBox4.Controls.Add(this.g4Ctl04);
            this.groupBox4.Controls.Add(this.g4Ctl08);
            this.groupBox4.Controls.Add(this.g4Ctl09);
            this.groupBox4.Controls.Add(this.button4);
            this.groupBox4.Controls.Add(this.g4Ctl02);
            this.groupBox4.Controls.Add(this.g4Ctl01);
            this.groupBox4.Location = new Point(320, 7);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(150, 272);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "HFM";
            // 
            // g4Ctl07
            // 
            this.g4Ctl07.AutoSize = true;
            this.g4Ctl07.Location = new Point(20, 171);
            this.g4Ctl07.Name = "g4Ctl07";
            this.g4Ctl07.Size = new Size(114, 17);
            this.g4Ctl07.TabIndex = 35;
            this.g4Ctl07.Tag = "FenderFlares";
            this.g4Ctl07.Text = "FENDER FLARES";
            this.g4Ctl07.UseVisualStyleBackColor = true;
            this.g4Ctl07.Click += new EventHandler(this.itemValueChanged);
            // 
            // g4Ctl05
            // 
            this.g4Ctl05.AutoSize = true;
            this.g4Ctl05.Location = new Point(20, 124);
            this.g4Ctl05.Name = "g4Ctl05";
            this.g4Ctl05.Size = new Size(77, 17);
            this.g4Ctl05.TabIndex = 34;
            this.g4Ctl05.Tag = "Fenders";
            this.g4Ctl05.Text = "FENDERS";
            this.g4Ctl05.UseVisualStyleBackColor = true;
            this.g4Ctl05.Click += new EventHandler(this.itemValueChanged);
            // 
            // g4Ctl04
            // 
            this.g4Ctl04.AutoSize = true;
            this.g4Ctl04.Location = new Point(20, 101);
            this.g4Ctl04.Name = "g4Ctl04";
            this.g4Ctl04.Size = new Size(58, 17);
            this.g4Ctl04.TabIndex = 33;
            this.g4Ctl04.Tag = "Hood";
            this.g4Ctl04.Text = "HOOD";
            this.g4Ctl04.UseVisualStyleBackColor = true;
            this.g4Ctl04.Click += new EventHandler(this.itemValueChanged);
            // 
            // g4Ctl08
            // 
            this.g4Ctl08.AutoSize = true;
            this.g4Ctl08.Location = new Point(20, 194);
            this.g4Ctl08.Name = "g4Ctl08";
            this.g4Ctl08.Size = new Size(77, 17);
            this.g4Ctl08.TabIndex = 36;
            this.g4Ctl08.Tag = "Mirrors";
            this.g4Ctl08.Text = "MIRRORS";
            this.g4Ctl08.UseVisualStyleBackColor = true;
            this.g4Ctl08.Click += new EventHandler(this.itemValueChanged);
            // 
            // g4Ctl09
            // 
            this.g4Ctl09.AutoSize = true;
            this.g4Ctl09.Location = new Point(20, 216);
            this.g4Ctl09.Name = "g4Ctl09";
            this.g4Ctl09.Size = new Size(81, 17);
            this.g4Ctl09.TabIndex = 37;
            this.g4Ctl09.Tag = "Wrapped";
            this.g4Ctl09.Text = "WRAPPED";
            this.g4Ctl09.UseVisualStyleBackColor = true;
            this.g4Ctl09.Click += new EventHandler(this.itemValueChanged);
            // 
            // button4
            // 
            this.button4.Location = new Point(18, 18);
            this.button4.Name = "button4";
            this.button4.Size = new Size(75, 23);
            this.button4.TabIndex = 30;
            this.button4.Text = "Clear";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.buttonClear_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.groupBox5.Controls.Add(this.g2Ctl06);
            this.groupBox5.Controls.Add(this.g2Ctl04);
            this.groupBox5.Controls.Add(this.g2Ctl05);
            this.groupBox5.Controls.Add(this.button5);
            this.groupBox5.Controls.Add(this.g2Ctl03);
            this.groupBox5.Controls.Add(this.g2Ctl01);
            this.groupBox5.Controls.Add(this.g2Ctl02);
            this.groupBox5.Location = new Point(164, 7);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(150, 271);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Bumper / Lights";
            // 
            // g2Ctl06
            // 
            this.g2Ctl06.AutoSize = true;
            this.g2Ctl06.Location = new Point(20, 171);
            this.g2Ctl06.Name = "g2Ctl06";
            this.g2Ctl06.Size = new Size(98, 17);
            this.g2Ctl06.TabIndex = 26;
            this.g2Ctl06.Tag = "TailGate";
            this.g2Ctl06.Text = "TAILGATE KIT";
            this.g2Ctl06.UseVisualStyleBackColor = true;
            this.g2Ctl06.Click += new EventHandler(this.itemValueChanged);
            // 
            // g2Ctl05
            // 
            this.g2Ctl05.AutoSize = true;
            this.g2Ctl05.Location = new Point(20, 147);
            this.g2Ctl05.Name = "g2Ctl05";
            this.g2Ctl05.Size = new Size(87, 17);
            this.g2Ctl05.TabIndex = 25;
            this.g2Ctl05.Tag = "FogLights";
            this.g2Ctl05.Text = "FOGLIGHTS";
            this.g2Ctl05.UseVisualStyleBackColor = true;
            this.g2Ctl05.Click += new EventHandler(this.itemValueChanged);
            // 
            // button5
            // 
            this.button5.Location = new Point(20, 19);
            this.button5.Name = "button5";
            this.button5.Size = new Size(75, 23);
            this.button5.TabIndex = 20;
            this.button5.Text = "Clear";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.buttonClear_Click);
            // 
            // g2Ctl01
            // 
            this.g2Ctl01.AutoSize = true;
            this.g2Ctl01.Location = new Point(20, 52);
            this.g2Ctl01.Name = "g2Ctl01";
            this.g2Ctl01.Size = new Size(95, 17);
            this.g2Ctl01.TabIndex = 21;
            this.g2Ctl01.Tag = "HeadLights";
            this.g2Ctl01.Text = "HEADLIGHTS";
            this.g2Ctl01.UseVisualStyleBackColor = true;
            this.g2Ctl01.Click += new EventHandler(this.itemValueChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new Point(0, 81);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(921, 310);
            this.tabControl1.TabIndex = 5;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Controls.Add(this.groupBox7);
            this.tabPage2.Controls.Add(this.groupBox6);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(913, 284);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Tint";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox8.Controls.Add(this.chExt19);
            this.groupBox8.Controls.Add(this.chExt16);
            this.groupBox8.Controls.Add(this.chExt10);
            this.groupBox8.Controls.Add(this.chExt03);
            this.groupBox8.Controls.Add(this.chExt15);
            this.groupBox8.Controls.Add(this.chExt06);
            this.groupBox8.Controls.Add(this.chExt14);
            this.groupBox8.Controls.Add(this.chExt09);
            this.groupBox8.Controls.Add(this.chExt05);
            this.groupBox8.Controls.Add(this.chExt02);
            this.groupBox8.Controls.Add(this.chExt13);
            this.groupBox8.Controls.Add(this.chExt04);
            this.groupBox8.Controls.Add(this.chExt11);
            this.groupBox8.Controls.Add(this.chExt18);
            this.groupBox8.Controls.Add(this.chExt01);
            this.groupBox8.Controls.Add(this.chExt07);
            this.groupBox8.Controls.Add(this.chExt08);
            this.groupBox8.Controls.Add(this.button7);
            this.groupBox8.Location = new Point(380, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new Size(525, 271);
            this.groupBox8.TabIndex = 11;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "EXT";
            // 
            // chExt19
            // 
            this.chExt19.AutoSize = true;
            this.chExt19.Location = new Point(308, 77);
            this.chExt19.Name = "chExt19";
            this.chExt19.Size = new Size(75, 17);
            this.chExt19.TabIndex = 20;
            this.chExt19.Tag = "TintExt4";
            this.chExt19.Text = "WINDOW";
            this.chExt19.UseVisualStyleBackColor = true;
            this.chExt19.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt16
            // 
            this.chExt16.AutoSize = true;
            this.chExt16.Location = new Point(207, 122);
            this.chExt16.Name = "chExt16";
            this.chExt16.Size = new Size(46, 17);
            this.chExt16.TabIndex = 21;
            this.chExt16.TabStop = true;
            this.chExt16.Tag = "TintExt3";
            this.chExt16.Text = "CAB";
            this.chExt16.UseVisualStyleBackColor = true;
            this.chExt16.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt10
            // 
            this.chExt10.AutoSize = true;
            this.chExt10.Location = new Point(115, 123);
            this.chExt10.Name = "chExt10";
            this.chExt10.Size = new Size(67, 17);
            this.chExt10.TabIndex = 19;
            this.chExt10.Tag = "TintExt2";
            this.chExt10.Text = "UTILITY";
            this.chExt10.UseVisualStyleBackColor = true;
            this.chExt10.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt03
            // 
            this.chExt03.AutoSize = true;
            this.chExt03.Location = new Point(17, 100);
            this.chExt03.Name = "chExt03";
            this.chExt03.Size = new Size(63, 17);
            this.chExt03.TabIndex = 18;
            this.chExt03.Tag = "TintExt1";
            this.chExt03.Text = "SUPER";
            this.chExt03.UseVisualStyleBackColor = true;
            this.chExt03.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt15
            // 
            this.chExt15.AutoSize = true;
            this.chExt15.Location = new Point(207, 99);
            this.chExt15.Name = "chExt15";
            this.chExt15.Size = new Size(68, 17);
            this.chExt15.TabIndex = 19;
            this.chExt15.TabStop = true;
            this.chExt15.Tag = "TintExt3";
            this.chExt15.Text = "DAYCAB";
            this.chExt15.UseVisualStyleBackColor = true;
            this.chExt15.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt06
            // 
            this.chExt06.AutoSize = true;
            this.chExt06.Location = new Point(17, 169);
            this.chExt06.Name = "chExt06";
            this.chExt06.Size = new Size(78, 17);
            this.chExt06.TabIndex = 17;
            this.chExt06.Tag = "TintExt1";
            this.chExt06.Text = "REGULAR";
            this.chExt06.UseVisualStyleBackColor = true;
            this.chExt06.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt14
            // 
            this.chExt14.AutoSize = true;
            this.chExt14.Location = new Point(207, 76);
            this.chExt14.Name = "chExt14";
            this.chExt14.Size = new Size(76, 17);
            this.chExt14.TabIndex = 18;
            this.chExt14.TabStop = true;
            this.chExt14.Tag = "TintExt3";
            this.chExt14.Text = "CABOVER";
            this.chExt14.UseVisualStyleBackColor = true;
            this.chExt14.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt09
            // 
            this.chExt09.AutoSize = true;
            this.chExt09.Location = new Point(115, 100);
            this.chExt09.Name = "chExt09";
            this.chExt09.Size = new Size(57, 17);
            this.chExt09.TabIndex = 16;
            this.chExt09.Tag = "TintExt2";
            this.chExt09.Text = "QUAD";
            this.chExt09.UseVisualStyleBackColor = true;
            this.chExt09.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt05
            // 
            this.chExt05.AutoSize = true;
            this.chExt05.Location = new Point(17, 145);
            this.chExt05.Name = "chExt05";
            this.chExt05.Size = new Size(51, 17);
            this.chExt05.TabIndex = 15;
            this.chExt05.Tag = "TintExt1";
            this.chExt05.Text = "LOW";
            this.chExt05.UseVisualStyleBackColor = true;
            this.chExt05.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt02
            // 
            this.chExt02.AutoSize = true;
            this.chExt02.Location = new Point(18, 76);
            this.chExt02.Name = "chExt02";
            this.chExt02.Size = new Size(56, 17);
            this.chExt02.TabIndex = 14;
            this.chExt02.Tag = "TintExt1";
            this.chExt02.Text = "LONG";
            this.chExt02.UseVisualStyleBackColor = true;
            this.chExt02.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt13
            // 
            this.chExt13.AutoSize = true;
            this.chExt13.Location = new Point(207, 53);
            this.chExt13.Name = "chExt13";
            this.chExt13.Size = new Size(62, 17);
            this.chExt13.TabIndex = 15;
            this.chExt13.TabStop = true;
            this.chExt13.Tag = "TintExt3";
            this.chExt13.Text = "TRUCK";
            this.chExt13.UseVisualStyleBackColor = true;
            this.chExt13.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt04
            // 
            this.chExt04.AutoSize = true;
            this.chExt04.Location = new Point(17, 123);
            this.chExt04.Name = "chExt04";
            this.chExt04.Size = new Size(53, 17);
            this.chExt04.TabIndex = 13;
            this.chExt04.Tag = "TintExt1";
            this.chExt04.Text = "HIGH";
            this.chExt04.UseVisualStyleBackColor = true;
            this.chExt04.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt11
            // 
            this.chExt11.AutoSize = true;
            this.chExt11.Location = new Point(115, 146);
            this.chExt11.Name = "chExt11";
            this.chExt11.Size = new Size(57, 17);
            this.chExt11.TabIndex = 12;
            this.chExt11.Tag = "TintExt2";
            this.chExt11.Text = "GRAN";
            this.chExt11.UseVisualStyleBackColor = true;
            this.chExt11.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt18
            // 
            this.chExt18.AutoSize = true;
            this.chExt18.Location = new Point(308, 53);
            this.chExt18.Name = "chExt18";
            this.chExt18.Size = new Size(47, 17);
            this.chExt18.TabIndex = 11;
            this.chExt18.Tag = "TintExt4";
            this.chExt18.Text = "FRT";
            this.chExt18.UseVisualStyleBackColor = true;
            this.chExt18.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt01
            // 
            this.chExt01.AutoSize = true;
            this.chExt01.Location = new Point(18, 53);
            this.chExt01.Name = "chExt01";
            this.chExt01.Size = new Size(47, 17);
            this.chExt01.TabIndex = 10;
            this.chExt01.Tag = "TintExt1";
            this.chExt01.Text = "EXT";
            this.chExt01.UseVisualStyleBackColor = true;
            this.chExt01.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt07
            // 
            this.chExt07.AutoSize = true;
            this.chExt07.Location = new Point(115, 53);
            this.chExt07.Name = "chExt07";
            this.chExt07.Size = new Size(59, 17);
            this.chExt07.TabIndex = 9;
            this.chExt07.Tag = "TintExt2";
            this.chExt07.Text = "CREW";
            this.chExt07.UseVisualStyleBackColor = true;
            this.chExt07.Click += new EventHandler(this.itemValueChanged);
            // 
            // chExt08
            // 
            this.chExt08.AutoSize = true;
            this.chExt08.Location = new Point(115, 77);
            this.chExt08.Name = "chExt08";
            this.chExt08.Size = new Size(64, 17);
            this.chExt08.TabIndex = 8;
            this.chExt08.Tag = "TintExt2";
            this.chExt08.Text = "CARGO";
            this.chExt08.UseVisualStyleBackColor = true;
            this.chExt08.Click += new EventHandler(this.itemValueChanged);
            // 
            // button7
            // 
            this.button7.Location = new Point(18, 19);
            this.button7.Name = "button7";
            this.button7.Size = new Size(75, 23);
            this.button7.TabIndex = 7;
            this.button7.Text = "Clear";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new EventHandler(this.buttonClear_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.groupBox7.Controls.Add(this.rbBody06);
            this.groupBox7.Controls.Add(this.rbBody03);
            this.groupBox7.Controls.Add(this.rbBody07);
            this.groupBox7.Controls.Add(this.rbBody09);
            this.groupBox7.Controls.Add(this.rbBody11);
            this.groupBox7.Controls.Add(this.rbBody10);
            this.groupBox7.Controls.Add(this.rbBody08);
            this.groupBox7.Controls.Add(this.rbBody05);
            this.groupBox7.Controls.Add(this.rbBody04);
            this.groupBox7.Controls.Add(this.rbBody02);
            this.groupBox7.Controls.Add(this.button6);
            this.groupBox7.Controls.Add(this.rbBody01);
            this.groupBox7.Location = new Point(135, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new Size(238, 271);
            this.groupBox7.TabIndex = 10;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Body type";
            // 
            // rbBody06
            // 
            this.rbBody06.AutoSize = true;
            this.rbBody06.Location = new Point(18, 167);
            this.rbBody06.Name = "rbBody06";
            this.rbBody06.Size = new Size(48, 17);
            this.rbBody06.TabIndex = 22;
            this.rbBody06.TabStop = true;
            this.rbBody06.Tag = "BodyType";
            this.rbBody06.Text = "MINI";
            this.rbBody06.UseVisualStyleBackColor = true;
            this.rbBody06.Click += new EventHandler(this.itemValueChanged);
            // 
            // rbBody03
            // 
            this.rbBody03.AutoSize = true;
            this.rbBody03.Location = new Point(18, 98);
            this.rbBody03.Name = "rbBody03";
            this.rbBody03.Size = new Size(78, 17);
            this.rbBody03.TabIndex = 17;
            this.rbBody03.TabStop = true;
            this.rbBody03.Tag = "BodyType";
            this.rbBody03.Text = "HARDTOP";
            this.rbBody03.UseVisualStyleBackColor = true;
            this.rbBody03.Click += new EventHandler(this.itemValueChanged);
            // 
            // rbBody07
            // 
            this.rbBody07.AutoSize = true;
            this.rbBody07.Location = new Point(124, 52);
            this.rbBody07.Name = "rbBody07";
            this.rbBody07.Size = new Size(85, 17);
            this.rbBody07.TabIndex = 16;
            this.rbBody07.TabStop = true;
            this.rbBody07.Tag = "BodyType";
            this.rbBody07.Text = "ROADSTER";
            this.rbBody07.UseVisualStyleBackColor = true;
            this.rbBody07.Click += new EventHandler(this.itemValueChanged);
            // 
            // rbBody09
            // 
            this.rbBody09.AutoSize = true;
            this.rbBody09.Location = new Point(124, 98);
            this.rbBody09.Name = "rbBody09";
            this.rbBody09.Size = new Size(47, 17);
            this.rbBody09.TabIndex = 14;
            this.rbBody09.TabStop = true;
            this.rbBody09.Tag = "BodyType";
            this.rbBody09.Text = "SUV";
            this.rbBody09.UseVisualStyleBackColor = true;
            this.rbBody09.Click += new EventHandler(this.itemValueChanged);
            // 
            // rbBody11
            // 
            this.rbBody11.AutoSize = true;
            this.rbBody11.Location = new Point(124, 144);
            this.rbBody11.Name = "rbBody11";
            this.rbBody11.Size = new Size(67, 17);
            this.rbBody11.TabIndex = 13;
            this.rbBody11.TabStop = true;
            this.rbBody11.Tag = "BodyType";
            this.rbBody11.Text = "WAGON";
            this.rbBody11.UseVisualStyleBackColor = true;
            this.rbBody11.Click += new EventHandler(this.itemValueChanged);
            // 
            // rbBody10
            // 
            this.rbBody10.AutoSize = true;
            this.rbBody10.Location = new Point(124, 121);
            this.rbBody10.Name = "rbBody10";
            this.rbBody10.Size = new Size(47, 17);
            this.rbBody10.TabIndex = 12;
            this.rbBody10.TabStop = true;
            this.rbBody10.Tag = "BodyType";
            this.rbBody10.Text = "VAN";
            this.rbBody10.UseVisualStyleBackColor = true;
            this.rbBody10.Click += new EventHandler(this.itemValueChanged);
            // 
            // rbBody08
            // 
            this.rbBody08.AutoSize = true;
            this.rbBody08.Location = new Point(124, 75);
            this.rbBody08.Name = "rbBody08";
            this.rbBody08.Size = new Size(62, 17);
            this.rbBody08.TabIndex = 11;
            this.rbBody08.TabStop = true;
            this.rbBody08.Tag = "BodyType";
            this.rbBody08.Text = "SEDAN";
            this.rbBody08.UseVisualStyleBackColor = true;
            this.rbBody08.Click += new EventHandler(this.itemValueChanged);
            // 
            // rbBody05
            // 
            this.rbBody05.AutoSize = true;
            this.rbBody05.Location = new Point(18, 144);
            this.rbBody05.Name = "rbBody05";
            this.rbBody05.Size = new Size(64, 17);
            this.rbBody05.TabIndex = 10;
            this.rbBody05.TabStop = true;
            this.rbBody05.Tag = "BodyType";
            this.rbBody05.Text = "PICKUP";
            this.rbBody05.UseVisualStyleBackColor = true;
            this.rbBody05.Click += new EventHandler(this.itemValueChanged);
            // 
            // rbBody04
            // 
            this.rbBody04.AutoSize = true;
            this.rbBody04.Location = new Point(18, 121);
            this.rbBody04.Name = "rbBody04";
            this.rbBody04.Size = new Size(62, 17);
            this.rbBody04.TabIndex = 9;
            this.rbBody04.TabStop = true;
            this.rbBody04.Tag = "BodyType";
            this.rbBody04.Text = "HATCH";
            this.rbBody04.UseVisualStyleBackColor = true;
            this.rbBody04.Click += new EventHandler(this.itemValueChanged);
            // 
            // rbBody02
            // 
            this.rbBody02.AutoSize = true;
            this.rbBody02.Location = new Point(18, 75);
            this.rbBody02.Name = "rbBody02";
            this.rbBody02.Size = new Size(62, 17);
            this.rbBody02.TabIndex = 8;
            this.rbBody02.TabStop = true;
            this.rbBody02.Tag = "BodyType";
            this.rbBody02.Text = "COUPE";
            this.rbBody02.UseVisualStyleBackColor = true;
            this.rbBody02.Click += new EventHandler(this.itemValueChanged);
            // 
            // button6
            // 
            this.button6.Location = new Point(18, 19);
            this.button6.Name = "button6";
            this.button6.Size = new Size(75, 23);
            this.button6.TabIndex = 7;
            this.button6.Text = "Clear";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new EventHandler(this.buttonClear_Click);
            // 
            // rbBody01
            // 
            this.rbBody01.AutoSize = true;
            this.rbBody01.Location = new Point(18, 52);
            this.rbBody01.Name = "rbBody01";
            this.rbBody01.Size = new Size(100, 17);
            this.rbBody01.TabIndex = 0;
            this.rbBody01.TabStop = true;
            this.rbBody01.Tag = "BodyType";
            this.rbBody01.Text = "CONVERTIBLE";
            this.rbBody01.UseVisualStyleBackColor = true;
            this.rbBody01.Click += new EventHandler(this.itemValueChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.groupBox6.Controls.Add(this.rbDoors04);
            this.groupBox6.Controls.Add(this.rbDoors03);
            this.groupBox6.Controls.Add(this.rbTint02);
            this.groupBox6.Controls.Add(this.button1);
            this.groupBox6.Controls.Add(this.rbDoors01);
            this.groupBox6.Location = new Point(8, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(121, 271);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Doors";
            // 
            // rbDoors04
            // 
            this.rbDoors04.AutoSize = true;
            this.rbDoors04.Location = new Point(18, 121);
            this.rbDoors04.Name = "rbDoors04";
            this.rbDoors04.Size = new Size(94, 17);
            this.rbDoors04.TabIndex = 10;
            this.rbDoors04.TabStop = true;
            this.rbDoors04.Tag = "TintDoors";
            this.rbDoors04.Text = "WINDSHIELD";
            this.rbDoors04.UseVisualStyleBackColor = true;
            this.rbDoors04.Click += new EventHandler(this.itemValueChanged);
            // 
            // rbDoors03
            // 
            this.rbDoors03.AutoSize = true;
            this.rbDoors03.Location = new Point(18, 99);
            this.rbDoors03.Name = "rbDoors03";
            this.rbDoors03.Size = new Size(50, 17);
            this.rbDoors03.TabIndex = 9;
            this.rbDoors03.TabStop = true;
            this.rbDoors03.Tag = "TintDoors";
            this.rbDoors03.Text = "5 DR";
            this.rbDoors03.UseVisualStyleBackColor = true;
            this.rbDoors03.Click += new EventHandler(this.itemValueChanged);
            // 
            // rbTint02
            // 
            this.rbTint02.AutoSize = true;
            this.rbTint02.Location = new Point(18, 76);
            this.rbTint02.Name = "rbTint02";
            this.rbTint02.Size = new Size(50, 17);
            this.rbTint02.TabIndex = 8;
            this.rbTint02.TabStop = true;
            this.rbTint02.Tag = "TintDoors";
            this.rbTint02.Text = "4 DR";
            this.rbTint02.UseVisualStyleBackColor = true;
            this.rbTint02.Click += new EventHandler(this.itemValueChanged);
            // 
            // button1
            // 
            this.button1.Location = new Point(18, 19);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "Clear";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.buttonClear_Click);
            // 
            // rbDoors01
            // 
            this.rbDoors01.AutoSize = true;
            this.rbDoors01.Location = new Point(18, 53);
            this.rbDoors01.Name = "rbDoors01";
            this.rbDoors01.Size = new Size(50, 17);
            this.rbDoors01.TabIndex = 0;
            this.rbDoors01.TabStop = true;
            this.rbDoors01.Tag = "TintDoors";
            this.rbDoors01.Text = "2 DR";
            this.rbDoors01.UseVisualStyleBackColor = true;
            this.rbDoors01.Click += new EventHandler(this.itemValueChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(913, 284);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Paint";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripLabel1,
            this.toolStripComboBox1});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(921, 25);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = IxvoTia.Properties.Resources.cross;
            this.toolStripButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(87, 22);
            this.toolStripButton1.Text = "Disable size";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(30, 22);
            this.toolStripLabel1.Text = "Size:";
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.FlatStyle = FlatStyle.Standard;
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new Size(121, 25);
            this.toolStripComboBox1.DropDownClosed += new EventHandler(this.itemValueChanged);
            this.toolStripComboBox1.TextChanged += new EventHandler(this.itemValueChanged);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.textBox1.BorderStyle = BorderStyle.FixedSingle;
            this.textBox1.Location = new Point(75, 28);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(842, 20);
            this.textBox1.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 31);
            this.label1.Name = "label1";
            this.label1.Size = new Size(60, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Description";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonOK.Location = new Point(842, 397);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 200;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 58);
            this.label2.Name = "label2";
            this.label2.Size = new Size(39, 13);
            this.label2.TabIndex = 201;
            this.label2.Text = "Details";
            // 
            // textBoxDetails
            // 
            this.textBoxDetails.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.textBoxDetails.Location = new Point(75, 55);
            this.textBoxDetails.Name = "textBoxDetails";
            this.textBoxDetails.Size = new Size(842, 20);
            this.textBoxDetails.TabIndex = 202;
            // 
            // g4Ctl06
            // 
            this.g4Ctl06.AutoSize = true;
            this.g4Ctl06.Location = new Point(20, 147);
            this.g4Ctl06.Name = "g4Ctl06";
            this.g4Ctl06.Size = new Size(122, 17);
            this.g4Ctl06.TabIndex = 38;
            this.g4Ctl06.Tag = "DuallyFenders";
            this.g4Ctl06.Text = "DUALLY FENDERS";
            this.g4Ctl06.UseVisualStyleBackColor = true;
            this.g4Ctl06.Click += new EventHandler(this.itemValueChanged);
            // 
            // FormDescription
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(921, 432);
            this.Controls.Add(this.textBoxDetails);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDescription";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Description";
            this.Load += new EventHandler(this.FormDescription_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Stays null unless components are added to it; Dispose checks for that before disposing
        /// it.
        /// </summary>
        private IContainer components = null;
        private GroupBox groupBox1;
        private RadioButton g1Ctl06;
        private RadioButton g1Ctl05;
        private RadioButton g1Ctl04;
        private RadioButton g1Ctl02;
        private RadioButton g1Ctl01;
        private CheckBox g2Ctl03;
        private CheckBox g2Ctl02;
        private RadioButton g4Ctl02;
        private RadioButton g4Ctl01;
        private Button buttonClear;
        private GroupBox groupBox3;
        private Button button3;
        private CheckBox g5Ctl06;
        private CheckBox g5Ctl05;
        private CheckBox g5Ctl08;
        private CheckBox g5Ctl04;
        private CheckBox g5Ctl03;
        private CheckBox g5Ctl02;
        private CheckBox g5Ctl01;
        private GroupBox groupBox4;
        private Button button4;
        private CheckBox g4Ctl09;
        private CheckBox g4Ctl08;
        private CheckBox g5Ctl10;
        private CheckBox g5Ctl09;
        private GroupBox groupBox5;
        private CheckBox g2Ctl05;
        private Button button5;
        private CheckBox g2Ctl01;
        private CheckBox g4Ctl05;
        private CheckBox g4Ctl04;
        private TabControl tabControl1;
        private TabPage tabPage2;
        private TabPage tabPage1;
        private ToolStrip toolStrip1;
        private TextBox textBox1;
        private Label label1;
        private GroupBox groupBox6;
        private RadioButton rbDoors03;
        private RadioButton rbTint02;
        private Button button1;
        private RadioButton rbDoors01;
        private GroupBox groupBox7;
        private RadioButton rbBody04;
        private RadioButton rbBody02;
        private Button button6;
        private RadioButton rbBody01;
        private GroupBox groupBox8;
        private Button button7;
        private RadioButton rbBody07;
        private RadioButton rbBody09;
        private RadioButton rbBody11;
        private RadioButton rbBody10;
        private RadioButton rbBody08;
        private RadioButton rbBody05;
        private CheckBox chExt08;
        private RadioButton chExt16;
        private RadioButton chExt15;
        private RadioButton chExt14;
        private RadioButton rbBody03;
        private CheckBox chExt03;
        private CheckBox chExt06;
        private CheckBox chExt09;
        private CheckBox chExt05;
        private CheckBox chExt02;
        private CheckBox chExt04;
        private CheckBox chExt11;
        private CheckBox chExt18;
        private CheckBox chExt01;
        private CheckBox chExt07;
        private RadioButton rbBody06;
        private CheckBox chExt19;
        private CheckBox chExt10;
        private RadioButton chExt13;
        private Button buttonOK;
        private CheckBox g1Ctl07;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox toolStripComboBox1;
        private CheckBox g2Ctl04;
        private ToolStripButton toolStripButton1;
        private CheckBox g5Ctl12;
        private CheckBox g5Ctl11;
        private CheckBox g5Ctl13;
        private RadioButton g1ctl03;
        private CheckBox g5Ctl14;
        private CheckBox g4Ctl07;
        private CheckBox g2Ctl06;
        private CheckBox g5ctl15;
        private CheckBox g5ctl17;
        private CheckBox g5Ctl16;
        private CheckBox g5ctl18;
        private RadioButton rbDoors04;
        private CheckBox g5ctl19;
        private CheckBox g1Ctl09;
        private CheckBox g1Ctl08;
        private CheckBox g5ctl20;
        private CheckBox g5ctl22;
        private CheckBox g5ctl21;
        private Label label2;
        private TextBox textBoxDetails;
        private CheckBox g4Ctl06;
    }
}
