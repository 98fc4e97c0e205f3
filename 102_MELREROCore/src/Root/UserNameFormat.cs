namespace MELRERO.Core {

    /// <summary>
    /// The form of the user name <see cref="EnvironmentExtensions.GetUserName(UserNameFormat)"/>
    /// returns; the values are those of the Win32 EXTENDED_NAME_FORMAT, the other names aliases.
    /// </summary>
    public enum UserNameFormat {
        Unknown = 0,
        FullyQualifiedDN = 1,
        /// <summary>DOMAIN\user.</summary>
        SamCompatible = 2,
        Display = 3,
        UniqueId = 6,
        Canonical = 7,
        /// <summary>user@domain.</summary>
        UserPrincipal = 8,
        CanonicalEx = 9,
        ServicePrincipal = 10,
        DnsDomain = 12,

        Sam = SamCompatible,
        SamAccountName = SamCompatible,
        Down_Level_Logon_Name = SamCompatible,
        DomainBackslashUser = SamCompatible,
        DomainAndUser = SamCompatible,
        DomainUser = SamCompatible,
        DomainWithoutDomainSeparator = SamCompatible,
        UserPrincipalName = UserPrincipal
    }
}
