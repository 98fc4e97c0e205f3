using System;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.SchemaInstaller.SqlPrincipals;

namespace MELRERO.Data.SchemaInstaller
{
    /// <summary>
    /// Provides configuration to the SchemaInstaller.
    /// </summary>
    public sealed class InstallerConfiguration
    {
        /// <summary>
        /// Initializes an instance of the InstallerConfiguration type
        /// </summary>
        /// <param name="connectionString">The connection string for the target SQL Server</param>
        /// <param name="databaseName">The name of the target database</param>
        /// <param name="existingVersion">The current version of the database</param>
        /// <param name="installType">The type of installation.</param>
        public InstallerConfiguration(string connectionString, string databaseName, Version existingVersion, InstallType installType)
        {
            // No argument is checked here; a null or invalid connection string fails in
            // SqlConnectionStringBuilder on the next line, not on first use.
            _databaseName = databaseName;
            _existingVersion = existingVersion;
            _installType = installType;

            // Application Name is always overwritten, so any value supplied by the caller is
            // replaced and the installer's sessions are identified by this name on the server.
            var builder = new SqlConnectionStringBuilder(connectionString) { ApplicationName = DbInstallerApplicationName };
            _connectionString = builder.ConnectionString;
        }

        /// <summary>
        /// Gets the database connection string used to create tables
        /// </summary>
        public string ConnectionString { get { return _connectionString; } }

        ///<summary>
        ///Console database id. Must be equal to databases_.ConsoleId
        ///</summary>
        public Guid ConsoleId { get { return _consoleId; } set { _consoleId = value; } }

        /// <summary>
        /// Gets the name of the Database
        /// </summary>
        public string DatabaseName { get { return _databaseName; } }

        /// <summary>
        /// Gets or sets whether to drop an existing database.
        /// </summary>
        public bool DropExistingDatabase { get { return _dropExistingDatabase; } set { _dropExistingDatabase = value; } }

        /// <summary>
        /// Gets the current version of the existing database or null if installation type is 
        /// InstallType.Create
        /// </summary>
        public Version ExistingVersion { get { return _existingVersion; } }

        /// <summary>
        /// Gets or sets the host name of the node.
        /// </summary>
        public string HostName { get { return _hostName; } set { _hostName = value; } }

        /// <summary>
        /// Gets the current InstallType
        /// </summary>
        public InstallType InstallType { get { return _installType; } }

        /// <summary>
        /// Gets the specified Authentication Mode from the specified connection string.
        /// </summary>
        public AuthenticationMode InteractiveAuthenticationMode { get { return SqlAuthentication.GetAuthenticationMode(_connectionString); } }

        /// <summary>
        /// Gets if the existing database should be linked to the new version.
        /// </summary>
        public bool IsLinkExisting { get { return _installType == InstallType.Link; } }

        /// <summary>
        /// Gets whether the operation to be undertaken is an upgrade
        /// </summary>
        public bool IsUpgrade { get { return _installType == InstallType.Update; } }

        /// <summary>
        /// Gets a version of the connection string that can be used if connection to master database is required
        /// </summary>
        internal string MasterConnectionString { get { return new SqlConnectionStringBuilder(_connectionString) { InitialCatalog = "master" }.ConnectionString; } }

        /// <summary>
        /// Gets a version of the connection string that can be used if connection to master database is required
        /// </summary>
        internal string NonTransactedMasterConnectionString { get { return new SqlConnectionStringBuilder(_connectionString) { InitialCatalog = "master", Enlist = false }.ConnectionString; } }

        /// <summary>
        /// Gets the specified Service Authentication Mode from the specified connection string.
        /// </summary>
        public AuthenticationMode ServiceAuthenticationMode { get { return SqlAuthentication.GetAuthenticationMode(_serviceConnectionString); } }

        /// <summary>
        /// Gets the service connection string used by the Quamenia Scan Engine and Quamenia Security Controls service
        /// </summary>
        public string ServiceConnectionString
        {
            // Null until the setter runs; the setter always replaces the application name in the
            // value it stores.
            get { return _serviceConnectionString; }
            set
            {
                var builder = new SqlConnectionStringBuilder(value) { ApplicationName = DbInstallerApplicationName };
                _serviceConnectionString = builder.ConnectionString;
            }
        }

        /// <summary>
        /// Gets the application name used by the database installer
        /// </summary>
        public static readonly string DbInstallerApplicationName = "Quamenia Security Controls Database Installer";

        /// <summary>
        /// Gets whether or not the installer should put the database in restricted user mode
        /// </summary>
        internal bool ShouldLockDatabase { get { return TerminateConnections || IsUpgrade; } }

        /// <summary>
        /// Gets the target version of the database
        /// </summary>
        public Version TargetVersion { get { return _targetVersion; } set { _targetVersion = value; } }

        /// <summary>
        /// When set to true all connections to the database are terminated when transitioning to restricted user mode.  Setting to false will leave established connections
        /// in place but prevent new connections from being formed.  To use SCAP in this mode, new connections must be specified by configuring virtual database servers.
        /// Defaults to false.
        /// </summary>
        public bool TerminateConnections { get { return _terminateConnections; } set { _terminateConnections = value; } }

        /// <summary>
        /// Null means no timeout was set.
        /// </summary>
        public TimeSpan? Timeout { get { return _timeout; } set { _timeout = value; } }

        ///<param name="thumbprint">
        /// Saves thumbprint of a license.
        ///</param>
        public void SetLicenseThumbprint(byte[] thumbprint)
        {
            // The array is stored as given, so later changes the caller makes to it show through
            // here.
            _licenseThumbprint = thumbprint;
        }

        ///<returns>
        /// Returns thumbprint of a license
        ///</returns>
        public byte[] GetLicenseThumbprint()
        {
            // Returns the stored array itself, or null if no thumbprint was set.
            return _licenseThumbprint;
        }

        private readonly string _connectionString;
        private readonly string _databaseName;
        /// <summary>
        /// Null when the install type is InstallType.Create, as the ExistingVersion summary states.
        /// </summary>
        private readonly Version _existingVersion;
        private readonly InstallType _installType;
        private Guid _consoleId;
        private bool _dropExistingDatabase;
        private string _hostName;
        private byte[] _licenseThumbprint;
        private string _serviceConnectionString;
        private Version _targetVersion;
        private bool _terminateConnections;
        private TimeSpan? _timeout;
    }
}
