/*
 * Runs one synchronization pass between this console and the cloud synchronization service,
 * recording each stage as a step in an operation log. RunAsync builds a short-lived instance, and
 * SynchronizeAsync checks whether a run is due, takes a process-wide lock and creates the client.
 * It then runs certifications, provisional registrations, policy upload, agent statuses and
 * results in that order. Each stage helper records its own step and returns its status. Any
 * non-successful stage makes the run Failed without stopping later stages. Certification and
 * registration changes flag a policy update, which the policy stage of the same run acts on, and
 * once the lock is taken the pass ends by rescheduling and releasing it whatever happens.
 */
using MELRERO.Agent.Client.Protect;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.IO;
using MELRERO.Data.Services.Configuration;
using MELRERO.Data.Services.Logging;
using MELRERO.Engines.Policy;
using MELRERO.Licensing.Protect;
using MELRERO.ServiceModel;
using MELRERO.Services.Agent.Protect.Properties;
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Services.Agent.Protect
{
    /// <summary>
    /// This implementation will attempt to transfer all available information between the Cloud Synchronization service and
    /// this Console.
    /// </summary>
    public sealed class CloudSynchronizationTask : IDisposable
    {
        /// <summary>
        /// Values for _executionLock: 0 means no pass is running, and 1 means a pass holds the
        /// lock.
        /// </summary>
        private const int Idle = 0;
        private const int Working = 1;
        /// <summary>
        /// Static, so it is shared by every instance in the process; it is only changed through
        /// Interlocked, which lets just one SynchronizeAsync pass run at a time.
        /// </summary>
        private static int _executionLock;

        /// <summary>
        /// When true, policies are uploaded even if no policy update has been flagged, and the run
        /// is logged under the full-synchronization task name.
        /// </summary>
        private readonly bool _forcePolicyUpdate;
        private readonly DateTime _serviceActivationTime;
        /// <summary>
        /// Created in SynchronizeAsync after the lock is taken; every stage helper dereferences it,
        /// so they may only run once it is non-null.
        /// </summary>
        private CloudSynchronizationClient _client;
        /// <summary>
        /// Operation log for this run, created before any stage; every stage helper adds and saves
        /// its step through it.
        /// </summary>
        private OperationLogTracker _tracker;

        private CloudSynchronizationTask(DateTime serviceActivationTime, bool forcePolicyUpdate)
        {
            _serviceActivationTime = serviceActivationTime;
            _forcePolicyUpdate = forcePolicyUpdate;
        }

        /// <summary>
        /// Constructs an instance, runs one synchronization and disposes it, so the client is
        /// released even when SynchronizeAsync throws. It returns 0 once the pass finishes; stage
        /// failures are reported through the operation log rather than the return value.
        /// </summary>
        public static async Task<int> RunAsync(DateTime serviceActivationTime, bool forcePolicyUpdate, CancellationToken cancellationToken)
        {
            Trace.Out().Information("Service activation time: {0}, force policy update: {1}.", serviceActivationTime, forcePolicyUpdate);

            using (var task = new CloudSynchronizationTask(serviceActivationTime, forcePolicyUpdate))
            {
                await task.SynchronizeAsync(cancellationToken).ConfigureAwait(false);
            }

            return 0;
        }

        /// <summary>
        /// Nulls the field after disposing, so a second Dispose call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_client != null)
            {
                _client.Dispose();
                _client = null;
            }
        }

        /// <summary>
        /// Downloads agent statuses and logs their count. Every stage helper follows this pattern.
        /// The step is added first. On cancellation it is marked canceled, saved and the exception
        /// is rethrown. Timeouts and other non-critical exceptions are traced and marked failed,
        /// each with its own message, and are swallowed so later stages still run. Critical
        /// exceptions bypass the filter and leave the step unsaved.
        /// </summary>
        private async Task<OperationStatus> ProcessAgentStatusesAsync(CancellationToken cancellationToken)
        {
            var step = await _tracker.AddStepAsync(Resources.GetStatus, DateTime.UtcNow).ConfigureAwait(false);
            try
            {
                int statusCount = await AgentStatusSynchronize.ProcessAgentStatusesAsync(_client, cancellationToken).ConfigureAwait(false);
                step.SetSuccess(string.Format(CultureInfo.CurrentCulture, Resources.PrefixStatus_1, statusCount));
            }
            catch (OperationCanceledException)
            {
                step.SetCanceled();
                // The rethrow below skips the shared UpdateAsync at the end, so the canceled state
                // has to be saved here.
                await _tracker.UpdateAsync(step).ConfigureAwait(false);

                throw;
            }
            catch (TimeoutException ex)
            {
                Trace.Out().Error(ex);
                step.SetFailed(Resources.RemoteConnectionTimedOut);
            }
            catch (Exception ex) when (!ex.IsCritical())
            {
                Trace.Out().Error(ex);
                step.SetFailed(Resources.RemoteConnectionFailed);
            }

            await _tracker.UpdateAsync(step).ConfigureAwait(false);
            // Status set by whichever branch ran; SynchronizeAsync treats anything other than
            // Successful as a failure of the whole run.
            return step.Status;
        }

        /// <summary>
        /// Processes attachments from the service and logs how many recertification requests and
        /// certificate updates it saw.
        /// </summary>
        private async Task<OperationStatus> ProcessCertificationsAsync(CancellationToken cancellationToken)
        {
            var step = await _tracker.AddStepAsync(Resources.RetrieveCertifications, DateTime.UtcNow).ConfigureAwait(false);

            try
            {
                var attachmentHandler = new AttachmentSynchronize();

                await attachmentHandler.ProcessAttachmentsAsync(_client, cancellationToken).ConfigureAwait(false);

                step.SetSuccess(string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.PrefixRequestsUpdates_2,
                    attachmentHandler.AgentRecertificationRequests,
                    attachmentHandler.AgentCertificateUpdates));

                // Either kind of change flags a policy update; because this stage runs before
                // SynchronizePolicyInformationAsync, the upload happens in the same run. For
                // example, 0 requests and 2 updates still set the flag.
                if (attachmentHandler.AgentCertificateUpdates > 0 || attachmentHandler.AgentRecertificationRequests > 0)
                {
                    CloudSynchronization.MarkPolicyUpdateRequired();
                }
            }
            catch (OperationCanceledException)
            {
                step.SetCanceled();
                await _tracker.UpdateAsync(step).ConfigureAwait(false);

                throw;
            }
            catch (TimeoutException ex)
            {
                Trace.Out().Error(ex);
                step.SetFailed(Resources.RemoteConnectionTimedOut);
            }
            catch (Exception ex) when (!ex.IsCritical())
            {
                Trace.Out().Error(ex);
                step.SetFailed(Resources.RemoteConnectionFailed);
            }

            await _tracker.UpdateAsync(step).ConfigureAwait(false);
            return step.Status;
        }

        /// <summary>
        /// Downloads provisional agent registrations and logs how many were processed.
        /// </summary>
        private async Task<OperationStatus> ProcessProvisionalRegistrationsAsync(CancellationToken cancellationToken)
        {
            var step = await _tracker.AddStepAsync(Resources.DownloadAgentRegistrations, DateTime.UtcNow).ConfigureAwait(false);

            try
            {
                int processed = await ProvisionalRegistrationSynchronize.ProcessProvisionalRegistrationsAsync(_client, cancellationToken).ConfigureAwait(false);
                step.SetSuccess(string.Format(CultureInfo.CurrentCulture, Resources.PrefixRegistrations_1, processed));

                // Any processed registration flags a policy update, which the later policy stage
                // of this run acts on even without a forced update.
                if (processed > 0)
                {
                    CloudSynchronization.MarkPolicyUpdateRequired();
                }
            }
            catch (OperationCanceledException)
            {
                step.SetCanceled();
                await _tracker.UpdateAsync(step).ConfigureAwait(false);

                throw;
            }
            catch (TimeoutException ex)
            {
                Trace.Out().Error(ex);
                step.SetFailed(Resources.RemoteConnectionTimedOut);
            }
            catch (Exception ex) when (!ex.IsCritical())
            {
                Trace.Out().Error(ex);
                step.SetFailed(Resources.RemoteConnectionFailed);
            }

            await _tracker.UpdateAsync(step).ConfigureAwait(false);
            return step.Status;
        }

        /// <summary>
        /// Downloads agent results; the step succeeds only if every result in the batch succeeded.
        /// </summary>
        private async Task<OperationStatus> ProcessResultsAsync(CancellationToken cancellationToken)
        {
            var step = await _tracker.AddStepAsync(Resources.GetResults, DateTime.UtcNow).ConfigureAwait(false);

            try
            {
                var downloadCounts = await AgentResultSynchronize.ProcessAgentResultsAsync(_client, cancellationToken).ConfigureAwait(false);
                // For example, 8 succeeded out of 10 marks the step failed with the partial
                // message for 8 and 10; 0 out of 0 counts as success.
                if (downloadCounts.Succeeded == downloadCounts.Total)
                {
                    step.SetSuccess(string.Format(CultureInfo.CurrentCulture, Resources.PrefixResults_1, downloadCounts.Succeeded));
                }
                else
                {
                    step.SetFailed(string.Format(CultureInfo.CurrentCulture, Resources.PartialResults_2, downloadCounts.Succeeded, downloadCounts.Total));
                }
            }
            catch (OperationCanceledException)
            {
                step.SetCanceled();
                await _tracker.UpdateAsync(step).ConfigureAwait(false);

                throw;
            }
            catch (TimeoutException ex)
            {
                Trace.Out().Error(ex);
                step.SetFailed(Resources.RemoteConnectionTimedOut);
            }
            catch (Exception ex) when (!ex.IsCritical())
            {
                Trace.Out().Error(ex);
                step.SetFailed(Resources.RemoteConnectionFailed);
            }

            await _tracker.UpdateAsync(step).ConfigureAwait(false);
            return step.Status;
        }

        /// <summary>
        /// Performs the guarded pass. The due check and lock come first, then the log and client,
        /// then the stages. The log is completed with the combined status, and the finally block
        /// reschedules and releases the lock.
        /// </summary>
        private async Task SynchronizeAsync(CancellationToken cancellationToken)
        {
            // When no run is due, only the forced-update flag is cleared; no log is created and
            // nothing is rescheduled.
            if (!await CloudSynchronization.ShouldRunAsync(_serviceActivationTime, cancellationToken).ConfigureAwait(false))
            {
                Trace.Out().Information("Synchronization has not run. Activation time: {0}.", _serviceActivationTime);

                CloudSynchronization.ClearForcedPolicyUpdate();
                return;
            }

            // Atomically moves the lock from Idle to Working; a non-Idle return means another pass
            // in this process holds it, so this caller clears the forced flag and reschedules
            // without touching the lock.
            if (Interlocked.CompareExchange(ref _executionLock, Working, Idle) != Idle)
            {
                Trace.Out().Information("Another cloud synchronization task is in progress. Ignoring this execution request.");

                CloudSynchronization.ClearForcedPolicyUpdate();
                await CloudSynchronization.RescheduleAsync(_serviceActivationTime, cancellationToken).ConfigureAwait(false);
                return;
            }

            try
            {
                var taskName = _forcePolicyUpdate
                                   ? Resources.CloudFullSynchronizationTaskName
                                   : Resources.CloudSynchronizationTaskName;

                // Must come before any stage helper, since they all use _tracker.
                _tracker = await OperationLogTracker.CreateAsync(taskName, OperationType.CloudSynchronization).ConfigureAwait(false);

                // Starts as Successful and is only lowered afterward; later stages still run after
                // an earlier one fails.
                var overallOperationStatus = OperationStatus.Successful;

                try
                {
                    var cloudSettings = await STEnvironment.LoadCloudSupportSettingsAsync(cancellationToken).ConfigureAwait(false);
                    // Authenticates with the subject key identifier stored in the settings; the
                    // policy stage can replace that stored value for later runs.
                    var credential = ConsoleCredential.Create(cloudSettings.CloudAuthenticationSubjectKeyIdentifier);

                    _client = await CloudSynchronizationClient.CreateAsync(
                                        cloudSettings.ConsoleCloudSynchronizationStsUri,
                                        cloudSettings.ConsoleCloudSynchronizationUri,
                                        credential,
                                        cancellationToken).ConfigureAwait(false);

                    // A null client is handled as the console not being registered. Enrollment is
                    // switched off and saved, synchronization is updated for the current interval,
                    // and the log completes with warnings. The return still passes through the
                    // finally, so rescheduling and lock release happen.
                    if (_client == null)
                    {
                        cloudSettings.RemoteSyncEnrolled = false;
                        await STEnvironment.SaveCloudSupportSettingsAsync(cloudSettings, cancellationToken).ConfigureAwait(false);
                        await CloudSynchronization.UpdateSynchronizationForCurrentSettingsAsync(cloudSettings.SyncInterval, false, cancellationToken).ConfigureAwait(false);
                        await _tracker.CompleteAsync(OperationStatus.WarningsPresent, Resources.ConsoleNotRegistered).ConfigureAwait(false);
                        return;
                    }

                    if (await ProcessCertificationsAsync(cancellationToken).ConfigureAwait(false) != OperationStatus.Successful)
                    {
                        overallOperationStatus = OperationStatus.Failed;
                    }

                    if (await ProcessProvisionalRegistrationsAsync(cancellationToken).ConfigureAwait(false) != OperationStatus.Successful)
                    {
                        overallOperationStatus = OperationStatus.Failed;
                    }

                    // Receives the status so far and returns it unchanged when no upload is
                    // needed, so an earlier failure stays Failed.
                    if (await SynchronizePolicyInformationAsync(cloudSettings, overallOperationStatus, cancellationToken).ConfigureAwait(false) != OperationStatus.Successful)
                    {
                        overallOperationStatus = OperationStatus.Failed;
                    }

                    // The linked source cancels on the caller's token or after twice the sync
                    // interval, whichever comes first. For example, a 15-minute interval gives
                    // statuses and results 30 minutes together. The limit applies only to these
                    // two stages.
                    using (var downloadCancellationSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
                    {
                        // When this limit fires, a stage helper rethrows
                        // OperationCanceledException, which the catch below records as Cancelled
                        // for the whole run.
                        downloadCancellationSource.CancelAfter(new TimeSpan(cloudSettings.SyncInterval.Ticks * 2));

                        if (await ProcessAgentStatusesAsync(downloadCancellationSource.Token).ConfigureAwait(false) != OperationStatus.Successful)
                        {
                            overallOperationStatus = OperationStatus.Failed;
                        }

                        if (await ProcessResultsAsync(downloadCancellationSource.Token).ConfigureAwait(false) != OperationStatus.Successful)
                        {
                            overallOperationStatus = OperationStatus.Failed;
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    // Covers both caller cancellation and the download time limit; the log is
                    // still completed below with Cancelled.
                    overallOperationStatus = OperationStatus.Cancelled;
                }
                catch (Exception ex)
                {
                    Trace.Out().Error(ex);
                    // Critical exceptions are rethrown after tracing and skip completing the log,
                    // but the finally still reschedules and releases the lock.
                    if (ex.IsCritical())
                    {
                        throw;
                    }

                    // Non-critical errors outside the stage helpers, such as loading settings or
                    // creating the client, mark the run as having warnings rather than Failed.
                    overallOperationStatus = OperationStatus.WarningsPresent;
                }

                // Cleared after each completed pass, so a forced update applies to one run.
                CloudSynchronization.ClearForcedPolicyUpdate();
                // Only Failed gets the summary message; Cancelled, Successful and WarningsPresent
                // complete with none.
                var warningMessage = overallOperationStatus == OperationStatus.Failed
                                         ? Resources.OneOrMoreFailures
                                         : null;
                await _tracker.CompleteAsync(overallOperationStatus, warningMessage).ConfigureAwait(false);
            }
            finally
            {
                // The lock is released after rescheduling, whether or not rescheduling succeeds.
                // If rescheduling throws, the exception still propagates.
                try
                {
                    // Uses the caller's token, not the download time limit.
                    await CloudSynchronization.RescheduleAsync(_serviceActivationTime, cancellationToken).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Trace.Out().Error("Failed to reschedule cloud synchronization task: {0}", ex);
                    throw;
                }
                finally
                {
                    Interlocked.Exchange(ref _executionLock, Idle);
                }
            }
        }

        /// <summary>
        /// Uploads policies only when an update was flagged or forced; otherwise it returns
        /// operationStatus unchanged.
        /// </summary>
        private async Task<OperationStatus> SynchronizePolicyInformationAsync(
            CloudSupportSettings cloudSettings,
            OperationStatus operationStatus,
            CancellationToken cancellationToken)
        {
            if (!CloudSynchronization.PolicyUpdateRequired() && !_forcePolicyUpdate)
            {
                return operationStatus;
            }

            // An upload failure returns Failed and skips the key identifier check;
            // UploadPoliciesAsync has already flagged the update again for a later run.
            if (await UploadPoliciesAsync(cloudSettings, cancellationToken).ConfigureAwait(false) != OperationStatus.Successful)
            {
                return OperationStatus.Failed;
            }

            var consoleSubjectKeyIdentifier = ConsoleCertificateManager.FindConsoleCertificateSubjectKeyIdentifier();
            // After a successful upload, the stored identifier is replaced and saved if it differs
            // from the console certificate's, ignoring case; the next run's credential is then
            // built from the new value.
            if (!string.Equals(cloudSettings.CloudAuthenticationSubjectKeyIdentifier, consoleSubjectKeyIdentifier, StringComparison.OrdinalIgnoreCase))
            {
                cloudSettings.CloudAuthenticationSubjectKeyIdentifier = consoleSubjectKeyIdentifier;
                await STEnvironment.SaveCloudSupportSettingsAsync(cloudSettings, cancellationToken).ConfigureAwait(false);
            }

            return operationStatus;
        }

        /// <summary>
        /// Runs a full policy update and logs updated against total counts. Timeouts and other
        /// failures flag the update again so a later run retries, while cancellation does not.
        /// </summary>
        private async Task<OperationStatus> UploadPoliciesAsync(CloudSupportSettings cloudSettings, CancellationToken cancellationToken)
        {
            var step = await _tracker.AddStepAsync(Resources.UploadPolicies, DateTime.UtcNow).ConfigureAwait(false);

            try
            {
                (var updated, var total) = await PolicySynchronize.FullUpdateAsync(_client, cloudSettings, cancellationToken).ConfigureAwait(false);
                step.SetSuccess(string.Format(CultureInfo.CurrentCulture, Resources.PrefixAgentsPolicies_2, updated, total));
            }
            catch (OperationCanceledException)
            {
                step.SetCanceled();
                await _tracker.UpdateAsync(step).ConfigureAwait(false);

                throw;
            }
            catch (TimeoutException ex)
            {
                Trace.Out().Error(ex);
                step.SetFailed(Resources.RemoteConnectionTimedOut);
                CloudSynchronization.MarkPolicyUpdateRequired();
            }
            catch (Exception ex) when (!ex.IsCritical())
            {
                Trace.Out().Error(ex);
                step.SetFailed(Resources.RemoteConnectionFailed);
                CloudSynchronization.MarkPolicyUpdateRequired();
            }

            await _tracker.UpdateAsync(step).ConfigureAwait(false);
            return step.Status;
        }
    }
}
