/*
 * Bulk-inserts deployment scan link records and copies the database-assigned DsilID back onto the
 * caller's accessors. AddAsync projects each DeploymentScanItem to its accessor and hands the work
 * to AttemptTransaction.TryAsync. The inner method inserts and selects inside a committable
 * transaction, commits, and only then matches results to inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments.DbAccess;

namespace MELRERO.Data.Protect.Deployments
{
	public sealed class DbDeploymentScanItemRepository : IDeploymentScanItemRepository
	{
		private readonly ConnectionDispenser _conn;

		public DbDeploymentScanItemRepository() : this(DatabaseConfiguration.ConnectionString)
		{
		}

		public DbDeploymentScanItemRepository(string connectionString)
		{
			_conn = new ConnectionDispenser(connectionString);
		}

		public DbDeploymentScanItemRepository(Connection existingConnection)
		{
			_conn = new ConnectionDispenser(existingConnection);
		}

		public Task AddAsync(IEnumerable<DeploymentScanItem> items, CancellationToken cancellationToken)
		{
			Argument.NotNullOrEmpty(items, nameof(items));

			return AttemptTransaction.TryAsync(InternalAddDeploymentScanItemsAsync,
				items.Select(acc => acc.Accessor), cancellationToken);
		}

		private async Task InternalAddDeploymentScanItemsAsync(IEnumerable<LinkDeploymentScanItemsAccessor> accessors,
			CancellationToken cancellationToken)
		{
			// Note: Transaction scope used here and NOT DbTransaction because DbTransaction is incapable of handling
			// nested calls by itself due to attempt to lock LocalTransaction from within
			IList<LinkDeploymentScanItemsAccessor> results;
			// Commit is awaited inside both using blocks, so results are matched back only after
			// the inserted rows have been committed.
			using (var tx = TransactionFactory.CreateCommittableTransaction())
			using (var conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
				var pm = new LinkDeploymentScanItemsPersistManager(conn);

				results = await pm.BulkInsertAndSelectAsync(accessors, cancellationToken).ConfigureAwait(false);

				await tx.CommitAsync().ConfigureAwait(false);
			}

			// Inputs and results are paired by the (DsilitemID, DsilpdID) tuple. A pair repeated
			// in either list makes ToDictionary throw ArgumentException. An input pair absent from
			// the results makes the lookup below throw KeyNotFoundException.
			var initialItemsByTargetPathAndScanResultId = accessors.ToDictionary(key => Tuple.Create(key.DsilitemID, key.DsilpdID));
			var resultsItemsByTargetPathAndScanResultId = results.ToDictionary(key => Tuple.Create(key.DsilitemID, key.DsilpdID));

			foreach (var item in initialItemsByTargetPathAndScanResultId)
			{
				item.Value.DsilID = resultsItemsByTargetPathAndScanResultId[item.Key].DsilID;
			}
		}
	}
}
