/*
 * Removes old PowerShell run results for one console: runs are soft-deleted in the database and
 * their result folders are deleted from disk. RunAsync opens a connection inside a committable
 * transaction and asks the run repository to soft-delete historical runs, using the cutoff from
 * SettingsInterpreter and the optional keep-count. It then deletes each returned folder through
 * DeleteFolder and commits only after that. The outcome is recorded on one operation log step, and
 * folder success and failure counts are only traced.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.PowerShell;
using MELRERO.Data.Services.Logging;
using MELRERO.Data.Services.Maintenance;

namespace MELRERO.Services.Administration.Maintenance
{
    internal static class DeleteLocalPowerShellData
    {
        internal static async Task RunAsync(EntitySettings cleanupSettings, Guid consoleId, OperationLogTracker tracker, CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting '{0}' cleanup, days to keep: '{1}' - {2}, results to keep: '{3}' - {4}.",
                "CalmeRios",
                cleanupSettings.DaysToKeepEnabled,
                cleanupSettings.DaysToKeep,
                cleanupSettings.EntitiesToKeepEnabled,
                cleanupSettings.EntitiesToKeep);

            OperationLogStep step = await tracker.AddStepAsync(Properties.Resources.DeleteLocalScriptResults, DateTime.UtcNow).ConfigureAwait(continueOnCapturedContext: false);

            int deletedCount = 0;
            int failureCount = 0;

            try
            {
                using (var tx = TransactionFactory.CreateCommittableTransaction())
                {
                    using (var conn = new Connection(MELRERO.Data.Configuration.DatabaseConfiguration.ConnectionString))
                    {
                        await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                        var repository = RepositoryFactory.Current.CreateInstance<IPowerShellRunRepository, Connection>(conn);
                        // The cutoff is null when days-to-keep is disabled, and the keep-count is
                        // null when entities-to-keep is disabled. The repository receives both
                        // values and the console id, and returns the runs whose ResultFolder paths
                        // are deleted below.
                        var runs = await repository.SoftDeleteRunsHistoricalAsync(
                            SettingsInterpreter.CalculateCutoffDate(cleanupSettings),
                            cleanupSettings.EntitiesToKeepEnabled ? cleanupSettings.EntitiesToKeep : (int?)null,
                            consoleId,
                            cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                        foreach (PowerShellRunResult run in runs)
                        {
                            cancellationToken.ThrowIfCancellationRequested();

                            // A blank or missing folder counts as deleted. Only IO or access
                            // failures raise failureCount, and neither count changes the step
                            // result.
                            if (DeleteFolder(run.ResultFolder))
                            {
                                deletedCount++;
                            }
                            else
                            {
                                failureCount++;
                            }
                        }

                        // The commit is reached only after every folder has been handled.
                        // Cancellation or an exception inside the loop skips it, so the soft
                        // delete is not committed even if some folders were already removed from
                        // disk.
                        await tx.CommitAsync().ConfigureAwait(continueOnCapturedContext: false);
                    };
                }

                step.SetSuccess(null);
            }
            catch (OperationCanceledException)
            {
                step.SetCanceled(null);
            }
            catch (Exception e)
            {
                // Critical exceptions propagate immediately, skipping tracker.UpdateAsync below.
                // Other failures mark the step failed with the exception message and are
                // swallowed.
                if (ExceptionExtensions.IsCritical(e))
                {
                    throw;
                }

                step.SetFailed(e.Message);
            }

            // Update entire operation
            await tracker.UpdateAsync(step).ConfigureAwait(continueOnCapturedContext: false);

            Trace.Out().Information("Finished CalmeRios cleanup, deleted: {0} run folders, failed to delete: - {1} run folders.", deletedCount, failureCount);
        }

        private static bool DeleteFolder(string folderPath)
        {
            try
            {
                // For example, a run with an empty ResultFolder, or a folder that is already gone,
                // returns true and is counted as deleted.
                if (string.IsNullOrWhiteSpace(folderPath) || !Directory.Exists(folderPath))
                {
                    return true;
                }

                Directory.Delete(folderPath, recursive:true);
                return true;
            }
            // Both Unauthorized and IO exceptions will be thrown here if we cannot delete
            catch (IOException e)
            {
                Trace.Out().Warning("Failed to cleanup IT Script results folder '{0}': {1}.", folderPath, e);
            }
            catch (UnauthorizedAccessException e)
            {
                Trace.Out().Warning("Failed to cleanup IT Script results folder '{0}': {1}.", folderPath, e);
            }

            return false;
        }
    }
}
