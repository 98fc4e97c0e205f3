namespace EMConditions.User {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class User {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal User() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EMConditions.User.User", typeof(User).Assembly);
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
        ///   Looks up a localized string similar to The network could not be browsed..
        /// </summary>
        internal static string CannotBrowseNetworkMessage {
            get {
                return ResourceManager.GetString("CannotBrowseNetworkMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Is Administrator.
        /// </summary>
        internal static string IsAdministratorActionCaption {
            get {
                return ResourceManager.GetString("IsAdministratorActionCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Matches whether the user is a local administrator..
        /// </summary>
        internal static string IsAdministratorActionDescription {
            get {
                return ResourceManager.GetString("IsAdministratorActionDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Is Administrator.
        /// </summary>
        internal static string IsAdministratorActionName {
            get {
                return ResourceManager.GetString("IsAdministratorActionName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Choose whether the user must or must not be a local administrator..
        /// </summary>
        internal static string IsAdministratorDescription {
            get {
                return ResourceManager.GetString("IsAdministratorDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Is Administrator.
        /// </summary>
        internal static string IsAdministratorPageName {
            get {
                return ResourceManager.GetString("IsAdministratorPageName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Is Administrator.
        /// </summary>
        internal static string IsAdministratorTitle {
            get {
                return ResourceManager.GetString("IsAdministratorTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Primary Group.
        /// </summary>
        internal static string PrimaryGroupActionCaption {
            get {
                return ResourceManager.GetString("PrimaryGroupActionCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Matches the primary group of the user..
        /// </summary>
        internal static string PrimaryGroupActionDescription {
            get {
                return ResourceManager.GetString("PrimaryGroupActionDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Primary Group.
        /// </summary>
        internal static string PrimaryGroupActionName {
            get {
                return ResourceManager.GetString("PrimaryGroupActionName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Primary Group.
        /// </summary>
        internal static string PrimaryGroupActionTitle {
            get {
                return ResourceManager.GetString("PrimaryGroupActionTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the group that must or must not be the primary group of the user, or an LDAP query..
        /// </summary>
        internal static string PrimaryGroupDescription {
            get {
                return ResourceManager.GetString("PrimaryGroupDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Primary Group.
        /// </summary>
        internal static string PrimaryGroupPageName {
            get {
                return ResourceManager.GetString("PrimaryGroupPageName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The SID of the group could not be found..
        /// </summary>
        internal static string SIDError {
            get {
                return ResourceManager.GetString("SIDError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User Group.
        /// </summary>
        internal static string UserGroupActionCaption {
            get {
                return ResourceManager.GetString("UserGroupActionCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Matches the groups the user is a member of..
        /// </summary>
        internal static string UserGroupActionDescription {
            get {
                return ResourceManager.GetString("UserGroupActionDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User Group.
        /// </summary>
        internal static string UserGroupActionName {
            get {
                return ResourceManager.GetString("UserGroupActionName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User Group.
        /// </summary>
        internal static string UserGroupActionTitle {
            get {
                return ResourceManager.GetString("UserGroupActionTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the group the user must or must not be a member of, or an LDAP query..
        /// </summary>
        internal static string UserGroupDescription {
            get {
                return ResourceManager.GetString("UserGroupDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User Group.
        /// </summary>
        internal static string UserGroupPageName {
            get {
                return ResourceManager.GetString("UserGroupPageName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The SID of the group could not be found. The condition is saved with the group name only..
        /// </summary>
        internal static string UserGroupSIDErrorText {
            get {
                return ResourceManager.GetString("UserGroupSIDErrorText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Group SID.
        /// </summary>
        internal static string UserGroupSIDErrorTitle {
            get {
                return ResourceManager.GetString("UserGroupSIDErrorTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User Name.
        /// </summary>
        internal static string UserNameActionCaption {
            get {
                return ResourceManager.GetString("UserNameActionCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Matches the name of the user..
        /// </summary>
        internal static string UserNameActionDescription {
            get {
                return ResourceManager.GetString("UserNameActionDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User Name.
        /// </summary>
        internal static string UserNameActionName {
            get {
                return ResourceManager.GetString("UserNameActionName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User Name.
        /// </summary>
        internal static string UserNameActionTitle {
            get {
                return ResourceManager.GetString("UserNameActionTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the user name to match, or an LDAP query..
        /// </summary>
        internal static string UserNameDescription {
            get {
                return ResourceManager.GetString("UserNameDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User Name.
        /// </summary>
        internal static string UserNamePageName {
            get {
                return ResourceManager.GetString("UserNamePageName", resourceCulture);
            }
        }

        /// <summary>
        ///   A blank 16x16 placeholder: the image itself is not part of the sources.
        /// </summary>
        internal static global::System.Drawing.Bitmap administrator_16 {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }

        /// <summary>
        ///   A blank 16x16 placeholder: the image itself is not part of the sources.
        /// </summary>
        internal static global::System.Drawing.Bitmap administrator_16_inactive {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }

        /// <summary>
        ///   A blank 16x16 placeholder: the image itself is not part of the sources.
        /// </summary>
        internal static global::System.Drawing.Bitmap primary_group_16 {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }

        /// <summary>
        ///   A blank 16x16 placeholder: the image itself is not part of the sources.
        /// </summary>
        internal static global::System.Drawing.Bitmap primary_group_16_inactive {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }

        /// <summary>
        ///   A blank 16x16 placeholder: the image itself is not part of the sources.
        /// </summary>
        internal static global::System.Drawing.Bitmap user_group_16 {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }

        /// <summary>
        ///   A blank 16x16 placeholder: the image itself is not part of the sources.
        /// </summary>
        internal static global::System.Drawing.Bitmap user_group_16_inactive {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }

        /// <summary>
        ///   A blank 16x16 placeholder: the image itself is not part of the sources.
        /// </summary>
        internal static global::System.Drawing.Bitmap user_name_16 {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }

        /// <summary>
        ///   A blank 16x16 placeholder: the image itself is not part of the sources.
        /// </summary>
        internal static global::System.Drawing.Bitmap user_name_16_inactive {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
    }
}
