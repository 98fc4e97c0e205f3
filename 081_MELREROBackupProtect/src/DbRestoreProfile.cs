/*
 * Describes the database a backup was taken from: edition, version, size, locality, connection
 * strings, command timeout and console id. It also stores that description as an encrypted XML
 * part of the backup package. Serialize writes a dbProfile root with size, edition, version and
 * locality attributes, then a configuration child with the connection strings and timeout, then a
 * console child with the id. DeSerialize reads the same structure back in that order and rebuilds
 * the profile. Derived values, such as the database name and compression support, are computed
 * from the fields rather than read from the part.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Xml;
using MELRERO.Backup.Protect.Properties;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core.Xml;
using MELRERO.Data.Configuration;

namespace MELRERO.Backup.Protect
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;

    [SuppressMessage("Compiler Warning (level 1) CS1591", "CS1591:", Justification = "Internal.")]
    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "This type is not going to be serialized using .Net serialization, it has its own custom serialization.")]
    internal class DbRestoreProfile
    {
        /// <summary>
        /// Thresholds compared as Version values: 10.50 and 10.0, with unset build and revision
        /// parts.
        /// </summary>
        private static readonly Version _sql2k8R2Version = new Version(10, 50);

        private static readonly Version _sql2k8Version = new Version(10, 0);

        private readonly Guid _consoleId;

        private readonly string _databaseName;

        private readonly SqlEdition _edition;

        private readonly bool _isLocal;

        private readonly string _serviceConnectionString;

        private readonly long _sizeKb;

        private readonly Version _sqlVersion;

        private readonly TimeSpan _timeout;

        private readonly string _userConnectionString;

        internal DbRestoreProfile(
            SqlEdition edition,
            bool isLocal,
            long sizeKb,
            Version sqlVersion,
            string userConnectionString,
            string serviceConnectionString,
            TimeSpan timeout,
            Guid consoleId)
        {
            // The database name is the Initial Catalog of the user connection string; the builder
            // throws on a malformed connection string.
            var connectionStringBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder(userConnectionString);

            _databaseName = connectionStringBuilder.InitialCatalog;
            _edition = edition;
            _sqlVersion = sqlVersion;
            _isLocal = isLocal;
            _sizeKb = sizeKb;
            _userConnectionString = userConnectionString;
            _serviceConnectionString = serviceConnectionString;
            _timeout = timeout;
            _consoleId = consoleId;
        }

        /// <summary>
        /// These numbers are persisted in the sqlEdition attribute, so they must stay stable; other
        /// integers are still cast in without validation.
        /// </summary>
        internal enum SqlEdition
        {
            Standard = 2,

            Enterprise = 3,

            Express = 4,
        }

        internal Guid ConsoleId => _consoleId;

        internal string DatabaseName => _databaseName;

        /// <summary>
        /// Only the major version matters: any 9.x counts.
        /// </summary>
        internal bool Is2005 => _sqlVersion.Major == 9;

        internal bool IsCompressionAvailable
        {
            get
            {
                // Version 10.0 up to but not including 10.50 supports compression only on
                // Enterprise; 10.50 and later on Enterprise or Standard; Express and versions
                // below 10.0 never. For example, 10.0 Standard gives false, 10.50.1600 Standard
                // gives true, and 11.0 Enterprise gives true.
                return (_sqlVersion >= _sql2k8Version && _sqlVersion < _sql2k8R2Version && _edition == SqlEdition.Enterprise)
                    || (_sqlVersion >= _sql2k8R2Version && (_edition == SqlEdition.Enterprise || _edition == SqlEdition.Standard));
            }
        }

        internal bool IsExpressEdition => _edition == SqlEdition.Express;

        internal bool IsLocal => _isLocal;

        internal string ServiceConnectionString => _serviceConnectionString;

        internal long SizeInKb => _sizeKb;

        internal Version SqlVersion => _sqlVersion;

        internal TimeSpan Timeout => _timeout;

        internal string UserConnectionString => _userConnectionString;

        /// <summary>
        /// The reader only moves forward, so attributes are read in element order. It throws
        /// BackupException if the root is not dbProfile or if either child is missing. The name
        /// attribute written by Serialize is never read, because the name is recomputed from the
        /// user connection string.
        /// </summary>
        internal static DbRestoreProfile DeSerialize(BackupPackage package)
        {
            long sizeKb;
            SqlEdition sqlEdition;
            Version sqlVersion;
            bool isLocal;
            string userConnectionString, serviceConnectionString;
            TimeSpan timeout;
            Guid consoleId;

            using (var encryptedPart = package.GetPartWithEncryption("protect/database/profile.xml"))
            using (var reader = XmlReader.Create(encryptedPart.Stream))
            {
                if (reader.MoveToContent() != XmlNodeType.Element
                    || reader.Name != "dbProfile")
                {
                    throw new BackupException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidPart_1, "protect/database/profile.xml"));
                }

                sizeKb = reader.GetAttributeAsInt64("sizeInKb");
                sqlEdition = (SqlEdition)reader.GetAttributeAsInt32("sqlEdition");
                sqlVersion = Version.Parse(reader.GetAttributeAsString("sqlVersion"));
                isLocal = reader.GetAttributeAsBoolean("isLocal");

                // MoveToElement returns the reader from any attribute node to the dbProfile
                // element, so ReadToDescendant searches its children.
                _ = reader.MoveToElement();
                if (!reader.ReadToDescendant("configuration"))
                {
                    throw new BackupException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidPart_1, "protect/database/profile.xml"));
                }

                userConnectionString = reader.GetAttributeAsString("userConnectionString");
                serviceConnectionString = reader.GetAttributeAsString("serverConnectionString");
                // Parsed with the invariant culture, which reads the culture-independent constant
                // format that TimeSpan.ToString writes.
                timeout = TimeSpan.Parse(reader.GetAttributeAsString("timeout"), CultureInfo.InvariantCulture);

                _ = reader.MoveToElement();
                // console must be a later sibling of configuration, and Serialize writes it
                // immediately after.
                if (!reader.ReadToNextSibling("console"))
                {
                    throw new BackupException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidPart_1, "protect/database/profile.xml"));
                }
                // Guid.Parse requires the id to be a valid GUID string.
                consoleId = Guid.Parse(reader.GetOptionalAttributeAsString("id"));
            }

            return new DbRestoreProfile(sqlEdition, isLocal, sizeKb, sqlVersion, userConnectionString, serviceConnectionString, timeout, consoleId);
        }

        /// <summary>
        /// Writes the encrypted profile part. The configuration element takes the current
        /// DatabaseConfiguration values rather than the profile's own connection strings and
        /// timeout; every other attribute comes from the profile.
        /// </summary>
        internal static void Serialize(BackupPackage package, DbRestoreProfile profile)
        {
            using (var encryptedPart = package.AddPartWithEncryption("protect/database/profile.xml"))
            using (var writer = XmlWriter.Create(encryptedPart.Stream))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("dbProfile");
                writer.WriteAttributeString("name", profile._databaseName);
                // XmlConvert produces culture-independent text for numbers and booleans.
                writer.WriteAttributeString("sizeInKb", XmlConvert.ToString(profile._sizeKb));
                writer.WriteAttributeString("sqlEdition", XmlConvert.ToString((int)profile._edition));
                writer.WriteAttributeString("sqlVersion", profile._sqlVersion.ToString());
                writer.WriteAttributeString("isLocal", XmlConvert.ToString(profile._isLocal));

                writer.WriteStartElement("configuration");
                writer.WriteAttributeString("userConnectionString", DatabaseConfiguration.UserConnection);
                writer.WriteAttributeString("serverConnectionString", DatabaseConfiguration.ServiceConnection);
                writer.WriteAttributeString("timeout", DatabaseConfiguration.CommandTimeout.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("console");
                // XmlConvert writes the Guid in the standard hyphenated form, which Guid.Parse
                // accepts on read.
                writer.WriteAttributeString("id", XmlConvert.ToString(profile._consoleId));
                writer.WriteEndElement();

                writer.WriteEndElement();

                writer.WriteEndDocument();
            }
        }
    }
}
