using LANDAVEL.Client.Config;

namespace TalneVan.Helpers
{
    /// <summary>Working folders under ROOT_FOLDER shared by the client programs.</summary>
    public static class LANDAVELGlobal
    {
        /// <summary>Where a downloaded software patch waits to be installed.</summary>
        public static string SoftwareUpgradeCurrent { get { return LANDAVELClientFolders.Folder("SoftwareUpgrade", "Current"); } }

        /// <summary>Where installed patches are kept.</summary>
        public static string SoftwareUpgradePrevious { get { return LANDAVELClientFolders.Folder("SoftwareUpgrade", "Previous"); } }

        /// <summary>Saved report configurations: &lt;filter name&gt;\&lt;configuration&gt;.reg.</summary>
        public static string ReportCfgPath { get { return LANDAVELClientFolders.Folder("ReportCfg"); } }
    }
}
