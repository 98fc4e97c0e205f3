/*
 * Runs one maintenance pass over the root (authority) and console certificates and records the
 * outcome on a single operation log step. RunAsync reads both certificate states and lets the root
 * decision chain (DecisionRootCertificateStatusAsync, AttemptRootCertificateOperationsAsync,
 * AttemptCommitPendingReissueAsync) set the step's result. It examines the console certificate
 * only if the step is still InProgress afterwards. Certificate changes are requested by starting
 * STMgmt.exe without waiting for it, so success means an operation was queued. Agent warnings
 * become child failed steps, capped at 100, and the step is saved in a finally block.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Data.Services.Logging;

namespace MELRERO.Services.Administration.Maintenance
{
    internal static class Pki
    {
        /// <summary>
        /// Threshold for skipping the root commit delay. If either certificate is flagged
        /// ExpirationImminent and expires in under 36 hours, a pending root is committed at once
        /// and agent warnings no longer block it.
        /// </summary>
        private static readonly TimeSpan _commitDelayOverrideInterval = TimeSpan.FromHours(36);
        /// <summary>
        /// Default minimum age of a pending root certificate before it may be committed; it is
        /// passed as the fallback to QAOverride.FindRootCertificateCommitDelay.
        /// </summary>
        private static readonly TimeSpan _defaultRootCommitDelay = TimeSpan.FromDays(30);

        #region Methods (8)

        // Internal Methods (1) 

        internal static async Task RunAsync(OperationLogTracker tracker, CancellationToken cancellationToken)
        {
            OperationLogStep step = await tracker.AddStepAsync(Properties.Resources.PkiMaintenance, DateTime.UtcNow).ConfigureAwait(continueOnCapturedContext: false);
            try
            {
                RootCertificateStatus authorityCertStatus = ConsoleCertificateManager.DetermineAuthorityCertificateState();
                ConsoleCertificateStatus consoleCertificateStatus = ConsoleCertificateManager.DetermineConsoleCertificateState();
                Trace.Out().Verbose("Found root certificate in state '{0}' and console certificate in state '{1}'.", authorityCertStatus.States, consoleCertificateStatus.States);

                // First, evaluate the need to act on the root certificate state
                if ((authorityCertStatus.States != RootCertificateStates.None && authorityCertStatus.States != RootCertificateStates.SubAuthority))
                {
                    // This branch is reached when the root state has any flag set and is not
                    // exactly SubAuthority alone. A bare SubAuthority state skips the root
                    // decision and goes straight to the console checks, while SubAuthority
                    // combined with other flags still enters here.
                    Trace.Out().Information("Action required, evaluating root certificate state(s) {0}.", authorityCertStatus.States);

                    // If the root or console certificate expires within the override interval, the system will not wait the default delay to commit.
                    bool canceledCommitDelay = (authorityCertStatus.States.HasFlag(RootCertificateStates.ExpirationImminent)
                                                   && authorityCertStatus.ExpiresIn < _commitDelayOverrideInterval)
                                                   || (consoleCertificateStatus.States.HasFlag(ConsoleCertificateStates.ExpirationImminent)
                                                   && consoleCertificateStatus.ExpiresIn < _commitDelayOverrideInterval);

                    // For example, a root flagged ExpirationImminent with ExpiresIn of 20 hours is
                    // under the 36-hour interval. True is passed, so a pending reissue is neither
                    // held by the commit delay nor blocked by agent warnings.
                    await DecisionRootCertificateStatusAsync(authorityCertStatus, canceledCommitDelay, step, tracker, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                }

                // Now evaluate what needs to be done for the console certificate
                if (!IsEvaulationComplete(step))
                {
                    // Reached only while the step is still InProgress. Either the root block was
                    // skipped, or the root decision returned without setting a result, as it does
                    // for a non-local root outside the recertification window.
                    if (consoleCertificateStatus.States != ConsoleCertificateStates.None)
                    {
                        Trace.Out().Information("Action required, evaluating console certificate state(s) {0}.", consoleCertificateStatus.States);
                        DecisionConsoleCertificateStatus(consoleCertificateStatus.States, step, cancellationToken);
                    }
                    else
                    {
                        // The message is chosen by exact equality, so a root state of NotLocal
                        // combined with any other flag reports the locally issued text.
                        step.SetSuccess(authorityCertStatus.States == RootCertificateStates.NotLocal
                            ? Properties.Resources.NotLocallyIssuedNoAction
                            : Properties.Resources.LocallyIssuedNoAction);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                step.SetCanceled(null);
            }
            catch (Exception e)
            {
                // Every other exception, critical or not, marks the step failed and is rethrown.
                // The finally block saves the failed step before the exception leaves RunAsync.
                step.SetFailed(e.Message);
                throw;
            }
            finally
            {
                await tracker.UpdateAsync(step).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        // Private Methods (7) 

        private static async Task AttemptCommitPendingReissueAsync(bool forceCommit, OperationLogStep overallStep, OperationLogTracker tracker, CancellationToken cancellationToken)
        {
            // A SimulateRun pass is made first, and its agent and console warnings decide whether
            // STMgmt.exe is started at all.
            RootCertificateOperationResult testResult = await PkiCertificateConfiguration.TryCommitRootCertificateAsync(PkiOperationMode.SimulateRun, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            // Report warnings if any
            if (testResult.AgentWarnings.Count > 0)
            {
                // Agent warnings are logged as child steps even when the commit is then forced.
                await ReportAgentWarningsAsync(overallStep, tracker, testResult).ConfigureAwait(continueOnCapturedContext: false);

                // Without force, any agent warning blocks the commit, and the step ends as
                // completed-with-info carrying the warning count.
                if (!forceCommit)
                {
                    Trace.Out().Information("Root certificate commit blocked due to {0} agent warning(s).", testResult.AgentWarnings.Count);
                    overallStep.SetCompletedWithInfo(string.Format(CultureInfo.CurrentCulture, Properties.Resources.RootCertificateCommitAndConsoleReissueAgentsIncompatibleState_1, testResult.AgentWarnings.Count));
                    return;
                }
            }

            // Always report console warnings and abort commit
            if (testResult.ConsoleWarnings != RootUpdateWarningReasons.None)
            {
                Trace.Out().Information("Root certificate commit blocked due to console warning(s): {0}.", testResult.ConsoleWarnings.ToStatus());
                overallStep.SetFailed(testResult.ConsoleWarnings.ToStatus());
                return;
            }
           
            // STMgmt.exe is started with -commit_authority -force and its exit code is never read.
            // The step therefore records that the commit was queued, not that it finished.
            ProcessStartInfo psi = new ProcessStartInfo("STMgmt.exe", "-commit_authority -force");
            try
            {
                using (Process proc = Process.Start(psi))
                {
                    // Just need to start the process
                }

                // The forced path is told apart from the clean path by whether the simulation
                // reported agent warnings.
                if (testResult.AgentWarnings.Count > 0)
                {
                    Trace.Out().Information("Root certificate commit forced, ignoring {0} agent warning(s).", testResult.AgentWarnings.Count);
                    overallStep.SetCompletedWithInfo(string.Format(CultureInfo.CurrentCulture, Properties.Resources.RootCertificateCommitAndConsoleReissueForced_1, testResult.AgentWarnings.Count));
                }
                else
                {
                    Trace.Out().Information("Root certificate commit queued successfully.");
                    overallStep.SetSuccess(Properties.Resources.RootCertificateCommitAndConsoleReissueQueued);
                }
            }
            catch (Exception e)
            {
                // Critical exceptions propagate. Others, such as Process.Start failing to find the
                // executable, mark the step failed.
                if (ExceptionExtensions.IsCritical(e))
                {
                    throw;
                }

                // The process failed to start, so it can be rescheduled
                Trace.Out().Error(e, "Root certificate commit failed.");
                overallStep.SetFailed(Properties.Resources.FailedToQueueRootCommitAndConsoleReissue);
            }
        }

        /// <summary>
        /// Handles a locally managed root. It commits a pending reissue once the delay has passed
        /// or is overridden, reports a sub-authority as external, or otherwise requests a renewal;
        /// every path sets the step's result.
        /// </summary>
        private static async Task AttemptRootCertificateOperationsAsync(RootCertificateStatus rootCertStatus, bool overrideCommitDelay, OperationLogStep overallStep, OperationLogTracker tracker, CancellationToken cancellationToken)
        {
            // Check for a commit delay - if there is a pending root certificate, it cannot be reissued until X days has passed without issue
            if (rootCertStatus.States.HasFlag(RootCertificateStates.ReissuePending))
            {
                DateTime notBefore;

                // The pending certificate's NotBefore gives the time the reissue was made, and the
                // certificate is disposed as soon as that value is read.
                using (X509Certificate2 pendingRootCert = ConsoleCertificateManager.FindRootCertificate(RootCertificateSelection.Pending))
                {
                    notBefore = pendingRootCert.NotBefore;
                }

                TimeSpan age = DateTime.Now - notBefore;
                TimeSpan disallowUpdateDaysChangedAfter = QAOverride.FindRootCertificateCommitDelay(_defaultRootCommitDelay);

                // For example, with a 30-day delay and a pending root issued 10 days ago, age is
                // 10 days, so the step succeeds with about 20 days left. At exactly 30 days it
                // still waits, because the test is <=.
                if (!overrideCommitDelay && age <= disallowUpdateDaysChangedAfter)
                {
                    Trace.Out().Information("A root certificate reissue is pending. Waiting '{0}' to commit.", disallowUpdateDaysChangedAfter - age);
                    overallStep.SetSuccess(Properties.Resources.PendingRootCertificateInProgress);
                    return;
                }

                Trace.Out().Information("Attempting to commit a pending root certificate reissue. Issued on: {0} - Override commit delay: {1} ", notBefore, overrideCommitDelay);
                // overrideCommitDelay is also passed as forceCommit, so the imminent-expiry case
                // both skips the delay and ignores agent warnings.
                await AttemptCommitPendingReissueAsync(overrideCommitDelay, overallStep, tracker, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return;
            }

            // Not all certificate authority configurations can be automatically renewed
            if (rootCertStatus.States.HasFlag(RootCertificateStates.SubAuthority))
            {
                // Checked only when no reissue is pending, so a pending reissue on a sub-authority
                // is still committed above.
                Trace.Out().Information("The system is in sub-authority mode and manual operation is required.");
                overallStep.SetCompletedWithInfo(Properties.Resources.SubAuthorityCertificateIsManagedExternally);
                return;
            }

            // No reissue is pending and the root is not a sub-authority, so a renewal is
            // requested. OperationExecuted tells whether a new pending root was issued.
            RootCertificateOperationResult renewResult = await PkiCertificateConfiguration.TryRenewRootCertificateAsync(PkiOperationMode.ExecuteAndReportAgentWarnings, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            if (renewResult.OperationExecuted)
            {
                Trace.Out().Information("A new pending root certificate update was issued.");
                overallStep.SetSuccess(Properties.Resources.NewPendingRootCertificateIssued);
                return;
            }

            if (renewResult.AgentWarnings.Count > 0)
            {
                Trace.Out().Information("Failed to reissue a root certificate, {0} agents warning(s).", renewResult.AgentWarnings.Count);
                overallStep.SetCompletedWithInfo(string.Format(CultureInfo.CurrentCulture, Properties.Resources.AgentsInIncompatibleState_1, renewResult.AgentWarnings.Count));
                await ReportAgentWarningsAsync(overallStep, tracker, renewResult).ConfigureAwait(continueOnCapturedContext: false);
                return;
            }

            Trace.Out().Error("Failed to reissue a root certificate. Console in invalid state: {0}", renewResult.ConsoleWarnings.ToStatus());
            overallStep.SetFailed(renewResult.ConsoleWarnings.ToStatus());
        }

        /// <summary>
        /// Picks one console-certificate action from the flags. An expired external certificate
        /// fails, and other external ones only report how near they are to the recertification
        /// window. A local one with any expiry, hash, not-found or missing-name flag is renewed via
        /// STMgmt.exe -renew_console, and any other combination fails as invalid.
        /// </summary>
        private static void DecisionConsoleCertificateStatus(ConsoleCertificateStates consoleCertState, OperationLogStep overallStep, CancellationToken cancellationToken)
        {
            // A missing console certificate yields TimeSpan.Zero and is logged as expired 0.0 days
            // ago. For example, a NotAfter 2.5 days in the past gives -2.5 days, which is logged
            // as 2.5.
            TimeSpan expiresIn = FindConsoleCertificateExpiration();
            if (expiresIn <= TimeSpan.Zero)
            {
                Trace.Out().Information("Console certificate expired {0:0.0} days ago.", expiresIn.Negate().TotalDays);
            }
            else
            {
                Trace.Out().Information("Console certificate expires in {0}.", expiresIn);
            }

            // Order matters here: expiry of an external certificate is checked before the general
            // external case, and external certificates are never renewed in this method.
            if (consoleCertState.HasFlag(ConsoleCertificateStates.Expired) && consoleCertState.HasFlag(ConsoleCertificateStates.NotIssuedLocally))
            {
                Trace.Out().Information("Externally issued console certificate has expired.");
                overallStep.SetFailed(Properties.Resources.ExternallyIssuedConsoleCertificateExpired);
            }
            else if (consoleCertState.HasFlag(ConsoleCertificateStates.NotIssuedLocally))
            {
                if (expiresIn < ConsoleCertificateManager.RecertificationWindow)
                {
                    Trace.Out().Information("Externally issued console certificate expires in '{0}', which is inside of the recertification window.", expiresIn);
                    // TimeSpan.Days truncates, so 10 days 20 hours is reported as 10 days.
                    overallStep.SetCompletedWithInfo(string.Format(CultureInfo.CurrentCulture, Properties.Resources.ExternallyIssuedCertificateExpiresIn_1, expiresIn.Days));
                }
                else
                {
                    Trace.Out().Information("Externally issued console certificate, no action required.");
                    overallStep.SetSuccess(Properties.Resources.NotLocallyIssuedNoAction);
                }
            }
            else if (consoleCertState.HasFlag(ConsoleCertificateStates.Expired)
                     || consoleCertState.HasFlag(ConsoleCertificateStates.ExpirationImminent)
                     || consoleCertState.HasFlag(ConsoleCertificateStates.InvalidHashAlgorithm)
                     || consoleCertState.HasFlag(ConsoleCertificateStates.NotFound)
                     || consoleCertState.HasFlag(ConsoleCertificateStates.MissingConsoleName))
            {
                // This is the only cancellation check in this method, made just before the renewal
                // process is launched.
                cancellationToken.ThrowIfCancellationRequested();
                ProcessStartInfo psi = new ProcessStartInfo("STMgmt.exe", "-renew_console");
                try
                {
                    using (Process proc = Process.Start(psi))
                    {
                        // Just need to start the process
                    }
                }
                catch (Exception e)
                {
                    if (ExceptionExtensions.IsCritical(e))
                    {
                        throw;
                    }

                    Trace.Out().Error(e, "Failed to queue the console certificate reissue.");
                    overallStep.SetFailed(Properties.Resources.FailedToQueueConsoleRenew);
                    return;
                }

                Trace.Out().Information("Console extricate reissue successfully queued.");
                overallStep.SetSuccess(Properties.Resources.ConsoleCertificateReissued);
            }
            else
            {
                // Reached for a locally issued certificate whose flags include none of the
                // renewable conditions above.
                Trace.Out().Error("Failed to reissue the console certificate. Console is in an invalid state: {0}.", consoleCertState);
                overallStep.SetFailed(Properties.Resources.InvalidConsoleCertificateState);
            }
        }

        /// <summary>
        /// Handles externally managed roots first, then a missing root, and hands everything else
        /// to AttemptRootCertificateOperationsAsync. Returning without setting a result lets
        /// RunAsync go on to the console certificate.
        /// </summary>
        private static async Task DecisionRootCertificateStatusAsync(RootCertificateStatus rootCertStatus, bool overrideCommitDelay, OperationLogStep overallStep, OperationLogTracker tracker, CancellationToken cancellationToken)
        {
            // Non-local root is most likely to be encountered fairly often, so evaluate it first - don't need to know console cert state yet
            if (rootCertStatus.States.HasFlag(RootCertificateStates.NotLocal) || rootCertStatus.States.HasFlag(RootCertificateStates.SubAuthority))
            {
                if (rootCertStatus.ExpiresIn <= TimeSpan.Zero)
                {
                    // Non-local root certificate expired, not managed here but still log it
                    overallStep.SetCompletedWithInfo(Properties.Resources.ExternallyIssuedAuthorityExpired);
                    // Because a result is set here, RunAsync does not evaluate the console
                    // certificate.
                    return;
                }

                if (rootCertStatus.ExpiresIn < ConsoleCertificateManager.RecertificationWindow)
                {
                    // Auth is externally managed, not expired, but about to be
                    overallStep.SetCompletedWithInfo(string.Format(CultureInfo.CurrentCulture, Properties.Resources.ExternallyIssuedAuthorityExpiresInXDays_1, rootCertStatus.ExpiresIn.Days));
                    // For example, an ExpiresIn of 12 days 5 hours inside the window is reported
                    // as 12 days.
                    return;
                }
                
                Trace.Out().Information(rootCertStatus.States.HasFlag(RootCertificateStates.SubAuthority) ? "Sub-authority certificate expires in {0}" : "Non-local root certificate, expires in {0}", rootCertStatus.ExpiresIn);

                // Custom certificates can still be managed (sub-auth can't, just log that its not managed locally so no push will happen via console service) intentional fall through to check console cert state
                if (!rootCertStatus.States.HasFlag(RootCertificateStates.SubAuthority))
                {
                    // A non-local root outside the window leaves the step InProgress, so RunAsync
                    // continues with the console certificate. A sub-authority continues below and,
                    // unless a reissue is pending, ends with the sub-authority info result.
                    return;
                }
            }

            // At this point it is assumed that the root certificate is either missing or something can be done about it

            // It is entirely possible that the root certificate is missing - if so, re-issuing has already been attempted at this point - so if its missing, bail out here
            if (rootCertStatus.States.HasFlag(RootCertificateStates.NotFound))
            {
                // A missing root is reported as a failure, which also stops the console
                // certificate from being evaluated.
                Trace.Out().Error("No root certificate found.");
                overallStep.SetFailed(Properties.Resources.InvalidRootCertificateState);
                return;
            }

            // If other states are viable, attempt to perform operations on the root cert that will trickle down to the console cert
            await AttemptRootCertificateOperationsAsync(rootCertStatus, overrideCommitDelay, overallStep, tracker, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Returns the time left on the console certificate, which is negative once it has expired.
        /// NotAfter is local time, matching DateTime.Now.
        /// </summary>
        private static TimeSpan FindConsoleCertificateExpiration()
        {
            using (X509Certificate2 consoleCert = ConsoleCertificateManager.FindConsoleCertificate(false))
            {
                if (consoleCert == null)
                {
                    return TimeSpan.Zero;
                }

                return consoleCert.NotAfter - DateTime.Now;
            }
        }

        /// <summary>
        /// True once the step holds any status other than InProgress, meaning an earlier decision
        /// has already set its result.
        /// </summary>
        private static bool IsEvaulationComplete(OperationLogStep step)
        {
            return step.Status != OperationStatus.InProgress && step.Status != OperationStatus.InProgress;
        }

        private static async Task ReportAgentWarningsAsync(OperationLogStep overallStep, OperationLogTracker tracker, RootCertificateOperationResult result)
        {
            // Prevent millions of step rows
            foreach (var warning in result.AgentWarnings.Take(100))
            {
                // Each child step reads as the agent's machine name and the status text of its
                // warning reasons, and is attached under the overall step.
                await tracker.AddFailedStepAsync(Properties.Resources.AgentNotReady, string.Format(CultureInfo.CurrentCulture, "{0} - {1}", warning.Item1.MachineName, warning.Item2.ToStatus()), overallStep).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        #endregion Methods
    }
}
