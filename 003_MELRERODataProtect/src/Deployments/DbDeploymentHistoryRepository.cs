/*
 * Loads deployment history rows for a set of managed machines within an optional deployment-time
 * window and wraps them as DeploymentHistoryItem objects. Each call acquires its own connection
 * from the dispenser, opens it, queries through DeploymentHistoryItemPersistManager, and binds the
 * accessors only after the connection is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments.DbAccess;

namespace MELRERO.Data.Protect.Deployments
{
	public sealed class DbDeploymentHistoryRepository : IDeploymentHistoryRepository
	{
		private readonly ConnectionDispenser _conn;

		public DbDeploymentHistoryRepository() : this(DatabaseConfiguration.ConnectionString)
		{
		}

		public DbDeploymentHistoryRepository(string connectionString)
		{
			_conn = new ConnectionDispenser(connectionString);
		}

		public DbDeploymentHistoryRepository(Connection existingConnection)
		{
			_conn = new ConnectionDispenser(existingConnection);
		}

		public async Task<IReadOnlyList<DeploymentHistoryItem>> FindAsync(IReadOnlyCollection<int> managedMachineIds,
			DateTime? deploymentFrom, DateTime? deploymentTo, CancellationToken cancellationToken)
		{
			Argument.NotNull(managedMachineIds, nameof(managedMachineIds));

			// An empty id set returns an empty array before any connection is acquired.
			if (managedMachineIds.Count == 0) return Array.Empty<DeploymentHistoryItem>();

			// Duplicate ids are dropped, so {5, 5, 7} reaches the query as 5 and 7.
			var ids = new IdCollection(managedMachineIds.Distinct());
			IList<DeploymentHistoryItemAccessor> accessors;
			using (var conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var pm = new DeploymentHistoryItemPersistManager(conn);

				// A missing bound leaves that side open: a null deploymentFrom becomes
				// DateTime.MinValue and a null deploymentTo becomes DateTime.MaxValue.
				accessors =
					await pm.SelectByMachineIdsAndDateRangeAsync(ids, deploymentFrom ?? DateTime.MinValue,
						deploymentTo ?? DateTime.MaxValue, cancellationToken).ConfigureAwait(false);
			}

			return DeploymentHistoryItem.Bind(accessors);
		}
	}
}
