/*
 * Rebuilds database indexes as one maintenance step. A DbMaintenance call runs inside a tracked
 * operation log step, and its success, cancellation or failure is saved through
 * tracker.UpdateAsync before the finish is traced.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Data.Services.Logging;
using MELRERO.Data.Services.Maintenance;

namespace MELRERO.Services.Administration.Maintenance
{
    internal static class RebuildIndexes
    {
        internal static async Task RunAsync(OperationLogTracker tracker, CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting rebuilding indexes.");
            
            OperationLogStep step = await tracker.AddStepAsync(Properties.Resources.RebuildIndexes, DateTime.UtcNow).ConfigureAwait(continueOnCapturedContext: false);
            try
            {
                await new DbMaintenance().RebuildIndexesAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                step.SetSuccess(null);
            }
            catch (OperationCanceledException)
            {
                step.SetCanceled(null);
            }
            catch (Exception e)
            {
                // Critical exceptions are rethrown, so the step is not updated and the finish
                // message is not traced. Other exceptions are recorded as a failed step and
                // swallowed.
                if (ExceptionExtensions.IsCritical(e))
                {
                    throw;
                }

                step.SetFailed(e.Message);
            }

            await tracker.UpdateAsync(step).ConfigureAwait(continueOnCapturedContext: false);
            Trace.Out().Information("Finished rebuilding indexes.");
        }
    }

}
