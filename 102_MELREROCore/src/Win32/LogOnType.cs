namespace MELRERO.Core.Win32 {

    /// <summary>
    /// The Win32 LOGON32_LOGON_* logon types for <see cref="WindowsIdentityExtensions.LogOnUser"/>;
    /// the LOGON32 names are aliases of the short ones.
    /// </summary>
    public enum LogOnType {
        /// <summary>An interactive logon (LOGON32_LOGON_INTERACTIVE).</summary>
        Interactive = 2,

        /// <summary>A logon for a process run as the user, the same as <see cref="Interactive"/>.</summary>
        InteractiveProcess = Interactive,

        Network = 3,
        Batch = 4,
        Service = 5,
        Unlock = 7,
        NetworkClearText = 8,

        /// <summary>The caller's token with other credentials for outgoing connections only.</summary>
        NewCredentials = 9,

        LOGON32_LOGON_INTERACTIVE = Interactive,
        LOGON32_LOGON_NETWORK = Network,
        LOGON32_LOGON_BATCH = Batch,
        LOGON32_LOGON_SERVICE = Service,
        LOGON32_LOGON_UNLOCK = Unlock,
        LOGON32_LOGON_NETWORK_CLEARTEXT = NetworkClearText,
        LOGON32_LOGON_NEW_CREDENTIALS = NewCredentials
    }
}
