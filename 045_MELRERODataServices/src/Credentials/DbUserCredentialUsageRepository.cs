/*
 * Stores, looks up and deletes credential usage rows in a database through
 * CredentialUsagePersistManager, using a ConnectionDispenser built from a connection string or an
 * existing connection. Writes share one pattern: acquire a connection, open it inside a
 * committable transaction unless the connection is already enlisted, run the manager call, then
 * commit only after that call succeeds. Reads open a connection without a transaction, translate
 * each query into CredentialUsageFilterAccessor filters and turn the returned accessors into
 * UserCredentialUsage objects with Bind. Empty input collections return early without opening a
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Credentials.DbAccess;
using MELRERO.Data.Services.Properties;

namespace MELRERO.Data.Services.Credentials
{
	public sealed class DbUserCredentialUsageRepository : IUserCredentialUsageRepository, IRepository
	{
		/// <summary>
		/// Hands out the connection for each operation; each method disposes what it acquires at
		/// the end of its using block.
		/// </summary>
		private readonly ConnectionDispenser _conn;

		public DbUserCredentialUsageRepository() : this(DatabaseConfiguration.ConnectionString)
		{
		}

		public DbUserCredentialUsageRepository(string connectionString)
		{
			_conn = new ConnectionDispenser(connectionString);
		}

		public DbUserCredentialUsageRepository(Connection connection)
		{
			_conn = new ConnectionDispenser(connection);
		}

		/// <summary>
		/// Removes duplicate usages before projecting to accessors, using UserCredentialUsage's own
		/// equality, and passes false for blockOnConflict; the conflict and foreign-key flags the
		/// insert returns are not inspected, so this overload raises no conflict or integrity
		/// exception.
		/// </summary>
		public async Task AddAsync(IReadOnlyCollection<UserCredentialUsage> credentialUsages, CancellationToken cancellationToken)
		{
			Argument.NotNull(credentialUsages, "credentialUsages");

			var usageAccessors = (from i in credentialUsages.Distinct() select i.Accessor).ToArray();
			if (usageAccessors.Length == 0)
			{
				return;
			}

			using (Connection conn = _conn.AcquireConnection())
			using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
			{
				await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

				var manager = new CredentialUsagePersistManager(conn);
				await manager.InsertIfMissingAsync(usageAccessors, false, cancellationToken).ConfigureAwait(false);

				if (tx != null)
				{
					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		}

		public async Task AddAsync(IReadOnlyCollection<UserCredentialUsage> credentialUsages, bool blockOnConflict, CancellationToken cancellationToken)
		{
			Argument.NotNull(credentialUsages, "credentialUsages");

			if (credentialUsages.Count == 0)
			{
				return;
			}

			var distinctUsageAccessors = (from i in credentialUsages.Distinct() select i.Accessor).ToArray();

			using (Connection conn = _conn.AcquireConnection())
			using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
			{
				await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

				var manager = new CredentialUsagePersistManager(conn);
				(var hasConflicts, var hasForeignKeyViolations) = await manager.InsertIfMissingAsync(distinctUsageAccessors, blockOnConflict, cancellationToken).ConfigureAwait(false);

				// A conflict is checked before a foreign-key violation, so when both occur the
				// caller sees StatementConflictException.
				if (hasConflicts)
				{
					throw new StatementConflictException(Resources.ConflictsWithExistingUsage);
				}
				if (hasForeignKeyViolations)
				{
					throw new DataIntegrityException(Resources.CannotAccessCredentials);
				}

				if (tx != null)
				{
					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		}

		/// <summary>
		/// Delegates to the manager's InsertOrUpdateAsync and inspects no result, so unlike the
		/// blocking AddAsync it raises no conflict exception.
		/// </summary>
		public async Task AddOrReplaceAsync(IReadOnlyCollection<UserCredentialUsage> credentialUsages, CancellationToken cancellationToken)
		{
			Argument.NotNull(credentialUsages, "credentialUsages");

			if (credentialUsages.Count == 0)
			{
				return;
			}

			var distinctUsageAccessors = (from i in credentialUsages.Distinct() select i.Accessor).ToArray();

			using (Connection conn = _conn.AcquireConnection())
			using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
			{
				await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

				var manager = new CredentialUsagePersistManager(conn);
				await manager.InsertOrUpdateAsync(distinctUsageAccessors, cancellationToken).ConfigureAwait(false);

				if (tx != null)
				{
					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		}

		/// <summary>
		/// Filters by credential Uid alone; subject key identifier, usage type and entity id keep
		/// their defaults on the filter.
		/// </summary>
		public Task<IReadOnlyList<UserCredentialUsage>> FindAsync(UserCredential credential,
			CancellationToken cancellationToken)
		{
			Argument.NotNull(credential, "credential");

			return FindInternalAsync(new[]
			{
				new CredentialUsageFilterAccessor
				{
					CredentialId = credential.Uid
				}
			}, cancellationToken);
		}

		/// <summary>
		/// Builds one filter per pair; a null user or a null credential leaves the matching filter
		/// field null.
		/// </summary>
		public async Task<IReadOnlyList<UserCredentialUsage>> FindAsync(IReadOnlyCollection<(CredentialUser, UserCredential)> credentialAccesses,
			CancellationToken cancellationToken)
		{
			Argument.NotNull(credentialAccesses, "credentialAccesses");

			if (credentialAccesses.Count == 0)
			{
				return Array.Empty<UserCredentialUsage>();
			}

			return await FindInternalAsync((
				from access in credentialAccesses
				select new CredentialUsageFilterAccessor
				{
					CredentialId = access.Item2?.Uid,
					SubjectKeyIdentifier = access.Item1?.ToByteArray()
				}).ToArray(), cancellationToken).ConfigureAwait(false);
		}

		public Task<IReadOnlyList<UserCredentialUsage>> FindAsync(CredentialUser user, UserCredentialUsageType usageType,
			IReadOnlyCollection<object> entityIds, CancellationToken cancellationToken)
		{
			Argument.NotNull(user, "user");
			Argument.NotNull(entityIds, "entityIds");

			// One filter per entity id, each repeating the user's bytes and the usage type cast to
			// byte; an empty entityIds yields no filters, and FindInternalAsync then returns an
			// empty list without a query.
			var filters = (from i in entityIds
				select new CredentialUsageFilterAccessor
				{
					CredentialId = null,
					SubjectKeyIdentifier = user.ToByteArray(),
					UsageType = (byte) usageType,
					EntityId = i
				}).ToArray();

			return FindInternalAsync(filters, cancellationToken);
		}

		public Task<IReadOnlyList<UserCredentialUsage>> FindAsync(CredentialUser user, UserCredentialUsageType usageType,
			IReadOnlyCollection<int> entityIds, CancellationToken cancellationToken)
		{
			Argument.NotNull(user, "user");
			Argument.NotNull(entityIds, "entityIds");

			var filters = (from i in entityIds
				select new CredentialUsageFilterAccessor
				{
					CredentialId = null,
					SubjectKeyIdentifier = user.ToByteArray(),
					UsageType = (byte) usageType,
					EntityId = i
				}).ToArray();

			return FindInternalAsync(filters, cancellationToken);
		}

		public Task<IReadOnlyList<UserCredentialUsage>> FindAsync(CredentialUser user, UserCredentialUsageType usageType,
			IReadOnlyCollection<Guid> entityIds, CancellationToken cancellationToken)
		{
			Argument.NotNull(user, "user");
			Argument.NotNull(entityIds, "entityIds");

			var filters = (from i in entityIds
				select new CredentialUsageFilterAccessor
				{
					CredentialId = null,
					SubjectKeyIdentifier = user.ToByteArray(),
					UsageType = (byte) usageType,
					EntityId = i
				}).ToArray();

			return FindInternalAsync(filters, cancellationToken);
		}

		/// <summary>
		/// Builds one delete accessor per entity id from the user's bytes and the usage type; an
		/// empty list returns a completed task without opening a connection.
		/// </summary>
		public Task RemoveAsync(CredentialUser user, UserCredentialUsageType usageType, IReadOnlyCollection<object> entityIds,
			CancellationToken cancellationToken)
		{
			Argument.NotNull(user, "user");
			Argument.NotNull(entityIds, "entityIds");

			if (entityIds.Count == 0)
			{
				return Task.CompletedTask;
			}

			var accessors = (from i in entityIds
				select new CredentialUsageAccessor
				{
					CredentialId = Guid.Empty,
					SubjectKeyIdentifier = user.ToByteArray(),
					UsageType = (byte) usageType,
					EntityId = i
				}).ToArray();

			return DeleteInternalAsync(accessors, cancellationToken);
		}

		/// <summary>
		/// Converts each key back into accessor form: the key's user becomes subject key bytes, and
		/// its stored entity id is passed through as whatever the key's factory stored.
		/// </summary>
		public Task RemoveAsync(IReadOnlyCollection<CredentialUsageKey> usageKeys, CancellationToken cancellationToken)
		{
			Argument.NotNull(usageKeys, "usageKeys");

			if (usageKeys.Count == 0)
			{
				return Task.CompletedTask;
			}

			var accessors = (from usage in usageKeys
				select new CredentialUsageAccessor
				{
					CredentialId = Guid.Empty,
					SubjectKeyIdentifier = usage.User.ToByteArray(),
					UsageType = (byte) usage.UsageType,
					EntityId = usage.EntityId
				}).ToArray();

			return DeleteInternalAsync(accessors, cancellationToken);
		}

		/// <summary>
		/// Same transaction pattern as the add methods: an own committable transaction only for a
		/// non-enlisted connection, committed after DeleteAsync completes.
		/// </summary>
		private async Task DeleteInternalAsync(CredentialUsageAccessor[] accessors, CancellationToken cancellationToken)
		{
			using (Connection conn = _conn.AcquireConnection())
			using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
			{
				await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

				var mgr = new CredentialUsagePersistManager(conn);
				await mgr.DeleteAsync(accessors, cancellationToken).ConfigureAwait(false);

				if (tx != null)
				{
					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		}

		/// <summary>
		/// Opens the connection with no transaction, unlike the write paths; results are read
		/// inside the using block and bound to UserCredentialUsage after the connection is
		/// disposed.
		/// </summary>
		private async Task<IReadOnlyList<UserCredentialUsage>> FindInternalAsync(IReadOnlyCollection<CredentialUsageFilterAccessor> credentialUsageAccessors,
			CancellationToken cancellationToken)
		{
			if (credentialUsageAccessors.Count == 0)
			{
				return Array.Empty<UserCredentialUsage>();
			}

			IList<CredentialUsageAccessor> results;
			using (Connection conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				var manager = new CredentialUsagePersistManager(conn);
				results = await manager.SelectByCredentialUsageAsync(credentialUsageAccessors, cancellationToken).ConfigureAwait(false);
			}

			return UserCredentialUsage.Bind(results);
		}
	}
}
