namespace MELRERO.Data.SchemaInstaller
{
	/// <summary>
	/// Defines the type of installation process a host has requested.
	/// </summary>
	public enum InstallType
	{
		/// <summary>
		/// Indicates that a new database container is being created.
		/// </summary>
		Create,

		/// <summary>
		/// Indicates that an existing database instance is being updated to a new version.
		/// </summary>
		Update,

		/// <summary>
		/// Indicates that an installing host is linking into an existing database container but the database schema is
		/// already up to date.
		/// </summary>
		Link,

		/// <summary>
		/// Indicates that the install type comes from the SQL configuration and is not known yet.
		/// </summary>
		UnknownSqlConfig
	}
}
