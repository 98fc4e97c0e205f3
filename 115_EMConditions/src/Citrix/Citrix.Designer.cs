namespace EMConditions.Citrix {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Citrix {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Citrix() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EMConditions.Citrix.Citrix", typeof(Citrix).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Citrix Client Settings.
        /// </summary>
        internal static string CitrixClientSettingsConditionCaption {
            get {
                return ResourceManager.GetString("CitrixClientSettingsConditionCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Matches the Citrix client: its operating system, type, version, encryption level and the NetScaler gateway it connects through..
        /// </summary>
        internal static string CitrixClientSettingsDescription {
            get {
                return ResourceManager.GetString("CitrixClientSettingsDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Citrix Client Settings.
        /// </summary>
        internal static string CitrixClientSettingsName {
            get {
                return ResourceManager.GetString("CitrixClientSettingsName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Citrix Client Settings.
        /// </summary>
        internal static string CitrixClientSettingsPageTitle {
            get {
                return ResourceManager.GetString("CitrixClientSettingsPageTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter a version of up to four numbers separated by dots, for example 14.1.0.0.
        /// </summary>
        internal static string CitrixClientVersionError {
            get {
                return ResourceManager.GetString("CitrixClientVersionError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Citrix vDisk.
        /// </summary>
        internal static string CitrixVDiskConditionCaption {
            get {
                return ResourceManager.GetString("CitrixVDiskConditionCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Matches whether the computer runs from a Citrix Provisioning Services vDisk, and in which mode..
        /// </summary>
        internal static string CitrixVDiskConditionsDescription {
            get {
                return ResourceManager.GetString("CitrixVDiskConditionsDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Citrix vDisk.
        /// </summary>
        internal static string CitrixVDiskConditionsName {
            get {
                return ResourceManager.GetString("CitrixVDiskConditionsName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Choose whether a vDisk must be in use, and in which mode..
        /// </summary>
        internal static string CitrixVDiskPageDescription {
            get {
                return ResourceManager.GetString("CitrixVDiskPageDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Citrix vDisk.
        /// </summary>
        internal static string CitrixVDiskPageHeading {
            get {
                return ResourceManager.GetString("CitrixVDiskPageHeading", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Citrix vDisk.
        /// </summary>
        internal static string CitrixVDiskPageTitle {
            get {
                return ResourceManager.GetString("CitrixVDiskPageTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   A blank 16x16 placeholder: the image itself is not part of the sources.
        /// </summary>
        internal static global::System.Drawing.Bitmap citrix_16 {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }

        /// <summary>
        ///   A blank 16x16 placeholder: the image itself is not part of the sources.
        /// </summary>
        internal static global::System.Drawing.Bitmap citrix_16_inactive {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
    }
}
