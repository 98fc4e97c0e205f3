/*
 * Stores and reads user credentials in a database through CredentialPersistManager. Every method
 * takes its own connection from a shared ConnectionDispenser, opens it, makes one manager call and
 * disposes the connection. It then turns the returned accessor rows into UserCredential objects
 * with UserCredential.Bind. The writes (add or update, merge, remove) open their connection with a
 * committable transaction, but only when the connection is not already enlisted in an outer
 * transaction. They commit it before it is disposed. Reads open the connection with no
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Win32;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services.Credentials
{
    /// <summary>
    /// Represents a DB repository that stores and manages <see cref="UserCredential"/>s.
    /// </summary>
    public sealed class DbUserCredentialRepository : IUserCredentialRepository, IRepository
    {
        /// <summary>
        /// Shared by all calls, but each method acquires and disposes its own connection from it,
        /// so no connection state carries over between calls.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Uses the connection string from DatabaseConfiguration.
        /// </summary>
        public DbUserCredentialRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        public DbUserCredentialRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Wraps an existing Connection instead of a connection string, for example so that calls
        /// can share a caller's connection.
        /// </summary>
        public DbUserCredentialRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "This mainly is large because of the Add and Update instructions. No way around it.")]
        public async Task AddOrUpdateAsync(UserCredential credential, CancellationToken cancellationToken)
        {
            // A null credential throws before any database work is done.
            Argument.NotNull(credential, nameof(credential));

            // Each allowed user's subject key identifier becomes a byte array, and all of them are
            // gathered into a VarBinaryCollection. This happens before a connection is opened, so
            // a failed conversion never touches the database.
            var accessCollection = new VarBinaryCollection(credential.AllowedUsers.Select(cred => CredentialUser.ToSubjectKeyIdentifierByteArray(cred.SubjectKeyIdentifier)));

            // If the connection is already enlisted, tx is null and committing is left to the
            // enclosing transaction. Otherwise a new committable transaction covers the write.
            using (var conn = _conn.AcquireConnection())
            using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                // The open connection is bound to tx, which may be null, so the insert or update
                // below runs inside it.
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var queryer = new DbAccess.CredentialPersistManager(conn);

                // Sends the credential's own accessor row together with its allowed-user
                // collection in one call.
                await queryer.InsertOrUpdateAsync(credential.Accessor, accessCollection, cancellationToken).ConfigureAwait(false);

                // Commits only a transaction this method created. If the write throws, CommitAsync
                // is never reached.
                if (tx != null)
                {
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Looks up credentials for many usage keys in one round trip and returns a dictionary
        /// keyed by usage key.
        /// </summary>
        public async Task<IReadOnlyDictionary<CredentialUsageKey, UserCredential>> FindAsync(IReadOnlyCollection<CredentialUsageKey> usageKeys, CancellationToken cancellationToken)
        {
            Argument.NotNull(usageKeys, nameof(usageKeys));

            // An empty key set returns an empty dictionary without opening a connection.
            if (usageKeys.Count == 0)
            {
                return new Dictionary<CredentialUsageKey, UserCredential>();
            }

            (IList<DbAccess.CredentialAccessor> credAccessors, IList<DbAccess.CredentialAccessAccessor> accessAccessors, IList<DbAccess.CredentialUsageAccessor> usageAccessors) results;

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                // Each key becomes an accessor row: UsageType is narrowed to a byte and the user
                // becomes its byte-array form.
                var keysReq = (from usageKey in usageKeys
                              select new DbAccess.CredentialUsageKeyAccessor
                              {
                                  EntityId = usageKey.EntityId,
                                  UsageType = (byte)usageKey.UsageType,
                                  SubjectKeyIdentifier = usageKey.User.ToByteArray()
                              }).ToArray();

                var credRepo = new DbAccess.CredentialPersistManager(conn);

                // One query returns three row sets: credentials, their access rows and the
                // matching usages.
                results = await credRepo.SelectByUsagesAsync(keysReq, cancellationToken).ConfigureAwait(false);
            }

            // Credentials are bound together with their access rows, while usages are bound on
            // their own and linked in the join below.
            var mappedCreds = UserCredential.Bind(results.credAccessors, results.accessAccessors);
            var mappedUsages = UserCredentialUsage.Bind(results.usageAccessors);

            // The group join followed by "from cred in credentials" acts as an inner join, so a
            // usage whose CredentialId matches no credential Uid is dropped. ToDictionary throws
            // if two usages produce the same CredentialUsageKey.
            return (from usage in mappedUsages
                    join credential in mappedCreds
                        on usage.CredentialId
                        equals credential.Uid
                        into credentials
                    from cred in credentials
                    select new { Usage = usage, Credential = cred }
                    ).ToDictionary(
                x => CredentialUsageKey.Create(x.Usage),
                x => x.Credential);
        }

        public async Task<UserCredential> FindAsync(CredentialUsageKey usageKey, CancellationToken cancellationToken)
        {
            Argument.NotNull(usageKey, nameof(usageKey));

            // Reuses the batch lookup with a one-element array.
            var results = await FindAsync(new[] { usageKey }, cancellationToken).ConfigureAwait(false);

            switch (results.Count)
            {
                case 0:
                    // No matching usage or credential gives null rather than an exception.
                    return null;

                case 1:
                    // Indexing by the caller's key relies on the key rebuilt by
                    // CredentialUsageKey.Create comparing equal to it.
                    return results[usageKey];

                default:
                    // More than one entry for a single requested key is treated as inconsistent
                    // data.
                    throw new DataIntegrityException("Could not find the credential for the credential usage's credential id.");
            }
        }
        

        public async Task<IReadOnlyList<UserCredential>> FindAsync(IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken)
        {
            Argument.NotNull(ids, nameof(ids));

            // An empty id set returns early, without opening a connection.
            if (ids.Count == 0)
            {
                // Force conversion to a read-only list to make the API predictable i.e. always returning an IReadOnlyList
                return Array.Empty<UserCredential>();
            }

            (IList<DbAccess.CredentialAccessor> credAccessors, IList<DbAccess.CredentialAccessAccessor> accessAccessors) results;

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var repo = new DbAccess.CredentialPersistManager(conn);

                // The ids are passed as a UidCollection, so the lookup is one query however many
                // ids there are.
                results = await repo.SelectByUidsAsync(new UidCollection(ids), cancellationToken).ConfigureAwait(false);
            }

            // No credential rows gives the shared empty array, and Bind is skipped.
            return results.credAccessors.Count == 0 ? Array.Empty<UserCredential>() : UserCredential.Bind(results.credAccessors, results.accessAccessors);
        }

        public async Task<IReadOnlyList<UserCredential>> FindAsync(CredentialUser user, CancellationToken cancellationToken)
        {
            Argument.NotNull(user, nameof(user));

            // The user is converted to bytes once, before the connection is opened.
            var userSki = user.ToByteArray();

            (IList<DbAccess.CredentialAccessor> credAccessors, IList<DbAccess.CredentialAccessAccessor> accessAccessors) results;

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var repo = new DbAccess.CredentialPersistManager(conn);

                results = await repo.SelectBySubjectKeyIdentifierAsync(userSki, cancellationToken).ConfigureAwait(false);
            }

            // Groups access rows by their integer CredentialId so each credential can find its own
            // rows directly.
            var accessesByCredId = results.accessAccessors.ToLookup(access => access.CredentialId);

            // The lookup is indexed by cred.Id, the integer key, not Uid. A credential with no
            // access rows gets an empty sequence, not an exception. An empty result gives an empty
            // array through ToArray.
            return (from cred in results.credAccessors
                    select UserCredential.Bind(cred, accessesByCredId[cred.Id])).ToArray();
        }

        public async Task<IReadOnlyList<UserCredential>> FindInvalidAsync(CredentialOwner owner, CredentialUser user, CancellationToken cancellationToken)
        {
            Argument.NotNull(owner, nameof(owner));
            Argument.NotNull(user, nameof(user));

            (IList<DbAccess.CredentialAccessor> credAccessors, IList<DbAccess.CredentialAccessAccessor> accessAccessors) results;

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var repo = new DbAccess.CredentialPersistManager(conn);

                // Passes the owner's user and machine SIDs in binary form together with the user's
                // byte form. Which rows count as invalid is decided by the manager's query.
                results = await repo.SelectInvalidByOwnerSidOwnerMachineSidAsync(
                    owner.User.ToBinaryForm(),
                    owner.Machine.ToBinaryForm(),
                    user.ToByteArray(),
                    cancellationToken)
                    .ConfigureAwait(false);
            }

            // Same empty-result shortcut as the other list lookups.
            return results.credAccessors.Count == 0 ? Array.Empty<UserCredential>() : UserCredential.Bind(results.credAccessors, results.accessAccessors);
        }


        public async Task<IReadOnlyList<UserCredential>> FindInvalidServiceAsync(CredentialUser serviceUser, SecurityIdentifier ownerMachine, CancellationToken cancellationToken)
        {
            Argument.NotNull(serviceUser, nameof(serviceUser));
            Argument.NotNull(ownerMachine, nameof(ownerMachine));

            (IList<DbAccess.CredentialAccessor> credAccessors, IList<DbAccess.CredentialAccessAccessor> accessAccessors) results;

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var repo = new DbAccess.CredentialPersistManager(conn);

                // The service user's bytes and the machine SID's binary form are the only filters
                // here. No owner user SID is passed.
                results = await repo.SelectInvalidServiceAsync(
                    serviceUser.ToByteArray(),
                    ownerMachine.ToBinaryForm(),
                    cancellationToken)
                    .ConfigureAwait(false);
            }

            return results.credAccessors.Count == 0 ? Array.Empty<UserCredential>() : UserCredential.Bind(results.credAccessors, results.accessAccessors);
        }

        /// <summary>
        /// Merges the specified user credentials and usages. if any don't exist they are created. Returns any newly added
        /// user credentials.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "Large because of the query then add then mapping usages.")]
        public async Task<CredentialMappingLookup> MergeCredentialsAsync(
            CredentialOwner credentialOwnerForAnyNewCredentials,
            CredentialUser credentialUser,
            IReadOnlyCollection<UserCredential> credentials,
            CancellationToken cancellationToken)
        {
            // All three arguments are checked before a connection is taken.
            Argument.NotNull(credentialOwnerForAnyNewCredentials, nameof(credentialOwnerForAnyNewCredentials));
            Argument.NotNull(credentialUser, nameof(credentialUser));
            Argument.NotNull(credentials, nameof(credentials));

            (IList<DbAccess.CredentialAccessor> credAccessors, IList<DbAccess.CredentialAccessAccessor> accessAccessors, IList<DbAccess.CredentialMappingAccessor> mappingAccessors) results;

            // Uses the same transaction pattern as AddOrUpdateAsync, so the merge and its usage
            // updates commit together or not at all.
            using (var connection = _conn.AcquireConnection())
            using (var tx = connection.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var repo = new DbAccess.CredentialPersistManager(connection);

                // The owner SIDs are used only for credentials that have to be created. The call
                // returns credentials, their access rows and mapping rows that pair each original
                // Uid with its updated Uid.
                results = await repo.MergeCredentialsAndUsagesAsync(
                    credentialOwnerForAnyNewCredentials.User.ToBinaryForm(),
                    credentialOwnerForAnyNewCredentials.Machine.ToBinaryForm(),
                    CredentialUser.ToSubjectKeyIdentifierByteArray(credentialUser.SubjectKeyIdentifier),
                    credentials.Select(x => x.Accessor),
                    cancellationToken).ConfigureAwait(false);

                if (tx != null)
                {
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }

            // Binding happens after the connection and transaction are disposed, because it needs
            // only the rows already read.
            var updatedCreds = results.credAccessors.Count == 0 ? Array.Empty<UserCredential>() : UserCredential.Bind(results.credAccessors, results.accessAccessors);

            // Pairs the mapping rows with the bound credentials so callers can turn an original
            // Uid into the credential it was merged into.
            return new CredentialMappingLookup(results.mappingAccessors, updatedCreds);
        }

        public async Task RemoveAsync(IReadOnlyCollection<Guid> credentialUids, CancellationToken cancellationToken)
        {
            // Unlike the lookups, an empty Uid collection does not return early and still opens a
            // connection and runs the delete.
            Argument.NotNull(credentialUids, nameof(credentialUids));

            var uidCollection = new UidCollection(credentialUids);

            using (var conn = _conn.AcquireConnection())
            using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var queryer = new DbAccess.CredentialPersistManager(conn);

                // Deletes every credential in the Uid selection in one call, inside the
                // transaction when this method created one.
                await queryer.DeleteByUidSelectionAsync(uidCollection, cancellationToken).ConfigureAwait(false);

                if (tx != null)
                {
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }
    }
}
