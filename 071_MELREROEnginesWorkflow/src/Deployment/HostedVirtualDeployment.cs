/*
 * Deploys to VMware-hosted virtual machines by handing each machine to a remote virtual deployment
 * WCF service, and can also schedule that work to run later. ExecuteAsync walks the resolved
 * machine groups, skips containers and VMs that are not powered off, picks a credential and a
 * deployment drive, and starts the deployment through the service. Each failure becomes a tracker
 * status recorded for that machine. OfflinePreDeployAsync first reserves the deployment with the
 * service, then connects to the virtual server to take a snapshot, turning a template into a VM
 * and back when needed. Every service call opens a new VirtualDeploymentClient on the same
 * endpoint configuration and address, and service timeouts are logged without being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Deployment;
using MELRERO.Deployment.Tracking;
using MELRERO.Engines.Client.Deployment;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.Serialization;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.Services.Interfaces.Deployment;
using MELRERO.Virtual.Vim;
using VMware.Vim;
using Task = System.Threading.Tasks.Task;
using VirtualMachine = MELRERO.Virtual.Vim.VirtualMachine;
using Resources = MELRERO.Engines.Workflow.Properties.Resources;

namespace MELRERO.Engines.Workflow.Deployment
{
    /// <summary>
    ///     Responsible for executing or delegating hosted vm deployment.
    /// </summary>
    public static class HostedVirtualDeployment
    {
        /// <summary>
        /// Names the WCF endpoint configuration used by every VirtualDeploymentClient in this
        /// class. The address is always passed in from STEnvironment.VirtualDeploymentServiceUri.
        /// </summary>
        private const string EndpointConfigurationName = "VirtualDeploymentService";

        /// <summary>
        ///     starts the deployment proceess
        /// </summary>
        /// <param name="discoveryFilterResult"> discovery filter result</param>
        /// <param name="virtualDeployState"> virtual deploy state</param>
        /// <param name="defaultCredential"> default credential such as the server credential</param>
        /// <param name="cancellationToken"> cancellation token </param>
        /// <returns> the execute task </returns>
        public static async Task ExecuteAsync(
            DiscoveryFilterResult discoveryFilterResult,
            VirtualDeployState virtualDeployState,
            Core.Security.Credential defaultCredential,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(discoveryFilterResult, nameof(discoveryFilterResult));
            Argument.NotNull(virtualDeployState, nameof(virtualDeployState));

            // The resolver lives until the loop ends, so every resolution result is consumed while
            // it is still undisposed.
            using (Resolver resolver = new(discoveryFilterResult.ResolvableMachineGroups))
            {
                foreach (ResolutionResult resolutionResult in resolver.Resolve(cancellationToken))
                {
                    // Container results are skipped without recording any tracker status.
                    if (resolutionResult is ContainerResolutionResult)
                    {
                        Trace.Out().Verbose("Container resolution result.");
                        continue;
                    }

                    // Any result that is neither a container nor a VMware server result stops the
                    // whole loop with an exception, so the machines after it are not processed.
                    VMwareServerResolutionResult? serverResult = resolutionResult as VMwareServerResolutionResult;
                    if (serverResult is null)
                    {
                        throw new InvalidDataException(Resources.OnlyVMwareServerResolutionResultAreValid);
                    }

                    // Only powered-off VMs are deployed here. Running or suspended ones are logged
                    // and skipped, and no status is recorded for them.
                    if (serverResult.HostedMachine.PowerState != VMPowerState.PoweredOff)
                    {
                        Trace.Out().Error("Virtual machine is not powered off {0}", serverResult.HostedMachine.InventoryPath);
                        continue;
                    }

                    // The ScanMachineId extended property keys both the per-machine override
                    // lookup and every status record for this machine.
                    int scanMachineId = serverResult.HostedMachine.ExtendedProperties.SelectValue<int>("ScanMachineId");
                    // A machine that already failed resolution is marked RestoreFailed and skipped
                    // before any call to the service.
                    if (serverResult.HostedMachineError != null)
                    {
                        await StatusRecorder
                                .MachineStatusAsync(
                                    TrackerStatus.RestoreFailed,
                                    virtualDeployState.DeploymentUid,
                                    scanMachineId,
                                    cancellationToken)
                                .ConfigureAwait(false);
                        continue;
                    }

                    // Stays null when StartExecutionAsync succeeds, so a successful start records
                    // no status here. Each catch block only creates the status task, and it is
                    // awaited after the try statement.
                    Task? statusTask = null;
                    // Default drive is the unexpanded string "%SystemRoot%". An override replaces
                    // it only when it is non-empty. The value later becomes the status file path,
                    // for example "%SystemRoot%\ProPatches\{uid}.vd.txt".
                    string deploymentDrive = "%SystemRoot%";
                    if (virtualDeployState.MachineOverrides.TryGetValue(scanMachineId, out MachineDeploymentOptions? deploymentOptions) &&
                        !string.IsNullOrEmpty(deploymentOptions.DeploymentDrive))
                    {
                        deploymentDrive = deploymentOptions.DeploymentDrive;
                    }

                    try
                    {
                        // Uses the credential stored on the real machine, or the caller's default
                        // credential when that is null. This becomes the OnlineCredential sent to
                        // the service.
                        await StartExecutionAsync(
                                  serverResult,
                                  serverResult.HostedMachine.RealMachine.Credential ?? defaultCredential,
                                  virtualDeployState.VirtualOptions,
                                  deploymentDrive,
                                  virtualDeployState.DeploymentUid,
                                  scanMachineId)
                              .ConfigureAwait(false);
                    }
                    catch (VirtualDeploymentException virtualDeploymentException)
                    {
                        Trace.Out().Error(
                            "{0} failed - {1} {2}",
                            serverResult.HostedMachine.InventoryPath,
                            virtualDeploymentException.VirtualMachineError,
                            virtualDeploymentException.Message);

                        // Translates the service-side error into a tracker status. Errors the
                        // switch does not list fall back to RestoreFailed.
                        TrackerStatus trackerStatus = ToTrackerStatus(virtualDeploymentException.VirtualMachineError);
                        statusTask = StatusRecorder.MachineStatusAsync(
                            trackerStatus,
                            virtualDeployState.DeploymentUid,
                            scanMachineId,
                            cancellationToken);
                    }
                    catch (TargetMachineRegistryException)
                    {
                        // A registry access failure is logged at Information level, not Error, and
                        // gets its own tracker status.
                        Trace.Out().Information("{0} no registry access", serverResult.HostedMachine.InventoryPath);
                        statusTask = StatusRecorder.MachineStatusAsync(
                            TrackerStatus.MachineRegistryAccessError,
                            virtualDeployState.DeploymentUid,
                            scanMachineId,
                            cancellationToken);
                    }
                    catch (Exception e)
                    {
                        // Any other exception is logged against the inventory path and recorded as
                        // RestoreFailed, and the loop moves on to the next machine.
                        Trace.Out().Error(e, serverResult.HostedMachine.InventoryPath);
                        statusTask = StatusRecorder.MachineStatusAsync(
                            TrackerStatus.RestoreFailed,
                            virtualDeployState.DeploymentUid,
                            scanMachineId,
                            cancellationToken);
                    }

                    // Awaiting here makes each machine's status write finish before the next
                    // machine is resolved.
                    if (statusTask is not null)
                    {
                        await statusTask.ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        ///     Change template into VM if it's a template
        ///     Take snapshot
        ///     Collect offline data needed for deployment
        ///     Save to dbo.VirtualDeployment
        /// </summary>
        internal static async Task<IReadOnlyList<string>> OfflinePreDeployAsync(
            VMwareServerResolutionResult result,
            Core.Security.Credential onlineCredential,
            VirtualOptions virtualOptions,
            string machineDeploymentDirectory,
            Guid deploymentUid,
            int scanMachineId,
            bool takeSnapshot)
        {
            // Reservation comes before any connection to the virtual server. If the service
            // reports a reservation in progress, a VirtualDeploymentException is thrown and no
            // snapshot is taken. A timeout is only logged, so the method carries on as if the
            // reservation succeeded.
            await ReserveDeploymentAsync(
                      result,
                      onlineCredential,
                      virtualOptions,
                      machineDeploymentDirectory,
                      deploymentUid,
                      scanMachineId)
                  .ConfigureAwait(false);

            // The catch clauses turn lookup and connection failures into deployment errors. The
            // using declaration disposes the server connection before either catch block runs.
            try
            {
                using VirtualInventoryModel server = new(
                    result.HostedMachine.ServerName,
                    result.HostedMachine.GetCertificateThumbprint(),
                    result.HostedMachine.ServerCredential);
                // The connection uses CancellationToken.None, so it cannot be cancelled by the
                // caller.
                await server.ConnectAsync(CancellationToken.None).ConfigureAwait(false);
                Trace.Out().Verbose("Connected - {0}.", result.HostedMachine.InventoryPath);

                VirtualMachine virtualMachine = server.FindVmByInventoryPath(result.HostedMachine.InventoryPath);
                Trace.Out().Verbose("Found inventory path - {0}.", result.HostedMachine.InventoryPath);

                // When takeSnapshot is false, the VM is only looked up and its disk paths are
                // returned unchanged.
                if (takeSnapshot)
                {
                    bool converted = false;
                    // Only a powered-off template is converted. The converted flag ensures the
                    // finally block turns back into a template only what was a template, never a
                    // VM that started as one.
                    if (virtualMachine.PowerState == VMPowerState.PoweredOff && virtualMachine.Config.Template)
                    {
                        MarkAsVirtualMachine(virtualMachine);
                        converted = true;
                        Trace.Out().Verbose("Converted to vm - {0}.", result.HostedMachine.InventoryPath);
                    }

                    try
                    {
                        // Only the first configured snapshot name is used. First() throws
                        // InvalidOperationException if SnapshotNames is empty.
                        Snapshot(virtualMachine, virtualOptions.SnapshotNames.First());
                        // Reloads the VM's state from the server after the snapshot, before
                        // VmdkPaths is read below.
                        virtualMachine.RefreshFromServer();
                        Trace.Out().Verbose("Snapshot vm - {0}.", result.HostedMachine.InventoryPath);
                    }
                    finally
                    {
                        if (converted)
                        {
                            // Runs even when the snapshot fails. If the conversion back also
                            // fails, its ConvertToTemplateFailed exception replaces the snapshot
                            // exception.
                            MarkAsVirtualTemplate(virtualMachine);
                        }
                    }
                }

                // Returns the VM's disk file paths as read from the inventory model.
                return virtualMachine.VmdkPaths;
            }
            catch (VirtualMachineRetrievalException)
            {
                // A VM missing at the inventory path maps to UnableToFindVirtualMachine, which
                // ToTrackerStatus turns into VirtualDeployment_VmInventoryPathInvalid.
                throw new VirtualDeploymentException(VirtualMachineError.UnableToFindVirtualMachine);
            }
            catch (VirtualServerConnectionException)
            {
                // A failed connection maps to UnableToConnectToVirtualServer, which
                // ToTrackerStatus reports as VirtualDeployment_VirtualServerOffline.
                throw new VirtualDeploymentException(VirtualMachineError.UnableToConnectToVirtualServer);
            }
        }

        /// <summary>
        ///     Open vm connection
        ///     Take snapshot
        /// </summary>
        internal static async Task OnlineSnapshotAsync(
            string virtualServerName,
            byte[] certificateThumbprint,
            string inventoryPath,
            Core.Security.Credential virtualServerCredential,
            VirtualOptions virtualOptions)
        {
            // Unlike OfflinePreDeployAsync, this method translates only connection failures, and
            // it reports them as the generic VirtualDeploymentFailed. A
            // VirtualMachineRetrievalException from the lookup propagates unchanged. Snapshot
            // errors already arrive as PreDeploySnapshotFailed.
            try
            {
                using VirtualInventoryModel server =
                    new(virtualServerName, certificateThumbprint, virtualServerCredential);
                await server.ConnectAsync(CancellationToken.None).ConfigureAwait(false);
                Trace.Out().Verbose("Connected - {0}.", inventoryPath);

                VirtualMachine virtualMachine = server.FindVmByInventoryPath(inventoryPath);
                Trace.Out().Verbose("Found inventory path - {0}.", inventoryPath);

                Snapshot(virtualMachine, virtualOptions.SnapshotNames.First());
                Trace.Out().Verbose("Snapshot vm - {0}.", inventoryPath);
            }
            catch (VirtualServerConnectionException)
            {
                throw new VirtualDeploymentException(VirtualMachineError.VirtualDeploymentFailed);
            }

            // Cleanup is requested only when at least one retention limit is set. It runs after
            // the server connection above has been disposed.
            if (virtualOptions.MaxSnapshotCount != null || virtualOptions.OldestSnapshotInDays != null)
            {
                await StartCleanupSnapshotAsync(
                          virtualServerName,
                          certificateThumbprint,
                          inventoryPath,
                          virtualServerCredential,
                          virtualOptions)
                      .ConfigureAwait(false);
            }
        }

        /// <summary>
        ///     Remove virtual deployment
        /// </summary>
        /// <param name="virtualServer">virtual server hosting virtual machine</param>
        /// <param name="virtualMachine">virtual machine in question</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "None fatal")]
        internal static async Task RemoveDeploymentAsync(string virtualServer, string virtualMachine)
        {
            Argument.NotNullOrEmpty(virtualServer, nameof(virtualServer));
            Argument.NotNullOrEmpty(virtualMachine, nameof(virtualMachine));

            // Removal is best effort: both timeouts and communication failures are logged and
            // swallowed, so the caller never sees a service error from this method.
            try
            {
                using VirtualDeploymentClient client = new(
                    EndpointConfigurationName,
                    new EndpointAddress(MELRERO.BusinessObjects.Configuration.STEnvironment.VirtualDeploymentServiceUri));
                await client.RemoveDeploymentAsync(virtualServer, virtualMachine).ConfigureAwait(false);
            }
            catch (TimeoutException e)
            {
                Trace.Out().Error(e);
            }
            catch (CommunicationException e)
            {
                Trace.Out().Error(e);
            }
        }

        /// <summary>
        /// Schedules a single future run of the hosted VM deployment through the console scheduler,
        /// then marks all the given machines Scheduled, or RestoreFailed if scheduling fails.
        /// </summary>
        internal static async Task ScheduleHostedVmDeploymentsAsync(
            WindowsIdentity identity,
            IReadOnlyCollection<int> scheduledStatusIds,
            Guid deploymentUid,
            VirtualDeployState virtualDeployState,
            System.DateTime scheduleTime,
            CancellationToken cancellationToken)
        {
            // Keeps the run time at least three minutes ahead of local now. For example, at 10:00
            // a requested 10:01 becomes 10:03, while a requested 10:30 stays 10:30.
            System.DateTime nowPlus3Mins = System.DateTime.Now.AddMinutes(3);
            ScheduledTaskDto scheduledTask = MELRERO.Console.Client.Scheduler.CalvavexScheduleBuilder.CreateRunOnceLocalTime(
                identity,
                ScheduledOperationDto.VirtualDeployment,
                "Hosted Virtual Scheduled Deployment",
                scheduleTime > nowPlus3Mins ? scheduleTime : nowPlus3Mins);

            // The whole deploy state is serialized into the task's command line after "
            // -hostedvmdeployment ", which is how the scheduled run gets the same machines and
            // options.
            scheduledTask.Arguments = string.Format(CultureInfo.InvariantCulture, " -hostedvmdeployment {0}", virtualDeployState.Serialize());

            // The :B format writes the Guid in braces with hyphens, so each deployment gets its
            // own entity id, formed as the command value, an underscore, then the braced Guid.
            scheduledTask.EntityId = string.Format(
                CultureInfo.InvariantCulture,
                "{0}_{1:B}",
                BusinessObjects.Command.HostedVmDeployment,
                deploymentUid);
            // Runs under the SID of the current process user. The null-forgiving operator assumes
            // GetUserSid returns a value here.
            scheduledTask.CredentialEntityId = EnvironmentExtensions.GetUserSid()!.Value;

            // TrySchedulingAsync returns true on a timeout as well, so a timed-out request still
            // marks the machines Scheduled.
            if (await TrySchedulingAsync(deploymentUid, scheduledTask, cancellationToken).ConfigureAwait(false))
            {
                await StatusRecorder.MachineStatusesAsync(
                    TrackerStatus.Scheduled,
                    deploymentUid,
                    scheduledStatusIds,
                    cancellationToken).ConfigureAwait(false);
            }
            else
            {
                await StatusRecorder.MachineStatusesAsync(
                    TrackerStatus.RestoreFailed,
                    deploymentUid,
                    scheduledStatusIds,
                    cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Asks the service to run a deployment that was already reserved for this server and VM. A
        /// timeout is logged and ignored, and a communication failure becomes
        /// VirtualDeploymentFailed.
        /// </summary>
        internal static async Task StartExecutionAsync(string virtualServer, string virtualMachine)
        {
            Argument.NotNullOrEmpty(virtualServer, nameof(virtualServer));
            Argument.NotNullOrEmpty(virtualMachine, nameof(virtualMachine));

            try
            {
                using VirtualDeploymentClient client = new(
                    EndpointConfigurationName,
                    new EndpointAddress(MELRERO.BusinessObjects.Configuration.STEnvironment.VirtualDeploymentServiceUri));
                await client.ExecuteReservedDeploymentAsync(virtualServer, virtualMachine).ConfigureAwait(false);
            }
            catch (TimeoutException e)
            {
                Trace.Out().Error(e);
            }
            catch (CommunicationException e)
            {
                Trace.Out().Error(e);
                throw new VirtualDeploymentException(VirtualMachineError.VirtualDeploymentFailed);
            }
        }

        /// <summary>
        /// Maps a service-side VirtualMachineError to the status written to the tracker.
        /// VirtualDeploymentFailed and any unlisted value both give RestoreFailed, and only
        /// unlisted values also log a warning.
        /// </summary>
        internal static TrackerStatus ToTrackerStatus(VirtualMachineError virtualMachineError)
        {
            switch (virtualMachineError)
            {
                case VirtualMachineError.VirtualDeploymentFailed:
                    return TrackerStatus.RestoreFailed;
                case VirtualMachineError.UnableToFindVirtualMachine:
                    return TrackerStatus.VirtualDeployment_VmInventoryPathInvalid;
                case VirtualMachineError.UnableToConnectToVirtualServer:
                    return TrackerStatus.VirtualDeployment_VirtualServerOffline;
                case VirtualMachineError.ConvertToVirtualMachineFailed:
                    return TrackerStatus.VirtualDeployment_CannotConvertToVirtual;
                case VirtualMachineError.ConvertToTemplateFailed:
                    return TrackerStatus.VirtualDeployment_CannotConvertToTemplate;
                case VirtualMachineError.PreDeploySnapshotFailed:
                    return TrackerStatus.VirtualDeployment_CannotTakeSnapshot;
                case VirtualMachineError.UnableToDeployToSuspendedVirtualMachine:
                    return TrackerStatus.VirtualDeployment_CannotDeploySuspendedVm;
                case VirtualMachineError.UnableToDeployToOfflineVirtualMachineUsingDistributionServers:
                    return TrackerStatus.VirtualDeployment_OfflineVmDsScanRequired;
                case VirtualMachineError.VirtualDeploymentInProgress:
                    return TrackerStatus.DeploymentInProgress;
                case VirtualMachineError.OnlineCredentialsAreNotAvailable:
                    return TrackerStatus.VirtualDeployment_OnlineCredentialsNotAvailable;
                default:
                    Trace.Out().Warning(@"Unknown virtual machine error {0}", virtualMachineError);
                    return TrackerStatus.RestoreFailed;
            }
        }

        /// <summary>
        /// Converts a template into a normal VM. VIM and web errors are logged and rethrown as
        /// ConvertToVirtualMachineFailed, and any other exception propagates unchanged.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "We log the exception and throw new one")]
        private static void MarkAsVirtualMachine(VirtualMachine virtualMachine)
        {
            try
            {
                virtualMachine.MarkAsVirtualMachine();
            }
            catch (VimException e)
            {
                Trace.Out().Error(e);
                throw new VirtualDeploymentException(VirtualMachineError.ConvertToVirtualMachineFailed);
            }
            catch (WebException e)
            {
                Trace.Out().Error(e);
                throw new VirtualDeploymentException(VirtualMachineError.ConvertToVirtualMachineFailed);
            }
        }

        /// <summary>
        /// Converts the VM back into a template. It uses the same error handling as
        /// MarkAsVirtualMachine, except that the error reported is ConvertToTemplateFailed.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "We log the exception and throw new one")]
        private static void MarkAsVirtualTemplate(VirtualMachine virtualMachine)
        {
            try
            {
                virtualMachine.MarkAsVirtualTemplate();
            }
            catch (Exception e) when (e is VimException || e is WebException)
            {
                Trace.Out().Error(e);
                throw new VirtualDeploymentException(VirtualMachineError.ConvertToTemplateFailed);
            }
        }

        /// <summary>
        /// Builds the full deployment description and asks the service to reserve it without
        /// starting it. OldestSnapshotInDays is converted to minutes, so 7 days becomes 7 * 24 * 60
        /// = 10080, and a null stays null. The status file goes under the ProPatches folder of the
        /// deployment directory and is named after the deployment Guid with a ".vd.txt" suffix.
        /// </summary>
        [SuppressMessage(
            "Design",
            "CA1031:Do not catch general exception",
            Justification = "None fatal will be logged")]
        private static async Task ReserveDeploymentAsync(
            VMwareServerResolutionResult result,
            Core.Security.Credential onlineCredential,
            VirtualOptions virtualOptions,
            string machineDeploymentDirectory,
            Guid deploymentUid,
            int scanMachineId)
        {
            VirtualDeploymentDto virtualDeployment = new()
            {
                DeploymentId = deploymentUid,
                InventoryPath = result.HostedMachine.InventoryPath,
                MachineId = scanMachineId,
                MaxSnapshotAgeMinutes = virtualOptions.OldestSnapshotInDays * 24 * 60,
                MaxSnapshotCount = virtualOptions.MaxSnapshotCount,
                OnlineCredential = onlineCredential,
                PostDeploySnapshot = virtualOptions.TakePostDeploymentSnapshot,
                PreDeploySnapshot = virtualOptions.TakePreDeploymentSnapshot,
                StatusFileName = System.IO.Path.Combine(machineDeploymentDirectory, "ProPatches", $"{deploymentUid}.vd.txt"),
                VirtualServerCredential = result.HostedMachine.ServerCredential,
                VirtualServerName = result.HostedMachine.ServerName,
                CertificateThumbprint = result.HostedMachine.GetCertificateThumbprint(),
                Sequence = 15000,
                SnapshotNames = virtualOptions.SnapshotNames
            };

            try
            {
                using VirtualDeploymentClient client = new(
                    EndpointConfigurationName,
                    new EndpointAddress(MELRERO.BusinessObjects.Configuration.STEnvironment.VirtualDeploymentServiceUri));
                // The service answers false when it will not take the reservation, and that is
                // reported as VirtualDeploymentInProgress.
                if (!await client.ReserveDeploymentAsync(virtualDeployment).ConfigureAwait(false))
                {
                    throw new VirtualDeploymentException(VirtualMachineError.VirtualDeploymentInProgress);
                }
            }
            catch (TimeoutException e)
            {
                // A timeout is logged and the method returns normally, so callers go on as though
                // the reservation was made.
                Trace.Out().Error(e);
            }
            catch (CommunicationException e)
            {
                Trace.Out().Error(e);
                throw new VirtualDeploymentException(VirtualMachineError.VirtualDeploymentFailed);
            }
        }

        /// <summary>
        /// Takes a named snapshot of the VM. Its description is built from the local time in the
        /// current culture's short date and time formats. VIM and web errors become
        /// PreDeploySnapshotFailed.
        /// </summary>
        [SuppressMessage("Design", "CA1031:Do not catch general exception", Justification = "Any exception passed back via soap")]
        private static void Snapshot(VirtualMachine virtualMachine, string snapshotName)
        {
            System.DateTime now = System.DateTime.Now;
            string description = "Pre Deployment - " + now.ToShortDateString() + " " + now.ToShortTimeString();
            try
            {
                virtualMachine.Snapshot(snapshotName, description);
            }
            catch (Exception e) when (e is VimException || e is WebException)
            {
                Trace.Out().Error(e);
                throw new VirtualDeploymentException(VirtualMachineError.PreDeploySnapshotFailed);
            }
        }

        /// <summary>
        /// Asks the service to prune old snapshots using only the server, the inventory path, the
        /// retention limits and the snapshot names. No deployment id, machine id or online
        /// credential is sent. Timeouts and communication failures are logged and not rethrown.
        /// </summary>
        private static async Task StartCleanupSnapshotAsync(
            string virtualServerName,
            byte[] certificateThumbprint,
            string inventoryPath,
            Core.Security.Credential virtualServerCredential,
            VirtualOptions virtualOptions)
        {
            VirtualDeploymentDto virtualDeployment = new()
            {
                InventoryPath = inventoryPath,
                MaxSnapshotAgeMinutes = virtualOptions.OldestSnapshotInDays * 24 * 60,
                MaxSnapshotCount = virtualOptions.MaxSnapshotCount,
                VirtualServerCredential = virtualServerCredential,
                VirtualServerName = virtualServerName,
                CertificateThumbprint = certificateThumbprint,
                SnapshotNames = virtualOptions.SnapshotNames
            };

            try
            {
                using VirtualDeploymentClient client = new(
                    EndpointConfigurationName,
                    new EndpointAddress(MELRERO.BusinessObjects.Configuration.STEnvironment.VirtualDeploymentServiceUri));
                await client.StartCleanupSnapshotAsync(virtualDeployment).ConfigureAwait(false);
            }
            catch (Exception e) when (e is TimeoutException || e is CommunicationException)
            {
                Trace.Out().Error(e);
            }
        }

        /// <summary>
        /// Builds the same description as ReserveDeploymentAsync, but the client sends it with
        /// ReserveAndStartExecutionAsync, so reserving and starting happen in one call. A false
        /// reply becomes VirtualDeploymentInProgress, which ExecuteAsync records as
        /// DeploymentInProgress.
        /// </summary>
        private static async Task StartExecutionAsync(
            VMwareServerResolutionResult result,
            Core.Security.Credential onlineCredential,
            VirtualOptions virtualOptions,
            string machineDeploymentDirectory,
            Guid deploymentUid,
            int scanMachineId)
        {
            VirtualDeploymentDto virtualDeployment = new()
            {
                DeploymentId = deploymentUid,
                InventoryPath = result.HostedMachine.InventoryPath,
                MachineId = scanMachineId,
                MaxSnapshotAgeMinutes = virtualOptions.OldestSnapshotInDays * 24 * 60,
                MaxSnapshotCount = virtualOptions.MaxSnapshotCount,
                OnlineCredential = onlineCredential,
                PostDeploySnapshot = virtualOptions.TakePostDeploymentSnapshot,
                PreDeploySnapshot = virtualOptions.TakePreDeploymentSnapshot,
                StatusFileName = System.IO.Path.Combine(machineDeploymentDirectory, "ProPatches", $"{deploymentUid}.vd.txt"),
                VirtualServerCredential = result.HostedMachine.ServerCredential,
                VirtualServerName = result.HostedMachine.ServerName,
                CertificateThumbprint = result.HostedMachine.GetCertificateThumbprint(),
                Sequence = 15000,
                SnapshotNames = virtualOptions.SnapshotNames
            };

            try
            {
                using VirtualDeploymentClient client = new(
                    EndpointConfigurationName,
                    new EndpointAddress(MELRERO.BusinessObjects.Configuration.STEnvironment.VirtualDeploymentServiceUri));
                if (!await client.StartExecutionAsync(virtualDeployment).ConfigureAwait(false))
                {
                    throw new VirtualDeploymentException(VirtualMachineError.VirtualDeploymentInProgress);
                }
            }
            catch (TimeoutException e)
            {
                Trace.Out().Error(e);
            }
            catch (CommunicationException e)
            {
                Trace.Out().Error(e);
                throw new VirtualDeploymentException(VirtualMachineError.VirtualDeploymentFailed);
            }
        }

        /// <summary>
        /// Returns false only for a CommunicationException. A timeout is logged and reported as
        /// success, and any other exception propagates to the caller.
        /// </summary>
        [SuppressMessage("Design", "CA1031: Do not catch general exception types", Justification = "Do not care once logged")]
        private static async Task<bool> TrySchedulingAsync(
            Guid deploymentUid,
            ScheduledTaskDto scheduledTask,
            CancellationToken cancellationToken)
        {
            try
            {
                // The single task is sent as a one-element array, so an existing task with the
                // same entity id can be added or updated in place.
                await MELRERO.Console.Client.Scheduler.ConsoleScheduler.AddOrUpdateAsync(new[] { scheduledTask }, null, cancellationToken)
                    .ConfigureAwait(false);
            }
            catch (CommunicationException)
            {
                Trace.Out().Error("Failed to schedule hosted virtual deployment {0}", deploymentUid);
                return false;
            }
            catch (TimeoutException)
            {
                Trace.Out().Error("Timeout while scheduling hosted virtual deployment {0}", deploymentUid);
                return true;
            }

            return true;
        }

        /// <summary>
        /// WCF client for IVirtualDeployment. Each wrapper checks its arguments, then forwards to
        /// the generated Channel. Instances are created and disposed per call by the outer methods.
        /// </summary>
        private sealed class VirtualDeploymentClient : ClientBase<IVirtualDeployment>
        {
            internal VirtualDeploymentClient(string endpointConfigurationName, EndpointAddress remoteAddress)
                : base(endpointConfigurationName, remoteAddress)
            {
            }

            /// <summary>
            /// Called by the outer StartExecutionAsync(string, string) and forwards to the
            /// service's StartExecutionAsync by server and VM name.
            /// </summary>
            internal async Task ExecuteReservedDeploymentAsync(string virtualServer, string virtualMachine)
            {
                Argument.NotNullOrEmpty(virtualServer, nameof(virtualServer));
                Argument.NotNullOrEmpty(virtualMachine, nameof(virtualMachine));

                await Channel.StartExecutionAsync(virtualServer, virtualMachine).ConfigureAwait(false);
            }

            /// <summary>
            ///     Remove virtual deployment
            /// </summary>
            /// <param name="virtualServer">virtual server hosting virtual machine</param>
            /// <param name="virtualMachine">virtual machine in question</param>
            internal async Task RemoveDeploymentAsync(string virtualServer, string virtualMachine)
            {
                // Repeats the outer method's argument checks, so the client can also be called
                // directly without those checks happening first.
                Argument.NotNullOrEmpty(virtualServer, nameof(virtualServer));
                Argument.NotNullOrEmpty(virtualMachine, nameof(virtualMachine));

                await Channel.RemoveAsync(virtualServer, virtualMachine).ConfigureAwait(false);
            }

            /// <summary>
            /// Sends the description as a byte blob rather than as a DTO. CommandSerializer is
            /// given the LocalMachine data protection scope. The returned task yields the service's
            /// yes or no on the reservation.
            /// </summary>
            internal Task<bool> ReserveDeploymentAsync(VirtualDeploymentDto virtualDeployment)
            {
                Argument.NotNull(virtualDeployment, nameof(virtualDeployment));

                byte[] commandBlob =
                    CommandSerializer.Serialize(virtualDeployment, DataProtectionScope.LocalMachine);
                return Channel.ReserveAsync(commandBlob);
            }

            internal Task StartCleanupSnapshotAsync(VirtualDeploymentDto virtualDeployment)
            {
                Argument.NotNull(virtualDeployment, nameof(virtualDeployment));

                // Serialized the same way as a reservation, but the service's cleanup call returns
                // no result, so success cannot be checked here.
                byte[] commandBlob =
                    CommandSerializer.Serialize(virtualDeployment, DataProtectionScope.LocalMachine);
                return Channel.StartCleanupSnapshotAsync(commandBlob);
            }

            /// <summary>
            /// Used by the private StartExecutionAsync. It reserves and starts in one service call,
            /// and its boolean tells the caller whether the service accepted the deployment.
            /// </summary>
            internal async Task<bool> StartExecutionAsync(VirtualDeploymentDto virtualDeployment)
            {
                Argument.NotNull(virtualDeployment, nameof(virtualDeployment));

                byte[] commandBlob =
                    CommandSerializer.Serialize(virtualDeployment, DataProtectionScope.LocalMachine);
                return await Channel.ReserveAndStartExecutionAsync(commandBlob).ConfigureAwait(false);
            }
        }
    }
}
