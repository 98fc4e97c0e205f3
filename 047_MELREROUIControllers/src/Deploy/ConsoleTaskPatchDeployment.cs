/*
 * Starts patch deployments for scheduled and console tasks through three entry points, each
 * feeding a different part of the deployment pipeline. DeployMissingPatchesAsync reloads catalog
 * data, then passes a scan-based "deploy missing" request to the deployment workflow to schedule
 * or stage. ExecuteHostedVirtualMachineAsync decodes a serialized virtual deploy state, falling
 * back to a legacy Base64 XML format. It resolves the target machines, fetches the default
 * credential and runs the hosted virtual deployment. StagedDeploymentAsync rebuilds a saved
 * deployment from the repository and its template and hands it to DeployAsync. Both virtual-state
 * paths share ResolvableEntityResultAsync, which turns deploy items into distinct scan machine ids
 * and resolves those into a DiscoveryFilterResult.
 */
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Credentials;
using MELRERO.Deployment.Packaging;
using MELRERO.Deployment.Protect;
using MELRERO.Engines.Workflow.Deployment;
using MELRERO.Services.Interfaces.Console.Scheduler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using VirtualDeployState = MELRERO.Engines.Workflow.Deployment.VirtualDeployState;

namespace MELRERO.UI.Controllers.Deploy
{
    /// <summary>
    /// Supplies a patch deployment to a task runner.
    /// </summary>
    public sealed class ConsoleTaskPatchDeployment : PreparePatchDeployment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConsoleTaskPatchDeployment"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event Aggregator.</param>
        public ConsoleTaskPatchDeployment(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        /// <summary>
        /// Deploys the missing patches asynchronous.
        /// </summary>
        /// <param name="scanUid">The scan uid</param>
        /// <param name="templateId">The template identifier.</param>
        /// <param name="stageSpecification">The stage specification.</param>
        /// <param name="executionSpecification">The execution specification.</param>
        /// <param name="eventAggregator">Supplies patch deployment events</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A Task to await.</returns>
        /// <exception cref="System.ArgumentNullException">executionSpecification.
        /// or
        /// stageSpecification</exception>
        public static async Task DeployMissingPatchesAsync(
            Guid scanUid,
            short templateId,
            StageSpecification stageSpecification,
            ExecutionSpecification executionSpecification,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // Both specifications are checked before any awaited work, so a null one is rejected
            // before the catalog reload starts; eventAggregator is not checked here.
            Argument.NotNull(stageSpecification, "stageSpecification");
            Argument.NotNull(executionSpecification, "executionSpecification");

            Trace.Out().Verbose("Starting catalog data load...");
            // The reload is awaited to completion before scheduling, and it honours the caller's
            // token, so a cancellation here stops the call before anything is scheduled.
            await MELRERO.CatalogData.CatalogDataController.ReloadCatalogDataModelsAsync(cancellationToken).ConfigureAwait(false);

            // The progress service wraps the aggregator and is handed to the workflow, so
            // deployment progress reaches the aggregator's subscribers.
            var deployProgressEventService =
                new DeployProgress(eventAggregator);

            // The request asks for the missing items from the given scan under the given template,
            // and Guid.NewGuid gives each call its own identifier, so two calls for the same scan
            // and template are not given the same one.
            await MELRERO.Deployment.Protect.DeploymentWorkflow
                .ScheduleOrStageAsync(
                    new ScanAndDeploySpecification(DeployWhat.Missing,
                        MELRERO.Engines.SourceType.Scan, scanUid, templateId, Guid.NewGuid()),
                    stageSpecification,
                    executionSpecification,
                    deployProgressEventService,
                    null,
                    null,
                    cancellationToken)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Executes the hosted virtual machine asynchronous.
        /// </summary>
        /// <param name="serializedVirtualDeployState">State of the serialized virtual deploy.</param>
        /// <param name="eventAggregator">Supplies patch deployment events</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A Task to await.</returns>
        /// <exception cref="System.ArgumentNullException">serializedVirtualDeployState</exception>
        public static async Task ExecuteHostedVirtualMachineAsync(
            string serializedVirtualDeployState,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // An empty string is rejected as well as null, because neither the current nor the
            // legacy format can be read from it.
            Argument.NotNullOrEmpty(serializedVirtualDeployState, "serializedVirtualDeployState");

            Trace.Out().Verbose("Entry.");

            // The one controller serves two steps: its certificate adapter supplies the current
            // user for machine resolution, and it later fetches the default credential.
            MELRERO.UI.Controllers.Credentials.ICredentialController credentialController =
                Credentials.CredentialController.Create();

            VirtualDeployState virtualDeployState;
            DiscoveryFilterResult discoveryFilterResult;
            try
            {
                // The current format is tried first. Only a SerializationException leads to the
                // legacy path, and other exceptions propagate. Because the try block also covers
                // the machine resolution below, a SerializationException raised there also routes
                // to the legacy path.
                virtualDeployState = VirtualDeployState.Deserialize(serializedVirtualDeployState);
                discoveryFilterResult = await ResolvableEntityResultAsync(
                        virtualDeployState.DeployItems,
                        virtualDeployState.Install,
                        credentialController.UserCertificateManagerAdapter,
                        eventAggregator)
                    .ConfigureAwait(false);
            }
            catch (SerializationException)
            {
                Trace.Out().Warning("Deserializing failed. Attempting legacy format.");
                // The legacy path returns both the translated state and its resolved machines, so
                // both locals are assigned whichever branch runs. If the legacy decode also fails,
                // that exception leaves this method uncaught.
                Tuple<VirtualDeployState, DiscoveryFilterResult> legacyRequest = await DeserializeLegacyFormatAsync(
                    serializedVirtualDeployState, credentialController.UserCertificateManagerAdapter, eventAggregator)
                    .ConfigureAwait(false);
                virtualDeployState = legacyRequest.Item1;
                discoveryFilterResult = legacyRequest.Item2;
            }

            // The default credential may be null, in which case the null-conditional call below
            // passes a null credential to the hosted execution.
            MELRERO.Data.Services.Credentials.EnvelopedCmsUserCredential credential =
                await credentialController.FindDefaultCredentialAsync(cancellationToken).ConfigureAwait(false);

            await HostedVirtualDeployment.ExecuteAsync(
                    discoveryFilterResult,
                    virtualDeployState,
                    credential?.ToCredential(),
                    cancellationToken)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Executes a scheduled deployment from saved scan data.
        /// </summary>
        /// <param name="scheduledStagedDeploymentDto">The scheduled staged deployment dto.</param>
        /// <param name="eventAggregator">Supplies patch deployment events</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A Task to await.</returns>
        /// <exception cref="System.ArgumentNullException">dto</exception>
        public async Task StagedDeploymentAsync(
            ScheduledStagedDeploymentDto scheduledStagedDeploymentDto,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(scheduledStagedDeploymentDto, "scheduledStagedDeploymentDto");

            Trace.Out().Verbose("StagedDeploymentAsync Entry.");
            // This reload uses CancellationToken.None, so unlike the repository and template
            // lookups that follow, it cannot be cancelled through the caller's token.
            await MELRERO.CatalogData.CatalogDataController.ReloadCatalogDataModelsAsync(CancellationToken.None).ConfigureAwait(false);

            // The current credential user scopes the repository query below to what that user may
            // read.
            MELRERO.BusinessObjects.Security.IUserCertificateManagerAdapter certificateManagerAdapter = MELRERO.BusinessObjects.Security.UserCertificateManagerAdapter.Create();
            CredentialUser credentialUser = certificateManagerAdapter.GetCurrent();
            // The Install flag drives two choices together: true gives BootDirect with
            // FindByDeploymentIdAsync, and false gives BootUninstall with FindUninstallAsync.
            DeployMode deploymentMethod =
                scheduledStagedDeploymentDto.Install
                    ? DeployMode.BootDirect
                    : DeployMode.BootUninstall;

            IPatchDeploymentInformationRepository repository = RepositoryFactory.Current
                .CreateInstance<IPatchDeploymentInformationRepository>();

            IReadOnlyList<PatchDeploymentInformation> patchDeploymentInformation =

                scheduledStagedDeploymentDto.Install
                    ? await repository.FindByDeploymentIdAsync(
                            scheduledStagedDeploymentDto.DeploymentUid, credentialUser,
                            cancellationToken)
                        .ConfigureAwait(false)
                    : await repository.FindUninstallAsync(scheduledStagedDeploymentDto.DeploymentUid,
                            credentialUser,
                            cancellationToken)
                        .ConfigureAwait(false);

            // When no template exists for the id, the lookup yields null and a new template named
            // string.Empty is used instead, so CreateForStagedAsync still receives a non-null
            // template and name.
            PatchDeployTemplate deployTemplate =
                    await DeploymentTemplatesController.FindDeployTemplateAsync(
                            scheduledStagedDeploymentDto.DeployTemplateId, cancellationToken)
                        .ConfigureAwait(false) ??
                    new PatchDeployTemplate(string.Empty);

            // The schedule comes from the saved DTO, while the stage specification is a fresh
            // default one, because the deployment is already staged and only execution remains.
            var deploymentInput = await DeploymentInput.CreateForStagedAsync(
                  deployTemplate.Name,
                  scheduledStagedDeploymentDto.DeploymentId,
                  scheduledStagedDeploymentDto.DeploymentUid,
                  deploymentMethod,
                  new ExecutionSpecification(scheduledStagedDeploymentDto.ExecutionScheduleSpecificationDto),
                  new StageSpecification(),
                  deployTemplate,
                  cancellationToken)
                  .ConfigureAwait(false);

            // The patch list loaded above is passed alongside the input, so DeployAsync works on
            // the saved patch rows rather than re-reading a scan.
            await DeployAsync(
                deploymentInput,
                patchDeploymentInformation,
                eventAggregator,
                cancellationToken)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Deserializes the virtual deploy state and DiscoveryFilterResult from the
        /// legacy format <seealso cref="MELRERO.Deployment.Protect.VirtualDeployState"/>.
        /// </summary>
        /// <param name="serializedVirtualDeployState">State of the serialized virtual deploy.</param>
        /// <param name="credentialUserContext">Supplies current credential user.</param>
        /// <param name="eventAggregator">Supplies patch deployment events</param>
        /// <returns>A VirtualDeployState and a DiscoveryFilterResult</returns>
        private static async Task<Tuple<VirtualDeployState, DiscoveryFilterResult>> DeserializeLegacyFormatAsync(
            string serializedVirtualDeployState,
            MELRERO.BusinessObjects.Security.ICredentialUserContext credentialUserContext,
            IEventAggregator eventAggregator)
        {
            // The legacy type is Deployment.Protect.VirtualDeployState, which differs from the
            // aliased Engines.Workflow.Deployment.VirtualDeployState used elsewhere in this class.
            Deployment.Protect.VirtualDeployState virtualDeployState;
            // The legacy payload is Base64 text of an XML document, so it is decoded to bytes and
            // read through a non-writable memory stream; invalid Base64 makes
            // Convert.FromBase64String throw FormatException.
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(Convert.FromBase64String(serializedVirtualDeployState), false))
            using (XmlReader xmlReader = XmlReader.Create(memoryStream))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Deployment.Protect.VirtualDeployState));
                // XmlSerializer.Deserialize throws InvalidOperationException when the XML does not
                // match the legacy type.
                virtualDeployState = (Deployment.Protect.VirtualDeployState)xmlSerializer.Deserialize(xmlReader);
            }

            // The legacy template's snapshot settings are carried into the new VirtualOptions: the
            // count and age limits are cast to nullable ints, the pre- and post-deployment flags
            // are copied, and the branded snapshot names are added.
            var newOptions =
                new MELRERO.Engines.Client.Deployment.VirtualOptions(
                        (int?)virtualDeployState.Template.MaxSnapshotCount,
                        (int?)virtualDeployState.Template.OldestSnapshotInDays,
                        virtualDeployState.Template.TakePostDeploymentSnapshot,
                        virtualDeployState.Template.TakePreDeploymentSnapshot,
                        MELRERO.Branding.Branded.SnapshotNames);

            // Translate to a new serialization format
            var newState = new VirtualDeployState(
                virtualDeployState.DeployItems,
                virtualDeployState.DeploymentUid,
                virtualDeployState.Install,
                new Dictionary<int, MELRERO.Engines.Client.Deployment.MachineDeploymentOptions>(),
                newOptions);

            // Machines are resolved from the legacy deploy items and install flag with the same
            // helper as the current format, so both paths produce equivalent results.
            DiscoveryFilterResult discoveryFilterResult =
                await ResolvableEntityResultAsync(
                        virtualDeployState.DeployItems,
                        virtualDeployState.Install,
                        credentialUserContext,
                        eventAggregator)
                    .ConfigureAwait(false);

            // Item1 holds the translated new-format state and Item2 the resolved machines,
            // matching how ExecuteHostedVirtualMachineAsync unpacks the tuple.
            return Tuple.Create(newState, discoveryFilterResult);
        }

        /// <summary>
        /// Resolves deploy items to machines in two steps: it first loads the patch deployment rows
        /// linked to the items, then resolves the scan machines those rows refer to.
        /// </summary>
        private static async Task<DiscoveryFilterResult> ResolvableEntityResultAsync(
            IReadOnlyCollection<long> deployItems,
            bool install,
            MELRERO.BusinessObjects.Security.ICredentialUserContext credentialUserContext,
            IEventAggregator eventAggregator)
        {
            CredentialUser credentialUser = credentialUserContext.GetCurrent();
            IPatchDeploymentInformationRepository repository = RepositoryFactory.Current
                .CreateInstance<IPatchDeploymentInformationRepository>();

            // The install flag chooses between the install and uninstall link queries. Both use
            // CancellationToken.None because this helper is given no token.
            IReadOnlyList<PatchDeploymentInformation> patchDeploymentInformations =
                install ?
                    await repository.FindFromLinkDeploymentScanItemsAsync(
                            deployItems, credentialUser, CancellationToken.None)
                        .ConfigureAwait(false) :
                    await repository.FindUninstallFromLinkDeploymentScanItemsAsync(
                            deployItems, credentialUser, CancellationToken.None)
                        .ConfigureAwait(false);

            // Distinct ensures each machine is resolved only once. For example, rows on scan
            // machines 5, 5 and 9 give the array {5, 9}. An empty row list gives an empty array,
            // which the resolver turns into an empty set of target machines.
            DiscoveryFilterResult discoveryFilterResult = await
                ResolvableEntityResultCreator.CreateResolvableEntityResultAsync(
                    patchDeploymentInformations
                        .Select(pdi => pdi.ScanMachineId).Distinct().ToArray(),
                    eventAggregator,
                    CancellationToken.None)
                .ConfigureAwait(false);

            return discoveryFilterResult;
        }
    }
}
