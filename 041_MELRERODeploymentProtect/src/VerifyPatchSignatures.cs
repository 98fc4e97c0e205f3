namespace MELRERO.Deployment.Protect
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using global::MELRERO.Core;
    using global::MELRERO.Core.Messaging;
    using global::MELRERO.Data;
    using global::MELRERO.Data.Protect.Deployments;
    using global::MELRERO.Deployment.Protect.Properties;
    using global::MELRERO.Deployment.Tracking;
    using global::MELRERO.Engines.Workflow.Deployment;

    /// <summary>
    /// A class for performing a multi-step verification of authenticity and digital signatures
    /// for patches which are to be deployed.
    /// </summary>
    internal sealed class VerifyPatchSignatures
    {
        private readonly Guid _deploymentUid;
        private readonly string _downloadPath;

        internal VerifyPatchSignatures(Guid deploymentUid, string downloadPath)
        {
            _deploymentUid = deploymentUid;
            _downloadPath = downloadPath;
        }

        /// <summary>
        /// An empty deployment UID means only verify; nothing is written to the status store.
        /// </summary>
        private bool ShouldRecordStatus => _deploymentUid != Guid.Empty;

        /// <summary>
        /// Checks the deployment entries for valid digital signatures.
        /// </summary>
        /// <param name="deploymentEntries">The deployment entries to validate.</param>
        /// <param name="eventAggregator">The event aggregator to use for Console notifications.</param>
        /// <param name="cancellationToken">A token to cancel a long-running operation.</param>
        /// <returns>A task containing a collection of deployment entries.</returns>
        internal async Task<IReadOnlyList<PatchDeploymentEntry>> VerifyAndRecordResultsAsync(
            IReadOnlyCollection<PatchDeploymentEntry> deploymentEntries,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // The patch statuses must be recorded first, because machine failures are worked out
            // from the entries that survived verification.
            var validEntries = await CheckSignaturesAndRecordPatchStatusesAsync(deploymentEntries, eventAggregator, cancellationToken)
                .ConfigureAwait(false);
            Trace.Out().Verbose("Deployable patch count is now {0} for deployment {1}.", validEntries.Count, _deploymentUid);
            await RecordMachineFailuresAsync(deploymentEntries, validEntries, eventAggregator, cancellationToken)
                .ConfigureAwait(false);
            return validEntries;
        }

        /// <summary>
        /// Performs the pipeline of tasks necessary to verify signatures for the given entries
        /// and records those statuses to the database and displays messages to the Console.
        /// </summary>
        /// <param name="deploymentEntries">The deployment entries we are examining.</param>
        /// <param name="eventAggregator">Where we are sending messages out to.</param>
        /// <param name="cancellationToken">A token to signal an attempt to cancel this task</param>
        /// <returns>A list of deployment entries whose signature was verified.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="deploymentEntries"/> is <c>null</c>.</exception>
        private async Task<IReadOnlyList<PatchDeploymentEntry>> CheckSignaturesAndRecordPatchStatusesAsync(
            IReadOnlyCollection<PatchDeploymentEntry> deploymentEntries,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(deploymentEntries, nameof(deploymentEntries));

            Trace.Out().Verbose("Deployable patch count before patch signature verification {0}.", deploymentEntries.Count);

            // Each file is checked only once, even when many machines share it. The check ignores
            // case, so names differing only in case count as one file.
            var distinct = SelectDistinctByFileName(deploymentEntries);

            var message = new PatchDeploymentMessage(_deploymentUid, DeployOperation.Notification, string.Format(
                CultureInfo.CurrentCulture, Resources.VerifyingDistinctPatches_1, distinct.Length));
            eventAggregator?.Publish(message);

            // Results are looked up by file name. The dictionary comparer ignores case, as the
            // distinct selection does, so an entry whose name differs only in case from the
            // representative one finds its result.
            var results = await CheckSignaturesAsync(distinct, cancellationToken).ConfigureAwait(false);

            var validStatuses = new List<long>();
            var fileValidationFailedStatuses = new List<long>();
            var patchesToDeploy = new List<PatchDeploymentEntry>();

            foreach (var deploymentEntry in deploymentEntries)
            {
                var status = results[deploymentEntry.FileName];
                switch (status)
                {
                    // A missing file is not deployed, and no signature status is recorded for it.
                    case FileSignatureTestResult.Missing:
                        break;
                    case FileSignatureTestResult.Found:
                        validStatuses.Add(deploymentEntry.LinkDeploymentScanItemId);
                        patchesToDeploy.Add(deploymentEntry);
                        break;
                    // Any other result fails file validation, and the entry is excluded from
                    // deployment.
                    default:
                        fileValidationFailedStatuses.Add(deploymentEntry.LinkDeploymentScanItemId);
                        break;
                }
            }

            if (validStatuses.Count > 0 && ShouldRecordStatus)
            {
                await StatusRecorder.PatchStatusesAsync(TrackerStatus.Patch_ValidSignature, _deploymentUid, validStatuses, cancellationToken).ConfigureAwait(false);
            }

            if (fileValidationFailedStatuses.Count > 0 && ShouldRecordStatus)
            {
                await StatusRecorder.PatchStatusesAsync(TrackerStatus.Patch_FileValidationFailed, _deploymentUid, fileValidationFailedStatuses, cancellationToken).ConfigureAwait(false);
            }

            return patchesToDeploy;
        }

        private async Task<Dictionary<string, FileSignatureTestResult>> CheckSignaturesAsync(
            IEnumerable<PatchDeploymentEntry> distinct, CancellationToken cancellationToken)
        {
            // All files are verified in parallel, each on a thread pool task.
            return (await Task.WhenAll(distinct.Select(entry =>
                    VerifyFileSignatureAsync(entry, _downloadPath, cancellationToken)))
                .ConfigureAwait(false)).ToDictionary(c => c.Item1, c => c.Item2, StringComparer.OrdinalIgnoreCase);
        }

        private async Task RecordMachineFailuresAsync(IReadOnlyCollection<PatchDeploymentEntry> deploymentEntries,
            IReadOnlyList<PatchDeploymentEntry> validEntries,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            if (ShouldRecordStatus)
            {
                // A machine is disqualified only if none of its entries survived, for example a
                // machine with patches A and B where only B failed keeps its place.
                var disqualifiedMachines = new HashSet<int>(deploymentEntries.Select(id => id.ScanMachineId))
                    .Except(validEntries.Select(id => id.ScanMachineId));
                var disqualifiedMachineArray = disqualifiedMachines.ToArray();
            
                if (disqualifiedMachineArray.Length > 0)
                {
                    await StatusRecorder.MachineStatusesAsync(TrackerStatus.MachineFileCheck, _deploymentUid, disqualifiedMachineArray, cancellationToken)
                        .ConfigureAwait(false);
                }
            }
            
            // With no patches left, the deployment is failed at start, and the Console is told
            // even when statuses are not recorded.
            if (!validEntries.Any())
            {
                if (ShouldRecordStatus)
                {
                    var patchRepository = RepositoryFactory.Current.CreateInstance<IPatchDeploymentRepository>();
                    await patchRepository.ApplyStatusAsync(
                           _deploymentUid,
                           Resources.ZeroPatchesAvailableAndSigned,
                           cancellationToken)
                       .ConfigureAwait(false);
                }
            
                var errorMessage = new PatchDeploymentMessage(_deploymentUid, DeployOperation.Error, Resources.ZeroPatchesAvailableAndSigned);
                eventAggregator?.Publish(errorMessage);
                var failAtStartMessage = new PatchDeploymentMessage(_deploymentUid, DeployOperation.FailedStart,
                    Resources.NoPatchesDeployedReviewLogs);
                eventAggregator?.Publish(failAtStartMessage);
            }
        }

        private static PatchDeploymentEntry[] SelectDistinctByFileName(
            IEnumerable<PatchDeploymentEntry> deploymentEntries)
        {
            return deploymentEntries.GroupBy(de => de.FileName, StringComparer.OrdinalIgnoreCase).Select(g => g.First())
                .ToArray();
        }

        private static async Task<Tuple<string, FileSignatureTestResult>> VerifyFileSignatureAsync(
            PatchDeploymentEntry entry,
            string path,
            CancellationToken cancellationToken)
        {
            // Signature checking is blocking work, so it runs on the thread pool. The token only
            // stops a check that has not started yet.
            var verifyAuthenticateTestResult = await Task
                .Run(() => entry.VerifyFileSignature(path), cancellationToken).ConfigureAwait(false);

            return Tuple.Create(entry.FileName, verifyAuthenticateTestResult);
        }
    }
}
