using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using LANDAVEL.Client.Config;
using LANDAVEL.Client.Reports.Model;
using LANDAVEL.Client.Reports.Model.Enum;

using TalneVan.Helpers;

using Microsoft.Win32;

namespace LANDAVEL.Client.Reports.Controllers
{
    using Reports = LANDAVEL.Client.Reports.Model.Enum.Reports;

    /// <summary>
    /// Reads and saves the report settings.
    /// </summary>
    public class ReportSettingsController
    {
        #region Properties
        /// <summary>
        /// Gets or sets the path of the file with report settings.
        /// </summary>
        public string SettingsFilePath { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportSettingsController"/> class.
        /// </summary>
        /// <param name="settingsFilePath">The path to the file with report settings.</param>
        public ReportSettingsController(string settingsFilePath)
        {
            this.SettingsFilePath = settingsFilePath;
        }

        /// <summary>
        /// Normilizes the value of the attribute of the report filter item.
        /// </summary>
        /// <param name="val">The original value.</param>
        /// <returns>The normilized value.</returns>
        private string NormilizeValue(string val)
        {
            string result = val;
            // Only values starting with "#" are treated as tokens; any other value is returned
            // unchanged.
            if (val.StartsWith("#"))
            {
                int offset = 0;
                // A suffix after "-" is a year offset, so "#year-2" gives the current year minus
                // 2. A suffix that does not parse leaves the offset at 0.
                if (val.Contains("-"))
                {
                    int.TryParse(val.Split('-')[1], out offset);
                    val = val.Split('-')[0];
                }

                // The token is matched without its offset. An unknown token falls to the default
                // and returns the original text, suffix included.
                switch (val)
                {
                    case "#year":
                        result = string.Format("{0}", DateTime.Now.Year - offset);
                        break;
                    case "#all":
                        // Null stands for no restriction on this attribute.
                        result = null;
                        break;
                    default:
                        //do nothing
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <param name="controlName">Name of the control.</param>
        /// <returns></returns>
        public List<ReportSettingsItemInfo> GetSettings(string controlName)
        {
            List<ReportSettingsItemInfo> lst = new List<ReportSettingsItemInfo>();
            // A missing folder for the control yields an empty list rather than an error.
            if (Directory.Exists(Path.Combine(LANDAVELGlobal.ReportCfgPath, controlName)))
            {
                string[] regFiles = Directory.GetFiles(Path.Combine(LANDAVELGlobal.ReportCfgPath, controlName), "*.reg");

                foreach (string item in regFiles)
                {
                    // Ids are new GUIDs on every call, so they cannot identify the same file
                    // across calls.
                    lst.Add(new ReportSettingsItemInfo() { Id = Guid.NewGuid().ToString(), Title = Path.GetFileNameWithoutExtension(item), RegFilePath = item });
                }
            }

            return lst;
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <param name="report">The report.</param>
        public List<ReportSettingsItemInfo> GetSettings(Reports report)
        {
            List<ReportSettingsItemInfo> lst = new List<ReportSettingsItemInfo>();
            XmlDocument doc = new XmlDocument();
            doc.Load(this.SettingsFilePath);

            // Blocks are matched by the integer value of the report enum, so renumbering the enum
            // breaks existing settings files.
            XmlNode settingsBlockNode = doc.SelectSingleNode(string.Format("descendant::settingsblock[reportid='{0}']", (int)report));
            if (settingsBlockNode != null)
            {
                XmlNodeList settingsNodeList = settingsBlockNode.SelectNodes("descendant::settingslist");
                foreach (XmlNode settingsNode in settingsNodeList)
                {
                    ReportSettingsItemInfo cfg = new ReportSettingsItemInfo();
                    // Each settingslist element must contain id and title elements, otherwise
                    // reading them throws.
                    cfg.Id = settingsNode.SelectSingleNode("descendant::id").InnerText;
                    cfg.Title = settingsNode.SelectSingleNode("descendant::title").InnerText;
                    foreach (XmlElement attrNode in settingsNode.SelectNodes("descendant::attribute"))
                    {
                        string attrName = attrNode.SelectSingleNode("descendant::name").InnerText;
                        List<string> vars = new List<string>();
                        foreach (XmlNode varNode in attrNode.SelectNodes("descendant::value"))
                        {
                            vars.Add(this.NormilizeValue(varNode.InnerText));
                        }

                        cfg.Attributes.Add(attrName, vars.ToArray());
                    }

                    lst.Add(cfg);
                }
            }

            return lst;
        }

        /// <summary>
        /// Saves the report params (registry).
        /// </summary>
        /// <param name="controlName">Name of the control.</param>
        /// <param name="filePath">The file path.</param>
        public void SaveSettings(string controlName, string filePath)
        {
            // Exports the control's subkey under the current user's hive to the given file.
            RegistryHelper.ExportKey(Registry.CurrentUser, Path.Combine(@"Software\LANDAVELSoftware\TalneVan\ReportFilters", controlName), filePath);
        }
        #endregion
    }
}
