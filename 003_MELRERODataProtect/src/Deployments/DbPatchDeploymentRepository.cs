using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Data.Protect.Deployments.DbAccess;
using MELRERO.Data.Protect.Scans.DbAccess;
using MELRERO.Engines;

namespace MELRERO.Data.Protect.Deployments
{
	/// <summary>
	/// Data-store microservice layer for the serialization/deserialization of <see cref="PatchDeployment"/>
	/// objects from/to persistent storage.
	/// </summary>
	public sealed class DbPatchDeploymentRepository : IPatchDeploymentRepository
	{
		private readonly ConnectionDispenser _conn;

		/// <summary>
		/// Creates a new instance using the default data store connection
		/// as specified from server configuration file.
		/// </summary>
		public DbPatchDeploymentRepository() : this(Configuration.DatabaseConfiguration.ConnectionString) { }

		/// <summary>
		/// Creates a new instance using the specified data store connection string.
		/// </summary>
		public DbPatchDeploymentRepository(String connectionString) {
			_conn = new ConnectionDispenser(connectionString);
		}

		/// <summary>
		/// Creates a new instance using the specified data connection which is
		/// already enlisted transactionally.
		/// </summary>
		public DbPatchDeploymentRepository(Connection existingConnection) {
			_conn = new ConnectionDispenser(existingConnection);
		}

		/// <summary>
		/// Add (insert) the specified deployment.
		/// </summary>
		public Task AddAsync(PatchDeployment patchDeployment, CancellationToken cancellationToken) {
			Argument.NotNull(patchDeployment, nameof(patchDeployment));
			return AttemptTransaction.TryAsync(AddInternalAsync, patchDeployment, cancellationToken);
		}

		/// <summary>
		/// Add (insert) the specified set of deployments.
		/// </summary>
		public async Task AddAsync(IEnumerable<PatchDeployment> patchDeployments, CancellationToken cancellationToken) {
			Argument.NotNull(patchDeployments, nameof(patchDeployments));
			// ToDictionary throws on a duplicate Uid, so a set holding the same deployment twice
			// fails before any connection is opened.
			var idMapping = patchDeployments.ToDictionary(deployment => deployment.Uid);
			if (idMapping.Count == 0) return; // nothing to do
			var accessorsToAdd = idMapping.Values.Select(deploy => deploy.Accessor).ToArray();
			using (var conn = _conn.AcquireConnection()) {
				// A connection already enlisted in an ambient transaction gets no transaction of
				// its own here, and the caller's transaction decides commit or rollback.
				using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction()) {
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
					var dep = new PatchDeploymentsPersistManager(conn);
					var insertedAccessors = await dep.BulkMergeAndSelectAsync(accessorsToAdd, cancellationToken).ConfigureAwait(false);
					foreach (var patchDeploymentAccessor in insertedAccessors) {
						// Each returned row is matched back to its deployment by Uid, so the
						// generated PdID lands on the caller's object; a returned Id not in the
						// input would throw KeyNotFoundException.
						idMapping[patchDeploymentAccessor.Id].Accessor._data.PdID = patchDeploymentAccessor.PdID;
					}
					// Only a transaction created here is committed; with an enlisted connection tx
					// is null and nothing is committed at this level.
					if (tx != null) await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		}

		/// <summary>
		/// Inserts pseudo scan/results so we can test deploying patches against certain selected machines across the console.
		/// </summary>
		public Task<Int32> AddPseudoScanAsync(IEnumerable<Int32> machineIds, Guid patchUid, ConsoleIdentity consoleId, CancellationToken cancellationToken) {
			Argument.NotNullOrEmpty(machineIds, nameof(machineIds));
			Argument.NotNull(consoleId, nameof(consoleId));
			return AttemptTransaction.TryAsync(AddPseudoScanInternalAsync, machineIds.ToArray(), patchUid, consoleId.Id, cancellationToken);
		}

		/// <summary>
		/// Asynchronously add (append) a new status value onto the specified deployment.
		/// </summary>
		public Task ApplyStatusAsync(Guid uid, String status, CancellationToken cancellationToken) {
			return AttemptTransaction.TryAsync(ApplyStatusInternalAsync, uid, status, cancellationToken);
		}

		/// <summary>
		/// Asynchronously deletes all deployment entries as well as any
		/// deployment events and past scan/scan results/config results associated with the specified deployment.
		/// </summary>
		/// <remarks>
		/// The deployment ID is much more efficient than the globally-unique deployment UID
		/// to use for internal operations, therefore changing this to operate only by deployment id
		/// will allow for much better scaling.
		/// </remarks>
		public async Task DeleteDeploymentAsync(Int32 deploymentId, ResultDocumentType documentType, CancellationToken cancellationToken) {
			// deleting very large amounts of data from PatchDeployments (~ 1,000) can time out.  Set timeout
			// to a few hours to guarantee we don't time out.
			var timeout = Configuration.DatabaseConfiguration.CommandTimeout > ScansPersistManager.MaxDeleteTimeout
				? Configuration.DatabaseConfiguration.CommandTimeout
				: ScansPersistManager.MaxDeleteTimeout;

			// Unlike the other writes this call is not retried through AttemptTransaction, so a
			// transient failure surfaces straight to the caller.
			using (var conn = _conn.AcquireConnection()) {
				// The larger of the configured command timeout and
				// ScansPersistManager.MaxDeleteTimeout is used as the transaction timeout, so a
				// long cascade delete is not aborted by a short default.
				using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction(System.Transactions.IsolationLevel.ReadCommitted, timeout)) {
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
					var persist = new PatchDeploymentsPersistManager(conn);
					// The document type is narrowed to a Byte, so ResultDocumentType values must
					// fit in 0 to 255.
					await persist.DeletePatchDeploymentAndRelationshipsByIdAndTypeAsync(deploymentId, (Byte)documentType, cancellationToken).ConfigureAwait(false);
					if (tx != null) await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		}

		/// <summary>
		/// Find <see cref="PatchDeployment"/> objects associated with specified unique identifiers.
		/// </summary>
		public IReadOnlyList<PatchDeployment> Find(IEnumerable<Guid> uniqueIdentifiers) {
			Argument.NotNull(uniqueIdentifiers, nameof(uniqueIdentifiers));
			var uidCollection = new UidCollection(uniqueIdentifiers);
			// An empty id set returns an empty list without touching the database.
			if (uidCollection.Count == 0) return Array.Empty<PatchDeployment>();
			IList<PatchDeploymentsAccessor> accessors;
			using (var conn = _conn.AcquireConnection()) {
				conn.Open();
				var persist = new PatchDeploymentsPersistManager(conn);
				accessors = persist.SelectByIds(uidCollection);
			}
			return PatchDeployment.Bind(accessors);
		}

		/// <summary>
		/// Asynchronously find a specific <see cref="PatchDeployment"/> object by its int32 ID.
		/// </summary>
		public async Task<PatchDeployment> FindAsync(Int32 id, CancellationToken cancellationToken) {
			// Ids must be positive; zero or negative ids are rejected before any query.
			Argument.Positive(id, nameof(id));

			PatchDeploymentsAccessor accessor;
			using (var conn = _conn.AcquireConnection()) {
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var persist = new PatchDeploymentsPersistManager(conn);
				accessor = await persist.SelectObjectAsync(new PatchDeploymentsKey(id), cancellationToken).ConfigureAwait(false);
			}
			return PatchDeployment.Bind(accessor);
		}

		/// <summary>
		/// Asynchronously find a <see cref="PatchDeployment"/> object associated with the specified unique identifier.
		/// </summary>
		public async Task<PatchDeployment> FindAsync(Guid uid, CancellationToken cancellationToken) {
			PatchDeploymentsAccessor accessor;
			using (var conn = _conn.AcquireConnection()) {
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var persist = new PatchDeploymentsPersistManager(conn);
				accessor = await persist.SelectByIdAsync(uid, cancellationToken).ConfigureAwait(false);
			}
			return PatchDeployment.Bind(accessor);
		}
		/// <summary>
		/// Asynchronously find a collection of <see cref="PatchDeploySummary"/>
		/// objects based on search criterion.
		/// </summary>
		public async Task<IReadOnlyList<PatchDeploySummary>> FindAsync(DateTime occurredOnOrAfter, IEnumerable<SourceType> sourceTypes, String userName, CancellationToken cancellationToken) {
			Argument.NotNullOrEmpty(sourceTypes, nameof(sourceTypes));

			var sourceTypeSelection = new IdCollection(sourceTypes.Cast<Int32>());
			IList<PatchDeployEventSummaryAccessor> accessors;
			using (var conn = _conn.AcquireConnection()) {
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var persist = new PatchDeployEventSummaryPersistManager(conn);
				accessors = await persist.SelectBySourceTypesUserNameAsync(occurredOnOrAfter, sourceTypeSelection, userName, cancellationToken).ConfigureAwait(false);
			}
			return PatchDeploySummary.Bind(accessors);
		}

		/// <summary>
		/// Asynchronously find a <see cref="DeployCompletionStatus"/> object associated with the specified unique identifier.
		/// </summary>
		public async Task<DeployCompletionStatus> FindCompletionStatusAsync(Guid uid, CancellationToken cancellationToken) {
			Argument.NotEmpty(uid, nameof(uid));

			DeploymentStatusAccessor accessor;
			using (var conn = _conn.AcquireConnection()) {
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var persist = new DeploymentStatusPersistManager(conn);
				accessor = await persist.SelectByUidAsync(uid, cancellationToken).ConfigureAwait(false);
			}
			// A missing row yields null rather than an exception.
			return accessor != null ? new DeployCompletionStatus(accessor) : null;
		}

		/// <summary>
		/// Asynchronously find an <see cref="IReadOnlyList{DeployCompletionStatus}"/>.
		/// </summary>
		public async Task<IReadOnlyList<DeployCompletionStatus>> FindCompletionStatusAsync(int? count, int? latestId, String creator, String name, DateTime? onOrAfter,
			DateTime? onOrBefore, CancellationToken cancellationToken) {

			// A null count means no limit and is passed on as Int32.MaxValue; a given count must
			// be positive.
			Argument.PositiveIfNotNull(count, nameof(count));
			// latestId may be zero but not negative.
			Argument.NonnegativeIfNotNull(latestId, nameof(latestId));

			IList<DeploymentStatusAccessor> accessors;
			using (var conn = _conn.AcquireConnection()) {
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var persist = new DeploymentStatusPersistManager(conn);
				accessors = await persist.SelectByCreatorNameOnOrBeforeOnOrAfterAndCountAsync(count ?? Int32.MaxValue, creator, name,
					onOrAfter, onOrBefore, latestId, cancellationToken).ConfigureAwait(false);
			}
			return DeployCompletionStatus.Bind(accessors);
		}

		/// <summary>
		/// Update an existing <see cref="PatchDeployment"/>.
		/// </summary>
		public Task UpdateAsync(PatchDeployment patchDeployment, CancellationToken cancellationToken) {
			Argument.NotNull(patchDeployment, nameof(patchDeployment));

			// The retry wraps the accessor-based overload, so each attempt opens a fresh
			// transaction and connection.
			return AttemptTransaction.TryAsync(UpdateAsync, patchDeployment.Accessor, cancellationToken);
		}

		async Task AddInternalAsync(PatchDeployment patchDeployment, CancellationToken cancellationToken) {
			// Here the transaction is always created, even if the dispenser hands out an already
			// enlisted connection.
			using (var tx = TransactionFactory.CreateCommittableTransaction()) {
				using (var conn = _conn.AcquireConnection()) {
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
					var persist = new PatchDeploymentsPersistManager(conn);
					await persist.InsertObjectAsync(patchDeployment.Accessor, cancellationToken).ConfigureAwait(false);
					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		}

		// supporting method
		async Task<Int32> AddPseudoScanInternalAsync(IReadOnlyList<Int32> machineIds, Guid patchUid, Int32 consoleId, CancellationToken cancellationToken) {
			// create a scan...
			var ids = new IdCollection(machineIds);
			// One timestamp is shared by the scan header and its results so they carry the same
			// date.
			var now = DateTime.UtcNow;
			// All expected and received counts equal the machine count, so the pseudo scan reads
			// as already complete; for 3 machines each count is 3.
			var scanAccessor = new ScansAccessor {
				ExpectedResolutionResultTotal = ids.Count,
				ExpectedResultTotal = ids.Count,
				ReceivedResolutionResultCount = ids.Count,
				ReceivedResultCount = ids.Count,
				ScanConsoleID = consoleId,
				ScanDate = now,
				ScanGuid = Guid.NewGuid(),
				ScanName = "Pseudo Scan for Test Deploy",
				ScanType = 101,
				SourceType = 1,
				Started = now
			};
			using (var conn = _conn.AcquireConnection()) {
				using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction()) {
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
					var scanPersist = new ScansPersistManager(conn);
					await scanPersist.InsertObjectAsync(scanAccessor, cancellationToken).ConfigureAwait(false);
					if (tx != null) await tx.CommitAsync().ConfigureAwait(false);
				}
			}
			// ScanID is read only after the first insert has committed, because the results insert
			// needs the generated id.
			var scanId = scanAccessor.ScanID;
			// The scan header and its results are written in two separate transactions, so a
			// failure in the second leaves a scan header without results.
			using (var conn = _conn.AcquireConnection()) {
				using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction()) {
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
					var persist = new ScansPersistManager(conn);
					await persist.InsertPseudoScanAsync(ids, patchUid, scanId, now, cancellationToken).ConfigureAwait(false);
					if (tx != null) await tx.CommitAsync().ConfigureAwait(false);
				}
			}
			return scanId;
		}

		// supporting method
		async Task ApplyStatusInternalAsync(Guid uid, String status, CancellationToken cancellationToken) {
			using (var tx = TransactionFactory.CreateCommittableTransaction()) {
				using (var conn = _conn.AcquireConnection()) {
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
					var persist = new PatchDeploymentsPersistManager(conn);
					await persist.AddStatusAsync(uid, status, cancellationToken).ConfigureAwait(false);
					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		}

		async Task UpdateAsync(PatchDeploymentsAccessor acc, CancellationToken cancellationToken) {
			using (var tx = TransactionFactory.CreateCommittableTransaction()) {
				using (var conn = _conn.AcquireConnection()) {
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
					var persist = new PatchDeploymentsPersistManager(conn);
					await persist.UpdateObjectAsync(new PatchDeploymentsKey(acc.PdID), acc, cancellationToken).ConfigureAwait(false);
					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		}

		/// <summary>
		/// Asynchronously sets the sent email indicator for all finished deployments.
		/// </summary>
		public Task<IReadOnlyList<Int32>> UpdateCompletedEmailStateAsync(Guid consoleUid, DateTime deploymentCutoff, CancellationToken cancellationToken) {
			// The current UTC time is taken once here, so every retry attempt stamps the same
			// value.
			return AttemptTransaction.TryAsync(UpdateCompletedEmailStateInternalAsync, consoleUid, deploymentCutoff, DateTime.UtcNow, cancellationToken);
		}

		// supporting method
		async Task<IReadOnlyList<Int32>> UpdateCompletedEmailStateInternalAsync(Guid consoleUid, DateTime cutoff, DateTime nowUtc, CancellationToken cancellationToken) {
			IReadOnlyList<Int32> result;
			using (var tx = TransactionFactory.CreateCommittableTransaction()) {
				using (var conn = _conn.AcquireConnection()) {
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
					var pm = new PatchDeploymentsPersistManager(conn);
					// Selecting the finished ids and marking their e-mail state happen in one
					// transaction, so a deployment reported here is also marked and is not
					// returned again once committed.
					result = await pm.SelectFinishedDeploymentIdsAndUpdateEmailAsync(consoleUid, cutoff, nowUtc, cancellationToken).ConfigureAwait(false);
					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
			return result;
		}
	}
}
