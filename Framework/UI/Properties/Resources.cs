/*
 * Loads this library's embedded images by name through a single ResourceManager, which is created
 * on first use and kept in a static field. Each image property asks that manager for the object
 * stored under its name and casts it to Bitmap.
 */
using System.Drawing;
using System.Resources;

namespace LANDAVEL.Client.Framework.UI.Properties
{
    /// <summary>Images of the UI library (Resources.resx beside this file, embedded as LANDAVEL.Client.Framework.UI.Properties.Resources).</summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // The manager is built only on the first call; every later call returns the same
                // instance.
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("LANDAVEL.Client.Framework.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// GetObject gives null for a name that is not in the resources, and the cast lets that
        /// null through, so the caller receives null.
        /// </summary>
        internal static Bitmap add { get { return (Bitmap)ResourceManager.GetObject("add"); } }
        internal static Bitmap find { get { return (Bitmap)ResourceManager.GetObject("find"); } }
        internal static Bitmap world { get { return (Bitmap)ResourceManager.GetObject("world"); } }
        internal static Bitmap error { get { return (Bitmap)ResourceManager.GetObject("error"); } }
    }
}
