/*
 * Persists IPRange entities as policy.RelayIPRange records through RelayIPRangePersistManager,
 * following the same pattern as the distribution server repository. Each call acquires a
 * connection from a dispenser. Write methods run under a CommittableTransaction they commit
 * themselves unless the connection is already enlisted, and the read wraps each loaded accessor in
 * an IPRange.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.DistributionServers.DbAccess;
using MELRERO.Data.Protect.Properties;

namespace MELRERO.Data.Protect.DistributionServers
{
    /// <summary>
    /// Provides DB access for server IP range manager
    /// </summary>
    public sealed class DbIPRangeRepository : IIPRangeRepository
    {
        /// <summary>
        /// Set once in a constructor; every method acquires its connection here.
        /// </summary>
        private readonly ConnectionDispenser _conn;


        /// <summary>
        /// Constructs a new instance with default configuration
        /// </summary>
        public DbIPRangeRepository()
            : this( connectionString: DatabaseConfiguration.ConnectionString )
        {
        }


        /// <summary>
        /// Constructs a new instance with the specified <paramref name="connectionString"/>.
        /// </summary>
        /// <param name="connectionString">
        /// Connection string for database.
        /// </param>
        public DbIPRangeRepository( string connectionString )
        {
            _conn = new ConnectionDispenser( connectionString );
        }


        /// <summary>
        /// Constructs a new instance with the specified <paramref name="conn"/>.
        /// </summary>
        /// <param name="conn">
        /// Shared connection
        /// </param>
        public DbIPRangeRepository( Connection conn )
        {
            // Builds the dispenser around the given connection rather than a connection string.
            _conn = new ConnectionDispenser( conn );
        }


        /// <inheritdoc />
        public async Task AddAsync( IPRange ipRange, CancellationToken cancellationToken )
        {
            // Validation happens before a connection is acquired, so a null range costs no
            // database round trip.
            Argument.NotNull( ipRange, nameof( ipRange ) );

            using( Connection conn = _conn.AcquireConnection() )
            using( CommittableTransaction tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction() )
            {
                // Opening with tx puts the insert below inside that transaction.
                await conn.OpenAsync( tx, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                RelayIPRangePersistManager rangeMgr = new RelayIPRangePersistManager( conn );
                // Only the accessor reaches the database; if the range came from the public
                // IPRange constructor, its bounds were ordered low to high and checked for a
                // matching address family there.
                await rangeMgr.InsertObjectAsync( ipRange.Accessor, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                // When tx is null the outcome is left to the transaction the connection is already
                // enlisted in.
                if( tx != null ) {
                    await tx.CommitAsync().ConfigureAwait( continueOnCapturedContext: false );
                }
            }
        }


        /// <inheritdoc />
        public async Task<IReadOnlyList<IPRange>> FindAsync( CancellationToken cancellationToken )
        {
            IList<RelayIPRangeAccessor> rangeAccessors;
            using( Connection conn = _conn.AcquireConnection() )
            {
                // Reads open without a transaction.
                await conn.OpenAsync( cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                RelayIPRangePersistManager ipRangeMgr = new RelayIPRangePersistManager( conn );
                rangeAccessors = await ipRangeMgr.SelectAllAsync( cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );
            }

            // Bind wraps each accessor in a new IPRange, keeping their order; an empty result
            // gives an empty array.
            return IPRange.Bind( rangeAccessors );
        }


        /// <inheritdoc />
        public async Task RemoveAsync( IPRange ipRange, CancellationToken cancellationToken )
        {
            Argument.NotNull( ipRange, nameof( ipRange ) );

            using( Connection conn = _conn.AcquireConnection() )
            using( CommittableTransaction tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction() )
            {
                await conn.OpenAsync( tx, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                RelayIPRangePersistManager rangeMgr = new RelayIPRangePersistManager( conn );
                // Deletes by a key built from Id; a range built by the public constructor carries
                // Id -1 until its accessor's RirID changes.
                await rangeMgr.DeleteObjectAsync( new RelayIPRangeKey( ipRange.Id ), cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                if( tx != null ) {
                    await tx.CommitAsync().ConfigureAwait( continueOnCapturedContext: false );
                }
            }
        }


        /// <inheritdoc />
        public async Task UpdateAsync( IPRange entity, CancellationToken cancellationToken )
        {
            Argument.NotNull( entity, nameof( entity ) );

            // A range with no unsaved changes returns without touching the database.
            if( !entity.Accessor.IsDirty() ) {
                return;
            }

            using( Connection conn = _conn.AcquireConnection() )
            using( CommittableTransaction tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction() )
            {
                await conn.OpenAsync( tx, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                RelayIPRangePersistManager rangeMgr = new RelayIPRangePersistManager( conn );
                // The key comes from Id, and the new bounds and server ids from the accessor.
                await rangeMgr.UpdateObjectAsync( new RelayIPRangeKey( entity.Id ), entity.Accessor, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );

                if( tx != null ) {
                    await tx.CommitAsync().ConfigureAwait( continueOnCapturedContext: false );
                }
            }
        }
    }
}
