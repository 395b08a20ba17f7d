/*
 * Newtonsoft.Json holds the machine-wide settings: Load overlays the file's values onto the
 * current object, and Save writes all public properties back, indented. A missing file leaves the
 * object as it is. The permission enums are written as numbers by default, so combined flags keep
 * their bits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using LANDAVEL.Client.EntityModel;
using Newtonsoft.Json;

namespace LANDAVEL.Client.Config
{
    /// <summary>The machine-wide settings of the client programs, kept in GlobalConfig.json under ROOT_FOLDER.</summary>
    public class GlobalConfigInfo
    {
        public bool EnableProxy { get; set; }
        public string ProxyAddress { get; set; }
        public int ProxyPort { get; set; }
        public bool EnableProxyCredentials { get; set; }
        public string ProxyUsername { get; set; }
        public string ProxyPassword { get; set; }
        public bool EnableQA { get; set; }
        public bool ForceSearchTextToCutLog { get; set; }
        public bool EnablePanicModeUpdate { get; set; }
        public bool UseColoredAuthors { get; set; }
        /// <summary>Colours of the authors' patterns, by AuthorInfo.Code4.</summary>
        public Dictionary<string, AuthorColor> ColoredAuthors { get; set; } = new Dictionary<string, AuthorColor>();
        public string LogoPath { get; set; }
        /// <summary>
        /// Stored as a flag combination, for example 3 meaning EmployeeRestrictedMode plus
        /// CanEditGlobalCfgGeneral.
        /// </summary>
        public PermissionCategoriesLANDAVELClient EffectivePermissions { get; set; }
        public ReportPermissions EffectiveReportPermissions { get; set; }

        private static string SettingsFile
        {
            get { return Path.Combine(LANDAVELClientFolders.ROOT_FOLDER, "GlobalConfig.json"); }
        }

        public void Load()
        {
            if (File.Exists(SettingsFile))
            {
                // PopulateObject adds into an existing dictionary instead of replacing it, so
                // without this Clear, authors absent from the file would survive a reload.
                ColoredAuthors.Clear();
                // Properties absent from the file keep their current values.
                JsonConvert.PopulateObject(File.ReadAllText(SettingsFile), this);
            }
        }

        public void Save()
        {
            // The whole file is replaced; WriteAllText throws when ROOT_FOLDER does not exist,
            // since nothing here creates it.
            File.WriteAllText(SettingsFile, JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }

    public class AuthorColor
    {
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public bool IsBold { get; set; }
    }

    /// <summary>Permissions of the client (bit flags of GlobalConfigInfo.EffectivePermissions).</summary>
    [Flags]
    public enum PermissionCategoriesLANDAVELClient
    {
        /// <summary>
        /// Each value is its own bit, so the flags combine with | and are tested with &amp;.
        /// </summary>
        None = 0,
        EmployeeRestrictedMode = 1,
        CanEditGlobalCfgGeneral = 2
    }

    /// <summary>The masks the settings dialog tests GlobalConfigInfo.EffectivePermissions with.</summary>
    public static class ClientMasks
    {
        /// <summary>
        /// The mask equals the single CanEditGlobalCfgGeneral flag.
        /// </summary>
        public const PermissionCategoriesLANDAVELClient CanEditGlobalCfgGeneral = PermissionCategoriesLANDAVELClient.CanEditGlobalCfgGeneral;
    }
}
