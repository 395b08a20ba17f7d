using System.IO;
using LANDAVEL.Client.Config;
using Microsoft.Win32;
using Newtonsoft.Json;
using TalneVan.Helpers;

namespace LANDAVEL.Client.Framework.Helpers
{
    /// <summary>
    /// All settings of the client programs to and from a folder: the user's registry settings as regkey_&lt;n&gt;.reg
    /// (regedit format) and the machine-wide GlobalConfigInfo as GlobalConfig.json.
    /// </summary>
    public static class AppSettingsHelper
    {
        /// <summary>The HKCU keys exported, regkey_1.reg first.</summary>
        private static readonly string[] registryKeys = { @"Software\LANDAVELSoftware" };
        private const string GLOBALCONFIG_FILENAME = "GlobalConfig.json";

        public static void ExportConfiguration(string folder)
        {
            for (int k = 0; k < registryKeys.Length; k++)
            {
                RegistryHelper.ExportKey(Registry.CurrentUser, registryKeys[k], Path.Combine(folder, string.Format("regkey_{0}.reg", k + 1)));
            }
            GlobalConfigInfo config = new GlobalConfigInfo();
            config.Load();
            File.WriteAllText(Path.Combine(folder, GLOBALCONFIG_FILENAME), JsonConvert.SerializeObject(config, Formatting.Indented));
        }

        public static void ImportConfiguration(string folder)
        {
            foreach (string regFile in Directory.GetFiles(folder, "*regkey_*.reg"))
            {
                RegistryHelper.ImportRegFile(regFile);
            }
            string configFile = Path.Combine(folder, GLOBALCONFIG_FILENAME);
            if (File.Exists(configFile))
            {
                GlobalConfigInfo config = new GlobalConfigInfo();
                JsonConvert.PopulateObject(File.ReadAllText(configFile), config);
                config.Save();
            }
        }
    }
}
