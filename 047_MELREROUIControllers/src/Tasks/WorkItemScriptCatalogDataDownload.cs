/*
 * Downloads the script catalog file set into the data files directory, optionally calling
 * ProtectCatalog.Refresh first, and turns download progress into status text. Control runs through
 * RunAsync, DownloadAsync, DownloadScriptCatalogAsync and then BuildAndStartFileSetAsync, which
 * passes this object to DownloadFactory as both progress sinks. DownloadScriptCatalogAsync stores
 * the status reporter in _statusReporter before the download starts, because the callbacks read
 * only that field. Successful files are gathered in _filesDownloaded so the set-level callback can
 * tell when nothing new arrived, and failures set Result to Failed, which RunAsync keeps unless
 * the task was canceled.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core;
using MELRERO.Engines.Catalog;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Tasks
{
    internal sealed class WorkItemScriptCatalogDataDownload : WorkItem, IProgress<FileProgressEventArgs>, IProgress<FileSetProgressEventArgs>
    {
        private readonly ConsoleDownloadLocations _downloadSources;
        private readonly bool _reloadCoreFileOptions;
        /// <summary>
        /// Only its emptiness is read; the concurrent bag accepts adds from callbacks on any
        /// thread.
        /// </summary>
        private readonly ConcurrentBag<string> _filesDownloaded = new ConcurrentBag<string>();
        private IProgress<string>? _statusReporter;

        public WorkItemScriptCatalogDataDownload(bool reloadCoreFileOptions, ConsoleDownloadLocations downloadSources) : base("workItem.catalog.download.calmeRios")
        {
            _reloadCoreFileOptions = reloadCoreFileOptions;
            _downloadSources = downloadSources;
        }

        /// <summary>
        /// Every exception routed here, from the catch blocks or from the download factory's error
        /// callback, is logged, fails the task and shows its message.
        /// </summary>
        protected override void HandleException(IProgress<string>? statusReporter, Exception ex)
        {
            Argument.NotNull(ex, nameof(ex));
            Trace.Out().Error(ex);
            Result = ActionResult.Failed;
            Report(statusReporter, ex.Message);
        }

        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));
            Register(cancellationToken);

            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return Result = ActionResult.Canceled;
            }

            var statusReporter = SelectStatusReporter(state);

            if (ClientPermissions.CanDownloadNewData)
            {
                // A download that fails or is canceled leaves Result as Failed or canceled only if
                // it was set there; otherwise the task ends as Completed.
                await DownloadAsync(statusReporter, cancellationToken).ConfigureAwait(false);

                // For example, a file whose status is not default sets Failed in Report, so the
                // task ends Failed unless Canceled is also true, which takes precedence.
                Result = Canceled ? ActionResult.Canceled : Result == ActionResult.Failed ? ActionResult.Failed : ActionResult.Completed;
            }
            else
            {
                Result = ActionResult.Failed;
                Report(statusReporter, Resources.XmlLicenseHasExpired);
            }

            return Result;
        }

        public void Report(FileProgressEventArgs value)
        {
            Argument.NotNull(value, nameof(value));

            // A default status marks a successful file, which is recorded and announced; any other
            // status fails the task.
            if (value.Status == default)
            {
                _filesDownloaded.Add(value.Subject.CalvavexFileName);
                Report(_statusReporter, string.Format(CultureInfo.CurrentCulture, Resources.DownloadedFile_1, value.Subject.CalvavexFileName));
            }
            else
            {
                var badFileDownloadMessage = string.Format(CultureInfo.CurrentCulture, Resources.FileNotDownloaded_1, value.Subject.CalvavexFileName) +
                    Environment.NewLine + string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.PrefixReason, value.ToStatusMessage());

                Trace.Out().Error(badFileDownloadMessage);
                Report(_statusReporter, badFileDownloadMessage);
                Result = ActionResult.Failed;
            }
        }

        public void Report(FileSetProgressEventArgs value)
        {
            Argument.NotNull(value, nameof(value));

            Report(_statusReporter, value.ToStatusMessage());

            // If the set finishes without any successful file report, an up-to-date message
            // follows the set summary.
            if (_filesDownloaded.IsEmpty)
            {
                Report(_statusReporter, Resources.AllFilesAreUpToDate);
            }
        }

        private async Task BuildAndStartFileSetAsync(CancellationToken cancellationToken)
        {
            var fileSetDownloadBuilder = new DownloadSourceBuilder(_downloadSources);

            // The model is disposed right after the file set download returns.
            using (var fileSetDownloadBuilderModel = await fileSetDownloadBuilder.CreateFileSetDownloadAsync(identity: null, DownloadSourceBuilder.CreateScriptCatalogFileSet(PropertiesController.DataFilesDirectory), cancellationToken).ConfigureAwait(false))
            {
                await DownloadFactory.DownloadFileSetAsync(fileSetDownloadBuilderModel.FileSetDownload, ex => HandleException(_statusReporter, ex), this, this, cancellationToken).ConfigureAwait(false);
            }
        }

        private async Task DownloadAsync(IProgress<string>? statusReporter, CancellationToken cancellationToken)
        {
            try
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    Cancel();
                    return;
                }

                // DownloadScriptCatalogAsync returns false only when Canceled is true, so this
                // Failed is replaced by Canceled in RunAsync, which checks Canceled first.
                if (!await DownloadScriptCatalogAsync(statusReporter, cancellationToken).ConfigureAwait(false))
                {
                    // Failed.
                    Result = ActionResult.Failed;
                }
            }
            catch (System.IO.IOException ex)
            {
                // Exceptions other than these three types propagate out of RunAsync without
                // setting Result.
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
        }

        private async Task<bool> DownloadScriptCatalogAsync(IProgress<string>? statusReporter, CancellationToken cancellationToken)
        {
            if (_reloadCoreFileOptions)
            {
                ProtectCatalog.Refresh();
            }

            // Returning true after Cancel() keeps DownloadAsync from setting Failed; RunAsync then
            // decides the outcome from Canceled.
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return true;
            }

            _statusReporter = statusReporter;
            Report(statusReporter, Resources.DownloadingCalmeRios);

            // Canceled is checked again after the status report, and false is returned before any
            // download starts.
            if (Canceled)
            {
                return false;
            }

            try
            {
                await BuildAndStartFileSetAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (System.IO.IOException ex)
            {
                // An IOException from the download is logged and fails the task without a status
                // message; IOExceptions raised earlier in this method reach the catch in
                // DownloadAsync instead.
                Result = ActionResult.Failed;
                Trace.Out().Error(ex, "cannot download fileset");
            }
            return !Canceled;
        }
    }
}
