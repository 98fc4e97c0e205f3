namespace MELRERO.Data.Protect.Nix.DbAccess
{
  using System.CodeDom.Compiler;
  using System.Data;
  using System.Data.SqlClient;
  using System.Linq;
  using Microsoft.SqlServer.Server;
  using MELRERO.Data.DbAccessLayer;

  /// <summary>
  /// Generated class that contains all persistence operations for
  /// the PatchTrace table.
  /// </summary>
  [GeneratedCode("DbalGenerator", "2.19.34467.0")]
  internal sealed class PatchTracePersistManager : PersistManagerBase
  { 

    #region Query definitions

    private const string BulkInsertAndSelectQuery = "[Nix].[PatchTrace_InsertAndSelect]";
  
    #endregion

    #region Constructors

    internal PatchTracePersistManager(Connection connection)
        : base(connection)
    { }

    #endregion
    
    #region Methods

    /// <summary>
    ///  Bulk inserts using TVPs records in the PatchTrace table.
    /// </summary>
    /// <param name="patchTraces">The PatchTraces to insert.</param>
    /// <param name="cancellationToken">The CancellationToken which controls the execution.</param>
    internal async System.Threading.Tasks.Task<System.Collections.Generic.IList<PatchTraceAccessor>> BulkInsertAndSelectAsync(
        System.Collections.Generic.IEnumerable<PatchTraceAccessor> patchTraces, System.Threading.CancellationToken cancellationToken)
    {
        if (patchTraces == null)
            throw new System.ArgumentNullException(nameof(patchTraces));

        using (var cmd = CreateBulkInsertAndSelectCommand(patchTraces))
        {
            return await PopulateListAsync<PatchTraceAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        }
    }

    /// <summary>
    /// Creates a SqlCommand for bulk inserting patchTraces using TVPs.
    /// </summary>
    /// <param name="patchTraces">The patchTraces to insert.</param>
    /// <returns>A SqlCommand that can be used to execute the bulk insert operation.</returns>
    private static SqlCommand CreateBulkInsertAndSelectCommand(
        System.Collections.Generic.IEnumerable<PatchTraceAccessor> patchTraces)
    {
        SqlCommand command = null;
        try
        {
            command = DbCommandFactory.Create(BulkInsertAndSelectQuery);
            command.CommandType = CommandType.StoredProcedure;

            // patchTraces (input parameter)
            var sqlParameter0 = command.Parameters.Add(new SqlParameter("@pPatchTraces", SqlDbType.Structured) { TypeName = "[Nix].[PatchTrace]" });
            sqlParameter0.Value = patchTraces.Select(acc => acc.ToSqlDataRecord());
            return command;
        }
        catch (System.Exception)
        {
            command?.Dispose();
            throw;
        }
    }
  
    /// <summary>
    ///  Bulk inserts records in the PatchTrace table.
    /// </summary>
    /// <param name="accessors">PatchTrace accessors created based on TVPs.</param>
    /// <param name="cancellationToken">The CancellationToken which controls the execution.</param>
    internal async System.Threading.Tasks.Task BulkInsertAsync(System.Collections.Generic.IEnumerable<PatchTraceAccessor> accessors, System.Threading.CancellationToken cancellationToken)
    {
      var itemsToInsert = accessors.ToDictionary(accessor => accessor,
        new PatchTraceComparer());
      var insertedItems = await this.BulkInsertAndSelectAsync(itemsToInsert.Values, cancellationToken)
        .ConfigureAwait(continueOnCapturedContext: false);
      foreach(var item in insertedItems)
      {
        itemsToInsert[item]._data.Id = item.Id;
      }
    }

    #region Inner classes

    /// <summary>
    /// Implements an IEqualityComparer for PatchTraceAccessor that uses the non-nullable properties of
    /// PatchTraceAccessor as the comparison key.
    /// </summary>
    private sealed class PatchTraceComparer : System.Collections.Generic.IEqualityComparer<PatchTraceAccessor>
    {
      public bool Equals(PatchTraceAccessor x, PatchTraceAccessor y)
      {
        if (ReferenceEquals(x, y))
          return true;
        if (x is null | y is null)
          return false;

        return x.DetectedPatchId == y.DetectedPatchId &&
        (string.Equals(x.Name, y.Name, System.StringComparison.OrdinalIgnoreCase)) &&
        (string.Equals(x.ReleaseFound, y.ReleaseFound, System.StringComparison.OrdinalIgnoreCase)) &&
        (string.Equals(x.ReleaseExpected, y.ReleaseExpected, System.StringComparison.OrdinalIgnoreCase)) &&
        (string.Equals(x.VersionFound, y.VersionFound, System.StringComparison.OrdinalIgnoreCase)) &&
        (string.Equals(x.VersionExpected, y.VersionExpected, System.StringComparison.OrdinalIgnoreCase));
      }

      public int GetHashCode(PatchTraceAccessor obj)
      {
        MELRERO.Core.Argument.NotNull(obj, nameof(obj));
        return obj.DetectedPatchId.GetHashCode() ^ obj.Name.GetHashCode() ^ (obj.ReleaseFound?.GetHashCode() ?? 0) ^ (obj.ReleaseExpected?.GetHashCode() ?? 0) ^ (obj.VersionFound?.GetHashCode() ?? 0) ^ (obj.VersionExpected?.GetHashCode() ?? 0);
      }
    }

    #endregion

    #endregion

  } // End class.
} // End namespace.
