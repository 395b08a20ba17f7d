using System;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
using Microsoft.Win32;
using TalneVan.Helpers;

namespace TalneVan
{
    public partial class FDAppController
    {
        /// <summary>The measure units FD works in (its "MeasureUnits" setting beside its save path); inches until FD sets them.</summary>
        public static MeasureUnits GetFDMeasureUnits()
        {
            object units = RegistryHelper.ReadKey(Registry.CurrentUser, ObtainFDEdition() == LANDAVELApplications.FDMax ? LANDAVELRegistryPaths.FD40MaxSavePath : LANDAVELRegistryPaths.FD40ProSavePath, "MeasureUnits");
            MeasureUnits result;
            return units != null && Enum.TryParse(units.ToString(), true, out result) ? result : MeasureUnits.In;
        }
    }
}
