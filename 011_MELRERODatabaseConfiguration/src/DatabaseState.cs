/*
 * Holds what one connection check found: the SQL Server version, whether the database exists and
 * its schema version, any connection error with the role it concerns, and the attempt count. Only
 * the attempt count and the install type can change after construction. The checks compare against
 * DatabaseInstaller's schema version, minimum upgrade version and minimum SQL Server version, and
 * SupportedInstallType derives an install type from these on demand.
 */
using System;

using MELRERO.Data.SchemaInstaller;
using InstallType = MELRERO.BusinessObjects.InstallType;

namespace MELRERO.DatabaseConfiguration
{
    internal sealed class DatabaseState
    {
        private readonly DbUserRole _accessRole;
        private readonly Version _applicationDatabaseVersion;
        private readonly Exception _connectionError;
        private readonly bool _isExistingDatabase;
        private readonly Version _sqlServerVersion;
        private int _connectionAttempts;
        private InstallType _supportedInstallType;

        internal DatabaseState(Exception connectionError, DbUserRole accessRole, int connectionAttempts)
        {
            _connectionError = connectionError;
            _accessRole = accessRole;
            _connectionAttempts = connectionAttempts;
        }

        /// <summary>
        /// Copies the detection results and attempt count from the earlier state, but not its error
        /// or install type; the new error and role replace them.
        /// </summary>
        internal DatabaseState(Exception connectionError, DbUserRole accessRole, DatabaseState previousDetectionState)
        {
            _connectionError = connectionError;
            _accessRole = accessRole;
            _applicationDatabaseVersion = previousDetectionState._applicationDatabaseVersion;
            _connectionAttempts = previousDetectionState._connectionAttempts;
            _isExistingDatabase = previousDetectionState._isExistingDatabase;
            _sqlServerVersion = previousDetectionState._sqlServerVersion;
        }

        internal DatabaseState(Version sqlServerVersion, bool isExistingDatabase, int connectionAttempts)
        {
            _sqlServerVersion = sqlServerVersion;
            _connectionAttempts = connectionAttempts;
            _isExistingDatabase = isExistingDatabase;
        }

        /// <summary>
        /// Supplying a schema version implies that the database exists.
        /// </summary>
        internal DatabaseState(Version sqlServerVersion, Version existingDatabaseVersion, int connectionAttempts)
        {
            _sqlServerVersion = sqlServerVersion;
            _applicationDatabaseVersion = existingDatabaseVersion;
            _connectionAttempts = connectionAttempts;
            _isExistingDatabase = true;
        }

        internal DbUserRole AccessRole => _accessRole;

        internal Version ApplicationDatabaseVersion => _applicationDatabaseVersion;

        internal int ConnectionAttempts
        {
            get => _connectionAttempts;
            set => _connectionAttempts = value;
        }

        internal Exception ConnectionError => _connectionError;

        public bool IsExistingDatabase => _isExistingDatabase;

        /// <summary>
        /// == on Version compares component values, not references.
        /// </summary>
        internal bool IsLatestVersion => _applicationDatabaseVersion != null &&
            _applicationDatabaseVersion == DatabaseInstaller.SchemaVersion;

        /// <summary>
        /// Also false on an unsupported server, even when the schema version would qualify.
        /// </summary>
        internal bool IsSupportedApplicationDatabase => IsSupportedSqlServer &&
            _applicationDatabaseVersion != null &&
            _applicationDatabaseVersion >= DatabaseInstaller.MinimumUpgradeSchemaVersion;

        /// <summary>
        /// Indicates that the current SQL version is one that is supported.
        /// </summary>
        internal bool IsSupportedSqlServer => IsSupportedSqlServerVersion(_sqlServerVersion);

        internal static Version MinimumApplicationVersion => DatabaseInstaller.MinimumUpgradeSchemaVersion;

        /// <summary>
        /// Unknown doubles as "not yet computed". The first read caches the result of
        /// DetermineInstallType, a value that was set is returned as is, and setting Unknown makes
        /// the next read recompute. When neither version is known, the result stays Unknown and is
        /// recomputed on every read.
        /// </summary>
        internal InstallType SupportedInstallType
        {
            get
            {
                if (_supportedInstallType == InstallType.Unknown)
                {
                    return _supportedInstallType = DetermineInstallType();
                }

                return _supportedInstallType;
            }
            set => _supportedInstallType = value;
        }

        internal static bool IsSupportedSqlServerVersion(Version serverVersion)
        {
            return serverVersion != null && serverVersion >= DatabaseInstaller.MinimumSupportedSqlServerVersion;
        }

        internal void ResetConnectionAttempts() => _connectionAttempts = 0;

        /// <summary>
        /// The schema version takes priority, and the server version is consulted only when no
        /// schema version is known. With current schema S and minimum upgrade M: S gives
        /// LinkExistingDb, any other version at or above M (including versions newer than S) gives
        /// UpgradeSql, and anything below M gives NotSupportedMinVersion. Without a schema version,
        /// a supported server gives Create and an older one gives NotSupportedServerVersion.
        /// </summary>
        private InstallType DetermineInstallType()
        {
            var installType = InstallType.Unknown;

            if (_applicationDatabaseVersion != null)
            {
                if (_applicationDatabaseVersion == DatabaseInstaller.SchemaVersion)
                {
                    installType = InstallType.LinkExistingDb;
                }
                else if (_applicationDatabaseVersion >= DatabaseInstaller.MinimumUpgradeSchemaVersion)
                {
                    installType = InstallType.UpgradeSql;
                }
                else if (_applicationDatabaseVersion < DatabaseInstaller.MinimumUpgradeSchemaVersion)
                {
                    installType = InstallType.NotSupportedMinVersion;
                }
            }
            else if (_sqlServerVersion != null)
            {
                installType = _sqlServerVersion >= DatabaseInstaller.MinimumSupportedSqlServerVersion
                    ? InstallType.Create
                    : InstallType.NotSupportedServerVersion;
            }

            return installType;
        }
    }
}
