/*
 * Lets the user pick which configuration sections to export or import and a path, in a mode fixed
 * by the constructor's flag. SetParameters pushes a parameter object into the check boxes and
 * radio buttons, and GetParamters reads them back together with the path. In export mode, Load
 * fills in the Personal folder and then restores saved values from the registry. RestoreChoice
 * reads those values and RememberChoice writes them, both under the current user's rootPath plus
 * this control's Name.
 */
using static LANDAVEL.Client.EntityModel.LANDAVELDelegates;
using LANDAVEL.Client.EntityModel.Parameters;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows.Forms;

namespace LANDAVEL.Client.Framework.UI.Controls
{
	public partial class CfgExportImpotCtl : IxvoTia.Controls.AsyncControl
	{
		/// <summary>
		/// False unless the flag constructor sets it, so the parameterless constructor gives export
		/// mode with a folder picker.
		/// </summary>
		public bool isImport;
		/// <summary>
		/// Invoked only in import mode after a file is chosen, with a one-element array holding the
		/// file name.
		/// </summary>
		public ActionFired OnBrowseCommited;
		/// <summary>
		/// Relative to HKEY_CURRENT_USER; each control's Name is appended, so controls with
		/// different Names keep separate settings.
		/// </summary>
		private string rootPath = @"Software\LANDAVELSoftware\TalneVan\ReportFilters";

		/// <summary>
		/// True only while RestoreChoice runs.
		/// </summary>
		public bool IsLoading { get; set; }

		public CfgExportImpotCtl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Only the open-file dialog is configured here, because export mode uses the folder dialog
		/// instead.
		/// </summary>
		public CfgExportImpotCtl(bool isImport)
			: this()
		{
			this.isImport = isImport;
			openFileDialog1.Title = "Select configuration package to import";
			openFileDialog1.Multiselect = false;
			openFileDialog1.Filter = "Configuration apckages (*.fcfg)|*.fcfg";
			openFileDialog1.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		}

		public void SetParameters(CfgExportImportParameters Parameters)
		{
			checkBoxAccounting.Checked = Parameters.Accounting;
			checkBoxVendors.Checked = Parameters.AccountingVendors;
			checkBoxInventory.Checked = Parameters.AccountingInventory;
			checkBoxLabor.Checked = Parameters.AccountingLaborSettings;
			checkBoxMaterials.Checked = Parameters.AccountingMaterialList;
			radioButtonMaterialsAll.Checked = Parameters.AccountingMaterialListAll;
			checkBoxReportsCfg.Checked = Parameters.ReportsConfig;

			// A false flag both unchecks and disables its box, so an import can only select
			// sections the parameters mark true; both material radio buttons follow the material
			// list flag.
			if (isImport)
			{
				checkBoxAccounting.Enabled = Parameters.Accounting;
				checkBoxVendors.Enabled = Parameters.AccountingVendors;
				checkBoxInventory.Enabled = Parameters.AccountingInventory;
				checkBoxLabor.Enabled = Parameters.AccountingLaborSettings;
				checkBoxMaterials.Enabled = Parameters.AccountingMaterialList;
				radioButtonMaterialsAll.Enabled = Parameters.AccountingMaterialList;
				radioButtonMaterialsInv.Enabled = Parameters.AccountingMaterialList;
				checkBoxReportsCfg.Enabled = Parameters.ReportsConfig;
			}
		}

		/// <summary>
		/// The path lands in ImportFilePath or ExportPath depending on mode, and the other field is
		/// left unset.
		/// </summary>
		public CfgExportImportParameters GetParamters()
		{
			CfgExportImportParameters param = new CfgExportImportParameters()
			{
				Accounting = checkBoxAccounting.Checked,
				AccountingVendors = checkBoxVendors.Checked,
				AccountingInventory = checkBoxInventory.Checked,
				AccountingLaborSettings = checkBoxLabor.Checked,
				AccountingMaterialList = checkBoxMaterials.Checked,
				AccountingMaterialListAll = radioButtonMaterialsAll.Checked,
				ReportsConfig = checkBoxReportsCfg.Checked
			};

			if (isImport)
			{
				param.ImportFilePath = textBox1.Text;
			}
			else
			{
				param.ExportPath = textBox1.Text;
			}

			return param;
		}

		private void CfgExportImpotCtl_Load(object sender, EventArgs e)
		{
			// In export mode an empty path defaults to the Personal folder, which the saved value
			// may replace in RestoreChoice.
			if (string.IsNullOrEmpty(textBox1.Text) && !(isImport))
			{
				folderBrowserDialog1.SelectedPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				textBox1.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}

			// Import mode relabels the path and returns early, so it never restores saved choices.
			if (isImport)
			{
				labelFile.Text = "Specify file for import";
				return;
			}

			RestoreChoice();
		}

		/// <summary>
		/// Stores one string value per direct child, named after that child, for the types below.
		/// Matching is by exact type, so subclasses and nested controls are skipped.
		/// </summary>
		public void RememberChoice()
		{
			try
			{
				string regPath = Path.Combine(rootPath, this.Name);
				RegistryKey rKey = Registry.CurrentUser.OpenSubKey(regPath, true);
				// The key is created on first save so that later opens find it.
				if (rKey == null)
				{
					rKey = Registry.CurrentUser.CreateSubKey(regPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
				}

				foreach (Control cntrl in this.Controls)
				{
					if (cntrl.GetType() == typeof(DateTimePicker))
					{
						rKey.SetValue(cntrl.Name, (cntrl as DateTimePicker).Value.ToString(), RegistryValueKind.String);
					}
					if (cntrl.GetType() == typeof(ComboBox))
					{
						rKey.SetValue(cntrl.Name, (cntrl as ComboBox).Text.Trim(), RegistryValueKind.String);
					}
					if (cntrl.GetType() == typeof(TextBox))
					{
						rKey.SetValue(cntrl.Name, (cntrl as TextBox).Text.Trim(), RegistryValueKind.String);
					}
					if (cntrl.GetType() == typeof(CheckBox))
					{
						rKey.SetValue(cntrl.Name, (cntrl as CheckBox).Checked.ToString(), RegistryValueKind.String);
					}
					if (cntrl.GetType() == typeof(RadioButton))
					{
						rKey.SetValue(cntrl.Name, (cntrl as RadioButton).Checked.ToString(), RegistryValueKind.String);
					}
					if (cntrl.GetType() == typeof(TrackBar))
					{
						// TrackBar and NumericUpDown numbers are stored as text too, and
						// RestoreChoice parses them back.
						rKey.SetValue(cntrl.Name, (cntrl as TrackBar).Value, RegistryValueKind.String);
					}
					if (cntrl.GetType() == typeof(NumericUpDown))
					{
						rKey.SetValue(cntrl.Name, (cntrl as NumericUpDown).Value, RegistryValueKind.String);
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is swallowed either way, going to the failure event if it has
				// handlers and otherwise to a message box.
				if (RememberChoiceFailed != null)
				{
					RememberChoiceFailed(this, new EventArgs());
				}
				else
				{
					MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Returns true whenever the key exists, even if no stored value matches a control.
		/// </summary>
		public bool RestoreChoice()
		{
			IsLoading = true;
			bool returnValue = false;
			try
			{
				string regPath = Path.Combine(rootPath, this.Name);
				RegistryKey rKey = Registry.CurrentUser.OpenSubKey(regPath, true);
				if (rKey != null)
				{
					returnValue = true;

					foreach (Control cntrl in this.Controls)
					{
						// Values are looked up by control Name, and a control with no stored value
						// keeps its current state.
						object val = rKey.GetValue(cntrl.Name);
						if (val != null)
						{
							if (cntrl.GetType() == typeof(DateTimePicker))
							{
								DateTime date = DateTime.MinValue;
								if (DateTime.TryParse(val.ToString(), out date))
								{
									(cntrl as DateTimePicker).Value = date;
								}
							}
							if (cntrl.GetType() == typeof(ComboBox))
							{
								(cntrl as ComboBox).Text = val.ToString();
							}
							if (cntrl.GetType() == typeof(TextBox))
							{
								(cntrl as TextBox).Text = val.ToString();
							}
							if (cntrl.GetType() == typeof(CheckBox))
							{
								bool check = false;
								// Boolean values are written as "True" or "False"; text that does
								// not parse is ignored rather than thrown on.
								if (bool.TryParse(val.ToString(), out check))
								{
									(cntrl as CheckBox).Checked = Convert.ToBoolean(val);
								}
							}
							if (cntrl.GetType() == typeof(RadioButton))
							{
								bool checkR = false;
								if (bool.TryParse(val.ToString(), out checkR))
								{
									(cntrl as RadioButton).Checked = Convert.ToBoolean(val);
								}
							}
							if (cntrl.GetType() == typeof(TrackBar))
							{
								int pos = (cntrl as TrackBar).Minimum;
								// Out-of-range numbers are clamped. For example, with Minimum 0
								// and Maximum 10, a stored "15" becomes 10.
								if (int.TryParse(val.ToString(), out pos))
								{
									if (pos < (cntrl as TrackBar).Minimum) { pos = (cntrl as TrackBar).Minimum; }
									if (pos > (cntrl as TrackBar).Maximum) { pos = (cntrl as TrackBar).Maximum; }
									(cntrl as TrackBar).Value = pos;
								}
							}
							if (cntrl.GetType() == typeof(NumericUpDown))
							{
								// The value is parsed as a double, clamped, then converted to
								// decimal for the control.
								double pos = (double)(cntrl as NumericUpDown).Minimum;
								if (double.TryParse(val.ToString(), out pos))
								{
									if (pos < (double)(cntrl as NumericUpDown).Minimum) { pos = (double)(cntrl as NumericUpDown).Minimum; }
									if (pos > (double)(cntrl as NumericUpDown).Maximum) { pos = (double)(cntrl as NumericUpDown).Maximum; }
									(cntrl as NumericUpDown).Value = Convert.ToDecimal(pos);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				if (RestoreChoiceFailed != null)
				{
					RestoreChoiceFailed(this, new EventArgs());
				}
				else
				{
					MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			// Placed after the catch, so the flag is cleared even when restoring fails.
			IsLoading = false;
			return returnValue;
		}

		private event EventHandler<EventArgs> RestoreChoiceFailed;
		private event EventHandler<EventArgs> RememberChoiceFailed;

		/// <summary>
		/// Import mode opens the file dialog at the Personal folder on every click, while export
		/// mode keeps the folder dialog's last selection.
		/// </summary>
		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			if (isImport)
			{
				openFileDialog1.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					textBox1.Text = openFileDialog1.FileName;
					if (OnBrowseCommited != null)
					{
						OnBrowseCommited(new object[] { openFileDialog1.FileName });
					}
				}
			}
			else
			{
				if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
				{
					textBox1.Text = folderBrowserDialog1.SelectedPath;
				}
			}
		}

	}
}
