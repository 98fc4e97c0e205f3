/*
 * Copies and prunes files in a distribution server directory while running as a given Windows
 * identity. Each file gets an operation log step through the tracker, and counts are tallied into
 * FileOperationStatistics. CopyFilesAsync walks the files marked for synchronization, skips
 * identical ones and overwrites the rest. DeleteFilesAsync removes directory files that are absent
 * from the expected list, nesting their steps under one parent step. Both check the token only
 * after a file's step is updated; on cancellation they mark the whole tracked operation canceled
 * and return the counts gathered so far.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core.Win32;
using MELRERO.Data.Services.Logging;
using MELRERO.Deployment.Distribution;
using MELRERO.Deployment.Protect.DistributionServer;
using MELRERO.Services.Deployment.Properties;

namespace MELRERO.Services.Deployment.Synchronization {
    internal static class FileOperations {
        internal static async Task<FileOperationStatistics> CopyFilesAsync(WindowsIdentity identity, OperationLogTracker tracker, string fullPath, DistributionServerDirectoryInformation distributionServerDirectoryInformation, CancellationToken cancellationToken) {
            // FileTotalCount counts every listed entry, identical ones included, so a full pass
            // gives Identical + Attempted = Total; cancellation leaves the sum short.
            FileOperationStatistics fileOperationStatistics = new FileOperationStatistics {
                FileTotalCount = distributionServerDirectoryInformation.DistributionFileInfoToSynchronizeAndReportOn.Count
            };

            foreach (DistributionFileInfo distributionFileInfo in distributionServerDirectoryInformation.DistributionFileInfoToSynchronizeAndReportOn) {
                // Identical files get an immediate success step, and continue makes them skip the
                // cancellation check at the end of the loop.
                if(distributionFileInfo.DistributionFileStatus == DistributionFileStatus.Identical) {
                    ++fileOperationStatistics.FileIdenticalCount;
                    await tracker.AddSuccessStepAsync(distributionFileInfo.Name, Resources.FileAlreadyUpToDate).ConfigureAwait(false);
                    continue;
                }

                // The step is opened before the copy and written back through UpdateAsync after
                // SetSuccess or SetFailed.
                OperationLogStep step = await tracker.AddStepAsync(distributionFileInfo.Name, DateTime.UtcNow).ConfigureAwait(false);
                
                try {
                    // Attempted is counted before the copy, so a failed copy leaves Attempted one
                    // above Succeeded; FileFailedCount is that gap, e.g. 5 attempted and 3
                    // succeeded gives 2 failed.
                    ++fileOperationStatistics.FileCountAttempted;
                    string source = Path.Combine(distributionFileInfo.SourceDirectory, distributionFileInfo.Name);
                    string destination = Path.Combine(fullPath, distributionFileInfo.Name);
                    // The overwrite flag replaces an existing destination file; only IOException
                    // and UnauthorizedAccessException are caught below, and any other exception
                    // leaves the loop without updating the step.
                    identity.RunAs(() => File.Copy(source, destination, true));
                    ++fileOperationStatistics.FileCountSucceeded;
                    string message = String.Format(CultureInfo.CurrentCulture, Resources.CopiedFile_1, distributionFileInfo.Name);
                    step.SetSuccess(message);
                }
                catch(IOException exception) {
                    Trace.Out().Error(exception, "Failed to copy file '{0}'.", distributionFileInfo.Name);
                    string message = String.Format(CultureInfo.CurrentCulture, Resources.FailedToCopyFile_1, distributionFileInfo.Name);
                    step.SetFailed(message);
                }
                catch(UnauthorizedAccessException exception) {
                    Trace.Out().Error(exception, "Failed to copy file '{0}'.", distributionFileInfo.Name);
                    string message = String.Format(CultureInfo.CurrentCulture, Resources.FailedToCopyFile_1, distributionFileInfo.Name);
                    step.SetFailed(message);
                }
                
                // The step's final state is saved before the cancellation check, so the file just
                // processed is recorded even when the loop stops here.
                await tracker.UpdateAsync(step).ConfigureAwait(false);

                // Cancellation is only seen between files, never during a copy, and it completes
                // the whole tracked operation as canceled, not just this step.
                if(cancellationToken.IsCancellationRequested) {
                    await tracker.CompleteAsync(OperationStatus.Canceled, Resources.Canceled).ConfigureAwait(false);
                    return fileOperationStatistics;
                }
            }

            return fileOperationStatistics;
        }

        internal static void CreateDirectory(WindowsIdentity identity, string path) {
            // Directory.CreateDirectory also creates missing parent directories and does not fail
            // if the path already exists; the returned DirectoryInfo is discarded.
            identity.RunAs(() => { return Directory.CreateDirectory(path); });
        }

        internal static async Task<FileOperationStatistics> DeleteFilesAsync(WindowsIdentity identity, OperationLogTracker tracker, DistributionServerDirectoryInformation distributionServerDirectoryInformation, CancellationToken cancellationToken) {
            // Here the total is the number of files found in the directory, not the number of
            // expected files.
            FileOperationStatistics fileOperationStatistics = new FileOperationStatistics {
                FileTotalCount = distributionServerDirectoryInformation.DistributionDirectoryContent.FileInfo.Count
            };

            // When pruning is off or the directory is empty, nothing is deleted and no step is
            // logged; the statistics carry only the total.
            if(!distributionServerDirectoryInformation.PruneUnreferencedFiles || distributionServerDirectoryInformation.DistributionDirectoryContent.FileInfo.Count == 0) {
                return fileOperationStatistics;
            }
            
            OperationLogStep deleteStep = await tracker.AddStepAsync(Resources.DeleteUnusedFiles, DateTime.UtcNow).ConfigureAwait(false);
            bool partialSuccess = false;
            // Expected names come from DistributionFileInfo and match case-insensitively, so a
            // directory file README.TXT is kept when readme.txt is expected.
            var expectedFileNames = new HashSet<string>(distributionServerDirectoryInformation.DistributionFileInfo.Select(name => name.Name), StringComparer.OrdinalIgnoreCase);

            // The key is the file name used for matching and for the step label; the value
            // supplies the full path to delete.
            foreach(KeyValuePair<string, FileInfo> remoteFile in distributionServerDirectoryInformation.DistributionDirectoryContent.FileInfo) {
                if(expectedFileNames.Contains(remoteFile.Key)) {
                    ++fileOperationStatistics.FileIdenticalCount;
                    continue;
                }

                // Each deletion gets its own step nested under deleteStep, which is finalized
                // after the loop.
                OperationLogStep deleteFileStep = await tracker.AddStepAsync(remoteFile.Key, DateTime.UtcNow, deleteStep).ConfigureAwait(false);

                try {
                    ++fileOperationStatistics.FileCountAttempted;
                    identity.RunAs(() => File.Delete(remoteFile.Value.FullName));
                    ++fileOperationStatistics.FileCountSucceeded;
                    deleteFileStep.SetSuccess(String.Format(CultureInfo.CurrentCulture, Resources.Delete_1, remoteFile.Key));
                }
                catch(FileNotFoundException exception) {
                    // One failed deletion is enough to mark the parent step as completed with info
                    // instead of success; the loop goes on with the next file.
                    partialSuccess = true;
                    string message = String.Format(CultureInfo.CurrentCulture, Resources.FailedToDelete_1, remoteFile.Value.Name);
                    deleteFileStep.SetFailed(message);
                    Trace.Out().Error(exception, message);
                }
                catch(UnauthorizedAccessException exception) {
                    partialSuccess = true;
                    string message = String.Format(CultureInfo.CurrentCulture, Resources.FailedToDelete_1, remoteFile.Value.Name);
                    deleteFileStep.SetFailed(message);
                    Trace.Out().Error(exception, message);
                }
                catch(IOException exception) {
                    partialSuccess = true;
                    string message = String.Format(CultureInfo.CurrentCulture, Resources.FailedToDelete_1, remoteFile.Value.Name);
                    deleteFileStep.SetFailed(message);
                    Trace.Out().Error(exception, message);
                }

                await tracker.UpdateAsync(deleteFileStep).ConfigureAwait(false);

                // On cancellation the method returns before deleteStep is finalized below.
                if(cancellationToken.IsCancellationRequested) {
                    await tracker.CompleteAsync(OperationStatus.Canceled, Resources.Canceled).ConfigureAwait(false);
                    return fileOperationStatistics;
                }
            }

            // The parent step succeeds with no message when every attempted deletion worked, which
            // includes the case where every file was expected.
            if(partialSuccess) {
                deleteStep.SetCompletedWithInfo(Resources.AtLeastOneFileNotDeleted);
            }
            else {
                deleteStep.SetSuccess(null);
            }

            await tracker.UpdateAsync(deleteStep).ConfigureAwait(false);
            return fileOperationStatistics;
        }

        /// <summary>
        /// A mutable value type: each method fills its own local copy in place and returns it by
        /// value.
        /// </summary>
        internal struct FileOperationStatistics {
            private int _fileCountAttempted;
            private int _fileCountSucceeded;
            private int _fileIdenticalCount;
            private int _fileTotalCount;

            public int FileCountAttempted {
                get { return _fileCountAttempted; }
                set { _fileCountAttempted = value; }
            }

            public int FileCountSucceeded {
                get { return _fileCountSucceeded; }
                set { _fileCountSucceeded = value; }
            }

            public int FileFailedCount {
                // Derived rather than stored; identical files are never attempted, so they never
                // count as failed.
                get { return _fileCountAttempted - FileCountSucceeded; }
            }

            public int FileIdenticalCount {
                get { return _fileIdenticalCount; }
                set { _fileIdenticalCount = value; }
            }

            public int FileTotalCount {
                get { return _fileTotalCount; }
                set { _fileTotalCount = value; }
            }
        }
    }
}
