/*
 * Drives patch deployment from a scan. It resolves the scan's selected patches into deployment
 * entries ordered oldest bulletin first, keeps those whose machines get a license seat, downloads
 * them when needed, and then either enqueues a deploy command for an engine host or schedules a
 * staged run. The public entry points build a PatchDeploySpecification and funnel into
 * ScheduleOrStageInternalAsync. That method chooses between a path that only re-checks seats and
 * the full PrepareAndValidateAsync path of import records, machine status, seat check and
 * download. Without a supplied orchestrator, the command goes through the static Orchestrator and
 * ScheduleOrStageAsync waits for it to finish. With an orchestrator, the command is serialized and
 * handed over, and nothing is awaited. A null CommandExecutionState along the path means there is
 * nothing to wait on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Security;
using MELRERO.CatalogData;
using MELRERO.Console.Client.Engines;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Services.Credentials;
using MELRERO.Deployment.Packaging;
using MELRERO.Deployment.Protect.Properties;
using MELRERO.Deployment.Tracking;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.Client.Deployment;
using MELRERO.Engines.Policy;
using MELRERO.Engines.Serialization;
using MELRERO.Engines.Workflow.Deployment;
using MELRERO.Licensing.Common;
using MELRERO.Licensing.Protect;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Data.Protect.Scans;

namespace MELRERO.Deployment.Protect
{
    /// <summary>
    /// Provide patch deployment both scheduled and ad hoc on demand.
    /// </summary>
    public static class DeploymentWorkflow
    {
        /// <summary>
        /// Passed to Orchestrator.WaitForCompletionAsync as the check interval for a directly
        /// enqueued deploy command.
        /// </summary>
        private static readonly TimeSpan _checkCompletionInterval = TimeSpan.FromSeconds(15.0);

        /// <summary>
        /// Passed alongside the check interval as the upper bound, so one wait for a deploy command
        /// is limited to 24 hours.
        /// </summary>
        private static readonly TimeSpan _maxWaitForCompletion = TimeSpan.FromHours(24.0);

        /// <summary>
        /// Downloads the patches from the scan for deployment.
        /// </summary>
        /// <param name="identity">Impersonation identity when downloading a Windows scan NUNC resource.</param>
        /// <param name="credentialUser">Data service credentialUserpart of connection to data service.</param>
        /// <param name="scanUid">A unique identifier for the executed scan.</param>
        /// <param name="deployProgress">Group of deploy progress related objects.</param>
        /// <param name="cancellationToken">Enables operation cancellation.</param>
        public static async System.Threading.Tasks.Task DownloadPatchesAsync(WindowsIdentity identity, CredentialUser credentialUser, Guid scanUid, DeployProgress deployProgress, System.Threading.CancellationToken cancellationToken)
        {
            // Only deployProgress is checked here. identity and credentialUser may be null, and a
            // null credentialUser is resolved later from the current user's SID.
            Argument.NotNull(deployProgress, nameof(deployProgress));

            // Entries come back oldest bulletin first. The list is empty when the uid matches no
            // scan or the scan has no patch deployment information, and then nothing is
            // downloaded.
            var orderedPatchesToDeploy = await FindOrderedDeploymentEntriesAsync(scanUid, credentialUser, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            if (!orderedPatchesToDeploy.Any())
            {
                return;
            }

            //No deployment is uids because we just want to download the patches.
            //If used during a deployment, we will reuse those download uids.
            await DownloadPatchesAsync(identity, orderedPatchesToDeploy, Guid.Empty, deployProgress, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Find the PatchDeploymentEntry objects for a deployment.
        /// </summary>
        /// <param name="deploymentInformation">Patch deploy results (from ScanFacade).</param>
        /// <param name="windowsPatchData">Catalog data store.</param>
        /// <param name="cancellationToken">Enables operation cancellation.</param>
        public static async System.Threading.Tasks.Task<PatchDeploymentEntry[]> FindPatchDeploymentEntriesAsync(IReadOnlyCollection<PatchDeploymentInformation> deploymentInformation, WindowsPatchCatalog windowsPatchData, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(deploymentInformation, nameof(deploymentInformation));
            Argument.NotNull(windowsPatchData, nameof(windowsPatchData));

            // Distinct ids feed a single repository query, so several entries sharing a
            // ProductLevelDraroRoId share one Patch.
            var ids = new HashSet<int>(deploymentInformation.Select(pdi => pdi.ProductLevelDraroRoId));

            // A repository instance is created from RepositoryFactory.Current on each call.
            IPatchRepository patchRepository = RepositoryFactory.Current.CreateInstance<IPatchRepository>();
            IReadOnlyList<Patch> patches = await patchRepository.FindAsync(ids, windowsPatchData, cancellationToken).ConfigureAwait(false);

            // Keyed by UniqueId, which is matched against ProductLevelDraroRoId below.
            // ToDictionary throws if the repository returns two patches with the same UniqueId.
            Dictionary<int, Patch> lookup = patches.ToDictionary(p => p.UniqueId);

            // Select keeps input order, so an oldest-first input stays oldest-first. Every input
            // id needs a returned patch or the dictionary indexer throws KeyNotFoundException, and
            // entries for which Create returns null are dropped.
            return deploymentInformation
                .Select(pdi => PatchDeploymentEntry.Create(windowsPatchData, lookup[pdi.ProductLevelDraroRoId], pdi))
                .Where(pde => null != pde)
                .ToArray();
        }

        /// <summary>
        /// Generates and sends a command to the orchestrator for a deployment, or proceeds with user testing of a deployment package.
        /// </summary>
        /// <param name="orchestrator">Enables orchestration of an Engine Host (formerly orchestrator).</param>
        /// <param name="scanAndDeploySpecification">Parameters to control combined patch scan and deploy workflow.</param>
        /// <param name="stageSpecification">Stage specification details.</param>
        /// <param name="executionSpecification">Execution specification details.</param>
        /// <param name="deployProgress">Group of deploy progress related objects.</param>
        /// <param name="identity">Impersonation identity when downloading a Windows scan NUNC resource.</param>
        /// <param name="credentialUser">Data service credentialUserpart of connection to data service.</param>
        /// <param name="cancellationToken">Enables operation cancellation.</param>
        public static async System.Threading.Tasks.Task<DeploymentInput> QueueDeploymentAsync(IOrchestrator orchestrator,
            ScanAndDeploySpecification scanAndDeploySpecification,
            StageSpecification stageSpecification,
            ExecutionSpecification executionSpecification,
            DeployProgress deployProgress,
            WindowsIdentity identity,
            CredentialUser credentialUser,
            System.Threading.CancellationToken cancellationToken)
        {
            // orchestrator is not checked. A null orchestrator sends the command through the
            // static Orchestrator, while a supplied one receives serialized command data.
            Argument.NotNull(scanAndDeploySpecification, nameof(scanAndDeploySpecification));
            Argument.NotNull(stageSpecification, nameof(stageSpecification));
            Argument.NotNull(executionSpecification, nameof(executionSpecification));
            Argument.NotNull(deployProgress, nameof(deployProgress));

            // Returns null when there is nothing to deploy, which ends the method before any seat
            // check or download.
            PatchDeploySpecification patchDeploySpec = await PatchDeploySpecificationBuilder.CreateDeploymentSpecificationAsync(scanAndDeploySpecification,
                stageSpecification, executionSpecification, identity, credentialUser, cancellationToken).ConfigureAwait(false);
            if (null == patchDeploySpec)
            {
                return null; //no patches to deploy at this time
            }

            // The state is disposed as soon as it arrives, so unlike ScheduleOrStageAsync this
            // method never waits for the deployment to finish. A null state is allowed by using
            // and simply skips disposal.
            using (CommandExecutionState executionState = await ScheduleOrStageInternalAsync(identity, orchestrator, patchDeploySpec, deployProgress, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false))
            {
            }

            // Input is returned whenever a specification exists. That includes runs where no seat
            // was available, the run was scheduled for later, or the enqueue failed.
            return patchDeploySpec.Input;
        }

        /// <summary>
        /// Generates and sends a command to the orchestrator for a deployment, or proceeds with user testing of a deployment package.
        /// </summary>
        /// <param name="scanAndDeploySpecification">Parameters to control combined patch scan and deploy workflow.</param>
        /// <param name="stageSpecification">Stage specification details.</param>
        /// <param name="executionSpecification">Execution specification details.</param>
        /// <param name="deployProgress">Group of deploy progress related objects.</param>
        /// <param name="identity">Impersonation identity when downloading a Windows scan NUNC resource.</param>
        /// <param name="credentialUser">Data service credentialUserpart of connection to data service.</param>
        /// <param name="cancellationToken">Enables operation cancellation.</param>
        public static async System.Threading.Tasks.Task ScheduleOrStageAsync(ScanAndDeploySpecification scanAndDeploySpecification,
            StageSpecification stageSpecification,
            ExecutionSpecification executionSpecification,
            DeployProgress deployProgress,
            WindowsIdentity identity,
            CredentialUser credentialUser,
            System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(scanAndDeploySpecification, nameof(scanAndDeploySpecification));
            Argument.NotNull(stageSpecification, nameof(stageSpecification));
            Argument.NotNull(executionSpecification, nameof(executionSpecification));
            Argument.NotNull(deployProgress, nameof(deployProgress));

            // Builds the same specification as QueueDeploymentAsync from the three specifications,
            // identity and credentialUser.
            PatchDeploySpecification patchDeploySpec = await PatchDeploySpecificationBuilder.CreateDeploymentSpecificationAsync(scanAndDeploySpecification,
                stageSpecification, executionSpecification, identity, credentialUser, cancellationToken).ConfigureAwait(false);

            // A null specification means nothing to deploy, so the call just returns. Otherwise
            // the overload below runs with no orchestrator and waits for completion.
            if (null != patchDeploySpec)
            {
                await ScheduleOrStageAsync(identity, patchDeploySpec, deployProgress, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Generates and sends a command to the orchestrator for a deployment, or proceeds with user testing of a deployment package.
        /// </summary>
        /// <param name="identity">Impersonation identity when downloading a Windows scan NUNC resource.</param>
        /// <param name="patchDeploySpec">Deploy specification details.</param>
        /// <param name="deployProgress">Group of deploy progress related objects.</param>
        /// <param name="cancellationToken">Enables operation cancellation.</param>
        public static async System.Threading.Tasks.Task ScheduleOrStageAsync(WindowsIdentity identity, PatchDeploySpecification patchDeploySpec, DeployProgress deployProgress, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(patchDeploySpec, nameof(patchDeploySpec));
            Argument.NotNull(deployProgress, nameof(deployProgress));

            try
            {
                // Passing null as the orchestrator makes StartEngineHostDeployAsync enqueue
                // through the static Orchestrator. That is the only path that returns a state to
                // wait on.
                using (CommandExecutionState executionState = await ScheduleOrStageInternalAsync(identity, null, patchDeploySpec, deployProgress, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false))
                {
                    // Null when no entry kept a licensed seat, when preparation was canceled after
                    // the seat check, when the deployment was scheduled for a later stage, or when
                    // the enqueue failed with a communication or timeout error.
                    if (null == executionState)
                    {
                        return;
                    }

                    // Waits on the command id, checking every 15 seconds for at most 24 hours,
                    // before the state is disposed.
                    await Orchestrator.WaitForCompletionAsync(executionState.CommandId, _checkCompletionInterval, _maxWaitForCompletion, cancellationToken)
                        .ConfigureAwait(continueOnCapturedContext: false);
                }
            }
            finally
            {
                // Runs on completion, early return and exception alike. The message depends only
                // on whether cancellation was requested, not on how much was deployed.
                Trace.Out().Information(cancellationToken.IsCancellationRequested ? "Patch deploy canceled" : "Patches deployed");
            }
        }

        /// <summary>
        /// Forwards the deployment's numeric id and uid to Email.SendAsync. Only input is checked
        /// for null.
        /// </summary>
        public static System.Threading.Tasks.Task SendDeployEmailAsync(IEventAggregator eventAggregator, DeploymentInput input, System.Threading.CancellationToken cancellationToken)
        {
            Argument.NotNull(input, nameof(input));
            return Email.SendAsync(input.DeploymentId, input.DeploymentUid, eventAggregator, cancellationToken);
        }

        private static System.Threading.Tasks.Task CreateImportRecordsAsync(int deploymentId, IEnumerable<PatchDeploymentEntry> deploymentEntries, System.Threading.CancellationToken cancellationToken)
        {
            // Throws before any record is built if cancellation was already requested.
            cancellationToken.ThrowIfCancellationRequested();

            //Create import/export records for ScanMachines, not ProductLevelDraroRoIds.
            //ProductLevelDraroRoIds can be duplicated across multiple products, other ids are not affected by this.
            var resultImportExports = deploymentEntries
                .Select(item => item.ScanMachineId)
                .Distinct()
                .Select(machineId => new MELRERO.Data.Services.ImportExport.ResultImportExport(Guid.NewGuid(),
                    MELRERO.Data.Services.ImportExport.ResultDocumentType.PatchingDeploymentResult,
                    machineId,
                    deploymentId,
                    DateTime.UtcNow))
                .ToArray();

            // One record is built per distinct ScanMachineId, each with a new Guid, the deployment
            // id and the current UTC time, so entries on machines 7, 7 and 9 yield two records.
            // With no entries the repository is never created and a completed task is returned.
            if (resultImportExports.Length > 0)
            {
                IResultImportExportRepository importExportRepository = RepositoryFactory.Current.CreateInstance<IResultImportExportRepository>();
                return importExportRepository.AddAsync(resultImportExports, cancellationToken);
            }

            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Shared by the public download and the deploy path. The public download passes Guid.Empty
        /// as deployUid, while a deployment passes its own uid.
        /// </summary>
        private static async System.Threading.Tasks.Task<IReadOnlyCollection<PatchDeploymentEntry>> DownloadPatchesAsync(WindowsIdentity identity,
            IReadOnlyCollection<PatchDeploymentEntry> patches,
            Guid deployUid,
            DeployProgress deployProgress,
            System.Threading.CancellationToken cancellationToken)
        {
            // Download locations are built on every call. The DownloadPatches run reports through
            // the DeployProgress reporters, which may be null, and on the deploy path its returned
            // collection becomes the list of entries to deploy.
            ConsoleDownloadLocations downloadLocations = await ConsoleDownloadLocations.CreateAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            var downloadPatches = new DownloadPatches(deployUid, deployProgress.EventAggregator);
            return await downloadPatches.RunAsync(identity, patches, STEnvironment.PatchDirectory, downloadLocations, deployProgress.ProgressChanged, deployProgress.ProcessComplete, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        private static System.Threading.Tasks.Task<IReadOnlyCollection<PatchDeploymentEntry>> DownloadPatchesIfNecessaryAsync(WindowsIdentity identity, IReadOnlyCollection<PatchDeploymentEntry> patches, DeploymentInput input, DeployProgress deployProgress, System.Threading.CancellationToken cancellationToken)
        {
            // Throws if cancellation was already requested, before any download or message.
            cancellationToken.ThrowIfCancellationRequested();
            // Only Standard mode downloads. Any other mode publishes DownloadPatchesComplete with
            // empty text so listeners still see the step end, and the licensed entries pass
            // through unchanged.
            if (DeployMode.Standard == input.DeployMode)
            {
                return DownloadPatchesAsync(identity, patches, input.DeploymentUid, deployProgress, cancellationToken);
            }

            deployProgress.EventAggregator?.Publish(new PatchDeploymentMessage(input.DeploymentUid, DeployOperation.DownloadPatchesComplete, string.Empty));
            return System.Threading.Tasks.Task.FromResult(patches);
        }

        /// <summary>
        /// Used only when no orchestrator was supplied, and turns known transport failures into
        /// published messages instead of exceptions.
        /// </summary>
        private static async System.Threading.Tasks.Task<CommandExecutionState> EnqueueCommandAsync(Guid deploymentUid, PatchDeployCommand command, IEventAggregator eventAggregator, System.Threading.CancellationToken cancellationToken)
        {
            // Assigned in both catch blocks, so it is always set by the time the failure messages
            // below are published.
            String exceptionMessage;
            try
            {
                // Only CommunicationException and TimeoutException are caught here. Any other
                // exception reaches the caller.
                return await Orchestrator.EnqueueCommandAsync(deploymentUid, AgentEngineId.WindowsPatchDeployEngine, command, cancellationToken).ConfigureAwait(false);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                exceptionMessage = ex.Message;
            }
            catch (TimeoutException ex)
            {
                exceptionMessage = ex.Message;
            }

            // FailedStart is published before Error, and the null return tells callers there is no
            // command to wait on.
            eventAggregator?.Publish(new PatchDeploymentMessage(deploymentUid, DeployOperation.FailedStart, Resources.NoPatchesDeployedReviewLogs));
            eventAggregator?.Publish(new PatchDeploymentMessage(deploymentUid, DeployOperation.Error, exceptionMessage));

            return null;
        }

        /// <summary>
        /// Once we've built an initial selection of patches to deploy we now need to order them from oldest to newest.
        /// </summary>
        private static async System.Threading.Tasks.Task<IReadOnlyList<PatchDeploymentEntry>> FindOrderedDeploymentEntriesAsync(Guid scanUid, CredentialUser credentialUser, System.Threading.CancellationToken cancellationToken)
        {
            //get all of the "selected" patches from the scan
            IScanRepository scanRepository = RepositoryFactory.Current.CreateInstance<IScanRepository>();
            // Looked up by scan uid. The numeric scan.Id found here is what the deployment
            // information query below needs.
            Scan scan = await scanRepository.FindAsync(scanUid, cancellationToken).ConfigureAwait(false);
            if (null == scan)
            {
                // An unknown uid is logged as a warning and treated as no patches rather than as
                // an error.
                Trace.Out().Warning("Invalid Scan identifier: {0}.  No matching scan found.", scanUid);
                return Array.Empty<PatchDeploymentEntry>();
            }

            // A missing credentialUser is taken from the user certificate adapter for the SID
            // returned by EnvironmentExtensions.GetUserSid.
            if (null == credentialUser)
            {
                var certificateAdapter = UserCertificateManagerAdapter.Create();
                ICredentialUserContext userContext = certificateAdapter;
                credentialUser = userContext.GetFor(EnvironmentExtensions.GetUserSid());
            }

            IPatchDeploymentInformationRepository patchDeploymentInformationRepository = RepositoryFactory.Current.CreateInstance<IPatchDeploymentInformationRepository>();
            IReadOnlyList<PatchDeploymentInformation> deploymentInformation = await patchDeploymentInformationRepository.FindByScanIdAsync(scan.Id, credentialUser, cancellationToken).ConfigureAwait(false);
            if (0 == deploymentInformation.Count)
            {
                // A scan that exists but has no deployment information also yields an empty list.
                Trace.Out().Information("No patches to deploy for scan id ({0}).", scanUid);
                //no patches deployed in scan
                return Array.Empty<PatchDeploymentEntry>();
            }

            //sort patches from oldest bulletin to newest bulletin
            PatchDeploymentInformation[] orderedDeploymentsOldestFirst = deploymentInformation.OrderBy(f => f, new BulletinComparer(newestFirst: false)).ToArray();

            // The catalog is built on each call. The order from BulletinComparer(newestFirst:
            // false) survives because FindPatchDeploymentEntriesAsync keeps input order.
            WindowsPatchCatalog windowsPatchData = await CatalogImportOperation.BuildWindowsPatchCatalogAsync().ConfigureAwait(false);
            return await FindPatchDeploymentEntriesAsync(orderedDeploymentsOldestFirst, windowsPatchData, cancellationToken).ConfigureAwait(false);
        }

        private static async System.Threading.Tasks.Task<IReadOnlyCollection<PatchDeploymentEntry>> PrepareAndValidateAsync(
            WindowsIdentity runAsIdentity,
            PatchDeploySpecification patchDeploySpec,
            DeployProgress deployProgress,
            bool createImportRecord,
            System.Threading.CancellationToken cancellationToken)
        {
            // Steps run in a fixed order: import records, machine status for every candidate, the
            // seat check, then download. Status is recorded for all candidates before seats are
            // checked, so machines that then lose their seat also get an EngineNoLicense status.
            IReadOnlyCollection<PatchDeploymentEntry> candidatePatches = patchDeploySpec.OrderedDeploymentEntries;
            DeploymentInput input = patchDeploySpec.Input;
            if (createImportRecord)
            {
                await CreateImportRecordsAsync(input.DeploymentId, candidatePatches, cancellationToken).ConfigureAwait(false);
            }

            await RecordMachineStatusAsync(runAsIdentity, input, candidatePatches, patchDeploySpec.DiscoveryFilterResult, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            IReadOnlyCollection<PatchDeploymentEntry> licensedItemsToDeploy = await VerifyLicenseSeatsAvailableAsync(input.DeploymentUid, candidatePatches, deployProgress.EventAggregator, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
            // No licensed entries returns the empty result at once, skipping the download step.
            if (!licensedItemsToDeploy.Any())
            {
                return licensedItemsToDeploy;
            }

            // Cancellation after the seat check returns an empty list instead of throwing, so the
            // caller treats it as nothing to deploy and returns null.
            if (cancellationToken.IsCancellationRequested)
            {
                return Array.Empty<PatchDeploymentEntry>();
            }

            return await DownloadPatchesIfNecessaryAsync(runAsIdentity, licensedItemsToDeploy, input, deployProgress, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        }

        private static async System.Threading.Tasks.Task RecordMachineStatusAsync(WindowsIdentity runAsIdentity, DeploymentInput input, IReadOnlyCollection<PatchDeploymentEntry> deploymentEntries, DiscoveryFilterResult discoveryFilterResult, System.Threading.CancellationToken cancellationToken)
        {
            // Throws if cancellation was already requested. Otherwise it passes the deployment's
            // uid, id, execution type and both specifications to RecordMachineStatus.RunAsync.
            cancellationToken.ThrowIfCancellationRequested();
            await RecordMachineStatus.RunAsync(runAsIdentity, deploymentEntries, input.DeploymentUid, input.DeploymentId, input.ExecutionSpecification.ExecutionType, input.StageSpecification, input.ExecutionSpecification, discoveryFilterResult, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        private static async System.Threading.Tasks.Task<CommandExecutionState> ScheduleOrStageInternalAsync(WindowsIdentity identity, IOrchestrator orchestrator, PatchDeploySpecification patchDeploySpec, DeployProgress deployProgress, System.Threading.CancellationToken cancellationToken)
        {
            DeploymentInput input = patchDeploySpec.Input;
            IReadOnlyCollection<PatchDeploymentEntry> licensedItemsToDeploy;
            // When the input is flagged as a scheduled staged deployment, only seats are
            // re-checked. Import records, machine status and downloads are skipped on this path.
            if (patchDeploySpec.Input.IsScheduledStagedDeployment)
            {
                licensedItemsToDeploy = await VerifyLicenseSeatsAvailableAsync(input.DeploymentUid, patchDeploySpec.OrderedDeploymentEntries, deployProgress.EventAggregator, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);
            }
            else
            {
                // Import records are created only when the deploy template is not a test deploy.
                licensedItemsToDeploy = await PrepareAndValidateAsync(identity, patchDeploySpec, deployProgress, !input.DeployTemplate.TestDeploy, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }

            // An empty list here means no entry kept a licensed seat or preparation was canceled,
            // so nothing is started or scheduled.
            if (!licensedItemsToDeploy.Any())
            {
                return null;
            }

            // The deployment runs now when flagged as scheduled staged or when the stage
            // specification says it should run now. Otherwise it is scheduled, and no state is
            // returned.
            if (patchDeploySpec.Input.IsScheduledStagedDeployment || patchDeploySpec.Input.StageSpecification.CheckIfStageShouldRunNow())
            {
                // result is null when an orchestrator was supplied or when the enqueue failed.
                CommandExecutionState result = await StartEngineHostDeployAsync(identity, orchestrator, input, licensedItemsToDeploy, patchDeploySpec.DiscoveryFilterResult, deployProgress.EventAggregator, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                // The deployment email is sent whenever cancellation is not requested, regardless
                // of result.
                if (!cancellationToken.IsCancellationRequested)
                {
                    await SendDeployEmailAsync(deployProgress.EventAggregator, patchDeploySpec.Input, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                }

                return result;
            }

            // The licensed entries are copied into an array for the scheduler and the status step.
            await ScheduleStagedDeploymentAsync(identity, patchDeploySpec.Input, licensedItemsToDeploy.ToArray(), deployProgress.EventAggregator, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            return null;
        }

        private static async System.Threading.Tasks.Task ScheduleStagedDeploymentAsync(WindowsIdentity identity, DeploymentInput input, PatchDeploymentEntry[] deploymentEntries, IEventAggregator eventAggregator, System.Threading.CancellationToken cancellationToken)
        {
            // Throws before anything is scheduled if cancellation was already requested.
            cancellationToken.ThrowIfCancellationRequested();

            Trace.Out().Information("Scheduling staged deployment");
            // install is true only in Standard mode, and the deploy template is passed by its id.
            await StagedDeploymentScheduler.ScheduleAsync(
                    identity,
                    input.DeploymentId,
                    input.DeploymentUid,
                    input.StageSpecification,
                    input.ExecutionSpecification,
                    input.DeployTemplate.Id,
                    install: DeployMode.Standard == input.DeployMode,
                    eventAggregator,
                    cancellationToken
                ).ConfigureAwait(continueOnCapturedContext: false);

            // GroupBy followed by First keeps each ScanMachineId once in first-seen order, so
            // entries on machines 4, 4 and 6 record statuses for 4 and 6.
            var scanMachines = deploymentEntries.GroupBy(entry => entry.ScanMachineId).Select(g => g.First().ScanMachineId).ToArray();
            // Machines are marked StagedAndScheduled only after ScheduleAsync has returned.
            await StatusRecorder.MachineStatusesAsync(TrackerStatus.StagedAndScheduled, input.DeploymentUid, scanMachines, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            Trace.Out().Information("Scheduled staged deployment");
        }

        private static async System.Threading.Tasks.Task<CommandExecutionState> StartEngineHostDeployAsync(
            WindowsIdentity identity,
            IOrchestrator orchestrator,
            DeploymentInput input,
            IReadOnlyCollection<PatchDeploymentEntry> deploymentEntries,
            DiscoveryFilterResult discoveryFilterResult,
            IEventAggregator eventAggregator,
            System.Threading.CancellationToken cancellationToken)
        {
            // Cancellation is checked before and after building the command, since building awaits
            // and nothing has been enqueued yet.
            cancellationToken.ThrowIfCancellationRequested();
            PatchDeployCommand command = await PatchDeployCommandAdapter.CreatePatchDeployCommandAsync(identity, input, deploymentEntries, discoveryFilterResult, eventAggregator, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            cancellationToken.ThrowIfCancellationRequested();

            // Without an orchestrator, the static enqueue returns a CommandExecutionState, or null
            // after a caught transport failure.
            if (null == orchestrator)
            {
                return await EnqueueCommandAsync(input.DeploymentUid, command, eventAggregator, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }

            if (null != identity)
            {
                // Serialization runs while impersonating the given identity, so
                // DataProtectionScope.CurrentUser protects the data for that user rather than for
                // the process user.
                var data = WindowsIdentity.RunImpersonated(identity.AccessToken, () => CommandSerializer.Serialize(command, System.Security.Cryptography.DataProtectionScope.CurrentUser));
                await orchestrator.EnqueueCommandAsync(input.DeploymentUid, AgentEngineId.WindowsPatchDeployEngine, data, identity, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);
            }
            else
            {
                //run as the process identity
                var data = CommandSerializer.Serialize(command, System.Security.Cryptography.DataProtectionScope.CurrentUser);
                // The process identity is disposed once the enqueue completes.
                using (var currentIdentity = WindowsIdentity.GetCurrent())
                {
                    await orchestrator.EnqueueCommandAsync(input.DeploymentUid, AgentEngineId.WindowsPatchDeployEngine, data, currentIdentity, cancellationToken)
                        .ConfigureAwait(continueOnCapturedContext: false);
                }
            }

            // The orchestrator path always returns null, so callers have no state to wait on after
            // handing the command over.
            return null;
        }

        /// <summary>
        /// A machine named within the selected scans are limited: the limit is defined within the installation license.
        /// Removing a package from a scan selection will not necessarily reduce the number of allowed deployments as-is
        /// because the machine name has already been "used" once within a 24 period.  The machine name must be
        /// deployed to another machine before we can deploy again.
        /// </summary>
        private static async System.Threading.Tasks.Task<IReadOnlyCollection<PatchDeploymentEntry>> VerifyLicenseSeatsAvailableAsync(Guid deploymentUid, IReadOnlyCollection<PatchDeploymentEntry> deploymentEntries, IEventAggregator eventAggregator, System.Threading.CancellationToken cancellationToken)
        {
            // Throws if cancellation was already requested, before any seat is requested.
            cancellationToken.ThrowIfCancellationRequested();

            // test when we begin the deployment - will cause quicker removal of test machine names because remote activity may be delayed when scheduled.
            Trace.Out().Information("Test deployment seats.");
            if (!deploymentEntries.Any())
            {
                return Array.Empty<PatchDeploymentEntry>();
            }

            var machinesAboveLicenseCount = 0;

            //these are only needed for Remediate when not CreateTestedOnly
            var licensedItemsToDeploy = new HashSet<PatchDeploymentEntry>(deploymentEntries);

            // Entries are grouped by ScanMachineId so one seat request covers all packages for a
            // machine. ToLookup builds a separate collection, so removing entries from the set
            // inside the loop does not disturb the iteration.
            ILookup<int, PatchDeploymentEntry> machineLookup = licensedItemsToDeploy.ToLookup(entry => entry.ScanMachineId);
            var noLicenseStatuses = new List<int>();
            //one license seat is being used for all packages for a machine name - remainder of logic executed per machine, rather than per package
            foreach (IGrouping<int, PatchDeploymentEntry> machineDeployItems in machineLookup)
            {
                var seatAvailable = false;
                // The seat is requested under the machine name of the group's first entry.
                String machineName = machineDeployItems.First().ScanMachineName;
                try
                {
                    // A LicensingException is logged and counted as no seat. Any other exception
                    // propagates and ends the check.
                    seatAvailable = await DeploymentSeats.DeployPatchAsync(machineName, grantedOn: DateTime.UtcNow, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                }
                catch (LicensingException ex)
                {
                    Trace.Out().Error(ex);
                }

                // Every entry for the machine is removed from the set, and its ScanMachineId is
                // queued for an EngineNoLicense status.
                if (!seatAvailable)
                {
                    Trace.Out().Error("Exceeded deployment seats - {0} removed.", machineName);
                    ++machinesAboveLicenseCount;

                    //need to add tracker status for these items - log them, otherwise nothing will record them
                    licensedItemsToDeploy.ExceptWith(machineDeployItems);
                    noLicenseStatuses.Add(machineDeployItems.Key);
                }
            }

            //tracker status are used to record reports.
            if (noLicenseStatuses.Any())
            {
                // All unlicensed machines are recorded in one call, keyed by the deployment uid.
                await StatusRecorder.MachineStatusesAsync(TrackerStatus.EngineNoLicense, deploymentUid, noLicenseStatuses, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }

            // The front end gets a single DeploymentSeatExceededMessage carrying the number of
            // machines removed, and only if an aggregator is present.
            if (machinesAboveLicenseCount > 0)
            {
                //raise event for front end 
                eventAggregator?.Send(new DeploymentSeatExceededMessage(machinesAboveLicenseCount));
            }

            // The usage checks below only log. They never change the returned set.
            Int32 seatUsedCount = await DeploymentSeats.GetRemediationSeatUseAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            if (0 == seatUsedCount)
            {
                return licensedItemsToDeploy;
            }

            Int32 deployMaximumSeats = MELRERO.Licensing.Protect.Licensing.DeploymentMaximumSeats;
            // At or above the maximum, only a warning is logged. Because zero usage has already
            // returned, this also returns before the division whenever the maximum is zero.
            if (seatUsedCount >= deployMaximumSeats)
            {
                Trace.Out().Warning("You have deployed to the maximum number of seats available to your license. You have deployed to {0} machines.", deployMaximumSeats);
                return licensedItemsToDeploy;
            }

            // The Single cast avoids integer division. With a maximum of 100 and 92 used, (8 /
            // 100f) * 100 = 8, which is at most 10 and logs the warning, while with 85 used the
            // result is 15 and nothing is logged. Integer division would make every remainder
            // below the maximum zero.
            if (((deployMaximumSeats - seatUsedCount) / (Single)deployMaximumSeats) * 100 <= 10)
            {
                Trace.Out().Warning("You are within the 10% limit of your deployment seats. You have deployed {0} machines out of a maximum {1} machines.", seatUsedCount, deployMaximumSeats);
            }

            return licensedItemsToDeploy;
        }
    }
}
