using System;

namespace LANDAVEL.Client.EntityModel.Enum
{
    /// <summary>
    /// Landavel packages enumerator.
    /// </summary>
    public enum LANDAVELApplications
    {
        #region LANDAVEL Applications

        LANDAVELAdmin,
        LANDAVELClient,
        FVDIGate,
        LANDAVELAccounting,
        LANDAVELImportTool,
        FDPro,
        FDMax,
        FDBasic,
        VinylDesign,
        TechSupport,
        LANDAVELReportingSystem,

        #endregion

        #region External applications

        LANDAVELServer = 50,
        LANDAVELUnknown = 100,

        #endregion

        #region AFFILIATE APPLICATIONS

        DorraTix = 200,
        DigitalDesigns = 201,

        /// <summary>
        /// Id can be modified by admin via LANDAVEL Admin
        /// </summary>
        DigitalDesigns2 = 202,

        /// <summary>
        /// Id can be modified by admin via LANDAVEL Admin
        /// </summary>
        DigitalDesigns3 = 203

        #endregion


    }
}
