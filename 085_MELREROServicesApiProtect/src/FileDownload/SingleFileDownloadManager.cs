/*
 * Tracks a single patch file download and reports it as an operation status. The constructor
 * captures a cloned Windows identity, a fresh cancellation source and the file's size and name.
 * DownloadAsync runs as that identity, builds the download source and passes this instance as both
 * progress and completion receiver to SingleFileDownloadTaskFactory. The Report callbacks update
 * the byte count and error text, while DownloadAsync sets the end time and final status.
 * ToOperationStatusAsync reads these fields to build a status with a percentage and a link.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Data.CatalogData;
using MELRERO.Engines.Catalog;
using MELRERO.Services.Api.Protect.Models;

namespace MELRERO.Services.Api.Protect.FileDownload
{
    /// <summary>
    /// Implements both IProgress interfaces so one instance receives byte counts during the
    /// transfer and the outcome when it ends.
    /// </summary>
    sealed class SingleFileDownloadManager : IDisposable, IOperation, IProgress<DownloadProgressChangedEventArgs>, IProgress<AsyncCompletedEventArgs>
    {
        readonly ContentCultureInfo _catalogCulture;

        readonly DateTime _created;

        readonly DownloadableFile _downloadableFile;

        readonly string _fileName;

        readonly long _fileSize;

        readonly Guid _id;

        readonly Guid _patchId;

        /// <summary>
        /// Cancelled by CancelAsync and by Dispose, then set to null by Dispose, so CancelAsync
        /// does nothing once the manager is disposed.
        /// </summary>
        CancellationTokenSource _cts;

        DateTime _ended;

        string _errorMessage;

        SingleFileDownload _singleFileDownload;

        /// <summary>
        /// Starts as the status given to the constructor and is overwritten only by DownloadAsync.
        /// </summary>
        PatchDownloadStatus _status;

        /// <summary>
        /// Written by the progress callback and reset to 0 on a download error, so PercentComplete
        /// then reports 0.
        /// </summary>
        long _totalBytesReceived;

        WindowsIdentity _windowsIdentity;

        internal SingleFileDownloadManager(WindowsIdentity windowsIdentity, Guid id, Guid patchId, PatchDownloadStatus status, ContentCultureInfo catalogCulture, DownloadableFile downloadableFile)
        {
            // The clone gives this instance its own identity object, which Dispose releases
            // without touching the caller's instance.
            _windowsIdentity = (WindowsIdentity) windowsIdentity.Clone();
            _cts = new CancellationTokenSource();
            _catalogCulture = catalogCulture;
            _created = DateTime.UtcNow;
            _fileSize = downloadableFile.FileSize;
            _id = id;
            _patchId = patchId;
            _fileName = downloadableFile.CalvavexFileName;
            _status = status;
            _downloadableFile = downloadableFile;
        }

        internal ContentCultureInfo ContentCultureInfo => _catalogCulture;

        internal DateTime Created => _created;

        internal DateTime Ended => _ended;

        internal string ErrorMessage => _errorMessage;

        internal long FileBytesReceived => _totalBytesReceived;

        internal long FileSize => _fileSize;

        internal Guid Id => _id;

        internal Guid PatchId => _patchId;

        internal PatchDownloadStatus Status => _status;

        /// <summary>
        /// Each resource is nulled after release, so a second call does nothing; the token is
        /// cancelled before disposal so a running download is signalled first.
        /// </summary>
        public void Dispose()
        {
            var cts = _cts;

            if (cts != null)
            {
                cts.Cancel();
                cts.Dispose();
                _cts = null;
            }

            if (_singleFileDownload != null)
            {
                _singleFileDownload.Dispose();
                _singleFileDownload = null;
            }

            if (_windowsIdentity != null)
            {
                _windowsIdentity.Dispose();
                _windowsIdentity = null;
            }
        }

        /// <summary>
        /// Only signals the token; the status changes later, when DownloadAsync observes the
        /// cancellation.
        /// </summary>
        public Task CancelAsync(ApiController apiController, Guid? runAsCredentialId, CancellationToken cancellationToken)
        {
            _cts?.Cancel();
            return Task.CompletedTask;
        }

        public Task<OperationStatus> ToOperationStatusAsync(ApiController controller, CancellationToken cancellation)
        {
            return Task.FromResult(CreatePatchDownloadsOperationStatus(controller, this));
        }

        /// <summary>
        /// A cancellation is only logged here because DownloadAsync sets the Canceled status; an
        /// error clears the byte count and keeps the message for the Failed status.
        /// </summary>
        public void Report(AsyncCompletedEventArgs value)
        {
            Argument.NotNull(value, nameof(value));

            if (value.Cancelled)
            {
                Trace.Out().Verbose("Download '{0}' cancelled.", _fileName);
            }
            else if (value.Error != null)
            {
                Trace.Out().Error(value.Error);
                _totalBytesReceived = 0;
                _errorMessage = value.Error.Message;
            }
        }

        public void Report(DownloadProgressChangedEventArgs value)
        {
            Argument.NotNull(value, nameof(value));

            _totalBytesReceived = value.BytesReceived;
        }

        internal async Task DownloadAsync(bool isLocal)
        {
            try
            {
                // The download source is created and the transfer run while acting as the stored
                // identity; isLocal is passed to the run-as context.
                using (var context = RunAsContext.Create(_windowsIdentity, isLocal, null))
                {
                    // Stored in a field so Dispose can release the download object on every path
                    // that reaches the finally block.
                    _singleFileDownload = await CreateSingleFileDownloadAsync(context.RunAsIdentity, _downloadableFile, _cts.Token).ConfigureAwait(continueOnCapturedContext: false);

                    // With no download source the method returns early, and _ended and _status
                    // keep their earlier values.
                    if (_singleFileDownload == null)
                        return;

                    await SingleFileDownloadTaskFactory.DownloadFileAsync(_singleFileDownload, this, this, _cts.Token).ConfigureAwait(continueOnCapturedContext: false);
                }

                // Cancellation does not reach this point as an exception, so the final status is
                // read from the download object itself.
                _ended = DateTime.UtcNow;
                _status = ToFinalPatchDownloadStatus(_singleFileDownload);
            }
            catch (OperationCanceledException)
            {
                _ended = DateTime.UtcNow;
                _status = PatchDownloadStatus.Canceled;
            }
            catch (System.IO.IOException ioEx)
            {
                // Like the other failure paths this one records the end time.
                _ended = DateTime.UtcNow;
                Trace.Out().Error(ioEx);
                _status = PatchDownloadStatus.Failed;
                _errorMessage = ioEx.Message;
            }
            catch (Exception ex)
            {
                // Critical exceptions propagate without recording an end time, though the finally
                // block still disposes.
                if (ex.IsCritical())
                    throw;

                _ended = DateTime.UtcNow;
                _status = PatchDownloadStatus.Failed;
                _errorMessage = ex.Message;
                Trace.Out().Error(ex);
            }
            finally
            {
                // Releases the token source, download object and identity; the status fields stay
                // readable afterwards for ToOperationStatusAsync.
                Dispose();
            }
        }

        static OperationStatus CreatePatchDownloadsOperationStatus(ApiController controller, SingleFileDownloadManager state)
        {
            var operationState = ToOperationState(state.Status);

            // A failed operation carries the stored error message and no percentage.
            if (operationState == OperationState.Failed)
            {
                return new OperationStatus(Operation.PatchDownload, state.Created, state.Ended, operationState, null, CreatePatchDownloadsUri(controller, state), new OperationError(state.ErrorMessage));
            }

            // Cancelled jobs report no percentage.
            return new OperationStatus(Operation.PatchDownload, state.Created, state.Ended, operationState, operationState == OperationState.Canceled ? default(int?) : PercentComplete(state), CreatePatchDownloadsUri(controller, state));
        }

        static Uri CreatePatchDownloadsUri(ApiController controller, SingleFileDownloadManager state)
        {
            if (controller == null)
                return null;

            // With no controller there is no request context to build a link, so the status
            // carries a null URI.
            return new Uri(controller.Url.Link("v1.0_PatchDownloads_Id", new { id = state.PatchId, cultureId = state.ContentCultureInfo.Name }));
        }

        static async Task<SingleFileDownload> CreateSingleFileDownloadAsync(WindowsIdentity identity, DownloadableFile downloadableFile, CancellationToken cancellationToken)
        {
            // Download locations are created for each call, and the source writes into
            // STEnvironment.PatchDirectory.
            var locations = await ConsoleDownloadLocations.CreateAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            var builder = new DownloadSourceBuilder(locations);

            return await builder.CreatePatchDownloadAsync(identity, STEnvironment.PatchDirectory, downloadableFile, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        }

        static int? PercentComplete(SingleFileDownloadManager state)
        {
            // A Downloaded status always reports 100, even when the last progress event reported
            // fewer bytes.
            if (state.Status == PatchDownloadStatus.Downloaded)
                return 100;

            if (state.FileBytesReceived != 0)
                return (int) ((double) state.FileBytesReceived * 100 / state.FileSize);

            return 0;
        }

        /// <summary>
        /// Maps the download object's status after its task ends; states that are still in
        /// progress, and any unlisted value, map to Active.
        /// </summary>
        static PatchDownloadStatus ToFinalPatchDownloadStatus(SingleFileDownload singleFileDownload)
        {
            switch (singleFileDownload.Status)
            {
                case SingleDownloadStatus.Canceling:
                case SingleDownloadStatus.Cancelled:
                    return PatchDownloadStatus.Canceled;
                case SingleDownloadStatus.Error:
                case SingleDownloadStatus.HttpError:
                    return PatchDownloadStatus.Failed;
                case SingleDownloadStatus.NotStarted:
                case SingleDownloadStatus.Downloading:
                case SingleDownloadStatus.VerifyHash:
                    return PatchDownloadStatus.Active;
                case SingleDownloadStatus.Complete:
                    return PatchDownloadStatus.Downloaded;
                default:
                    return PatchDownloadStatus.Active;
            }
        }

        /// <summary>
        /// Unlike ToFinalPatchDownloadStatus, any unlisted status maps to Failed here rather than
        /// to a running state.
        /// </summary>
        static OperationState ToOperationState(PatchDownloadStatus status)
        {
            switch (status)
            {
                case PatchDownloadStatus.Canceled:
                    return OperationState.Canceled;
                case PatchDownloadStatus.DownloadUnavailable:
                case PatchDownloadStatus.Failed:
                    return OperationState.Failed;
                case PatchDownloadStatus.Active:
                case PatchDownloadStatus.DownloadAvailable:
                    return OperationState.Running;
                case PatchDownloadStatus.Downloaded:
                    return OperationState.Succeeded;
                default:
                    return OperationState.Failed;
            }
        }
    }
}//end of namespace MELRERO.Services.Api.Protect.FileDownload
