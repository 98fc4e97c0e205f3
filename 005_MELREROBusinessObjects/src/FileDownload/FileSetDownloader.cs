using System;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Engines.Catalog;

namespace MELRERO.BusinessObjects.FileDownload
{
    /// <summary>
    /// Represents a downloader used to gather patch definition files.
    /// </summary>
    public sealed class FileSetDownloader
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileSetDownloader"/> class.
        /// </summary>
        /// <param name="exceptionHandler">Exception handler.</param>
        /// <param name="report">File progress event handler.</param>
        /// <param name="reportCompleted">Process complete event handler.</param>
        public FileSetDownloader(Action<Exception> exceptionHandler, IProgress<FileProgressEventArgs> report, IProgress<FileSetProgressEventArgs> reportCompleted)
        {
            Argument.NotNull(exceptionHandler, nameof(exceptionHandler));

            _exceptionHandler = exceptionHandler;
            _fileProgress = report;
            _processComplete = reportCompleted;
        }

        /// <summary>
        /// Exception handler.
        /// </summary>
        private readonly Action<Exception> _exceptionHandler;

        /// <summary>
        /// File progress event handler.
        /// </summary>
        private readonly IProgress<FileProgressEventArgs> _fileProgress;

        /// <summary>
        /// Process complete event handler.
        /// </summary>
        private readonly IProgress<FileSetProgressEventArgs> _processComplete;

        /// <summary>
        /// Downloads the file set asynchronously.
        /// </summary>
        /// <param name="identity">Security identity for pre-authentication.</param>
        /// <param name="builder">Builder for download source.</param>
        /// <param name="fileSet">Content to download.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Represents the asynchronous operation.</returns>
        public async Task DownloadAsync(WindowsIdentity identity, DownloadSourceBuilder builder, FileSet fileSet, CancellationToken cancellationToken)
        {
            // identity may be null; it is only passed on to the credential lookup.
            Argument.NotNull(builder, nameof(builder));
            Argument.NotNull(fileSet, nameof(fileSet));


            // The model is disposed after the download, together with whatever credential it
            // holds.
            using (var fileSetDownload = await builder.CreateFileSetDownloadAsync(identity, fileSet, cancellationToken).ConfigureAwait(false))
            {
                // Exceptions raised during the download go to the injected handler, and the
                // progress reporters given to the constructor are passed through unchanged.
                await DownloadFactory.DownloadFileSetAsync(fileSetDownload.FileSetDownload, _exceptionHandler, _fileProgress, _processComplete, cancellationToken).ConfigureAwait(false);
            }
        }
    }
}
