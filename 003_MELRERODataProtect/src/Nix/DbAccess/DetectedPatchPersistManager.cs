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
  /// the DetectedPatch table.
  /// </summary>
  [GeneratedCode("DbalGenerator", "2.19.34467.0")]
  internal sealed class DetectedPatchPersistManager : PersistManagerBase
  { 

    #region Query definitions

    private const string BulkMergeAndSelectQuery = "[Nix].[DetectedPatch_MergeAndSelect]";
  
    #endregion

    #region Constructors

    internal DetectedPatchPersistManager(Connection connection)
        : base(connection)
    { }

    #endregion
    
    #region Methods

    /// <summary>
    ///  Bulk merges using TVPs records in the DetectedPatch table.
    /// </summary>
    /// <param name="detectedPatches">The DetectedPatches to merge.</param>
    /// <param name="cancellationToken">The CancellationToken which controls the execution.</param>
    internal async System.Threading.Tasks.Task<System.Collections.Generic.IList<DetectedPatchAccessor>> BulkMergeAndSelectAsync(
        System.Collections.Generic.IEnumerable<DetectedPatchAccessor> detectedPatches, System.Threading.CancellationToken cancellationToken)
    {
        if (detectedPatches == null)
            throw new System.ArgumentNullException(nameof(detectedPatches));

        using (var cmd = CreateBulkMergeAndSelectCommand(detectedPatches))
        {
            return await PopulateListAsync<DetectedPatchAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        }
    }

    /// <summary>
    /// Creates a SqlCommand for bulk merging detectedPatches using TVPs.
    /// </summary>
    /// <param name="detectedPatches">The detectedPatches to merge.</param>
    /// <returns>A SqlCommand that can be used to execute the bulk merge operation.</returns>
    private static SqlCommand CreateBulkMergeAndSelectCommand(
        System.Collections.Generic.IEnumerable<DetectedPatchAccessor> detectedPatches)
    {
        SqlCommand command = null;
        try
        {
            command = DbCommandFactory.Create(BulkMergeAndSelectQuery);
            command.CommandType = CommandType.StoredProcedure;

            // detectedPatches (input parameter)
            var sqlParameter0 = command.Parameters.Add(new SqlParameter("@pDetectedPatches", SqlDbType.Structured) { TypeName = "[Nix].[DetectedPatch]" });
            sqlParameter0.Value = detectedPatches.Any() ? detectedPatches.Select(acc => acc.ToSqlDataRecord()) : null;
            return command;
        }
        catch (System.Exception)
        {
            command?.Dispose();
            throw;
        }
    }
  
    /// <summary>
    ///  Bulk inserts records in the DetectedPatch table.
    /// </summary>
    /// <param name="accessors">DetectedPatch accessors created based on TVPs.</param>
    /// <param name="cancellationToken">The CancellationToken which controls the execution.</param>
    internal async System.Threading.Tasks.Task BulkInsertAsync(System.Collections.Generic.IEnumerable<DetectedPatchAccessor> accessors, System.Threading.CancellationToken cancellationToken)
    {
      var itemsToInsert = accessors.ToDictionary(accessor => accessor,
        new DetectedPatchComparer());
      var insertedItems = await this.BulkMergeAndSelectAsync(itemsToInsert.Values, cancellationToken)
        .ConfigureAwait(continueOnCapturedContext: false);
      foreach(var item in insertedItems)
      {
        itemsToInsert[item]._data.Id = item.Id;
      }
    }

    #region Inner classes

    /// <summary>
    /// Implements an IEqualityComparer for DetectedPatchAccessor that uses the non-nullable properties of
    /// DetectedPatchAccessor as the comparison key.
    /// </summary>
    private sealed class DetectedPatchComparer : System.Collections.Generic.IEqualityComparer<DetectedPatchAccessor>
    {
      public bool Equals(DetectedPatchAccessor x, DetectedPatchAccessor y)
      {
        if (ReferenceEquals(x, y))
          return true;
        if (x is null | y is null)
          return false;

        return x.ScanMachineId == y.ScanMachineId &&
        x.PatchId == y.PatchId;
      }

      public int GetHashCode(DetectedPatchAccessor obj)
      {
        MELRERO.Core.Argument.NotNull(obj, nameof(obj));
        return obj.ScanMachineId ^ obj.PatchId.GetHashCode();
      }
    }

    #endregion

    #endregion

  } // End class.
} // End namespace.
