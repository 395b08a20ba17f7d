/*
 * Lazily creates one ResourceManager over this assembly's embedded resources and exposes typed
 * getters over it. Each getter looks its entry up by a fixed name every time it is read. A name
 * missing from the resources gives null, and an entry that is not a bitmap makes the cast throw.
 */
using System.Drawing;
using System.Resources;

namespace LANDAVEL.Client.Reports.Properties
{
    /// <summary>Images and texts of the report tool (Resources.resx beside this file).</summary>
    internal static class Resources
    {
        /// <summary>
        /// Created on the first read of ResourceManager and reused on every later read.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // The base name must match the full name of the embedded resources; otherwise
                    // the lookups below cannot find them.
                    resourceMan = new ResourceManager("LANDAVEL.Client.Reports.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Each image is fetched by a literal equal to the property name, so renaming an entry
        /// means changing both the property and its string.
        /// </summary>
        internal static Bitmap fvdlogo { get { return (Bitmap)ResourceManager.GetObject("fvdlogo"); } }
        internal static Bitmap control_play { get { return (Bitmap)ResourceManager.GetObject("control_play"); } }
        internal static Bitmap csv { get { return (Bitmap)ResourceManager.GetObject("csv"); } }
        internal static Bitmap pdf { get { return (Bitmap)ResourceManager.GetObject("pdf"); } }
        internal static Bitmap excel { get { return (Bitmap)ResourceManager.GetObject("excel"); } }
        internal static Bitmap envelope { get { return (Bitmap)ResourceManager.GetObject("envelope"); } }
        internal static Bitmap money_dollar { get { return (Bitmap)ResourceManager.GetObject("money_dollar"); } }
        internal static Bitmap page_white_gear { get { return (Bitmap)ResourceManager.GetObject("page_white_gear"); } }
        internal static Bitmap cross { get { return (Bitmap)ResourceManager.GetObject("cross"); } }

        /// <summary>Body of the mail a report is sent with: #report# = the report, #contact# = the sender.</summary>
        internal static string Report_mailtemplate { get { return ResourceManager.GetString("Report_mailtemplate"); } }
    }
}
