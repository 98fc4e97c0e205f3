/*
 * Runs the two maintenance jobs that the scheduled tasks invoke. RunAsync backs up the database,
 * purges historical data and rebuilds indexes, while RunACEventAsync purges only AC events. Each
 * run opens an operation log entry first, then takes its own process-wide flag. A second run of
 * the same job is therefore logged as canceled instead of executing, but the two different jobs
 * can overlap. Both reread the stored settings, skip the shared work when another console id owns
 * maintenance, and hand the tracker to helper steps that record their own outcome. Cancellation
 * ends a run as canceled and returns 0; any other exception marks it failed and is rethrown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Data.Protect.ApplicationControl;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Services.Logging;
using MELRERO.Services.Administration.Properties;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Protect.Virtual;

namespace MELRERO.Services.Administration.Maintenance
{
    public static class DatabaseMaintenance
    {
        /// <summary>
        /// Values for the two flags below. The flags are static, so each guard covers every caller
        /// in this process.
        /// </summary>
        private const int Idle = 0;
        private const int Working = 1;
        /// <summary>
        /// Guard for RunAsync; _executionLockAC guards RunACEventAsync separately.
        /// </summary>
        private static int _executionLock;
        private static int _executionLockAC;

        public static async Task<int> RunACEventAsync(CancellationToken cancellationToken = default)
        {
            // The tracker is created before the guard, so a rejected overlapping run still leaves
            // a canceled entry in the operation log.
            OperationLogTracker tracker = await OperationLogTracker.CreateAsync(Resources.ACEventMaintenance, OperationType.DatabaseMaintenance)
                                                                   .ConfigureAwait(false);
            // CompareExchange returns the previous value. Idle means this call has just set
            // Working and owns the run; Working means another run holds it.
            if(Interlocked.CompareExchange(ref _executionLockAC, Working, Idle) != Idle) // Enter critical section only if we are idle.
            {
                Trace.Out().Information(Resources.AnotherDbTaskInProgress);
                await tracker.CompleteAsync(OperationStatus.Canceled, Resources.AnotherDbTaskInProgress).ConfigureAwait(false);
                return 0;
            }
            try
            {
                // Settings are read fresh on every run. When nothing is stored, the defaults carry
                // this console's id, which makes this console the owner.
                MELRERO.Data.Services.Maintenance.DbMaintenanceSettings dbSettings = await MELRERO.Data.RepositoryFactory.Current
                                                    .CreateInstance<IConsoleConfigurationRepository>()
                                                    .FindDatabaseMaintenanceSettingsAsync(cancellationToken)
                                                    .ConfigureAwait(false) ?? new MELRERO.Data.Services.Maintenance.DbMaintenanceSettings(STEnvironment.ConsoleId);
                
                // Only the console whose id is stored in the settings does the cleanup. This early
                // return still passes through finally, so the flag is released.
                if(STEnvironment.ConsoleId != dbSettings.ConsoleId)
                {
                    Trace.Out().Information(Resources.AnotherConsoleServiceOwnsDbMaintenance);
                    await tracker.CompleteAsync(OperationStatus.Canceled, Resources.AnotherConsoleServiceOwnsDbMaintenance).ConfigureAwait(false);
                    
                    return 0;
                }

                // Skipped when neither age-based nor count-based retention is enabled for AC
                // events.
                if(dbSettings.HistoricalDataCleanupSettings.ACEvents.DaysToKeepEnabled
                || dbSettings.HistoricalDataCleanupSettings.ACEvents.EntitiesToKeepEnabled)
                {
                    // DeleteHistoricalData records a cancellation on its step without rethrowing.
                    // This check is what turns a pending cancellation into an exception for the
                    // catch below.
                    cancellationToken.ThrowIfCancellationRequested();
                    await DeleteHistoricalData.RunAsync<IACEventRepository>(dbSettings.HistoricalDataCleanupSettings.ACEvents,
                                                                    Resources.ACEvent,
                                                                    (repository, cutOffDate, resultsToKeep, ct) => repository.DeleteACEventsHistoricalAsync(cutOffDate, resultsToKeep, cancellationToken),
                                                                    tracker, cancellationToken).ConfigureAwait(false);
                }
            }
            catch(OperationCanceledException)
            {
                // Cancellation is recorded on the entry but not rethrown, so the caller gets 0
                // just as after success.
                await tracker.CompleteAsync(OperationStatus.Canceled, Resources.Canceled).ConfigureAwait(false);
                return 0;
            }
            catch(Exception exception)
            {
                await tracker.CompleteAsync(OperationStatus.Failed, exception.Message).ConfigureAwait(false);
                // Any other failure is written to the entry and rethrown, critical ones included,
                // since this catch has no filter.
                throw;
            }
            finally
            {
                // Runs on every exit path, including the early return and rethrown exceptions, so
                // the next run can take the flag.
                Interlocked.Exchange(ref _executionLockAC, Idle);
            }
            // Reached only when the try block ends without returning early; the entry is completed
            // with its default status.
            await tracker.CompleteAsync().ConfigureAwait(false);
            return 0;
        }


        /// <summary>
        /// Order matters here: the backup is taken before anything is deleted, and indexes are
        /// rebuilt last, after every deletion.
        /// </summary>
        public static async Task<int> RunAsync(CancellationToken cancellationToken = default)
        {
            OperationLogTracker tracker = await OperationLogTracker.CreateAsync(Resources.DatabaseMaintenance, OperationType.DatabaseMaintenance)
                                                                   .ConfigureAwait(false);
            if(Interlocked.CompareExchange(ref _executionLock, Working, Idle) != Idle) // Enter critical section only if we are idle.
            {
                Trace.Out().Information(Resources.AnotherDbTaskInProgress);
                await tracker.CompleteAsync(OperationStatus.Canceled, Resources.AnotherDbTaskInProgress).ConfigureAwait(false);

                return 0;
            }

            try
            {
                MELRERO.Data.Services.Maintenance.DbMaintenanceSettings dbSettings = await MELRERO.Data.RepositoryFactory.Current
                                                                              .CreateInstance<IConsoleConfigurationRepository>()
                                                                              .FindDatabaseMaintenanceSettingsAsync(cancellationToken)
                                                                              .ConfigureAwait(false);

                // A missing record yields defaults owned by this console, so the ownership check
                // below passes.
                MELRERO.Data.Services.Maintenance.DbMaintenanceSettings settings = dbSettings ?? new MELRERO.Data.Services.Maintenance.DbMaintenanceSettings(STEnvironment.ConsoleId);

                // Local PowerShell data is cleaned before the ownership check. Every console
                // therefore cleans its own local data, even when another console owns the shared
                // maintenance.
                if(settings.HistoricalDataCleanupSettings.PowerShell.DaysToKeepEnabled
                || settings.HistoricalDataCleanupSettings.PowerShell.EntitiesToKeepEnabled)
                {
                    await DeleteLocalPowerShellData.RunAsync(settings.HistoricalDataCleanupSettings.PowerShell, STEnvironment.ConsoleId, tracker, cancellationToken).ConfigureAwait(false);
                }

                if(STEnvironment.ConsoleId != settings.ConsoleId)
                {
                    Trace.Out().Information(Resources.AnotherConsoleServiceOwnsDbMaintenance);
                    await tracker.CompleteAsync(OperationStatus.Canceled, Resources.AnotherConsoleServiceOwnsDbMaintenance).ConfigureAwait(false);
                    
                    return 0;
                }

                // Because the backup runs first, it still contains the data that the later steps
                // purge.
                if(settings.DatabaseMaintenanceSettings.BackupDatabase)
                {
                    await BackupDatabase.RunAsync(settings.DatabaseMaintenanceSettings.BackupPath, tracker, cancellationToken)
                                        .ConfigureAwait(false);
                }

                // Each following step is preceded by this check because the shown helper steps
                // record cancellation on their step instead of throwing. Without the checks, a
                // canceled run would go on to the next step.
                cancellationToken.ThrowIfCancellationRequested();
                // Purging deleted and inactive agents is not governed by any setting. It runs on
                // every run where this console owns maintenance.
                await DeleteAgentHistoricalData.RunAsync(tracker, cancellationToken).ConfigureAwait(false);

                if(settings.HistoricalDataCleanupSettings.AssetScan.DaysToKeepEnabled
                || settings.HistoricalDataCleanupSettings.AssetScan.EntitiesToKeepEnabled)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    await DeleteHistoricalData.RunAsync<IScanRepository>(settings.HistoricalDataCleanupSettings.AssetScan,
                                                                    Resources.Asset,
                                                                    (repository, cutOffDate, resultsToKeep, ct) => repository.DeleteScansHistoricalAsync(ScanType.Asset, cutOffDate, resultsToKeep, cancellationToken),
                                                                    tracker, cancellationToken).ConfigureAwait(false);
                }

                // Hypervisor scans have only age-based retention: the delegate uses
                // cutOffDate.Value and ignores resultsToKeep.
                if(settings.HistoricalDataCleanupSettings.HypervisorScan.DaysToKeepEnabled)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    await DeleteHistoricalData.RunAsync<IHypervisorRepository>(settings.HistoricalDataCleanupSettings.HypervisorScan,
                                                                    Resources.Hypervisor,
                                                                    (repository, cutOffDate, resultsToKeep, ct) => repository.DeleteHistoricalAsync(cutOffDate.Value, cancellationToken),
                                                                    tracker, cancellationToken).ConfigureAwait(false);
                }

                // One set of patch retention settings drives two deletions, Windows patch scans
                // and Nix patch scans, each logged as its own step.
                if(settings.HistoricalDataCleanupSettings.PatchScan.DaysToKeepEnabled
                || settings.HistoricalDataCleanupSettings.PatchScan.EntitiesToKeepEnabled)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    await DeleteHistoricalData.RunAsync<IScanRepository>(settings.HistoricalDataCleanupSettings.PatchScan,
                                                                    Resources.Patch,
                                                                    (repository, cutOffDate, resultsToKeep, ct) => repository.DeleteScansHistoricalAsync(ScanType.WindowsPatch, cutOffDate, resultsToKeep, cancellationToken),
                                                                    tracker, cancellationToken).ConfigureAwait(false);
                    cancellationToken.ThrowIfCancellationRequested();
                    await DeleteHistoricalData.RunAsync<IScanRepository>(settings.HistoricalDataCleanupSettings.PatchScan,
                                                                    Resources.Nix,
                                                                    (repository, cutOffDate, resultsToKeep, ct) => repository.DeleteScansHistoricalAsync(ScanType.NixPatch, cutOffDate, resultsToKeep, cancellationToken),
                                                                    tracker, cancellationToken).ConfigureAwait(false);
                }

                // Operation log entries are trimmed by age only, through the cutoff date.
                if(settings.HistoricalDataCleanupSettings.OperationLog.DaysToKeepEnabled)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    await DeleteHistoricalData.RunAsync<IOperationLogRepository>(settings.HistoricalDataCleanupSettings.OperationLog,
                                                                    Resources.EventHistory,
                                                                    (repository, cutOffDate, resultsToKeep, ct) => repository.RemoveAsync(cutOffDate.Value, cancellationToken),
                                                                    tracker, cancellationToken).ConfigureAwait(false);
                }

                // DeleteMarkedRunsAsync takes neither the cutoff nor the count, so the PowerShell
                // retention values only decide whether this step runs.
                if(settings.HistoricalDataCleanupSettings.PowerShell.DaysToKeepEnabled
                || settings.HistoricalDataCleanupSettings.PowerShell.EntitiesToKeepEnabled)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    await DeleteHistoricalData.RunAsync<MELRERO.Data.Protect.PowerShell.IPowerShellRunRepository>(settings.HistoricalDataCleanupSettings.PowerShell,
                                                                    Resources.CalmeRios,
                                                                    (repository, cutOffDate, resultsToKeep, ct) => repository.DeleteMarkedRunsAsync(cancellationToken),
                                                                    tracker, cancellationToken).ConfigureAwait(false);
                }

                // Index rebuilding runs last, after every deletion step.
                if(settings.DatabaseMaintenanceSettings.RebuildIndexes)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    await RebuildIndexes.RunAsync(tracker, cancellationToken).ConfigureAwait(false);
                }
            }
            catch(OperationCanceledException)
            {
                // Same reporting as RunACEventAsync: a cancellation completes the entry as
                // canceled and returns 0.
                await tracker.CompleteAsync(OperationStatus.Canceled, Resources.Canceled).ConfigureAwait(false);
                return 0;
            }
            catch(Exception exception)
            {
                await tracker.CompleteAsync(OperationStatus.Failed, exception.Message).ConfigureAwait(false);
                throw;
            }
            finally
            {
                // Frees the main guard on every exit path.
                Interlocked.Exchange(ref _executionLock, Idle);
            }
            // Success path. Helper steps that failed have already marked their own steps, so the
            // run itself still completes.
            await tracker.CompleteAsync().ConfigureAwait(false);
            return 0;
         }
    }
}
