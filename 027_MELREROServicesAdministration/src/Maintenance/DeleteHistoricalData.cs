/*
 * Runs one retention cleanup for a repository type chosen by the caller. It turns the entity
 * settings into an optional cutoff date and an optional count to keep, and hands both to the
 * caller's delegate. It then logs the deleted and failed counts as a step on the operation
 * tracker. Cancellation and non-critical errors are recorded on the step rather than thrown.
 */
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Data;
using MELRERO.Data.Services.Logging;
using MELRERO.Data.Services.Maintenance;
using MELRERO.Services.Administration.Properties;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Services.Administration.Maintenance
{
    using MELRERO.Core;

    internal static class DeleteHistoricalData
    {
        /// <summary>
        /// The delegate receives the repository, the cutoff, the count to keep and the token. It
        /// returns how many entities it deleted and how many it failed to delete.
        /// </summary>
        internal static async Task RunAsync<TRepository>(EntitySettings cleanupSettings,
                                                         [Localizable(true)] string typeName,
                                                         Func<TRepository, DateTime?, int?, CancellationToken, Task<(int Deleted, int Failed)>> cleanup,
                                                         OperationLogTracker tracker,
                                                         CancellationToken cancellationToken = default)
            where TRepository : class, IRepository
        {
            Trace.Out()
                 .Information(
                     "Starting '{0}' cleanup, days to keep: '{1}' - {2}, results to keep: '{3}' - {4}.",
                     typeName,
                     cleanupSettings.DaysToKeepEnabled,
                     cleanupSettings.DaysToKeep,
                     cleanupSettings.EntitiesToKeepEnabled,
                     cleanupSettings.EntitiesToKeep);

            OperationLogStep step = await tracker.AddStepAsync(string.Format(CultureInfo.CurrentCulture, Resources.Delete_1, typeName), DateTime.UtcNow).ConfigureAwait(false);
            (int Deleted, int Failed) result;
            try
            {
                // The cutoff comes from SettingsInterpreter. resultsToKeep is null when
                // count-based retention is off, so EntitiesToKeep of 10 with its flag disabled
                // passes null, not 10.
                DateTime? cutOffDate = SettingsInterpreter.CalculateCutoffDate(cleanupSettings);
                int? resultsToKeep = cleanupSettings.EntitiesToKeepEnabled
                    ? (int?)cleanupSettings.EntitiesToKeep
                    : null;
                TRepository repository = RepositoryFactory.Current.CreateInstance<TRepository>();
                result = await cleanup(repository, cutOffDate, resultsToKeep, cancellationToken).ConfigureAwait(false);
                string statusInfo = string.Format(CultureInfo.CurrentCulture, Resources.DatabaseMaintenenceResult_3, typeName, result.Deleted, result.Failed);
                // Any failed deletion, such as 5 deleted and 1 failed, marks the step completed
                // with info instead of success. The message text is the same either way.
                if(!result.Failed.Equals(0))
                {
                    step.SetCompletedWithInfo(statusInfo);
                }
                else
                {
                    step.SetSuccess(statusInfo);
                }
            }
            catch(OperationCanceledException)
            {
                // Zero counts give the finishing trace defined values after a cancel or failure.
                result = (0, 0);
                step.SetCanceled(null);
            }
            catch(Exception exception) when(!exception.IsCritical())
            {
                result = (0, 0);
                step.SetFailed(exception.Message);
            }
            // The step is saved on every handled path. Critical exceptions bypass the filter above
            // and skip this update.
            await tracker.UpdateAsync(step).ConfigureAwait(false);
            Trace.Out()
                 .Information("Finished: '{0}' cleanup, deleted: {1}, failed to delete: {2}.", typeName, result.Deleted, result.Failed);
        }
    }
}
