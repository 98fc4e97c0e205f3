/*
 * Mutable options for one database installer run, each a plain get and set over its own field with
 * no validation. The presenter reads ConsoleUniqueId, IsBasicInstall, LicenseThumbprint, Timeout
 * and UseSqlExpress. A non-empty ConsoleUniqueId makes it treat the run as launched from the
 * Windows installer.
 */
using System;

namespace MELRERO.DatabaseConfiguration
{
    internal sealed class InstallerOptions
    {
        private string _consoleUniqueId;
        private bool _createNew;
        private string _databaseName;
        private bool _isBasicInstall;
        private bool _isQuietInstall;
        private bool _isUpgrade;
        /// <summary>
        /// The array is stored and returned by reference, so later changes made through any holder
        /// of it are seen by every reader.
        /// </summary>
        private byte[] _licenseThumbprint;
        private bool _overwriteExisting;
        private string _sqlServerName;
        private TimeSpan _timeout;
        private bool _useSqlExpress;

        /// <summary>
        /// This default reaches the schema installer configuration through the presenter's Timeout
        /// property.
        /// </summary>
        internal InstallerOptions() => _timeout = TimeSpan.FromMinutes(5);

        internal string ConsoleUniqueId
        {
            get => _consoleUniqueId;
            set => _consoleUniqueId = value;
        }

        internal bool CreateNew
        {
            get => _createNew;
            set => _createNew = value;
        }

        internal string DatabaseName
        {
            get => _databaseName;
            set => _databaseName = value;
        }

        internal bool IsBasicInstall
        {
            get => _isBasicInstall;
            set => _isBasicInstall = value;
        }

        internal bool IsQuietInstall
        {
            get => _isQuietInstall;
            set => _isQuietInstall = value;
        }

        internal bool IsUpgrade
        {
            get => _isUpgrade;
            set => _isUpgrade = value;
        }

        internal byte[] LicenseThumbprint
        {
            get => _licenseThumbprint;
            set => _licenseThumbprint = value;
        }

        internal bool OverwriteExisting
        {
            get => _overwriteExisting;
            set => _overwriteExisting = value;
        }

        internal string SqlServerName
        {
            get => _sqlServerName;
            set => _sqlServerName = value;
        }

        /// <summary>
        /// Provided timeout value or five minutes as default.
        /// </summary>
        internal TimeSpan Timeout
        {
            get => _timeout;
            set => _timeout = value;
        }

        internal bool UseSqlExpress
        {
            get => _useSqlExpress;
            set => _useSqlExpress = value;
        }
    }
}
