/*
 * Reads the product's stored database settings and writes new ones back. The command timeout and
 * whether the stored configuration is protected are captured once, when the class initializes. The
 * existing user and service connection strings are read on first use, and they come back empty
 * when the configuration is not protected, which is what marks a new install. Save normalizes both
 * connection strings before passing them, with the timeout, to the data-layer store.
 */
using System;
using System.Data.SqlClient;

using MELRERO.Branding;
using MELRERO.Data.Configuration;

namespace MELRERO.DatabaseConfiguration
{
    internal static class ConfigurationManager
    {
        /// <summary>
        /// Lazy delays the read until after every static initializer below has run. An eager
        /// initializer at this position would read _isEncryptedConnectionAttribute while it is
        /// still false, and so would always produce an empty string.
        /// </summary>
        private static readonly Lazy<string> _existingServiceConnectionString =
            new Lazy<string>(ReadExistingServiceConnection);

        private static readonly Lazy<string> _existingUserConnectionString =
            new Lazy<string>(ReadExistingUserConnection);

        internal static TimeSpan CommandTimeout => _existingCommandTimeout;

        internal static string ExistingServiceConnection => _existingServiceConnectionString.Value;

        internal static string ExistingUserConnection => _existingUserConnectionString.Value;

        internal static bool IsNewInstall => !_isEncryptedConnectionAttribute;

        private static readonly TimeSpan _existingCommandTimeout = ReadExistingCommandTimeout();
        private static readonly bool _isEncryptedConnectionAttribute = Data.Configuration.DatabaseConfiguration.IsProtected;

        /// <summary>
        /// Only authentication is compared; the server and database may differ. The user ID
        /// comparison ignores case and the password comparison does not, so "sa"/"Pw" matches
        /// "SA"/"Pw" but not "sa"/"pw". A malformed string makes the builder throw.
        /// </summary>
        internal static bool AreCredentialsEqual(string connectionStringA, string connectionStringB)
        {
            var newConnection = new SqlConnectionStringBuilder(connectionStringA);
            var serviceConnection = new SqlConnectionStringBuilder(connectionStringB);

            return newConnection.IntegratedSecurity == serviceConnection.IntegratedSecurity &&
                string.Equals(newConnection.UserID, serviceConnection.UserID, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(newConnection.Password, serviceConnection.Password, StringComparison.Ordinal);
        }

        internal static string NewConnectionString()
        {
            // Starting from the stored user connection keeps its credentials and other keywords.
            // The server is then cleared so a new one must be chosen, and the database is set to
            // the product's default name.
            var builder = new SqlConnectionStringBuilder(Data.Configuration.DatabaseConfiguration.UserConnection)
            {
                DataSource = string.Empty,
                InitialCatalog = Branded.DefaultDatabaseName
            };

            return builder.ConnectionString;
        }

        /// <summary>
        /// Both strings pass through PrepareConnectionString, so any application name or connect
        /// timeout the caller set is overwritten.
        /// </summary>
        internal static void Save(string userConnectionString, string serviceConnectionString,
            TimeSpan commandTimeout)
        {
            Data.Configuration.DatabaseConfiguration.SetConfiguration(
                commandTimeout,
                PrepareConnectionString(userConnectionString),
                PrepareConnectionString(serviceConnectionString));
        }

        /// <returns>
        /// Returns the <see cref="SqlConnectionStringBuilder.ConnectionString"/> with
        /// correct <see cref="SqlConnectionStringBuilder.ApplicationName"/> and
        /// <see cref="SqlConnectionStringBuilder.ConnectTimeout"/> settings.
        /// </returns>
        private static string PrepareConnectionString(string connectionString)
        {
            var builder = new SqlConnectionStringBuilder(connectionString)
            {
                ApplicationName = Branded.ProductNameBase,
                ConnectTimeout = 30
            };

            return builder.ConnectionString;
        }

        private static TimeSpan ReadExistingCommandTimeout() => Data.Configuration.DatabaseConfiguration.CommandTimeout;

        private static string ReadExistingServiceConnection() =>
            IsNewInstall ? string.Empty : Data.Configuration.DatabaseConfiguration.ServiceConnection;

        private static string ReadExistingUserConnection() =>
            IsNewInstall ? string.Empty : Data.Configuration.DatabaseConfiguration.UserConnection;
    }
}
