/*
 * Reads power state templates (reboot options parts) and related records from the database. Each
 * query method gets a connection from the shared dispenser, opens it, runs one persist-manager
 * select and disposes the connection. It then binds the returned accessor rows into domain objects
 * outside the using block. Single lookups by name, integer id or Guid return null when nothing
 * matches, and the Guid-collection lookup returns an empty array for empty input or no rows. The
 * constructors only choose where the dispenser gets connections: a connection string, an existing
 * connection or the configured default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Favorites;
using MELRERO.Data.Protect.Policies.DbAccess;
using MELRERO.Data.Protect.Favorites.DbAccess;

namespace MELRERO.Data.Protect.Policies
{
  public sealed class DbPowerStateTemplateRepository : IPowerStateTemplateRepository, IRepository
  {
    #region Fields    
    /// <summary>
    /// Shared by every query method; each call acquires and disposes its own connection from it, so
    /// no open connection is held between calls.
    /// </summary>
    private readonly ConnectionDispenser _conn;
    #endregion

    #region Instance Methods    
    public async Task<PowerRebootOptionsPart> FindAsync(String name, CancellationToken cancellationToken)
    {
      // Rejects a null or empty name before any connection is acquired.
      Argument.NotNullOrEmpty(name, "name");

      RebootOptionsPartAccessor accessor;
      
      using (var conn = _conn.AcquireConnection())
      {
        await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

        var persistManager = new RebootOptionsPartPersistManager(conn);

        accessor = await persistManager.SelectByNameAsync(name, cancellationToken).ConfigureAwait(false);
      }

      // A null accessor means no template matched, which the caller receives as null rather than
      // an exception.
      if (accessor == null)
      {
        return null;
      }

      return PowerRebootOptionsPart.Bind(accessor);
    }

    public async Task<PowerRebootOptionsPart> FindAsync(Int32 templateId, CancellationToken cancellationToken)
    {      
      RebootOptionsPartAccessor accessor;

      using (var conn = _conn.AcquireConnection())
      {
        await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

        var persistManager = new RebootOptionsPartPersistManager(conn);

        accessor = await persistManager.SelectByIdAsync(templateId, cancellationToken).ConfigureAwait(false);
      }

      if (accessor == null)
      {
        return null;
      }

      return PowerRebootOptionsPart.Bind(accessor);
    }

    public async Task<IList<PowerRebootOptionsPart>> FindAsync(IReadOnlyCollection<Guid> templateUidCollection, CancellationToken cancellationToken)
    {
      MELRERO.Core.Argument.NotNull(templateUidCollection, "templateUidCollection");

      // An empty set returns at once, so no connection is opened and no query with an empty id
      // list is run.
      if (templateUidCollection.Count == 0)
      {
        return Array.Empty<PowerRebootOptionsPart>();
      }

      IList<RebootOptionsPartAccessor> accessors;

      using (var conn = _conn.AcquireConnection())
      {
        await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

        var persistManager = new RebootOptionsPartPersistManager(conn);

        accessors = await persistManager.SelectByPartIdsAsync(new UidCollection(templateUidCollection), cancellationToken).ConfigureAwait(false);
      }

        // The bound sequence is materialized with ToArray so the caller gets a fixed list; no rows
        // yields the shared empty array instead.
        return accessors.Count == 0 ? Array.Empty<PowerRebootOptionsPart>() : PowerRebootOptionsPart.Bind(accessors).ToArray();        
    }

    public async Task<PowerRebootOptionsPart> FindAsync(Guid templateUid, CancellationToken cancellationToken)
    {
      // Wraps the single Guid in a one-element array and reuses the collection overload, so the
      // first element is the only possible match.
      var results = await FindAsync(new[] { templateUid }, cancellationToken).ConfigureAwait(false);

      if (results == null || results.Count == 0)
      {
        return null;
      }

      return results[0];
    }

    public async Task<IReadOnlyList<INamedEntity>> FindEntitiesAffectedByDeleteAsync(Int32 powerStateTemplateId, CancellationToken cancellationToken)
    {
      IList<FavoritesAccessor> accessors;

      using (var conn = _conn.AcquireConnection())
      {
        await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

        var persistManager = new FavoritesPersistManager(conn);

        // Filters by the power state template favorite type as well as the id, so only favorites
        // of that type that use this template id are returned.
        accessors = await persistManager.SelectByTypeTemplateIdAsync((int)FavoriteType.PowerStateTemplate, powerStateTemplateId, cancellationToken).ConfigureAwait(false);
      }

      return FavoriteSummary.Bind(accessors);
    }

    public async Task<IReadOnlyList<PowerRebootOptionsPart>> FindNonAgentRebootOptionsAsync(CancellationToken cancellationToken)
    {
      IList<RebootOptionsPartAccessor> accessors;

      using (var conn = _conn.AcquireConnection())
      {
        await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

        var persistManager = new RebootOptionsPartPersistManager(conn);

        accessors = await persistManager.SelectAllNonAgentRebootOptionsAsync(cancellationToken).ConfigureAwait(false);
      }

      return PowerRebootOptionsPart.Bind(accessors);        
    }

    public async Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int templateId, CancellationToken cancellationToken)
    {
      IList<PolicyAccessor> accessors;

      using (var conn = _conn.AcquireConnection())
      {
        await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

        var persistManager = new PolicyPersistManager(conn);

        accessors = await persistManager.SelectAffectedPoliciesByPowerStateTemplateAsync(templateId, cancellationToken).ConfigureAwait(false);
      }

      return Policy.Bind(accessors);
    }
    #endregion

    #region Constructors    
    /// <summary>
    /// Each constructor only decides how the dispenser supplies connections; the query methods
    /// behave the same for all three.
    /// </summary>
    public DbPowerStateTemplateRepository(String connectionString)
    {
      _conn = new ConnectionDispenser(connectionString);
    }

    public DbPowerStateTemplateRepository(Connection existingConnection)
    {
      _conn = new ConnectionDispenser(existingConnection);
    }

    /// <summary>
    /// Chains to the string constructor using the configured connection string.
    /// </summary>
    public DbPowerStateTemplateRepository()
        : this(DatabaseConfiguration.ConnectionString)
    {
    }
    #endregion
  }
}
