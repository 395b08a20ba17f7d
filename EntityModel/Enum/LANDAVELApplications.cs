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

        #region Other names of the applications

        Accounting = LANDAVELAccounting,
        ACCOUNTING = LANDAVELAccounting,
        Console = LANDAVELClient,
        Reports = LANDAVELReportingSystem,
        iGate = FVDIGate,
        FDPRO = FDPro,
        /// <summary>
        /// The first block runs 0 to 10 implicitly, so explicit numbering goes on at 11. Aliases
        /// share values, and Enum.ToString may return either name for a shared value.
        /// </summary>
        UI = 11,
        ClientV2 = 12,
        FD_ClientV2UI = 13,
        Launcher = 14,
        Nuke = 15,

        #endregion

        #region External applications

        LANDAVELServer = 50,
        LANDAVELUnknown = 100,

        #endregion

        #region AFFILIATE APPLICATIONS

        /// <summary>
        /// Affiliate applications use the 200 block.
        /// </summary>
        DorraTix = 200,
        DigitalDesigns = 201,

        /// <summary>
        /// Id can be modified by admin via LANDAVEL Admin
        /// </summary>
        DigitalDesigns2 = 202,

        /// <summary>
        /// Id can be modified by admin via LANDAVEL Admin
        /// </summary>
        DigitalDesigns3 = 203,

        PremiumShield = 204

        #endregion


    }
}
