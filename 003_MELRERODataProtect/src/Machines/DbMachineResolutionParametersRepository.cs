/*
 * Loads the scan targets for a set of scan machine ids, together with the stored credential for
 * each target that belongs to a machine. FindAsync opens one connection and runs two reads on it:
 * first the resolution rows for the requested ids, then the credentials for the distinct machine
 * ids found in those rows. The connection is disposed before the rows and the credential map are
 * joined in memory by MachineResolutionParameters.Bind. An empty id set returns an empty list
 * without touching the database.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Data.Protect.Machines
{
    public sealed class DbMachineResolutionParametersRepository : IMachineResolutionParametersRepository, IRepository
    {
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Uses the connection string from DatabaseConfiguration.
        /// </summary>
        public DbMachineResolutionParametersRepository() : this(DatabaseConfiguration.ConnectionString)
        {
        }

        public DbMachineResolutionParametersRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Wraps a connection the caller already holds, so this repository can share it.
        /// </summary>
        public DbMachineResolutionParametersRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        public async Task<IReadOnlyList<MachineResolutionParameters>> FindAsync(IReadOnlyCollection<int> scanMachineIds, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            Argument.NotNull(scanMachineIds, nameof(scanMachineIds));
            Argument.NotNull(credentialUser, nameof(credentialUser));

            var ids = new IdCollection(scanMachineIds);
            // Returns before acquiring a connection when the collection holds no ids.
            if(ids.Count == 0)
            {
                return System.Array.Empty<MachineResolutionParameters>();
            }

            IList<MachineResolutionParametersAccessor> resolutionParameters;
            IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsMap;
            // Both queries below run on this one connection, opened once; the using block disposes
            // it before binding starts.
            using(var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var manager = new MachineResolutionParametersPersistManager(connection);
                resolutionParameters = await manager.SelectDiscoveryFiltersBySelectedIdsAsync(ids, cancellationToken)
                                                    .ConfigureAwait(false);
                // ToArray turns the IList result into the IReadOnlyList that
                // FindCredentialsByIdAsync takes.
                credentialsMap = await FindCredentialsByIdAsync(connection, resolutionParameters.ToArray(), credentialUser, cancellationToken)
                                            .ConfigureAwait(false);
            }

            // Rows whose MachineId has no entry in the map are still returned, with a null
            // UserCredential.
            return MachineResolutionParameters.Bind(resolutionParameters, credentialsMap);
        }

        /// <summary>
        /// Finds credentials for the lookup-dependent machines (those backing a managed machine)
        /// </summary>
        /// <param name="connection">Used for database access</param>
        /// <param name="accessors">Contains information loaded from the database</param>
        /// <param name="credentialUser">Used for accessing encrypted credentials from the database</param>
        /// <param name="cancellationToken">Used to cancel long-running database queries</param>
        /// <returns>A map of machine (scan machine) id to credential.</returns>
        private static async Task<IReadOnlyDictionary<int, EnvelopedCmsUserCredential>> FindCredentialsByIdAsync(Connection connection, IReadOnlyList<MachineResolutionParametersAccessor> accessors, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            // Rows without a MachineId cannot own a credential and are skipped; Distinct keeps
            // each machine once, so rows with MachineId 5, 5 and null produce [5].
            var machineIds = accessors.Where(acc => acc.MachineId.HasValue)
                                      .Select(acc => acc.MachineId.Value)
                                      .Distinct()
                                      .ToArray();

            // Looks up the Asset-type credential usages that credentialUser can see for those
            // machines.
            var credentialRepository = new DbUserCredentialUsageRepository(connection);
            var credentialUsages = await credentialRepository
                                            .FindAsync(credentialUser, UserCredentialUsageType.Asset, machineIds, cancellationToken)
                                            .ConfigureAwait(false);

            var userCredentialRepository = new DbUserCredentialRepository(connection);
            // Each usage points at a credential id; the credentials themselves are loaded in one
            // call below.
            var credentialIds = credentialUsages.Select(usage => usage.CredentialId)
                                                .ToArray();
            var credentials = await userCredentialRepository.FindAsync(credentialIds, cancellationToken)
                                        .ConfigureAwait(false);

            // Joins usages to credentials to build the map from machine id to credential.
            return UserCredentialUsage.CreateCredentialDictionaryByInt32EntityId(credentialUsages, credentials);
        }
    }
}
