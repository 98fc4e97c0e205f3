/*
 * Backs up the database to a given path and records the attempt as one step of an operation log
 * that the caller supplies. The step is created before the backup starts and is saved in a finally
 * block, so its success, canceled or failed state is stored however the backup ends.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Data.Services.Logging;
using MELRERO.Data.Services.Maintenance;
using MELRERO.Services.Administration.Properties;

namespace MELRERO.Services.Administration.Maintenance
{
    internal static class BackupDatabase
    {
        internal static async Task RunAsync(string backupPath, OperationLogTracker tracker, CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting database backup to '{0}'.", backupPath);

            var step = await tracker.AddStepAsync(Resources.BackupDatabase, DateTime.UtcNow).ConfigureAwait(false);

            try
            {
                await new DbMaintenance().BackupAsync(null, backupPath, cancellationToken).ConfigureAwait(false);

                step.SetSuccess(null);
            }
            catch (OperationCanceledException)
            {
                // The cancellation is swallowed here, so the caller carries on and the finish
                // message below is still traced.
                step.SetCanceled(null);
            }
            catch (Exception e)
            {
                step.SetFailed(e.Message);

                throw;
            }
            finally
            {
                await tracker.UpdateAsync(step).ConfigureAwait(false);
            }


            Trace.Out().Information("Finished database backup.");
        }
    }
}
