using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using MELRERO.BusinessObjects;
using MELRERO.Data;
using MELRERO.Core;
using MELRERO.Data.Services.Logging;

using MELRERO.Data.DbAccessLayer;
using MELRERO.Services.Import.Properties;

namespace MELRERO.Services.Import.BatchImporter
{
    /// <summary>
    /// Provides an abstraction to a directory of queued result files that a console agent produces.
    /// </summary>
    internal sealed class ResultFileQueueManager : IQueueManager
    {
        private readonly string _badFilesPath;
        private readonly string _importedPath;
        private readonly bool _keepImportedFilesOverride;
        private readonly string _monitorPath;
        private readonly HashSet<string> _processingFiles;
        private readonly object _processingFilesLock = new object();

        internal ResultFileQueueManager(string monitorPath, bool keepImportedFilesOverride)
        {
            _monitorPath = monitorPath;
            _keepImportedFilesOverride = keepImportedFilesOverride;
            // Imported and bad files sit in subfolders; EnumerateFiles lists only top-level files,
            // so they are never re-queued.
            _importedPath = Path.Combine(_monitorPath, @"ImportedFiles");
            _badFilesPath = Path.Combine(_monitorPath, @"BadFiles");

            Directory.CreateDirectory(_importedPath);
            Directory.CreateDirectory(_badFilesPath);

            // Case-insensitive names match how Windows file names compare.
            _processingFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Removes all of the files in the given collection from the queue's local file system.
        /// </summary>
        /// <param name="filesToCleanup">The files to remove from the queue processing system.</param>
        public void Cleanup(IEnumerable<ResultFile> filesToCleanup)
        {
            MELRERO.Core.Argument.NotNull(filesToCleanup, "filesToCleanup");
            lock (_processingFilesLock)
            {
                // Names leave the set before the file is moved, so a file that fails to move is
                // found again next poll.
                _processingFiles.ExceptWith(filesToCleanup.Select(file => file.Name));
                foreach (var file in filesToCleanup)
                {
                    RemoveFileFromQueue(file);
                }
            }
        }

        /// <summary>
        /// Finds all of the files in the given directory, without blocking any inspected files.
        /// </summary>
        /// <returns> An enumeration of newly found files.</returns>
        public IEnumerable<ResultFile> FindNewFiles()
        {
            var foundFiles = new List<ResultFile>();
            lock (_processingFilesLock)
            {
                foundFiles.AddRange(new DirectoryInfo(_monitorPath)
                                            .EnumerateFiles()
                                            .Where(file => _processingFiles.Add(file.Name))
                                            .Select(file => new ResultFile(file.FullName, file.Name)));
            }
            return foundFiles;
        }
        /// <summary>
        ///     Invokes the debug generation delegate to generate the debug file, if the delegate is valid.
        ///     This method assumes no file name conflicts on debug file generation.
        /// </summary>
        /// <param name="file"> The results file to attempt to generate a debug file for.</param>
        /// <param name="targetFolder"> The expected folder that will hold any debug files that need to be generated.</param>
        private static void GenerateDebugFile(ResultFile file, string targetFolder)
        {
            var fullDebugFilePath = Path.Combine(targetFolder, file.Name + ".debug");
            // An existing debug file of the same name is replaced.
            File.Delete(fullDebugFilePath);
            if (file.GenerateDebugFile != null)
            {
                try
                {
                    if (!file.GenerateDebugFile(file, fullDebugFilePath))
                    {
                        Trace.Out().Warning("Unable to generate debug file {0}.", file.FullPath);
                    }
                }
                catch (Exception e)
                {
                    // We should be defensive about the globally defined delegate that is supplied to this type.
                    // It could be an externally described delegate using reflection, or something that has not been tested thoroughly.
                    Trace.Out().Warning("Debug file generation failed; still trying to recover original file '{0}': {1}", file.FullPath, e.Message);
                    // The original file is still moved aside before the delegate's exception is
                    // rethrown.
                    SafeFileMove(file, targetFolder);
                    throw;
                }
            }
            SafeFileMove(file, targetFolder);
        }

        /// <summary>
        ///     Removes a given file from the processing queue and moves
        ///     it to an appropriate folder to persist the file for future
        ///     re-processing or record-keeping.
        /// </summary>
        /// <param name="file">
        ///     The file to remove from the processing queue.
        /// </param>
        /// <param name="targetFolder">
        ///     The destination folder for the file.
        /// </param>
        private static void SafeFileMove(ResultFile file, string targetFolder)
        {
            var filePath = Path.Combine(targetFolder, file.Name);
            // Deleting first lets File.Move overwrite an earlier file of the same name, which Move
            // alone refuses.
            File.Delete(filePath);
            File.Move(file.FullPath, filePath);
        }

        private static void TraceDuplicate(ResultFile file)
        {
            var msg = string.Format(CultureInfo.CurrentCulture, Resources.DuplicateResultFile_3, file.FullPath,
                                                                    file.OperationFriendlyName,
                                                                    file.OperationId);
            Trace.Out().Warning(msg);
            OperationLogTracker.CreateAndComplete(Resources.ResultImportError, OperationType.ResultImport, OperationStatus.Failed, msg);
        }

        private static void TraceInvalid(ResultFile file)
        {
            var msg = string.Format(CultureInfo.CurrentCulture, Resources.InvalidResultFile_3, file.FullPath,
                                                                    file.OperationFriendlyName,
                                                                    file.OperationId);
            Trace.Out().Warning(msg);
            OperationLogTracker.CreateAndComplete(Resources.ResultImportError, OperationType.ResultImport, OperationStatus.Failed, msg);
        }

        /// <summary>
        /// Removes a file from the queue, either deleting it or "backing it up" for later analysis.
        /// </summary>
        /// <param name="file">The file to remove from the queue.</param>
        private void RemoveFileFromQueue(ResultFile file)
        {
            try
            {
                switch (file.State)
                {
                    case ResultState.Processed:
                        // Imported files are kept only when the override is set; otherwise they
                        // are deleted.
                        if (_keepImportedFilesOverride)
                        {
                            Trace.Out().Verbose("Result File: {0} corresponds to Operation Id: {1} Name: '{2}'.",
                                file.FullPath, file.OperationId, file.OperationFriendlyName);
                            SafeFileMove(file, _importedPath);
                        }
                        else
                        {
                            File.Delete(file.FullPath);
                        }
                    break;

                    case ResultState.DuplicateResult:
                        TraceDuplicate(file);
                        GenerateDebugFile(file, _badFilesPath);
                        break;

                    case ResultState.Invalid:
                        TraceInvalid(file);
                        GenerateDebugFile(file, _badFilesPath);
                        break;
                }
            }
            catch (IOException e)
            {
                // Only IOException is caught; other exceptions reach the caller, and the name has
                // already left the processing set.
                Trace.Out().Error(e, "Failed to clean-up a processed results file. The file will be re-queued for processing.");
            }
        }
    }
}
