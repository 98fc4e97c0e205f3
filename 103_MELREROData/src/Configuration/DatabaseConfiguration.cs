using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using MELRERO.Branding;

namespace MELRERO.Data.Configuration
{
    /// <summary>
    /// The database settings every program of the product shares: the connection string of the
    /// console user, the connection string of the services, and the command and bulk copy timeouts.
    /// They are kept in one file for the machine (<see cref="FilePath"/>) that the database setup
    /// tool writes with <see cref="SetConfiguration"/>. The connection strings are stored encrypted for
    /// the machine (DPAPI); <see cref="IsProtected"/> tells whether a stored, encrypted configuration
    /// exists. Settings are read again when the file changes.
    /// <para>
    /// <see cref="ConnectionString"/> is the service connection string in a process that runs as a
    /// service (not user-interactive), else the user connection string; when that one is not set, the
    /// other one; when neither is, the default: the local server, database
    /// <see cref="Branded.DefaultDatabaseName"/>, Windows authentication, application name
    /// <see cref="Branded.ProductNameBase"/>.
    /// </para>
    /// </summary>
    public static class DatabaseConfiguration
    {
        private const string RootElement = "databaseConfiguration";
        private const string UserConnectionElement = "userConnection";
        private const string ServiceConnectionElement = "serviceConnection";
        private const string CommandTimeoutAttribute = "commandTimeoutSeconds";
        private const string BulkCopyTimeoutAttribute = "bulkCopyTimeoutSeconds";
        private const string ProtectedAttribute = "protected";

        /// <summary>
        /// SQL Server's own default for a command.
        /// </summary>
        private static readonly TimeSpan DefaultCommandTimeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Bulk copies move whole result sets; they get ten minutes unless the file says otherwise.
        /// </summary>
        private static readonly TimeSpan DefaultBulkCopyTimeout = TimeSpan.FromMinutes(10);

        private static readonly object _lock = new object();
        private static Settings _settings;
        private static DateTime _settingsWriteTimeUtc;

        /// <summary>
        /// The file the settings are kept in: Database.config in the product's folder of the common
        /// application data folder.
        /// </summary>
        public static string FilePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Branded.ProductNameBase, "Database.config");

        public static string ConnectionString
        {
            get
            {
                var settings = Current;
                string preferred = Environment.UserInteractive ? settings.UserConnection : settings.ServiceConnection;
                string other = Environment.UserInteractive ? settings.ServiceConnection : settings.UserConnection;
                if (!string.IsNullOrEmpty(preferred))
                {
                    return preferred;
                }

                return !string.IsNullOrEmpty(other) ? other : DefaultConnectionString;
            }
        }

        public static string UserConnection => Current.UserConnection ?? DefaultConnectionString;

        public static string ServiceConnection => Current.ServiceConnection ?? DefaultConnectionString;

        public static TimeSpan CommandTimeout => Current.CommandTimeout;

        public static TimeSpan BulkCopyTimeout => Current.BulkCopyTimeout;

        /// <summary>
        /// True when a configuration with encrypted connection strings is stored.
        /// </summary>
        public static bool IsProtected => Current.IsProtected;

        internal static string DefaultConnectionString =>
            new SqlConnectionStringBuilder
            {
                DataSource = "(local)",
                InitialCatalog = Branded.DefaultDatabaseName,
                IntegratedSecurity = true,
                ApplicationName = Branded.ProductNameBase,
            }.ConnectionString;

        /// <summary>
        /// Stores the settings for every program of the machine, the connection strings encrypted;
        /// the bulk copy timeout already stored is kept.
        /// </summary>
        public static void SetConfiguration(TimeSpan commandTimeout, string userConnection, string serviceConnection)
        {
            if (commandTimeout < TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException(nameof(commandTimeout));
            }

            lock (_lock)
            {
                var bulkCopyTimeout = Read(FilePath).BulkCopyTimeout;
                var document = new XDocument(
                    new XElement(
                        RootElement,
                        new XAttribute(CommandTimeoutAttribute, ((long)commandTimeout.TotalSeconds).ToString(CultureInfo.InvariantCulture)),
                        new XAttribute(BulkCopyTimeoutAttribute, ((long)bulkCopyTimeout.TotalSeconds).ToString(CultureInfo.InvariantCulture)),
                        ConnectionElement(UserConnectionElement, userConnection),
                        ConnectionElement(ServiceConnectionElement, serviceConnection)));

                string path = FilePath;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                string temporary = path + ".tmp";
                document.Save(temporary);
                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                File.Move(temporary, path);
                _settings = null;
            }
        }

        private static Settings Current
        {
            get
            {
                lock (_lock)
                {
                    string path = FilePath;
                    DateTime writeTime = File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
                    if (_settings == null || writeTime != _settingsWriteTimeUtc)
                    {
                        _settings = Read(path);
                        _settingsWriteTimeUtc = writeTime;
                    }

                    return _settings;
                }
            }
        }

        private static XElement ConnectionElement(string name, string connectionString)
        {
            if (connectionString == null)
            {
                return new XElement(name);
            }

            byte[] secret = ProtectedData.Protect(Encoding.UTF8.GetBytes(connectionString), null, DataProtectionScope.LocalMachine);
            return new XElement(name, new XAttribute(ProtectedAttribute, "true"), Convert.ToBase64String(secret));
        }

        private static Settings Read(string path)
        {
            var settings = new Settings { CommandTimeout = DefaultCommandTimeout, BulkCopyTimeout = DefaultBulkCopyTimeout };
            if (!File.Exists(path))
            {
                return settings;
            }

            var root = XDocument.Load(path).Root;
            if (root == null || root.Name.LocalName != RootElement)
            {
                return settings;
            }

            settings.CommandTimeout = ReadSeconds(root, CommandTimeoutAttribute, DefaultCommandTimeout);
            settings.BulkCopyTimeout = ReadSeconds(root, BulkCopyTimeoutAttribute, DefaultBulkCopyTimeout);
            bool userProtected, serviceProtected;
            settings.UserConnection = ReadConnection(root.Element(UserConnectionElement), out userProtected);
            settings.ServiceConnection = ReadConnection(root.Element(ServiceConnectionElement), out serviceProtected);
            settings.IsProtected = (settings.UserConnection != null || settings.ServiceConnection != null) &&
                                   (settings.UserConnection == null || userProtected) &&
                                   (settings.ServiceConnection == null || serviceProtected);
            return settings;
        }

        private static TimeSpan ReadSeconds(XElement root, string attributeName, TimeSpan defaultValue)
        {
            long seconds;
            var attribute = root.Attribute(attributeName);
            return attribute != null && long.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out seconds) && seconds >= 0
                       ? TimeSpan.FromSeconds(seconds)
                       : defaultValue;
        }

        private static string ReadConnection(XElement element, out bool isProtected)
        {
            isProtected = false;
            if (element == null || string.IsNullOrEmpty(element.Value))
            {
                return null;
            }

            var protectedAttribute = element.Attribute(ProtectedAttribute);
            if (protectedAttribute == null || !string.Equals(protectedAttribute.Value, "true", StringComparison.OrdinalIgnoreCase))
            {
                return element.Value;
            }

            byte[] clear = ProtectedData.Unprotect(Convert.FromBase64String(element.Value), null, DataProtectionScope.LocalMachine);
            isProtected = true;
            return Encoding.UTF8.GetString(clear);
        }

        private sealed class Settings
        {
            internal string UserConnection;
            internal string ServiceConnection;
            internal TimeSpan CommandTimeout;
            internal TimeSpan BulkCopyTimeout;
            internal bool IsProtected;
        }
    }
}
