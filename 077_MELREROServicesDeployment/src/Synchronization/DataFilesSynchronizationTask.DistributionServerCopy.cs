/*
 * Synchronizes one distribution server's data files under a single Windows identity chosen up
 * front and passed to every file operation. Each listed directory is created if needed, then its
 * differing files are copied and unreferenced ones deleted, and any per-file failure is remembered
 * across all directories. The tracker is completed once at the end; on cancellation the method
 * returns at once without completing it.
 */
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects.Security;
using MELRERO.Core.Win32;
using MELRERO.Data.Services.Logging;
using MELRERO.Deployment.Protect.DistributionServer;
using MELRERO.Services.Deployment.Properties;

namespace MELRERO.Services.Deployment.Synchronization
{
    internal sealed partial class DataFilesSynchronizationTask
    {
        /// <summary>
        /// Copies the differing files of each directory to the distribution server and prunes the
        /// files no longer referenced, under the server's synchronize credential (or the service's
        /// own identity when it has none), then completes the tracker.
        /// </summary>
        private async Task SynchronizeDsAsync(DistributionServerInformation distributionServerInformation, CancellationToken cancellationToken)
        {
            var distributionServer = distributionServerInformation.DistributionServer;
            // The identity is disposed whenever the method leaves, including on the early returns
            // after cancellation.
            using (WindowsIdentity identity = distributionServer.HasSynchronizeCredentials
                ? NetworkCredentials.GetWindowsIdentityForUser(distributionServer.SynchronizeCredential.ToCredential())
                : WindowsIdentity.GetCurrent())
            {
                bool failures = false;
                foreach (DistributionServerDirectoryInformation directoryInformation in distributionServerInformation.DistributionServerDirectoryInformation)
                {
                    // A null or empty subdirectory name means the root synchronize path itself;
                    // otherwise, for example, subdirectory x under the root gives root\x.
                    string fullPath = string.IsNullOrEmpty(directoryInformation.SubdirectoryName)
                        ? distributionServer.SynchronizePath.LocalPath
                        : Path.Combine(distributionServer.SynchronizePath.LocalPath, directoryInformation.SubdirectoryName);
                    // The target directory is created before copying so the copy has somewhere to
                    // write.
                    FileOperations.CreateDirectory(identity, fullPath);

                    // The file operations complete the tracker themselves when cancelled.
                    FileOperations.FileOperationStatistics copied = await FileOperations.CopyFilesAsync(identity, _tracker, fullPath, directoryInformation, cancellationToken).ConfigureAwait(false);
                    // Checked after each operation so that no delete and no later directory starts
                    // once cancellation is seen.
                    if (cancellationToken.IsCancellationRequested)
                        return;

                    FileOperations.FileOperationStatistics deleted = await FileOperations.DeleteFilesAsync(identity, _tracker, directoryInformation, cancellationToken).ConfigureAwait(false);
                    if (cancellationToken.IsCancellationRequested)
                        return;

                    // Failures only accumulate: one failed file anywhere gives CompletedWithInfo,
                    // but every directory is still copied and pruned.
                    failures |= copied.FileFailedCount > 0 || deleted.FileFailedCount > 0;
                }

                if (failures)
                    await _tracker.CompleteAsync(OperationStatus.CompletedWithInfo, Resources.OneOrMoreFilesFailed).ConfigureAwait(false);
                else
                    await _tracker.CompleteAsync(OperationStatus.Success, Resources.Success).ConfigureAwait(false);
            }
        }
    }
}
