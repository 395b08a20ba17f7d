/*
 * Base user control for report filter panels that persists the values of its own child controls
 * per Windows user. Derived filters override CollectData, ValidateCtl, DropToDefault and
 * SetPredefinedSettings, while this class supplies saving and loading. RememberChoice writes each
 * supported control's value as a string named after the control under a subkey of the current user
 * hive; RestoreChoice reads them back, parsing and clamping them, and raises IsLoading meanwhile.
 * ClearChoice deletes that subkey and reapplies the first predefined settings entry. Save and
 * restore errors go to a private failure event if a handler is attached, otherwise to an error
 * message box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LANDAVEL.Client.Framework.Interfaces;
using LANDAVEL.Client.Framework.Services;
using LANDAVEL.Client.Reports.Model;
using LANDAVEL.Client.Reports.Model.Enum;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Model;
using Microsoft.Win32;
using System.IO;
using TalneVan.Helpers;

namespace LANDAVEL.Client.Reports.Controls
{
    public class ReportFilter : UserControl
    {

        public IPatternsService patternsService;

		/// <summary>
		/// Relative to HKEY_CURRENT_USER; the control's Name is appended, so two filters with the
		/// same Name share one subkey and overwrite each other's values.
		/// </summary>
		private string rootPath = @"Software\LANDAVELSoftware\TalneVan\ReportFilters";

		public LANDAVELDelegates.ActionFired OnRollWidthsClick { get; set; }
		public List<RollWidthRoundingRule> RollWidthsRules { get; set; }
		public Dictionary<string, double[]> RollWidthsByTypes { get; set; }
		private event EventHandler<EventArgs> RestoreChoiceFailed;
		private event EventHandler<EventArgs> RememberChoiceFailed;

		public bool IsLoading { get; set; }
		/// <summary>The run is asked for by Send to E-mail: the report goes to the filter's e-mail.</summary>
		public bool ForceEmailOnly { get; set; }
		
		public List<LANDAVEL.Client.Reports.Model.ReportSettingsItemInfo> PredefinedSettings { get; set; }

        public ReportFilter()
        {
            patternsService = new PatternsService();
        }

        /// <summary>
        /// Flashes the control twice in the given color: four 50 ms sleeps block the UI thread for
        /// about 200 ms, and Refresh is needed because the blocked message loop would not repaint
        /// otherwise.
        /// </summary>
        public void HighlightRequiredControl(Control ctl, Color color)
        {
            
            for (var i = 0; i < 2; i++)
            {
                var c = ctl.BackColor;
                ctl.BackColor = color;
                ctl.Refresh();
                System.Threading.Thread.Sleep(50);
                ctl.BackColor = c;
                ctl.Refresh();
                System.Threading.Thread.Sleep(50);
            }
        }

        public Model.Enum.Reports Report { get; set; }

        /// <summary>
        /// Base returns null; derived filters supply the report parameters.
        /// </summary>
        public virtual object[] CollectData()
        {
            return null;
        }
		
       public virtual bool ValidateCtl()
        {
            return true;
        }
		
		public virtual void DropToDefault()
		{
		}
		
		public virtual void SetPredefinedSettings(ReportSettingsItemInfo settings)
		{
		}
        #region Remember Restore User Choice
        /// <summary>
        /// Opens the subkey for writing and creates it on first use, then saves one string value
        /// per control.
        /// </summary>
        public void RememberChoice()
        {
			try
			{
			var keyPath = Path.Combine(rootPath, this.Name);
			RegistryKey regKey = Registry.CurrentUser.OpenSubKey(keyPath, true);
			if(regKey==null)
			{
				regKey = Registry.CurrentUser.CreateSubKey(keyPath,RegistryKeyPermissionCheck.ReadWriteSubTree);
			}
            // Only direct children are visited and the type must match exactly, so controls inside
            // panels or group boxes, or subclasses of these types, are neither saved nor restored.
            foreach (Control ctl in this.Controls)
            {
                if (ctl.GetType() == typeof(DateTimePicker))
                {
                    // Written with the current culture's format; RestoreChoice parses it with the
                    // current culture, so a date saved under another culture may fail to parse and
                    // leave the picker unchanged.
                    regKey.SetValue(ctl.Name, (ctl as DateTimePicker).Value.ToString(), RegistryValueKind.String);
                }

                if (ctl.GetType() == typeof(ComboBox))
                {
                    regKey.SetValue(ctl.Name, (ctl as ComboBox).Text.Trim(), RegistryValueKind.String);
                }

                if (ctl.GetType() == typeof(TextBox))
                {
                    regKey.SetValue(ctl.Name, (ctl as TextBox).Text.Trim(), RegistryValueKind.String);
                }
                if (ctl.GetType() == typeof(CheckBox))
                {
                    regKey.SetValue(ctl.Name, (ctl as CheckBox).Checked.ToString(), RegistryValueKind.String);
                }
                if (ctl.GetType() == typeof(RadioButton))
                {
                    regKey.SetValue(ctl.Name, (ctl as RadioButton).Checked.ToString(), RegistryValueKind.String);
                }
                if (ctl.GetType() == typeof(TrackBar))
                {
                    regKey.SetValue(ctl.Name, (ctl as TrackBar).Value.ToString(), RegistryValueKind.String);
                }
                if (ctl.GetType() == typeof(NumericUpDown))
                {
                    regKey.SetValue(ctl.Name, (ctl as NumericUpDown).Value.ToString(), RegistryValueKind.String);
                }
            }
            regKey.Close();
			}
			catch (Exception ex)
			{
				// With a handler attached the error is passed on silently; otherwise the user sees
				// the exception message.
				if (RememberChoiceFailed != null)
					RememberChoiceFailed(this, new EventArgs());
				else
				{
					MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
        }

		/// <summary>
		/// Returns true whenever the subkey exists, even if none of its values match a current
		/// control name.
		/// </summary>
		public bool RestoreChoice()
        {
			// Lets derived filters' change handlers tell restored values from user edits while
			// values are being set.
			IsLoading = true;
			bool userChoiceIsFound = false;

			try
			{
			var keyPath = Path.Combine(rootPath, this.Name);

			RegistryKey regKey = Registry.CurrentUser.OpenSubKey(keyPath, true);
			if (regKey != null)
			{
				userChoiceIsFound = true;

				foreach (Control ctl in this.Controls)
				{
					var value = regKey.GetValue(ctl.Name);
					if (value != null)
					{
						if (ctl.GetType() == typeof(DateTimePicker))
						{
							DateTime theDate = DateTime.MinValue;
							if (DateTime.TryParse(value.ToString(), out theDate))
							{
								(ctl as DateTimePicker).Value = theDate;
							}
						}

						if (ctl.GetType() == typeof(ComboBox))
						{
								(ctl as ComboBox).Text = value.ToString();
						}

						if (ctl.GetType() == typeof(TextBox))
						{
							(ctl as TextBox).Text = value.ToString();
						}
						if (ctl.GetType() == typeof(CheckBox))
						{
							bool bBool = false;
							// TryParse only accepts "True" or "False" (any case), so
							// Convert.ToBoolean runs only on text it can read.
							if (bool.TryParse(value.ToString(), out bBool))
								(ctl as CheckBox).Checked = Convert.ToBoolean(value);
						}

						if (ctl.GetType() == typeof(RadioButton))
						{
							bool bBool = false;
							if (bool.TryParse(value.ToString(), out bBool))
								(ctl as RadioButton).Checked = Convert.ToBoolean(value);
						}

						if (ctl.GetType() == typeof(TrackBar))
						{
							// A stored value outside the range is clamped rather than rejected:
							// "15" with Maximum 10 sets the bar to 10.
							int intTmp = (ctl as TrackBar).Minimum;
							if (int.TryParse(value.ToString(), out intTmp))
							{
								if (intTmp < (ctl as TrackBar).Minimum)
									intTmp = (ctl as TrackBar).Minimum;
								if (intTmp > (ctl as TrackBar).Maximum)
									intTmp = (ctl as TrackBar).Maximum;
								(ctl as TrackBar).Value = intTmp;
							}
						}

						if (ctl.GetType() == typeof(NumericUpDown))
						{
							// Parsed through double and clamped the same way: "250" with Maximum
							// 100 sets 100; text that fails to parse leaves the value as it was.
							double intTmp = (double)(ctl as NumericUpDown).Minimum;
							if (double.TryParse(value.ToString(), out intTmp))
							{
								if (intTmp < (double)(ctl as NumericUpDown).Minimum)
									intTmp = (double)(ctl as NumericUpDown).Minimum;
								if (intTmp > (double)(ctl as NumericUpDown).Maximum)
									intTmp = (double)(ctl as NumericUpDown).Maximum;
								(ctl as NumericUpDown).Value = (decimal)intTmp;
							}
						}
					}
				}
			}
			}
			catch (Exception ex)
			{
				if (RestoreChoiceFailed != null)
					RestoreChoiceFailed(this, new EventArgs());
				else
				{
					MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			// Placed after the catch so the flag is cleared even when restoring fails.
			IsLoading = false;
			return userChoiceIsFound;
        }
		
		public void ClearChoice()
		{
			// After deletion the next RestoreChoice returns false; predefined settings are applied
			// only if the list has at least one entry.
			var keyPath = Path.Combine(rootPath, this.Name);
			RegistryHelper.DeleteKey(Microsoft.Win32.Registry.CurrentUser, keyPath);
			if (PredefinedSettings != null && PredefinedSettings.Count > 0)
			{
				SetPredefinedSettings(PredefinedSettings[0]);
			}
		}
        #endregion
    }
}
