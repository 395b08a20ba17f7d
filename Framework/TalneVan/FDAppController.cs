using System;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel.Enum;

namespace TalneVan
{
    /// <summary>What the client knows of the installed FilmDesign (FD) and sets in it.</summary>
    public class FDAppController
    {
        /// <summary>The installed FD edition (FD Pro first); Launcher when no FD edition is installed.</summary>
        public static LANDAVELApplications ObtainFDEdition()
        {
            string edition = FDFolders.ObtainFDEditionName();
            return edition == null ? LANDAVELApplications.Launcher : (LANDAVELApplications)Enum.Parse(typeof(LANDAVELApplications), edition);
        }
    }
}
