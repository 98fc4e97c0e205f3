/*
 * Builds the complete PatchDeployCommand that the patch deploy engine runs, from a deployment
 * input, its patch-per-machine entries and the machines left after discovery filtering. The public
 * entry point assembles seven option groups: file, general, patch, reboot, scheduler, tracker and
 * virtual. General and patch options are awaited one after the other because they read
 * credentials, per-machine details, environment settings and distribution server settings
 * asynchronously. Reboot, tracker and virtual options are pure conversions of the deploy template,
 * and the console configuration read from its repository supplies the scheduler settings. The pre-
 * and post-deployment reboot converters follow the same pattern, and both return null when no
 * reboot is wanted or the deployment is a test deploy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Core.Security;
using MELRERO.CustomPatch.Data;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.Configuration;
using MELRERO.Data.Services.Credentials;
using MELRERO.Deployment.Packaging;
using MELRERO.Deployment.Protect.Properties;
using MELRERO.Deployment.Scheduling;
using MELRERO.Engines.Client.Deployment;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Interfaces.Engines;
using ExtendedProperty = MELRERO.Engines.ResultEntities.ExtendedProperty;


namespace MELRERO.Deployment.Protect
{
    /// <summary>
    /// Provides factory methods for converting configuration models to parameter models applicable to the
    /// patch deploy engine.
    /// </summary>
    public static class PatchDeployCommandAdapter
    {
        /// <summary>
        /// Passed unchanged as the status handler library of every TrackerOptions built here.
        /// </summary>
        private const string StatusHandlerLibrary = "dplyevts.dll";

        /// <summary>
        /// Creates a new instance of the <see cref="PatchDeployCommand"/> class for the supplied deployment configuration.
        /// </summary>
        /// <returns> A <see cref="PatchDeployCommand"/> instance containing the parameters needed to perform a deployment.</returns>
        public static async Task<PatchDeployCommand> CreatePatchDeployCommandAsync(WindowsIdentity runAsIdentity, DeploymentInput deploymentInput, IReadOnlyCollection<PatchDeploymentEntry> deploymentEntries, DiscoveryFilterResult discoveryFilterResult, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            // Only these three arguments are checked, and deploymentEntries must also be
            // non-empty; runAsIdentity may be null, which means the current user in InitiatedBy
            // and FindDefaultCredentialAsync.
            Argument.NotNull(deploymentInput, nameof(deploymentInput));
            Argument.NotNullOrEmpty(deploymentEntries, nameof(deploymentEntries));
            Argument.NotNull(discoveryFilterResult, nameof(discoveryFilterResult));

            // Fully qualified because System.IO, which is imported, also declares a FileOptions
            // type.
            MELRERO.Engines.Client.Deployment.FileOptions fileOptions = new MELRERO.Engines.Client.Deployment.FileOptions(
                dataFilesDirectory: STEnvironment.DataFilesDirectory,
                patchDirectory: STEnvironment.PatchDirectory,
                removeTempFiles: deploymentInput.DeployTemplate.RemoveTempFiles,
                windowsPatchCatalogPath: ProtectCatalog.WindowsPatchDataPath);

            // The projection is deferred, so each Guid and Ended time is created when the sequence
            // is enumerated later, and again on every re-enumeration. The Code cast relies on the
            // two result code enums having matching numeric values.
            IEnumerable<ResolutionResultDto> containerResults = discoveryFilterResult.ContainerResolutionResults.Select(cr =>
            new ResolutionResultDto
            {
                Id = Guid.NewGuid(),
                ExtendedProperties = ExtendedProperty.FromPropertyBag(cr.ExtendedProperties),
                Code = (MELRERO.Engines.ResultEntities.ResolutionResultCodeDto)cr.Code,
                Ended = DateTime.UtcNow
            });

            GeneralOptions generalOptions = await CreateGeneralOptionsAsync(
                initiatedByIdentity: runAsIdentity,
                deploymentConfiguration: deploymentInput,
                deploymentEntries: deploymentEntries,
                resolvableEntities: discoveryFilterResult.ResolvableMachineGroups,
                containerResults: containerResults,
                cancellationToken: cancellationToken).ConfigureAwait(false);

            PatchOptions patchOptions = await CreatePatchOptionsAsync(
                deploymentEntries: deploymentEntries,
                template: deploymentInput.DeployTemplate,
                eventAggregator: eventAggregator,
                cancellationToken: cancellationToken).ConfigureAwait(false);

            // The resolved user name is the on-behalf-of value for both the post- and
            // pre-deployment reboot requests.
            string initiatedBy = InitiatedBy(runAsIdentity);
            SafeRebootOptions postReboot = ConvertPostReboot(
                deploymentInitiatedBy: initiatedBy,
                deployTemplate:
                deploymentInput.DeployTemplate);
            bool rebootOnlyIfRequired = ConvertPostDeployRebootOnlyIfRequired(deploymentInput.DeployTemplate);
            SafeRebootOptions preReboot = ConvertPreReboot(
                deploymentInitiatedBy: initiatedBy,
                deployTemplate:
                deploymentInput.DeployTemplate);

            // The dialog title and text are forwarded only when ShowDialog is set; otherwise both
            // are null, even if the template holds text.
            string rebootDialogTitle = deploymentInput.DeployTemplate.ShowDialog ? deploymentInput.DeployTemplate.DialogTitle : null;
            string rebootDialogText = deploymentInput.DeployTemplate.ShowDialog ? deploymentInput.DeployTemplate.DialogDescription : null;
            RebootOptions rebootOptions = new RebootOptions(
                postDeploymentRebootOptions: postReboot,
                postDeployRebootOnlyIfRequired: rebootOnlyIfRequired,
                preDeploymentRebootOptions: preReboot,
                remoteDialogTitleText: rebootDialogTitle,
                remoteDialogDescriptionText: rebootDialogText);

            // Uses CancellationToken.None, so cancelling the caller's token does not stop this
            // lookup. The result supplies the scheduler lifetime, port and type used just below.
            var consoleConfiguration = await RepositoryFactory.Current
                .CreateInstance<MELRERO.Data.Protect.Console.IConsoleConfigurationRepository>()
                .FindAsync(STEnvironment.ConsoleId, CancellationToken.None).ConfigureAwait(false);

            // The job name is derived only from the deployment uid. The calvavexScheduler flag is
            // true only when the console's scheduler type is Calvavex, and the lifetime value is
            // cast straight to the disposition enum.
            SchedulerOptions schedulerOptions = new SchedulerOptions(
                consoleCertificate: ConsoleCertificateManager.FindConsoleCertificate(),
                jobName: ScheduledJobName(deploymentInput.DeploymentUid),
                schedule: deploymentInput.ExecutionSpecification.CreateExecutionSchedule(),
                schedulerDisposition: (CalvavexSchedulerDisposition)consoleConfiguration.SchedulerLifetime,
                schedulerPort: consoleConfiguration.SchedulerPort,
                calvavexScheduler: consoleConfiguration.SchedulerType == MELRERO.Data.Protect.SchedulerType.Calvavex);

            // Snapshot limits and pre/post snapshot switches come from the template, while the
            // snapshot names come from branding rather than from the deployment.
            VirtualOptions virtualOptions = new VirtualOptions(
                maxSnapshotCount: deploymentInput.DeployTemplate.MaxSnapshotCount,
                oldestSnapshotInDays: deploymentInput.DeployTemplate.OldestSnapshotInDays,
                takePostDeploymentSnapshot: deploymentInput.DeployTemplate.TakePostDeploymentSnapshot,
                takePreDeploymentSnapshot: deploymentInput.DeployTemplate.TakePreDeploymentSnapshot,
                snapshotNames: Branding.Branded.SnapshotNames);

            PatchDeployCommand command = new PatchDeployCommand(
                fileOptions: fileOptions,
                generalOptions: generalOptions,
                patchOptions: patchOptions,
                rebootOptions: rebootOptions,
                schedulerOptions: schedulerOptions,
                trackerOptions: CreateTrackerOptions(deploymentInput.DeploymentUid, deploymentInput.DeployTemplate),
                virtualOptions: virtualOptions);
            return command;
        }

        /// <summary>
        /// Formats a resource string with the deployment uid in the current culture, so the same
        /// uid always yields the same job name under the same culture and resources.
        /// </summary>
        public static string ScheduledJobName(Guid deploymentUid) => string.Format(CultureInfo.CurrentCulture, Resources.ScheduledDeploymentJobName_1, deploymentUid);

        /// <summary>
        /// Always false for a test deploy; otherwise true only for the three "IfRequired" reboot
        /// choices. For example, ScheduledTimeIfRequired gives true, and ScheduledTime or NoReboot
        /// give false.
        /// </summary>
        private static bool ConvertPostDeployRebootOnlyIfRequired(PatchDeployTemplate deployTemplate)
        {
            if (deployTemplate.TestDeploy)
                return false;

            return deployTemplate.RebootAfterWhen == RebootWhenOption.ImmediateIfRequired
                || deployTemplate.RebootAfterWhen == RebootWhenOption.ScheduledDateTimeIfRequired
                || deployTemplate.RebootAfterWhen == RebootWhenOption.ScheduledTimeIfRequired;
        }

        /// <summary>
        /// Returns null, meaning no post-deployment reboot, for NoReboot or a test deploy.
        /// Otherwise the result combines an optional earliest start time, optional force/extension
        /// details, the template's target power state and the initiating user.
        /// </summary>
        private static SafeRebootOptions ConvertPostReboot(string deploymentInitiatedBy, PatchDeployTemplate deployTemplate)
        {
            if (deployTemplate.RebootAfterWhen == RebootWhenOption.NoReboot || deployTemplate.TestDeploy)
                return null;

            ForceActionOptions forceOptions = null;
            // Force details exist only when at least one interaction option is set; with None the
            // reboot request carries no ForceActionOptions.
            if (deployTemplate.RebootAfterSafeOptions != RebootInteractionOptions.None)
            {
                ScheduleActionOptions scheduleOptions = null;
                // An absolute latest time wins over a relative maximum in minutes. For example,
                // with no latest time and RebootAfterMaxMinutes = 30, the deadline is a 30-minute
                // TimeSpan. With neither set, scheduleOptions stays null.
                if (deployTemplate.DeployRebootAfterLatestTime is DateTime)
                    scheduleOptions = new ScheduleActionOptions(deployTemplate.DeployRebootAfterLatestTime.Value);
                else if (deployTemplate.RebootAfterMaxMinutes is short)
                    scheduleOptions = new ScheduleActionOptions(TimeSpan.FromMinutes(deployTemplate.RebootAfterMaxMinutes.Value));

                // The two constructions differ only in timeToExtend, which is passed only when
                // extend minutes are set. Missing values fall back to 60 minutes before forcing
                // and a 60-second dialog auto-close. For example, InitialMinutes null,
                // ExtendMinutes 15 and DialogSeconds 30 give force after 60 min, extension by 15
                // min, and a dialog that closes after 30 s.
                if (deployTemplate.RebootAfterExtendMinutes is short)
                    forceOptions = new ForceActionOptions(scheduledOperationOptions: scheduleOptions,
                                                            timeUntilForce: TimeSpan.FromMinutes(deployTemplate.RebootAfterInitialMinutes ?? 60),
                                                          timeToExtend: TimeSpan.FromMinutes(deployTemplate.RebootAfterExtendMinutes.Value),
                                                          allowUserToExtend: deployTemplate.RebootAfterSafeOptions.HasFlag(RebootInteractionOptions.AllowExtension),
                                                          showUserDialog: deployTemplate.RebootAfterSafeOptions.HasFlag(RebootInteractionOptions.UseSafetyDialogs),
                                                          dialogAutoCloseTime: TimeSpan.FromSeconds(deployTemplate.RebootAfterDialogSeconds ?? 60));
                else
                    forceOptions = new ForceActionOptions(scheduledOperationOptions: scheduleOptions,
                                                            timeUntilForce: TimeSpan.FromMinutes(deployTemplate.RebootAfterInitialMinutes ?? 60),
                                                          allowUserToExtend: deployTemplate.RebootAfterSafeOptions.HasFlag(RebootInteractionOptions.AllowExtension),
                                                          showUserDialog: deployTemplate.RebootAfterSafeOptions.HasFlag(RebootInteractionOptions.UseSafetyDialogs),
                                                          dialogAutoCloseTime: TimeSpan.FromSeconds(deployTemplate.RebootAfterDialogSeconds ?? 60));
            }

            ScheduleActionOptions requestSafeRebootAfter = null;
            // The earliest reboot time is set only for the scheduled choices, and those choices
            // require DeployRebootAfterEarliestTime to have a value, since .Value throws on null.
            // Date-time choices keep the full DateTime; time-only choices keep just TimeOfDay, so
            // a value at 22:30 becomes 22:30 on any day. Immediate choices leave it null.
            if (deployTemplate.RebootAfterWhen == RebootWhenOption.ScheduledDateTime || deployTemplate.RebootAfterWhen == RebootWhenOption.ScheduledDateTimeIfRequired)
            {
                requestSafeRebootAfter = new ScheduleActionOptions(deployTemplate.DeployRebootAfterEarliestTime.Value);
            }
            else if (deployTemplate.RebootAfterWhen == RebootWhenOption.ScheduledTime || deployTemplate.RebootAfterWhen == RebootWhenOption.ScheduledTimeIfRequired)
            {
                requestSafeRebootAfter = new ScheduleActionOptions(deployTemplate.DeployRebootAfterEarliestTime.Value.TimeOfDay);
            }

            SafeRebootOptions safeReboot = new SafeRebootOptions(
                powerState: deployTemplate.TargetPowerState,
                requestSafeRebootAfter: requestSafeRebootAfter,
                requestSafeRebootDetails: forceOptions,
                requestSafeRebootRequestor: SafeRebootRequestor.PatchDeployV3,
                requestSafeRebootOnBehalfOf: deploymentInitiatedBy);

            return safeReboot;
        }

        /// <summary>
        /// Mirrors ConvertPostReboot, except that the power state is always Reboot and no earliest
        /// start time is set. Only the force details vary with the template.
        /// </summary>
        private static SafeRebootOptions ConvertPreReboot(string deploymentInitiatedBy, PatchDeployTemplate deployTemplate)
        {
            if (deployTemplate.RebootBeforeWhen == RebootWhenOption.NoReboot || deployTemplate.TestDeploy)
                return null;

            ForceActionOptions requestSafeRebootDetails = null;
            if (deployTemplate.RebootBeforeSafeOptions != RebootInteractionOptions.None)
            {
                ScheduleActionOptions requestSafeRebootBy = null;
                // Same precedence as for the post-deployment reboot: the absolute latest time
                // first, then the relative maximum in minutes, otherwise no deadline.
                if (deployTemplate.DeployRebootBeforeLatestTime is DateTime)
                    requestSafeRebootBy = new ScheduleActionOptions(deployTemplate.DeployRebootBeforeLatestTime.Value);
                else if (deployTemplate.RebootBeforeMaxMinutes is short)
                    requestSafeRebootBy = new ScheduleActionOptions(TimeSpan.FromMinutes(deployTemplate.RebootBeforeMaxMinutes.Value));

                if (deployTemplate.RebootBeforeExtendMinutes is short)
                    requestSafeRebootDetails = new ForceActionOptions(scheduledOperationOptions: requestSafeRebootBy,
                                                                      timeUntilForce: TimeSpan.FromMinutes(deployTemplate.RebootBeforeInitialMinutes ?? 60),
                                                                      timeToExtend: TimeSpan.FromMinutes(deployTemplate.RebootBeforeExtendMinutes.Value),
                                                                      allowUserToExtend: deployTemplate.RebootBeforeSafeOptions.HasFlag(RebootInteractionOptions.AllowExtension),
                                                                      showUserDialog: deployTemplate.RebootBeforeSafeOptions.HasFlag(RebootInteractionOptions.UseSafetyDialogs),
                                                                      dialogAutoCloseTime: TimeSpan.FromSeconds(deployTemplate.RebootBeforeDialogSeconds ?? 60));
                else
                    requestSafeRebootDetails = new ForceActionOptions(scheduledOperationOptions: requestSafeRebootBy,
                                                                      timeUntilForce: TimeSpan.FromMinutes(deployTemplate.RebootBeforeInitialMinutes ?? 60),
                                                                      allowUserToExtend: deployTemplate.RebootBeforeSafeOptions.HasFlag(RebootInteractionOptions.AllowExtension),
                                                                      showUserDialog: deployTemplate.RebootBeforeSafeOptions.HasFlag(RebootInteractionOptions.UseSafetyDialogs),
                                                                      dialogAutoCloseTime: TimeSpan.FromSeconds(deployTemplate.RebootBeforeDialogSeconds ?? 60));
            }

            SafeRebootOptions safeReboot = new SafeRebootOptions(
                powerState: PowerState.Reboot,
                requestSafeRebootAfter: null,
                requestSafeRebootDetails: requestSafeRebootDetails,
                requestSafeRebootRequestor: SafeRebootRequestor.PatchDeployV3,
                requestSafeRebootOnBehalfOf: deploymentInitiatedBy);

            return safeReboot;
        }

        /// <summary>
        /// Awaits the default credential, then the per-machine overrides, then the environment
        /// settings, in sequence, and combines them with values from the deployment input. The
        /// maximum engine operation count comes from console settings, not from the template.
        /// </summary>
        private static async Task<GeneralOptions> CreateGeneralOptionsAsync(
            WindowsIdentity initiatedByIdentity,
            DeploymentInput deploymentConfiguration,
            IEnumerable<PatchDeploymentEntry> deploymentEntries,
            IEnumerable<MELRERO.Engines.MachineResolver.ResolvableMachineGroup> resolvableEntities,
            IEnumerable<ResolutionResultDto> containerResults,
            CancellationToken cancellationToken)
        {
            // May be null when the user has no default credential, because
            // FindDefaultCredentialAsync uses a null-conditional conversion.
            Credential defaultCredential = await FindDefaultCredentialAsync(initiatedByIdentity, cancellationToken)
                                                .ConfigureAwait(false);

            Dictionary<int, MachineDeploymentOptions> machineOverrides = await CreateMachineOverridesAsync(deploymentEntries, cancellationToken)
                                                                                .ConfigureAwait(false);

            // Converts the resolver's machine groups into the Services.Interfaces group type used
            // by GeneralOptions.
            MELRERO.Services.Interfaces.Engines.ResolvableMachineGroup[] serializableGroups = MELRERO.Services.Interfaces.Engines.ResolvableMachineGroup.ConvertResolvableMachineGroups(resolvableEntities);

            var envSettings = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false);

            GeneralOptions generalOptions = new GeneralOptions(
                copyOnly: deploymentConfiguration.ExecutionSpecification.IsExecutionCopyOnly,
                defaultCredential: defaultCredential,
                deploymentUid: deploymentConfiguration.DeploymentUid,
                deployMode: deploymentConfiguration.DeployMode,
                machineGroups: serializableGroups,
                containerResults: containerResults,
                machineOverrides: machineOverrides,
                shutdownIis: deploymentConfiguration.DeployTemplate.ShutdownIis,
                shutdownSql: deploymentConfiguration.DeployTemplate.ShutdownSql,
                maxEngineOperationCount: envSettings.ConsoleSettings.MaxEngineOperationCount);

            return generalOptions;
        }

        /// <summary>
        /// Builds a map keyed by scan machine id holding only those machines whose managed details
        /// set a scheduler port or a deployment drive. Ids are deduplicated first, so Add cannot
        /// meet a duplicate key. Each distinct machine costs up to two sequential repository
        /// lookups, and the result is empty when no machine has overrides.
        /// </summary>
        private static async Task<Dictionary<int, MachineDeploymentOptions>> CreateMachineOverridesAsync(IEnumerable<PatchDeploymentEntry> deploymentEntries, CancellationToken cancellationToken)
        {
            Dictionary<int, MachineDeploymentOptions> deploymentOverrides = new Dictionary<int, MachineDeploymentOptions>();
            IEnumerable<int> scanMachineIds = deploymentEntries.Select(de => de.ScanMachineId).Distinct();
            foreach (int scanMachineId in scanMachineIds)
            {
                ManagedMachineDetails details = await GetDetailByScanMachineIdAsync(scanMachineId, cancellationToken).ConfigureAwait(false);
                // Skips machines with no managed machine record, so they get no override entry.
                if (details is null)
                    continue;

                // An empty, non-null drive still passes this test and is passed through unchanged
                // by the next step. For example, "D:\" becomes "D:\ProPatches", while a null drive
                // with a port set stays null.
                if (details.SchedulerPort.HasValue || details.DeploymentDrive != null)
                {
                    string deploymentDriveAndDirectory = string.IsNullOrEmpty(details.DeploymentDrive)
                                                        ? details.DeploymentDrive
                                                        : Path.Combine(details.DeploymentDrive, "ProPatches");

                    MachineDeploymentOptions otherOptions = new MachineDeploymentOptions(deploymentDriveAndDirectory, details.SchedulerPort);
                    deploymentOverrides.Add(scanMachineId, otherOptions);
                }
            }

            return deploymentOverrides;
        }

        /// <summary>
        /// Produces one packager entry per deployment entry, with no deduplication. ToArray
        /// materializes the list so later enumeration does not rebuild the objects.
        /// </summary>
        private static IEnumerable<PackagerPatchScanMachine> CreatePackagerPatches(IEnumerable<PatchDeploymentEntry> deploymentEntries)
        {
            return deploymentEntries.Select(de =>
                    new PackagerPatchScanMachine(
                        de.ScanMachineId,
                        new MELRERO.Deployment.Packaging.PackagerPatch(
                            de.InstanceName,
                            new PatchSpecifier(
                                de.PatchUid,
                                de.IsServicePack,
                                de.LanguageId),
                            de.LinkDeploymentScanItemId))).ToArray();
        }

        /// <summary>
        /// Awaits the distribution server settings first, then reads the custom patch file
        /// collection from its configured path and keeps only the enabled files. Custom actions are
        /// built from the entries together with the template's custom actions.
        /// </summary>
        private static async Task<PatchOptions> CreatePatchOptionsAsync(IReadOnlyCollection<PatchDeploymentEntry> deploymentEntries, PatchDeployTemplate template, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            DistributionServerConfiguration distributionServerConfig = await DistributionServerAdapter.CreateDistributionServerParametersAsync(template, eventAggregator, cancellationToken).ConfigureAwait(false);

            CustomFileCollection customPatchFiles = new CustomFileCollection(STEnvironment.CustomPatchConfigFilePath);

            PatchOptions patchOptions = new PatchOptions(
                customActionParameters: CustomActionAdapter.CreateCustomActions(deploymentEntries, template.CustomActions),
                customPatchFileNames: customPatchFiles.SelectAllEnabledFiles(),
                distributionServerConfiguration: distributionServerConfig,
                packagerPatches: CreatePackagerPatches(deploymentEntries)
            );
            return patchOptions;
        }

        /// <summary>
        /// A tracking URI exists only when the template enables tracker messages. It is the tracker
        /// service URI with its host replaced by the deployment uid string, keeping the scheme,
        /// port and path; otherwise trackingService is null. The status handler library and tracker
        /// file contents are always set.
        /// </summary>
        private static TrackerOptions CreateTrackerOptions(Guid deploymentUid, PatchDeployTemplate template)
        {
            Uri trackerUrl = null;
            if (template.TrackerMessages)
                trackerUrl = new UriBuilder(STEnvironment.TrackerServiceUri) { Host = deploymentUid.ToString() }.Uri;

            TrackerOptions trackerOptions = new TrackerOptions(
                statusHandlerLibrary: StatusHandlerLibrary,
                trackerFileContents: TrackerAddress.CreateFileContents(),
                trackingService: trackerUrl
                );
            return trackerOptions;
        }

        /// <summary>
        /// With a null identity the current user's certificate adapter is used; otherwise the
        /// adapter for that identity is used. Returns null when no default credential is found.
        /// </summary>
        private static async Task<Credential> FindDefaultCredentialAsync(WindowsIdentity initiatedByIdentity, CancellationToken cancellationToken)
        {
            ICredentialFacade credentialManager = CredentialFacade.Create();

            CredentialUser user = (initiatedByIdentity is null)
                                        ? credentialManager.UserCertificateManagerAdapter.GetCurrent()
                                        : credentialManager.UserCertificateManagerAdapter
                                            .GetFor(initiatedByIdentity);

            EnvelopedCmsUserCredential defaultCredential = await credentialManager.SafeFindDefaultCredentialAsync(user, cancellationToken)
                                                                .ConfigureAwait(false);
            return defaultCredential?.ToCredential(initiatedByIdentity);
        }

        /// <summary>
        /// Resolves in two steps, from scan machine id to managed machine id and then to details.
        /// Returns null when the scan machine has no managed machine id.
        /// </summary>
        private static async Task<ManagedMachineDetails> GetDetailByScanMachineIdAsync(int scanMachineId, CancellationToken cancellationToken)
        {
            int? managedMachineId = await RepositoryFactory.Current.CreateInstance<IScanMachineRepository>().FindManagedMachineIdAsync(scanMachineId, cancellationToken).ConfigureAwait(false);
            if (managedMachineId == null)
                return null;
            return await RepositoryFactory.Current.CreateInstance<MELRERO.Data.Protect.Machines.IMachineDetailsRepository>().FindAsync(managedMachineId.Value, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// With a null identity this returns the current process's user name. Otherwise the lookup
        /// runs impersonating the identity's access token, so the name reflects that identity.
        /// </summary>
        private static string InitiatedBy(WindowsIdentity initiatedByIdentity)
        {
            if (initiatedByIdentity is null)
                return EnvironmentExtensions.GetUserName();

            return WindowsIdentity.RunImpersonated(initiatedByIdentity.AccessToken, () => EnvironmentExtensions.GetUserName());
        }
    }
}
