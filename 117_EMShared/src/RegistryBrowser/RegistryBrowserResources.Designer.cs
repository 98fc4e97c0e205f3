namespace RegistryBrowser {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RegistryBrowserResources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RegistryBrowserResources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RegistryBrowser.RegistryBrowserResources", typeof(RegistryBrowserResources).Assembly);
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
        ///   Looks up a localized string similar to (Default).
        /// </summary>
        internal static string DefaultValueName {
            get {
                return ResourceManager.GetString("DefaultValueName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Computer.
        /// </summary>
        internal static string RegTreeRootComputer {
            get {
                return ResourceManager.GetString("RegTreeRootComputer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry browse failed.
        /// </summary>
        internal static string RegistryBrowseFailedText {
            get {
                return ResourceManager.GetString("RegistryBrowseFailedText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The key {0} could not be opened: {1}.
        /// </summary>
        internal static string RegistryOpenKeyErrorTitle {
            get {
                return ResourceManager.GetString("RegistryOpenKeyErrorTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The registry of the remote computer could not be browsed.
        /// </summary>
        internal static string RemoteRegistryBrowseFailedErrMessage {
            get {
                return ResourceManager.GetString("RemoteRegistryBrowseFailedErrMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You do not have permission to read this key..
        /// </summary>
        internal static string SecruityErrorText {
            get {
                return ResourceManager.GetString("SecruityErrorText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Security.
        /// </summary>
        internal static string SecruityErrorTitle {
            get {
                return ResourceManager.GetString("SecruityErrorTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to (value not set).
        /// </summary>
        internal static string ValueNotSetValue {
            get {
                return ResourceManager.GetString("ValueNotSetValue", resourceCulture);
            }
        }
    }
}
