/*
 * Saves, deletes and loads application-control configurations and their versions through the
 * database access layer, and looks up the policies tied to a configuration. Each method acquires
 * its own connection from the shared dispenser, opens it, builds persist managers on that
 * connection, and turns the returned rows into domain objects only after the connection is
 * disposed. Writes create their own committable transaction only when the connection is not
 * already enlisted in an outer transaction, which then decides the commit. A save writes the
 * configuration row first and its version row second.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Policies.ApplicationControl.DbAccess;
using MELRERO.Data.Protect.Policies.DbAccess;

namespace MELRERO.Data.Protect.Policies.ApplicationControl
{
    public sealed class DbACConfigurationRepository : IACConfigurationRepository
    {
        /// <summary>
        /// The dispenser is the repository's only state; every method acquires a fresh connection
        /// from it, so calls do not share an open connection.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbACConfigurationRepository"/> class.
        /// </summary>
        [Obsolete("Please use DbACConfigurationRepository(Connection) instead.")]
        public DbACConfigurationRepository()
            : this(MELRERO.Data.Configuration.DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbACConfigurationRepository"/> class.
        /// </summary>
        [Obsolete("Please use DbACConfigurationRepository(Connection) instead.")]
        public DbACConfigurationRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Preferred constructor: the dispenser hands out the supplied connection, so writes join
        /// that connection's transaction when it is enlisted.
        /// </summary>
        public DbACConfigurationRepository(Connection existingConnection)
        {
            _conn = new ConnectionDispenser(existingConnection);
        }

        public async Task AddOrUpdateAsync(ACConfiguration configuration, CancellationToken cancellationToken)
        {
            // A null configuration, version or last-modified user is rejected before any
            // connection is acquired or anything is written.
            Argument.NotNull(configuration, "configuration");
            Argument.NotNull(configuration.SpecificVersion, "configuration");
            Argument.NotNull(configuration.SpecificVersion.LastModifiedUser, "configuration");

            // When the connection is already enlisted, tx is null; a using block accepts a null
            // resource, and commit is left to the outer transaction.
            using (var connection = _conn.AcquireConnection())
            using (var tx = connection.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var configurationPersist = new ACConfigurationPersistManager(connection);
                // An Id of -1 marks a configuration that is not stored yet; the insert fills Id
                // and Version from the statement's output parameters. A stored configuration is
                // updated by its Uid only when dirty, so an unchanged one issues no statement.
                if (configuration.Accessor.Id == -1)
                {
                    await configurationPersist.InsertObjectAsync(configuration.Accessor, cancellationToken).ConfigureAwait(false);
                }
                else if (configuration.Accessor.IsDirty())
                {
                    await configurationPersist.UpdateObjectAsync(
                        new ACConfigurationKey(configuration.Accessor.Uid),
                        configuration.Accessor,
                        cancellationToken)
                        .ConfigureAwait(false);
                }
                // The version row is written on every save, whether or not the configuration row
                // changed, and on the same connection and transaction.
                var configurationVersionPersist = new ACConfigurationVersionPersistManager(connection);
                await configurationVersionPersist.InsertOrUpdateAsync(configuration.SpecificVersion.Accessor, cancellationToken)
                    .ConfigureAwait(false);

                // Commit runs only for a transaction this method created and only after both
                // writes succeed; if either throws, the commit line is never reached.
                if (tx != null)
                {
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Deletes by Uid through a stored procedure, using the same own-or-outer transaction rule
        /// as the save.
        /// </summary>
        public async Task DeleteAsync(Guid id, CancellationToken cancellationToken)
        {
            using (var connection = _conn.AcquireConnection())
            using (var tx = connection.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var configurationPersist = new ACConfigurationPersistManager(connection);
                await configurationPersist.DeleteObjectAsync(
                    new ACConfigurationKey(id),
                    cancellationToken)
                    .ConfigureAwait(false);

                if (tx != null)
                {
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Reads on a plain opened connection with no transaction, and binds the rows after the
        /// connection is disposed.
        /// </summary>
        public async Task<IReadOnlyList<Policy>> FindAllRelatedPoliciesAsync(Guid configurationId, CancellationToken cancellationToken)
        {
            IList<PolicyAccessor> allPolicies;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var policyPersist = new PolicyPersistManager(conn);
                allPolicies = await policyPersist.SelectAllAffectedPoliciesByACConfigByIdAsync(configurationId, cancellationToken).ConfigureAwait(false);
            }
            return Policy.Bind(allPolicies);
        }

        public async Task<IReadOnlyList<Policy>> FindAllRelatedPoliciesAsync(Guid configurationId, int configVersion, bool usePreviousVersionId, CancellationToken cancellationToken)
        {
            // A configVersion of zero or below is rejected before any connection is acquired;
            // usePreviousVersionId is passed unchanged to the query.
            Argument.Positive(configVersion, "configVersion");

            IList<PolicyAccessor> policies;

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var policyPersist = new PolicyPersistManager(conn);
                policies = await policyPersist.SelectAllPoliciesReferencedByACConfigurationVersionAsync(
                    configurationId,
                    configVersion,
                    usePreviousVersionId,
                    cancellationToken).ConfigureAwait(false);
            }
            return Policy.Bind(policies);
        }

        /// <summary>
        /// Lists every configuration row; this method attaches no specific version to the results.
        /// </summary>
        public async Task<IReadOnlyList<ACConfiguration>> FindAsync(CancellationToken cancellationToken)
        {
            IList<ACConfigurationAccessor> accessors;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var configurationPersist = new ACConfigurationPersistManager(conn);
                accessors = await configurationPersist.SelectAllAsync(cancellationToken)
                    .ConfigureAwait(false);
            }

            return ACConfiguration.Bind(accessors);
        }

        /// <summary>
        /// Returns null when no configuration has this Uid. With no versionId, the latest version
        /// of that configuration is loaded. Otherwise the version row is fetched by its own Id key,
        /// e.g. versionId 7 loads version row 7, and the query is not filtered by acUid.
        /// </summary>
        public async Task<ACConfiguration> FindAsync(Guid acUid, int? versionId, CancellationToken cancellationToken)
        {
            ACConfiguration configuration = null;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var configurationPersist = new ACConfigurationPersistManager(conn);
                var accessor = await configurationPersist.SelectObjectAsync(
                    new ACConfigurationKey(acUid),
                    cancellationToken)
                    .ConfigureAwait(false);
                if (accessor != null)
                {
                    var versionPersist = new ACConfigurationVersionPersistManager(conn);
                    ACConfigurationVersionAccessor versionAccessor;
                    if (!versionId.HasValue)
                    {
                        versionAccessor = await versionPersist.SelectLatestVersionByACConfigurationIdAsync(
                            acUid, cancellationToken).ConfigureAwait(false);
                    }
                    else
                    {
                        versionAccessor = await versionPersist.SelectObjectAsync(
                            new ACConfigurationVersionKey(versionId.Value),
                            cancellationToken)
                            .ConfigureAwait(false);
                    }

                    // Both bindings happen while the connection is still open, and the bound
                    // version is attached to the configuration.
                    var version = ACConfigurationVersion.Bind(versionAccessor);

                    configuration = ACConfiguration.Bind(accessor);
                    configuration.SpecificVersion = version;
                }
            }
            return configuration;
        }

        public async Task<ACConfiguration> FindAsync(string name, CancellationToken cancellationToken)
        {
            // A null or empty name is rejected; the lookup matches the Name column exactly.
            Argument.NotNullOrEmpty(name, "name");

            ACConfigurationAccessor accessor;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var configurationPersist = new ACConfigurationPersistManager(conn);
                accessor = await configurationPersist.SelectByNameAsync(name, cancellationToken)
                    .ConfigureAwait(false);
            }

            return ACConfiguration.Bind(accessor);
        }

        /// <summary>
        /// Same connection and binding pattern as the lookup of all related policies, but it calls
        /// the persist manager's narrower affected-policies query.
        /// </summary>
        public async Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(Guid configurationId, CancellationToken cancellationToken)
        {
            IList<PolicyAccessor> activePolices;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var policyPersist = new PolicyPersistManager(conn);
                activePolices = await policyPersist.SelectAffectedPoliciesByACConfigByIdAsync(configurationId, cancellationToken).ConfigureAwait(false);
            }
            return Policy.Bind(activePolices);
        }
    }
}
