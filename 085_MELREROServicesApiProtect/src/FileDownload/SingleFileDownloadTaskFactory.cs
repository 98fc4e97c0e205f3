/*
 * Turns an event-based SingleFileDownload into an awaitable task. It subscribes completion and
 * progress handlers, starts the download and then awaits a TaskCompletionSource that only the
 * completion handler settles: a result on success or cancellation, an exception on error. The
 * cancellation token is wired to the download's Cancel, and the finally block removes the handlers
 * and the registration whatever the outcome.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Engines.Catalog;

namespace MELRERO.Services.Api.Protect.FileDownload
{
    static class SingleFileDownloadTaskFactory
    {
        internal static async Task DownloadFileAsync(SingleFileDownload singleFiledownload, IProgress<DownloadProgressChangedEventArgs> progress, IProgress<AsyncCompletedEventArgs> progressComplete, CancellationToken cancellationToken)
        {
            // RunContinuationsAsynchronously keeps the awaiting code from running inline on the
            // thread that raises the completion event during SetResult.
            var taskCompletion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

#pragma warning disable IDE0039 // Use local function
            // Routes cancellation of the token into the download's own Cancel method rather than
            // abandoning the await.
            var registration = cancellationToken.Register(singleFiledownload.Cancel);
#pragma warning restore IDE0039 // Use local function

            try
            {
                // Handlers are attached before StartAsync so no event raised at start-up is
                // missed.
                singleFiledownload.DownloadFileCompleted += DownloadFileCompletedHandler;
                singleFiledownload.DownloadProgressChanged += DownloadProgressChangedHandler;
                singleFiledownload.StartAsync();

                await taskCompletion.Task.ConfigureAwait(continueOnCapturedContext: false);
            }
            finally
            {
                singleFiledownload.DownloadFileCompleted -= DownloadFileCompletedHandler;
                singleFiledownload.DownloadProgressChanged -= DownloadProgressChangedHandler;
                // Once the registration is disposed, later cancellation of the token (as the
                // manager's Dispose does) no longer calls Cancel on this download.
                registration.Dispose();
            }

            void DownloadFileCompletedHandler(object sender, AsyncCompletedEventArgs args)
            {
                // The receiver is told first, so the manager has stored any error message before
                // the awaiting task resumes.
                progressComplete?.Report(args);

                if (args.Cancelled || args.Error != null)
                {
                    // A partial temporary file is removed only when the download was cancelled or
                    // failed.
                    TryDeleteFile(singleFiledownload.LocalTemporaryFile);
                }

                if (args.Cancelled)
                {
                    Trace.Out().Verbose("Download '{0}' cancelled.", singleFiledownload.FileInfo.CalvavexFileName);
                    // Cancellation completes the task normally with false, so the awaiting code
                    // reads the final status from the download object instead of catching an
                    // exception.
                    taskCompletion.SetResult(false);
                }
                else if (args.Error != null)
                {
                    Trace.Out().Error(args.Error);
                    // The error is rethrown to the awaiter, where the manager's catch blocks
                    // record it as Failed.
                    taskCompletion.SetException(args.Error);
                    singleFiledownload.Cancel();
                }
                else
                    taskCompletion.SetResult(true);
            }

            void DownloadProgressChangedHandler(object sender, DownloadProgressChangedEventArgs args)
            {
                progress?.Report(args);
            }
        }

        /// <summary>
        /// IO, access and path exceptions are caught and logged; other exceptions from File.Delete
        /// reach the completion handler.
        /// </summary>
        static void TryDeleteFile(string file)
        {
            try
            {
                File.Delete(file);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                Trace.Out().Error(ex);
            }
        }
    }
}//end of namespace MELRERO.Services.Api.Protect.FileDownload
