/*
 * Loads the patch scan details recorded for one machine or several and wraps each one as a
 * DetectedPatchDetail combined with the caller's catalog data, and also writes user comments onto
 * patch links. Every lookup follows the same path: acquire a connection from the dispenser, open
 * it, run one PatchDetailPersistManager query, and let the connection's using block close it
 * before any binding happens. Overloads that take collections of summaries reduce to a
 * single-machine query when there is one usable summary. Otherwise they build (scan id, machine
 * id) pairs and send them all together through InternalFindAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Patches.DbAccess;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Protect.Scans.DbAccess;
using MELRERO.Data.Services;

namespace MELRERO.Data.Protect.Patches
{
	public sealed class DbDetectedPatchDetailRepository : IDetectedPatchDetailRepository
	{
		/// <summary>
		/// Built either from a connection string or from an existing Connection; each method
		/// acquires its own connection from it and disposes that connection before returning.
		/// </summary>
		private readonly ConnectionDispenser _conn;

		public DbDetectedPatchDetailRepository()
			: this(MELRERO.Data.Configuration.DatabaseConfiguration.ConnectionString)
		{
		}

		public DbDetectedPatchDetailRepository(string connectionString)
		{
			_conn = new ConnectionDispenser(connectionString);
		}

		public DbDetectedPatchDetailRepository(Connection existingConnection)
		{
			_conn = new ConnectionDispenser(existingConnection);
		}

		/// <summary>
		/// Fetches patch rows and scan item rows for one scan and machine in a single round trip,
		/// then merges them into models. An empty result yields an empty list, not an exception.
		/// </summary>
		public async Task<IReadOnlyList<DetectedPatchDetail>> FindAsync(int machineId, int scanId, ICatalogPatchModel windowsPatchData, CancellationToken cancellationToken)
		{
			Argument.NotNull(windowsPatchData, nameof(windowsPatchData));

			Tuple<IList<PatchDetailAccessor>, IList<ScanItemSummaryAccessor>> retVal;

			using (var conn = _conn.AcquireConnection())
			{

				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var persister = new PatchDetailPersistManager(conn);

				retVal = await persister.SelectMachineScanPatchItemsAsync(scanId, machineId, cancellationToken).ConfigureAwait(false);
			}

			// The connection is already closed here, so building the models and the
			// DetectedPatchDetail objects does no database work.
			return Bind(DetectedPatchDetailModel.Bind(retVal.Item1, retVal.Item2), machineId, windowsPatchData);
		}

		public async Task<IReadOnlyList<DetectedPatchDetail>> FindAsync(Guid scanUid, int scanMachineId, ICatalogPatchModel windowsPatchData, CancellationToken cancellationToken)
		{
			Argument.NotNull(windowsPatchData, nameof(windowsPatchData));

			(bool hasScanMachine, IList<PatchDetailAccessor> accessors, IList<ScanItemSummaryAccessor> itemAccessors) retVal;

			using (var conn = _conn.AcquireConnection())
			{

				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var persister = new PatchDetailPersistManager(conn);

				retVal = await persister.SelectMachineScanPatchItemsByScanMachineIdAsync(scanUid, scanMachineId, cancellationToken).ConfigureAwait(false);
			}

			// A missing scan machine throws NotFoundException, while an existing scan machine with
			// no patch items returns an empty list, so callers can tell the two cases apart.
			if (!retVal.hasScanMachine)
				throw new NotFoundException();

			return Bind(DetectedPatchDetailModel.Bind(retVal.accessors, retVal.itemAccessors), scanMachineId, windowsPatchData);
		}

		public async Task<IReadOnlyList<DetectedPatchDetail>> FindAsync(IReadOnlyCollection<MachineSummary> machineSummaries, ICatalogPatchModel windowsPatchData, CancellationToken cancellationToken)
		{
			Argument.NotNull(machineSummaries, nameof(machineSummaries));
			Argument.NotNull(windowsPatchData, nameof(windowsPatchData));

			if (machineSummaries.Count == 0)
				return Array.Empty<DetectedPatchDetail>();

			if (machineSummaries.Count > 1)
			{
				// Summaries without a PatchScanId are dropped. For example, three distinct
				// summaries of which one has no scan yield two pairs, and if every summary lacks a
				// scan the method returns empty before any query runs.
				var scanIdMachineIdPairs = machineSummaries.Distinct().Where(summary => summary.PatchScanId.HasValue).Select(summary => IdPair.Create(summary.PatchScanId.Value, summary.ManagedMachineId)).ToArray();

				if (scanIdMachineIdPairs.Length == 0)
					return Array.Empty<DetectedPatchDetail>();

				return await InternalFindAsync(scanIdMachineIdPairs, windowsPatchData, cancellationToken).ConfigureAwait(false);
			}

			var machine = machineSummaries.First();

			// A lone machine that was never patch-scanned has nothing to look up, so no connection
			// is opened.
			if (!machine.PatchScanId.HasValue)
			{
				return Array.Empty<DetectedPatchDetail>();
			}

			return await FindAsync(machine.ManagedMachineId, machine.PatchScanId.Value, windowsPatchData, cancellationToken).ConfigureAwait(false);
		}

		public async Task<IReadOnlyList<DetectedPatchDetail>> FindAsync(IReadOnlyCollection<MachineSummary> machineSummaries, int scanId, ICatalogPatchModel windowsPatchData, CancellationToken cancellationToken)
		{
			Argument.NotNull(machineSummaries, nameof(machineSummaries));
			Argument.NotNull(windowsPatchData, nameof(windowsPatchData));

			if (machineSummaries.Count == 0)
				return Array.Empty<DetectedPatchDetail>();

			if (machineSummaries.Count > 1)
			{
				// Pairs the given scan with each machine's ManagedMachineId, as the single-machine
				// path below does.
				var scanIdMachineIdPairs = machineSummaries.Distinct().Select(machine => IdPair.Create(scanId, machine.ManagedMachineId));

				return await InternalFindAsync(scanIdMachineIdPairs, windowsPatchData, cancellationToken).ConfigureAwait(false);
			}

			var summary = machineSummaries.First();

			// In the single-summary case a scanId of zero or less returns an empty list without
			// querying.
			return scanId > 0 ? await FindAsync(summary.ManagedMachineId, scanId, windowsPatchData, cancellationToken).ConfigureAwait(false) : Array.Empty<DetectedPatchDetail>();
		}

		public async Task<IReadOnlyList<DetectedPatchDetail>> FindAsync(IReadOnlyCollection<ScanMachineSummary> machineSummaries, ICatalogPatchModel windowsPatchData, CancellationToken cancellationToken)
		{
			Argument.NotNull(machineSummaries, nameof(machineSummaries));
			Argument.NotNull(windowsPatchData, nameof(windowsPatchData));

			if (machineSummaries.Count == 0)
				return Array.Empty<DetectedPatchDetail>();

			if (machineSummaries.Count > 1)
			{
				// Duplicates are removed by summary Id through ScanMachineSummaryComparer, and
				// summaries without a MachineId are skipped; each pair takes its scan id from the
				// summary itself.
				var scanIdMachineIdPairs = machineSummaries.Distinct(new ScanMachineSummaryComparer()).Where(scanMachine => scanMachine.MachineId.HasValue).Select(scanMachine => IdPair.Create(scanMachine.ScanId, scanMachine.MachineId.Value));

				return await InternalFindAsync(scanIdMachineIdPairs, windowsPatchData, cancellationToken).ConfigureAwait(false);
			}

			var summary = machineSummaries.First();

			// A scan machine that is not linked to a managed machine has no machine id to query
			// by, so the result is empty.
			if (summary.MachineId == null)
				return Array.Empty<DetectedPatchDetail>();

			return await FindAsync(summary.MachineId.Value, summary.ScanId, windowsPatchData, cancellationToken).ConfigureAwait(false);
		}

		public async Task UpdateCommentAsync(IReadOnlyCollection<int> uniquePatchIds, string userComment, CancellationToken cancellationToken)
		{
			Argument.NotNullOrEmpty(uniquePatchIds, nameof(uniquePatchIds));

			// When the connection is already enlisted in an outer transaction, no new transaction
			// is created and committing is left to that outer scope. Otherwise the update runs in
			// its own transaction and is committed only after it succeeds, so an exception leaves
			// it uncommitted when it is disposed.
			using (var connection = _conn.AcquireConnection())
			using (var tx = !connection.Enlisted ? TransactionFactory.CreateCommittableTransaction() : null)
			{
				await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

				var persistManager = new LinkPatchProductPersistManager(connection);
				await persistManager.UpdateUserCommentAsync(new IdCollection(uniquePatchIds), userComment, cancellationToken).ConfigureAwait(false);

				if (tx != null)
					await tx.CommitAsync().ConfigureAwait(false);
			}
		}

		#region Binding

		/// <summary>
		/// Returns the shared empty array for no rows; otherwise it makes one DetectedPatchDetail
		/// per model, all tagged with the same machine id.
		/// </summary>
		private static IReadOnlyList<DetectedPatchDetail> Bind(ICollection<DetectedPatchDetailModel> accessors, int machineId, ICatalogPatchModel windowsPatchData)
		{
			if (accessors.Count == 0)
				return Array.Empty<DetectedPatchDetail>();

			return accessors.Select(accessor => new DetectedPatchDetail(accessor, machineId, windowsPatchData)).ToArray();
		}

		/// <summary>
		/// Sends every (scan id, machine id) pair in one IdIdCollection query. The machine-scan
		/// mapping rows are returned alongside the patch and item rows so that each model can be
		/// traced back to its own machine.
		/// </summary>
		private async Task<DetectedPatchDetail[]> InternalFindAsync(IEnumerable<IdPair<int, int>> scanIdMachineIdPairs, ICatalogPatchModel windowsPatchData, CancellationToken cancellationToken)
		{
			Tuple<IList<MachineScanMappingAccessor>, IList<PatchDetailAccessor>, IList<ScanItemSummaryAccessor>> retVal;
			using (var conn = _conn.AcquireConnection())
			{

				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var persister = new PatchDetailPersistManager(conn);

				retVal = await persister.SelectMultipleMachineScanPatchItemsAsync(new IdIdCollection(scanIdMachineIdPairs), cancellationToken).ConfigureAwait(false);
			}

			// PLINQ without AsOrdered does not keep input order, so the order of the returned
			// array is not fixed; the machine id comes from each model's own MachineScan mapping.
			return DetectedPatchDetailModel.Bind(retVal.Item1, retVal.Item2, retVal.Item3).AsParallel().Select(model => new DetectedPatchDetail(model, model.MachineScan.MachineId, windowsPatchData)).ToArray();
		}

		/// <summary>
		/// Treats summaries as equal when their Id values match, and uses the Id itself as the hash
		/// code, so Distinct above keeps one entry per Id.
		/// </summary>
		private sealed class ScanMachineSummaryComparer : IEqualityComparer<ScanMachineSummary>
		{
			public bool Equals(ScanMachineSummary x, ScanMachineSummary y)
			{
				if (x == y)
					return true;

				if (x == null || y == null)
					return false;

				return x.Id == y.Id;
			}

			public int GetHashCode(ScanMachineSummary summary)
			{
				Argument.NotNull(summary, nameof(summary));

				return summary.Id;
			}
		}

		#endregion
	}
}
