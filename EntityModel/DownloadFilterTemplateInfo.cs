/*
 * Names a reusable download filter. Each new template gets its own TemplateID, an empty
 * DownloadFilter and EnableBuild set true, while IsDefault starts false.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class DownloadFilterTemplateInfo : LANDAVELBaseInfo
    {
        public DownloadFilterTemplateInfo()
        {
            TemplateID = Guid.NewGuid();
            DownloadFilter = new DownloadFilterInfo();
            EnableBuild = true;
        }

        public Guid TemplateID { get; set; }
        public string Title { get; set; }
        public DownloadFilterInfo DownloadFilter { get; set; }
        public bool EnableBuild { get; set; }
        public bool IsDefault { get; set; }
    }
}
