/*
 * Runs one patch deployment command from start to finish. The static entry point deserializes the
 * command and builds an engine whose packager drops any patch it cannot resolve. It then resolves
 * the target machines and packages and pushes each machine's patches as parallel tasks under a
 * limiter. Each machine task builds a physical, workstation or hosted virtual target, pushes
 * through the shared PatchDeployment and staging directory, and maps failures to tracker statuses.
 * Hosted virtual machines that must run later are collected in a shared list during the parallel
 * work and scheduled together once every machine task has finished.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Deployment;
using MELRERO.Deployment.Distribution;
using MELRERO.Deployment.Packaging;
using MELRERO.Deployment.Scheduling;
using MELRERO.Deployment.Tracking;
using MELRERO.Deployment.Workflow;
using MELRERO.Engines.Client.Deployment;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.Serialization;
using MELRERO.Virtual.Interop;
using MELRERO.Virtual.Vim;
using PatchDeployment = MELRERO.Deployment.Workflow.PatchDeployment;
using ConnectionMethod = MELRERO.Data.Services.Machines.ConnectionMethod;

namespace MELRERO.Engines.Workflow.Deployment
{
    /// <summary>
    /// Owns the DeploymentPackager and releases it in Dispose. Instances come only from
    /// CreateAsync, and RunAsync calls PackageAndPushAsync once per instance.
    /// </summary>
    public sealed class PatchDeployEngine : IDisposable
    {
        /// <summary>
        /// Passed to InstallationParametersAdapter.Convert as the status handler library for every
        /// machine; nothing else in this class uses it.
        /// </summary>
        private const string StatusHandlerLibrary = "dplyevts.dll";
        /// <summary>
        /// Appended to the deployment uid to name the tracker address file, so a uid U gives
        /// "U.tracker" inside the staging directory.
        /// </summary>
        private const string Suffix               = ".tracker";
        private readonly PatchDeployCommand _patchDeployCommand;
        private readonly PatchDeployment _patchDeployment;
        /// <summary>
        /// Only the entries whose patch resolved. Each entry pairs one patch with one scan machine
        /// id, so a machine usually appears in several entries.
        /// </summary>
        private readonly PackagerPatchScanMachine[] _patches;
        /// <summary>
        /// Filled from concurrent per-machine tasks, so every Add happens under a lock on this
        /// list. It is read only after the limiter has drained.
        /// </summary>
        private readonly List<int> _virtualMachineDeploymentsToSchedule = new List<int>();
        /// <summary>
        /// Nulled by Dispose so that a second Dispose call does nothing.
        /// </summary>
        private DeploymentPackager _packager;
        /// <summary>
        /// Set once in PackageAndPushInternalAsync before any machine task starts; every task reads
        /// the same path.
        /// </summary>
        private string _stagingDirectory;
        /// <summary>
        /// Written before the limiter starts, so each machine task's installation parameters point
        /// at an existing file.
        /// </summary>
        private string _trackerAddressFile;

        private PatchDeployEngine(PatchDeployCommand patchDeployCommand,
                                  DeploymentPackager packager,
                                  PatchDeployment patchDeployment,
                                  IEnumerable<PackagerPatchScanMachine> deploymentEntries)
        {
            _patchDeployCommand = patchDeployCommand;
            _packager = packager;
            _patchDeployment = patchDeployment;
            // Materialized once so that the repeated Where and Select queries in later methods do
            // not re-enumerate the caller's sequence.
            _patches = deploymentEntries.ToArray();
        }

        /// <summary>
        /// Deserializes the command, runs the whole deployment and disposes the engine. A
        /// PackagerException puts every machine named in the command back to the initial status.
        /// </summary>
        public static async Task RunAsync(byte[] serializedCommand, CancellationToken cancellationToken)
        {
            Argument.NotNull(serializedCommand, "serializedCommand");

            PatchDeployCommand command = CommandSerializer.ParseMessage<PatchDeployCommand>(serializedCommand);
            // Group conversion happens outside the try, so a failure here propagates to the caller
            // instead of being recorded as a machine status.
            var resolverGroups = command.GeneralOptions.MachineGroups.Select(group => group.ToResolvableMachineGroup())
                                        .ToArray();
            try
            {
                using (PatchDeployEngine engine = await CreateAsync(command, cancellationToken).ConfigureAwait(false))
                {
                    // Only the deploy-and-run schedule types request snapshots.
                    // ScheduleOrRunHostedVirtualDeploymentAsync makes the same test when it
                    // decides to queue a hosted VM.
                    bool takeSnapshots = command.SchedulerOptions.Schedule.RunType == ScheduleRunType.DeployAndRunOnAdHoc ||
                                         command.SchedulerOptions.Schedule.RunType == ScheduleRunType.DeployAndRunOnce;
                    await engine.PackageAndPushAsync(resolverGroups, new DeploymentProgress(command.GeneralOptions.CopyOnly, takeSnapshots), cancellationToken)
                                .ConfigureAwait(false);
                }
            }
            catch (PackagerException ex)
            {
                // The deployment uid is logged with the exception so the failure can be tied to
                // this deployment.
                Trace.Out().Error(ex, command.GeneralOptions.DeploymentUid.ToString());

                // Uses the full patch list from the command, not the engine's filtered list,
                // because the engine may never have been built. Distinct gives one status per
                // machine even when it has many patches.
                var machinesWithUnknowPatches = command.PatchOptions.PackagerPatches.Select(p => p.ScanMachineId).Distinct().ToArray();
                await StatusRecorder.MachineStatusesAsync(TrackerStatus.InitialStatus, command.GeneralOptions.DeploymentUid, machinesWithUnknowPatches, cancellationToken)
                                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Idempotent: the packager is disposed at most once.
        /// </summary>
        public void Dispose()
        {
            if (_packager != null)
            {
                _packager.Dispose();
                _packager = null;
            }
        }

        /// <summary>
        /// Builds the packager from the command's patch specifiers and records UnsupportedPatch for
        /// every entry whose patch the packager cannot resolve. The engine then receives only the
        /// remaining entries.
        /// </summary>
        private static async Task<PatchDeployEngine> CreateAsync(PatchDeployCommand patchDeployCommand, CancellationToken cancellationToken)
        {
            Argument.NotNull(patchDeployCommand, "patchDeployCommand");

            // Bundles the console certificate, job name, scheduler and copy-only flag with the
            // schedule settings that later govern how the shared PatchDeployment distributes
            // packages.
            DistributionParameters distributionParameters = new DistributionParameters(ConsoleCertificateManager.FindConsoleCertificate(),
                                                                                       patchDeployCommand.SchedulerOptions.JobName,
                                                                                       patchDeployCommand.SchedulerOptions.CalvavexScheduler,
                                                                                       patchDeployCommand.GeneralOptions.CopyOnly)
            {
                Schedule = patchDeployCommand.SchedulerOptions.Schedule,
                SchedulerDisposition = patchDeployCommand.SchedulerOptions.SchedulerDisposition
            };
            var patchDeployment = new PatchDeployment(patchDeployCommand.GeneralOptions.DeploymentUid, STEnvironment.PatchDirectory,
                                                      STEnvironment.DataFilesDirectory, distributionParameters, 1000);
            // One specifier per entry. The same patch on several machines therefore appears more
            // than once.
            var patchSpecifiers = patchDeployCommand.PatchOptions.PackagerPatches
                                                    .Select(pp => pp.Patch.PatchSpecifier).ToArray();
            var initParameters = new DeploymentPackagerInitParameters(patchDeployCommand.GeneralOptions.DeploymentUid,
                                                                      patchDeployCommand.FileOptions.WindowsPatchCatalogPath, patchSpecifiers)
            {
                CustomPatchFiles = patchDeployCommand.PatchOptions.CustomPatchFileNames,
                VerifyListOfSupportFiles = true,
                TraceLevel = System.Diagnostics.SourceLevels.Off
            };
            // The packager has to be constructed before RetrieveUnresolvedPatches can report the
            // specifiers it failed to find.
            var packager = new DeploymentPackager(initParameters);
            var failedDeploymentEntries = new List<PackagerPatchScanMachine>();
            // Each unresolved specifier collects every command entry with an equal specifier, so
            // one missing patch fails on all machines that needed it.
            foreach (PatchSpecifier unresolvedPatch in packager.RetrieveUnresolvedPatches())
            {
                Trace.Out().Error("Patch missing - {0} {1} {2}", unresolvedPatch.PatchId, unresolvedPatch.IsServicePack, unresolvedPatch.Region);
                // The lambda on the next line captures this local.
                PatchSpecifier p = unresolvedPatch;
                failedDeploymentEntries.AddRange(patchDeployCommand.PatchOptions.PackagerPatches.Where(de => de.Patch.PatchSpecifier.Equals(p)));
            }

            // Defaults to the whole list, which is what the engine keeps when nothing failed.
            IReadOnlyList<PackagerPatchScanMachine> goodList = patchDeployCommand.PatchOptions.PackagerPatches;
            if (failedDeploymentEntries.Count > 0)
            {
                // Statuses here are recorded per patch, by status id, not per machine.
                await StatusRecorder.PatchStatusesAsync(TrackerStatus.UnsupportedPatch, patchDeployCommand.GeneralOptions.DeploymentUid,
                                                        failedDeploymentEntries.Select(fde => fde.Patch.StatusId), cancellationToken)
                                    .ConfigureAwait(false);

                // For example, five entries with two failed leave three. A machine whose entries
                // all failed then has no patches and is later recorded with the initial status.
                goodList = patchDeployCommand.PatchOptions.PackagerPatches.Except(failedDeploymentEntries).ToArray();
            }
            return new PatchDeployEngine(patchDeployCommand, packager, patchDeployment, goodList);
        }

        /// <summary>
        /// Picks the target kind from the resolution result. Workstation VMs are returned at once.
        /// A powered-on hosted VM is treated as a physical node, after an optional snapshot. An
        /// offline hosted VM is pre-deployed and wrapped as a VirtualHostedTarget, and anything
        /// else becomes a physical target.
        /// </summary>
        private async Task<TargetMachine> CreateTargetMachineAsync(MachineResolutionResult result, int machineKey, string deploymentDirectory,
                                                                   bool useDistributionServer, bool takeSnapshot)
        {
            // A workstation result returns before the node name is worked out, and without any
            // snapshot or hosted-VM checks.
            var wsResult = result as VMwareWorkstationResolutionResult;
            if (wsResult != null)
            {
                return new VirtualWorkstationTarget(wsResult.WorkstationMachine.VmxPath, wsResult.WorkstationMachine.Credential);
            }

            string nodeName = result.Machine.ConnectionMethod == ConnectionMethod.DNS
                ? (string.IsNullOrWhiteSpace(result.Machine.FullyQualifiedDomainName) ? (string.IsNullOrEmpty(result.Machine.NameOrAddress) && result.Machine.IPAddress != null ? result.Machine.IPAddress.ToString() : result.Machine.NameOrAddress) : result.Machine.FullyQualifiedDomainName)
                : (result.Machine.IPAddress?.ToString() ?? result.Machine.NameOrAddress);


            // is this a hosted virtual machine?
            var serverResult = result as VMwareServerResolutionResult;
            // A hosted result that reaches this point always returns or throws inside this block,
            // so the final physical target serves only plain machines.
            if (serverResult != null)
            {
                // A running hosted VM is deployed to over the network like a physical machine. The
                // snapshot, when requested, is taken before the target is returned.
                if (serverResult.HostedMachine.PowerState == VMPowerState.PoweredOn)
                {
                    // deploy to Online VM hosted by VMWare
                    if (takeSnapshot)
                    {
                        await HostedVirtualDeployment.OnlineSnapshotAsync(serverResult.HostedMachine.ServerName,
                                                                          serverResult.HostedMachine.GetCertificateThumbprint(),
                                                                          serverResult.HostedMachine.InventoryPath,
                                                                          serverResult.HostedMachine.ServerCredential,
                                                                          _patchDeployCommand.VirtualOptions).ConfigureAwait(false);
                    }

                    // Unlike the plain-machine case below, no machine name is passed here.
                    return new PhysicalTarget(nodeName, result.Machine.Credential);
                }

                // The checks run in order: missing credential, then suspended state, then
                // distribution server use. The first one that matches decides the error reported.
                if (serverResult.HostedMachine.RealMachine.Credential == null)
                {
                    throw new VirtualDeploymentException(VirtualMachineError.OnlineCredentialsAreNotAvailable);
                }

                if (serverResult.HostedMachine.PowerState == VMPowerState.Suspended)
                {
                    throw new VirtualDeploymentException(VirtualMachineError.UnableToDeployToSuspendedVirtualMachine);
                }

                // Offline hosted VMs cannot be reached through distribution servers, so that
                // configuration is rejected before any pre-deployment work.
                if (useDistributionServer)
                {
                    throw new VirtualDeploymentException(VirtualMachineError.UnableToDeployToOfflineVirtualMachineUsingDistributionServers);
                }

                // do a PreDeployment on the machine setting network & files

                IReadOnlyList<string> snapshots = await HostedVirtualDeployment.OfflinePreDeployAsync(serverResult,
                                                                                                      serverResult.HostedMachine.RealMachine.Credential
                                                                                                                  ?? _patchDeployCommand.GeneralOptions.DefaultCredential,
                                                                                                      _patchDeployCommand.VirtualOptions,
                                                                                                      string.IsNullOrEmpty(deploymentDirectory)
                                                                                                          ? "%SystemRoot%"
                                                                                                          : deploymentDirectory,
                                                                                                      _patchDeployCommand.GeneralOptions.DeploymentUid,
                                                                                                      machineKey, takeSnapshot)
                        .ConfigureAwait(false);

                // The snapshot names returned by the pre-deployment travel with the target.
                return new VirtualHostedTarget(serverResult.HostedMachine.ServerName, serverResult.HostedMachine.GetCertificateThumbprint(),
                                               serverResult.HostedMachine.Port, serverResult.HostedMachine.InventoryPath, snapshots,
                                               serverResult.HostedMachine.ServerCredential);
            }

            return new PhysicalTarget(nodeName, result.Machine.MachineName, result.Machine.Credential);
        }

        /// <summary>
        /// File.WriteAllText overwrites any earlier file of the same name, so a rerun with the same
        /// uid replaces the contents.
        /// </summary>
        private string CreateTrackerAddressFile(string stagingDirectory, string udn)
        {
            string trackerAddressFile = Path.Combine(stagingDirectory, string.Format(CultureInfo.InvariantCulture, "{0}{1}", udn, Suffix));
            File.WriteAllText(trackerAddressFile, _patchDeployCommand.TrackerOptions.TrackerFileContents);
            return trackerAddressFile;
        }

        /// <summary>
        /// Runs the deployment and afterwards marks cancelled machines and schedules queued hosted
        /// VMs. Both follow-up steps run even when the main work was cancelled.
        /// </summary>
        private async Task PackageAndPushAsync(IReadOnlyCollection<ResolvableMachineGroup> resolverGroups, IDeploymentProgress statusHandler,
                                               CancellationToken cancellationToken)
        {
            try
            {
                // Machines whose container resolution reported invalid credentials are flagged
                // before any packaging begins.
                await SubmitContainerErrorsAsync(cancellationToken).ConfigureAwait(false);
                await PackageAndPushInternalAsync(resolverGroups, statusHandler, cancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // Cancellation is swallowed here so the status and scheduling steps below still
                // run.
                Trace.Out().Information("PackageAndPushAsync cancelled.");
            }

            // When cancelled, every distinct machine in the patch list is marked Canceled, except
            // the hosted VMs already queued for scheduling.
            if (cancellationToken.IsCancellationRequested)
            {
                // cancelling
                var canceledMachines = _patches.Select(p => p.ScanMachineId).Distinct()
                                               .Except(_virtualMachineDeploymentsToSchedule).ToArray();
                await StatusRecorder.MachineStatusesAsync(TrackerStatus.Canceled, _patchDeployCommand.GeneralOptions.DeploymentUid,
                                                          canceledMachines, cancellationToken).ConfigureAwait(false);
            }

            // CancellationToken.None is passed below, so VMs already prepared for a deploy-and-run
            // schedule are still scheduled after a cancellation.
            if (_virtualMachineDeploymentsToSchedule.Count > 0)
            {
                // Collects every patch entry of the queued machines, so the deploy state carries
                // all their patch status ids.
                PackagerPatchScanMachine[] pkgPatchScanMachines = _patches.Where(pp => _virtualMachineDeploymentsToSchedule.Contains(pp.ScanMachineId)).ToArray();
                if (pkgPatchScanMachines.Length != 0)
                {
                    // The boolean argument is true only when the deploy mode is InstallPatch.
                    var deployState = new VirtualDeployState(pkgPatchScanMachines.Select(p => p.Patch.StatusId).ToArray(), _patchDeployCommand.GeneralOptions.DeploymentUid,
                                                      _patchDeployCommand.GeneralOptions.DeployMode == DeployMode.InstallPatch, _patchDeployCommand.GeneralOptions.MachineOverrides,
                                                      _patchDeployCommand.VirtualOptions);
                    
                    await HostedVirtualDeployment.ScheduleHostedVmDeploymentsAsync(null, _virtualMachineDeploymentsToSchedule, 
                                                                                   _patchDeployCommand.GeneralOptions.DeploymentUid, deployState, 
                                                                                   _patchDeployCommand.SchedulerOptions.Schedule.RunOnceAt, CancellationToken.None)
                                                 .ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Resolves machines, creates the staging directory and tracker file, and queues one task
        /// per machine that has patches. It waits for all of them and then deletes the staging
        /// directory.
        /// </summary>
        private async Task PackageAndPushInternalAsync(IReadOnlyCollection<ResolvableMachineGroup> resolverGroups, IDeploymentProgress statusHandler,
                                                       CancellationToken cancellationToken)
        {
            Trace.Out().Information("Resolving {0} machine group(s) for deployment", resolverGroups.Count);
            var resolver = new MachineDeploymentResolver(_patchDeployCommand.GeneralOptions.DeploymentUid);
            // Results are keyed by the ScanMachineId extended property. ToDictionary throws if two
            // results carry the same id.
            Dictionary<int, MachineResolutionResult> machines = (await resolver.ResolveAsync(resolverGroups, cancellationToken).ConfigureAwait(false))
                .ToDictionary(result => result.Machine.ExtendedProperties.SelectValue<int>("ScanMachineId"));

            Trace.Out().Information("Resolved {0} machine(s) for deployment", machines.Count);

            // Returning here skips creating the staging directory. PackageAndPushAsync still
            // records the Canceled statuses.
            if (cancellationToken.IsCancellationRequested)
            {
                Trace.Out().Information("Canceled.");
                return;
            }

            // The directory is named after the deployment uid under the temp path. CreateDirectory
            // does nothing if it already exists.
            _stagingDirectory = Path.Combine(Path.GetTempPath(), _patchDeployCommand.GeneralOptions.DeploymentUid.ToString());
            Directory.CreateDirectory(_stagingDirectory);
            try
            {
                _trackerAddressFile = CreateTrackerAddressFile(_stagingDirectory, _patchDeployCommand.GeneralOptions.DeploymentUid.ToString());
                // Machine tasks go to a TaskLimiter built from MaxEngineOperationCount and the
                // token. Disposing it ends the using block only after WaitForCompletionAsync.
                using (var taskLimiter = new TaskLimiter(_patchDeployCommand.GeneralOptions.MaxEngineOperationCount, cancellationToken))
                {
                    try
                    {
                        foreach (KeyValuePair<int, MachineResolutionResult> machine in machines)
                        {
                            // Stops queuing further machines, but tasks that were already added
                            // still run and are awaited below.
                            if (cancellationToken.IsCancellationRequested)
                            {
                                break;
                            }
                            PackagerPatchScanMachine[] patchesForMachine = _patches.Where(p => p.ScanMachineId == machine.Key).ToArray();
                            // Resolved machines with no patches get the initial status directly
                            // and start no task.
                            if (patchesForMachine.Length == 0)
                            {
                                // Resolution succeeded, but that machine didn't have any patches assigned to it.
                                // The resulting status should be "Resolution Succeeded" - To be ignored because nothing to INSTALL
                                await StatusRecorder.MachineStatusAsync(TrackerStatus.InitialStatus, _patchDeployCommand.GeneralOptions.DeploymentUid,
                                                                        machine.Key, cancellationToken).ConfigureAwait(false);
                            }
                            else
                            {
                                // The lambda is invoked later by the limiter and captures this
                                // iteration's machine pair and patch array.
                                taskLimiter.Add(() => PackageAndPushMachineAsync(machine.Key, machine.Value, patchesForMachine, statusHandler,
                                                                                 cancellationToken));
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    {
                    }

                    // All tasks must finish before the finally block deletes the staging directory
                    // they read from.
                    await taskLimiter.WaitForCompletionAsync().ConfigureAwait(false);
                }
            }
            finally
            {
                // Deletion failures are only logged, so a locked or protected file never hides the
                // outcome of the deployment.
                try
                {
                    Directory.Delete(_stagingDirectory, recursive: true);
                }
                catch (IOException ex)
                {
                    Trace.Out().Warning("Failed to delete '{0}': {1}", _stagingDirectory, ex);
                }
                catch (UnauthorizedAccessException ex)
                {
                    Trace.Out().Warning("Failed to delete '{0}': {1}", _stagingDirectory, ex);
                }
            }
        }

        /// <summary>
        /// Deploys one machine. It records ResolutionSucceeded, builds the target, prepares
        /// installation parameters and custom actions, and pushes through the shared
        /// PatchDeployment. A hosted VM is then scheduled, started or cleaned up.
        /// </summary>
        private async Task PackageAndPushInternalAsync(int machineKey, MachineResolutionResult machine,
                                                       IReadOnlyCollection<PackagerPatchScanMachine> patchesForMachine,
                                                       IDeploymentProgress statusHandler, CancellationToken cancellationToken)
        {
            // Yields first, so the caller that started this task is not held up by the synchronous
            // work that follows.
            await Task.Yield();
            await StatusRecorder.MachineStatusAsync(TrackerStatus.ResolutionSucceeded, _patchDeployCommand.GeneralOptions.DeploymentUid,
                                                    machineKey, cancellationToken).ConfigureAwait(false);
            // Checked after the status write, so a cancelled machine still shows that resolution
            // succeeded.
            cancellationToken.ThrowIfCancellationRequested();

            // Overrides are optional. Without one, machineOptions stays null, the deployment
            // directory is empty and the command-level scheduler port is used.
            _patchDeployCommand.GeneralOptions.MachineOverrides.TryGetValue(machineKey, out MachineDeploymentOptions machineOptions);
            string deploymentDirectory = machineOptions?.DeploymentDrive ?? string.Empty;

            // Distribution servers count as in use whenever a distribution server configuration is
            // present, and snapshot requests come from the virtual options.
            TargetMachine targetMachine = await CreateTargetMachineAsync(machine, machineKey, deploymentDirectory,
                                                                         _patchDeployCommand.PatchOptions.DistributionServerConfiguration != null,
                                                                         _patchDeployCommand.VirtualOptions.TakePreDeploymentSnapshot).ConfigureAwait(false);
            Trace.Out().Verbose("Starting machine='{0}', hasCredential='{1}'", targetMachine.DisplayName, targetMachine.HasCredential);
            // Kept outside the try so the catch can remove a hosted deployment that failed midway.
            var hostedTarget = targetMachine as VirtualHostedTarget;

            try
            {
                int schedulerPort = machineOptions?.SchedulerPort ?? _patchDeployCommand.SchedulerOptions.SchedulerPort;
                var workflowTarget = new WorkflowTarget(machineKey, targetMachine, schedulerPort);
                // The hosted-target flag, tracker file and status library are passed into the
                // installation parameters for this machine.
                var installationParameters = InstallationParametersAdapter.Convert(_patchDeployCommand, targetMachine is VirtualHostedTarget, _trackerAddressFile, StatusHandlerLibrary);
                SetCustomActions(installationParameters, patchesForMachine);
                var properties = new PropertyBag();
                // The machine key is sent along as the MachineId property for the workflow.
                properties.AddOrUpdate("MachineId", machineKey);

                // A synchronous call; cancellation is observed through the token that is passed
                // in.
                _patchDeployment.PackageAndPush(workflowTarget, machine.Machine.ConnectionMethod, deploymentDirectory, properties,
                                                _packager, installationParameters,
                                                patchesForMachine.Select(p => p.Patch),
                                                _stagingDirectory, statusHandler, cancellationToken);

                if (hostedTarget != null)
                {
                    await ScheduleOrRunHostedVirtualDeploymentAsync(machineKey, hostedTarget.ServerName, hostedTarget.Path).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                // A hosted deployment that fails is removed before rethrowing, so
                // PackageAndPushMachineAsync can record the machine's status.
                if (hostedTarget != null)
                {
                    await HostedVirtualDeployment.RemoveDeploymentAsync(hostedTarget.ServerName, hostedTarget.Path).ConfigureAwait(false);
                }
                throw;
            }
        }

        /// <summary>
        /// Converts per-machine exceptions into tracker statuses so one failing machine does not
        /// fault the limiter. Only cancellation escapes.
        /// </summary>
        private async Task PackageAndPushMachineAsync(int machineKey, MachineResolutionResult machine,
                                                      IReadOnlyCollection<PackagerPatchScanMachine> patchesForMachine,
                                                      IDeploymentProgress statusHandler, CancellationToken cancellationToken)
        {
            // The status write is started inside a catch and awaited after the try, because
            // awaiting inside these catch blocks is avoided.
            Task statusTask = null;
            try
            {
                await PackageAndPushInternalAsync(machineKey, machine, patchesForMachine, statusHandler, cancellationToken).ConfigureAwait(false);
            }
            catch (VirtualDeploymentException ex)
            {
                Trace.Out().Error("{0} failed - {1}", machine.Machine.MachineName ?? machine.Machine.NameOrAddress, ex.Message);
                // The virtual machine error code decides the status that gets recorded.
                TrackerStatus trackerStatus = HostedVirtualDeployment.ToTrackerStatus(ex.VirtualMachineError);
                statusTask = StatusRecorder.MachineStatusAsync(trackerStatus, _patchDeployCommand.GeneralOptions.DeploymentUid,
                                                               machineKey, cancellationToken);
            }
            catch (TargetMachineRegistryException)
            {
                // Without registry access the machine is recorded as DeploymentDisabled rather
                // than as a generic error.
                Trace.Out().Warning("{0} no registry access", machine.Machine.MachineName ?? machine.Machine.NameOrAddress);
                statusTask = StatusRecorder.MachineStatusAsync(TrackerStatus.DeploymentDisabled, _patchDeployCommand.GeneralOptions.DeploymentUid,
                                                               machineKey, cancellationToken);
            }
            catch (OperationCanceledException)
            {
                // Rethrown without recording a status. After the run, PackageAndPushAsync marks
                // such machines Canceled.
                throw;
            }
            catch (VirtualMachineMountException mountException)
            {
                Trace.Out().Warning("{0} failed. Error {1}", machine.Machine.MachineName ?? machine.Machine.NameOrAddress, mountException.ErrorCode);
                // Error code 829 records DeployedToFailedSnap; any other mount error puts the
                // machine back to the initial status.
                statusTask = mountException.ErrorCode == 829
                    ? StatusRecorder.MachineStatusAsync(TrackerStatus.DeployedToFailedSnap, _patchDeployCommand.GeneralOptions.DeploymentUid,
                                                        machineKey, cancellationToken)
                    : StatusRecorder.MachineStatusAsync(TrackerStatus.InitialStatus, _patchDeployCommand.GeneralOptions.DeploymentUid,
                                                        machineKey, cancellationToken);
            }
            catch (Exception ex)
            {
                // Any other failure is logged with the machine name, or the address when there is
                // no name, and resets the machine to the initial status.
                Trace.Out().Error(ex, machine.Machine.MachineName ?? machine.Machine.NameOrAddress);
                statusTask = StatusRecorder.MachineStatusAsync(TrackerStatus.InitialStatus, _patchDeployCommand.GeneralOptions.DeploymentUid,
                                                               machineKey, cancellationToken);
            }
            if (statusTask != null)
            {
                await statusTask.ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Deploy-and-run schedules queue the VM for later scheduling and remove the deployment.
        /// Copy-only runs just remove it. Every other run type starts execution right away.
        /// </summary>
        private async Task ScheduleOrRunHostedVirtualDeploymentAsync(int machineKey, string serverName, string inventoryPath)
        {
            if (_patchDeployCommand.SchedulerOptions.Schedule.RunType == ScheduleRunType.DeployAndRunOnAdHoc ||
                _patchDeployCommand.SchedulerOptions.Schedule.RunType == ScheduleRunType.DeployAndRunOnce)
            {
                // schedule a VM to become online
                lock (_virtualMachineDeploymentsToSchedule)
                {
                    // Locked because several machine tasks can reach this point concurrently.
                    _virtualMachineDeploymentsToSchedule.Add(machineKey);
                }
                // and remove the snapshot that we took before we deployed
                await HostedVirtualDeployment.RemoveDeploymentAsync(serverName, inventoryPath).ConfigureAwait(false);
            }
            else if (_patchDeployCommand.GeneralOptions.CopyOnly)
            {
                // we are just copying the patch down, so we don't want to 
                // call any of the HostedVm code 

                // remove the snapshot 
                await HostedVirtualDeployment.RemoveDeploymentAsync(serverName, inventoryPath).ConfigureAwait(false);
            }
            else
            {
                // bring the VM online right now
                await HostedVirtualDeployment.StartExecutionAsync(serverName, inventoryPath).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// General custom actions (those with a null specifier) come first, followed by the actions
        /// matching each patch in patch order. An action is added once for every matching patch, so
        /// two patches with the same specifier add it twice.
        /// </summary>
        private void SetCustomActions(InstallationParameters installationParameters, IEnumerable<PackagerPatchScanMachine> patches)
        {
            var customActions = _patchDeployCommand.PatchOptions.CustomActionParameters.Where(ca => ca.PatchSpecifier == null).ToList();
            foreach (PackagerPatchScanMachine p in patches)
            {
                customActions.AddRange(_patchDeployCommand.PatchOptions.CustomActionParameters.Where(ca => ca.PatchSpecifier != null && ca.PatchSpecifier.Equals(p.Patch.PatchSpecifier)));
            }
            
            // The parameters are set only when at least one action applies, so installations
            // without custom actions are left untouched.
            if (customActions.Count > 0)
            {
                installationParameters.SetCustomActionParameters(customActions);
            }
        }

        /// <summary>
        /// Takes container results with an InvalidCredential code and reads each one's
        /// ScanMachineId property. A missing property, or a value that is not an int, is dropped.
        /// The matching machines are then recorded as DeploymentError.
        /// </summary>
        private async Task SubmitContainerErrorsAsync(CancellationToken cancellationToken)
        {
            var bads = _patchDeployCommand.GeneralOptions.ContainerResults.Where(cr => cr.Code == ResolutionResultCodeDto.InvalidCredential)
                                          .Select(result => result.ExtendedProperties.FirstOrDefault(ep => ep.Name == "ScanMachineId")?.Value as int?)
                                          .Where(scanMachineId => scanMachineId.HasValue)
                                          .Select(scanMachineId => scanMachineId.Value).ToList();
            // Skips the status call when no machine id was found.
            if (bads.Any())
            {
                await StatusRecorder.MachineStatusesAsync(TrackerStatus.DeploymentError, _patchDeployCommand.GeneralOptions.DeploymentUid,
                                                          bads, cancellationToken).ConfigureAwait(false);
            }
        }
    }
}
