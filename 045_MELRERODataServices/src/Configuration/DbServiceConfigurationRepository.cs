using System;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services.Configuration
{
    /// <summary>
    /// Represents a database repository for service configuration. This class cannot be inherited.
    /// </summary>
    public sealed class DbServiceConfigurationRepository : IServiceConfigurationRepository, IRepository
    {
        /// <summary>
        /// These GUIDs identify each settings collection in the database, so changing one orphans
        /// the rows already stored under it.
        /// </summary>
        private static readonly Guid _cloudSupportSettingsCollectionId = new Guid(0x691634CA, 0x68A1, 0x4995, 0x85, 0x2e, 0xcb, 0x0f, 0xd5, 0x97, 0x5b, 0xb9);
        private static readonly Guid _emailSettingsCollectionId = new Guid(0x1b56d6b5, 0xb275, 0x4a44, 0xa0, 0x43, 0xc9, 0x1c, 0xb5, 0x9f, 0x97, 0x19);
        private static readonly Guid _environmentSettingsCollectionId = new Guid(0x109b3a77, 0xb5d7, 0x4b25, 0xbf, 0x1c, 0x38, 0x74, 0x6a, 0xc6, 0x19, 0x64);
        private static readonly Guid _importerSettingsCollectionId = new Guid(0xda4a13c9, 0x963a, 0x4efb, 0xad, 0xc5, 0x6f, 0x41, 0x3b, 0xdf, 0x25, 0x7e);
        private static readonly Guid _pkiSettingsCollectionId = new Guid(0x9d2a58a7, 0xa5e6, 0x4d80, 0x99, 0x97, 0xa4, 0x42, 0x09, 0x9c, 0xce, 0x80);

        #region Fields

        private readonly ConnectionDispenser _conn;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DbServiceConfigurationRepository"/> class.
        /// </summary>
        public DbServiceConfigurationRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbServiceConfigurationRepository"/> class with the
        /// specified connection string.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public DbServiceConfigurationRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbServiceConfigurationRepository"/> class with the
        /// specified connection.
        /// </summary>
        /// <param name="connection">The DbConnection dispenser.</param>
        public DbServiceConfigurationRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        #endregion

        #region IServiceConfigurationRepository Members

        /// <summary>
        /// Asynchronously queries for cloud support settings for the the specified
        /// console.
        /// </summary>
        /// <param name="consoleId">The id of the console whose settings to obtain.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A <see cref="Task"/> encapsulating the asynchronous operation.</returns>
        public async Task<CloudSupportSettings> FindCloudSupportSettingsAsync(Guid consoleId, CancellationToken cancellationToken)
        {
            PropertyCollection properties;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                DbPropertyCollectionRepository repository = new DbPropertyCollectionRepository(conn);
                properties = await repository.FindAsync(consoleId, _cloudSupportSettingsCollectionId, cancellationToken).ConfigureAwait(false);
            }

            // When nothing has been stored for the console the result is null, not a
            // default-valued object, so callers must handle null.
            return properties == null ? default(CloudSupportSettings) : new CloudSupportSettings(properties.Properties);
        }

        /// <summary>
        /// Asynchronously queries for email settings for the the specified
        /// console.
        /// </summary>
        /// <param name="consoleId">The id of the console whose settings to obtain.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A <see cref="Task"/> encapsulating the asynchronous operation.</returns>
        public async Task<EmailSettings> FindEmailSettingsAsync(Guid consoleId, CancellationToken cancellationToken)
        {
            PropertyCollection properties;

            using (Connection connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                DbPropertyCollectionRepository repository = new DbPropertyCollectionRepository(connection);
                properties = await repository.FindAsync(consoleId, _emailSettingsCollectionId, cancellationToken).ConfigureAwait(false);
            }

            return properties == null ? default(EmailSettings) : new EmailSettings(properties.Properties);
        }

        /// <summary>
        /// Asynchronously queries for environment settings for the the specified
        /// console.
        /// </summary>
        /// <param name="consoleId">The id of the console whose settings to obtain.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A <see cref="Task"/> encapsulating the asynchronous operation.</returns>
        public async Task<EnvironmentSettings> FindEnvironmentSettingsAsync(Guid consoleId, CancellationToken cancellationToken)
        {
            PropertyCollection properties;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                DbPropertyCollectionRepository repository = new DbPropertyCollectionRepository(conn);
                properties = await repository.FindAsync(consoleId, _environmentSettingsCollectionId, cancellationToken).ConfigureAwait(false);
            }

            return properties == null ? default(EnvironmentSettings) : new EnvironmentSettings(properties.Properties);
        }

        /// <summary>
        /// Asynchronously queries for import-related settings for the the specified
        /// console.
        /// </summary>
        /// <param name="consoleId">The id of the console whose settings to obtain.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A <see cref="Task"/> encapsulating the asynchronous operation.</returns>
        public async Task<ImporterSettings> FindImporterSettingsAsync(Guid consoleId, CancellationToken cancellationToken)
        {
            PropertyCollection properties;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                DbPropertyCollectionRepository repository = new DbPropertyCollectionRepository(conn);
                properties = await repository.FindAsync(consoleId, _importerSettingsCollectionId, cancellationToken).ConfigureAwait(false);
            }

            return properties == null ? default(ImporterSettings) : new ImporterSettings(properties.Properties);
        }

        /// <summary>
        /// Asynchronously queries for PKI settings for the the specified
        /// console.
        /// </summary>
        /// <param name="consoleId">The id of the console whose settings to obtain.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A <see cref="Task"/> encapsulating the asynchronous operation.</returns>
        public async Task<PkiSettings> FindPkiSettingsAsync(Guid consoleId, CancellationToken cancellationToken)
        {
            PropertyCollection properties;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                DbPropertyCollectionRepository repository = new DbPropertyCollectionRepository(conn);
                properties = await repository.FindAsync(consoleId, _pkiSettingsCollectionId, cancellationToken).ConfigureAwait(false);
            }

            return properties == null ? default(PkiSettings) : new PkiSettings(properties.Properties);
        }

        /// <summary>
        /// Asynchronously updates cloud support settings of the specified console.
        /// </summary>
        /// <param name="consoleId">The id of the console for which to update settings.</param>
        /// <param name="settings">The updated cloud support settings.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A <see cref="Task"/> encapsulating the asynchronous operation.</returns>
        public async Task UpdateAsync(Guid consoleId, CloudSupportSettings settings, CancellationToken cancellationToken)
        {
            Argument.NotNull(settings, "settings");
            PropertyCollection properties = new PropertyCollection(consoleId, _cloudSupportSettingsCollectionId, settings.ToPropertyBag());

            // The transaction is created before the connection is opened, so the connection
            // enlists in it. Disposing without reaching the commit rolls the update back.
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (Connection conn = _conn.AcquireConnection())
                {
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                    await DbPropertyCollectionRepository.UpdateAsync(conn, properties, cancellationToken).ConfigureAwait(false);
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Asynchronously updates PKI settings of the specified console.
        /// </summary>
        /// <param name="consoleId">The id of the console for which to update settings.</param>
        /// <param name="settings">The updated PKI settings.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A <see cref="Task"/> encapsulating the asynchronous operation.</returns>
        public async Task UpdateAsync(Guid consoleId, PkiSettings settings, CancellationToken cancellationToken)
        {
            Argument.NotNull(settings, "settings");
            PropertyCollection properties = new PropertyCollection(consoleId, _pkiSettingsCollectionId, settings.ToPropertyBag());

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (Connection conn = _conn.AcquireConnection())
                {
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                    await DbPropertyCollectionRepository.UpdateAsync(conn, properties, cancellationToken).ConfigureAwait(false);
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Asynchronously updates email settings of the specified console.
        /// </summary>
        /// <param name="consoleId">The id of the console for which to update settings.</param>
        /// <param name="settings">The updated email settings.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A <see cref="Task"/> encapsulating the asynchronous operation.</returns>
        public async Task UpdateAsync(Guid consoleId, EmailSettings settings, CancellationToken cancellationToken)
        {
            Argument.NotNull(settings, "settings");
            PropertyCollection properties = new PropertyCollection(consoleId, _emailSettingsCollectionId, settings.ToPropertyBag());

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (Connection conn = _conn.AcquireConnection())
                {
                    await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                    await DbPropertyCollectionRepository.UpdateAsync(conn, properties, cancellationToken).ConfigureAwait(false);
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Asynchronously updates environment settings of the specified console.
        /// </summary>
        /// <param name="consoleId">The id of the console for which to update settings.</param>
        /// <param name="settings">The updated environment settings.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A <see cref="Task"/> encapsulating the asynchronous operation.</returns>
        public async Task UpdateAsync(Guid consoleId, EnvironmentSettings settings, CancellationToken cancellationToken)
        {
            Argument.NotNull(settings, "settings");
            PropertyCollection properties = new PropertyCollection(consoleId, _environmentSettingsCollectionId, settings.ToPropertyBag());

            // If the connection is already enlisted, no transaction is created here and a null
            // transaction is passed to OpenAsync. The commit is then left to whoever owns the
            // existing transaction.
            using (Connection conn = _conn.AcquireConnection())
            using (var tx = conn.Enlisted ? default(CommittableTransaction) : TransactionFactory.CreateCommittableTransaction())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                await DbPropertyCollectionRepository.UpdateAsync(conn, properties, cancellationToken).ConfigureAwait(false);

                // The commit happens only when this method created the transaction itself.
                if (tx != null)
                    await tx.CommitAsync().ConfigureAwait(false);
            }
        }
        #endregion
    }
}
