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
using MELRERO.Data.Protect.Patches.DbAccess;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Scans;

namespace MELRERO.Data.Protect.Patches
{
	/// <summary>
	/// Provides methods to access the data store and return Patch Group values as business objects.
	/// </summary>
	[SuppressMessage(
		"Microsoft.Design", 
		"CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable",
		Justification = "Connection dispenser does not hold onto resources."
	)]
	public sealed class DbPatchGroupRepository : IPatchGroupRepository
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DbPatchGroupRepository"/> class using the default connection 
		/// string.
		/// </summary>
		public DbPatchGroupRepository()
			: this(DatabaseConfiguration.ConnectionString)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DbPatchGroupRepository"/> class using a connection string.
		/// </summary>
		/// <param name="connectionString">A string containing the connection to be used by the repository to perform
		/// actions.</param>
		public DbPatchGroupRepository(string connectionString)
		{
			// The dispenser is built once and shared by every call, each of which acquires its own
			// connection from it.
			_conn = new ConnectionDispenser(connectionString);
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DbPatchGroupRepository"/> class using a specific connection.
		/// </summary>
		/// <param name="connection">The connection to be used by the repository to perform actions.</param>
		public DbPatchGroupRepository(Connection connection)
		{
			// With a supplied connection, a call that finds it already enlisted in an ambient
			// transaction skips creating its own transaction and leaves the commit to the owner.
			_conn = new ConnectionDispenser(connection);
		}
		
		/// <summary>
		/// Adds missing vulnerabilities to the list of excluded patches for a patch group.
		/// </summary>
		/// <param name="id">The patch group identifier to be updated.</param>
		/// <param name="patchIds">Additional vulnerability identifiers to be excluded.</param>
		/// <param name="ignoreInvalidVulnerabilityIds">True to ignore exceptions thrown due to invalid vulnerabilities,
		/// otherwise false.</param>
		/// <param name="cancellationToken">A cancellation token to cancel the operation.</param>
		/// <returns>A task to complete the operation.</returns>
		/// <exception cref="ArgumentNotPositiveException" accessor="true"><paramref name="id"/> is less than 1.
		/// </exception>
		/// <exception cref="ArgumentNullException" accessor="true"><paramref name="patchIds"/> is null.
		/// </exception>
		/// <exception cref="ArgumentException" accessor="true"><paramref name="patchIds"/> is empty.</exception>
		/// <exception cref="NoRowsAffectedException">The requested patch group does not exist.</exception>
		/// <exception cref="OperationCanceledException">The operation was canceled and did not complete successfully
		/// and any changes applied to data were rolled back.</exception>
		[SuppressMessage(
			"Microsoft.Usage",
			"CA2202:Do not dispose objects multiple times",
			Justification = "Disposal invalidates state with CommittableTransaction."
		)]
		public Task AddItemsAsync(
			int id, 
			IReadOnlyCollection<int> patchIds, 
			bool ignoreInvalidVulnerabilityIds, 
			CancellationToken cancellationToken)
		{
			// Arguments are checked before the transaction is attempted, so invalid input throws
			// synchronously rather than through the returned task.
			Argument.Positive(id, "id");
			Argument.NotNullOrEmpty(patchIds, "patchIds");
			// The internal method is passed as a delegate so the attempt wrapper can run the whole
			// unit of work, including opening the connection and committing, under its control.
			return AttemptTransaction.TryAsync(
				AddMissingPatchGroupItemsInternalAsync, id, patchIds, ignoreInvalidVulnerabilityIds, cancellationToken
			);
		}
		
		/// <summary>
		/// Deletes the specified PatchGroup.
		/// </summary>
		/// <param name="id">The unique key of the PatchGroup to delete.</param>
		/// <param name="cancellationToken">A cancellation token to cancel the operation.</param>
		/// <returns>An awaitable task to complete the operation.</returns>
		/// <exception cref="OperationCanceledException">The operation was canceled and did not complete successfully
		/// and any changes applied to data were rolled back.</exception>
		[SuppressMessage(
			"Microsoft.Usage",
			"CA2202:Do not dispose objects multiple times",
			Justification = "Disposal invalidates state with CommittableTransaction."
		)]
		public Task DeleteAsync(
			int id,
			CancellationToken cancellationToken)
		{
			// No argument checks are made here; a non-positive id is passed straight to the
			// delete.
			return AttemptTransaction.TryAsync(
				DeletePatchGroupInternalAsync, id, cancellationToken
			);
		}
		
		/// <summary>
		/// Removes patches from the exclusion list for any selected existing patch group.
		/// </summary>
		/// <remarks>
		/// <para>
		/// In the case of a phantom read, this method ignores identifiers that do not have an exclusion entry for the 
		/// group.
		/// </para>
		/// </remarks>
		/// <param name="groupId">The unique identifier of the patch group.</param>
		/// <param name="ids">The identifiers of excluded patches to remove.</param>
		/// <param name="cancellationToken">A cancellation token to cancel the operation.</param>
		/// <returns>A task to complete the operation.</returns>
		/// <exception cref="ArgumentException" accessor="true"><paramref name="ids"/> is empty.</exception>
		/// <exception cref="ArgumentNotPositiveException" accessor="true"><paramref name="groupId"/> is less than 1.
		/// </exception>
		/// <exception cref="ArgumentNullException" accessor="true"><paramref name="ids"/> is null.</exception>
		/// <exception cref="InvalidVulnerabilityException">None of the specified items were found in the possible 
		/// items list for the group.</exception>
		/// <exception cref="NoRowsAffectedException">The specified patch group does not exist.</exception>
		/// <exception cref="OperationCanceledException">The operation was canceled and did not complete successfully
		/// and any changes applied to data were rolled back.</exception>
		[SuppressMessage(
			"Microsoft.Usage",
			"CA2202:Do not dispose objects multiple times",
			Justification = "Disposal invalidates state with CommittableTransaction."
		)]
		public Task DeleteItemsAsync(
			int groupId, IReadOnlyCollection<int> ids, CancellationToken cancellationToken)
		{
			Argument.Positive(groupId, "groupId");
			Argument.NotNullOrEmpty(ids, "ids");
			// Any exception thrown inside the internal method, including the not-found and
			// invalid-item cases, surfaces through this task.
			return AttemptTransaction.TryAsync(DeletePatchGroupItemsInternalAsync, groupId, ids, cancellationToken);
		}

		/// <summary>
		/// Finds the specified PatchGroup using the provided name.
		/// </summary>
		/// <param name="name">The name of the PatchGroup to retrieve.</param>
		/// <param name="cancellationToken">A cancellation token to cancel the operation.</param>
		/// <returns>A PatchGroup object or null if it could not be found.</returns>
		public async Task<PatchGroupDetail> FindDetailAsync(string name, CancellationToken cancellationToken)
		{
			using (var conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var manager = new PatchGroupPersistManager(conn);

				var results =
					await manager.SelectDetailsByNameAsync(name, cancellationToken).ConfigureAwait(false);

				// Only the first matching row is used; an empty result yields null rather than an
				// exception.
				return results.Item1.Count == 0 ? null : new PatchGroupDetail(results.Item1[0], results.Item2);
			}
		}

		/// <summary>
		/// Finds the <see cref="PatchGroupDetail"/> with the specified identifier.
		/// </summary>
		/// <param name="id">The unique identifier of the patch group.</param>
		/// <param name="cancellationToken">A cancellation token to cancel the operation.</param>
		/// <returns>An awaitable task that produces a <see cref="PatchGroup"/> or null if it could not be found.
		/// </returns>
		public async Task<PatchGroupDetail> FindDetailAsync(int id, CancellationToken cancellationToken)
		{
			using (var conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var manager = new PatchGroupPersistManager(conn);

				var results =
					await manager.SelectPatchGroupAndRelatedPatchesAsync(id, cancellationToken).ConfigureAwait(false);

				return results.Item1.Count == 0 ? null : new PatchGroupDetail(results.Item1[0], results.Item2);
			}
		}

		/// <summary>
		/// Finds an ordered list of PatchGroups with the specified user, name, path, index, and count.
		/// </summary>
		/// <param name="count">The number patches to find.</param>
		/// <param name="start">The starting index of the patches to find.</param>
		/// <param name="currentUser">The user with which subcomponents are assigned to return.</param>
		/// <param name="name">The name for which to search.</param>
		/// <param name="path">The path of the patches to return.</param>
		/// <param name="cancellationToken">A cancellation token to cancel the operation.</param>
		/// <returns>A list of PatchGroup objects matching the provided details.</returns>
		/// <exception cref="ArgumentNullException" accessor="true"><paramref name="name"/> is null.</exception>
		/// <exception cref="ArgumentEmptyException" accessor="true"><paramref name="name"/> is empty.</exception>
		/// <exception cref="ArgumentNegativeException" accessor="true"><paramref name="start"/> is negative.
		/// </exception>
		/// <exception cref="ArgumentNotPositiveException" accessor="true"><paramref name="count"/> is less than 1.
		/// </exception>
		/// <exception cref="ArgumentNullException" accessor="true"><paramref name="name"/> is null.</exception>
		/// <exception cref="ArgumentException" accessor="true"><paramref name="name"/> is empty.</exception>
		/// <exception cref="InvalidDataException">One or more records were returned from the database, but one or more 
		/// values in the return dataset were incorrect for the implementation. This is a safety net and only occurs in 
		/// the event that a row violates an assumption in the implementation, most often being a referential integrity 
		/// issue.</exception>
		public async Task<IReadOnlyList<PatchGroupDetail>> FindDetailsAsync(
			int? count, int? start, string currentUser, string name, string path, CancellationToken cancellationToken)
		{
			if (count != null)
			{
				Argument.Positive(count.Value, "count");
			}
			
			if (start != null)
			{
				Argument.Nonnegative(start.Value, "start");
			}
			
			Argument.NotEmpty(name, "name");
			
			using (var conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var manager = new PatchGroupPersistManager(conn);

				// A null count becomes Int32.MaxValue so the query returns every row from start
				// onward; start itself stays nullable.
				var results = await manager.SelectDetailsByUserPathIndexAndCountAsync(
					count ?? Int32.MaxValue, start, currentUser, name, path, cancellationToken
				)
				.ConfigureAwait(false);

				// The three result sets are groups, group-to-patch links and patches, joined in
				// memory rather than by the query.
				return BuildPatchGroupDetails(results.Item1, results.Item2, results.Item3);
			}
		}

		/// <summary>
		/// Finds the details for a all patch groups on the scan template.
		/// </summary>
		/// <param name="scanTemplatePartId">The part id of the scan template to search.</param>
		/// <param name="cancellationToken">A cancellation token to cancel the operation.</param>
		/// <returns>An awaitable task that produces an ordered collection of <see cref="PatchGroupDetail"/>
		/// objects.</returns>
		/// <exception cref="InvalidDataException">One or more records were returned from the database, but one or more
		/// values in the return dataset were incorrect for the implementation. This is a safety net and only occurs in
		/// the event that a row violates an assumption in the implementation, most often being a referential integrity
		/// issue.</exception>
		public async Task<IReadOnlyList<PatchGroupDetail>> FindDetailsByScanTemplateAsync(
			Guid scanTemplatePartId, CancellationToken cancellationToken)
		{
			using (var conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var manager = new PatchGroupPersistManager(conn);

				var results =
					await manager.SelectDetailsByScanTemplatePartIdAsync(scanTemplatePartId, cancellationToken)
						.ConfigureAwait(false);

				return BuildPatchGroupDetails(results.Item1, results.Item2, results.Item3);
			}
		}

		/// <summary>
		/// Finds other named entities deleted by removal of the specified patch group.
		/// </summary>
		/// <param name="patchGroupId">The patch group to be deleted.</param>
		/// <param name="cancellationToken">A cancellation token to cancel the operation.</param>
		/// <returns>An ordered collection of deleted entities.</returns>
		public async Task<IReadOnlyList<INamedEntity>> FindEntitiesAffectedByDeleteAsync(
			int patchGroupId, CancellationToken cancellationToken)
		{
			using (var connection = _conn.AcquireConnection())
			{
				await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
				// The template repository reuses this open connection, so it must not dispose it;
				// the using block here owns it.
				var templateRepo = new DbPatchScanTemplateRepository(connection);
				return await templateRepo.FindTemplatesUsingPatchGroupAsync(patchGroupId, cancellationToken)
						 .ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Finds the specified PatchGroup based off of the provided name.
		/// </summary>
		/// <param name="userName">The user with which to obtain the associated PatchGroups.</param>
		/// <param name="cancellationToken">A cancellation token to cancel the operation.</param>
		/// <returns>A list of PatchGroup objects matching the provided name.</returns>
		public async Task<IReadOnlyList<PatchGroupSummary>> FindSummariesAsync(
			string userName, CancellationToken cancellationToken)
		{
			using (var conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var manager = new PatchGroupPersistManager(conn);

				var results = await manager.SelectPatchGroupsByUserAsync(userName, cancellationToken)
					.ConfigureAwait(false);

				return PatchGroupSummary.Bind(results);
			}
		}

		/// <summary>
		/// Updates the specified PatchGroup, including its list of possible Patches.
		/// </summary>
		/// <param name="id">The unique key of the patch group to update.</param>
		/// <param name="patchGroup">The information about the patch group to be updated.</param>
		/// <param name="version">An optional version used for optimistic concurrency.</param>
		/// <param name="cancellationToken">A cancellation token to cancel the operation.</param>
		/// <returns>A task to complete the operation.</returns>
		/// <exception cref="OperationCanceledException">The operation was canceled and did not complete successfully
		/// and any changes applied to data were rolled back.</exception>
		[SuppressMessage(
			"Microsoft.Usage",
			"CA2202:Do not dispose objects multiple times",
			Justification = "Disposal invalidates state with CommittableTransaction."
		)]
		public Task UpdateAsync(
			int id, 
			PatchGroupDetail patchGroup, 
			byte[] version,
			CancellationToken cancellationToken)
		{
			Argument.Positive(id, "id");
			Argument.NotNull(patchGroup, "patchGroup");

			return AttemptTransaction.TryAsync(
				UpdateInternalAsync, id, patchGroup, version, cancellationToken
			);
		}
		
		
		private async Task AddMissingPatchGroupItemsInternalAsync(
			int patchGroupId, 
			IEnumerable<int> ids,
			bool ignoreInvalidVulnerabilityIds, 
			CancellationToken cancellationToken)
		{
			using (var conn = _conn.AcquireConnection())
			{
				// When the connection is already enlisted in an ambient transaction, tx is null
				// and this method neither creates nor commits a transaction, leaving the outcome
				// to the enclosing scope.
				using (
					var tx = conn.Enlisted
						? null
						: TransactionFactory.CreateCommittableTransaction())
				{
					// Opening with tx enlists the connection in the new transaction so the insert
					// and the checks below commit or roll back together.
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

					var manager = new PatchGroupPatchPersistManager(conn);

					// Duplicate ids are removed first so the insert-if-missing call sees each
					// patch once; for example ids 7, 7, 9 become 7, 9.
					var results = await manager.InsertIfMissingByIdPatchIdsAsync(
						patchGroupId, new IdCollection(ids.Distinct()),  cancellationToken
					)
					.ConfigureAwait(false);

					// If group deleted while we're working...
					if (results.Item1.Count == 0)
					{
						// Throwing before the commit leaves tx uncommitted, so disposing it rolls
						// back any rows already inserted.
						throw
							new NoRowsAffectedException(Resources.PatchGroupNotFound);
					}

					// Item2 holds the requested ids that could not be inserted; unless told to
					// ignore them, the whole insert is rolled back and every such id is listed in
					// the message.
					if (!ignoreInvalidVulnerabilityIds && results.Item2.Count > 0)
					{
						throw
							new InvalidVulnerabilityException(
								String.Format(
									CultureInfo.InvariantCulture, 
									Resources.InvalidVulnerabilityId_1, 
									String.Join(",", results.Item2.Select(i => i.Id))
								)
							);
					}
					
					// if committable transaction created using tx
					if (tx != null)
					{
						// The commit must be the last step inside the using block; anything thrown
						// before it causes rollback on dispose.
						await tx.CommitAsync().ConfigureAwait(false);
					}
				}
			}
		}

		private static List<PatchGroupDetail> BuildPatchGroupDetails(
			ICollection<PatchGroupAccessor> patchGroups, 
			IEnumerable<PatchGroupPatchAccessor> patchGroupPatches,
			IEnumerable<BulletinKBAccessor> patches)
		{
			// Every patch id must be unique, since ToDictionary throws on duplicates, and every
			// link must point at a returned patch, since the indexer below throws
			// KeyNotFoundException otherwise.
			var lookupPatch = patches.ToDictionary(patch => patch.Id);
			var mapPatchGroupPatches = 
				new Dictionary<int, IList<BulletinKBAccessor>>(patchGroups.Count);
			
			// Links are grouped by group id in one pass so each group's patches are found with a
			// single dictionary lookup instead of rescanning the links.
			foreach (var pgpa in patchGroupPatches)
			{
				if (!mapPatchGroupPatches.TryGetValue(
						pgpa.PatchGroupId, out var matchedPatches))
				{
					matchedPatches = new List<BulletinKBAccessor>();
					mapPatchGroupPatches.Add(pgpa.PatchGroupId, matchedPatches);
				}
				
				matchedPatches.Add(lookupPatch[pgpa.PatchId]);
			}
			
			var patchGroupDetails = new List<PatchGroupDetail>(patchGroups.Count);
			
			foreach (var accessor in patchGroups)
			{
				// A group with no links still gets a detail with an empty patch list, and output
				// order follows the input group order.
				if (!mapPatchGroupPatches.TryGetValue(
						accessor.PgrpKey, out var matchedPatches))
				{
					matchedPatches = new List<BulletinKBAccessor>();
				}
				
				patchGroupDetails.Add(
					new PatchGroupDetail(accessor, matchedPatches)
				);
			}

			return patchGroupDetails;
		}

		private async Task DeletePatchGroupInternalAsync(int id, CancellationToken cancellationToken)
		{
			using (var conn = _conn.AcquireConnection())
			{
				using (
					var tx = conn.Enlisted
						? null
						: TransactionFactory.CreateCommittableTransaction())
				{
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

					var manager = new PatchGroupPersistManager(conn);

					// Rows deleted here only take effect when the commit below runs; an exception
					// or cancellation before it rolls them back.
					await manager.DeletePatchGroupDetailsByIdAsync(id, cancellationToken).ConfigureAwait(false);

					// if committable transaction created using tx
					if (tx != null)
					{
						await tx.CommitAsync().ConfigureAwait(false);
					}
				}
			}
		}
		
		private async Task DeletePatchGroupItemsInternalAsync(
			int groupId, IReadOnlyCollection<int> ids, CancellationToken cancellationToken)
		{
			// The result is kept outside the using blocks so it can be checked after the
			// transaction has committed.
			Tuple<bool?, int?> result;
			
			using (var conn = _conn.AcquireConnection())
			{
				using (
					var tx = conn.Enlisted
						? null
						: TransactionFactory.CreateCommittableTransaction())
				{
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

					var manager = new PatchGroupPatchPersistManager(conn);
					// Item1 null means the group was not found; Item2 is the number of exclusion
					// rows removed.
					result = await manager.DeleteByGroupIdAndIdsAsync(
						groupId, new IdCollection(ids), cancellationToken) .ConfigureAwait(false);

					// if committable transaction created using tx
					if (tx != null)
					{
						await tx.CommitAsync().ConfigureAwait(false);
					}
				}
			}

			// These checks run after the commit, so a missing group or zero removed rows throws
			// even though the transaction has already been committed.
			if (result.Item1 == null)
			{
				throw
					new NoRowsAffectedException(Resources.PatchGroupNotFound);
			}

			// Zero removed rows for an existing group is reported as invalid items, listing all
			// requested ids; a partial match removes what exists and does not throw.
			if (result.Item2 == 0)
			{
				throw
					new InvalidVulnerabilityException(
						String.Format(
							CultureInfo.InvariantCulture, 
							Resources.InvalidVulnerabilityId_1, 
							String.Join(",", ids)
						)
					);
			}
		}

		private async Task UpdateInternalAsync(
			int id, 
			PatchGroupDetail detail,
			byte[] version,
			CancellationToken cancellationToken)
		{
			// The caller's accessor is changed in place: its key is overwritten with id and its
			// update date is set to the current UTC time.
			var accessor = detail.Accessor;
			accessor.PgrpKey = id;
			accessor.PgrpUpdateDate = DateTime.UtcNow;

			Tuple<byte[], int> result;
			
			using (var conn = _conn.AcquireConnection())
			{
				using (
					var tx = conn.Enlisted
						? null
						: TransactionFactory.CreateCommittableTransaction())
				{
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

					var manager = new PatchGroupPersistManager(conn);

					result = await manager.UpdateByIdAsync(accessor, version, cancellationToken)
						.ConfigureAwait(false);

					// Zero affected rows, whether from a missing group or a version that no longer
					// matches, throws before commit so nothing is saved.
					if (result.Item2 == 0)
					{
						throw new NoRowsAffectedException(Resources.NoRowsAffected);
					}

					// if committable transaction created using tx
					if (tx != null)
					{
						await tx.CommitAsync().ConfigureAwait(false);
					}
				}
			}

			// The new row version is copied back only after a successful commit, so the caller can
			// pass it to the next update for the concurrency check.
			detail.Accessor.Version = result.Item1;
		}
		
		
		private readonly ConnectionDispenser _conn;
	}
}
