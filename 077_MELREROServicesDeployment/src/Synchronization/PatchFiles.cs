/*
 * Gathers recently revised patches that can be downloaded automatically, downloads their files
 * while logging each file as a step in an operation log, and then pushes the non-service-pack
 * files to distribution servers marked for auto-sync. DownloadAndSynchronizeAsync runs three
 * phases in a fixed order: build the file set, download it, then synchronize. The later phases
 * read the fields the first phase fills. While downloading, the instance receives per-file results
 * through its IProgress implementation, counting successes and flagging failures. Those counters,
 * the root step and cancellation decide the final status written to the tracker.
 */
namespace MELRERO.Services.Deployment.Synchronization
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.BusinessObjects;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.BusinessObjects.FileDownload;
    using MELRERO.Core;
    using MELRERO.Data;
    using MELRERO.Data.CatalogData;
    using MELRERO.Data.CatalogData.PatchPackaging;
    using MELRERO.Data.Protect.DistributionServers;
    using MELRERO.Data.Protect.Patches;
    using MELRERO.Data.Services.Configuration;
    using MELRERO.Data.Services.Logging;
    using MELRERO.Engines.Catalog;
    using MELRERO.Licensing.Protect;
    using MELRERO.Services.Deployment.Properties;
    using Trace = MELRERO.Services.Deployment.Trace;

    /// <summary>
    /// Acts as the progress sink for its own download, so per-file results land on the same
    /// tracker. Instances are built only by DownloadAndSynchronizeAsync through the private
    /// constructor.
    /// </summary>
    internal sealed class PatchFiles : IProgress<FileProgressEventArgs>
    {
        private readonly OperationLogTracker _tracker;
        /// <summary>
        /// Files handed to the downloader, rooted in the patch directory; its FilesInSet count is
        /// the number reported on the root step.
        /// </summary>
        private readonly PatchFileSet _patchFileSet = new PatchFileSet(STEnvironment.PatchDirectory);
        /// <summary>
        /// Case-insensitive names already queued, so a file reached through another patch or
        /// culture is skipped before the set is touched.
        /// </summary>
        private readonly HashSet<string> _filesToDownload = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Queued names minus service packs; when empty, SynchDistributionServersAsync returns
        /// without loading any servers.
        /// </summary>
        private readonly HashSet<string> _filesToSync = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        
        private ConsoleDownloadLocations _consoleDownloadLocations;
        private int _downloadedFileCount;
        /// <summary>
        /// Set by Report on any non-success status and checked before _downloadedFileCount when
        /// choosing the final status.
        /// </summary>
        private bool _partialSuccess;
        /// <summary>
        /// Stays null until the first phase adds it; MarkTrackingCompleteAsync treats null as a
        /// failure to download anything.
        /// </summary>
        private OperationLogStep _rootStep;
        /// <summary>
        /// Sum of FileSize for queued files, with an unknown size counted as zero; compared with
        /// MaxDownloadSize after each culture.
        /// </summary>
        private long _totalDownloadSize;

        private PatchFiles(OperationLogTracker tracker)
        {
            _tracker = tracker;
        }

        /// <summary>
        /// Called once per reported file. The lock on _tracker keeps the counters and step updates
        /// consistent if reports arrive on several threads.
        /// </summary>
        public void Report(FileProgressEventArgs value)
        {
            Argument.NotNull(value, nameof(value));

            lock (_tracker)
            {
                // Each report adds a new step named after the file, giving the log one step per
                // reported file.
                OperationLogStep step = _tracker.AddStep(value.Subject.CalvavexFileName);

                if (value.Status == FileDownloadStatusType.Success)
                {
                    step.SetSuccess(null);
                    _downloadedFileCount++;
                }
                else
                {
                    _partialSuccess = true;
                    step.SetFailed(value.ToStatusMessage());
                }

                _tracker.Update(step);
            }
        }

        internal static async Task DownloadAndSynchronizeAsync(CancellationToken cancellationToken)
        {
            OperationLogTracker tracker = await OperationLogTracker.CreateAsync(
                Resources.PatchDownload,
                OperationType.PatchDownload
                )
                .ConfigureAwait(false);

            var patchFiles = new PatchFiles(tracker);

            await patchFiles.AddPatchesToDownloadAndSynchronizeAsync(cancellationToken)
                .ConfigureAwait(false);
            
            await patchFiles.DownloadAsync(cancellationToken)
                .ConfigureAwait(false);

            await patchFiles.SynchDistributionServersAsync(cancellationToken)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Queues one patch for one culture. It returns early, with a verbose trace, when there is
        /// no download, the method is not automatic, no culture-specific download exists, or it has
        /// no vendor URI.
        /// </summary>
        private void AddPatchesToDownloadAndSynchronize(Patch patch, ContentCultureInfo cultureInfo)
        {
            UpdateDownload patchDownload = patch.PatchDownload;

            if (patchDownload is null)
            {
                Trace.Out().Verbose("No download found for Bulletin {0} - KB {1}", patch.BulletinId, patch.KB);
                return;
            }

            if (!patchDownload.IsDownloadMethodAutomatic)
            {
                Trace.Out().Verbose(
                    Resources.DownloadNotPublic_3,
                    patch.BulletinId,
                    patch.KB,
                    patch.BaseFileName);
                return;
            }

            DownloadablePatch downloadablePatch = patchDownload.BuildDownloadablePatch(cultureInfo);

            if (downloadablePatch is null)
            {
                Trace.Out().Verbose("No download found for Bulletin {0} - KB {1} - Language {2}", patch.BulletinId, patch.KB, cultureInfo.RegionId);
                return;
            }

            if (downloadablePatch.VendorUri is null)
            {
                Trace.Out().Verbose("No vendor uri {0} - KB {1} - Language {2}", patch.BulletinId, patch.KB, cultureInfo.RegionId);
                return;
            }

            string fileName = downloadablePatch.LocalFileName;

            if (_filesToDownload.Contains(fileName))
            {
                return;
            }

            // Name, size and sync entry are recorded only when the set accepts the file; a false
            // result leaves every total untouched.
            if (_patchFileSet.Add(downloadablePatch.DownloadableFile, false))
            {
                _filesToDownload.Add(fileName);

                _totalDownloadSize += downloadablePatch.FileSize.GetValueOrDefault();

                // Service packs are downloaded but never synchronized to distribution servers.
                if (!patch.IsServicePack)
                {
                    _filesToSync.Add(fileName);
                }
            }
        }

        private async Task AddPatchesToDownloadAndSynchronizeAsync(CancellationToken cancellationToken)
        {
            WindowsPatchCatalog windowsPatchData = await WindowsPatchCatalogExtensions.CreateAsync(
                ProtectCatalog.WindowsPatchDataPath,
                Licensing.IsIavaEnabled
                )
                .ConfigureAwait(false);

            EnvironmentSettings settings = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken)
                .ConfigureAwait(false);

            // The start date is fixed at 45 days before now. The other cutoff comes from settings:
            // an interval of 7 days gives now minus 7 days.
            DateTime startDate = DateTime.UtcNow.AddDays(-45); 

            PatchUpdateModel patchUpdateModel = await RepositoryFactory.Current.CreateInstance<IPatchRepository>()
                .FindUpdateModelAsync(
                windowsPatchData,
                DateTime.UtcNow.Add(-settings.DistributionServerSettings.PatchSyncAssessmentInterval),
                startDate,
                cancellationToken
                )
                .ConfigureAwait(false);

            _rootStep = await _tracker.AddStepAsync(Resources.DeterminePatchesToDownload, DateTime.UtcNow)
                .ConfigureAwait(false);

            bool hasNonAutomaticDownload = false;

            // Newest revisions come first, so when the size cap ends the loop the most recently
            // revised patches are the ones queued.
            foreach (Patch patch in patchUpdateModel.Patches.OrderByDescending(p => p.LastRevisedOn))
            {
                if (patch.PatchDownload is null)
                {
                    continue;
                }

                // Non-automatic patches get an info step under the root step and turn the root
                // result into CompletedWithInfo instead of Success.
                if (!patch.IsDownloadMethodAutomatic)
                {
                    hasNonAutomaticDownload = true;

                    string filename = patch.IsServicePack ? patch.ServicePackDownload?.BaseFileName : patch.BaseFileName;
                    // When no file name is known, the label falls back to the bulletin and KB
                    // pair.
                    string patchName = string.IsNullOrEmpty(filename) ? $"{patch.BulletinId} {patch.KB}" : filename;
                    string message = string.Format(CultureInfo.CurrentCulture, Resources.DownloadNotPublic_3, patch.BulletinId, patch.KB, patchName);

                    await _tracker.AddCompletedWithInfoStepAsync(patchName, message, _rootStep)
                        .ConfigureAwait(false);

                    continue;
                }

                IEnumerable<int> cultureIds = patchUpdateModel.FindCultureIds(patch.PatchUid);

                foreach (int cultureId in cultureIds)
                {
                    AddPatchesToDownloadAndSynchronize(patch, windowsPatchData.FindContentCultureInfo(cultureId));

                    // The cap is checked after adding, so the file that crosses it stays queued.
                    // Example: with a limit of 1000 MB and 950 MB queued, a 200 MB file brings the
                    // total to 1150 MB; it is kept and the phase stops.
                    if (_totalDownloadSize <= settings.DistributionServerSettings.MaxDownloadSize)
                    {
                        continue;
                    }

                    _rootStep.SetCompletedWithInfo(
                        string.Format(CultureInfo.CurrentCulture, Resources.FilesToDownloadWithCap_2,
                            _patchFileSet.FilesInSet.Count,
                            FormatFileSize(_totalDownloadSize))
                    );

                    await _tracker.UpdateAsync(_rootStep)
                        .ConfigureAwait(false);

                    // Returning here skips the plain file-count summary. The root step stays
                    // CompletedWithInfo, and MarkTrackingCompleteAsync reports that summary when
                    // files were downloaded.
                    return;
                }
            }

            string resource = string.Format(CultureInfo.CurrentCulture, Resources.FilesToDownload_1, _patchFileSet.FilesInSet.Count);

            if (hasNonAutomaticDownload)
            {
                _rootStep.SetCompletedWithInfo(resource);
            }
            else
            {
                _rootStep.SetSuccess(resource);
            }

            await _tracker.UpdateAsync(_rootStep)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Builds download sources from the cached console locations and passes this instance as
        /// the progress sink. A download failure is recorded on the tracker and rethrown, so
        /// distribution servers are not synchronized after it. The model is disposed either way.
        /// </summary>
        private async Task DownloadAsync(CancellationToken cancellationToken)
        {
            using (FileSetDownloadModel model = await new DownloadSourceBuilder(await FindConsoleDownloadLocationsAsync(cancellationToken)
                .ConfigureAwait(false),
                TimeSpan.FromSeconds(15),
                TimeSpan.FromSeconds(60))
                .CreateFileSetDownloadAsync(null, _patchFileSet, cancellationToken)
                .ConfigureAwait(false))
            {
                try
                {
                    // The error callback discards its argument; per-file outcomes arrive through
                    // Report instead.
                    await DownloadFactory.DownloadFileSetAsync(model.FileSetDownload, ex => { }, this, null, cancellationToken)
                        .ConfigureAwait(false);

                    await MarkTrackingCompleteAsync(model.FileSetDownload, null)
                        .ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    await MarkTrackingCompleteAsync(model.FileSetDownload, ex)
                        .ConfigureAwait(false);

                    throw;
                }
            }
        }

        /// <summary>
        /// Created on the first call and reused afterwards through the null-coalescing assignment.
        /// </summary>
        private async Task<ConsoleDownloadLocations> FindConsoleDownloadLocationsAsync(CancellationToken cancellationToken)
        {
            return _consoleDownloadLocations
                ??= await ConsoleDownloadLocations.CreateAsync(cancellationToken)
                    .ConfigureAwait(false);
        }

        /// <summary>
        /// Checks run in priority order: exception, missing root step, cancellation, any failed
        /// file, nothing downloaded, capped list, and otherwise success. Example: a canceled run
        /// with one failed file is reported as Canceled.
        /// </summary>
        private async Task MarkTrackingCompleteAsync(FileSetDownload fileSetDownload, Exception ex)
        {
            if (ex is not null)
            {
                await _tracker.CompleteAsync(OperationStatus.Failed, ex.Message)
                    .ConfigureAwait(false);

                return;
            }

            if (_rootStep is null)
            {
                await _tracker.CompleteAsync(OperationStatus.Failed, Resources.FailedToDownloadAnything)
                    .ConfigureAwait(false);

                return;
            }

            if (fileSetDownload.WasCanceled)
            {
                await _tracker.CompleteAsync(OperationStatus.Canceled, Resources.Canceled)
                    .ConfigureAwait(false);

                return;
            }

            if (_partialSuccess)
            {
                await _tracker.CompleteAsync(OperationStatus.CompletedWithInfo, Resources.AtLeastOneFileDidNotDownload)
                    .ConfigureAwait(false);

                return;
            }

            // Zero downloads with no failures counts as up to date, even when the root step was
            // capped.
            if (_downloadedFileCount == 0)
            {
                await _tracker.CompleteAsync(OperationStatus.Success, Resources.AllFilesUpToDate)
                    .ConfigureAwait(false);

                return;
            }

            if (_rootStep.Status == OperationStatus.CompletedWithInfo)
            {
                await _tracker.CompleteAsync(OperationStatus.CompletedWithInfo, _rootStep.Summary)
                    .ConfigureAwait(false);

                return;
            }

            await _tracker.CompleteAsync(OperationStatus.Success, Resources.AllFilesDownloaded)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Servers with AutoSync set are handled one after another, each awaited before the next.
        /// The token's registration calls task.Cancel and is disposed with that server's task.
        /// </summary>
        private async Task SynchDistributionServersAsync(CancellationToken cancellationToken)
        {
            if (_filesToSync.Count == 0)
            {
                return;
            }

            DistributionServerModel distributionSource = await RepositoryFactory.Current.CreateInstance<IDistributionServerRepository>()
                .FindModelAsync(cancellationToken)
                .ConfigureAwait(false);

            if (distributionSource is not null)
            {
                foreach (DistributionServer source in distributionSource.Servers.Where(s => s.AutoSync))
                {
                    using (var task = new DataFilesSynchronizationTask(_filesToSync, source.Id))
                    using (cancellationToken.Register(task.Cancel))
                    {
                        // Wraps the task's Begin/End pair so it can be awaited as a Task.
                        await Task.Factory.FromAsync(task.BeginTask, task.EndTask, state: null)
                            .ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Divides by 1024 until the value is below 1024 or the unit reaches TB. Example: 1572864
        /// bytes becomes 1536 KB, then 1.5, giving "1.5 MB" with the current culture's decimal
        /// separator. Larger values stay in TB, and negative values stay in B.
        /// </summary>
        internal static string FormatFileSize(long bytes)
        {
            double size = bytes;
            int unitIndex = 0;
            string[] units = { "B", "KB", "MB", "GB", "TB" };

            while (size >= 1024 && unitIndex + 1 < units.Length)
            {
                size /= 1024;
                unitIndex++;
            }

            return string.Format(CultureInfo.CurrentCulture, "{0:0.##} {1}", size, units[unitIndex]);
        }
    }
}
