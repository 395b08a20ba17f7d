using System.IO;
using LANDAVEL.Client.EntityModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LANDAVEL.Client.Config
{
    /// <summary>The addresses of the vendor's sites and server for one configuration (release, test, ...).</summary>
    public class ClientConfiguration
    {
        public string Name { get; set; }
        public string WebsiteURL { get; set; }
        public string WebChatURL { get; set; }
        public string WebProfileURL { get; set; }

        /// <summary>Base address of the vendor's web server.</summary>
        public string ServerURL { get; set; } = "http://127.0.0.1:8740/";
    }

    public static class ClientConfigurationHelper
    {
        public const string CONFIGURATION_FILENAME = "clientconfig.json";

        /// <summary>
        /// Fills Singleton&lt;ClientConfiguration&gt;.Instance with the configuration configName (null: the file's
        /// Default) of clientconfig.json beside the programs.
        /// </summary>
        public static void ApplyConfiguration(string configName)
        {
            string file = Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, CONFIGURATION_FILENAME);
            if (!File.Exists(file))
            {
                return;
            }
            JObject configurations = JObject.Parse(File.ReadAllText(file));
            string name = configName ?? (string)configurations["Default"];
            JToken configuration = configurations["Configurations"][name];
            if (configuration == null)
            {
                throw new InvalidDataException(string.Format("Configuration {0} not found in {1}", name, file));
            }
            var instance = Singleton<ClientConfiguration>.Instance;
            JsonConvert.PopulateObject(configuration.ToString(), instance);
            instance.Name = name;
        }
    }
}
