/*
 * Runs one synchronization of either core data files or the patch store to a single distribution
 * server, through the begin, cancel and end calls of IAsyncTask. A queued run adds a
 * RunningOperation to a shared, lock-guarded registry held by SynchronizationComponent. Depending
 * on what that registry already holds, the run starts at once, waits, or is linked as a duplicate
 * of a running sync to the same server. StartOperation resolves the server, asks
 * DistributionServerFacade for instructions, syncs each referenced server and records the outcome
 * in an operation log, completing the async result before each of its returns. EndTask removes the
 * entry, releases duplicates and, for core files, starts whatever queued download or sync comes
 * next.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Data;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Services.Logging;
using MELRERO.Deployment;
using MELRERO.Deployment.Protect.DistributionServer;
using MELRERO.Services.Deployment.Properties;


namespace MELRERO.Services.Deployment.Synchronization
{
    internal sealed partial class DataFilesSynchronizationTask : IAsyncTask
    {
        /// <summary>
        /// Every blocking repository and facade call below uses this token; Cancel trips it and
        /// Dispose releases it.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        /// <summary>
        /// True only for the first constructor, which sends the run through the shared registry;
        /// false makes BeginTask go straight to StartOperation with no registry entry.
        /// </summary>
        private readonly bool _synchronize;
        private readonly bool _dataFiles;
        private readonly int _distributionServerId;
        /// <summary>
        /// Non-null only through the second constructor, where it selects the instruction overload
        /// limited to these file names.
        /// </summary>
        private readonly IReadOnlyCollection<string> _filesToSynchronize;

        private SynchronizationTaskAsyncResult _asyncResult;
        /// <summary>
        /// This task's entry in the core or patch registry; it stays null when the registry is
        /// bypassed, which makes CancelSynchronizedTask do nothing.
        /// </summary>
        private RunningOperation _synchronizedOperation;
        /// <summary>
        /// Created in StartOperation only after the server is found; failures before that are
        /// logged through CreateAndComplete instead.
        /// </summary>
        private OperationLogTracker _tracker;

        internal DataFilesSynchronizationTask(bool dataFiles, int distributionServerId)
        {
            _dataFiles = dataFiles;
            _distributionServerId = distributionServerId;
            _synchronize = true;
        }

        /// <summary>
        /// Targets the patch store, since _dataFiles is false, for a given file list and skips
        /// queuing, so it can run alongside queued patch syncs to the same server.
        /// </summary>
        internal DataFilesSynchronizationTask(IReadOnlyCollection<string> filesToSynchronize, int distributionServerId)
        {
            _dataFiles = false;
            _distributionServerId = distributionServerId;
            _filesToSynchronize = filesToSynchronize;
            _synchronize = false;
        }

        public IAsyncResult BeginTask(AsyncCallback callback, object state)
        {
            _asyncResult = new SynchronizationTaskAsyncResult(callback, state);

            // A true result means the run was parked as waiting or duplicate, and another task's
            // EndTask later starts it or completes its async result, so nothing starts here.
            // Example: a core sync for server 3 arrives while server 3 is already syncing, so it
            // becomes a duplicate and returns here.
            if (_synchronize && (_dataFiles ? QueueDataSynchronizationTask() : QueuePatchSynchronizationTask()))
                return _asyncResult;

            // Runs on the thread pool because StartOperation blocks on every async call it makes.
            Task.Run(() => StartOperation());

            return _asyncResult;
        }

        public void Cancel()
        {
            _cts.Cancel();
            // Waiting or duplicate entries never run StartOperation themselves, so the token alone
            // would not release a caller waiting on them.
            CancelSynchronizedTask();
        }

        public void EndTask(IAsyncResult result)
        {
            Trace.Out().Information("Ending {0} synchronization task.", _dataFiles ? "data files" : "patch store");

            // Updates the registry ahead of EndInvoke, releasing duplicates and starting queued
            // work of the same kind of file.
            EndSynchronizedTask();

            _asyncResult.EndInvoke();
        }

        public void Dispose()
        {
            _cts.Dispose();
        }

        internal void StartOperation()
        {
            Trace.Out().Information("Starting {0} synchronization task.", _dataFiles ? "data files" : "patch store");

            // The same flag picks the log name and the local directory; a run built with a file
            // list always uses the patch names.
            var operationName = _dataFiles ? Resources.CoreDefinitionsSync : Resources.PatchDownloadsSync;
            var syncDirectory = _dataFiles ? STEnvironment.DataFilesDirectory : STEnvironment.PatchDirectory;

            DistributionServer distributionServer;
            try
            {
                // Blocks on the repository lookup; a faulted lookup surfaces as AggregateException
                // and is logged as a failed operation with its inner message.
                distributionServer = GetDistributionServer();
            }
            catch (AggregateException aggregateException)
            {
                Trace.Out().Error(aggregateException);
                OperationLogTracker.CreateAndComplete(operationName, OperationType.DistributionServerSync, OperationStatus.Failed, aggregateException.InnerException?.Message);
                _asyncResult.Complete();
                return;
            }
            // With no server there is no name to show, so the failure message is built from the
            // requested id.
            if (distributionServer == null)
            {
                var message = string.Format(
                    CultureInfo.CurrentCulture, 
                    Resources.DistroServerNotFound_1,
                    _distributionServerId);
                Trace.Out().Error("{0}", message);
                OperationLogTracker.CreateAndComplete(operationName, OperationType.DistributionServerSync, OperationStatus.Failed, message);
                _asyncResult.Complete();
                return;
            }

            _tracker = OperationLogTracker.Create(string.Format(CultureInfo.CurrentCulture, Resources.ItemWithParens_2, operationName, distributionServer.Name), OperationType.DistributionServerSync);

            DistributionServerSyncInformation syncInformation;
            try
            {
                // Both overloads receive a one-element server array; the file list overload is
                // used only when the second constructor supplied names.
                using (var task = _filesToSynchronize != null ? 
                    DistributionServerFacade.GetSynchronizationInstructionsAsync(
                        syncDirectory, 
                        new[] {distributionServer}, 
                        _dataFiles, 
                        _filesToSynchronize, 
                        _cts.Token) : 
                    DistributionServerFacade.GetSynchronizationInstructionsAsync(
                        syncDirectory, 
                        new[] {distributionServer}, 
                        _dataFiles,
                        _cts.Token))
                {
                    syncInformation = task.Result;
                }
            }
            catch (DistributionSourceAccessException dsaex)
            {
                // Handled apart from the AggregateException case: only its message goes to the
                // log, with no trace entry.
                _tracker.Complete(OperationStatus.Failed, dsaex.Message);
                _asyncResult.Complete();
                return;
            }
            catch (AggregateException aggregateException)
            {
                Trace.Out().Error(aggregateException);
                _tracker.Complete(OperationStatus.Failed, aggregateException.InnerException?.Message);
                _asyncResult.Complete();
                return;
            }

            // No referenced file names means nothing to copy, so the run ends as a success without
            // syncing any server.
            if (syncInformation.ReferencedFileNames.Count == 0)
            {
                Trace.Out().Information("Distribution server '{0}' is up-to-date with respect to {1}.", distributionServer.Name,  _dataFiles ? "data files" : "patch store");
                _tracker.Complete(OperationStatus.Success, Resources.Success);
                _asyncResult.Complete();
                return;
            }

            // Returns on the first server with an error, so only that server's error code reaches
            // the log and no server is synchronized, including those without errors.
            foreach (var distributionServerInformation in syncInformation.ReferencedDistributionServers.Where(distributionServerInformation => distributionServerInformation.HasError))
            {
                Trace.Out().Warning("Distribution server '{0}' failed to synchronize, error code: {1}.", distributionServerInformation.DistributionServer.Name, distributionServerInformation.SyncError);
                _tracker.AddFailedStep(Resources.ConnectionError, string.Format(CultureInfo.CurrentCulture, Resources.FailedToConnect_1, distributionServerInformation.SyncError));
                _tracker.Complete(OperationStatus.CompletedWithInfo, Resources.OneOrMoreFilesFailed);
                _asyncResult.Complete();
                return;
            }

            try
            {
                foreach (var distributionServerInformation in syncInformation.ReferencedDistributionServers)
                {
                    // Servers are synchronized one at a time in list order; an AggregateException
                    // from any of them ends the loop and leaves later servers untouched.
                    using (var task = SynchronizeDsAsync(distributionServerInformation, _cts.Token))
                        task.Wait();
                }
            }
            catch (AggregateException aggregateException)
            {
                Trace.Out().Error(aggregateException);
                // Only the failure case completes the tracker in this method.
                _tracker.Complete(OperationStatus.Failed, aggregateException.InnerException?.Message);
            }

            // Reached after both success and a caught failure, so the caller's wait ends either
            // way.
            _asyncResult.Complete();
        }

        private void CancelSynchronizedTask()
        {
            // Only waiting or duplicate entries are released here; an in-progress sync keeps
            // running until the cancelled token ends it.
            if (_synchronizedOperation != null && _synchronizedOperation.State != OperationState.SyncInProgress)
            {
                Trace.Out().Information("Canceled waiting operation - {0} sync, {1}.", _dataFiles ? "core file" : "patch", _synchronizedOperation.State);
                CompleteOperation();
            }
        }

        /// <summary>
        /// Called on other instances during the EndTask handoff to finish a parked task without
        /// running it.
        /// </summary>
        private void CompleteOperation()
        {
            _asyncResult.Complete();
        }

        private void EndPatchSynchronizationTask()
        {
            // Patch entries only ever become in progress or duplicate, so ending one just removes
            // it and releases duplicates for the same server; no waiting work is started.
            var patchFileOperations = SynchronizationComponent.PatchFileOperations;
            lock (patchFileOperations.Lock)
            {
                // Remove this operation from running operations.
                patchFileOperations.Operations.Remove(_synchronizedOperation);

                // If the synchronization was a duplicate of another task, mark 
                // the duplicate as done.
                var duplicate = patchFileOperations.Operations.FirstOrDefault(op =>
                    op.State == OperationState.SyncDuplicate && 
                    op.DistributionServerId == _distributionServerId);
                // Re-queries after each completion instead of enumerating the list;
                // CompleteOperation itself leaves the entry and its state unchanged.
                while (duplicate != null)
                {
                    Trace.Out().Information("Duplicate patch file sync to distribution server '{0}' marked as complete.", duplicate.DistributionServerId);
                    ((DataFilesSynchronizationTask)duplicate.AsyncTask).CompleteOperation();

                    duplicate = patchFileOperations.Operations.FirstOrDefault(op => 
                        op.State == OperationState.SyncDuplicate && 
                        op.DistributionServerId == _distributionServerId);
                }
            }
        }

        private void EndSynchronizedTask()
        {
            // Patch and core registries are separate, so ending a patch sync never starts queued
            // core work.
            if (!_dataFiles)
            {
                EndPatchSynchronizationTask();
                return;
            }

            var coreFileOperations = SynchronizationComponent.CoreFileOperations;
            lock (coreFileOperations.Lock)
            {
                // Remove this operation from running operations.
                coreFileOperations.Operations.Remove(_synchronizedOperation);

                // If the synchronization was a duplicate of another task, mark 
                // the duplicate as done.
                var waiting = coreFileOperations.Operations.FirstOrDefault(op =>
                    op.State == OperationState.SyncDuplicate && 
                    op.DistributionServerId == _distributionServerId);

                while (waiting != null)
                {
                    Trace.Out().Information("Duplicate core file sync to distribution server '{0}' marked as complete.", waiting.DistributionServerId);
                    ((DataFilesSynchronizationTask)waiting.AsyncTask).CompleteOperation();

                    waiting = coreFileOperations.Operations.FirstOrDefault(op => 
                        op.State == OperationState.SyncDuplicate && 
                        op.DistributionServerId == _distributionServerId);
                }

                // If there is any still running task, don't sync anything.
                if (coreFileOperations.Operations.Any(op => op.State == OperationState.SyncInProgress))
                    return;

                // If there are downloads that need to happen, start a download in its place.
                waiting = coreFileOperations.Operations.FirstOrDefault(op => op.State == OperationState.DownloadWaiting);
                // A waiting download takes priority over waiting syncs; it is marked in progress
                // under the lock and started outside it.
                if (waiting != null)
                {
                    // Only one waiting download is started, and any waiting syncs stay in place.
                    waiting.State = OperationState.DownloadInProgress;
                    var downloadTask = (DataFilesDownloadTask)waiting.AsyncTask;
                    Task.Run(downloadTask.StartOperationAsync);
                    return;
                }

                // Find any syncs that launched while this sync was running and start them, making sure
                // we don't have two running syncs of the same kind at the same time.
                waiting = coreFileOperations.Operations.FirstOrDefault(op => op.State == OperationState.SyncWaiting);
                // Each pass moves one entry out of SyncWaiting, so the loop ends. Example: waiting
                // syncs for servers 5, 5 and 7 become in progress, duplicate and in progress,
                // because the second 5 finds the first already running.
                while (waiting != null)
                {
                    if (coreFileOperations.Operations.Any(op =>
                        op.State == OperationState.SyncInProgress &&
                        op.DistributionServerId == waiting.DistributionServerId))
                    {
                        waiting.State = OperationState.SyncDuplicate;
                    }
                    else
                    {
                        waiting.State = OperationState.SyncInProgress;
                        var syncTask = (DataFilesSynchronizationTask)waiting.AsyncTask;
                        // Task.Run keeps the blocking StartOperation off this thread, which still
                        // holds the registry lock.
                        Task.Run(() => syncTask.StartOperation());
                    }
                    waiting = coreFileOperations.Operations.FirstOrDefault(op => op.State == OperationState.SyncWaiting);
                }
            }
        }

        private DistributionServer GetDistributionServer()
        {
            DistributionServer host;
            // A null result is treated by StartOperation as server not found; a fault arrives as
            // AggregateException from Result.
            using (var task = RepositoryFactory.Current.CreateInstance<IDistributionServerRepository>().FindAsync(_distributionServerId, _cts.Token))
                host = task.Result;


            return host;
        }

        /// <summary>
        /// Returns true when the sync must not start now (waiting or duplicate) and false when it
        /// was marked in progress for the caller to start; in each case the entry is added to the
        /// registry.
        /// </summary>
        private bool QueueDataSynchronizationTask()
        {
            var coreFileOperations = SynchronizationComponent.CoreFileOperations;
            lock (coreFileOperations.Lock)
            {
                _synchronizedOperation = new RunningOperation(this, _distributionServerId);
                // A download in progress, or a waiting download, owns the queue, so this sync must
                // wait until EndSynchronizedTask starts it.
                var waiting = coreFileOperations.Operations.FirstOrDefault(operation => operation.State == default(OperationState) || operation.State == OperationState.DownloadInProgress || operation.State == OperationState.DownloadWaiting);
                if (waiting != null)
                {
                    // Another operation is ongoing, put this synchronization on wait.
                    _synchronizedOperation.State = OperationState.SyncWaiting;
                    coreFileOperations.Operations.Add(_synchronizedOperation);
                    Trace.Out().Information("Core file synchronization waiting on a task to complete: {0}.", waiting.State);
                    return true;
                }

                // Example: a sync to server 3 is in progress; a new request for server 3 becomes a
                // duplicate and returns true, while one for server 4 is marked in progress and
                // returns false, so both servers sync at once.
                var current = coreFileOperations.Operations.FirstOrDefault(operation =>
                    operation.State == OperationState.SyncInProgress &&
                    operation.DistributionServerId == _distributionServerId);
                if (current != null)
                {
                    Trace.Out().Information("Core file synchronization linked to duplicate task: {0}.", current.State);
                    _synchronizedOperation.State = OperationState.SyncDuplicate;
                }
                else
                {
                    _synchronizedOperation.State = OperationState.SyncInProgress;
                }
                coreFileOperations.Operations.Add(_synchronizedOperation);
                return current != null;
            }
        }

        /// <summary>
        /// Same as the core version but with no download check, so a patch sync never waits: it
        /// either starts or links to a running sync for the same server.
        /// </summary>
        private bool QueuePatchSynchronizationTask()
        {
            var patchFileOperations = SynchronizationComponent.PatchFileOperations;
            lock (patchFileOperations.Lock)
            {
                _synchronizedOperation = new RunningOperation(this, _distributionServerId);
                var current = patchFileOperations.Operations.FirstOrDefault(operation =>
                    operation.State == OperationState.SyncInProgress &&
                    operation.DistributionServerId == _distributionServerId);
                if (current != null)
                {
                    Trace.Out().Information("Patch file synchronization linked to duplicate task: {0}.", current.State);
                    _synchronizedOperation.State = OperationState.SyncDuplicate;
                }
                else
                {
                    _synchronizedOperation.State = OperationState.SyncInProgress;
                }
                patchFileOperations.Operations.Add(_synchronizedOperation);
                return current != null;
            }
        }
    }
}
