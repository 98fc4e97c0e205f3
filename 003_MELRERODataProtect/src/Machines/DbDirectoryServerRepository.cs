/*
 * Persists directory servers and the credential each one uses for a given user. AddAsync and
 * UpdateAsync open a connection inside a new committable transaction and write the server row.
 * They then run UpdateCredentialsAsync on that same connection, so the row and its credential
 * usage commit together or not at all. FindAsync reads every server row, fetches the user's
 * credentials for those ids in one call, and pairs them through DirectoryServer.Bind. Every method
 * takes its connection from one ConnectionDispenser, built either from a connection string or
 * around an existing Connection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Data.Protect.Machines
{
  public sealed class DbDirectoryServerRepository : IDirectoryServerRepository
  {
    /// <summary>
    /// Supplies the connection for every operation; each method disposes the connection it acquires
    /// when it finishes.
    /// </summary>
    private readonly ConnectionDispenser _conn;

    /// <summary>
    /// Takes the connection string from DatabaseConfiguration.
    /// </summary>
    public DbDirectoryServerRepository() : this(DatabaseConfiguration.ConnectionString)
    {
    }

    public DbDirectoryServerRepository(string connectionString)
    {
      _conn = new ConnectionDispenser(connectionString);
    }

    public DbDirectoryServerRepository(Connection connection)
    {
      _conn = new ConnectionDispenser(connection);
    }

    public async Task AddAsync(DirectoryServer server, CredentialUser user, CancellationToken cancellationToken)
    {
      Argument.NotNull(server, nameof(server));
      Argument.NotNull(user, nameof(user));

      // CommitAsync is reached only after every write succeeds. If a step throws or is cancelled,
      // the transaction is disposed uncommitted, which rolls it back.
      using (System.Transactions.CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
      {
        using (Connection conn = _conn.AcquireConnection())
        {
          await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
          var persistManager = new DirectoryServerPersistManager(conn);
          // The server row is written before the credential usage, on the same connection and
          // transaction.
          await persistManager.InsertObjectAsync(server.Accessor, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
          await UpdateCredentialsAsync(server, user, conn, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

          await tx.CommitAsync().ConfigureAwait(continueOnCapturedContext: false);
        }
      }
    }

    public async Task<IReadOnlyList<DirectoryServer>> FindAsync(CredentialUser user, CancellationToken cancellationToken)
    {
      Argument.NotNull(user, nameof(user));

      // Stays null when there are no rows, and Bind then gives every server a null credential.
      IReadOnlyDictionary<int, UserCredential> credentials = null;
      IList<DirectoryServerAccessor> accessors;

      using (Connection connection = _conn.AcquireConnection())
      {
        await connection.OpenAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        var persistManager = new DirectoryServerPersistManager(connection);
        accessors = await persistManager.SelectAllAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

        // Skips the credential query for an empty table, so FindAsync returns an empty list with
        // one round trip.
        if (accessors.Count > 0)
        {
          // now gather all credentials
          int[] ids = accessors.Select(acc => acc.Id).ToArray();
          credentials = await DbMachineGroupRepository.FindCredentialsByEntityIdsAsync(UserCredentialUsageType.DirectoryServer, ids, user, connection, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        }
      }

      // Binding runs after the connection is disposed, since the accessors and credentials are
      // already in memory.
      return DirectoryServer.Bind(accessors, credentials);
    }

    public async Task RemoveAsync(DirectoryServer server, CancellationToken cancellationToken)
    {
      Argument.NotNull(server, nameof(server));

      using (System.Transactions.CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
      {
        using (Connection conn = _conn.AcquireConnection())
        {
          await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
          var persistManager = new DirectoryServerPersistManager(conn);

          // Only the server row is deleted by id here; this method makes no credential usage call.
          await persistManager.DeleteByIdAsync(server.Id, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

          await tx.CommitAsync().ConfigureAwait(continueOnCapturedContext: false);
        }
      }
    }

    public async Task UpdateAsync(DirectoryServer server, CredentialUser user, CancellationToken cancellationToken)
    {
      Argument.NotNull(server, nameof(server));
      Argument.NotNull(user, nameof(user));

      // Returns without opening a connection when neither the accessor fields nor the credential
      // reference changed.
      if (server.IsDirty() == false)
      {
        return;
      }

      using (System.Transactions.CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
      {
        using (Connection conn = _conn.AcquireConnection())
        {
          await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
          var persistManager = new DirectoryServerPersistManager(conn);

          await persistManager.UpdateObjectAsync(new DirectoryServerKey(server.Id), server.Accessor, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

          await UpdateCredentialsAsync(server, user, conn, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
         
          await tx.CommitAsync().ConfigureAwait(continueOnCapturedContext: false);
        }
      }
    }

    /// <summary>
    /// Replaces this server's credential usage for the user on the caller's connection and
    /// transaction. It returns early when Credential is still the same reference as
    /// OriginalCredential.
    /// </summary>
    private static async Task UpdateCredentialsAsync(DirectoryServer server, CredentialUser user, Connection connection, CancellationToken cancellationToken)
    {
      if (server.CredentialModified == false)
      {
        return;
      }

      var repository = new DbUserCredentialUsageRepository(connection);
      if (server.OriginalCredential != null)
      {
        // Remove the original credential
        await repository.RemoveAsync(user, UserCredentialUsageType.DirectoryServer, new object[] { server.Id }, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        // This in-memory change happens before the caller commits.
        server.OriginalCredential = null;
      }

      // A null Credential only removes the old usage. Going from credential A to B removes A's
      // usage and adds B's, while going from null to B only adds.
      if (server.Credential != null)
      {
        // Add new credential
        UserCredentialUsage[] usage = new[]
        {
          UserCredentialUsage.Create(server.Credential.Uid, user.SubjectKeyIdentifier, UserCredentialUsageType.DirectoryServer, server.Id)
        };

        await repository.AddAsync(usage, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
      }
    }
  }

}
