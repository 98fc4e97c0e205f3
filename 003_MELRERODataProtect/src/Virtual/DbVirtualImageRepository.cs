using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Core.Win32;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Virtual.DbAccess;

namespace MELRERO.Data.Protect.Virtual
{
    /// <summary>
    /// Defines a database-based virtual image repository.
    /// </summary>
    public sealed class DbVirtualImageRepository: IVirtualImageRepository, IRepository
    {
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Asynchronously merges the specified enumerable of virtual image references into the repository.
        /// </summary>
        /// <param name="virtualImages">An enumerable collection of <see cref="VirtualImage"/> objects to merge with the repository.</param>
        /// <param name="owner">The owner of the scan.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> object that can be used to cancel the asynchronous merge operation.</param>
        /// <returns>An awaitable <see cref="Task"/> object that represents the asynchronous merge operation.</returns>
        /// <exception cref="ArgumentException">The <paramref name="virtualImages"/> parameter is null or empty.</exception>
        public async Task MergeAsync(IEnumerable<VirtualImage> virtualImages, SecurityIdentifier owner, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(virtualImages, "virtualImages");
            Argument.NotNull(owner, "owner");

            // Accessors are prepared before a connection is opened, so a failure here touches no
            // database state.
            VirtualImageAccessor[] targets = virtualImages.Select(virtualImage => virtualImage.PrepareInsert()).ToArray();
            // When the connection is already enlisted in an ambient transaction, no local
            // transaction is created and the outer transaction decides the commit.
            using (Connection conn = _conn.AcquireConnection())
            using (CommittableTransaction tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                // The connection opens inside tx when tx is not null, so the merge runs inside it.
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var manager = new VirtualImagePersistManager(conn);
                // The owner SID is passed in its binary form.
                await manager.MergeAsync(targets, owner.ToBinaryForm(), cancellationToken).ConfigureAwait(false);

                // Commit happens only after the merge succeeds; if an exception or cancellation
                // leaves it uncommitted, disposing the CommittableTransaction rolls it back.
                if (tx != null)
                {
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbVirtualImageRepository"/> class.
        /// </summary>
        /// <remarks>
        /// Uses the value specified by <see cref="ST.Data.Configuration.DatabaseConfiguration.ConnectionString"/> as the connection string.
        /// </remarks>
        public DbVirtualImageRepository()
            : this(MELRERO.Data.Configuration.DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbVirtualImageRepository"/> class using the specified connection string.
        /// </summary>
        /// <param name="connectionString">The connection string to be used for connecting to the database.</param>
        /// <exception cref="ArgumentException">
        /// The <paramref name="connectionString"/> parameter is null, empty, or contains only whitespace.
        /// </exception>
        public DbVirtualImageRepository(String connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbVirtualImageRepository"/> class with the specified connection.
        /// </summary>
        /// <param name="connection">The connection that will be used.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="connection"/> parameter is null.</exception>
        public DbVirtualImageRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }
    }
}
