/*
 * Builds its editors in code from the fields table: one TextBox per LocationInfo text property,
 * then country and state drop-downs, each row 21 px below the last. Property names are read and
 * written by reflection, so each name in fields must be a string property of LocationInfo.
 * Countries must be set before Populate, because selections are matched against the listed items.
 * Choosing a country refills the states, and OnControlChnaged reports edits except while Populate
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LANDAVEL.Client.EntityModel;
using TalneVan.Helpers;

namespace IxvoTia.Controls
{
    /// <summary>Edits an address (LocationInfo): company, contact, street, city, zip, country and state, phone, fax, e-mail, web site.</summary>
    public class ctlLocationEdit : UserControl
    {
        /// <summary>The LocationInfo text properties edited, with their captions; the first four are required.</summary>
        private static readonly string[][] fields =
        {
            new[] { "CompanyName", "Company" }, new[] { "AddressLine1", "Address" }, new[] { "City", "City" }, new[] { "Zip", "Zip" },
            new[] { "ContactName", "Contact" }, new[] { "Phone", "Phone" }, new[] { "Fax", "Fax" }, new[] { "EMail", "E-mail" }, new[] { "WebSite", "Web site" }
        };
        /// <summary>
        /// The first four entries of fields are required: Company, Address, City and Zip.
        /// </summary>
        private const int requiredFields = 4;

        private readonly Dictionary<string, TextBox> textBoxes = new Dictionary<string, TextBox>();
        private readonly ComboBox comboBoxCountry = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBoxState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// While true, Changed raises nothing, so filling the editors from code is not reported as
        /// a user edit.
        /// </summary>
        private bool populating;

        public event EventHandler OnControlChnaged;

        public ctlLocationEdit()
        {
            int top = 0;
            foreach (string[] field in fields)
            {
                var textBox = new TextBox { Name = "textBox" + field[0] };
                // Every text edit goes through Changed, so the populating guard applies to all of
                // them.
                textBox.TextChanged += (s, e) => this.Changed();
                this.textBoxes.Add(field[0], textBox);
                this.AddRow(field[1], textBox, ref top);
            }
            this.AddRow("Country", this.comboBoxCountry, ref top);
            this.AddRow("State", this.comboBoxState, ref top);
            this.comboBoxCountry.SelectedIndexChanged += this.comboBoxCountry_SelectedIndexChanged;
            this.comboBoxState.SelectedIndexChanged += (s, e) => this.Changed();
            // Eleven rows of 21 px give a height of 231; the width covers the 85 px label column
            // plus the 300 px editor.
            this.Size = new Size(386, top);
        }

        private void AddRow(string caption, Control editor, ref int top)
        {
            // The 3 px offset lines the label text up with the editor beside it.
            this.Controls.Add(new Label { Text = caption, Location = new Point(0, top + 3), Width = 80 });
            editor.SetBounds(85, top, 300, 20);
            this.Controls.Add(editor);
            top += 21;
        }

        private void Changed()
        {
            if (this.OnControlChnaged != null && !this.populating)
            {
                this.OnControlChnaged(this, EventArgs.Empty);
            }
        }

        public List<RegionInfo> Countries
        {
            set
            {
                this.comboBoxCountry.Items.Clear();
                // Null clears the list, leaving no country to choose.
                this.comboBoxCountry.Items.AddRange((value ?? new List<RegionInfo>()).ToArray());
            }
        }

        private void comboBoxCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            var country = this.comboBoxCountry.SelectedItem as RegionInfo;
            this.comboBoxState.Items.Clear();
            // States are rebuilt on each country change, so a previous state selection is dropped.
            this.comboBoxState.Items.AddRange(country == null || country.States == null ? new object[0] : country.States.ToArray());
            this.Changed();
        }

        public void Populate(LocationInfo location)
        {
            if (location == null)
            {
                return;
            }
            this.populating = true;
            foreach (var textBox in this.textBoxes)
            {
                // A non-string property yields null here, which the TextBox shows as empty text.
                textBox.Value.Text = typeof(LocationInfo).GetProperty(textBox.Key).GetValue(location, null) as string;
            }
            // Countries are matched by RegionID rather than by reference, as the location's object
            // need not be the listed one. Setting the country refills the states, so it must come
            // before the state is selected below.
            this.comboBoxCountry.SelectedItem = location.Country == null ? null
                : this.comboBoxCountry.Items.Cast<RegionInfo>().FirstOrDefault(c => c.RegionID == location.Country.RegionID);
            // No match leaves the state unselected.
            this.comboBoxState.SelectedItem = location.StateProvince == null ? null
                : this.comboBoxState.Items.Cast<RegionStateInfo>().FirstOrDefault(s => s.StateID == location.StateProvince.StateID);
            this.populating = false;
        }

        /// <summary>True when the required fields and the country are filled; flashes the first one missing.</summary>
        public bool IsValid()
        {
            // Whitespace-only text counts as missing; the first empty field in table order is the
            // one flagged.
            Control missing = fields.Take(requiredFields).Select(f => (Control)this.textBoxes[f[0]]).FirstOrDefault(t => t.Text.Trim().Length == 0);
            // The country is checked only when all four text fields are filled, and the state is
            // never required.
            if (missing == null && this.comboBoxCountry.SelectedItem == null)
            {
                missing = this.comboBoxCountry;
            }
            if (missing != null)
            {
                missing.Focus();
                ControlHelper.HighlightRequiredControl(missing, Color.Red);
            }
            return missing == null;
        }

        /// <summary>Writes the edited values into the location, creating it when null.</summary>
        public void Collect(ref LocationInfo location)
        {
            if (location == null)
            {
                // Passed by ref so the caller receives the new object.
                location = new LocationInfo();
            }
            foreach (var textBox in this.textBoxes)
            {
                // Values are stored trimmed; an empty box stores an empty string.
                typeof(LocationInfo).GetProperty(textBox.Key).SetValue(location, textBox.Value.Text.Trim(), null);
            }
            // No selection gives an empty RegionInfo or RegionStateInfo rather than null.
            location.Country = this.comboBoxCountry.SelectedItem as RegionInfo ?? new RegionInfo();
            location.StateProvince = this.comboBoxState.SelectedItem as RegionStateInfo ?? new RegionStateInfo();
        }
    }
}
