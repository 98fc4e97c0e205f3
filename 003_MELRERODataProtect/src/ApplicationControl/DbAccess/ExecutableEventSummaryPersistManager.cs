using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.ApplicationControl.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    [SuppressMessage("ReSharper", "ArrangeThisQualifier")]
    [SuppressMessage("ReSharper", "DelegateSubtraction")]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "PartialMethodWithSinglePart")]
    [SuppressMessage("ReSharper", "RedundantNameQualifier")]
    [SuppressMessage("ReSharper", "RedundantVerbatimPrefix")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    internal sealed class ExecutableEventSummaryPersistManager : PersistManagerBase
    {
        private const string SelectByDateRangeEventIdsQuery = @"[ApplicationControl].[ExecutableEventSummary_SelectByDateRangeEventIds]";
        internal ExecutableEventSummaryPersistManager(Connection connection) : base(connection)
        {
        }

        internal async Task<IList<ExecutableEventSummaryAccessor>> SelectByDateRangeEventIdsAsync(DateTime? from, DateTime? to, IdCollection eventIds, CancellationToken cancellationToken)
        {
            if (eventIds == null) throw new ArgumentNullException(nameof(eventIds));
            using (var cmd = CreateSelectByDateRangeEventIdsCommand(from, to, eventIds))
            {
                return await PopulateListAsync<ExecutableEventSummaryAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        private static SqlCommand CreateSelectByDateRangeEventIdsCommand(DateTime? from, DateTime? to, IdCollection eventIds)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByDateRangeEventIdsQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@pFrom", SqlDbType.DateTime2)).Value = from.HasValue ? (object)from.GetValueOrDefault() : DBNull.Value;
                cmd.Parameters.Add(new SqlParameter("@pTo", SqlDbType.DateTime2)).Value = to.HasValue ? (object)to.GetValueOrDefault() : DBNull.Value;
                var p = new SqlParameter("@pEventIds", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }; cmd.Parameters.Add(p); p.Value = eventIds;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }
    }
}
