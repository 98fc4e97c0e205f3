namespace MELRERO.DatabaseConfiguration
{
    /// <summary>
    /// The part of the database configuration that a <see cref="DbInstallStateException"/> blames,
    /// so the wizard can send the user back to the right input.
    /// </summary>
    internal enum DbConfigurationElement
    {
        /// <summary>The SQL Server instance.</summary>
        Server,

        /// <summary>The database name.</summary>
        Database,

        /// <summary>The login and its credentials.</summary>
        Login
    }
}
