/*
 * Exposes the images of the Resources.resx resources as typed static properties, all read through
 * one lazily created ResourceManager with an optional culture override. Each property looks up its
 * image by name each time it is read, so the manager is the only thing kept here.
 */
namespace Landavel.Client.Console.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc. (Properties/Resources.resx beside it).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Created on the first read of ResourceManager and kept for the life of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until Culture is set; a null culture makes ResourceManager use the current UI
        /// culture for each lookup.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The base name must match the embedded resource's namespace and file name, or
                // every lookup below fails with MissingManifestResourceException.
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Landavel.Client.Console.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Setting this changes the culture of all later image lookups; images already fetched are
        /// not affected.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap ajax_loader_big {
            get {
                // A name missing from the resources gives null, which the cast passes through, so
                // the property returns null instead of throwing.
                object obj = ResourceManager.GetObject("ajax_loader_big", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Same pattern as every image property here: lookup by the exact resource name with the
        /// current culture override, then a cast to Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap arrow_left {
            get {
                object obj = ResourceManager.GetObject("arrow_left", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap chat {
            get {
                object obj = ResourceManager.GetObject("chat", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap close {
            get {
                object obj = ResourceManager.GetObject("close", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap cog {
            get {
                object obj = ResourceManager.GetObject("cog", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap control_play {
            get {
                object obj = ResourceManager.GetObject("control_play", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap customergreen {
            get {
                object obj = ResourceManager.GetObject("customergreen", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap database {
            get {
                object obj = ResourceManager.GetObject("database", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap dbupdate {
            get {
                object obj = ResourceManager.GetObject("dbupdate", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap exclamation {
            get {
                object obj = ResourceManager.GetObject("exclamation", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap report {
            get {
                object obj = ResourceManager.GetObject("report", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
