namespace MELRERO.DatabaseConfiguration
{
    /// <summary>
    /// The connection whose credentials a database check used.
    /// </summary>
    internal enum DbUserRole
    {
        /// <summary>No connection was attempted with a particular login.</summary>
        Anonymous,

        /// <summary>The interactive user's connection.</summary>
        User,

        /// <summary>The console service's connection.</summary>
        Service
    }
}
