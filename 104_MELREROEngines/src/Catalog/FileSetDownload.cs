/*
 * Downloads the files of a set, each into a temporary file that is only moved over its target once
 * it passes the file's integrity check, and reports the outcome per file and per set. A
 * FileSetDownload makes one SingleFileDownload per file of the set and runs them one after
 * another, retrying failed attempts and stopping early on cancellation. Each SingleFileDownload
 * turns the WebClient's completion event into a status, and DownloadAsync turns that event into a
 * task. DownloadFactory wraps the whole set in an optional machine-wide mutex, named by the set's
 * MutexId, and converts the count of failures or any exception into one FileSetProgressEventArgs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Core.Security;

namespace MELRERO.Engines.Catalog
{
    /// <summary>
    /// Downloads one file from its source (the file's own URI, or the file name under a source
    /// folder), into a temporary file that replaces the target once it passes the file's check.
    /// </summary>
    public sealed class SingleFileDownload : IDisposable
    {
        /// <summary>
        /// One WebClient per file, reused by every retry attempt and released by Dispose.
        /// </summary>
        private readonly WebClient _client = new WebClient();
        /// <summary>
        /// Null until StartAsync runs; until then LocalTemporaryFile derives the same path from
        /// DestinationPath.
        /// </summary>
        private string _temporaryPath;

        public SingleFileDownload(DownloadableFile fileInfo, string destinationDirectory)
            : this(fileInfo, destinationDirectory, (Uri)null)
        {
        }

        public SingleFileDownload(DownloadableFile fileInfo, string destinationDirectory, Uri sourceDirectory)
        {
            FileInfo = fileInfo ?? throw new ArgumentNullException(nameof(fileInfo));
            DestinationDirectory = destinationDirectory ?? throw new ArgumentNullException(nameof(destinationDirectory));
            Source = sourceDirectory == null
                ? fileInfo.DownloadUri
                : new Uri(sourceDirectory.IsAbsoluteUri ? sourceDirectory.AbsoluteUri.TrimEnd('/') + "/" + Uri.EscapeDataString(fileInfo.CalvavexFileName)
                                                        : Path.Combine(sourceDirectory.OriginalString, fileInfo.CalvavexFileName));
            // Keeps the latest byte count so FileSetDownload.TotalBytesTransferred can sum it
            // across files, then forwards the event with this object as sender.
            _client.DownloadProgressChanged += (sender, e) =>
            {
                BytesReceived = e.BytesReceived;
                DownloadProgressChanged?.Invoke(this, e);
            };
            _client.DownloadFileCompleted += OnCompleted;
        }

        /// <summary>Downloads from a named source (custom folder or distribution server), with its credential when it has one.</summary>
        public SingleFileDownload(DownloadableFile fileInfo, string destinationDirectory, DownloadSource source)
            : this(fileInfo, destinationDirectory, source?.Location)
        {
            // Without a credential the client keeps whatever Credentials it already has.
            if (source?.Credential != null)
            {
                Credentials = new NetworkCredential(source.Credential.UserName, source.Credential.Password.FromSecureData());
            }
        }

        public DownloadableFile FileInfo { get; }

        public string DestinationDirectory { get; }

        public Uri Source { get; }

        public string DestinationPath => Path.Combine(DestinationDirectory, FileInfo.CalvavexFileName);

        public SingleDownloadStatus Status { get; private set; }

        /// <summary>
        /// NotStarted counts as neither busy nor done.
        /// </summary>
        public bool IsBusy => Status == SingleDownloadStatus.Downloading || Status == SingleDownloadStatus.VerifyHash || Status == SingleDownloadStatus.Canceling;

        public bool IsDone => Status == SingleDownloadStatus.Downloaded || Status == SingleDownloadStatus.Cancelled || Status == SingleDownloadStatus.Error || Status == SingleDownloadStatus.HttpError;

        /// <summary>Where the file is written while it downloads.</summary>
        public string LocalTemporaryFile => _temporaryPath ?? DestinationPath + ".download";

        public long BytesReceived { get; private set; }

        public Exception Error { get; private set; }

        public ICredentials Credentials
        {
            get => _client.Credentials;
            set => _client.Credentials = value;
        }

        public event DownloadProgressChangedEventHandler DownloadProgressChanged;

        public event AsyncCompletedEventHandler DownloadFileCompleted;

        /// <summary>Starts the download; completion is reported by <see cref="DownloadFileCompleted"/>.</summary>
        public void StartAsync()
        {
            if (Source == null)
            {
                // With no source the failure is raised at once, on the caller's thread, before
                // anything is written to disk.
                Status = SingleDownloadStatus.Error;
                Error = new InvalidOperationException("The file '" + FileInfo.CalvavexFileName + "' has no download source.");
                DownloadFileCompleted?.Invoke(this, new AsyncCompletedEventArgs(Error, false, null));
                return;
            }
            // The folder must exist before WebClient can create the temporary file in it.
            Directory.CreateDirectory(DestinationDirectory);
            _temporaryPath = DestinationPath + ".download";
            Status = SingleDownloadStatus.Downloading;
            // The file goes to "<name>.download" so a failed or cancelled attempt never overwrites
            // an existing good copy.
            _client.DownloadFileAsync(Source, _temporaryPath);
        }

        /// <summary>Downloads and waits for the outcome.</summary>
        public Task<SingleDownloadStatus> DownloadAsync(CancellationToken cancellationToken)
        {
            // Bridges the event-based client to a task whose result is the final status.
            var completion = new TaskCompletionSource<SingleDownloadStatus>();
            // The handler refers to itself so it can unsubscribe; otherwise a later retry on the
            // same object would also fire the handlers of earlier attempts.
            AsyncCompletedEventHandler handler = null;
            handler = (sender, e) =>
            {
                DownloadFileCompleted -= handler;
                completion.TrySetResult(Status);
            };
            // Subscribed before StartAsync because StartAsync can raise the completion event
            // synchronously when there is no source.
            DownloadFileCompleted += handler;
            // Cancel only acts while the status is Downloading, so a token fired in any other
            // state has no effect.
            cancellationToken.Register(Cancel);
            StartAsync();
            return completion.Task;
        }

        public void Cancel()
        {
            if (Status == SingleDownloadStatus.Downloading)
            {
                Status = SingleDownloadStatus.Canceling;
                _client.CancelAsync();
            }
        }

        /// <summary>
        /// Maps the client's outcome onto Status and always raises DownloadFileCompleted last,
        /// after the temporary file has been moved or removed.
        /// </summary>
        private void OnCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                Status = SingleDownloadStatus.Cancelled;
                TryDelete(_temporaryPath);
            }
            else if (e.Error != null)
            {
                Error = e.Error;
                // A WebException, which covers HTTP and network failures, becomes HttpError; any
                // other exception becomes Error. FileSetDownload treats both as a failed attempt.
                Status = e.Error is WebException ? SingleDownloadStatus.HttpError : SingleDownloadStatus.Error;
                TryDelete(_temporaryPath);
            }
            else
            {
                Status = SingleDownloadStatus.VerifyHash;
                // The check runs against the temporary file, so a file that fails it is deleted
                // without ever replacing the target.
                if (FileInfo.CheckIntegrity(_temporaryPath))
                {
                    // The old target is removed first because File.Move throws when the
                    // destination already exists.
                    TryDelete(DestinationPath);
                    File.Move(_temporaryPath, DestinationPath);
                    Status = SingleDownloadStatus.Downloaded;
                }
                else
                {
                    Error = new InvalidDataException("The file '" + FileInfo.CalvavexFileName + "' failed its integrity check.");
                    Status = SingleDownloadStatus.Error;
                    TryDelete(_temporaryPath);
                }
            }
            // The cancelled flag is set only for the Cancelled status; Error carries the web
            // exception or the integrity failure.
            DownloadFileCompleted?.Invoke(this, new AsyncCompletedEventArgs(Error, Status == SingleDownloadStatus.Cancelled, null));
        }

        /// <summary>
        /// Cleanup is best effort: a locked or protected file is left in place instead of turning
        /// cleanup into a new failure.
        /// </summary>
        private static void TryDelete(string path)
        {
            try
            {
                if (path != null && File.Exists(path))
                    File.Delete(path);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        public void Dispose() => _client.Dispose();
    }

    /// <summary>Downloads the files of a set from one source, a few at a time, with retries.</summary>
    public sealed class FileSetDownload : IDisposable
    {
        private readonly List<SingleFileDownload> _downloads;
        private readonly int _retries;
        private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();

        /// <summary>From each file's own (vendor) URI.</summary>
        public FileSetDownload(FileSet fileSet, TimeSpan inactivityTimeout, int retries, TimeSpan eventReportingInterval)
            : this(fileSet, null, null, null, inactivityTimeout, retries, eventReportingInterval)
        {
        }

        /// <summary>From a source folder (custom location or distribution server), with an optional credential.</summary>
        public FileSetDownload(FileSet fileSet, string sourceName, Uri sourceDirectory, Credential credential, TimeSpan inactivityTimeout, int retries,
            TimeSpan eventReportingInterval)
        {
            FileSet = fileSet ?? throw new ArgumentNullException(nameof(fileSet));
            SourceName = sourceName;
            SourceDirectory = sourceDirectory;
            InactivityTimeout = inactivityTimeout;
            // Negative retry counts are clamped to zero, which still leaves one attempt per file.
            _retries = Math.Max(0, retries);
            EventReportingInterval = eventReportingInterval;
            // Every download shares the set's destination; a null sourceDirectory makes each one
            // use its file's own URI.
            _downloads = fileSet.Files.Select(f => new SingleFileDownload(f, fileSet.DestinationDirectory, sourceDirectory)).ToList();
            // One NetworkCredential, built from the secured password, is shared by every download
            // of the set.
            if (credential != null)
            {
                var network = new NetworkCredential(credential.UserName, credential.Password?.FromSecureData());
                foreach (var download in _downloads)
                    download.Credentials = network;
            }
        }

        public FileSet FileSet { get; }

        public string SourceName { get; }

        public Uri SourceDirectory { get; }

        public TimeSpan InactivityTimeout { get; }

        public TimeSpan EventReportingInterval { get; }

        public IReadOnlyList<SingleFileDownload> DownloadsInSet => _downloads;

        public bool WasCanceled { get; private set; }

        /// <summary>The bytes received so far over all files of the set.</summary>
        public long TotalBytesTransferred => _downloads.Sum(d => d.BytesReceived);

        public event EventHandler<FileProgressEventArgs> FileProgress;

        /// <summary>Raised as each file of the set ends (downloaded, failed or cancelled).</summary>
        public event EventHandler<FileProgressEventArgs> FileComplete;

        /// <summary>Raised when a set started by <see cref="StartFileSet"/> has ended.</summary>
        public event EventHandler<FileSetProgressEventArgs> ProcessComplete;

        /// <summary>Starts downloading the set in the background; the end is raised by <see cref="ProcessComplete"/>.</summary>
        public void StartFileSet()
        {
            var setProgress = new SyncProgress<FileSetProgressEventArgs>(e => ProcessComplete?.Invoke(this, e));
            // The empty exception handler makes DownloadFileSetAsync report an exception as an
            // error outcome through ProcessComplete instead of rethrowing it on the background
            // task.
            Task.Run(() => DownloadFactory.DownloadFileSetAsync(this, ex => { }, null, setProgress, _cancellation.Token));
        }

        /// <summary>Cancels the set's downloads: the one running and those not yet started.</summary>
        public void CancelFileSet() => _cancellation.Cancel();

        /// <summary>Downloads every file; returns how many failed.</summary>
        public async Task<int> DownloadAsync(IProgress<FileProgressEventArgs> fileProgress, CancellationToken cancellationToken)
        {
            // Linking the tokens lets either the caller's token or CancelFileSet stop the set.
            cancellationToken = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _cancellation.Token).Token;
            int failed = 0;
            foreach (SingleFileDownload download in _downloads)
            {
                // Checked before each file, so a cancellation stops the remaining files from
                // starting. Files skipped this way are neither counted as failed nor reported.
                if (cancellationToken.IsCancellationRequested)
                {
                    WasCanceled = true;
                    break;
                }
                SingleDownloadStatus status = SingleDownloadStatus.NotStarted;
                // Attempts continue until the file is downloaded or cancelled, up to 1 + retries
                // tries. With retries = 2, an HttpError on attempts 0 and 1 followed by success on
                // attempt 2 counts as a success.
                for (int attempt = 0; attempt <= _retries && status != SingleDownloadStatus.Downloaded && status != SingleDownloadStatus.Cancelled; attempt++)
                    status = await download.DownloadAsync(cancellationToken).ConfigureAwait(false);
                if (status == SingleDownloadStatus.Cancelled)
                    WasCanceled = true;
                // Cancelled, Error and HttpError all count as failed.
                if (status != SingleDownloadStatus.Downloaded)
                    failed++;
                // HttpError and Error both map to Error. Both byte counts are the declared file
                // size, so a finished file reads as fully received.
                var args = new FileProgressEventArgs(download.FileInfo,
                    status == SingleDownloadStatus.Downloaded ? FileDownloadStatusType.Downloaded
                    : status == SingleDownloadStatus.Cancelled ? FileDownloadStatusType.Canceled : FileDownloadStatusType.Error,
                    download.FileInfo.FileSize, download.FileInfo.FileSize, download.Error, download.Source?.ToString());
                // The same arguments go to both events and to the progress sink once per file,
                // after that file's last attempt.
                FileProgress?.Invoke(this, args);
                FileComplete?.Invoke(this, args);
                fileProgress?.Report(args);
            }
            return failed;
        }

        public void Dispose()
        {
            foreach (var download in _downloads)
                download.Dispose();
            _cancellation.Dispose();
        }
    }

    /// <summary>Runs a file-set download and reports its files and its outcome.</summary>
    public static class DownloadFactory
    {
        /// <summary>
        /// Exceptions are rethrown when exceptionHandler is null; otherwise they are passed to it
        /// and reported through setProgress. OutOfMemoryException always propagates because of the
        /// exception filter.
        /// </summary>
        public static async Task DownloadFileSetAsync(FileSetDownload fileSetDownload, Action<Exception> exceptionHandler,
            IProgress<FileProgressEventArgs> fileProgress, IProgress<FileSetProgressEventArgs> setProgress, CancellationToken cancellationToken)
        {
            if (fileSetDownload == null)
                throw new ArgumentNullException(nameof(fileSetDownload));
            Mutex mutex = null;
            try
            {
                if (!string.IsNullOrEmpty(fileSetDownload.FileSet.MutexId))
                {
                    // Acquiring the named mutex makes another process that downloads the same set
                    // wait until this one has finished.
                    mutex = new Mutex(false, fileSetDownload.FileSet.MutexId);
                    mutex.WaitOne();
                }
                Directory.CreateDirectory(fileSetDownload.FileSet.DestinationDirectory);
                int failed = await fileSetDownload.DownloadAsync(fileProgress, cancellationToken).ConfigureAwait(false);
                // Cancellation takes precedence: a cancelled set reports Canceled even if some of
                // its files failed.
                FileDownloadStatusType status = fileSetDownload.WasCanceled ? FileDownloadStatusType.Canceled
                    : failed > 0 ? FileDownloadStatusType.Error : FileDownloadStatusType.Success;
                setProgress?.Report(new FileSetProgressEventArgs(fileSetDownload.FileSet, status, failed, fileSetDownload.SourceName, null));
            }
            catch (Exception ex) when (!(ex is OutOfMemoryException))
            {
                if (exceptionHandler == null)
                    throw;
                exceptionHandler(ex);
                // An IOException with the HResult the code maps to InsufficientDiskSpace is
                // reported as such; anything else is reported as Error. The whole set's file count
                // is given as the number affected.
                setProgress?.Report(new FileSetProgressEventArgs(fileSetDownload.FileSet,
                    ex is IOException && ex.HResult == unchecked((int)0x80070070) ? FileDownloadStatusType.InsufficientDiskSpace : FileDownloadStatusType.Error,
                    fileSetDownload.FileSet.TotalFiles, fileSetDownload.SourceName, ex));
            }
            finally
            {
                if (mutex != null)
                {
                    // The catch absorbs the ApplicationException that ReleaseMutex throws when the
                    // current thread does not own the mutex.
                    try { mutex.ReleaseMutex(); } catch (ApplicationException) { }
                    mutex.Dispose();
                }
            }
        }
    }
}
