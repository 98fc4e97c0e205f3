namespace EMConditions.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EMConditions.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Enter the domain name of the client computer to match, for example: mydomain.com.
        /// </summary>
        internal static string ClientComputerDomainMatch {
            get {
                return ResourceManager.GetString("ClientComputerDomainMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter an LDAP query for the domain of the client computer, for example: (name=mydomain*).
        /// </summary>
        internal static string ClientComputerDomainQuery {
            get {
                return ResourceManager.GetString("ClientComputerDomainQuery", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter a value from {0} to {1}..
        /// </summary>
        internal static string CommonAllowedRangeMessage {
            get {
                return ResourceManager.GetString("CommonAllowedRangeMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The value entered is not valid..
        /// </summary>
        internal static string CommonErrorMessage {
            get {
                return ResourceManager.GetString("CommonErrorMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the domain name of the computer to match, for example: mydomain.com.
        /// </summary>
        internal static string ComputerDomainMatch {
            get {
                return ResourceManager.GetString("ComputerDomainMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter an LDAP query for the domain of the computer, for example: (name=mydomain*).
        /// </summary>
        internal static string ComputerDomainQuery {
            get {
                return ResourceManager.GetString("ComputerDomainQuery", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the name of the group to match, for example: Domain Computers.
        /// </summary>
        internal static string ComputerGroupMatch {
            get {
                return ResourceManager.GetString("ComputerGroupMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the name of the group to match, for example: MYDOMAIN\Domain Computers.
        /// </summary>
        internal static string ComputerGroupMatchClassic {
            get {
                return ResourceManager.GetString("ComputerGroupMatchClassic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter an LDAP query for the group, for example: (cn=Sales*).
        /// </summary>
        internal static string ComputerGroupQuery {
            get {
                return ResourceManager.GetString("ComputerGroupQuery", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter an LDAP query for the group, for example: (&amp;(objectCategory=group)(cn=Sales*)).
        /// </summary>
        internal static string ComputerGroupQueryClassic {
            get {
                return ResourceManager.GetString("ComputerGroupQueryClassic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Computer is not VDI.
        /// </summary>
        internal static string ComputerIsNotVDI {
            get {
                return ResourceManager.GetString("ComputerIsNotVDI", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Computer is VDI.
        /// </summary>
        internal static string ComputerIsVDI {
            get {
                return ResourceManager.GetString("ComputerIsVDI", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the computer name to match, for example: PC01.
        /// </summary>
        internal static string ComputerNameMatch {
            get {
                return ResourceManager.GetString("ComputerNameMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter an LDAP query for the computer, for example: (name=PC*).
        /// </summary>
        internal static string ComputerNameQuery {
            get {
                return ResourceManager.GetString("ComputerNameQuery", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the NetBIOS name to match, for example: PC01.
        /// </summary>
        internal static string ComputerNetbiosMatch {
            get {
                return ResourceManager.GetString("ComputerNetbiosMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter an LDAP query for the NetBIOS name, for example: (name=PC*).
        /// </summary>
        internal static string ComputerNetbiosQuery {
            get {
                return ResourceManager.GetString("ComputerNetbiosQuery", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Laptop\r\nDesktop\r\nThin client.
        /// </summary>
        internal static string ConnectingDeviceExamples {
            get {
                return ResourceManager.GetString("ConnectingDeviceExamples", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Wired\r\nWireless\r\nVPN\r\nMobile broadband.
        /// </summary>
        internal static string ConnectionTypeExamples {
            get {
                return ResourceManager.GetString("ConnectionTypeExamples", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device is a laptop.
        /// </summary>
        internal static string DeviceIsLaptop {
            get {
                return ResourceManager.GetString("DeviceIsLaptop", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device is not a laptop.
        /// </summary>
        internal static string DeviceIsNotLaptop {
            get {
                return ResourceManager.GetString("DeviceIsNotLaptop", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the OU of the client computer to match, for example: OU=Sales,DC=mydomain,DC=com.
        /// </summary>
        internal static string DirectoryClientComputerOUMatch {
            get {
                return ResourceManager.GetString("DirectoryClientComputerOUMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter an LDAP query for the OU of the client computer, for example: (ou=Sales*).
        /// </summary>
        internal static string DirectoryClientComputerOUQuery {
            get {
                return ResourceManager.GetString("DirectoryClientComputerOUQuery", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the OU of the computer to match, for example: OU=Sales,DC=mydomain,DC=com.
        /// </summary>
        internal static string DirectoryComputerOUMatch {
            get {
                return ResourceManager.GetString("DirectoryComputerOUMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter an LDAP query for the OU of the computer, for example: (ou=Sales*).
        /// </summary>
        internal static string DirectoryComputerOUQuery {
            get {
                return ResourceManager.GetString("DirectoryComputerOUQuery", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the name of the site to match, for example: Default-First-Site-Name.
        /// </summary>
        internal static string DirectorySiteMatch {
            get {
                return ResourceManager.GetString("DirectorySiteMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the OU of the user to match, for example: OU=Sales,DC=mydomain,DC=com.
        /// </summary>
        internal static string DirectoryUserOUMatch {
            get {
                return ResourceManager.GetString("DirectoryUserOUMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter an LDAP query for the OU of the user, for example: (ou=Sales*).
        /// </summary>
        internal static string DirectoryUserOUQuery {
            get {
                return ResourceManager.GetString("DirectoryUserOUQuery", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DNS domain name.
        /// </summary>
        internal static string DnsDomainName {
            get {
                return ResourceManager.GetString("DnsDomainName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 192.168.1.10 port 443\r\n10.0.0.5 port 3389\r\nfe80::1 port 80.
        /// </summary>
        internal static string EstablishedConnectionExamples {
            get {
                return ResourceManager.GetString("EstablishedConnectionExamples", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the address and port of the connection that must be established..
        /// </summary>
        internal static string EstablishedConnectionHelp {
            get {
                return ResourceManager.GetString("EstablishedConnectionHelp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cache the result.
        /// </summary>
        internal static string IsCachedText {
            get {
                return ResourceManager.GetString("IsCachedText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The resolution is outside the allowed range..
        /// </summary>
        internal static string ResolutionOutOfBoundsMessage {
            get {
                return ResourceManager.GetString("ResolutionOutOfBoundsMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Search nested groups.
        /// </summary>
        internal static string SearchNestedGroups {
            get {
                return ResourceManager.GetString("SearchNestedGroups", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Searching nested groups can make the condition slow to evaluate..
        /// </summary>
        internal static string SearchNestedGroupsWarning {
            get {
                return ResourceManager.GetString("SearchNestedGroupsWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select the organizational unit.
        /// </summary>
        internal static string SelectOUMembership {
            get {
                return ResourceManager.GetString("SelectOUMembership", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The directory could not be browsed. Error: .
        /// </summary>
        internal static string SelectOUMemebershipErrorMessage {
            get {
                return ResourceManager.GetString("SelectOUMemebershipErrorMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The directory could not be browsed..
        /// </summary>
        internal static string SelectOUMemebershipExcpetionMessage {
            get {
                return ResourceManager.GetString("SelectOUMemebershipExcpetionMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select OU Membership.
        /// </summary>
        internal static string SelectOUMemebershipTitle {
            get {
                return ResourceManager.GetString("SelectOUMemebershipTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} {1} {2} bound to {3}.
        /// </summary>
        internal static string SetTextBoundTo4 {
            get {
                return ResourceManager.GetString("SetTextBoundTo4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0}: {1}{2} running as {3}.
        /// </summary>
        internal static string SetTextCustom {
            get {
                return ResourceManager.GetString("SetTextCustom", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} is from {1}.
        /// </summary>
        internal static string SetTextFrom {
            get {
                return ResourceManager.GetString("SetTextFrom", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} is {1}.
        /// </summary>
        internal static string SetTextIs2 {
            get {
                return ResourceManager.GetString("SetTextIs2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} is {1} {2}.
        /// </summary>
        internal static string SetTextIs3 {
            get {
                return ResourceManager.GetString("SetTextIs3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} is {1} {2} and {3}.
        /// </summary>
        internal static string SetTextIsAnd4 {
            get {
                return ResourceManager.GetString("SetTextIsAnd4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} is between {1} and {2}.
        /// </summary>
        internal static string SetTextIsBetween3 {
            get {
                return ResourceManager.GetString("SetTextIsBetween3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} matches {1}.
        /// </summary>
        internal static string SetTextMatches2 {
            get {
                return ResourceManager.GetString("SetTextMatches2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} is {1} {2}x{3}.
        /// </summary>
        internal static string SetTextResolutionIsX4 {
            get {
                return ResourceManager.GetString("SetTextResolutionIsX4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} is {1} {2}x{3} and {4}x{5}.
        /// </summary>
        internal static string SetTextResolutionIsXAndX6 {
            get {
                return ResourceManager.GetString("SetTextResolutionIsXAndX6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to  for {0} seconds.
        /// </summary>
        internal static string SetTextRunFor {
            get {
                return ResourceManager.GetString("SetTextRunFor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the name of the group to match, for example: Sales.
        /// </summary>
        internal static string UserGroupMatch {
            get {
                return ResourceManager.GetString("UserGroupMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the name of the group to match, for example: MYDOMAIN\Sales.
        /// </summary>
        internal static string UserGroupMatchClassic {
            get {
                return ResourceManager.GetString("UserGroupMatchClassic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter an LDAP query for the group, for example: (cn=Sales*).
        /// </summary>
        internal static string UserGroupQuery {
            get {
                return ResourceManager.GetString("UserGroupQuery", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter an LDAP query for the group, for example: (&amp;(objectCategory=group)(cn=Sales*)).
        /// </summary>
        internal static string UserGroupQueryClassic {
            get {
                return ResourceManager.GetString("UserGroupQueryClassic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the user name to match, for example: jsmith.
        /// </summary>
        internal static string UserNameMatch {
            get {
                return ResourceManager.GetString("UserNameMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter an LDAP query for the user, for example: (sAMAccountName=j*).
        /// </summary>
        internal static string UserNameQuery {
            get {
                return ResourceManager.GetString("UserNameQuery", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Windows domain name.
        /// </summary>
        internal static string WindowsDomainName {
            get {
                return ResourceManager.GetString("WindowsDomainName", resourceCulture);
            }
        }
    }
}
