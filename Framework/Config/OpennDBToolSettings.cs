/*
 * Stores iGate's settings under HKCU: each public string or bool property becomes a value named
 * after the property, found by reflection, so a new property of either type is saved without
 * further code. The UIKeys texts go into a sub-key, one value per key. Load overlays only the
 * values that are present and leaves defaults for the rest. Save writes every property and text
 * but never deletes values.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Win32;
using TalneVan.Helpers;

namespace LANDAVEL.Client.Config
{
    /// <summary>
    /// The user's settings of iGate, the second, public user interface: one string value per property under
    /// HKCU\Software\LANDAVELSoftware\TalneVan\iGate, and the UI texts iGate lets the shop rename in its UIKeys sub-key.
    /// </summary>
    public class OpennDBToolSettings
    {
        private const string settingsPath = @"Software\LANDAVELSoftware\TalneVan\iGate";
        private const string uiKeysPath = settingsPath + @"\UIKeys";

        public string FormTitle { get; set; }
        public bool RememberLastKit { get; set; }
        public bool AccessPublicPatterns { get; set; }
        public bool ForceVin { get; set; }
        public bool DisableSkipButton { get; set; }
        public bool AutoVin { get; set; }
        public bool RememberVin { get; set; }
        public bool DisableAutoVinButton { get; set; }
        /// <summary>Pattern types (PatternTypeInfo.ShortName, comma-separated) shown as wireframe rather than solid.</summary>
        public string TypesStroke { get; set; }
        /// <summary>UI text of iGate by key.</summary>
        public Dictionary<string, string> UIKeys { get; set; }

        /// <summary>
        /// Non-null defaults, so Save has values and Load can Clear UIKeys straight away.
        /// </summary>
        public OpennDBToolSettings()
        {
            FormTitle = string.Empty;
            TypesStroke = string.Empty;
            UIKeys = new Dictionary<string, string>();
        }

        /// <summary>
        /// GetProperties lists public properties; UIKeys is left out because its type is a
        /// Dictionary, and any other type is skipped as well.
        /// </summary>
        private IEnumerable<PropertyInfo> Values()
        {
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                if (property.PropertyType == typeof(string) || property.PropertyType == typeof(bool))
                {
                    yield return property;
                }
            }
        }

        public void Load()
        {
            foreach (PropertyInfo property in Values())
            {
                object value = RegistryHelper.ReadKey(Registry.CurrentUser, settingsPath, property.Name);
                // A null result keeps the property's current value.
                if (value != null)
                {
                    // ChangeType turns stored text such as "True" into a bool; text that does not
                    // parse throws a FormatException and stops the rest of the load.
                    property.SetValue(this, Convert.ChangeType(value, property.PropertyType));
                }
            }
            // The dictionary is cleared first, so texts deleted from the registry do not linger
            // from an earlier load.
            UIKeys.Clear();
            // OpenSubKey returns null when the sub-key is missing, which leaves UIKeys empty.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(uiKeysPath))
            {
                if (key != null)
                {
                    foreach (string name in key.GetValueNames())
                    {
                        // Convert.ToString accepts a value of any registry kind.
                        UIKeys[name] = Convert.ToString(key.GetValue(name));
                    }
                }
            }
        }

        public void Save()
        {
            foreach (PropertyInfo property in Values())
            {
                // A null string property is written as an empty string.
                RegistryHelper.WriteKey(Registry.CurrentUser, settingsPath, property.Name, property.GetValue(this) ?? string.Empty);
            }
            // Only present entries are written, so keys removed from UIKeys keep their old
            // registry values.
            foreach (KeyValuePair<string, string> text in UIKeys)
            {
                RegistryHelper.WriteKey(Registry.CurrentUser, uiKeysPath, text.Key, text.Value);
            }
        }
    }
}
