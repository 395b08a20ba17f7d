using System;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
using Microsoft.Win32;
using TalneVan.Helpers;

namespace TalneVan
{
    /// <summary>What the client knows of the installed FilmDesign (FD) and sets in it.</summary>
    public partial class FDAppController
    {
        /// <summary>The installed FD edition (FD Pro first); Launcher when no FD edition is installed.</summary>
        public static LANDAVELApplications ObtainFDEdition()
        {
            string edition = FDFolders.ObtainFDEditionName();
            return edition == null ? LANDAVELApplications.Launcher : (LANDAVELApplications)Enum.Parse(typeof(LANDAVELApplications), edition);
        }

        /// <summary>Makes the folder the one FD's "Save" dialog opens in (FD's dialog settings in HKCU).</summary>
        public static void SetSaveDialogDefaultPath(string folder)
        {
            string key = ObtainFDEdition() == LANDAVELApplications.FDMax ? LANDAVELRegistryPaths.FD40MaxSavePath : LANDAVELRegistryPaths.FD40ProSavePath;
            RegistryHelper.WriteKey(Registry.CurrentUser, key, "Path", folder);
        }
    }
}
