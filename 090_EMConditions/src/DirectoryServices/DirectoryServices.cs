/*
 * Serves localized strings and small bitmaps from the embedded resource set
 * "EMConditions.DirectoryServices.DirectoryServices" through static read-only properties. Each
 * property passes a fixed key and the culture held in Culture to one shared ResourceManager, which
 * is created on first use and then reused. While Culture is null, ResourceManager looks up
 * resources for the current thread's UI culture. Setting Culture changes what every later lookup
 * returns, because all properties read the same static field. The class holds no instance state.
 */
namespace EMConditions.DirectoryServices {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DirectoryServices {
        
        /// <summary>
        /// Cached manager, null until the ResourceManager property is first read; every lookup in
        /// this class goes through it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default; a null culture passed to GetString or GetObject makes ResourceManager
        /// use the current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor has no body and no instance members exist, so creating an instance is
        /// never needed for a lookup.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DirectoryServices() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Not locked, so concurrent first reads may each build a manager; the last
                // assignment is the one kept and returned afterwards.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource name in this assembly, or
                    // lookups throw MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EMConditions.DirectoryServices.DirectoryServices", typeof(DirectoryServices).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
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
        /// GetString returns null when the key is absent from the resolved culture and all its
        /// fallbacks, so callers can receive null text.
        /// </summary>
        internal static string BrowseForestForDomainsTitle {
            get {
                return ResourceManager.GetString("BrowseForestForDomainsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each key is a literal string that must match an entry in the resource file exactly;
        /// renaming the entry without changing the literal makes this property return null.
        /// </summary>
        internal static string ClientComputerOUMembershipActionCaption {
            get {
                return ResourceManager.GetString("ClientComputerOUMembershipActionCaption", resourceCulture);
            }
        }
        
        internal static string ClientComputerOUMembershipActionDescription {
            get {
                return ResourceManager.GetString("ClientComputerOUMembershipActionDescription", resourceCulture);
            }
        }
        
        internal static string ClientComputerOUMembershipActionName {
            get {
                return ResourceManager.GetString("ClientComputerOUMembershipActionName", resourceCulture);
            }
        }
        
        internal static string ClientComputerOUMembershipActionTitle {
            get {
                return ResourceManager.GetString("ClientComputerOUMembershipActionTitle", resourceCulture);
            }
        }
        
        internal static string ClientComputerOUMembershipPageName {
            get {
                return ResourceManager.GetString("ClientComputerOUMembershipPageName", resourceCulture);
            }
        }
        
        internal static string ComputerOUMembershipActionCaption {
            get {
                return ResourceManager.GetString("ComputerOUMembershipActionCaption", resourceCulture);
            }
        }
        
        internal static string ComputerOUMembershipActionDescription {
            get {
                return ResourceManager.GetString("ComputerOUMembershipActionDescription", resourceCulture);
            }
        }
        
        internal static string ComputerOUMembershipActionName {
            get {
                return ResourceManager.GetString("ComputerOUMembershipActionName", resourceCulture);
            }
        }
        
        internal static string ComputerOUMembershipActionTitle {
            get {
                return ResourceManager.GetString("ComputerOUMembershipActionTitle", resourceCulture);
            }
        }
        
        internal static string ComputerOUMembershipDescription {
            get {
                return ResourceManager.GetString("ComputerOUMembershipDescription", resourceCulture);
            }
        }
        
        internal static string ComputerOUMembershipPageName {
            get {
                return ResourceManager.GetString("ComputerOUMembershipPageName", resourceCulture);
            }
        }
        
        internal static string NoSitesFoundMessage {
            get {
                return ResourceManager.GetString("NoSitesFoundMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetObject returns object, so the cast throws InvalidCastException if the entry is not a
        /// Bitmap; a missing entry gives null, which passes the cast.
        /// </summary>
        internal static System.Drawing.Bitmap organisational_unit_16 {
            get {
                object obj = ResourceManager.GetObject("organisational_unit_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A separate resource entry, not a greyed copy of the image above; both entries must
        /// exist.
        /// </summary>
        internal static System.Drawing.Bitmap organisational_unit_16_inactive {
            get {
                object obj = ResourceManager.GetObject("organisational_unit_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string OUMembershipActionCaption {
            get {
                return ResourceManager.GetString("OUMembershipActionCaption", resourceCulture);
            }
        }
        
        internal static string OUMembershipActionDescription {
            get {
                return ResourceManager.GetString("OUMembershipActionDescription", resourceCulture);
            }
        }
        
        internal static string OUMembershipActionName {
            get {
                return ResourceManager.GetString("OUMembershipActionName", resourceCulture);
            }
        }
        
        internal static string OUMembershipActionTitle {
            get {
                return ResourceManager.GetString("OUMembershipActionTitle", resourceCulture);
            }
        }
        
        internal static string OUMembershipDescription {
            get {
                return ResourceManager.GetString("OUMembershipDescription", resourceCulture);
            }
        }
        
        internal static string OUMembershipErrorMessage {
            get {
                return ResourceManager.GetString("OUMembershipErrorMessage", resourceCulture);
            }
        }
        
        internal static string OUMembershipPageName {
            get {
                return ResourceManager.GetString("OUMembershipPageName", resourceCulture);
            }
        }
        
        internal static string SiteMembershipActionCaption {
            get {
                return ResourceManager.GetString("SiteMembershipActionCaption", resourceCulture);
            }
        }
        
        internal static string SiteMembershipActionDescription {
            get {
                return ResourceManager.GetString("SiteMembershipActionDescription", resourceCulture);
            }
        }
        
        internal static string SiteMembershipActionName {
            get {
                return ResourceManager.GetString("SiteMembershipActionName", resourceCulture);
            }
        }
        
        internal static string SiteMembershipActionTitle {
            get {
                return ResourceManager.GetString("SiteMembershipActionTitle", resourceCulture);
            }
        }
        
        internal static string SiteMembershipDescription {
            get {
                return ResourceManager.GetString("SiteMembershipDescription", resourceCulture);
            }
        }
        
        internal static string SiteMembershipErrorMessage {
            get {
                return ResourceManager.GetString("SiteMembershipErrorMessage", resourceCulture);
            }
        }
        
        internal static string SiteMembershipPageName {
            get {
                return ResourceManager.GetString("SiteMembershipPageName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same lookup pattern as the other images: fixed key, shared culture, cast to Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap sites_16 {
            get {
                object obj = ResourceManager.GetObject("sites_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sites_16_inactive {
            get {
                object obj = ResourceManager.GetObject("sites_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
