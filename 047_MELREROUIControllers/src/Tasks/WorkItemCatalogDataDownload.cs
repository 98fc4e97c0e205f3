/*
 * Downloads catalog data files into the data files directory: first the standard file set, then
 * the prerequisite set, both with the given overwrite behavior. The class is its own progress
 * sink. Per-file reports either record the downloaded name or mark the result Failed. The file-set
 * report decides whether catalog data models must be reloaded and stores that reload task, which
 * the prerequisite download waits for. Result starts as Completed and is lowered to Failed,
 * Canceled or NotLicensed along the way. RunAsync returns it once the work ends.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core;
using MELRERO.Engines.Catalog;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Properties;
using MELRERO.CatalogData;

namespace MELRERO.UI.Controllers.Tasks
{
    public sealed class WorkItemCatalogDataDownload :
        WorkItem,
        IProgress<FileProgressEventArgs>,
        IProgress<FileSetProgressEventArgs>
    {
        /// <summary>
        /// Names of files reported as downloaded; it only grows, so an empty bag at the file-set
        /// report means nothing new was fetched.
        /// </summary>
        private readonly ConcurrentBag<string> _filesDownloaded = new ConcurrentBag<string>();
        private readonly ConsoleDownloadLocations _downloadSources;
        private readonly FileOverwriteBehavior _overwriteBehavior;
        private CancellationToken _cancellationToken;
        private IProgress<string> _statusReporter;
        /// <summary>
        /// Starts as an already completed task, so BuildAndStartFileSetAsync can await it even when
        /// no reload was started.
        /// </summary>
        private Task _reloadTask = Task.FromResult(true);

        /// <summary>
        /// The work item name is the fixed prefix plus the text of the overwrite behavior value,
        /// joined by a dot.
        /// </summary>
        internal WorkItemCatalogDataDownload(
            FileOverwriteBehavior overwriteBehavior,
            ConsoleDownloadLocations downloadSources)
            : base(
                  string.Format(
                      CultureInfo.CurrentCulture,
                      "{0}.{1}",
                      "workItem.catalog.download",
                      overwriteBehavior))
        {
            _overwriteBehavior = overwriteBehavior;
            _downloadSources = downloadSources;
        }

        /// <summary>
        /// Unlike the base version, this also sets Result to Failed, so each exception routed here,
        /// including those from OnDownloadFailed, fails the item.
        /// </summary>
        protected override void HandleException(IProgress<string> statusReporter, Exception ex)
        {
            Argument.NotNull(ex, nameof(ex));

            Trace.Out().Error(ex);
            Result = ActionResult.Failed;
            Report(statusReporter, ex.Message);
        }

        public override Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));

            Register(cancellationToken);
            // Kept for the reload started from the file-set report, which is a progress callback
            // and receives no token of its own.
            _cancellationToken = cancellationToken;

            // An already-canceled token returns Canceled before any licensing check or download.
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();

                return Task.FromResult(Result = ActionResult.Canceled);
            }

            var statusReporter = SelectStatusReporter(state);
            return DownloadAsync(statusReporter, cancellationToken);
        }

        public void Report(FileProgressEventArgs value)
        {
            Argument.NotNull(value, nameof(value));

            // A failed file is logged, reported as a two-line message (file name, then reason),
            // and fails the whole item; successful files only add to the bag.
            if (value.Status != FileDownloadStatusType.Success)
            {
                string message = string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.FileNotDownloaded_1,
                    value.Subject.CalvavexFileName) + Environment.NewLine +
                    string.Format(
                        CultureInfo.CurrentCulture,
                        "{0} {1}",
                        Resources.PrefixReason,
                        value.ToStatusMessage());

                Trace.Out().Error(message);
                Report(_statusReporter, message);

                Result = ActionResult.Failed;
            }
            else
            {
                _filesDownloaded.Add(value.Subject.CalvavexFileName);
                Report(_statusReporter, string.Format(CultureInfo.CurrentCulture, Resources.DownloadedFile_1, value.Subject.CalvavexFileName));
            }
        }

        /// <summary>
        /// Only the standard-set downloader is given this object as its completion reporter, so
        /// only the standard set can start a reload. A reload happens only if at least one
        /// downloaded name is a model source file.
        /// </summary>
        public void Report(FileSetProgressEventArgs value)
        {
            Argument.NotNull(value, nameof(value));

            Report(_statusReporter, value.ToStatusMessage());

            if (_filesDownloaded.IsEmpty)
            {
                Report(_statusReporter, Resources.AllFilesAreUpToDate);
            }
            else if (CatalogDataController.ContainsModelSourceFiles(_filesDownloaded))
            {
                Report(_statusReporter, Resources.ReloadingDefinitions);
                // The task is stored and not awaited here; BuildAndStartFileSetAsync awaits it
                // between the two file sets.
                _reloadTask = CatalogDataController.ReloadCatalogDataModelsAsync(_cancellationToken);
            }
        }

        private async Task BuildAndStartFileSetAsync(CancellationToken cancellationToken)
        {
            var builder = new DownloadSourceBuilder(_downloadSources);

            var standardFileSet = DownloadSourceBuilder.CreateStandardFileSet(
                PropertiesController.DataFilesDirectory,
                _overwriteBehavior);

            await new FileSetDownloader(OnDownloadFailed, this, this)
                .DownloadAsync(identity: null, builder, standardFileSet, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);

            // The prerequisite set starts only after any reload has finished, and a faulted reload
            // throws here into the caller's catch blocks.
            await _reloadTask.ConfigureAwait(continueOnCapturedContext: false);

            var prerequisiteDownloader = new FileSetDownloader(
                    OnDownloadFailed,
                    report: this,
                    reportCompleted: null);

            var prerequisiteFileSet = DownloadSourceBuilder.CreatePrerequisiteFileSet(
                PropertiesController.DataFilesDirectory,
                _overwriteBehavior);

            await prerequisiteDownloader
                .DownloadAsync(
                    identity: null,
                    builder,
                    fileSet: prerequisiteFileSet,
                    cancellationToken: cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task<ActionResult> DownloadAsync(IProgress<string> statusReporter, CancellationToken cancellationToken)
        {
            try
            {
                // Set before any work, so later paths can only change it to Canceled, Failed or
                // NotLicensed. Any exception type not caught below propagates to the caller.
                Result = ActionResult.Completed;

                if (ClientPermissions.CanDownloadNewData)
                {
                    // A false return means the item ended canceled.
                    if (!await DownloadCoreDataFilesAsync(statusReporter, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
                    {
                        Result = ActionResult.Canceled;
                    }
                }
                else
                {
                    Result = ActionResult.NotLicensed;
                    Report(statusReporter, Resources.XmlLicenseHasExpired);
                }
            }
            catch (IOException ex)
            {
                HandleException(statusReporter, ex);
            }
            catch (InvalidOperationException ex)
            {
                HandleException(statusReporter, ex);
            }
            catch (FormatException ex)
            {
                HandleException(statusReporter, ex);
            }
            catch (AggregateException ex)
            {
                HandleException(statusReporter, ex);
            }

            return Result;
        }

        /// <summary>
        /// Returns the opposite of Canceled. Download exceptions of the listed types set Failed and
        /// are logged without a status message, yet still return true. An
        /// OperationCanceledException cancels the item, so the caller records Canceled.
        /// </summary>
        private async Task<bool> DownloadCoreDataFilesAsync(IProgress<string> statusReporter, CancellationToken cancellationToken)
        {
            ProtectCatalog.Refresh();

            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();

                return false;
            }

            // Stored before any download starts, because the Report callbacks and OnDownloadFailed
            // read the field instead of a parameter.
            _statusReporter = statusReporter;
            Report(statusReporter, Resources.DownloadingLatestCoreFiles);

            if (!Canceled)
            {
                try
                {
                    await BuildAndStartFileSetAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                }
                catch (IOException ex)
                {
                    Result = ActionResult.Failed;
                    Trace.Out().Error(ex, "cannot download fileset");
                }
                catch (Win32Exception ex)
                {
                    Result = ActionResult.Failed;
                    Trace.Out().Error(ex, "cannot download fileset");
                }
                catch (InvalidOperationException ex)
                {
                    Result = ActionResult.Failed;
                    Trace.Out().Error(ex);
                }
                catch (CryptographicException ex)
                {
                    Result = ActionResult.Failed;
                    Trace.Out().Error(ex);
                }
                catch (XmlException ex)
                {
                    Result = ActionResult.Failed;
                    Trace.Out().Error(ex);
                }
                catch (OperationCanceledException)
                {
                    Cancel();
                }
            }

            return !Canceled;
        }

        /// <summary>
        /// Passed to both downloaders; it goes through the overriding HandleException, so each
        /// failure it receives sets Result to Failed.
        /// </summary>
        private void OnDownloadFailed(Exception ex)
        {
            HandleException(_statusReporter, ex);
        }
    }
}
