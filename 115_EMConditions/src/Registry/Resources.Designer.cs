namespace EMConditions.Registry {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EMConditions.Registry.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to contains.
        /// </summary>
        internal static string Contains {
            get {
                return ResourceManager.GetString("Contains", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Decimal.
        /// </summary>
        internal static string Decimal {
            get {
                return ResourceManager.GetString("Decimal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter a decimal number from 0 to 4294967295..
        /// </summary>
        internal static string DecimalDwordError {
            get {
                return ResourceManager.GetString("DecimalDwordError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter a decimal number from 0 to 18446744073709551615..
        /// </summary>
        internal static string DecimalQwordError {
            get {
                return ResourceManager.GetString("DecimalQwordError", resourceCulture);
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
        ///   Looks up a localized string similar to does not exist.
        /// </summary>
        internal static string DoesNotExist {
            get {
                return ResourceManager.GetString("DoesNotExist", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to equal to.
        /// </summary>
        internal static string EqualTo {
            get {
                return ResourceManager.GetString("EqualTo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to exists.
        /// </summary>
        internal static string Exists {
            get {
                return ResourceManager.GetString("Exists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to greater than.
        /// </summary>
        internal static string GreaterThan {
            get {
                return ResourceManager.GetString("GreaterThan", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to greater than or equal to.
        /// </summary>
        internal static string GreaterThanOrEqualTo {
            get {
                return ResourceManager.GetString("GreaterThanOrEqualTo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hexadecimal.
        /// </summary>
        internal static string Hexadecimal {
            get {
                return ResourceManager.GetString("Hexadecimal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to HKEY_CLASSES_ROOT.
        /// </summary>
        internal static string HkeyClassesRoot {
            get {
                return ResourceManager.GetString("HkeyClassesRoot", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to HKEY_CURRENT_CONFIG.
        /// </summary>
        internal static string HkeyCurrentConfig {
            get {
                return ResourceManager.GetString("HkeyCurrentConfig", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to HKEY_CURRENT_USER.
        /// </summary>
        internal static string HkeyCurrentUser {
            get {
                return ResourceManager.GetString("HkeyCurrentUser", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to HKEY_LOCAL_MACHINE.
        /// </summary>
        internal static string HkeyLocalMachine {
            get {
                return ResourceManager.GetString("HkeyLocalMachine", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to HKEY_USERS.
        /// </summary>
        internal static string HkeyUsers {
            get {
                return ResourceManager.GetString("HkeyUsers", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to less than.
        /// </summary>
        internal static string LessThan {
            get {
                return ResourceManager.GetString("LessThan", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to less than or equal to.
        /// </summary>
        internal static string LessThanOrEqualTo {
            get {
                return ResourceManager.GetString("LessThanOrEqualTo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to must exist.
        /// </summary>
        internal static string MustExist {
            get {
                return ResourceManager.GetString("MustExist", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to does not contain.
        /// </summary>
        internal static string NotContains {
            get {
                return ResourceManager.GetString("NotContains", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to not equal to.
        /// </summary>
        internal static string NotEqualTo {
            get {
                return ResourceManager.GetString("NotEqualTo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to REG_BINARY.
        /// </summary>
        internal static string RegBinary {
            get {
                return ResourceManager.GetString("RegBinary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to REG_DWORD.
        /// </summary>
        internal static string RegDword {
            get {
                return ResourceManager.GetString("RegDword", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to REG_EXPAND_SZ.
        /// </summary>
        internal static string RegExpandSz {
            get {
                return ResourceManager.GetString("RegExpandSz", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to REG_MULTI_SZ.
        /// </summary>
        internal static string RegMultiSz {
            get {
                return ResourceManager.GetString("RegMultiSz", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to REG_QWORD.
        /// </summary>
        internal static string RegQword {
            get {
                return ResourceManager.GetString("RegQword", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to REG_SZ.
        /// </summary>
        internal static string RegSz {
            get {
                return ResourceManager.GetString("RegSz", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to contains sub keys.
        /// </summary>
        internal static string RegistryKeyContainsSubKeys {
            get {
                return ResourceManager.GetString("RegistryKeyContainsSubKeys", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry key exists.
        /// </summary>
        internal static string RegistryKeyExists {
            get {
                return ResourceManager.GetString("RegistryKeyExists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry Key.
        /// </summary>
        internal static string RegistryKeyExistsCaption {
            get {
                return ResourceManager.GetString("RegistryKeyExistsCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tests whether a registry key exists or has sub keys..
        /// </summary>
        internal static string RegistryKeyExistsDescription {
            get {
                return ResourceManager.GetString("RegistryKeyExistsDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry Key.
        /// </summary>
        internal static string RegistryKeyExistsName {
            get {
                return ResourceManager.GetString("RegistryKeyExistsName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry key &quot;{0}&quot; {1}.
        /// </summary>
        internal static string RegistryKeyNameFormatA {
            get {
                return ResourceManager.GetString("RegistryKeyNameFormatA", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry key &quot;{0}\{1}&quot; {2}.
        /// </summary>
        internal static string RegistryKeyNameFormatB {
            get {
                return ResourceManager.GetString("RegistryKeyNameFormatB", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry value.
        /// </summary>
        internal static string RegistryValueExists {
            get {
                return ResourceManager.GetString("RegistryValueExists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry Value.
        /// </summary>
        internal static string RegistryValueExistsCaption {
            get {
                return ResourceManager.GetString("RegistryValueExistsCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tests whether a registry value exists or compares its data..
        /// </summary>
        internal static string RegistryValueExistsDescription {
            get {
                return ResourceManager.GetString("RegistryValueExistsDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry Value.
        /// </summary>
        internal static string RegistryValueExistsName {
            get {
                return ResourceManager.GetString("RegistryValueExistsName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry value &quot;{0}&quot; {1} &quot;{2}&quot; in &quot;{3}&quot;.
        /// </summary>
        internal static string RegistryValueNameFormatA {
            get {
                return ResourceManager.GetString("RegistryValueNameFormatA", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry value &quot;{0}&quot; {1} &quot;{2}&quot; in &quot;{3}\{4}&quot;.
        /// </summary>
        internal static string RegistryValueNameFormatB {
            get {
                return ResourceManager.GetString("RegistryValueNameFormatB", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry value &quot;{0}&quot; {1} in &quot;{2}&quot;.
        /// </summary>
        internal static string RegistryValueNameFormatC {
            get {
                return ResourceManager.GetString("RegistryValueNameFormatC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry value &quot;{0}&quot; {1} in &quot;{2}\{3}&quot;.
        /// </summary>
        internal static string RegistryValueNameFormatD {
            get {
                return ResourceManager.GetString("RegistryValueNameFormatD", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry value &quot;{0}&quot; {1} {2} {3} in &quot;{4}&quot;.
        /// </summary>
        internal static string RegistryValueNameFormatE {
            get {
                return ResourceManager.GetString("RegistryValueNameFormatE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry value &quot;{0}&quot; {1} {2} {3} in &quot;{4}\{5}&quot;.
        /// </summary>
        internal static string RegistryValueNameFormatF {
            get {
                return ResourceManager.GetString("RegistryValueNameFormatF", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the sub key..
        /// </summary>
        internal static string SubKeyError {
            get {
                return ResourceManager.GetString("SubKeyError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the value name..
        /// </summary>
        internal static string ValueNameError {
            get {
                return ResourceManager.GetString("ValueNameError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to of type.
        /// </summary>
        internal static string ValueType {
            get {
                return ResourceManager.GetString("ValueType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to value type exists.
        /// </summary>
        internal static string ValueTypeExist {
            get {
                return ResourceManager.GetString("ValueTypeExist", resourceCulture);
            }
        }

        /// <summary>
        ///   A blank 16x16 placeholder: the image itself is not part of the sources.
        /// </summary>
        internal static global::System.Drawing.Bitmap Registry_Condition_16_n_p {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }

        /// <summary>
        ///   A blank 16x16 placeholder: the image itself is not part of the sources.
        /// </summary>
        internal static global::System.Drawing.Bitmap Registry_Condition_16_n_p_inactive {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
    }
}
