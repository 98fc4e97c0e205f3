/*
 * Writes machine deployment records and stores the ids the database assigns back on their
 * accessors. Both public methods project MachineDeployment objects to
 * MachineDeploymentInformationAccessor and pass them through AttemptTransaction.TryAsync to a
 * private worker. That worker opens a fresh connection, calls
 * MachineDeploymentInformationPersistManager, and sets Id once the connection is closed. The
 * single-item path requires an id back and throws otherwise. The bulk path matches returned rows
 * to inputs by machine and deployment.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments.DbAccess;
using MELRERO.Data.Protect.Properties;

namespace MELRERO.Data.Protect.Deployments
{
	public sealed class DbMachineDeploymentRepository : IMachineDeploymentRepository
	{
		private readonly ConnectionDispenser _conn;

		public DbMachineDeploymentRepository() : this(DatabaseConfiguration.ConnectionString)
		{
		}

		public DbMachineDeploymentRepository(string connectionString)
		{
			_conn = new ConnectionDispenser(connectionString);
		}

		public DbMachineDeploymentRepository(Connection connection)
		{
			_conn = new ConnectionDispenser(connection);
		}

		public Task AddInitialDeploymentAndStatusAsync(IEnumerable<MachineDeployment> machineDeployments, DeploymentResult code, DateTime created, CancellationToken cancellationToken)
		{
			Argument.NotNullOrEmpty(machineDeployments, nameof(machineDeployments));

			// The projection is materialized so the worker's insert and its later id matching walk
			// the same list of accessors.
			var machineDeploymentInformationAccessors = machineDeployments.Select(acc => acc.Accessor).ToList();

			// DeploymentResult is passed to the worker as its int value.
			return AttemptTransaction.TryAsync(InternalAddInitialDeploymentAndStatusAsync, machineDeploymentInformationAccessors, (int)code, created, cancellationToken);
		}

		public Task AddOrUpdateAsync(MachineDeployment machineDeployment, CancellationToken cancellationToken)
		{
			Argument.NotNull(machineDeployment, nameof(machineDeployment));

			return AttemptTransaction.TryAsync(InternalAddAsync, machineDeployment.Accessor, cancellationToken);
		}

		private async Task InternalAddAsync(MachineDeploymentInformationAccessor accessor, CancellationToken cancellationToken)
		{
			int? machineDeploymentId;
			using (var conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var pm = new MachineDeploymentInformationPersistManager(conn);

				machineDeploymentId = await pm.InsertOrUpdateIfDeployExistsAsync(accessor, cancellationToken).ConfigureAwait(false);
			}

			// A null id from InsertOrUpdateIfDeployExistsAsync is treated as a data integrity
			// failure. The message carries the accessor's id as it was before the call, since Id
			// is assigned only after this check.
			if (!machineDeploymentId.HasValue)
			{
				throw new DataIntegrityException(string.Format(CultureInfo.CurrentCulture,
					Resources.MissingEntityId_2, nameof(MachineDeployment), accessor.Id));
			}

			accessor.Id = machineDeploymentId.Value;
		}

		private async Task InternalAddInitialDeploymentAndStatusAsync(IList<MachineDeploymentInformationAccessor> accessorsToInsert, int code, DateTime created, CancellationToken cancellationToken)
		{
			IList<MachineDeploymentInformationAccessor> addedAccessors;

			using (var conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var pm = new MachineDeploymentInformationPersistManager(conn);

				addedAccessors = await pm.BulkMergeAddInitialMachineDeploymentAndStatusAndSelectAsync(accessorsToInsert, code, created, cancellationToken).ConfigureAwait(false);
			}

			// Rows are paired by (MachineId, DeploymentUid). Duplicate pairs in either list make
			// ToDictionary throw ArgumentException. An input pair with no returned row makes the
			// lookup below throw KeyNotFoundException.
			Dictionary<Tuple<int, Guid>, MachineDeploymentInformationAccessor> initialItems = accessorsToInsert.ToDictionary(acc => Tuple.Create(acc.MachineId, acc.DeploymentUid), acc => acc);
			Dictionary<Tuple<int, Guid>, int> insertedItems = addedAccessors.ToDictionary(acc => Tuple.Create(acc.MachineId, acc.DeploymentUid),
				ac => ac.Id);

			foreach (var item in initialItems)
			{
				item.Value.Id = insertedItems[item.Key];
			}
		}
	}
}
