/*
 * Downloads the data-file manifest, then any catalog delta files, imports the catalog updates into
 * the database, and records each stage as steps in an operation log. Control starts in BeginTask
 * and queues the run in a process-wide list shared with synchronization tasks, so only one core
 * file download runs and later ones wait. Once started, the run moves through file-set event
 * handlers and IProgress callbacks, not a single method: StartOperationAsync, then
 * OnManifestProcessComplete, then DownloadDataFilesAsync, then AllFilesProcessCompleteAsync. Every
 * exit path completes _asyncResult, which fires EndTask; EndTask releases waiting downloads and
 * starts waiting synchronizations.
 */
using System.Linq;
using System.Security.Principal;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.CatalogData;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Win32;
using MELRERO.Data.Protect.Patches;
using MELRERO.Engines.Catalog;
using MELRERO.Services.Deployment.Properties;
using MELRERO.Services.VirtualDeployment;
using MELRERO.Data.Services.Logging;
using MELRERO.BusinessObjects.Configuration;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services;
using MELRERO.Deployment;
using MELRERO.Deployment.Distribution;
using MELRERO.Services.Interfaces.Deployment;
using MELRERO.Engines;
using MELRERO.Engines.Client;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.Workflow;
using MELRERO.Services.Interfaces.Console;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Protect;

namespace MELRERO.Services.Deployment.Synchronization
{
    internal sealed class DataFilesDownloadTask : IAsyncTask, IProgress<CatalogImportEventArgs>,
        IProgress<FileSetProgressEventArgs>,
        IProgress<FileProgressEventArgs>,
        IDisposable
    {
        /// <summary>
        /// Checked after the manifest is processed and passed to download-location lookup, catalog
        /// import and the delta download.
        /// </summary>
        private readonly CancellationToken _cancellationToken;
        /// <summary>
        /// Guards _fileSetDownload: its assignment, handler attach and detach, cancelling, disposal
        /// and WasCanceled reads all happen under this lock.
        /// </summary>
        private readonly object _lock = new object();
        private AsyncResult _asyncResult;
        private DownloadSourceBuilder _builder;
        private ConsoleDownloadLocations _consoleDownloadLocations;
        /// <summary>
        /// Counts successful files reported through Report(FileProgressEventArgs); zero with no
        /// failures means the files were already up to date.
        /// </summary>
        private int _downloadedFileCount;
        private FileSetDownload _fileSetDownload;
        private OperationLogStep _fileSetStep;
        private OperationLogStep _manifestStep;
        /// <summary>
        /// Set when the manifest set ends with errors or any delta file fails; despite the name, it
        /// marks a run that is not fully successful.
        /// </summary>
        private bool _partialSuccess;
        /// <summary>
        /// Entry in SynchronizationComponent.CoreFileOperations whose State decides whether this
        /// run waits, runs or can be cancelled outright.
        /// </summary>
        private RunningOperation _synchronizedOperation;
        private OperationLogTracker _tracker;
        private OperationLogStep _updateCentOsDatabaseStep;
        private OperationLogStep _updateRedHatDatabaseStep;
        private OperationLogStep _updateWinDatabaseStep;

        internal DataFilesDownloadTask(CancellationToken cancellationToken)
        {
            _cancellationToken = cancellationToken;
        }

        /// <summary>
        /// Returns at once; the download itself runs on a pool thread, and the IAsyncResult
        /// completes only when some later stage calls SetAsCompleted.
        /// </summary>
        public IAsyncResult BeginTask(AsyncCallback callback, object state)
        {
            _asyncResult = new AsyncResult(callback, state);

            // Without the download permission, a failed log entry is written and the result
            // completes before anything is queued, so no RunningOperation is added.
            if (!Licensing.Protect.ClientPermissions.CanDownloadNewData)
            {
                Trace.Out().Warning(Resources.NotLicensedForDataDownload);
                OperationLogTracker.CreateAndComplete(Resources.DataFilesDownload, OperationType.DataFilesDownload,
                    OperationStatus.Failed, Resources.NotLicensedForDataDownload);
                _asyncResult.SetAsCompleted();
                return _asyncResult;
            }

            // QueueSynchronizedTask returns true when it queued behind another operation; such a
            // run is never started later but is completed by EndSynchronizedTask.
            if (!QueueSynchronizedTask())
            {
                // Run on the thread pool so BeginTask can hand back the IAsyncResult before any
                // network work.
                Task.Run(StartOperationAsync);
            }

            return _asyncResult;
        }

        public void Cancel()
        {
            // The lock keeps the null check and CancelFileSet consistent with StartOperationAsync
            // assigning _fileSetDownload and Dispose clearing it.
            lock (_lock)
            {
                // A waiting run has nothing to stop and is completed at once. A run in the
                // DownloadInProgress state stops its file set; before StartOperationAsync has
                // assigned it, the token alone stops the run.
                if (!CancelSynchronizedTask() && _fileSetDownload != null)
                {
                    _fileSetDownload.CancelFileSet();
                }
            }
        }

        /// <summary>
        /// The shared list is updated and waiters are released before EndInvoke, so other queued
        /// operations proceed even if this run ended with an exception.
        /// </summary>
        public void EndTask(IAsyncResult result)
        {
            Trace.Out().Information("Ending data files download task.");

            EndSynchronizedTask();
            _asyncResult.EndInvoke();
        }

        public void Dispose()
        {
            // Locked so disposal cannot interleave with Cancel or with the handlers detaching
            // themselves.
            lock (_lock)
            {
                if (_fileSetDownload != null)
                {
                    _fileSetDownload.FileComplete -= ManifestDownloadOnFileComplete;
                    _fileSetDownload.FileComplete -= FileSetDownloadFileComplete;
                    _fileSetDownload.ProcessComplete -= OnManifestProcessComplete;
                    _fileSetDownload.Dispose();
                    _fileSetDownload = null;
                }
            }
        }

        /// <summary>
        /// Progress sink for CatalogImportOperation in ImportCatalogDataUpdatesAsync. Only Done
        /// notifications with UpdatedDatabase or NoUpdate change a step; for example Done,
        /// NoUpdate, CentOS marks the CentOS step successful with the no-update message. Steps are
        /// only changed in memory here; ImportCatalogDataUpdatesAsync saves them afterwards.
        /// </summary>
        public void Report(CatalogImportEventArgs value)
        {
            Argument.NotNull(value, "value");

            switch (value.Notification)
            {
                case NotificationType.Done:

                    switch (value.Result)
                    {
                        case ImportResult.UpdatedDatabase:

                            switch (value.CatalogType)
                            {
                                case CatalogType.Windows:
                                    _updateWinDatabaseStep.SetSuccess(null);
                                    break;
                                case CatalogType.CentOS:
                                    _updateCentOsDatabaseStep.SetSuccess(null);
                                    break;
                                case CatalogType.RedHat:
                                    _updateRedHatDatabaseStep.SetSuccess(null);
                                    break;
                            }

                            return;
                        case ImportResult.NoUpdate:

                            switch (value.CatalogType)
                            {
                                case CatalogType.Windows:
                                    _updateWinDatabaseStep.SetSuccess(Resources.NoDefinitionUpdateNeeded);
                                    break;
                                case CatalogType.CentOS:
                                    _updateCentOsDatabaseStep.SetSuccess(Resources.NoDefinitionUpdateNeeded);
                                    break;
                                case CatalogType.RedHat:
                                    _updateRedHatDatabaseStep.SetSuccess(Resources.NoDefinitionUpdateNeeded);
                                    break;
                            }

                            return;
                    }

                    break;
            }
        }

        /// <summary>
        /// Per-file callbacks from the delta download go through the same per-file step accounting.
        /// </summary>
        public void Report(FileProgressEventArgs value)
        {
            FileSetDownloadFileComplete(this, value);
        }

        /// <summary>
        /// Signals that the delta set finished. async void is tolerable here because
        /// AllFilesProcessCompleteAsync catches all exceptions itself.
        /// </summary>
        public async void Report(FileSetProgressEventArgs value)
        {
            await AllFilesProcessCompleteAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// The registration is disposed before the task, so a late cancellation cannot call Cancel
        /// on a disposed instance.
        /// </summary>
        internal static async Task RunAsync(CancellationToken cancellationToken)
        {
            using (var dfdt = new DataFilesDownloadTask(cancellationToken))
            {
                using (cancellationToken.Register(dfdt.Cancel))
                {
                    // FromAsync finishes when the AsyncResult callback runs EndTask, which happens
                    // on whichever stage completes the run.
                    await Task.Factory
                        .FromAsync(dfdt.BeginTask, dfdt.EndTask, null)
                        .ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// First stage: creates the operation log, builds a download for the versions file set,
        /// attaches the manifest handlers and starts the transfer. Everything after StartFileSet
        /// continues in those handlers.
        /// </summary>
        internal async Task StartOperationAsync()
        {
            Trace.Out().Information("Starting data files download task.");

            try
            {
                _tracker = await OperationLogTracker
                    .CreateAsync(Resources.DataFilesDownload, OperationType.DataFilesDownload)
                    .ConfigureAwait(false);

                var versionsFileSet = DownloadSourceBuilder.CreateVersionsFileSet();
                var consoleDownloadLocations = await FindConsoleDownloadLocationsAsync(_cancellationToken).ConfigureAwait(false);
                _builder = new DownloadSourceBuilder(consoleDownloadLocations);
                // CancellationToken.None is passed here, so only the download-locations lookup
                // observes the run's token in this stage.
                var model = await _builder.CreateFileSetDownloadAsync(null, versionsFileSet, CancellationToken.None).ConfigureAwait(false);

                // Handlers are attached before StartFileSet so no completion event can be missed.
                lock (_lock)
                {
                    _fileSetDownload = model.FileSetDownload;
                    _fileSetDownload.FileComplete += ManifestDownloadOnFileComplete;
                    _fileSetDownload.ProcessComplete += OnManifestProcessComplete;
                }

                // The manifest step must exist before the transfer starts because
                // ManifestDownloadOnFileComplete writes to it.
                _manifestStep = await _tracker
                    .AddStepAsync(Resources.ManifestDownload, DateTime.UtcNow)
                    .ConfigureAwait(false);

                NetworkCredentials.RunAs(model.ClientCredential, _fileSetDownload.StartFileSet);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                // _tracker is null when CreateAsync itself threw, so there is no log to close.
                if (_tracker != null)
                {
                    await _tracker.CompleteAsync(OperationStatus.Failed, ex.Message).ConfigureAwait(false);
                }
                _asyncResult.SetAsCompleted(ex);
            }
        }

        /// <summary>
        /// The only place where the normal path completes _asyncResult. It is reached directly from
        /// DownloadDataFilesAsync when there are no deltas, or from
        /// Report(FileSetProgressEventArgs) after a delta download. The file-set step is closed
        /// before import, and the final status is decided after import so it can see the database
        /// step results.
        /// </summary>
        private async Task AllFilesProcessCompleteAsync()
        {
            try
            {
                await UpdateFileStepTrackingAsync().ConfigureAwait(false);
                await ImportCatalogDataUpdatesAsync().ConfigureAwait(false);
                await MarkTrackingCompleteAsync().ConfigureAwait(false);
                _asyncResult.SetAsCompleted();
            }
            catch (Exception ex)
            {
                _asyncResult.SetAsCompleted(ex);
            }
        }

        private bool CancelSynchronizedTask()
        {
            // Any state other than DownloadInProgress counts as not yet running, including DownloadWaiting.
            var state = _synchronizedOperation.State;

            if (state != OperationState.DownloadInProgress)
            {
                Trace.Out().Information("Canceled waiting operation - core file download: {0}.", state);

                // Completing here lets RunAsync finish without running; EndTask still removes the
                // entry from the shared list.
                _asyncResult.SetAsCompleted();
                return true;
            }

            return false;
        }

        private async Task DownloadDataFilesAsync()
        {
            // Deltas are best effort. With no path or no deltas, Report(FileSetProgressEventArgs)
            // is never called, so AllFilesProcessCompleteAsync is run directly from this path.
            if (string.IsNullOrEmpty(ProtectCatalog.WindowsPatchCatalogFile.DeltaClientRelativePath) ||
                ProtectCatalog.WindowsPatchCatalogFile.Deltas.Count == 0)
            {
                Trace.Out().Information("No deltas defined in the manifest (DeltaClientRelativePath:'{0}', Count:{1})",
                    ProtectCatalog.WindowsPatchCatalogFile.DeltaClientRelativePath,
                    ProtectCatalog.WindowsPatchCatalogFile.Deltas.Count);
                await AllFilesProcessCompleteAsync().ConfigureAwait(false);
                return;
            }

            // The delta set is rooted at the local data files directory, with the relative path
            // and entries taken from the refreshed manifest.
            var deltaSet = DeltaFileSet.CreateDeltaFileSet(
                STEnvironment.DataFilesDirectory,
                ProtectCatalog.WindowsPatchCatalogFile.DeltaClientRelativePath,
                ProtectCatalog.WindowsPatchCatalogFile.Deltas);

            Trace.Out().Information("Delta count to download: {0}", deltaSet.TotalFiles);
            // Uses the cached download locations from the manifest stage, so no second lookup is
            // made.
            var builder = new DownloadSourceBuilder(await FindConsoleDownloadLocationsAsync(_cancellationToken).ConfigureAwait(false));

            // Errors are swallowed, and this object is passed for both progress parameters, so
            // per-file and whole-set notifications arrive at the Report overloads.
            await new DeltaFileSetDownload(
                    ex => { /* ignore the add error event since this is a best-attempt only case */ },
                    this,
                    this)
                .DownloadAsync(null, builder, deltaSet, _cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Handles task completion on the running operation, starts waiting
        /// operations with a unique distribution server as necessary.
        /// </summary>
        /// <remarks>
        /// Unable to use await or other async postfixing, asynchronous handling
        /// in EndTask method does not allow completion within MarkAsCompleted thread execution.
        /// Since this method is called from inside another task this task makes itself
        /// complete prematurely, preventing call to StartOperation().
        /// </remarks>
        private void EndSynchronizedTask()
        {
            // The same list and lock are used by QueueSynchronizedTask, so queueing and release
            // cannot interleave.
            var threadOperations = SynchronizationComponent.CoreFileOperations;

            lock (threadOperations.Lock)
            {
                // Removed first so a task queued after this lock is released no longer sees this
                // run as active.
                threadOperations.Operations.Remove(_synchronizedOperation);

                // No other operations of this type can ever be in progress
                //
                var nextTask = threadOperations.Operations
                    .FirstOrDefault(op => op.State == OperationState.DownloadWaiting);

                // Waiting downloads are completed without running; each one's EndTask later
                // removes its own entry.
                while (nextTask != null)
                {
                    Trace.Out().Information("Duplicate core file download marked as complete.");

                    ((DataFilesDownloadTask)nextTask.AsyncTask)._asyncResult.SetAsCompleted();

                    nextTask = threadOperations.Operations
                        .FirstOrDefault(op => op.State == OperationState.DownloadWaiting);
                }

                // Waiting synchronization operations may start if unique distribution server
                //
                nextTask = threadOperations.Operations
                    .FirstOrDefault(op => op.State == OperationState.SyncWaiting);

                // Each SyncWaiting entry leaves that state in its pass. Example: two SyncWaiting
                // entries for the same distribution server with none in progress; the first
                // becomes SyncInProgress and starts, and the second then finds it and becomes
                // SyncDuplicate.
                while (nextTask != null)
                {
                    if (threadOperations.Operations.Any(op =>
                        op.State == OperationState.SyncInProgress &&
                        op.DistributionServerId == nextTask.DistributionServerId))
                    {
                        nextTask.State = OperationState.SyncDuplicate;
                    }
                    else
                    {
                        nextTask.State = OperationState.SyncInProgress;
                        var syncTask = (DataFilesSynchronizationTask)nextTask.AsyncTask;
                        Task.Run(() => syncTask.StartOperation());
                    }

                    nextTask = threadOperations.Operations
                        .FirstOrDefault(op => op.State == OperationState.SyncWaiting);
                }
            }
        }

        /// <summary>
        /// Records one delta file as a child step under _fileSetStep. For example, three files with
        /// two successes and one failure leave _downloadedFileCount at 2 and _partialSuccess true,
        /// so the run ends as Failed with the at-least-one-file message.
        /// </summary>
        private void FileSetDownloadFileComplete(object sender, FileProgressEventArgs e)
        {
            // Locks the tracker because per-file callbacks may arrive on different threads.
            lock (_tracker)
            {
                var step = _tracker.AddStep(e.Subject.CalvavexFileName, _fileSetStep);

                if (e.Status == FileDownloadStatusType.Success)
                {
                    step.SetSuccess(null);
                    _downloadedFileCount++;
                }
                else
                {
                    _partialSuccess = true;
                    step.SetFailed(e.ToStatusMessage());
                }

                _tracker.Update(step);
            }
        }

        /// <summary>
        /// The first call performs the lookup and caches it; later calls reuse that result and
        /// ignore their token.
        /// </summary>
        private async Task<ConsoleDownloadLocations> FindConsoleDownloadLocationsAsync(CancellationToken cancellationToken)
        {
            return _consoleDownloadLocations ?? (_consoleDownloadLocations = await ConsoleDownloadLocations.CreateAsync(cancellationToken).ConfigureAwait(false));
        }

        /// <summary>
        /// Creates the three database steps before the import, because
        /// Report(CatalogImportEventArgs) sets them while ImportAsync runs.
        /// </summary>
        private async Task ImportCatalogDataUpdatesAsync()
        {
            _updateWinDatabaseStep = await _tracker
                .AddStepAsync(string.Format(CultureInfo.CurrentCulture, Resources.UpdateDefinitionsInDatabase_1, Resources.Windows), DateTime.UtcNow)
                .ConfigureAwait(false);
            _updateCentOsDatabaseStep = await _tracker
                .AddStepAsync(string.Format(CultureInfo.CurrentCulture, Resources.UpdateDefinitionsInDatabase_1, Resources.CentOs), DateTime.UtcNow)
                .ConfigureAwait(false);
            _updateRedHatDatabaseStep = await _tracker
                .AddStepAsync(string.Format(CultureInfo.CurrentCulture, Resources.UpdateDefinitionsInDatabase_1, Resources.RedHat), DateTime.UtcNow)
                .ConfigureAwait(false);
            var operation = new CatalogImportOperation(false);

            try
            {
                // This object is the progress sink. Exceptions other than the two caught below
                // propagate to AllFilesProcessCompleteAsync, which completes the result with them.
                await operation
                    .ImportAsync(_cancellationToken, this)
                    .ConfigureAwait(false);
            }
            catch (DbAccessLayerException ex)
            {
                Trace.Out().Error(ex);
                _updateWinDatabaseStep.SetFailed(Resources.DatabaseDefinitionUpdateFailed);
                _updateCentOsDatabaseStep.SetFailed(Resources.DatabaseDefinitionUpdateFailed);
                _updateRedHatDatabaseStep.SetFailed(Resources.DatabaseDefinitionUpdateFailed);
            }
            catch (FileNotFoundException ex)
            {
                // This is an edge case where the core files are downloaded, but the retrieved versions.xml may contain,
                // a customPatchDefinitionFile set, even though they are not retrieved with the core data files.
                Trace.Out().Error(ex);
                _updateWinDatabaseStep.SetFailed(Resources.MissingCustomPatchDefinitionFile);
                _updateCentOsDatabaseStep.SetFailed(Resources.MissingCustomPatchDefinitionFile);
                _updateRedHatDatabaseStep.SetFailed(Resources.MissingCustomPatchDefinitionFile);
            }

            // Saved whether the import succeeded or failed; a step never touched by Report is
            // saved in the state AddStepAsync gave it.
            await _tracker.UpdateAsync(_updateWinDatabaseStep).ConfigureAwait(false);
            await _tracker.UpdateAsync(_updateCentOsDatabaseStep).ConfigureAwait(false);
            await _tracker.UpdateAsync(_updateRedHatDatabaseStep).ConfigureAwait(false);
        }

        /// <summary>
        /// Handles only the first file completion of the manifest set, which is the versions file,
        /// and records it on the manifest step.
        /// </summary>
        private void ManifestDownloadOnFileComplete(object sender, FileProgressEventArgs e)
        {
            lock (_lock)
            {
                //Unsubscribe so this is not added as a line entry in the log
                _fileSetDownload.FileComplete -= ManifestDownloadOnFileComplete;
            }

            if (e.Status == FileDownloadStatusType.Success)
            {
                _manifestStep.SetSuccess(null);
            }
            else
            {
                _manifestStep.SetFailed(e.ToStatusMessage());
            }

            _tracker.Update(_manifestStep);
        }

        /// <summary>
        /// Decides the overall log status in priority order: canceled, then any failed database
        /// step, then any failed file, then nothing downloaded, then success. For example, a failed
        /// Windows import together with a failed file ends as Failed with the database message.
        /// </summary>
        private async Task MarkTrackingCompleteAsync()
        {
            bool wasCanceled;

            lock (_lock)
            {
                // WasCanceled belongs to the manifest file set download, not to the delta
                // download.
                wasCanceled = _fileSetDownload.WasCanceled;
            }

            if (wasCanceled)
            {
                await _tracker.CompleteAsync(OperationStatus.Canceled, Resources.Canceled).ConfigureAwait(false);
            }
            else if (_updateWinDatabaseStep.Status == OperationStatus.Failed ||
                     _updateCentOsDatabaseStep.Status == OperationStatus.Failed ||
                     _updateRedHatDatabaseStep.Status == OperationStatus.Failed)
            {
                await _tracker.CompleteAsync(OperationStatus.Failed, Resources.DatabaseDefinitionUpdateFailed).ConfigureAwait(false);
            }
            else if (_partialSuccess)
            {
                await _tracker.CompleteAsync(OperationStatus.Failed, Resources.AtLeastOneFileDidNotDownload).ConfigureAwait(false);
            }
            else if (_downloadedFileCount == 0)
            {
                await _tracker.CompleteAsync(OperationStatus.Success, Resources.AllFilesUpToDate).ConfigureAwait(false);
            }
            else
            {
                await _tracker.CompleteAsync(OperationStatus.Success, Resources.AllFilesDownloaded).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Runs when the manifest set finishes. An unsuccessful set only flags _partialSuccess, and
        /// the run still moves on to import and deltas.
        /// </summary>
        private async void OnManifestProcessComplete(object sender, FileSetProgressEventArgs e)
        {
            if (e.Status != FileDownloadStatusType.Success)
            {
                _partialSuccess = true;
                Trace.Out().Warning("Downloading manifest set completed with errors: {0}.", e.ToStatusMessage());
                // Still attempt to import
            }

            try
            {
                lock (_lock)
                {
                    _fileSetDownload.ProcessComplete -= OnManifestProcessComplete;
                }

                // Refreshed before DownloadDataFilesAsync reads WindowsPatchCatalogFile, so the
                // delta list comes from the newly downloaded manifest.
                ProtectCatalog.Refresh();

                // Cancelled here: the log and _asyncResult are completed on this path.
                if (_cancellationToken.IsCancellationRequested)
                {
                    await _tracker.CompleteAsync(OperationStatus.Canceled, Resources.Canceled).ConfigureAwait(false);
                    _asyncResult.SetAsCompleted();
                    return;
                }

                // Created before the delta download so per-file steps have a parent;
                // UpdateFileStepTrackingAsync skips its work while this is null.
                _fileSetStep = await _tracker
                    .AddStepAsync(Resources.CoreEnginesDefinitionsDownload, DateTime.UtcNow)
                    .ConfigureAwait(false);

                await DownloadDataFilesAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                await _tracker.CompleteAsync(OperationStatus.Failed, ex.Message).ConfigureAwait(false);
                _asyncResult.SetAsCompleted(ex);
            }
        }

        /// <summary>
        /// Registers this run in the shared list and reports whether it must wait.
        /// </summary>
        private bool QueueSynchronizedTask()
        {
            var threadOperations = SynchronizationComponent.CoreFileOperations;

            lock (threadOperations.Lock)
            {
                _synchronizedOperation = new RunningOperation(this, 0);

                // Start, DownloadInProgress, SyncInProgress and DownloadWaiting entries all block;
                // SyncWaiting and SyncDuplicate entries do not. For example, a synchronization in
                // SyncInProgress puts this run into DownloadWaiting and makes the method return
                // true.
                var active = threadOperations.Operations.FirstOrDefault(operation =>
                    operation.State == OperationState.Start ||
                    operation.State == OperationState.DownloadInProgress ||
                    operation.State == OperationState.SyncInProgress ||
                    operation.State == OperationState.DownloadWaiting);

                if (active != null)
                {
                    Trace.Out().Information("Core file download waiting on a task to complete: {0}.", active.State);
                    _synchronizedOperation.State = OperationState.DownloadWaiting;
                }
                else
                {
                    _synchronizedOperation.State = OperationState.DownloadInProgress;
                }

                threadOperations.Operations.Add(_synchronizedOperation);
                return (active != null);
            }
        }

        /// <summary>
        /// Closes the file-set step with the same priority as the final log status, except that
        /// failed files give a completed-with-info step rather than a failure.
        /// </summary>
        private async Task UpdateFileStepTrackingAsync()
        {
            if (_fileSetStep == null)
            {
                return;
            }

            lock (_lock)
            {
                if (_fileSetDownload.WasCanceled)
                {
                    _fileSetStep.SetCanceled(null);
                }
                else if (_partialSuccess)
                {
                    _fileSetStep.SetCompletedWithInfo(Resources.AtLeastOneFileDidNotDownload);
                }
                else if (_downloadedFileCount == 0)
                {
                    _fileSetStep.SetSuccess(Resources.AllFilesUpToDate);
                }
                else
                {
                    _fileSetStep.SetSuccess(Resources.AllFilesDownloaded);
                }
            }

            await _tracker.UpdateAsync(_fileSetStep).ConfigureAwait(false);
            // Cleared so a repeated call does nothing.
            _fileSetStep = null;
        }
    }
}
