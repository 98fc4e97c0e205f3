/*
 * Purges agent records through the agent repository and logs the outcome as one step of the
 * caller's operation entry. Cancellation and non-critical errors are caught and recorded on the
 * step, so the surrounding maintenance run continues.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Services.Agents;
using MELRERO.Data.Services.Logging;
using MELRERO.Services.Administration.Properties;

namespace MELRERO.Services.Administration.Maintenance
{
    internal static class DeleteAgentHistoricalData
    {
        internal static async Task RunAsync(OperationLogTracker tracker, CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting to purge deleted agents.");
            OperationLogStep step = await tracker.AddStepAsync(string.Format(CultureInfo.CurrentCulture, Resources.Delete_1, Resources.Agent), DateTime.UtcNow).ConfigureAwait(false);
            TimeSpan timeDeletingPeriod = TimeSpan.FromDays(45); //period of deleting flag
            TimeSpan timeOfPurgingData = TimeSpan.FromDays(135); //period of agent inactivity

            try
            {
                // One timestamp feeds all three arguments: a run at time T passes T, T minus 45
                // days and T minus 135 days.
                DateTime timeOfPurging = DateTime.UtcNow;
                await RepositoryFactory.Current.CreateInstance<IAgentRepository>()
                    .DeleteHistoricalAsync(timeOfPurging, timeOfPurging - timeDeletingPeriod, timeOfPurging - timeOfPurgingData,
                        cancellationToken).ConfigureAwait(false);
                
                step.SetSuccess(null);
            }
            catch(OperationCanceledException)

            {
                step.SetCanceled(null);
            }
            catch(Exception exception) when(!exception.IsCritical())
            
            {
                // Critical exceptions do not match this filter; they propagate, and the step
                // update below is skipped.
                step.SetFailed(exception.Message);
            }
            // Saves the step whether it succeeded, was canceled or failed.
            await tracker.UpdateAsync(step).ConfigureAwait(false);
            Trace.Out().Information("Finished purge deleted agents.");
        }
    }
}
