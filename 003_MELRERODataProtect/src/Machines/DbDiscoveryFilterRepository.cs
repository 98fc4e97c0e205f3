/*
 * Writes discovery filters to the database. UpdateAsync checks its arguments and hands
 * UpdateInternalAsync to AttemptTransaction.TryAsync. ReplaceByMachineGroupAsync merges the full
 * filter set for one machine group, then copies the ids and versions returned by the database back
 * onto the caller's accessor objects. Both writers create their own committable transaction only
 * when the dispensed connection is not already enlisted; otherwise they run inside the existing
 * one and leave the commit to it.
 */
using MELRERO.Data.DbAccessLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Protect.Properties;

namespace MELRERO.Data.Protect.Machines
{
  public sealed class DbDiscoveryFilterRepository : IDiscoveryFilterRepository
  {
    private readonly ConnectionDispenser _conn;

    public DbDiscoveryFilterRepository() : this(DatabaseConfiguration.ConnectionString)
    {
    }

    public DbDiscoveryFilterRepository(string connectionString)
    {
      _conn = new ConnectionDispenser(connectionString);
    }

    public DbDiscoveryFilterRepository(Connection existingConnection)
    {
      _conn = new ConnectionDispenser(existingConnection);
    }

    public Task UpdateAsync(int id, DiscoveryFilter discoveryFilter, byte[] version, CancellationToken cancellationToken)
    {
      Argument.Positive(id, nameof(id));
      Argument.NotNull(discoveryFilter, nameof(discoveryFilter));
      // The version is passed through unchecked and goes to UpdateByIdAsync alongside the
      // accessor.
      return AttemptTransaction.TryAsync(UpdateInternalAsync, id, discoveryFilter, version, cancellationToken);
    }

    internal async Task ReplaceByMachineGroupAsync(IReadOnlyCollection<DiscoveryFilter> discoveryFilters, int groupId, CancellationToken cancellationToken)
    {
      Argument.NotNull(discoveryFilters, nameof(discoveryFilters));
      // A group id of zero is accepted here, while UpdateAsync requires a positive id.
      Argument.Nonnegative(groupId, nameof(groupId));

      // Keyed by name plus type. ToDictionary throws ArgumentException if two filters share both.
      Dictionary<DiscoveryFilterUniqueKey, DiscoveryFilterAccessor> discoveryFilterAccessorsOriginal
        = discoveryFilters.Where(filter => filter.GroupId == groupId)
            .Select(validFilter => validFilter.Accessor)
            .ToDictionary(f => new DiscoveryFilterUniqueKey(f.Name, (DiscoveryFilterType)f.Type));

      // The count drops when any filter has another GroupId. For example, three filters with one
      // in a different group give 2 != 3, which throws before any database work.
      if (discoveryFilterAccessorsOriginal.Count != discoveryFilters.Count)
      {
        throw new InvalidOperationException(Resources.AllDiscoveryFiltersMustApplyToMachineGroup);
      }

      IList<DiscoveryFilterAccessor> discoveryFilterAccessorsUpdated;
      using (Connection conn = _conn.AcquireConnection())
      {
        // tx is null when the connection is already enlisted, and OpenAsync then receives null.
        using (System.Transactions.CommittableTransaction tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
        {
          await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
          var persistManager = new DiscoveryFilterPersistManager(conn);

          // The accessors returned carry the Id and Version as stored after the merge.
          discoveryFilterAccessorsUpdated = await persistManager.MergeByIdAsync(groupId, discoveryFilterAccessorsOriginal.Values, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

          // Commits only a transaction this method created.
          if (tx != null)
          {
            await tx.CommitAsync().ConfigureAwait(continueOnCapturedContext: false);
          }
        }
      }

      // Next copy back the ID and version
      foreach (var discoveryFilterAccessorUpdated in discoveryFilterAccessorsUpdated)
      {
        // The indexer throws KeyNotFoundException if the merge returns a name and type pair that
        // was not in the input.
        DiscoveryFilterAccessor original = discoveryFilterAccessorsOriginal[new DiscoveryFilterUniqueKey(discoveryFilterAccessorUpdated.Name, (DiscoveryFilterType)discoveryFilterAccessorUpdated.Type)];

        original.Id = discoveryFilterAccessorUpdated.Id;
        original.Version = discoveryFilterAccessorUpdated.Version;
      }
    }

    private async Task UpdateInternalAsync(int id, DiscoveryFilter discoveryFilter, byte[] version, CancellationToken cancellationToken)
    {
      // This changes the caller's filter before the update runs, and the change stays even if the
      // update throws.
      discoveryFilter.Accessor.Id = id;

      using (Connection conn = _conn.AcquireConnection())
      {
        using (System.Transactions.CommittableTransaction tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
        {
          await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
          var persistManager = new DiscoveryFilterPersistManager(conn);

          (byte[] versionReturned, int recordsAffected) = await persistManager.UpdateByIdAsync(discoveryFilter.Accessor, version, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
          // With zero rows affected, the exception is thrown before the version is copied, so the
          // filter keeps its old version and the transaction rolls back on dispose.
          if (recordsAffected == 0)
          {
            throw new NoRowsAffectedException(Resources.NoRowsAffected);
          }

          // Stores the returned version on the filter for later updates.
          discoveryFilter.Accessor.Version = versionReturned;

          if (tx != null)
          {
            await tx.CommitAsync().ConfigureAwait(continueOnCapturedContext: false);
          }
        }
      }
    }

  }

}
