/*
 * Downloads the patch catalog's delta files named in the loaded catalog manifest, applies them and
 * removes the delta folder, turning download progress into status text. RunAsync stops early on
 * cancellation, picks a status reporter from the state bag and checks download permission,
 * answering NotLicensed when it is missing. DownloadDeltasAsync stores the reporter in
 * _statusReporter before the download starts, because the two Report callbacks, which
 * DownloadFactory invokes with this object as both progress sinks, read only that field. A failed
 * file sets Result to Failed from its callback, and the final result keeps that value instead of
 * Completed.
 */
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core;
using MELRERO.Engines.Catalog;
using MELRERO.Licensing.Protect;
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// Implementing both progress interfaces lets one instance be passed twice to
    /// DownloadFactory.DownloadFileSetAsync, once for each kind of progress.
    /// </summary>
    internal sealed class WorkItemPatchCatalogDeltaDownloadAndApply : WorkItem, IProgress<FileProgressEventArgs>, IProgress<FileSetProgressEventArgs>
    {
        private readonly ConsoleDownloadLocations _downloadSources;
        /// <summary>
        /// Null until DownloadDeltasAsync assigns it; a callback that ran before then would pass
        /// null on to the base Report.
        /// </summary>
        private IProgress<string>? _statusReporter;

        public WorkItemPatchCatalogDeltaDownloadAndApply(ConsoleDownloadLocations downloadSources) : base("workItem.catalog.download.patchDeltas")
            => _downloadSources = downloadSources;

        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));
            Register(cancellationToken);

            // Returns Canceled before the reporter is chosen or permissions are read.
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return Result = ActionResult.Canceled;
            }

            var statusReporter = SelectStatusReporter(state);

            if (ClientPermissions.CanDownloadNewData)
            {
                return await DownloadDeltasAsync(statusReporter, cancellationToken).ConfigureAwait(false);
            }

            Result = ActionResult.NotLicensed;
            Report(statusReporter, Properties.Resources.XmlLicenseHasExpired);
            return Result;
        }

        public void Report(FileProgressEventArgs value)
        {
            Argument.NotNull(value, nameof(value));

            // A default Status means the file arrived; only other statuses produce a message, and
            // a successful file reports nothing here.
            if (value.Status != default)
            {
                var badFileDownloadMessage = string.Format(CultureInfo.CurrentCulture, Properties.Resources.FileNotDownloaded_1, value.Subject.CalvavexFileName) +
                    Environment.NewLine + string.Format(CultureInfo.CurrentCulture, "{0} {1}", Properties.Resources.PrefixReason, value.ToStatusMessage());

                Trace.Out().Error(badFileDownloadMessage);

                // the iProgress reporter thread is not the main thread, so we need to show the exception on the main thread or we'll get a cross threaded execption
                Result = ActionResult.Failed;
                Report(_statusReporter, badFileDownloadMessage);
            }
        }

        public void Report(FileSetProgressEventArgs value)
        {
            Argument.NotNull(value, nameof(value));
            Report(_statusReporter, value.ToStatusMessage());
        }

        private async Task BuildAndStartFileSetAsync(CancellationToken cancellationToken)
        {
            // Without a relative delta path or any listed delta, nothing is downloaded, applied or
            // cleaned, and DownloadDeltasAsync still returns Completed.
            if (string.IsNullOrEmpty(ProtectCatalog.WindowsPatchCatalogFile.DeltaClientRelativePath) || ProtectCatalog.WindowsPatchCatalogFile.Deltas.Count == 0)
            {
                Trace.Out().Warning("No deltas defined in the manifest.");
                return;
            }

            var deltaSet = DeltaFileSet.CreateDeltaFileSet(STEnvironment.DataFilesDirectory, ProtectCatalog.WindowsPatchCatalogFile.DeltaClientRelativePath, ProtectCatalog.WindowsPatchCatalogFile.Deltas, alwaysDownload: false);

            // The download model is disposed as soon as the file set finishes, before the deltas
            // are applied.
            using (var fileSetDownloadModel = await new DownloadSourceBuilder(_downloadSources).CreateFileSetDownloadAsync(identity: null, deltaSet, cancellationToken).ConfigureAwait(false))
            {
                // Errors handed to the callback go to HandleException with the stored reporter;
                // per-file outcomes arrive through the Report overloads.
                await DownloadFactory.DownloadFileSetAsync(fileSetDownloadModel.FileSetDownload, ex => HandleException(_statusReporter, ex), this, this, cancellationToken).ConfigureAwait(false);
            }
            // Deltas are applied only after the download returns, and the delta destination
            // directory is cleaned only after ApplyDeltas returns, so cleaning never runs ahead of
            // applying.
            DeltaFileSetDownload.ApplyDeltas();
            DeltaFileSetDownload.CleanDeltaDirectory(deltaSet.DestinationDirectory);
        }

        private async Task<ActionResult> DownloadDeltasAsync(IProgress<string>? statusReporter, CancellationToken cancellationToken)
        {
            try
            {
                _statusReporter = statusReporter;
                Report(_statusReporter, string.Format(CultureInfo.CurrentCulture, Properties.Resources.DownloadingDeltas_1, ProtectCatalog.WindowsPatchCatalogFile.Name));
                await BuildAndStartFileSetAsync(cancellationToken).ConfigureAwait(false);
                // Failed is kept if a file failure set Result to Failed during the download.
                return Result = Result == ActionResult.Failed ? ActionResult.Failed : ActionResult.Completed;
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                // Each of the four caught exception types is reported through HandleException and
                // ends the task as Failed; any other exception type propagates to the caller of
                // RunAsync.
                HandleException(statusReporter, ex);
                return Result = ActionResult.Failed;
            }
            catch (System.IO.IOException ex)
            {
                HandleException(statusReporter, ex);
                return Result = ActionResult.Failed;
            }
            catch (InvalidOperationException ex)
            {
                HandleException(statusReporter, ex);
                return Result = ActionResult.Failed;
            }
            catch (FormatException ex)
            {
                HandleException(statusReporter, ex);
                return Result = ActionResult.Failed;
            }
        }
    }
}
