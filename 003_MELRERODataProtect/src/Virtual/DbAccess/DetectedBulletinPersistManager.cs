/*
 * Upserts detected-bulletin rows by staging them in a temporary table, then merging and reading
 * them back; the three steps must run in this order.
 */
using System;
using System.Collections.Generic;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
   using System.Data.SqlClient;
   using System.Diagnostics.CodeAnalysis;
   using System.Threading;
   using System.Threading.Tasks;
   using DbAccessLayer;

   internal sealed partial class DetectedBulletinPersistManager
   {      
      #region Extension methods

      internal async Task<IList<DetectedBulletinAccessor>> BulkMergeAndSelectAsync(
         IEnumerable<DetectedBulletinAccessor> accessors, 
         CancellationToken cancellationToken)
      {
         await CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
         await BulkInsertAsync(accessors, cancellationToken).ConfigureAwait(false);
         // Returns the stored rows with their ids, matched on hypervisorResultId and bulletinId,
         // then drops the temporary table.
         return await BulkMergeAndSelectAsync(cancellationToken).ConfigureAwait(false);
      }

      #endregion
   }
}
