/*
 * Downloads the files behind a set of patch deployment entries, keeps deployment tracking statuses
 * current, and returns the entries that pass signature verification. RunAsync stores the entry
 * list and cancellation token in fields, then DownloadInternalAsync filters and de-duplicates
 * entries into a PatchFileSet and records Downloading or Downloaded statuses. It also checks free
 * disk space and runs the download. While the download runs, the FileProgress handler turns byte
 * counts into step progress. This instance, passed as the per-file progress sink, receives each
 * file's outcome in Report, which publishes a message and records that file's status. Any reported
 * failure or handled exception sets a flag that selects the Error or Notification message RunAsync
 * publishes at the end, before verification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.CatalogData.PatchPackaging;
using MELRERO.Deployment.Protect.Properties;
using MELRERO.Deployment.Tracking;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.Workflow.Deployment;
using MELRERO.Services.Interfaces.Console.Messaging;

namespace MELRERO.Deployment.Protect
{
    /// <summary>
    /// Downloads a collection of <see cref="Engines.Catalog.FileSet"/>s.
    /// </summary>
    internal sealed class DownloadPatches : IProgress<FileProgressEventArgs>
    {
        /// <summary>
        /// Guid.Empty turns off every tracking-status write, through ShouldRecordStatus; messages
        /// are still published with it.
        /// </summary>
        private readonly Guid _deploymentUid;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Set from the file set's total before the download starts; a value of 0 makes the
        /// progress handler report a fixed 1%.
        /// </summary>
        private long _bytesToDownload;
        private CancellationToken _cancellationToken;
        /// <summary>
        /// Set by Report for a non-downloaded file and by HandleException; RunAsync reads it after
        /// the download to choose Error or Notification.
        /// </summary>
        private bool _errorOccurred;
        /// <summary>
        /// Assigned in RunAsync before any download so that RecordStatusAsync can map a finished
        /// file back to its entries' item Ids.
        /// </summary>
        private IReadOnlyCollection<PatchDeploymentEntry> _patchesDesiredForDownload;
        /// <summary>
        /// Assigned only just before the download starts; the progress handler does nothing while
        /// it is null.
        /// </summary>
        private IProgress<StepProgress> _stepProgress;

        internal DownloadPatches( Guid deploymentUid, IEventAggregator eventAggregator )
        {
            _deploymentUid = deploymentUid;
            _eventAggregator = eventAggregator;
        }

        private bool ShouldRecordStatus
        {
            get { return _deploymentUid != Guid.Empty; }
        }

        /// <summary>
        /// Downloads a collection of <see cref="Engines.Catalog.FileSet"/>s.
        /// </summary>
        /// <param name="identity">The identity used to access server resources.</param>
        /// <param name="patchesDesiredForDownload">Patches to download.</param>
        /// <param name="downloadPath">Destination where the file sets are downloaded.</param>
        /// <param name="downloadSources">The sources where downloads can be found, in priority order.</param>
        /// <param name="progressChanged">Reports overall download progress.</param>
        /// <param name="processComplete">Reports that a process has completed.</param>
        /// <param name="cancellationToken">Provides a mechanism to cancel the operation.</param>
        /// <returns>The patches available for application.</returns>
        public async Task<IReadOnlyCollection<PatchDeploymentEntry>> RunAsync(
            WindowsIdentity identity,
            IReadOnlyCollection<PatchDeploymentEntry> patchesDesiredForDownload,
            string downloadPath,
            ConsoleDownloadLocations downloadSources,
            IProgress<StepProgress> progressChanged,
            IProgress<FileSetProgressEventArgs> processComplete,
            CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(patchesDesiredForDownload, nameof(patchesDesiredForDownload));
            Argument.NotNullOrEmpty(downloadPath, nameof(downloadPath));
            Argument.NotNull(downloadSources, nameof(downloadSources));

            _patchesDesiredForDownload = patchesDesiredForDownload;
            _cancellationToken = cancellationToken;

            // Only IOException, InvalidOperationException and FormatException are turned into
            // error messages here. Other exceptions propagate after the finally block has
            // published its message.
            try
            {
                // waits until background download is complete
                await DownloadInternalAsync(identity, patchesDesiredForDownload, downloadPath, downloadSources, HandleException, progressChanged, this, processComplete, cancellationToken).ConfigureAwait(false);
            }
            catch (IOException ex)
            {
                HandleException(ex);
            }
            catch (InvalidOperationException ex)
            {
                HandleException(ex);
            }
            catch (FormatException ex)
            {
                HandleException(ex);
            }
            finally
            {
                // Runs even when an exception escapes, so listeners always get a closing message,
                // with empty text, whose operation shows whether any error occurred.
                DeployOperation operation = _errorOccurred ? DeployOperation.Error : DeployOperation.Notification;
                _eventAggregator?.Publish(new PatchDeploymentMessage(_deploymentUid, operation, string.Empty));
            }

            // Throws OperationCanceledException when cancellation was requested, so a cancelled
            // download never reaches signature verification.
            cancellationToken.ThrowIfCancellationRequested();

            // Verification uses the full requested list, not only the files downloaded in this
            // run; its result is what RunAsync returns.
            var verifier = new VerifyPatchSignatures(_deploymentUid, downloadPath);
            return await verifier.VerifyAndRecordResultsAsync(patchesDesiredForDownload, _eventAggregator, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Receives status updates when a file download has progressed.
        /// </summary>
        /// <param name="value">Message with details.</param>
        /// <remarks>Critical notice, recoding statuses like this allows near immediate availability in reporting</remarks>
        public async void Report(FileProgressEventArgs value)
        {
            // Any status other than Downloaded counts as a failure. The message combines the file
            // name line and a reason line built from the event. Success messages are built only
            // when an aggregator exists.
            Argument.NotNull(value, nameof(value));

            var statusToRecord = TrackerStatus.Downloaded;
            if (value.Status != FileDownloadStatusType.Downloaded)
            {
                statusToRecord = TrackerStatus.Error;
                _errorOccurred = true;
                string message = string.Format(CultureInfo.CurrentCulture, Resources.DownloadedFile_1, value.Subject.CalvavexFileName) + Environment.NewLine +
                                 string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.ReasonPrefix, value.ToStatusMessage());

                Trace.Out().Error(message);
                _eventAggregator?.Publish(new PatchDeploymentMessage(_deploymentUid, DeployOperation.Error, message));
            }
            else if (_eventAggregator != null)
            {
                var eventMessage = new PatchDeploymentMessage(
                    _deploymentUid,
                    DeployOperation.Notification,
                    string.Format(CultureInfo.CurrentCulture, Resources.DownloadedFile_1, value.Subject.CalvavexFileName)
                    );

                _eventAggregator.Publish(eventMessage);
            }

            // Written after the message is published; RecordStatusAsync applies the status to
            // every entry sharing this file name.
            if (ShouldRecordStatus)
            {
                await RecordStatusAsync(value, statusToRecord).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Publishes a disk-size warning when the set needs at least as many bytes as are free.
        /// Unknown free space counts as 0. For example, 500 bytes against 400 free publishes, 500
        /// against 600 does not, and an empty set never publishes.
        /// </summary>
        private void CheckFreeSpace(string downloadPath, FileSet set)
        {
            long bytesRequested = set.TotalBytes;
            long? diskSpace = GetDiskSpaceFree(downloadPath);

            if (!(bytesRequested < diskSpace.GetValueOrDefault()) && bytesRequested > 0)
            {
                _eventAggregator?.Publish(new AvailableDiskSizeMessage(_deploymentUid, set.TotalFiles, bytesRequested, diskSpace));
            }
        }

        private async Task DownloadInternalAsync(
            WindowsIdentity identity,
            IReadOnlyCollection<PatchDeploymentEntry> downloadCandidates,
            string downloadPath,
            ConsoleDownloadLocations downloadSources,
            Action<Exception> handleFileSetException,
            IProgress<StepProgress> progressChanged,
            IProgress<FileProgressEventArgs> fileComplete,
            IProgress<FileSetProgressEventArgs> processComplete,
            CancellationToken cancellationToken)
        {
            Trace.Out().Information("Download candidate count: {0}", downloadCandidates.Count);

            // The set collects the files to fetch under downloadPath; set.Add returns false for a
            // file it does not accept.
            PatchFileSet set = new PatchFileSet(downloadPath);

            // download only commands with files to download
            var revisedDownloadCandidateDraroRoIds = new List<long>();
            // Ids of entries whose file the set rejected; they are marked Downloaded rather than
            // Downloading.
            var statusesToSetToDownloaded = new List<long>();

            var distictEntryComparer = new DistinctDeploymentEntryDownloadComparer();
            // With this comparer, entries with the same LanguageId and case-insensitively equal
            // BaseFileName count as one file, so it is downloaded once.
            HashSet<PatchDeploymentEntry> exclusions = new HashSet<PatchDeploymentEntry>( distictEntryComparer);

            // Scripts and Lunching Apps from UI requires this flag (User Request)
            bool isValidUserSuppliedPatchSource = DownloadSourceBuilder.IsUserDefinedPatchSource(downloadSources);

            // Keeps entries that have a language URI and a downloadable file, are not custom
            // patches, and are catalog downloads. Other download methods are kept only when the
            // sources include a user-defined patch source.
            IEnumerable<PatchDeploymentEntry> candidates =
                downloadCandidates
                    .Where(entry => entry.LanguageUri != null && entry.DownloadableFile != null &&
                            !Stubs.IsCustomPatch(entry.LanguageUri) && (entry.DownloadMethod == DownloadMethod.Catalog || isValidUserSuppliedPatchSource));

            // Add only one file per Language ID and Package Name
            foreach (PatchDeploymentEntry entry in candidates)
            {
                // A duplicate of an accepted entry shares that entry's file, so it is tracked as
                // Downloading too but not added to the set again.
                if ( exclusions.Contains(entry) )
                {
                    revisedDownloadCandidateDraroRoIds.Add(entry.LinkDeploymentScanItemId);
                    continue;
                }

                // Add only files that are applicable to target operating systems
                if (!set.Add(entry.DownloadableFile, false))
                {
                    // A rejected entry is not added to exclusions, so a later entry with the same
                    // key is offered to the set again.
                    statusesToSetToDownloaded.Add(entry.LinkDeploymentScanItemId);
                    continue;
                }

                exclusions.Add(entry);

                revisedDownloadCandidateDraroRoIds.Add(entry.LinkDeploymentScanItemId);
            }

            // Each list is written in one call, and empty lists are skipped.
            if (ShouldRecordStatus)
            {
                if (revisedDownloadCandidateDraroRoIds.Any())
                {
                    await StatusRecorder.PatchStatusesAsync(TrackerStatus.Downloading, _deploymentUid, revisedDownloadCandidateDraroRoIds, cancellationToken).ConfigureAwait(false);
                }

                if (statusesToSetToDownloaded.Any())
                {
                    await StatusRecorder.PatchStatusesAsync(TrackerStatus.Downloaded, _deploymentUid, statusesToSetToDownloaded, cancellationToken).ConfigureAwait(false);
                }
            }

            // With nothing to fetch, the folder is not created and no download runs. RunAsync
            // still publishes its final message and verifies signatures.
            if (set.FilesInSet.Count == 0)
            {
                Trace.Out().Warning(Resources.NoDownloadableFilesForDeployment);
                return;
            }

            Trace.Out().Information("Revised download candidate count: {0}", set.FilesInSet.Count);

            // The folder is created before CheckFreeSpace because GetDiskSpaceFree returns null
            // for a missing directory.
            Directory.CreateDirectory(downloadPath);
            _bytesToDownload = set.TotalBytes;
            CheckFreeSpace(downloadPath, set);

            // The source builder gets the download sources in priority order and a three-second
            // TimeSpan. The download model is disposed when the block ends.
            using (FileSetDownloadModel fsdModel = await new DownloadSourceBuilder( downloadSources, TimeSpan.FromSeconds( 3 )).CreateFileSetDownloadAsync(identity, set, cancellationToken).ConfigureAwait(false))
            {
                progressChanged?.Report(new StepProgress(0, 100, Resources.StartingPatchDownloads));

                try
                {
                    // The progress target is set before subscribing so that the first FileProgress
                    // event already has somewhere to report.
                    _stepProgress = progressChanged;
                    fsdModel.FileSetDownload.FileProgress += DownloadSetFileProgress;

                    // File failures go to HandleException and per-file outcomes go to this
                    // instance's Report, so each finished file gets a message and a status.
                    await DownloadFactory.DownloadFileSetAsync(fsdModel.FileSetDownload, handleFileSetException, fileComplete, processComplete, cancellationToken).ConfigureAwait(false);

                    // Counts downloads that did not end as Downloaded; a non-zero count is
                    // published as a warning, not an error.
                    int failCount = fsdModel.FileSetDownload.DownloadsInSet.Count(fd => fd.Status != SingleDownloadStatus.Downloaded);

                    if (failCount > 0)
                    {
                        string message = string.Format( CultureInfo.CurrentCulture, Resources.FailedFileCount_1, failCount);
                        Trace.Out().Warning(message);

                        _eventAggregator?.Publish(new PatchDeploymentMessage(_deploymentUid, DeployOperation.Warning, message));
                    }
                }
                finally
                {
                    // Unsubscribed even when the download throws.
                    fsdModel.FileSetDownload.FileProgress -= DownloadSetFileProgress;
                }
            }
        }

        /// <summary>
        /// Converts the byte counts of the sender, the FileSetDownload raising FileProgress, into a
        /// 0–100 step percentage. The file name is included only when the set holds exactly one
        /// download.
        /// </summary>
        private void DownloadSetFileProgress(object sender, FileProgressEventArgs e)
        {
            if (_stepProgress == null)
            {
                return;
            }

            var pe = (FileSetDownload) sender;

            long bytesTransferred;
            long total;

            // Sometimes total downloadsInSet is zero
            if (_bytesToDownload == 0)
            {
                // With no known total, 1 of 100 is reported, so progress shows 1%.
                bytesTransferred = 1;
                total = 100;
            }
            else
            {
                // Both values are at least 1, and total is never below bytes transferred, so the
                // result stays between 1 and 100. For example, 250 of 1000 gives 25, and 1200
                // transferred against 1000 expected gives 1200/1200, which is 100.
                bytesTransferred = Math.Max(1, pe.TotalBytesTransferred);
                total = Math.Max( Math.Max(1, _bytesToDownload), pe.TotalBytesTransferred);
            }

            long percentCompleted = Convert.ToInt64( ( (double) bytesTransferred / total) * 100);
            string friendlyPatchNameDownloading = string.Empty;

            if (pe.DownloadsInSet.Count == 1)
            {
                string displayName = pe.DownloadsInSet[0].FileInfo.CalvavexFileName;
                friendlyPatchNameDownloading = string.Format(CultureInfo.CurrentCulture, Resources.Downloading_1, displayName);
            }

            _stepProgress.Report(new StepProgress(percentCompleted, 100, friendlyPatchNameDownloading));
        }

        /// <summary>
        /// Returns null for an empty or missing path, or when the free-space query throws
        /// Win32Exception.
        /// </summary>
        private static long? GetDiskSpaceFree(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return null;
            }

            try
            {
                return FileUtilities.GetAvailableDiskSpace(path);
            }
            catch (Win32Exception ex)
            {
                Trace.Out().Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Used both as the per-file-set exception callback during the download and for the
        /// exceptions caught in RunAsync. Each use publishes the exception message as an error and
        /// sets the error flag.
        /// </summary>
        private void HandleException(Exception ex)
        {
            Trace.Out().Error(ex, "Cannot download file set");
            _eventAggregator?.Publish(new PatchDeploymentMessage(_deploymentUid, DeployOperation.Error, ex.Message));
            _errorOccurred = true;
        }

        /// <summary>
        /// Matches entries by downloadable file name, ignoring case, so every entry sharing the
        /// finished file gets the same status. Uses the token stored by RunAsync; a cancellation
        /// while writing is only traced as a warning.
        /// </summary>
        private async Task RecordStatusAsync(FileProgressEventArgs value, TrackerStatus statusToRecord)
        {
            long[] identityCollection = 
                _patchesDesiredForDownload
                    .Where(p => p.DownloadableFile != null && string.Equals(p.DownloadableFile.CalvavexFileName, value.Subject.CalvavexFileName, StringComparison.OrdinalIgnoreCase))
                    .Select(p => p.LinkDeploymentScanItemId)
                    .ToArray();

            try
            {
                await StatusRecorder.PatchStatusesAsync(statusToRecord, _deploymentUid, identityCollection, _cancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException ex)
            {
                Trace.Out().Warning(ex.Message);
            }
        }

        /// <summary>
        /// Equality is on LanguageId plus case-insensitive BaseFileName. The hash uses the same
        /// case-insensitive comparer, so equal entries hash alike. GetHashCode rejects a null entry
        /// through Argument.NotNull.
        /// </summary>
        private sealed class DistinctDeploymentEntryDownloadComparer : IEqualityComparer<PatchDeploymentEntry>
        {
            public bool Equals(PatchDeploymentEntry x, PatchDeploymentEntry y)
            {
                if (x == y)
                {
                    return true;
                }

                if (x == null || y == null)
                {
                    return false;
                }

                return x.LanguageId.Equals(y.LanguageId) && string.Equals(x.BaseFileName, y.BaseFileName, StringComparison.OrdinalIgnoreCase);
            }

            public int GetHashCode(PatchDeploymentEntry obj)
            {
                Argument.NotNull(obj, nameof(obj));

                return obj.LanguageId.GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(obj.BaseFileName);
            }
        }
    }
}
