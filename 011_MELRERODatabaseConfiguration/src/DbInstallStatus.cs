namespace MELRERO.DatabaseConfiguration
{
    /// <summary>
    /// The outcome of a database installation; <see cref="Program"/> returns it as the process exit
    /// code. 1 (bad arguments) and 2 (no administrator rights) are returned by Main directly.
    /// </summary>
    internal enum DbInstallStatus
    {
        /// <summary>The installation completed.</summary>
        Ok = 0,

        /// <summary>The database was installed or upgraded and its settings committed.</summary>
        Succeeded = Ok,

        /// <summary>The installation failed.</summary>
        Error = 3,

        /// <summary>
        /// The service connects to a remote database with integrated security; a quiet
        /// installation treats this as <see cref="Ok"/>.
        /// </summary>
        IntegratedSecurityRemoteDb = 4,

        /// <summary>The database was installed; its settings are committed later.</summary>
        SucceededWithDelayedCommit = 5
    }
}
