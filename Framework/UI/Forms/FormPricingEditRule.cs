/*
 * Creates or edits one price table rule. On load it either builds a new rule for the table or
 * fetches the existing one from the price table service, then fills the controls. The isLoading
 * flag stops change tracking while the form fills its own controls, so only later edits set the
 * per-field flags and turn the matching labels green. On OK the inputs are validated, only flagged
 * fields are copied back onto Rule, and the whole rule is sent to the service before FormResult is
 * set to OK.
 */
namespace LANDAVEL.Client.Framework.UI.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using LANDAVEL.Client.EntityModel;
    using LANDAVEL.Client.Framework.Interfaces;
    using TalneVan;
    using LANDAVEL.Client.EntityModel.Enum;
    using System.Globalization;
    using System.Resources;

    public partial class FormPricingEditRule : Form
    {
        /// <summary>
        /// Rule being edited. It is null until Load runs, then holds either a fresh rule or the one
        /// returned by the service.
        /// </summary>
        public PriceTableItemInfo Rule { get; set; }

        /// <summary>
        /// Set to OK only after a successful save in buttonOK_Click; the Cancel path leaves it at
        /// its default.
        /// </summary>
        public DialogResult FormResult { get; set; }

        /// <summary>
        /// True from construction until the end of FormPricingEditRule_Load; while it is set, the
        /// text and selection handlers record no changes.
        /// </summary>
        private bool isLoading;

        private List<PatternTypeInfo> availableTypes;
        /// <summary>
        /// Per-field dirty flags. buttonOK_Click copies a control's value back onto Rule only when
        /// that control's flag is set.
        /// </summary>
        private bool ruleEntityValCahnged;
        private bool multiplierChanged;
        private bool valueToSddChanged;
        private bool perSQFTPriceCahnged;
        private bool titlePatternChanged;
        private bool descrPatternChanged;
        private IPriceTableService priceTableService;
        private Guid tableId;
        private string tableItemId;
        private ResourceManager resourceManager;
        private CultureInfo culture;

        public FormPricingEditRule()
        {
            // Set before InitializeComponent so events raised while controls are created and
            // filled are ignored.
            this.isLoading = true;

            this.InitializeComponent();
            this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            // The list shows FullName, while buttonOK_Click stores the selected item's ShortName
            // as EntityID.
            this.comboBox2.DisplayMember = "FullName";
            this.comboBox2.ValueMember = "ShortName";
        }

        /// <summary>
        /// A null or empty tableItemId makes Load build a new rule instead of fetching one.
        /// </summary>
        public FormPricingEditRule(
            string tableItemId,
            Guid tableId,
            IPriceTableService priceTableService,
            ResourceManager resourceManager,
            CultureInfo culture) : this()
        {
            this.tableItemId = tableItemId;
            this.tableId = tableId;
            this.priceTableService = priceTableService;
            this.resourceManager = resourceManager;
            this.culture = culture;
        }

        private void FormPricingEditRule_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.tableItemId))
            {
                // A new rule starts with a multiplier of 1 and the dialog's table id.
                this.Rule = new PriceTableItemInfo()
                {
                    PriceTableID = this.tableId.ToString(),
                    Miltiplier = 1
                };
            }
            else
            {
                this.Rule = this.priceTableService.GetPriceTableItem(this.tableItemId);
                // The table id is forced onto the fetched rule so it is saved under this dialog's
                // table.
                this.Rule.PriceTableID = this.tableId.ToString();
            }

            PopulateValues();

            // Flags are cleared after PopulateValues so that filling the controls does not count
            // as user edits.
            this.ruleEntityValCahnged = false;
            this.multiplierChanged = false;
            this.valueToSddChanged = false;
            this.perSQFTPriceCahnged = false;
            this.titlePatternChanged = false;
            this.descrPatternChanged = false;

            // CheckedChanged is not guarded by isLoading, so checking the box here enables the
            // price box and sets perSQFTPriceCahnged; the price is then re-read from the text box
            // on OK.
            if (this.Rule.PerSQFTPrice != 0)
            {
                this.checkBoxPerSQFTPrice.Checked = true;
            }
            else 
            {
                 // Checked is already false here, so no CheckedChanged fires and the text box must
                 // be disabled explicitly.
                 this.checkBoxPerSQFTPrice.Checked = false;
                this.textBoxPerSQFTPrice.Enabled = false;
            }

            if (!string.IsNullOrEmpty(this.Rule.TitlePattern))
            {
                this.textBoxTrimPattern.Text = this.Rule.TitlePattern;
            }

            if (!string.IsNullOrEmpty(this.Rule.DescrPattern))
            {
                this.textBoxDescriptionPattern.Text = this.Rule.DescrPattern;
            }

            // A null id gets a new Guid so the save call has one; otherwise the stored EntityValue
            // is written as the list text to pick the matching displayed entry.
            if (this.Rule.PriceTableItemID == null)
            {
                this.Rule.PriceTableItemID = Guid.NewGuid().ToString();
            }
            else
            {
                this.comboBox2.Text = this.Rule.EntityValue;
            }

            MeasureUnits measUnit = TalneVan.FDAppController.GetFDMeasureUnits();
            // Centimeter, meter and millimeter settings show a per square meter label, and any
            // other unit shows per square foot; only the label changes, not the stored price.
            if (measUnit == Client.EntityModel.Enum.MeasureUnits.Centimeter
                || measUnit == Client.EntityModel.Enum.MeasureUnits.Meter
                || measUnit == Client.EntityModel.Enum.MeasureUnits.Millimeter)
            {
                this.labelMeasureUnit.Text = "per m²";
            }
            else 
            {
                this.labelMeasureUnit.Text = "per sq ft";
            }

            // From here on, control changes count as user edits.
            this.isLoading = false;
        }

        /// <summary>
        /// Writes the numeric fields as text and rebinds the pattern type list for the rule's
        /// EntityID; Load calls it while isLoading is true.
        /// </summary>
        public void PopulateValues()
        {
            this.textBoxMultiplier.Text = this.Rule.Miltiplier.ToString();
            this.textBoxToAddValue.Text = this.Rule.ToAddValue.ToString();
            this.textBoxPerSQFTPrice.Text = this.Rule.PerSQFTPrice.ToString();

            // Populate the available pattern types
            this.availableTypes = this.priceTableService.GetPatternTypes(
                this.Rule.EntityID);

            this.comboBox2.DataSource = null;
            this.comboBox2.DataSource = availableTypes;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Validation shows its own message and focuses the bad field, so the click just
            // returns and the dialog stays open.
            if (!this.FormIsValid())
            {
                return;
            }

            // EntityID is always taken from the selected item. EntityValue is set only when the
            // user touched the list, and then it is the displayed FullName text.
            this.Rule.EntityID =
                ((PatternTypeInfo)this.comboBox2.SelectedItem).ShortName;
            if (this.ruleEntityValCahnged)
            {
                this.Rule.EntityValue = this.comboBox2.Text;
            }

            if (this.multiplierChanged)
            {
                this.Rule.Miltiplier = Convert.ToDouble(this.textBoxMultiplier.Text);
            }

            if (this.valueToSddChanged)
            {
                this.Rule.ToAddValue = Convert.ToDouble(this.textBoxToAddValue.Text);
            }

            if (this.perSQFTPriceCahnged)
            {
                // Unchecking the box stores 0, which Load reads back as no per-area price.
                this.Rule.PerSQFTPrice = this.checkBoxPerSQFTPrice.Checked
                    ? Convert.ToDouble(this.textBoxPerSQFTPrice.Text)
                    : 0.0;
            }

            if (this.titlePatternChanged)
            {
                // Patterns are stored trimmed and upper-cased, so " oak trim " becomes "OAK TRIM".
                this.Rule.TitlePattern = this.textBoxTrimPattern.Text.Trim().ToUpper();
            }

            if (this.descrPatternChanged)
            {
                this.Rule.DescrPattern = this.textBoxDescriptionPattern.Text.Trim().ToUpper();
            }

            // The same update call saves both new and existing rules.
            this.priceTableService.UpdatePriceTableItem(this.Rule);

            // The OK button has no DialogResult of its own, so this property is how a caller
            // learns the rule was saved.
            this.FormResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure. A pattern type must be
        /// selected, the per-area price must parse only when its box is checked, then the
        /// multiplier and the value to add must parse as doubles. Messages come from
        /// resourceManager in the given culture.
        /// </summary>
        private bool FormIsValid()
        {
            // Check the validity of the entered values
            if (this.comboBox2.SelectedItem == null)
            {
                MessageBox.Show(
                    this.resourceManager.GetString(
                        "msgPatternTypeNotSelected", this.culture),
                    this.resourceManager.GetString(
                        "lblError", this.culture),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                this.comboBox2.Focus();
                return false;
            }

            // since only receives the TryParse output; the parsed values are discarded and
            // converted again on OK.
            double since = 0.0;
            if (this.checkBoxPerSQFTPrice.Checked && 
                !double.TryParse(this.textBoxPerSQFTPrice.Text, out since))
            {
                MessageBox.Show(
                    this.resourceManager.GetString(
                        "msgPerAreaUnitPriceInvalid", this.culture),
                    this.resourceManager.GetString(
                        "lblError", this.culture),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                this.textBoxPerSQFTPrice.Focus();
                return false;
            }

            if (!double.TryParse(this.textBoxMultiplier.Text, out since))
            {
                MessageBox.Show(
                    this.resourceManager.GetString(
                        "msgMultiplierIsInvalid", this.culture),
                    this.resourceManager.GetString(
                        "lblError", this.culture),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                this.textBoxMultiplier.Focus();
                return false;
            }

            if (!double.TryParse(this.textBoxToAddValue.Text, out since))
            {
                MessageBox.Show(
                    this.resourceManager.GetString(
                        "msgValueToAddIsInvalid", this.culture),
                    this.resourceManager.GetString(
                        "lblError", this.culture),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                this.textBoxToAddValue.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// TextUpdate and SelectedIndexChanged both mark the entity value as changed and turn its
        /// label green.
        /// </summary>
        private void comboBox2_TextUpdate(object sender, EventArgs e)
        {
            if (!this.isLoading)
            {
                this.ruleEntityValCahnged = true;
                this.labelEntityValue.ForeColor = Color.Green;
            }
        }

        private void checkBoxPerSQFTPrice_CheckedChanged(object sender, EventArgs e)
        {
            // Runs even during loading. It makes the price box follow the check state and marks
            // the price as changed, because toggling alone changes the saved value.
            this.textBoxPerSQFTPrice.Enabled = ((CheckBox)sender).Checked;
            this.perSQFTPriceCahnged = true;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (!this.isLoading)
            {
                this.multiplierChanged = true;
                this.labelMiltiplier.ForeColor = Color.Green;
            }
        }

        /// <summary>
        /// Marks the value to add as edited once loading is over.
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            if (!this.isLoading)
            {
                this.valueToSddChanged = true;
                this.labelToAddValue.ForeColor = Color.Green;
            }
        }

        /// <summary>
        /// Unlike the other fields, the change colour goes on the check box text rather than on a
        /// label.
        /// </summary>
        private void textBoxPerSQFTPrice_TextChanged(object sender, EventArgs e)
        {
            if (!isLoading)
            {
                this.checkBoxPerSQFTPrice.ForeColor = Color.Green;
                this.perSQFTPriceCahnged = true;
            }
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.isLoading)
            {
                this.ruleEntityValCahnged = true;
                this.labelEntityValue.ForeColor = Color.Green;
            }
        }

        private void textBoxTrimPattern_TextChanged(object sender, EventArgs e)
        {
            if (!this.isLoading)
            {
                this.labelTrim.ForeColor = Color.Green;
                this.titlePatternChanged = true;
            }
        }

        /// <summary>
        /// Marks the description pattern as edited; text that is blank after trimming is saved as
        /// an empty pattern.
        /// </summary>
        private void textBoxDescriptionPattern_TextChanged(object sender, EventArgs e)
        {
            if (!this.isLoading)
            {
                this.labelDescription.ForeColor = Color.Green;
                this.descrPatternChanged = true;
            }
        }
    }
}
