/*
 * Drives one virtual machine deployment through a fixed sequence of workflow states against a
 * virtual infrastructure server, resuming from whatever state the shared VirtualMachineState
 * holds. The public entry point first checks for expiry. It then opens a server connection and
 * dispatches the current state to its handler, again and again, until a handler asks for a delay
 * or the workflow reaches Complete or Aborted; the delay goes back through DoneRunning. The
 * forward path runs ManagePreDeploySnapshot, DisableSysPrep, DisableNetwork, PowerOnVm,
 * GettingFiles, PowerOff, WaitForPowerOff, EnableNetwork, EnableSysPrep, PostDeploySnapshot,
 * ManageSnapshot and MarkTemplate, ending at Complete. Failures pass through a retry policy and
 * then CurrentStateFailedAsync, which moves to a later recovery state instead of stopping at once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Deployment.Tracking;
using MELRERO.Virtual.Vim;

namespace MELRERO.Services.VirtualDeployment
{
    internal static class VirtualDeploymentStateMachine
    {
        /// <summary>
        /// Delay handed to DoneRunning after errors and by handlers that must wait; the entry point
        /// starts with it, so a run that throws before a handler returns still reports a non-zero
        /// delay.
        /// </summary>
        private const int DefaultErrorDelay = 30;
        /// <summary>
        /// Retry threshold: a state falls to CurrentStateFailedAsync once IncrementRetries returns
        /// a value greater than this.
        /// </summary>
        private const int MaxRetries = 3;
        /// <summary>
        /// Delay between reads of the guest status file while the deployment runs in the guest,
        /// also used right after power-on.
        /// </summary>
        private const int TrackerFileDelay = 60;
        /// <summary>
        /// Longer back-off used after a failed status file read.
        /// </summary>
        private const int TrackerFileErrorDelay = 120;

        /// <summary>
        /// Entry point for one scheduled run. The argument is cast to VirtualMachineState, so any
        /// other object type throws InvalidCastException before any try block. The finally block
        /// reports the chosen delay through DoneRunning on every path that enters the try,
        /// including the returns inside the catch blocks.
        /// </summary>
        public static async void RunCurrentStateAsync(Object state)
        {
            var virtualMachineState = (VirtualMachineState) state;

            // Terminal workflows return without calling DoneRunning, because this check sits
            // before the try/finally.
            if (virtualMachineState.Workflow.State == WorkflowState.Aborted ||
                virtualMachineState.Workflow.State == WorkflowState.Complete)
            {
                return;
            }

            // The MajorState test makes expiry a one-time event: once Expired is set, this block
            // is skipped on later runs.
            if (virtualMachineState.Workflow.MajorState != MajorState.Expired)
            {
                // Example: with MaxDeploymentMinutes 120 and a StartTime of 10:00 UTC, the first
                // run after 12:00 UTC marks the deployment expired.
                if (virtualMachineState.StartTime.AddMinutes(virtualMachineState.MaxDeploymentMinutes) < DateTime.UtcNow)
                {
                    virtualMachineState.Workflow.MajorState = MajorState.Expired;
                    // Only states whose numeric value is at most 50 get the expired status and an
                    // immediate failure transition. Other states keep running with Expired as
                    // major state, which later makes CurrentStateFailedAsync keep Expired instead
                    // of setting Failed.
                    if ((int) virtualMachineState.Workflow.State <= 50)
                    {
                        await VirtualDeploymentManager.VirtualDeployment.
                            SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.DeploymentExpired).ConfigureAwait(false);
                        await CurrentStateFailedAsync(virtualMachineState).ConfigureAwait(false);
                    }
                }
            }

            // Stays at DefaultErrorDelay when the dispatch throws, because the assignment inside
            // the try never completes.
            int delay = DefaultErrorDelay;
            try
            {
                 delay = await RunCurrentStateAsync(virtualMachineState).ConfigureAwait(false);
            }
            catch (InvalidOperationException invalidOperationException)
            {
                // The state switches in this class throw InvalidOperationException for a state
                // they do not handle. Such an exception aborts the workflow with no retry, and the
                // finally block still passes DefaultErrorDelay to DoneRunning.
                Trace.Out("C:\\BuildAgent\\_work\\9\\s\\Src\\Services\\MELRERO.Services.VirtualDeployment\\VirtualDeploymentStateMachine.cs", 72)
                    .Error(invalidOperationException, virtualMachineState.VirtualMachineInventoryPath);
                virtualMachineState.TransitionTo(WorkflowState.Aborted);
                await VirtualDeploymentManager.VirtualDeployment.
                    DeploymentAbortedAsync(virtualMachineState, invalidOperationException).ConfigureAwait(false);
                return;
            }
            catch (Exception exception)
            {
                // Any other exception counts as a retry of the current state, and the failure path
                // runs once IncrementRetries returns more than MaxRetries. The Complete/Aborted
                // tests short-circuit first, so a terminal workflow neither counts a retry nor
                // reaches CurrentStateFailedAsync, whose switch would throw for those states.
                Trace.Out("C:\\BuildAgent\\_work\\9\\s\\Src\\Services\\MELRERO.Services.VirtualDeployment\\VirtualDeploymentStateMachine.cs", 79)
                    .Error(exception, virtualMachineState.VirtualMachineInventoryPath);
                if (virtualMachineState.Workflow.State != WorkflowState.Complete &&
                    virtualMachineState.Workflow.State != WorkflowState.Aborted &&
                    virtualMachineState.Workflow.IncrementRetries() > MaxRetries)
                {
                    await CurrentStateFailedAsync(virtualMachineState).ConfigureAwait(false);
                }

                // The return still runs the finally block, so DoneRunning receives this delay.
                delay = DefaultErrorDelay;
                return;
            }
            finally
            {
                virtualMachineState.DoneRunning(delay);
            }
        }

        /// <summary>
        /// Maps the state that just failed to the state to continue from and sends the matching
        /// tracker status. newWorkflowState starts as the current state and is applied only when
        /// changeMajorStateToFailed is set; cases that leave the flag false make their own
        /// TransitionTo call or none. The method ends by sending the completion notice when the
        /// resulting state is Complete.
        /// </summary>
        private static async Task CurrentStateFailedAsync(VirtualMachineState virtualMachineState)
        {
            WorkflowState newWorkflowState = virtualMachineState.Workflow.State;
            bool changeMajorStateToFailed = false;
            switch (virtualMachineState.Workflow.State)
            {
                // A failed pre-deploy snapshot cleanup does not mark the deployment Failed. An
                // expired deployment jumps straight to PostDeploySnapshot, skipping power-on and
                // every guest step, while an active one carries on with DisableSysPrep.
                case WorkflowState.ManagePreDeploySnapshot:
                    await VirtualDeploymentManager.VirtualDeployment.
                        SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.RemovingSnapshotsFailed).ConfigureAwait(false);
                    virtualMachineState.TransitionTo(virtualMachineState.Workflow.MajorState == MajorState.Expired
                        ? WorkflowState.PostDeploySnapshot
                        : WorkflowState.DisableSysPrep);
                    break;
                // A sysprep disable failure skips every guest and power step and goes to
                // MarkTemplate without sending a tracker status here.
                case WorkflowState.DisableSysPrep:
                    changeMajorStateToFailed = true;
                    newWorkflowState = WorkflowState.MarkTemplate;
                    break;
                // Network disabling failed before power-on, so the fallback skips the power and
                // EnableNetwork states and goes to EnableSysPrep.
                case WorkflowState.DisableNetwork:
                    changeMajorStateToFailed = true;
                    await VirtualDeploymentManager.VirtualDeployment.
                        SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.DisableNetworkFailed).ConfigureAwait(false);
                    newWorkflowState = WorkflowState.EnableSysPrep;
                    break;
                // If power-on fails, the fallback goes to EnableNetwork so the recorded
                // start-connected settings are still put back.
                case WorkflowState.PowerOnVm:
                    changeMajorStateToFailed = true;
                    await VirtualDeploymentManager.VirtualDeployment.
                        SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.DeploymentPowerOnFailed).ConfigureAwait(false);
                    newWorkflowState = WorkflowState.EnableNetwork;
                    break;
                // A failure while reading the status file sends the machine to PowerOff, so the
                // shutdown and restore states that follow still run.
                case WorkflowState.GettingFiles:
                    changeMajorStateToFailed = true;
                    newWorkflowState = WorkflowState.PowerOff;
                    break;
                // Both power-off states report through DeploymentAbortedAsync with the same status
                // and message instead of moving on to a restore state.
                case WorkflowState.PowerOff:
                    await VirtualDeploymentManager.VirtualDeployment.
                        DeploymentAbortedAsync(TrackerStatus.GuestShutdownOrPowerOffFailed,
                            virtualMachineState, "Failed to power off").ConfigureAwait(false);
                    newWorkflowState = WorkflowState.Aborted;
                    break;
                case WorkflowState.WaitForPowerOff:
                    await VirtualDeploymentManager.VirtualDeployment.
                        DeploymentAbortedAsync(TrackerStatus.GuestShutdownOrPowerOffFailed,
                            virtualMachineState, "Failed to power off").ConfigureAwait(false);
                    newWorkflowState = WorkflowState.Aborted;
                    break;
                // A network restore failure moves on to EnableSysPrep, marking the deployment
                // Failed unless it has expired.
                case WorkflowState.EnableNetwork:
                    changeMajorStateToFailed = true;
                    await VirtualDeploymentManager.VirtualDeployment.
                        SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.EnableNetworkFailed).ConfigureAwait(false);
                    newWorkflowState = WorkflowState.EnableSysPrep;
                    break;
                // A sysprep restore failure moves on to PostDeploySnapshot.
                case WorkflowState.EnableSysPrep:
                    changeMajorStateToFailed = true;
                    await VirtualDeploymentManager.VirtualDeployment.
                        SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.EnableSysPrepFailed).ConfigureAwait(false);
                    newWorkflowState = WorkflowState.PostDeploySnapshot;
                    break;
                // A snapshot failure moves on to MarkTemplate, skipping snapshot cleanup.
                case WorkflowState.PostDeploySnapshot:
                    changeMajorStateToFailed = true;
                    await VirtualDeploymentManager.VirtualDeployment.
                        SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.DeploymentSnapshotFailed).ConfigureAwait(false);
                    newWorkflowState = WorkflowState.MarkTemplate;
                    break;
                // A failed post-deploy snapshot cleanup, like the pre-deploy one, changes only the
                // workflow state and leaves the major state alone.
                case WorkflowState.ManageSnapshot:
                    await VirtualDeploymentManager.VirtualDeployment.
                        SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.RemovingSnapshotsFailed).ConfigureAwait(false);
                    virtualMachineState.TransitionTo(WorkflowState.MarkTemplate);
                    break;
                // A template marking failure still ends at Complete, with Failed as major state
                // unless expired.
                case WorkflowState.MarkTemplate:
                    changeMajorStateToFailed = true;
                    await VirtualDeploymentManager.VirtualDeployment.
                        SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.MarkAsTemplateFailed).ConfigureAwait(false);
                    newWorkflowState = WorkflowState.Complete;
                    break;
                // Complete, Aborted and any state without a case land here; when this is raised
                // during dispatch, the entry point's catch turns it into an abort.
                default:
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                        "Invalid state - {0}", virtualMachineState.Workflow.State));
            }

            // Expired deployments keep their Expired major state; only the workflow state changes.
            if (changeMajorStateToFailed)
            {
                if (virtualMachineState.Workflow.MajorState != MajorState.Expired)
                {
                    virtualMachineState.TransitionTo(MajorState.Failed, newWorkflowState);
                }
                else
                {
                    virtualMachineState.TransitionTo(newWorkflowState);
                }
            }

            // The MarkTemplate case is the one that sets Complete here, so a failed template
            // marking still sends the completion notice.
            if (virtualMachineState.Workflow.State == WorkflowState.Complete)
            {
                await VirtualDeploymentManager.VirtualDeployment.DeploymentCompletedAsync(virtualMachineState).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Deletes the local status-file copy made by ProcessTrackerFileAsync. Only IOException is
        /// caught and logged, so other exceptions from File.Delete reach the caller.
        /// </summary>
        private static void DeleteLocalFile(String consoleFileCopyDirectory)
        {
            Trace.Out("C:\\BuildAgent\\_work\\9\\s\\Src\\Services\\MELRERO.Services.VirtualDeployment\\VirtualDeploymentStateMachine.cs", 213).Verbose(consoleFileCopyDirectory);
            try
            {
                File.Delete(consoleFileCopyDirectory);
            }
            catch (IOException ioException)
            {
                Trace.Out("C:\\BuildAgent\\_work\\9\\s\\Src\\Services\\MELRERO.Services.VirtualDeployment\\VirtualDeploymentStateMachine.cs", 221).Error(ioException);
            }
        }

        /// <summary>
        /// Cleanup after the guest reports completion: removes the status file from the guest and
        /// the local copy, then moves to PowerOff. A guest deletion failure only logs a warning.
        /// </summary>
        private static void DeploymentComplete(VirtualMachineState virtualMachineState,
            VirtualMachine virtualMachine, String consoleFileCopyDirectory)
        {
            Trace.Out("C:\\BuildAgent\\_work\\9\\s\\Src\\Services\\MELRERO.Services.VirtualDeployment\\VirtualDeploymentStateMachine.cs", 228).Verbose("Deployment complete - {0}.",
                virtualMachineState.VirtualMachineInventoryPath);
            try
            {
                // Deleting just to cleanup, errors don't fail deployment.
                virtualMachine.DeleteFileInGuest(virtualMachineState.StatusFileName, virtualMachineState.MachineCredential);
            }
            catch (VMware.Vim.VimException vimException)
            {
                Trace.Out("C:\\BuildAgent\\_work\\9\\s\\Src\\Services\\MELRERO.Services.VirtualDeployment\\VirtualDeploymentStateMachine.cs", 236)
                    .Warning("Failed to delete guest file: {0} - {1}.",
                    vimException.Message, virtualMachineState.VirtualMachineInventoryPath);
            }

            DeleteLocalFile(consoleFileCopyDirectory);
            // PowerOff starts the shutdown and restore part of the workflow.
            virtualMachineState.TransitionTo(WorkflowState.PowerOff);
        }

        /// <summary>
        /// Sends the status, then turns off start-connected on every ethernet card and stores each
        /// card's previous setting in the shared state, where EnableNetworkAsync reads it back.
        /// Returns 0 so the loop runs PowerOnVm at once; a VimException goes through the retry
        /// policy and returns DefaultErrorDelay.
        /// </summary>
        private static async Task<int> DisableNetworkAsync(VirtualMachineState virtualMachineState,
            VirtualMachine virtualMachine)
        {
            await VirtualDeploymentManager.VirtualDeployment.
                SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.DisableNetwork).ConfigureAwait(false);

            try
            {
                // SetStartConnectedState returns the settings as they were before the change,
                // paired with each card's Key. They must be recorded here, or EnableNetworkAsync
                // would have nothing to restore.
                IEnumerable<StartConnectedState> originalStartConnectedStates =
                    virtualMachine.EthernetCards.SetStartConnectedState(false);
                foreach (StartConnectedState startConnectedState in originalStartConnectedStates)
                {
                    virtualMachineState.Add(new NetworkCardInfo(startConnectedState.Key, startConnectedState.StartConnected));
                }

                virtualMachineState.TransitionTo(WorkflowState.PowerOnVm);
            }
            catch (VMware.Vim.VimException vimException)
            {
                await HandleVimExceptionAsync(vimException, virtualMachineState).ConfigureAwait(false);
                return DefaultErrorDelay;
            }

            return 0;
        }

        /// <summary>
        /// Runs the guest-side sysprep disable through VixOperations, which reports the sysprep
        /// location and system root through out parameters. On a VixException the failure path has
        /// already moved the state on, so returning 0 lets the loop continue from there without
        /// delay. A VimException is not caught here and reaches the retry policy through the
        /// connection loop.
        /// </summary>
        private static async Task<int> DisableSysPrepAsync(VirtualMachineState virtualMachineState,
            VirtualMachine virtualMachine)
        {
            await VirtualDeploymentManager.VirtualDeployment.
                SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.DisableSysPrep).ConfigureAwait(false);
            try
            {
                String sysPrepLocation;
                String systemRoot;
                VixOperations.DisableSysPrep(virtualMachine, virtualMachineState, out sysPrepLocation, out systemRoot);

                // An empty location is not stored, so nothing is added for a later re-enable.
                if (!String.IsNullOrEmpty(sysPrepLocation))
                {
                    virtualMachineState.AddSysPrep(sysPrepLocation);
                }

                // Replaces the %SystemRoot% placeholder in the status file path with the guest's
                // system root, so later guest file calls use a concrete path. For example
                // "%SystemRoot%\status.xml" with "C:\Windows" becomes "C:\Windows\status.xml". The
                // match is case-sensitive.
                if (!String.IsNullOrEmpty(systemRoot))
                {
                    virtualMachineState.StatusFileName = virtualMachineState.StatusFileName.Replace("%SystemRoot%", systemRoot);
                }

                virtualMachineState.TransitionTo(WorkflowState.DisableNetwork);
            }
            catch (VixException vixException)
            {
                Trace.Out("C:\\BuildAgent\\_work\\9\\s\\Src\\Services\\MELRERO.Services.VirtualDeployment\\VirtualDeploymentStateMachine.cs", 292).Error(vixException, "DisableSysPrep failed - {0}.",
                    virtualMachineState.VirtualMachineInventoryPath);
                await CurrentStateFailedAsync(virtualMachineState).ConfigureAwait(false);
            }

            return 0;
        }

        /// <summary>
        /// Rebuilds the original start-connected settings from the NetworkCardInfo entries saved by
        /// DisableNetworkAsync and applies them; when none were saved, the server call is skipped.
        /// Either way the workflow moves on to EnableSysPrep.
        /// </summary>
        private static async Task<int> EnableNetworkAsync(VirtualMachineState virtualMachineState,
            VirtualMachine virtualMachine)
        {
            await VirtualDeploymentManager.VirtualDeployment.
                SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.EnableNetwork).ConfigureAwait(false);

            try
            {
                var originalStartConnectedStates = virtualMachineState.NetworkCards.
                    Select((networkCard) => new StartConnectedState(networkCard.NetworkCard, networkCard.StartConnected)).
                    ToList();

                if (originalStartConnectedStates.Count > 0)
                {
                    virtualMachine.EthernetCards.SetOriginalStartConnectedState(originalStartConnectedStates);
                }

                virtualMachineState.TransitionTo(WorkflowState.EnableSysPrep);
            }
            catch (VMware.Vim.VimException vimException)
            {
                await HandleVimExceptionAsync(vimException, virtualMachineState).ConfigureAwait(false);
                return DefaultErrorDelay;
            }

            return 0;
        }

        /// <summary>
        /// Re-enables sysprep in the guest only when sysprep values were recorded. A VixException
        /// here is reported as EnableSysPrepFailed but leaves the major state alone, and the
        /// workflow still moves on to PostDeploySnapshot; only a VimException uses the retry
        /// policy.
        /// </summary>
        private static async Task<int> EnableSysPrepAsync(VirtualMachineState virtualMachineState,
            VirtualMachine virtualMachine)
        {
            try
            {
                if (!String.IsNullOrEmpty(virtualMachineState.SysPrepValues()))
                {
                    await VirtualDeploymentManager.VirtualDeployment.
                        SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.EnableSysPrep).ConfigureAwait(false);
                    try
                    {
                        VixOperations.EnableSysPrep(virtualMachine, virtualMachineState);
                    }
                    catch (VixException vixException)
                    {
                        Trace.Out("C:\\BuildAgent\\_work\\9\\s\\Src\\Services\\MELRERO.Services.VirtualDeployment\\VirtualDeploymentStateMachine.cs", 340).Error(vixException, "EnableSysPrep failed - {0}.",
                            virtualMachineState.VirtualMachineInventoryPath);
                        await VirtualDeploymentManager.VirtualDeployment.
                            SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.EnableSysPrepFailed).ConfigureAwait(false);
                    }
                }

                virtualMachineState.TransitionTo(WorkflowState.PostDeploySnapshot);
            }
            catch (VMware.Vim.VimException vimException)
            {
                await HandleVimExceptionAsync(vimException, virtualMachineState).ConfigureAwait(false);
                return DefaultErrorDelay;
            }

            return 0;
        }

        /// <summary>
        /// Retry policy shared by the handlers: logs the fault, then decides whether to fail the
        /// current state now or count a retry. Callers return a non-zero delay afterwards, so a
        /// retried state runs again on the next scheduled run.
        /// </summary>
        private static async Task HandleVimExceptionAsync(VMware.Vim.VimException exception,
            VirtualMachineState virtualMachineState)
        {
            Trace.Out("C:\\BuildAgent\\_work\\9\\s\\Src\\Services\\MELRERO.Services.VirtualDeployment\\VirtualDeploymentStateMachine.cs", 360).Error(exception, "{0} {1}",
                virtualMachineState.Workflow.State,
                virtualMachineState.VirtualMachineInventoryPath);

            // Faults of these five types are retried until IncrementRetries returns more than
            // MaxRetries; any other fault fails the state immediately.
            if (!(exception.MethodFault is VMware.Vim.RuntimeFault ||
                exception.MethodFault is VMware.Vim.TaskInProgress ||
                exception.MethodFault is VMware.Vim.ToolsUnavailable ||
                exception.MethodFault is VMware.Vim.NoPermission ||
                exception.MethodFault is VMware.Vim.GuestOperationsUnavailable))
            {
                await CurrentStateFailedAsync(virtualMachineState).ConfigureAwait(false);
            }
            else if (virtualMachineState.Workflow.IncrementRetries() > MaxRetries)
            {
                await CurrentStateFailedAsync(virtualMachineState).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Clears old snapshots before deployment, then goes on to DisableSysPrep. A
        /// VimClientException fails the state at once without retry, while a VimException uses the
        /// retry policy.
        /// </summary>
        private static async Task<int> ManagePreDeploySnapshotAsync(VirtualMachineState virtualMachineState,
            VirtualMachine virtualMachine)
        {
            try
            {
                await RemoveSnapshotsAsync(virtualMachineState, virtualMachine).ConfigureAwait(false);
                virtualMachineState.TransitionTo(WorkflowState.DisableSysPrep);
            }
            catch (VimClientException vimClientException)
            {
                Trace.Out("C:\\BuildAgent\\_work\\9\\s\\Src\\Services\\MELRERO.Services.VirtualDeployment\\VirtualDeploymentStateMachine.cs", 390).Error(vimClientException, virtualMachineState.VirtualMachineInventoryPath);
                await CurrentStateFailedAsync(virtualMachineState).ConfigureAwait(false);
                return DefaultErrorDelay;
            }
            catch (VMware.Vim.VimException vimException)
            {
                await HandleVimExceptionAsync(vimException, virtualMachineState).ConfigureAwait(false);
                return DefaultErrorDelay;
            }

            return 0;
        }

        /// <summary>
        /// Same handling as the pre-deploy cleanup, but it runs after the post-deploy snapshot and
        /// continues to MarkTemplate.
        /// </summary>
        private static async Task<int> ManageSnapshotAsync(VirtualMachineState virtualMachineState,
            VirtualMachine virtualMachine)
        {
            try
            {
                await RemoveSnapshotsAsync(virtualMachineState, virtualMachine).ConfigureAwait(false);
                virtualMachineState.TransitionTo(WorkflowState.MarkTemplate);
            }
            catch (VimClientException vimClientException)
            {
                Trace.Out("C:\\BuildAgent\\_work\\9\\s\\Src\\Services\\MELRERO.Services.VirtualDeployment\\VirtualDeploymentStateMachine.cs", 416).Error(vimClientException, virtualMachineState.VirtualMachineInventoryPath);
                await CurrentStateFailedAsync(virtualMachineState).ConfigureAwait(false);
                return DefaultErrorDelay;
            }
            catch (VMware.Vim.VimException vimException)
            {
                await HandleVimExceptionAsync(vimException, virtualMachineState).ConfigureAwait(false);
                return DefaultErrorDelay;
            }

            return 0;
        }

        /// <summary>
        /// Marks the VM as a template only when IsTemplate is set, then completes the workflow and
        /// sends the completion notice. Returning 0 ends the loop because the state is now
        /// Complete.
        /// </summary>
        private static async Task<int> MarkAsTemplateAsync(VirtualMachineState virtualMachineState,
            VirtualMachine virtualMachine)
        {
            try
            {
                if (virtualMachineState.IsTemplate)
                {
                    await VirtualDeploymentManager.VirtualDeployment.SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.MarkAsTemplate).ConfigureAwait(false);
                    virtualMachine.MarkAsVirtualTemplate();
                }

                virtualMachineState.TransitionTo(WorkflowState.Complete);
                await VirtualDeploymentManager.VirtualDeployment.DeploymentCompletedAsync(virtualMachineState).ConfigureAwait(false);
            }
            catch (VMware.Vim.VimException vimException)
            {
                await HandleVimExceptionAsync(vimException, virtualMachineState).ConfigureAwait(false);
                return DefaultErrorDelay;
            }

            return 0;
        }

        /// <summary>
        /// Takes a snapshot named CurrentSnapshotName only when PostDeploySnapshot is set. Its
        /// description holds the local date and time in the current culture's short formats. Either
        /// way the workflow moves to ManageSnapshot, so cleanup runs after the new snapshot exists.
        /// </summary>
        private static async Task<int> PostDeploymentSnapshotAsync(VirtualMachineState virtualMachineState,
            VirtualMachine virtualMachine)
        {
            try
            {
                if (virtualMachineState.PostDeploySnapshot)
                {
                    await VirtualDeploymentManager.VirtualDeployment.
                        SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.DeploymentSnapshot).ConfigureAwait(false);
                    DateTime now = DateTime.Now;
                    String description = String.Format(CultureInfo.CurrentCulture,
                        "Post deployment - {0} {1}", now.ToShortDateString(), now.ToShortTimeString());
                    virtualMachine.Snapshot(virtualMachineState.CurrentSnapshotName, description);
                }

                virtualMachineState.TransitionTo(WorkflowState.ManageSnapshot);
            }
            catch (VMware.Vim.VimException vimException)
            {
                await HandleVimExceptionAsync(vimException, virtualMachineState).ConfigureAwait(false);
                return DefaultErrorDelay;
            }

            return 0;
        }

        /// <summary>
        /// Requests a guest shutdown and moves to WaitForPowerOff. It returns DefaultErrorDelay
        /// even on success, so the first power-state check comes one delay later, not straight
        /// away.
        /// </summary>
        private static async Task<int> PowerOffAsync(VirtualMachineState virtualMachineState, VirtualMachine virtualMachine)
        {
            await VirtualDeploymentManager.VirtualDeployment.SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.GuestShutdown).ConfigureAwait(false);
            try
            {
                await virtualMachine.ShutdownGuestAsync().ConfigureAwait(false);
                virtualMachineState.TransitionTo(WorkflowState.WaitForPowerOff);
            }
            catch (VMware.Vim.VimException vimException)
            {
                await HandleVimExceptionAsync(vimException, virtualMachineState).ConfigureAwait(false);
            }

            return DefaultErrorDelay;
        }

        /// <summary>
        /// Powers on the VM and enters GettingFiles, returning TrackerFileDelay so the first
        /// status-file read is deferred by that delay.
        /// </summary>
        private static async Task<int> PowerOnAsync(VirtualMachineState virtualMachineState,
            VirtualMachine virtualMachine)
        {
            await VirtualDeploymentManager.VirtualDeployment.SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.DeploymentPowerOn).ConfigureAwait(false);

            try
            {
                virtualMachine.PowerOn();
                virtualMachineState.TransitionTo(WorkflowState.GettingFiles);
                await VirtualDeploymentManager.VirtualDeployment.
                    SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.GettingFiles).ConfigureAwait(false);
            }
            catch (VMware.Vim.VimException vimException)
            {
                await HandleVimExceptionAsync(vimException, virtualMachineState).ConfigureAwait(false);
                return DefaultErrorDelay;
            }

            return TrackerFileDelay;
        }

        /// <summary>
        /// Polls the deployment status file written in the guest. The file is copied to a local
        /// path and processed by DeploymentStatusReader, and the shared state is persisted when
        /// MonitorStatusAsync returns true. On completion the method cleans up and moves to
        /// PowerOff with no delay; otherwise it asks to run again after TrackerFileDelay.
        /// </summary>
        private static async Task<int> ProcessTrackerFileAsync(VirtualMachineState virtualMachineState,
            VirtualMachine virtualMachine)
        {
            // We want to copy the xml first, becuase once the file has been read, 
            // it will be deleted and xml does not exist.
            String consoleFileCopyDirectory = virtualMachineState.GetLocalFile();
            // The reader is bound to the local path before the copy, so it reads whatever
            // CopyFileFromGuest writes there.
            var statusReader = new DeploymentStatusReader(consoleFileCopyDirectory, virtualMachineState);

            try
            {
                virtualMachine.CopyFileFromGuest(virtualMachineState.StatusFileName,
                    consoleFileCopyDirectory, virtualMachineState.MachineCredential);
                if (await statusReader.MonitorStatusAsync().ConfigureAwait(false))
                {
                    virtualMachineState.Persist();
                }

                if (statusReader.DeploymentComplete)
                {
                    DeploymentComplete(virtualMachineState, virtualMachine, consoleFileCopyDirectory);
                    return 0;
                }
            }
            catch (WebException webException)
            {
                // Web errors during the transfer count as retries and back off for
                // TrackerFileErrorDelay; after more than MaxRetries, the GettingFiles failure path
                // moves the machine to PowerOff.
                Trace.Out("C:\\BuildAgent\\_work\\9\\s\\Src\\Services\\MELRERO.Services.VirtualDeployment\\VirtualDeploymentStateMachine.cs", 548).Error(webException, "{0} {1}",
                    virtualMachineState.Workflow.State, virtualMachineState.VirtualMachineInventoryPath);
                if (virtualMachineState.Workflow.IncrementRetries() > MaxRetries)
                {
                    await CurrentStateFailedAsync(virtualMachineState).ConfigureAwait(false);
                }

                return TrackerFileErrorDelay;
            }
            catch (VMware.Vim.VimException vimException)
            {
                // A missing status file is not counted as a retry; the state simply polls again
                // after TrackerFileDelay.
                if (vimException.MethodFault is VMware.Vim.FileNotFound)
                {
                    return TrackerFileDelay;
                }

                // Credential and guest component faults send their own tracker status first, then
                // go through the same retry policy as any other fault.
                if (vimException.MethodFault is VMware.Vim.InvalidGuestLogin)
                {
                    await VirtualDeploymentManager.VirtualDeployment.
                        SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.InvalidMachineCredentials).ConfigureAwait(false);
                }
                if (vimException.MethodFault is VMware.Vim.GuestComponentsOutOfDate)
                {
                    await VirtualDeploymentManager.VirtualDeployment.
                        SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.GuestComponentsOutOfDate).ConfigureAwait(false);
                }

                await HandleVimExceptionAsync(vimException, virtualMachineState).ConfigureAwait(false);
                return TrackerFileErrorDelay;
            }

            return TrackerFileDelay;
        }

        /// <summary>
        /// Snapshot cleanup shared by both snapshot-management states. It does nothing when neither
        /// MaxSnapshots nor MaxSnapshotAgeMinutes is set. Otherwise it refreshes the VM so the
        /// snapshot tree is current, limits the collection to the snapshot names in the state, and
        /// applies each configured limit in turn.
        /// </summary>
        private static async Task RemoveSnapshotsAsync(VirtualMachineState virtualMachineState,
            VirtualMachine virtualMachine)
        {
            if (!virtualMachineState.MaxSnapshots.HasValue &&
                !virtualMachineState.MaxSnapshotAgeMinutes.HasValue)
            {
                return;
            }

            await VirtualDeploymentManager.VirtualDeployment.
                SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.RemovingSnapshots).ConfigureAwait(false);
            virtualMachine.RefreshFromServer();

            SnapshotCollection snapshotCollection = virtualMachine.GetSnapshotTree(false).
                GetSnapshotCollection(virtualMachineState.SnapshotNames);
            if (virtualMachineState.MaxSnapshots.HasValue)
            {
                snapshotCollection.Remove(virtualMachineState.MaxSnapshots.Value);
            }

            if (virtualMachineState.MaxSnapshotAgeMinutes.HasValue)
            {
                // The age limit becomes a UTC cutoff: with MaxSnapshotAgeMinutes 1440, the cutoff
                // is 1440 minutes, one day, before now.
                snapshotCollection.Remove(DateTime.UtcNow.AddMinutes(
                    -1 * virtualMachineState.MaxSnapshotAgeMinutes.Value));
            }
        }

        /// <summary>
        /// Opens a connection for one run using the server, its certificate thumbprint, the
        /// credential and port 443, connects, finds the VM by inventory path, then runs handlers
        /// back to back while each returns 0. The using block disposes the connection before the
        /// delay is returned. A VimException from connecting, from the lookup or from a handler
        /// that does not catch it gets DefaultErrorDelay after the retry policy.
        /// </summary>
        private static async Task<int> RunCurrentStateAsync(VirtualMachineState virtualMachineState)
        {
            int delay = 0;

            try
            {
                using (var virtualServer = new VirtualInventoryModel(virtualMachineState.VirtualServer,
                    virtualMachineState.GetCertificateThumbprint(), virtualMachineState.VirtualServerCredential,
                    443))
                {
                    await virtualServer.ConnectAsync(CancellationToken.None).ConfigureAwait(false);

                    VirtualMachine virtualMachine =
                        virtualServer.FindVmByInventoryPath(virtualMachineState.VirtualMachineInventoryPath);

                    // Example: after PowerOnAsync returns TrackerFileDelay, the loop stops and
                    // that value becomes the delay; a handler returning 0 lets the next state run
                    // on the same connection.
                    while (virtualMachineState.Workflow.State != WorkflowState.Complete &&
                           virtualMachineState.Workflow.State != WorkflowState.Aborted &&
                           delay == 0)
                    {
                        // Process the current state until deferred or done
                        delay = await RunCurrentStateAsync(virtualMachineState, virtualMachine).ConfigureAwait(false);
                    }
                }
            }
            catch (VMware.Vim.VimException vimException)
            {
                await HandleVimExceptionAsync(vimException, virtualMachineState).ConfigureAwait(false);
                delay = DefaultErrorDelay;
            }

            return delay;
        }

        /// <summary>
        /// Dispatch from workflow state to handler. Each handler returns the delay before the next
        /// run, with 0 meaning continue now. States without a handler, including Complete and
        /// Aborted, throw InvalidOperationException, which the entry point turns into an abort.
        /// </summary>
        private static Task<int> RunCurrentStateAsync(VirtualMachineState virtualMachineState,
            VirtualMachine virtualMachine)
        {
            switch (virtualMachineState.Workflow.State)
            {
                case WorkflowState.ManagePreDeploySnapshot:
                    return ManagePreDeploySnapshotAsync(virtualMachineState, virtualMachine);
                case WorkflowState.DisableSysPrep:
                    return DisableSysPrepAsync(virtualMachineState, virtualMachine);
                case WorkflowState.DisableNetwork:
                    return DisableNetworkAsync(virtualMachineState, virtualMachine);
                case WorkflowState.PowerOnVm:
                    return PowerOnAsync(virtualMachineState, virtualMachine);
                case WorkflowState.GettingFiles:
                    return ProcessTrackerFileAsync(virtualMachineState, virtualMachine);
                case WorkflowState.PowerOff:
                    return PowerOffAsync(virtualMachineState, virtualMachine);
                case WorkflowState.WaitForPowerOff:
                    return WaitForPowerOffAsync(virtualMachineState, virtualMachine);
                case WorkflowState.EnableNetwork:
                    return EnableNetworkAsync(virtualMachineState, virtualMachine);
                case WorkflowState.EnableSysPrep:
                    return EnableSysPrepAsync(virtualMachineState, virtualMachine);
                case WorkflowState.PostDeploySnapshot:
                    return PostDeploymentSnapshotAsync(virtualMachineState, virtualMachine);
                case WorkflowState.ManageSnapshot:
                    return ManageSnapshotAsync(virtualMachineState, virtualMachine);
                case WorkflowState.MarkTemplate:
                    return MarkAsTemplateAsync(virtualMachineState, virtualMachine);
                default:
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                       "Invalid state - {0}", virtualMachineState.Workflow.State));
            }
        }

        /// <summary>
        /// Polls the power state. When PowerState is 0, it moves to EnableNetwork with no delay.
        /// Otherwise it checks again after 20 and counts a retry; once IncrementRetries returns
        /// more than MaxRetries, the failure path reports the power-off failure through
        /// DeploymentAbortedAsync.
        /// </summary>
        private static async Task<int> WaitForPowerOffAsync(VirtualMachineState virtualMachineState,
            VirtualMachine virtualMachine)
        {
            int delay = 20;
            if (virtualMachine.VirtualRuntime.PowerState == 0)
            {
                virtualMachineState.TransitionTo(WorkflowState.EnableNetwork);
                delay = 0;
            }
            else if (virtualMachineState.Workflow.IncrementRetries() > MaxRetries)
            {
                await CurrentStateFailedAsync(virtualMachineState).ConfigureAwait(false);
            }

            return delay;
        }
    }
}
