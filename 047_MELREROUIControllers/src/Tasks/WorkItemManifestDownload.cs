/*
 * Downloads the manifest from the configured network sources as a work item, reporting status and
 * failures as it goes. RunAsync checks cancellation and download permission, then hands off to
 * DownloadManifestAsync, which stores the status reporter in a field, logs the manifest timestamp
 * and awaits BuildAndStartFileSetAsync. That method passes this instance as both progress
 * receivers, so either Report overload may set Result to Failed during the download. Result
 * becomes Completed only if neither did, and the catalog is then refreshed before Result is
 * returned.
 */
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Engines.Catalog;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Properties;
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// A work item for downloading manifest from network source.
    /// </summary>
    public sealed class WorkItemManifestDownload : WorkItem, IProgress<FileProgressEventArgs>, IProgress<FileSetProgressEventArgs>
    {
        private readonly ConsoleDownloadLocations _downloadSources;
        /// <summary>
        /// Set by DownloadManifestAsync before the download starts, so the per-file Report callback
        /// and the exception handler can send messages; it is null until then.
        /// </summary>
        private IProgress<string> _statusReporter;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkItemManifestDownload"/> class.
        /// </summary>
        /// <param name="downloadSources">The download sources detailing where various remote files reside.</param>
        public WorkItemManifestDownload(ConsoleDownloadLocations downloadSources)
            : base("workItem.manifest.download")
        {
            _downloadSources = downloadSources;
        }

        /// <inheritdoc />
        public override Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));

            // Registration comes first, so a cancellation that is already requested returns
            // Canceled here instead of starting a download.
            Register(cancellationToken);
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return Task.FromResult(Result = ActionResult.Canceled);
            }

            var statusReporter = WorkItem.SelectStatusReporter(state);

            // Without download permission no network call is made; the license message is reported
            // and NotLicensed is returned.
            if (ClientPermissions.CanDownloadNewData)
            {
                return DownloadManifestAsync(statusReporter, cancellationToken);
            }

            Report(statusReporter, Resources.XmlLicenseHasExpired);
            return Task.FromResult(Result = ActionResult.NotLicensed);
        }

        /// <inheritdoc cref="IProgress{FileProgressEventArgs}.Report" />
        public void Report(FileProgressEventArgs value)
        {
            Argument.NotNull(value, nameof(value));

            // Any status other than Downloaded counts as a failure; the message has two lines, the
            // not-downloaded text naming the file, then the reason prefix and the status message.
            if (value.Status != FileDownloadStatusType.Downloaded)
            {
                string msg = string.Format(CultureInfo.CurrentCulture, Resources.FileNotDownloaded_1, value.Subject.CalvavexFileName) + Environment.NewLine + string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.PrefixReason, value.ToStatusMessage());
                Trace.Out().Error(msg);

                // Setting Failed here keeps BuildAndStartFileSetAsync from overwriting Result with
                // Completed.
                Result = ActionResult.Failed;
                Report(_statusReporter, msg);
            }
        }

        /// <inheritdoc cref="IProgress{FileSetProgressEventArgs}.Report" />
        public void Report(FileSetProgressEventArgs value)
        {
            Argument.NotNull(value, nameof(value));

            // The set is judged by whether the manifest file exists at its expected path, not by
            // the reported value; a missing file marks the work item Failed and publishes an error
            // with advice about the download source if an event aggregator is set.
            if (!File.Exists(ProtectCatalog.ManifestPath))
            {
                Result = ActionResult.Failed;

                string msg = string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.XMissingFileYMandatory,
                    PropertiesController.GetApplicationName(),
                    ProtectCatalog.ManifestPath);

                string whatCanBeDone = Resources.WarningDefinitionDownloadSource;

                Trace.Out().Error(msg);
                Trace.Out().Error(whatCanBeDone);
                EventAggregator?.Publish(new ErrorMessage(msg, whatCanBeDone));
            }
        }

        private async Task BuildAndStartFileSetAsync(CancellationToken cancellationToken)
        {
            var downloadSourceBuilder = new DownloadSourceBuilder(_downloadSources);
            var versionsFileSet = DownloadSourceBuilder.CreateVersionsFileSet();

            // The download model is disposed once the set finishes, whether the download completes
            // or throws.
            using (var fileSetDownloadModel = await downloadSourceBuilder.CreateFileSetDownloadAsync(null, versionsFileSet, cancellationToken).ConfigureAwait(false))
            {
                // This instance serves as both progress receivers, so the Report overloads above
                // run during the download; exceptions raised inside it go to HandleException with
                // the stored status reporter.
                await DownloadFactory.DownloadFileSetAsync(fileSetDownloadModel.FileSetDownload, (ex) => HandleException(_statusReporter, ex), this, this, cancellationToken).ConfigureAwait(false);
            }

            // Completed is set only when no progress callback marked the download Failed.
            if (Result != ActionResult.Failed)
            {
                Result = ActionResult.Completed;
            }
        }

        private async Task<ActionResult> DownloadManifestAsync(IProgress<string> statusReporter, CancellationToken cancellationToken)
        {
            try
            {
                // Must be stored before the download starts because the progress callbacks read
                // this field.
                _statusReporter = statusReporter;
                Report(_statusReporter, Resources.DownloadingManifest);

                // Report the manifest's timestamp before the update
                DateTime? manifestTimestampBefore = null;
                // A missing or unreadable manifest throws IOException, which is only logged so the
                // download still runs, with the before timestamp left null.
                try
                {
                    manifestTimestampBefore = ProtectCatalog.CoreFiles.Timestamp;
                }
                catch (IOException ex)
                {
                    Trace.Out().Error(ex, "No manifest");
                }

                Trace.Out().Information("Manifest timestamp before update: {0}", manifestTimestampBefore);

                await BuildAndStartFileSetAsync(cancellationToken).ConfigureAwait(false);

                // Refresh the catalog so the download is reflected
                ProtectCatalog.Refresh();

                // Reading the timestamp again can throw IOException, which the handlers below turn
                // into Failed.
                Trace.Out().Information("Manifest timestamp after update: {0}", ProtectCatalog.CoreFiles.Timestamp);

                return Result;
            }
            catch (IOException ex)
            {
                // Each of the three caught exception types is reported the same way and yields
                // Failed; any other exception type propagates to the caller.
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
