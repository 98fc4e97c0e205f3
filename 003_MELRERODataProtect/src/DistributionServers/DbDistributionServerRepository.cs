/*
 * Loads and saves distribution server records through RelayServerPersistManager, each call
 * acquiring its own connection from the shared dispenser and releasing it before returning. Write
 * methods open the connection under a CommittableTransaction they commit themselves unless the
 * connection is already enlisted, while reads open without one. The model lookups fetch servers
 * and IP ranges together and wrap them in a RelayServerDataWrapper. The service-account overload
 * also attaches client and publisher credentials found on the same connection before
 * DistributionServerModel is built from the wrapper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.DistributionServers.DbAccess;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Data.Protect.DistributionServers
{
    /// <summary>
    /// Provides DB access for relay manager
    /// </summary>
    public sealed class DbDistributionServerRepository : IDistributionServerRepository
    {
        /// <summary>
        /// Source of connections for every method; set once by a constructor and never replaced.
        /// </summary>
        private readonly ConnectionDispenser _conn;


        /// <summary>
        /// Construct a new instance with default configuration
        /// </summary>
        public DbDistributionServerRepository()
            : this( connectionString: DatabaseConfiguration.ConnectionString )
        {
        }


        /// <summary>
        /// Constructs a new instance with the specified <paramref name="connectionString"/>
        /// </summary>
        /// <param name="connectionString">
        /// Connection string for database.
        /// </param>
        public DbDistributionServerRepository( string connectionString )
        {
            _conn = new ConnectionDispenser( connectionString );
        }


        /// <summary>
        /// Uses a caller-supplied connection as the dispenser's source instead of a connection
        /// string; every method then draws its connection through the dispenser.
        /// </summary>
        public DbDistributionServerRepository( Connection connection )
        {
            _conn = new ConnectionDispenser( connection );
        }


        /// <inheritdoc />
        public async Task AddAsync( DistributionServer distributionServer, CancellationToken cancellationToken )
        {
            // Rejects a null entity before any connection is acquired.
            Argument.NotNull( distributionServer, nameof( distributionServer ) );

            // The transaction is created before the connection is opened because OpenAsync enlists
            // the connection in it; disposing it without a commit rolls the insert back. A
            // connection already enlisted leaves tx null, so the caller's transaction decides.
            using( Connection conn = _conn.AcquireConnection() )
            using( CommittableTransaction tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction() )
            {
                await conn.OpenAsync( tx, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                RelayServerPersistManager serverMGR = new RelayServerPersistManager( conn );
                // Only the entity's accessor is handed to the persistence layer, and the insert
                // runs inside whatever transaction OpenAsync enlisted the connection in.
                await serverMGR.InsertObjectAsync( distributionServer.Accessor, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                // Commits only a transaction this method created; when tx is null nothing is
                // committed here.
                if( tx != null ) {
                    await tx.CommitAsync().ConfigureAwait( continueOnCapturedContext: false );
                }
            }
        }


        /// <inheritdoc />
        public async Task<IReadOnlyList<DistributionServer>> FindAsync( CancellationToken cancellationToken )
        {
            IList<RelayServerAccessor> relayAccessors;
            using( Connection conn = _conn.AcquireConnection() )
            {
                // Read-only, so the connection opens without a transaction.
                await conn.OpenAsync( cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                RelayServerPersistManager relayMgr = new RelayServerPersistManager( conn );
                relayAccessors = await relayMgr.SelectAllServersAsync( cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );
            }

            // Binding happens after the connection is disposed; the accessors are already held in
            // the list, so no database access is needed here.
            return DistributionServer.Bind( relayAccessors );
        }


        /// <inheritdoc />
        public async Task<DistributionServer> FindAsync( int id, CancellationToken cancellationToken )
        {
            RelayServerAccessor relayAccessor;
            using( Connection connection = _conn.AcquireConnection() )
            {
                await connection.OpenAsync( cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                RelayServerPersistManager relayMgr = new RelayServerPersistManager( connection );
                // Looks the row up by a RelayServerKey built from id.
                relayAccessor = await relayMgr.SelectObjectAsync( new RelayServerKey( id ), cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );
            }

            return DistributionServer.Bind( relayAccessor );
        }


        /// <inheritdoc />
        public async Task<DistributionServerModel> FindModelAsync( CancellationToken cancellationToken )
        {
            (IList<RelayServerAccessor> relayAccessors, IList<RelayIPRangeAccessor> rangeAccessors) results;
            using( Connection connection = _conn.AcquireConnection() )
            {
                await connection.OpenAsync( cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                RelayServerPersistManager relayMgr = new RelayServerPersistManager( connection );
                // One call returns both the server and the IP range accessors as a tuple.
                results = await relayMgr.SelectAllAsync( cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );
            }

            RelayServerDataWrapper dataWrapper = new RelayServerDataWrapper( results.relayAccessors, results.rangeAccessors );
            // Both credential properties point to the same empty dictionary, so the model
            // constructor finds no credential for any server and each DistributionServer gets null
            // for both; sharing one instance does no harm because nothing is ever found to remove.
            dataWrapper.ClientCredentials = new Dictionary<int, EnvelopedCmsUserCredential>();
            dataWrapper.PublisherCredentials = dataWrapper.ClientCredentials;
            return new DistributionServerModel( dataWrapper );
        }

        /// <inheritdoc />
        public async Task<DistributionServerModel> FindModelAsync( CredentialUser serviceAccountUser, CancellationToken cancellationToken )
        {
            // The service account must be non-null; it filters both credential lookups below.
            Argument.NotNull( serviceAccountUser, nameof( serviceAccountUser ) );

            RelayServerDataWrapper dataWrapper;
            using( Connection connection = _conn.AcquireConnection() )
            {
                await connection.OpenAsync( cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                RelayServerPersistManager relayMgr = new RelayServerPersistManager( connection );
                (IList<RelayServerAccessor> relayAccessors, IList<RelayIPRangeAccessor> rangeAccessors) results = await relayMgr.SelectAllAsync( cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                dataWrapper = new RelayServerDataWrapper( results.relayAccessors, results.rangeAccessors );
                // The ids of all loaded servers drive the credential lookups; for servers 3 and 7
                // the array is [3, 7].
                int[] ids = dataWrapper.ServerAccessors.Select( acc => acc.RelayID ).ToArray();

                // Both lookups run inside the using block because they reuse the open connection.
                // Each returns a dictionary keyed by server id: if only server 3 has a client
                // credential, the client dictionary is {3: cred} and server 7 ends up with a null
                // client credential in the model.
                dataWrapper.ClientCredentials = await FindCredentialsAsync( connection, serviceAccountUser, UserCredentialUsageType.DistributionServerClient, ids, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );
                dataWrapper.PublisherCredentials = await FindCredentialsAsync( connection, serviceAccountUser, UserCredentialUsageType.DistributionServerPublisher, ids, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );
            }

            return new DistributionServerModel( dataWrapper );
        }


        /// <inheritdoc />
        public async Task RemoveAsync( DistributionServer distributionServer, CancellationToken cancellationToken )
        {
            Argument.NotNull( distributionServer, nameof( distributionServer ) );

            using( Connection conn = _conn.AcquireConnection() )
            using( CommittableTransaction tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction() )
            {
                await conn.OpenAsync( tx, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                RelayServerPersistManager serverMgr = new RelayServerPersistManager( conn );
                // Deletes by the entity's Id alone; no other field of distributionServer is read.
                await serverMgr.DeleteByIdAsync( distributionServer.Id, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                if( tx != null ) {
                    await tx.CommitAsync().ConfigureAwait( continueOnCapturedContext: false );
                }
            }
        }


        /// <inheritdoc />
        public async Task UpdateAsync( DistributionServer entity, CancellationToken cancellationToken )
        {
            Argument.NotNull( entity, nameof( entity ) );

            // An unchanged accessor returns at once, without acquiring a connection or starting a
            // transaction.
            if( !entity.Accessor.IsDirty() ) {
                return;
            }

            using( Connection conn = _conn.AcquireConnection() )
            using( CommittableTransaction tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction() )
            {
                await conn.OpenAsync( tx, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                RelayServerPersistManager serverMgr = new RelayServerPersistManager( conn );
                // The key comes from entity.Id and the new values from its accessor.
                await serverMgr.UpdateObjectAsync( new RelayServerKey( entity.Id ), entity.Accessor, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                if( tx != null ) {
                    await tx.CommitAsync().ConfigureAwait( continueOnCapturedContext: false );
                }
            }
        }


        /// <summary>
        /// Maps server ids to the enveloped credential the given user holds for usageType, using
        /// two queries on the caller's open connection: usage rows first, then the credentials they
        /// reference.
        /// </summary>
        private static async Task<Dictionary<int, EnvelopedCmsUserCredential>> FindCredentialsAsync( Connection connection,
                                                                                                     CredentialUser user,
                                                                                                     UserCredentialUsageType usageType,
                                                                                                     Int32[] ids,
                                                                                                     CancellationToken cancellationToken )
        {
            // An empty id list skips both queries and yields an empty dictionary.
            if( ids.Length == 0 ) {
                return new Dictionary<int, EnvelopedCmsUserCredential>();
            }

            DbUserCredentialUsageRepository usageMgr = new DbUserCredentialUsageRepository( connection );
            // The usage repository takes ids as objects, so each Int32 is boxed.
            IReadOnlyList<UserCredentialUsage> usages = await usageMgr.FindAsync( user, usageType, ids.Cast<Object>().ToArray(), cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

            DbUserCredentialRepository credentialMgr = new DbUserCredentialRepository( connection );
            // Several usages can reference one credential, so ids are de-duplicated before the
            // fetch; usages referencing [A, A, B] give [A, B].
            Guid[] uids = usages.Select( usage => usage.CredentialId ).Distinct().ToArray();
            IReadOnlyList<UserCredential> credentials = await credentialMgr.FindAsync( uids, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );
            // ToDictionary throws ArgumentException if two credentials share a Uid.
            Dictionary<Guid, UserCredential> credentialsDictionary = credentials.ToDictionary( credential => credential.Uid );

            // Keys are the usages' EntityId narrowed to int; two usages with the same EntityId
            // make ToDictionary throw, and a usage whose credential was not returned makes the
            // indexer throw KeyNotFoundException.
            return usages.ToDictionary( usage => (int) usage.EntityId, usage => credentialsDictionary[ usage.CredentialId ].EnvelopedCmsUserCredential );
        }
    }
}
