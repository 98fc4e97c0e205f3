using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Engines.Catalog;
using MELRERO.BusinessObjects.Configuration;

namespace MELRERO.BusinessObjects.FileDownload
{
    /// <summary>
    /// Class representing the requested state of the platform,
    /// It will apply patch and definition deltas if available
    /// </summary>
    public sealed class DeltaFileSetDownload
    {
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
        /// Initializes a new instance of the <see cref="DeltaFileSetDownload"/> class.
        /// </summary>
        /// <param name="exceptionHandler">Exception handler.</param>
        /// <param name="fileProgress">File progress event handler.</param>
        /// <param name="processComplete">Process complete event handler.</param>
        public DeltaFileSetDownload(Action<Exception> exceptionHandler, IProgress<FileProgressEventArgs> fileProgress, IProgress<FileSetProgressEventArgs> processComplete)
        {
            // Progress reporters may be null; only the exception handler is required.
            Argument.NotNull(exceptionHandler, nameof(exceptionHandler));

            _exceptionHandler = exceptionHandler;
            _fileProgress = fileProgress;
            _processComplete = processComplete;
        }

        /// <summary>
        /// Apply the patch delta
        /// </summary>
        public static void ApplyDeltas()
        {
            // there are no deltas available
            if (String.IsNullOrEmpty(ProtectCatalog.WindowsPatchCatalogFile.DeltaClientRelativePath))
            {
                Trace.Out().Warning("No deltas defined in the manifest.");
                return;
            }

            try
            {
                // Brings the patch catalog up to the latest version using the delta archives kept
                // under the data files directory.
                DeltaResult result = DeltaFile.SyncToLatestFileVersion(
                    ProtectCatalog.WindowsPatchCatalogFile.Key,
                    ProtectCatalog.ManifestPath,
                    ProtectCatalog.WindowsPatchDataPath,
                    Path.Combine(STEnvironment.DataFilesDirectory, ProtectCatalog.WindowsPatchCatalogFile.DeltaClientRelativePath));
                Trace.Out().Verbose("Apply deltas result {0}", result);
            }
            catch (Win32Exception ex)
            {
                // if the result was that no changes are available
                // the native Win32 exception code for Expand DLL is ERROR_NO_MORE_ITEMS, expand.h #define ERROR_NO_MORE_ITEMS     259L
                Trace.Out().Warning("Failed to apply deltas - check native log {0}", ex.NativeErrorCode);
            }
        }

        /// <summary>
        /// Cleans the destination directory.
        /// </summary>
        /// <param name="destinationDirectory">Destination directory for files to download.</param>
        /// <remarks>This method will attempt to remove any delta zip files that match the wild card criteria and are not in the
        /// list of expected delta downloads. Exceptions may occur during this process.</remarks>
        public static void CleanDeltaDirectory(string destinationDirectory)
        {
            // A missing directory is simply skipped, but a null or empty path throws.
            Argument.NotNullOrEmpty(destinationDirectory, nameof(destinationDirectory));
            if (!Directory.Exists(destinationDirectory))
            { /* nothing to do */
                return;
            }

            // all zip files are delta downloads, remove all not included in the catalog
            var toRetain = new HashSet<string>(ProtectCatalog.WindowsPatchCatalogFile.Deltas.Select(d => Path.GetFileName(d.DownloadUri.LocalPath)), StringComparer.OrdinalIgnoreCase);
            IEnumerable<FileInfo> deltaZips = TryGetDeltaContents(destinationDirectory);

            // Every .zip in the folder that the catalog does not list is deleted; a failed delete
            // is logged and the loop goes on.
            foreach (FileInfo file in deltaZips.Where(file => !toRetain.Contains(file.Name)))
            {
                TryDelete(file.FullName);
            }
        }

        /// <summary>
        /// Downloads the file set asynchronously.
        /// </summary>
        /// <param name="identity">Security identity for pre-authentication.</param>
        /// <param name="builder">Builder for download source.</param>
        /// <param name="fileSet">Content to download.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Represents the asynchronous operation.</returns>
        public async Task DownloadAsync(WindowsIdentity identity, DownloadSourceBuilder builder, DeltaFileSet fileSet, CancellationToken cancellationToken)
        {
            Argument.NotNull(builder, nameof(builder));
            Argument.NotNull(fileSet, nameof(fileSet));

            // Disposing the model at the end of this block covers everything in it, including the
            // callback below, when it runs before the block exits.
            using (var fileSetDownload = await builder.CreateFileSetDownloadAsync(identity, fileSet, cancellationToken).ConfigureAwait(false))
            {
                // This runs only once the delta file set finishes: apply deltas, clean old
                // archives, then fetch prerequisites and standard files. Cancellation is checked
                // between steps and is logged here rather than thrown.
                var completeProgress = new SyncProgress<FileSetProgressEventArgs>(value =>
                {
                    try
                    {
                        cancellationToken.ThrowIfCancellationRequested();

                        // apply post delta steps
                        ApplyDeltas();

                        cancellationToken.ThrowIfCancellationRequested();

                        CleanDeltaDirectory(fileSet.DestinationDirectory);

                        // The standard fileset can only work in part, some files may be locked or otherwise unavailable
                        // Always fail to overwrite for standard files - which include the data files and manifest (not required to succeed, it will get latest on next download)
                        var loadedDownload = DownloadSourceBuilder.CreateStandardFileSet(STEnvironment.DataFilesDirectory, FileOverwriteBehavior.FailToOverwrite);

                        // Copy prerequisites into the dataFiles folder so they are available for future installs
                        FileSet preReqFileSet = DownloadSourceBuilder.CreatePrerequisiteFileSet(STEnvironment.DataFilesDirectory, FileOverwriteBehavior.FailToOverwrite);
                        // Prerequisites report no completion, so _processComplete fires only once,
                        // for the standard files fetched last.
                        var preReqDownloader = new FileSetDownloader(FileSetDownloader_ExceptionHandler, _fileProgress, null);
                        // Blocks inside the progress callback because SyncProgress takes a
                        // synchronous delegate; the standard files wait for the prerequisites to
                        // finish.
                        preReqDownloader.DownloadAsync(identity, builder, preReqFileSet, cancellationToken).Wait(cancellationToken);

                        var downloader = new FileSetDownloader(FileSetDownloader_ExceptionHandler, _fileProgress, _processComplete);
                        downloader.DownloadAsync(identity, builder, loadedDownload, cancellationToken).Wait(cancellationToken);
                    }
                    catch (OperationCanceledException)
                    {
                        Trace.Out().Information("DeltaFileSetDownload was canceled");
                    }
                });

                // Errors from the main delta download go to the caller's handler, while the
                // follow-up downloads above only log them.
                await DownloadFactory.DownloadFileSetAsync(fileSetDownload.FileSetDownload, _exceptionHandler, _fileProgress, completeProgress, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Exception handler.
        /// </summary>
        /// <param name="ex">Exception that has occurred.</param>
        internal static void FileSetDownloader_ExceptionHandler(Exception ex)
        {
            // Used by the follow-up downloads in the delta completion step, where failures are
            // only traced and never passed on.
            Trace.Out().Error(ex);
        }

        /// <summary>
        /// Attempts to remove the delta using <see cref="File.Delete(string)"/>.
        /// </summary>
        /// <param name="pathToDelete">The file path to delete.</param>
        private static void TryDelete(string pathToDelete)
        {
            try
            {
                // Deleting a file that does not exist does not throw, so a file removed in the
                // meantime needs no special handling.
                System.IO.File.Delete(pathToDelete);
            }
            catch (ArgumentException ex)
            { // Threw by File.Delete(string), ignore
                Trace.Out().Error(ex);
            }
            catch (UnauthorizedAccessException ex)
            { // Threw by File.Delete(string), ignore
                Trace.Out().Error(ex);
            }
            catch (IOException ex)
            { // Threw by File.Delete(string), ignore
                Trace.Out().Error(ex);
            }
        }

        /// <summary>
        /// Attempts to retrieve the list of files within a directory.
        /// </summary>
        /// <param name="deltaDirectory">The directory to read the .zip files from</param>
        /// <returns>The files in the <paramref name="deltaDirectory"/> matching the wildcard criteria.</returns>
        /// <remarks>This method will catch exceptions.  It might return an empty list if the <paramref name="deltaDirectory"/>
        /// does not exist. This can cause an exception.</remarks>
        private static IReadOnlyList<FileInfo> TryGetDeltaContents(string deltaDirectory)
        {
            try
            {
                // Only the top-level .zip files are listed; subfolders are not searched.
                var dirInfo = new DirectoryInfo(deltaDirectory);
                // All the .zip files should be delta files. If they are not in the manifest, remove them
                return dirInfo.GetFiles("*.zip");
            }
            catch (PathTooLongException ex)
            { // we can ignore this error as there is no valid delta directory we could delete
                Trace.Out().Error(ex);
            }
            catch (System.Security.SecurityException ex)
            {
                Trace.Out().Error(ex);
            }
            // On a path or security error the result is empty, so the caller deletes nothing.
            return Array.Empty<FileInfo>();
        }
    }
}
