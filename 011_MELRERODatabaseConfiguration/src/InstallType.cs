namespace MELRERO.BusinessObjects
{
    /// <summary>
    /// What the database configuration tool may do with the database a connection leads to, as
    /// requested by the user or as found from the server and database versions.
    /// </summary>
    internal enum InstallType
    {
        /// <summary>Nothing has been determined yet.</summary>
        Unknown,

        /// <summary>A new database is created.</summary>
        Create,

        /// <summary>The user asked for a new database on the SQL server.</summary>
        CreateSql,

        /// <summary>An existing database of an older supported version is upgraded.</summary>
        UpgradeSql,

        /// <summary>An existing database of the current version is linked to.</summary>
        LinkExistingDb,

        /// <summary>The existing database is older than the oldest version that can be upgraded.</summary>
        NotSupportedMinVersion,

        /// <summary>The SQL server is older than the oldest supported version.</summary>
        NotSupportedServerVersion,

        /// <summary>The server is not a supported database system.</summary>
        NotSupportedDbms
    }
}
