namespace MELRERO.Core.Win32 {

    /// <summary>
    /// The text form <see cref="WindowsAccount.FormatAccountName"/> gives an account.
    /// </summary>
    public enum AccountFormat {
        /// <summary>DOMAIN\user, or the bare user name when there is no domain.</summary>
        Default = 0,

        /// <summary>user@domain, or the bare user name when there is no domain.</summary>
        UserNameAndDomain = 1
    }
}
