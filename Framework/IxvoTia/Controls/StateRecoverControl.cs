/*
 * A base control that saves the values of its child input controls to the current user's registry
 * and loads them back later. It also defines virtual hooks that derived controls override. Values
 * are stored under RootPath joined with the control's Name, one string value for each child, named
 * after that child. RememberChoice writes the values, RestoreChoice reads them and applies them,
 * and ClearChoice deletes the whole key. In RememberChoice and RestoreChoice, any exception stops
 * the rest of the pass. The failure then goes to the matching private event if it has a handler,
 * or is shown in a message box otherwise.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using TalneVan.Helpers;

namespace IxvoTia.Controls
{
    public class StateRecoverControl : AsyncControl
    {
        /// <summary>
        /// The virtual members below have neutral defaults: no data, always valid, no remembered
        /// flag, and empty actions. A derived control replaces only the ones it needs.
        /// </summary>
        public virtual object[] CollectData()
        {
            return null;
        }

        public virtual bool ValidateCtl()
        {
            return true;
        }

        public virtual void SetRememberTheChoiceFlag(bool val)
        {
        }

        public virtual bool GetRememberTheChoiceFlag()
        {
            return false;
        }

        public virtual void DropToDefault()
        {
        }

        public virtual void ShowDescription()
        {
        }

        public virtual void Populate(object[] parameters)
        {
        }

        /// <summary>
        /// These events are checked in the catch blocks. When one has a handler, that handler
        /// replaces the error message box.
        /// </summary>
        private event EventHandler<EventArgs> RestoreChoiceFailed;
        private event EventHandler<EventArgs> RememberChoiceFailed;

        /// <summary>
        /// A path relative to HKEY_CURRENT_USER. Each control gets its own subkey, named after the
        /// control.
        /// </summary>
        public string RootPath => $@"Software\LANDAVELSoftware\TalneVan\SavedControls";

        public void RememberChoice()
        {
            try
            {
                // Controls with the same Name share one subkey, so their saved values can
                // overwrite each other.
                string basePath = Path.Combine(RootPath, Name);
                RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(basePath, true);
                if (key == null)
                {
                    // The key is created with read-write rights when it does not exist yet, so the
                    // first save works.
                    key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(basePath, RegistryKeyPermissionCheck.ReadWriteSubTree);
                }
                // Only direct children are looked at. Controls inside panels or group boxes on
                // this control are not saved.
                foreach (Control ctl in Controls)
                {
                    // The exact type must match, so a control derived from one of these types is
                    // skipped. Two children with the same Name write to the same value, and the
                    // later one wins.
                    if (ctl.GetType() == typeof(DateTimePicker))
                    {
                        // Every value is stored as text, so the date uses DateTime's
                        // current-culture string and booleans become "True"/"False".
                        key.SetValue(ctl.Name, (ctl as DateTimePicker).Value.ToString(), RegistryValueKind.String);
                    }
                    if (ctl.GetType() == typeof(ComboBox))
                    {
                        key.SetValue(ctl.Name, (ctl as ComboBox).Text.Trim(), RegistryValueKind.String);
                    }
                    if (ctl.GetType() == typeof(TextBox))
                    {
                        key.SetValue(ctl.Name, (ctl as TextBox).Text.Trim(), RegistryValueKind.String);
                    }
                    if (ctl.GetType() == typeof(CheckBox))
                    {
                        key.SetValue(ctl.Name, (ctl as CheckBox).Checked.ToString(), RegistryValueKind.String);
                    }
                    if (ctl.GetType() == typeof(RadioButton))
                    {
                        key.SetValue(ctl.Name, (ctl as RadioButton).Checked.ToString(), RegistryValueKind.String);
                    }
                    if (ctl.GetType() == typeof(TrackBar))
                    {
                        key.SetValue(ctl.Name, (ctl as TrackBar).Value.ToString(), RegistryValueKind.String);
                    }
                    if (ctl.GetType() == typeof(NumericUpDown))
                    {
                        key.SetValue(ctl.Name, (ctl as NumericUpDown).Value.ToString(), RegistryValueKind.String);
                    }
                }
            }
            catch (Exception ex)
            {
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

        public void RestoreChoice()
        {
            try
            {
                string basePath = Path.Combine(RootPath, Name);
                // A missing key means nothing has been saved yet, and the children are left as
                // they are.
                RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(basePath, true);
                if (key != null)
                {
                    foreach (Control ctl in Controls)
                    {
                        // A child with no saved value under its Name keeps its current state.
                        object val = key.GetValue(ctl.Name);
                        if (val != null)
                        {
                            if (ctl.GetType() == typeof(DateTimePicker))
                            {
                                DateTime parsedDateTime = DateTime.MinValue;
                                // Text that fails to parse as a date is ignored, and the picker
                                // keeps its value.
                                if (DateTime.TryParse(val.ToString(), out parsedDateTime))
                                {
                                    (ctl as DateTimePicker).Value = parsedDateTime;
                                    
                                }
                            }
                            if (ctl.GetType() == typeof(ComboBox))
                            {
                                (ctl as ComboBox).Text = val.ToString();
                            }
                            if (ctl.GetType() == typeof(TextBox))
                            {
                                (ctl as TextBox).Text = val.ToString();
                            }
                            if (ctl.GetType() == typeof(CheckBox))
                            {
                                bool isBool = false;
                                // bool.TryParse ignores case, so both "True" and "true" restore
                                // the checked state.
                                if (bool.TryParse(val.ToString(), out isBool))
                                {
                                    (ctl as CheckBox).Checked = Convert.ToBoolean(val);
                                }
                            }
                            if (ctl.GetType() == typeof(RadioButton))
                            {
                                bool isBool = false;
                                if (bool.TryParse(val.ToString(), out isBool))
                                {
                                    (ctl as RadioButton).Checked = Convert.ToBoolean(val);
                                }
                            }
                            if (ctl.GetType() == typeof(TrackBar))
                            {
                                int parseVal = (ctl as TrackBar).Minimum;
                                // Stored numbers are clamped to the track bar's current range
                                // before being set. Example: with Minimum 0 and Maximum 10, a
                                // saved "15" becomes 10 and "-3" becomes 0.
                                if (int.TryParse(val.ToString(), out parseVal))
                                {
                                    if (parseVal < (ctl as TrackBar).Minimum)
                                    {
                                        parseVal = (ctl as TrackBar).Minimum;    
                                    }
                                    if (parseVal > (ctl as TrackBar).Maximum)
                                    {
                                        parseVal = (ctl as TrackBar).Maximum;    
                                    }
                                    (ctl as TrackBar).Value = parseVal;
                                }
                            }
                            if (ctl.GetType() == typeof(NumericUpDown))
                            {
                                // The saved decimal text is parsed as a double, clamped to
                                // Minimum..Maximum the same way, and cast back to decimal for
                                // Value.
                                double parseVal = (double)(ctl as NumericUpDown).Minimum;
                                if (double.TryParse(val.ToString(), out parseVal))
                                {
                                    if (parseVal < (double)(ctl as NumericUpDown).Minimum)
                                    {
                                        parseVal = (double)(ctl as NumericUpDown).Minimum;
                                    }
                                    if (parseVal > (double)(ctl as NumericUpDown).Maximum)
                                    {
                                        parseVal = (double)(ctl as NumericUpDown).Maximum;
                                    }
                                    (ctl as NumericUpDown).Value = (decimal)parseVal;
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
        }

        public void ClearChoice()
        {
            // Removes this control's whole subkey through RegistryHelper.DeleteKey. Later
            // RestoreChoice calls will then find no key and change nothing.
            RegistryHelper.DeleteKey(Microsoft.Win32.Registry.CurrentUser, Path.Combine(RootPath, Name));
        }
    }
}
