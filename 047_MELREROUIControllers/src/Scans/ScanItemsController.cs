using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Console.Client.Engines;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.AssetInventory;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.ImportExport;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Scans
{
    /// <summary>
    /// Controller for scan actions
    /// </summary>
    public static class ScanItemsController
    {
        /// <summary>
        /// Timeout while waiting for scan results
        /// </summary>
        private static readonly TimeSpan _scanResultsImportTimeout = TimeSpan.FromMinutes(20);

        /// <summary>
        /// Deletes a deployment or scan
        /// </summary>
        /// <param name="id">Deployment ID</param>
        /// <param name="resultDocumentType">Result document type</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Awaitable task</returns>
        public static async Task DeleteDeploymentByIdAsync(int id, ResultDocumentType resultDocumentType, CancellationToken cancellationToken)
        {
            // Ids below 1 are treated as "nothing to delete": the call logs at verbose level and
            // returns without touching the repository or throwing.
            if (id < 1)
            {
                Trace.Out().Verbose("Invalid deployment Id: {0}", id);
                return;
            }

            try
            {
                // Only DbAccessLayerException is translated into a user-facing error; cancellation
                // and any other exception propagate unchanged to the caller.
                await RepositoryFactory.Current.CreateInstance<Data.Protect.Deployments.IPatchDeploymentRepository>().DeleteDeploymentAsync(id, resultDocumentType, cancellationToken).ConfigureAwait(false);
            }
            catch (DbAccessLayerException ex)
            {
                Trace.Out().Error(ex);
                // The original database exception is kept as the inner exception so the logged
                // trace and the user message refer to the same failure.
                throw new UserViewableException(Resources.DeleteDeploymentErrorMessage, false, ex);
            }
        }

        /// <summary>
        /// Deletes a scan
        /// </summary>
        /// <param name="id">Scan ID</param>
        /// <param name="type">Scan type</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Awaitable task</returns>
        public static async Task DeleteScanByIdAsync(int id, ScanType type, CancellationToken cancellationToken)
        {
            // Same rule as deployments: a non-positive id is a silent no-op rather than an error.
            if (id < 1)
            {
                Trace.Out().Verbose("Invalid scan Id: {0}", id);
                return;
            }

            try
            {
                await RepositoryFactory.Current.CreateInstance<Data.Protect.Scans.IScanRepository>().DeleteScanAsync(id, type, cancellationToken).ConfigureAwait(false);
            }
            catch (DbAccessLayerException ex)
            {
                Trace.Out().Error(ex);
                throw new UserViewableException(Resources.ScanFailedToDeleteMessage, false, ex);
            }
        }

        /// <summary>
        /// Return <see cref="ResultDocumentType"/> based on specified <see cref="ScanType"/>
        /// </summary>
        /// <param name="scanType">Scan type</param>
        /// <returns>Document type</returns>
        public static ResultDocumentType DeploymentResultDocumentTypeFromScanType(ScanType scanType)
        {
            // Only patch deployments and assessments have a deployment result document; every
            // other scan type is rejected with a user-visible message naming the type.
            switch (scanType)
            {
                case ScanType.PatchDeployment:
                    return ResultDocumentType.PatchDeployment;

                case ScanType.Assessment:
                    return ResultDocumentType.AssessmentDeployment;

                default:
                    throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Resources.DeploymentDeleteInvalidScanType_1, scanType));
            }
        }

        /// <summary>
        /// Query a completed Asset Scan scan's operations that are not related to individual machines, as well as a summary of all machines that has completed a specific scan.
        /// </summary>
        /// <param name="scanId">Scan identifier</param>
        /// <param name="startingPoint">Optional date and time to pick the starting point to monitor from</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>An asynchronous task that, upon completion, returns the requested asset scan's status.</returns>
        public static async Task<AssetScanOperationStatus> FindAssetScanStatusAsync(int scanId, DateTime? startingPoint, CancellationToken cancellationToken)
        {
            try
            {
                var operation = await RepositoryFactory.Current.CreateInstance<Data.Protect.Scans.IScanDetailRepository>().FindWithoutMachineInformationAsync(scanId, cancellationToken).ConfigureAwait(false);
                // A scan with no detail record yields an empty status (null operation, no
                // machines) instead of null, so callers never need a null check on the result.
                if (operation == null)
                {
                    return new AssetScanOperationStatus(null, Array.Empty<AssetScanMachineSummary>());
                }

                // The machine lookup uses the detail record's Id, not the scan id passed in;
                // startingPoint, when given, limits the summaries by age.
                var details = await RepositoryFactory.Current.CreateInstance<Data.Protect.AssetInventory.IAssetScanMachineRepository>().FindByScanIdAgeCutoffAsync(operation.Id, startingPoint, cancellationToken).ConfigureAwait(false);
                // A null machine list from the repository is normalised to an empty array.
                return new AssetScanOperationStatus(operation, details ?? Array.Empty<AssetScanMachineSummary>());
            }
            catch (DbAccessLayerException dbe)
            {
                // Database failures are swallowed here and fall through to the empty status below,
                // so callers cannot tell a failed query from a missing scan.
                Trace.Out().Warning("Unable to retrieve assessment status. Error {0}", dbe);
            }

            // Reached only after a DbAccessLayerException; every successful path returns inside
            // the try.
            Trace.Out().Verbose($"Scan '{scanId}' isn't complete, finished waiting due to timeout.");
            return new AssetScanOperationStatus(null, Array.Empty<AssetScanMachineSummary>());
        }

        /// <summary>
        /// Query a completed Patch Scan scan's operations that are not related to individual machines, as well as a summary of all machines that has completed a specific scan.
        /// </summary>
        /// <param name="scanId">Scan identifier</param>
        /// <param name="startingPoint">Optional date and time to pick the starting point to monitor from</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>An asynchronous task that, upon completion, returns the requested patch scan's status.</returns>
        public static async Task<PatchScanOperationStatus> FindPatchScanStatusAsync(int scanId, DateTime? startingPoint, CancellationToken cancellationToken)
        {
            try
            {
                // Mirrors FindAssetScanStatusAsync but reads patch scan machine summaries; the
                // empty-status and error handling rules are the same.
                var operation = await RepositoryFactory.Current.CreateInstance<Data.Protect.Scans.IScanDetailRepository>().FindWithoutMachineInformationAsync(scanId, cancellationToken).ConfigureAwait(false);
                if (operation == null)
                {
                    return new PatchScanOperationStatus(null, Array.Empty<PatchScanMachineSummary>());
                }

                var details = await RepositoryFactory.Current.CreateInstance<Data.Protect.Patches.IPatchScanMachineRepository>().FindByScanIdAgeCutoffAsync(operation.Id, startingPoint, cancellationToken).ConfigureAwait(false);
                return new PatchScanOperationStatus(operation, details ?? Array.Empty<PatchScanMachineSummary>());
            }
            catch (DbAccessLayerException dbe)
            {
                // As with asset scans, a database error produces an empty status rather than an
                // exception.
                Trace.Out().Warning("Unable to retrieve assessment status. Error {0}", dbe);
            }

            Trace.Out().Verbose($"Scan '{scanId}' isn't complete, finished waiting due to timeout.");
            return new PatchScanOperationStatus(null, Array.Empty<PatchScanMachineSummary>());
        }

        /// <summary>
        /// Find a scan entity
        /// </summary>
        /// <param name="scanId">Scan identifier</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns>An asynchronous task that, upon completion, returns the requested scan</returns>
        public static Task<Scan> FindScanAsync(Guid scanId, CancellationToken cancellationToken)
        {
            // The repository call is started through RunOnDefaultAsync rather than directly on the
            // caller's context.
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<Data.Protect.Scans.IScanRepository>().FindAsync(scanId, cancellationToken));
        }

        /// <summary>
        /// Find the scan detail entity (as well as the scan entity) for a given scan result set
        /// </summary>
        /// <param name="scanId">Scan results identifier unique</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns>An asynchronous task that, upon completion, returns the requested scan detail entity and also includes the scan entity object.</returns>
        public static async Task<ScanDetail> FindScanDetailAsync(Guid scanId, CancellationToken cancellationToken)
        {
            // An empty Guid never matches a scan, so it short-circuits to null without a database
            // round trip.
            if (scanId == Guid.Empty)
            {
                return null;
            }

            var scan = await RepositoryFactory.Current.CreateInstance<Data.Protect.Scans.IScanRepository>().FindAsync(scanId, cancellationToken).ConfigureAwait(false);
            if (scan == null)
            {
                return null;
            }

            // Resolves the Guid to the numeric scan id and delegates to the int overload, which
            // applies its own id-below-1 check.
            return await FindScanDetailAsync(scan.Id, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Renames specified scan
        /// </summary>
        /// <param name="scanId">Scan ID</param>
        /// <param name="newName">The new name</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Awaitable task</returns>
        public static async Task RenameScanAsync(int scanId, string newName, CancellationToken cancellationToken)
        {
            // Non-positive ids are ignored silently; newName is passed to the repository as given.
            if (scanId < 1)
            {
                Trace.Out().Verbose("Invalid scan Id: {0}", scanId);
                return;
            }

            try
            {
                await RepositoryFactory.Current.CreateInstance<Data.Protect.Scans.IScanRepository>().RenameAsync(scanId, newName, cancellationToken).ConfigureAwait(false);
            }
            catch (DbAccessLayerException ex)
            {
                Trace.Out().Error(ex);
                throw new UserViewableException(Resources.ScanRenameErrorMessage, false, ex);
            }
        }

        /// <summary>
        /// Waits for scan to complete, asynchronously
        /// </summary>
        /// <param name="scanUid">Scan unique ID</param>
        /// <param name="retryDelay">Time to wait before running checks to see if the scan is complete</param>
        /// <param name="resolverProgress">Progress interface to report to</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Awaitable task</returns>
        public static Task<bool> WaitForScanToCompleteAsync(Guid scanUid, TimeSpan retryDelay, IProgress<ResolverProgress> resolverProgress, CancellationToken cancellationToken)
        {
            // Uses the default 20 minute overall budget for results to be imported.
            return WaitForScanToCompleteAsync(scanUid, _scanResultsImportTimeout, retryDelay, resolverProgress, cancellationToken);
        }

        /// <summary>
        /// Waits for scan to complete, asynchronously
        /// </summary>
        /// <param name="scanUid">Scan unique ID</param>
        /// <param name="scanResultsImportTimeout">Time to wait before giving up on results begin imported</param>
        /// <param name="retryDelay">Time to wait before running checks to see if the scan is complete</param>
        /// <param name="resolverProgress">Progress interface to report to</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Awaitable task</returns>
        public static async Task<bool> WaitForScanToCompleteAsync(Guid scanUid, TimeSpan scanResultsImportTimeout, TimeSpan retryDelay, IProgress<ResolverProgress> resolverProgress, CancellationToken cancellationToken)
        {
            // The overall timeout is split into this many monitor windows that must all pass after
            // the orchestrator reports the command finished.
            const int allResultsReceivedIteration = 5;
            // Each window is the timeout divided by 5, rounded up to whole minutes. Example: 20
            // minutes gives 4 minute windows, 22 minutes gives 5. A timeout under one minute still
            // gives a 1 minute window.
            var operationCompleteTimeout = TimeSpan.FromMinutes((int)Math.Ceiling(scanResultsImportTimeout.TotalMinutes / allResultsReceivedIteration));
            var postScanResultsWaitIteration = 0;

            var continueWaiting = true;
            while (continueWaiting)
            {
                // A new monitor is created on every pass so each wait starts with fresh state and
                // its own window.
                var monitor = new AssessmentCompletionMonitor(resolverProgress, retryDelay);
                var result = await monitor.WaitForCompletionAsync(scanUid, operationCompleteTimeout, cancellationToken).ConfigureAwait(false);
                // A null status counts as not complete.
                if (result.Status?.IsComplete ?? false)
                {
                    Trace.Out().Warning($"All results for {scanUid} has been received. Halting wait.");
                    return true;
                }

                Trace.Out().Warning($"Monitor wait time exhausted, testing operation status for scan operation {scanUid}");
                // Once the monitor window expires, the orchestrator decides whether to keep
                // waiting. Errored commands are treated like completed ones because results may
                // still arrive, and so is None, which the engine host reports for a command it
                // has finished.
                var commandStatus = await OrchestratorController.GetCommandStatusAsync(scanUid, cancellationToken).ConfigureAwait(false);
                if (commandStatus == CommandStatus.Complete || commandStatus == CommandStatus.Error || commandStatus == CommandStatus.None)
                {
                    Trace.Out().Verbose($"{scanUid} is complete or errored, waiting for results will continue for an additional {(allResultsReceivedIteration - postScanResultsWaitIteration) * operationCompleteTimeout.TotalMinutes} minutes.");
                    // Counts windows spent after completion. The wait ends after the 5th such
                    // window, about the full scan results timeout.
                    continueWaiting = ++postScanResultsWaitIteration < allResultsReceivedIteration;
                }
                else
                {
                    // While the command is still active or queued the post-completion count
                    // resets, so a long-running scan can wait indefinitely until it finishes or is
                    // cancelled.
                    postScanResultsWaitIteration = 0;
                    Trace.Out().Verbose($"{scanUid} is still active or queued, continue waiting.");
                }
            }

            // False means the command finished but not all results arrived within the allotted
            // windows.
            return false;
        }

        /// <summary>
        /// Deletes scans specified by their IDs
        /// </summary>
        /// <param name="ids">Identifiers of scans</param>
        /// <param name="type">Scan type</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Awaitable task</returns>
        internal static async Task DeleteScansByIdAsync(IEnumerable<int> ids, ScanType type, CancellationToken cancellationToken)
        {
            try
            {
                // ids are passed straight through; no per-id validation is done here, unlike the
                // single-scan delete.
                await RepositoryFactory.Current.CreateInstance<Data.Protect.Scans.IScanRepository>().DeleteScansAsync(ids, type, cancellationToken).ConfigureAwait(false);
            }
            catch (DbAccessLayerException ex)
            {
                Trace.Out().Error(ex);
                throw new UserViewableException(Resources.ScansFailedtoDeleteMessage, false, ex);
            }
        }

        /// <summary>
        /// Find a scan entity
        /// </summary>
        /// <param name="scanId">Scan identifier</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns>An asynchronous task that, upon completion, returns the requested scan</returns>
        internal static Task<Scan> FindScanAsync(int scanId, CancellationToken cancellationToken)
        {
            // Invalid ids log an error and return a completed task with null instead of querying.
            if (scanId < 1)
            {
                Trace.Out().Error($"{nameof(FindScanAsync)}: Scan ID is invalid");
                return Task.FromResult<Scan>(null);
            }

            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<Data.Protect.Scans.IScanRepository>().FindAsync(scanId, cancellationToken));
        }

        /// <summary>
        /// Find the scan detail entity (as well as the scan entity) for a given scan result set
        /// </summary>
        /// <param name="scanId">Scan results identifier</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns>An asynchronous task that, upon completion, returns the requested scan detail entity and also includes the scan entity object.</returns>
        internal static Task<ScanDetail> FindScanDetailAsync(int scanId, CancellationToken cancellationToken)
        {
            // Same guard as FindScanAsync: ids below 1 give a completed null result.
            if (scanId < 1)
            {
                Trace.Out().Error($"{nameof(FindScanDetailAsync)}: Scan ID is invalid");
                return Task.FromResult<ScanDetail>(null);
            }

            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<Data.Protect.Scans.IScanDetailRepository>().FindAsync(scanId, cancellationToken));
        }
    }
}
