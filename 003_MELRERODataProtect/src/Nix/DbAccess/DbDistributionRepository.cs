using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    /// <summary>
    /// A patch distribution repository which has the information stored in a SQL Server database.
    /// </summary>
    public sealed class DbDistributionRepository : IDistributionRepository
    {
        /// <summary>
        /// Hands out either new connections from the connection string or the existing connection
        /// passed in, depending on the constructor used.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbDistributionRepository"/> class.
        /// </summary>
        /// <remarks>
        /// The application database connection string will be used.
        /// </remarks>
        public DbDistributionRepository()
            : this(DatabaseConfiguration.ConnectionString)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbDistributionRepository"/> class.
        /// </summary>
        /// <param name="connectionString">Database connection string.</param>
        public DbDistributionRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbDistributionRepository"/> class.
        /// </summary>
        /// <param name="existingConnection">Database connection.</param>
        public DbDistributionRepository(Connection existingConnection)
        {
            _conn = new ConnectionDispenser(existingConnection);
        }

        /// <summary>
        /// Finds all distributions in the database.
        /// </summary>
        /// <param name="cancellationToken">A token to cancel the asynchronous operation.</param>
        /// <returns>
        /// A task representing the state of the <see cref="T:System.Threading.Tasks.Task`1"/> asynchronous operation.
        /// </returns>
        public async Task<IReadOnlyList<Distribution>> FindAsync(CancellationToken cancellationToken)
        {
            IList<DistributionAccessor> list;

            // The connection is released before binding, so Bind works on the materialized list
            // only.
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);

                var manager = new DistributionPersistManager(conn);

                list = await manager.SelectAllAsync(cancellationToken).ConfigureAwait(false);
            }

            // Turns the rows into distribution objects after the connection is closed.
            return Distribution.Bind(list);
        }
    }
}
