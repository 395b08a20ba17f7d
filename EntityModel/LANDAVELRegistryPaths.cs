/*
 * Gathers registry key paths and a value name as static readonly strings. They cover this
 * product's own keys and the save and export dialog settings kept by several related desktop
 * applications.
 */
using System.IO;

namespace LANDAVEL.Client.EntityModel
{
    public static class LANDAVELRegistryPaths
    {
        public static readonly string LANDAVEL_Root = "LANDAVEL";
        public static readonly string LANDAVEL_RootAdmin = "Software\\LANDAVELSoftware\\Admin";
        public static readonly string iGateRoot = "Software\\LANDAVELSoftware\\LANDAVEL.Client.EntityModel\\iGate";

        /// <summary>
        /// Path.Combine uses the platform directory separator, which on Windows gives
        /// "LANDAVEL\CutsLinker", a valid relative registry path under a root key.
        /// </summary>
        public static readonly string CutsLinker_Root = Path.Combine(LANDAVEL_Root, "CutsLinker");
        /// <summary>
        /// This is a value name to read under CutsLinker_Root, not a key path.
        /// </summary>
        public static readonly string CutsLinker_Template_KeyName = "TemplatePath";

        public static readonly string FD40ProSavePath = "Software\\Cibercat\\FilmDesign 4.0\\DlgSettings\\DlgGuardarFitxer\\Save";
        public static readonly string FD40ProExportPath = "Software\\Cibercat\\FilmDesign 4.0\\DlgSettings\\DlgGuardarFitxer\\Export";

        public static readonly string FD40MaxSavePath = "Software\\Cibercat\\FilmDesign MAX 4.0\\DlgSettings\\DlgGuardarFitxer\\Save";
        public static readonly string FD40MaxExportPath = "Software\\Cibercat\\FilmDesign MAX 4.0\\DlgSettings\\DlgGuardarFitxer\\Export";

        public static readonly string IVS40SavePath = "Software\\Cibercat\\InvisiShield 4.0\\DlgSettings\\DlgGuardarFitxer\\Save";
        public static readonly string IVS40ExportPath = "Software\\Cibercat\\InvisiShield 4.0\\DlgSettings\\DlgGuardarFitxer\\Export";

    }
}
