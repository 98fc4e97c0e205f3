/*
 * Loads products from the database and wraps each accessor row in a Product. Each find call takes
 * a connection from the dispenser, opens it, runs one select through a ProductsPersistManager
 * built on it, and disposes it. The rows are bound into Product objects only after the connection
 * is released.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Conf = MELRERO.Data.Configuration.DatabaseConfiguration;
using Dispenser = MELRERO.Data.DbAccessLayer.ConnectionDispenser;
using ProductAccessor = MELRERO.Data.Protect.Patches.DbAccess.ProductsAccessor;
using ProductManager = MELRERO.Data.Protect.Patches.DbAccess.ProductsPersistManager;
using Repository = MELRERO.Data.Protect.Patches.IProductRepository;

namespace MELRERO.Data.Protect.Patches
{
    public sealed class DbProductRepository : Repository
    {
        /// <summary>
        /// Gives out a connection for each call, built either from a connection string or from an
        /// existing connection.
        /// </summary>
        readonly Dispenser _conn;

        /// <summary>
        /// Uses the connection string from the shared database configuration.
        /// </summary>
        public DbProductRepository()
            : this(Conf.ConnectionString)
        {
        }

        public DbProductRepository(string connectionString)
        {
            _conn = new Dispenser(connectionString);
        }

        /// <summary>
        /// Wraps an existing connection in the dispenser instead of building one from a connection
        /// string.
        /// </summary>
        public DbProductRepository(DbAccessLayer.Connection connection)
        {
            _conn = new Dispenser(connection);
        }

        public async Task<IReadOnlyList<Product>> FindAllAsync(CancellationToken cancellationToken)
        {
            IList<ProductAccessor> found;
            using (var connection = _conn.AcquireConnection())
            {
                // Opened before the manager runs its select on it; the cancellation token also
                // covers the open.
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new ProductManager(connection);
                found = await manager.SelectAllAsync(cancellationToken).ConfigureAwait(false);
            }
            // Binding runs after the using block, so the connection is already disposed;
            // Product.Bind only wraps the accessors and turns the list into an array.
            return Product.Bind(found);
        }

        public async Task<Product> FindByNameAsync(string name, CancellationToken cancellationToken)
        {
            ProductAccessor accessor;
            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new ProductManager(connection);
                accessor = await manager.SelectByprodNameAsync(name, cancellationToken).ConfigureAwait(false);
            }
            return Product.Bind(accessor);
        }
    }
}
