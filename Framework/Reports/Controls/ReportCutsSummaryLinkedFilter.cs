/*
 * Builds the inputs of a report filter on ReportPeriodFilter in a fixed order: period, working
 * hours, waste, model, waste-only flag, template and e-mail. The template list holds the names of
 * the XML files in the templates folder, without extension. CollectData reopens the chosen file,
 * deserializes it and packs all inputs into a positional array.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using LANDAVEL.Client.EntityModel;

namespace LANDAVEL.Client.Reports.Controls
{
    /// <summary>
    /// Filter of the report "Cuts summary linked" (CutsSummaryLinked): period, working hours, waste, model, and the
    /// linker template (an XML-serialized LinkerTemplateInfo in the templates folder), e-mail.
    /// </summary>
    public class ReportCutsSummaryLinkedFilter : ReportPeriodFilter
    {
        /// <summary>
        /// Kept so that CollectData can rebuild the chosen template's path.
        /// </summary>
        private readonly string templatesFolder;
        private DateTimePicker dateTimePickerTimeStart;
        private DateTimePicker dateTimePickerTimeFinish;
        private NumericUpDown numericUpDownWaste;
        private TextBox textBoxModel;
        private TextBox textBoxModelDescription;
        private ComboBox comboBoxTemplate;
        private CheckBox checkBoxWaste;

        public ReportCutsSummaryLinkedFilter(string accountingDbPath, string templatesFolder)
        {
            this.templatesFolder = templatesFolder;
            AddPeriod();
            // Only the time part is shown. The default is today at 08:00, and 17:00 for the end.
            dateTimePickerTimeStart = AddRow("Working hours from", new DateTimePicker { Name = "dateTimePickerTimeStart", Format = DateTimePickerFormat.Time, ShowUpDown = true, Value = DateTime.Today.AddHours(8) });
            dateTimePickerTimeFinish = AddRow("Working hours to", new DateTimePicker { Name = "dateTimePickerTimeFinish", Format = DateTimePickerFormat.Time, ShowUpDown = true, Value = DateTime.Today.AddHours(17) });
            // A NumericUpDown ranges 0..100 by default, and 0 is sent as "no waste" (see
            // CollectData).
            numericUpDownWaste = AddRow("Waste %", new NumericUpDown { Name = "numericUpDownWaste" });
            textBoxModel = AddRow("Model code", new TextBox { Name = "textBoxModel" });
            textBoxModelDescription = AddRow("Model description", new TextBox { Name = "textBoxModelDescription" });
            checkBoxWaste = AddRow("", new CheckBox { Name = "checkBoxWaste", Text = "Waste cuts only" });
            comboBoxTemplate = AddRow("Linker template", new ComboBox { Name = "comboBoxTemplate", DropDownStyle = ComboBoxStyle.DropDownList });
            // Directory.GetFiles throws when the folder does not exist, so the folder must exist
            // when the filter is built. The list is read once, in the constructor.
            comboBoxTemplate.Items.AddRange(Directory.GetFiles(templatesFolder, "*.xml").Select(Path.GetFileNameWithoutExtension).ToArray());
            AddEMail();
        }

        /// <summary>The input of ReportingOLEController.InnerBuildCutsSummaryLinkedReport.</summary>
        public override object[] CollectData()
        {
            LinkerTemplateInfo template = null;
            // Nothing selected leaves the template null. The drop-down list restricts Text to the
            // listed names.
            if (comboBoxTemplate.Text.Length > 0)
            {
                // The file is read again on every call, so its current contents are used.
                // Malformed XML makes Deserialize throw.
                using (var stream = File.OpenRead(Path.Combine(templatesFolder, comboBoxTemplate.Text + ".xml")))
                {
                    template = (LinkerTemplateInfo)new XmlSerializer(typeof(LinkerTemplateInfo)).Deserialize(stream);
                }
            }
            // The element order is the positional contract with the report builder, and the fourth
            // element is always null. Waste 5 is sent as the decimal 5, while 0 becomes null.
            // Texts are trimmed.
            return new object[] { FileNamePrefix, "Cuts summary", ReportsFolder, null, Start, Finish, dateTimePickerTimeStart.Value, dateTimePickerTimeFinish.Value,
                numericUpDownWaste.Value == 0 ? null : (object)numericUpDownWaste.Value, textBoxModel.Text.Trim(), textBoxModelDescription.Text.Trim(), template, checkBoxWaste.Checked, EMail };
        }
    }
}
