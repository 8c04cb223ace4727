namespace dotTraf.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("dotTraf.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap blue {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("blue", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap calendar {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("calendar", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap computer {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("computer", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap green {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("green", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap orange {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("orange", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap page_white_world {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("page_white_world", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap red {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("red", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up the HTML template of a report.
        /// </summary>
        internal static string report {
            get {
                return ResourceManager.GetString("report", resourceCulture);
            }
        }
        
        internal static string szMsgFileNotFound {
            get {
                return ResourceManager.GetString("szMsgFileNotFound", resourceCulture);
            }
        }
        
        internal static string szMsgImportAborted {
            get {
                return ResourceManager.GetString("szMsgImportAborted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the message of a finished import; #records# stands for the count.
        /// </summary>
        internal static string szMsgImportSucceeded {
            get {
                return ResourceManager.GetString("szMsgImportSucceeded", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap user_gray {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("user_gray", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap yellow {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("yellow", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap zoom {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("zoom", resourceCulture)));
            }
        }
    }
}
