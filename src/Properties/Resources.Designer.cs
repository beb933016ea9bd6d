namespace Obledor.Backup.Properties {
    using System;
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up the images in Resources.resx.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Obledor.Backup.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap backup_16 {
            get {
                object obj = ResourceManager.GetObject("backup_16");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap backup_48 {
            get {
                object obj = ResourceManager.GetObject("backup_48");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap delete_16 {
            get {
                object obj = ResourceManager.GetObject("delete_16");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap delete_48 {
            get {
                object obj = ResourceManager.GetObject("delete_48");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap hide_details_16 {
            get {
                object obj = ResourceManager.GetObject("hide_details_16");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap listbg {
            get {
                object obj = ResourceManager.GetObject("listbg");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap log_16 {
            get {
                object obj = ResourceManager.GetObject("log_16");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap log_48 {
            get {
                object obj = ResourceManager.GetObject("log_48");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap new_16 {
            get {
                object obj = ResourceManager.GetObject("new_16");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap new_48 {
            get {
                object obj = ResourceManager.GetObject("new_48");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap restore_16 {
            get {
                object obj = ResourceManager.GetObject("restore_16");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap restore_48 {
            get {
                object obj = ResourceManager.GetObject("restore_48");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap schedule_16 {
            get {
                object obj = ResourceManager.GetObject("schedule_16");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap schedule_48 {
            get {
                object obj = ResourceManager.GetObject("schedule_48");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap show_details_16 {
            get {
                object obj = ResourceManager.GetObject("show_details_16");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap usage_16 {
            get {
                object obj = ResourceManager.GetObject("usage_16");
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap usage_48 {
            get {
                object obj = ResourceManager.GetObject("usage_48");
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
