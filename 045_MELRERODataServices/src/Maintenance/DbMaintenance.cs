/*
 * Runs a database backup or an index rebuild through DbMaintenancePersistManager. Each call
 * acquires its own connection from the shared ConnectionDispenser, opens it and disposes it when
 * the call ends. The connection string's initial catalog serves as the backup's default database.
 */
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Maintenance.DbAccess;

namespace MELRERO.Data.Services.Maintenance
{
	public sealed class DbMaintenance
	{
		public DbMaintenance(string connectionString)
		{
			_conn = new ConnectionDispenser(connectionString);
			// SqlConnectionStringBuilder parses the string; InitialCatalog is empty when the
			// string names no catalog.
			_currentDatabase = new SqlConnectionStringBuilder(connectionString).InitialCatalog;
		}

		public DbMaintenance() : this(DatabaseConfiguration.ConnectionString)
		{
		}

		public async Task BackupAsync(string databaseName, string backupPath, CancellationToken cancellationToken)
		{
			Argument.NotNullOrEmpty(backupPath, "backupPath");
			// A null or empty name falls back to the catalog, e.g. BackupAsync(null, path, token)
			// backs up the database named in the connection string.
			string dbName = string.IsNullOrEmpty(databaseName) ? _currentDatabase : databaseName;
			using (Connection conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var pm = new DbMaintenancePersistManager(conn);
				await pm.BackupAsync(dbName, backupPath, cancellationToken).ConfigureAwait(false);
			}
		}

		public async Task RebuildIndexesAsync(CancellationToken cancellationToken)
		{
			using (Connection conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var pm = new DbMaintenancePersistManager(conn);
				await pm.RebuildIndexesAsync(cancellationToken).ConfigureAwait(false);
			}
		}

		private readonly ConnectionDispenser _conn;
		private readonly string _currentDatabase;
	}
}
