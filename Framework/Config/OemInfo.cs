using System;
using System.Collections.Generic;
using System.IO;

namespace LANDAVEL.Client.Config
{
    /// <summary>
    /// The OEM branding of an installation: oem.txt beside the programs, one key=value a line
    /// (productname, codename, companyname, url, rootpath).
    /// </summary>
    public class OemInfo
    {
        public string ProductName { get; private set; }
        public string CodeName { get; private set; }
        public string CompanyName { get; private set; }
        public string Url { get; private set; }

        /// <summary>rootpath: the folder all data folders derive from; relative to the program folder when not rooted.</summary>
        internal string RootPath { get; private set; }

        public OemInfo()
        {
            ProductName = "LANDAVEL";
            CodeName = "LANDAVEL";
            CompanyName = "LANDAVEL Software";
            RootPath = "root";
        }

        public OemInfo(string oemTxtPath) : this()
        {
            if (!File.Exists(oemTxtPath))
            {
                return;
            }
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in File.ReadAllLines(oemTxtPath))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
            string value;
            if (values.TryGetValue("productname", out value)) ProductName = value;
            if (values.TryGetValue("codename", out value)) CodeName = value;
            if (values.TryGetValue("companyname", out value)) CompanyName = value;
            if (values.TryGetValue("url", out value)) Url = value;
            if (values.TryGetValue("rootpath", out value) && value.Length > 0) RootPath = value;
        }
    }
}
