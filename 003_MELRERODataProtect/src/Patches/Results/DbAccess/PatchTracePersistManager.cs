using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Patches.Results.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchTracePersistManager : PersistManagerBase
    {
        private const string BulkMergeAndSelectQuery = "[dbo].[PatchTrace_InsertAndSelect]";

        internal PatchTracePersistManager(Connection connection) : base(connection) { }

        internal async Task<IList<PatchTraceAccessor>> BulkMergeAndSelectAsync(IEnumerable<PatchTraceAccessor> patchTrace, CancellationToken cancellationToken)
        {
            if (patchTrace is null)
                throw new System.ArgumentNullException(nameof(patchTrace));

            using var cmd = CreateBulkMergeAndSelectCommand(patchTrace);
            return await PopulateListAsync<PatchTraceAccessor>(cmd, cancellationToken).ConfigureAwait(false);
        }

        private static SqlCommand CreateBulkMergeAndSelectCommand(IEnumerable<PatchTraceAccessor> patchTrace)
        {
            SqlCommand? cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(BulkMergeAndSelectQuery);
                cmd.CommandType = CommandType.StoredProcedure;

                var pPatchTrace = cmd.Parameters.Add(new SqlParameter("@pPatchTrace", SqlDbType.Structured) { TypeName = "[dbo].[PatchTrace]" });
                pPatchTrace.Value = patchTrace.Any() ? patchTrace.Select(acc => acc.ToSqlDataRecord()) : null;

                return cmd;
            }
            catch (System.Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }
    } // end of class PatchTracePersistManager
}
