/*
 * Reads and updates managed-machine data for the UI by asking RepositoryFactory.Current for a
 * repository per call, with most repository work started through
 * ThreadingExtensions.RunOnDefaultAsync. The machine-list lookups share one path: load the Linux
 * patch catalog, run a summary query passed in as a delegate, then turn the summaries into Machine
 * objects with that catalog. On that path, failures judged recoverable are published to the event
 * aggregator and yield an empty list. Credential reads and writes are scoped to the current user,
 * taken from a freshly created CredentialController. The class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Messaging;
using MELRERO.CatalogData;
using MELRERO.Data;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.PowerStatus;
using MELRERO.Data.Protect.Resolution;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Protect.Summaries;
using MELRERO.Data.Services.Credentials;
using MELRERO.Engines;
using MELRERO.UI.Controllers.Credentials;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Has no fields, so each method's result depends only on its arguments and on the repositories
    /// and controllers it obtains during the call.
    /// </summary>
    public static class MachineController
    {
        /// <summary>
        /// Delegates the whole check to the credential controller, asking whether AutoConnect
        /// usages exist for the given user over the machines' managed ids; the user is not
        /// validated here and is passed through as given.
        /// </summary>
        public static Task<bool> AllMachinesHaveCredentialsAssignedAsync(
            CredentialUser user, IReadOnlyCollection<Machine> machines, ICredentialController controller, CancellationToken cancellationToken)
        {
            Argument.NotNull(machines, "machines");
            Argument.NotNull(controller, "controller");

            // Materialised into an array so the repository gets a fixed id set; duplicate machines
            // yield duplicate ids, which are passed on unchanged.
            var machineIds = machines.Select(machine => machine.ManagedMachineId).ToArray();

            return controller.UsagesExistAsync(user, UserCredentialUsageType.AutoConnect, machineIds, cancellationToken);
        }

        /// <summary>
        /// Applies a bulk edit in two ordered steps: first the chosen property fields are copied
        /// from master onto every managed machine, then, only if requested, the AutoConnect
        /// credential for the current user is replaced or removed on the same machines.
        /// </summary>
        public static async Task BulkUpdateCommonPropertiesAsync(
            IReadOnlyCollection<int> managedMachineIds,
            IReadOnlyCollection<int> managedMachineVirtualMachineIds,
            ManagedMachineDetails master,
            MachinePropertyBulkUpdateSpec machinePropertyBulkUpdateSpec,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(managedMachineIds, "managedMachineIds");
            Argument.NotNull(managedMachineVirtualMachineIds, "managedMachineVirtualMachineIds");
            Argument.NotNull(master, "master");
            Argument.NotNull(machinePropertyBulkUpdateSpec, "machinePropertyBulkUpdateSpec");

            // The spec's Update* flags pick which fields of master are written; fields whose flag
            // is false are left as they are on each target machine.
            var updateDetails = new UpdateMachinePropertySpec(
                machinePropertyBulkUpdateSpec.UpdateDeploymentDrive,
                machinePropertyBulkUpdateSpec.UpdateCriticality,
                managedMachineIds,
                master,
                machinePropertyBulkUpdateSpec.UpdateCustom1,
                machinePropertyBulkUpdateSpec.UpdateCustom2,
                machinePropertyBulkUpdateSpec.UpdateCustom3,
                machinePropertyBulkUpdateSpec.UpdateAssignedGroup,
                machinePropertyBulkUpdateSpec.UpdateRdpPort,
                machinePropertyBulkUpdateSpec.UpdateConnectionMethod);

            // CancellationToken.None only governs starting the background work; the caller's token
            // still reaches UpdateAsync. If this await throws, the credential step below never
            // runs, so properties and credentials are not changed half-and-half in that order.
            await ThreadingExtensions.RunOnDefaultAsync(
                    () => RepositoryFactory.Current.CreateInstance<IMachineDetailsRepository>()
                                           .UpdateAsync(updateDetails, cancellationToken), CancellationToken.None)
                                     .ConfigureAwait(false);

            // Credential work is opt-in: with UpdateCredential false, any Credential value in the
            // spec is ignored.
            if (machinePropertyBulkUpdateSpec.UpdateCredential)
            {
                var credentialController = CredentialController.Create();
                var user = credentialController.UserCertificateManagerAdapter.GetCurrent();
                // A null credential means "clear": the current user's AutoConnect usages for all
                // target machines are removed instead of being set.
                if (machinePropertyBulkUpdateSpec.Credential == null)
                {
                    await credentialController.RemoveUsagesAsync(user, UserCredentialUsageType.AutoConnect, managedMachineIds, cancellationToken).ConfigureAwait(false);
                }
                else
                {
                    // Non-null credential: one credential is bound as the AutoConnect usage for
                    // every target machine, adding or replacing whatever usage the user had there.
                    await credentialController.AddOrReplaceUsageAsync(machinePropertyBulkUpdateSpec.Credential, user, UserCredentialUsageType.AutoConnect, managedMachineIds, cancellationToken).ConfigureAwait(false);
                }
            }
        }

        public static Task<IReadOnlyList<string>> FindAllDomainsFromScansAsync(CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(
                () => RepositoryFactory.Current.CreateInstance<IScanMachineRepository>()
                                       .FindAllDomainsFromScansAsync(cancellationToken));
        }

        /// <summary>
        /// Windows-only application control statistics; it takes no cancellation token and passes
        /// CancellationToken.None throughout, so the query cannot be cancelled by the caller.
        /// </summary>
        public static Task<ACStatistics> FindApplicationControlStatisticsAsync(IEventAggregator eventAggregator)
        {
            return ThreadingExtensions.RunOnDefaultAsync(
                () => RepositoryFactory.Current.CreateInstance<IStatisticsRepository>()
                                       .FindApplicationControlAsync(OSType.Windows, CancellationToken.None)
                                       .ContinueWith(task => task.Result, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Current)
                                       .ContinueWithErrorHandling(null, eventAggregator));
        }

        /// <summary>
        /// The token defaults to none, so callers may omit it; the lookup runs in the background.
        /// </summary>
        public static Task<ManagedMachineDetails> FindDetailsAsync(
            int managedMachineId, CancellationToken cancellationToken = default)
        {
            return ThreadingExtensions.RunOnDefaultAsync(
                () => RepositoryFactory.Current.CreateInstance<IMachineDetailsRepository>()
                                       .FindAsync(managedMachineId, cancellationToken));
        }

        /// <summary>
        /// Searches by exactly one machine name and no IP addresses; an empty or null name is
        /// rejected before any background work starts.
        /// </summary>
        public static Task<IReadOnlyList<Machine>> FindMachineByNameAsync(
            string machineName, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(machineName, "machineName");

            return ThreadingExtensions.RunOnDefaultAsync(
                () => FindMachinesInternalAsync(
                    () =>
                    {
                        // The controller is created inside the delegate, so the current user is
                        // resolved in the background, after the Linux patch catalog has been
                        // loaded.
                        var credentialController = CredentialController.Create();
                        return RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>()
                                                .FindAsync(new[] { machineName }, Array.Empty<IPAddress>(), credentialController.UserCertificateManagerAdapter.GetCurrent(), cancellationToken);
                    }, eventAggregator, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Unlike the list lookups routed through FindMachinesInternalAsync, this overload has no
        /// recoverable-error handling: catalog or repository failures propagate to the caller.
        /// </summary>
        public static async Task<IReadOnlyList<Machine>> FindMachinesAsync(
            ISet<int> managedMachineIds, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNull(managedMachineIds, "managedMachineIds");

            // An empty id set returns at once without loading the catalog or touching any
            // repository.
            if (managedMachineIds.Count == 0)
            {
                return Array.Empty<Machine>();
            }

            var linuxPatchCatalog = await CatalogDataController.FindLinuxPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
            return (await FindMachineSummariesAsync(managedMachineIds, cancellationToken).ConfigureAwait(false))
                .ToMachines(linuxPatchCatalog);
        }

        /// <summary>
        /// Returns every machine the current user can see; errors follow the shared
        /// recoverable-error path.
        /// </summary>
        public static Task<IReadOnlyList<Machine>> FindMachinesAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(
                () => FindMachinesInternalAsync(
                    () =>
                    {
                        var credentialController = CredentialController.Create();
                        return RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>()
                                                .FindAsync(credentialController.UserCertificateManagerAdapter.GetCurrent(), cancellationToken);
                    }, eventAggregator, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Builds an id-to-Machine map keyed by UniqueId.Item1 rather than a list. For an empty set
        /// the catalog is still loaded, then an empty dictionary results.
        /// </summary>
        public static async Task<IReadOnlyDictionary<int, Machine>> FindMachinesWithLookupAsync(ISet<int> managedMachineIds, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNull(managedMachineIds, "managedMachineIds");

            var linuxPatchCatalog = await CatalogDataController.FindLinuxPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);

            return (await FindMachineSummariesAsync(managedMachineIds, cancellationToken).ConfigureAwait(false))
                .Select(summary => Machine.Create(summary, linuxPatchCatalog))
                .ToDictionary(m => m.UniqueId.Item1);
        }

        /// <summary>
        /// Lists machines among candidateMachineIds that have the patch installed; the aggregator
        /// may be null, and it is passed through as is to the catalog lookup and error publishing.
        /// </summary>
        public static Task<IReadOnlyList<Machine>> FindMachinesWithPatchInstalledAsync(
            int uniquePatchId,
            IReadOnlyList<int> candidateMachineIds,
            IEventAggregator eventAggregator = null,
            CancellationToken cancellationToken = default)
        {
            return ThreadingExtensions.RunOnDefaultAsync(
                () => FindMachinesInternalAsync(
                    () =>
                    {
                        var credentialController = CredentialController.Create();
                        return RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>()
                                                .FindWithInstalledPatchAsync(uniquePatchId, candidateMachineIds, credentialController.UserCertificateManagerAdapter.GetCurrent(), cancellationToken);
                    }, eventAggregator, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Counterpart of the installed-patch lookup that returns candidates where the patch is
        /// missing; argument handling and error path are the same.
        /// </summary>
        public static Task<IReadOnlyList<Machine>> FindMachinesWithPatchMissingAsync(
            int uniquePatchId,
            IReadOnlyList<int> candidateMachineIds,
            IEventAggregator eventAggregator = null,
            CancellationToken cancellationToken = default)
        {
            return ThreadingExtensions.RunOnDefaultAsync(
                () => FindMachinesInternalAsync(
                    () =>
                    {
                        var credentialController = CredentialController.Create();
                        return RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>()
                                                .FindWithMissingPatchAsync(uniquePatchId, candidateMachineIds, credentialController.UserCertificateManagerAdapter.GetCurrent(), cancellationToken);
                    }, eventAggregator, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Same non-cancellable continuation pattern as the application control statistics,
        /// filtered by the given maximum patch assessment age.
        /// </summary>
        public static Task<PatchPlatformStatistics> FindPlatformStatisticsAsync(DateTime maxPatchAssessmentAge, IEventAggregator eventAggregator)
        {
            return ThreadingExtensions.RunOnDefaultAsync(
                () => RepositoryFactory.Current.CreateInstance<IStatisticsRepository>()
                                       .FindPatchPlatformsAsync(maxPatchAssessmentAge, CancellationToken.None)
                                       .ContinueWith(task => task.Result, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Current)
                                       .ContinueWithErrorHandling(null, eventAggregator));
        }

        /// <summary>
        /// Returns a pair: Item1 holds one result item per detected machine power state, and Item2
        /// holds the container resolution results.
        /// </summary>
        public static async Task<Tuple<IReadOnlyList<MachinePowerStatusResultItem>, IReadOnlyList<ContainerResolutionResultItem>>> FindPowerStatusResultItemsAsync(
            Guid scanUid, CancellationToken cancellationToken)
        {
            var scanResults = await ThreadingExtensions.RunOnDefaultAsync(
                () => RepositoryFactory.Current.CreateInstance<IDetectedPowerStatusRepository>()
                                       .FindAsync(scanUid, cancellationToken))
                .ConfigureAwait(false);

            var machineScanResults = scanResults.MachineStates
                                                .Select(machine => new MachinePowerStatusResultItem(machine))
                                                .AsReadOnlyList();

            // Results coded Information are dropped. For example, three results coded Information,
            // Information and any other code give a single container item.
            var containerResults = scanResults.ResolutionResults
                                              .Where(c => c.Code != ResolutionResultCode.Information)
                                              .Select(result => new ContainerResolutionResultItem(result))
                                              .AsReadOnlyList();

            return Tuple.Create(machineScanResults, containerResults);
        }

        /// <summary>
        /// Routes through an internal two-step lookup so that both repository calls run in the
        /// background.
        /// </summary>
        public static Task<ManagedMachineDetails> GetDetailByScanMachineIdAsync(int scanMachineId, CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => GetDetailByScanMachineIdInternalAsync(scanMachineId, cancellationToken));
        }

        /// <summary>
        /// Not cancellable: the repository always receives CancellationToken.None, and the id
        /// collection is not validated here.
        /// </summary>
        public static Task<IReadOnlyList<ManagedMachineDetails>> GetDetailsAsync(IReadOnlyCollection<int> managedMachineIds)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IMachineDetailsRepository>()
                                                                                .FindAsync(managedMachineIds, CancellationToken.None));
        }

        /// <summary>
        /// Refreshes the given Machine objects in place from their latest summaries and returns
        /// only those still found. Input order is kept.
        /// </summary>
        public static Task<IReadOnlyList<Machine>> SelectLatestMachineInformationAsync(IReadOnlyCollection<Machine> machines, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNull(machines, "machines");

            // Empty input gives a completed task at once, with no background work and no catalog
            // lookup.
            if (!machines.Any())
            {
                return Task.FromResult<IReadOnlyList<Machine>>(Array.Empty<Machine>().AsReadOnlyList());
            }

            return ThreadingExtensions.RunOnDefaultAsync(() => SelectLatestAsync(eventAggregator, cancellationToken), cancellationToken);

            // The local function captures machines; ea and ct carry the same aggregator and token
            // that the outer method received.
            async Task<IReadOnlyList<Machine>> SelectLatestAsync(IEventAggregator ea, CancellationToken ct)
            {
                var linuxPatchCatalog = await CatalogDataController.FindLinuxPatchCatalogAsync(ea, ct).ConfigureAwait(false);
                var result = new List<Machine>();
                var machineIds = machines.Select(m => m.ManagedMachineId).ToArray();

                var credentialController = CredentialController.Create();

                var latestSummaries = (await RepositoryFactory.Current
                                                              .CreateInstance<IMachineSummaryRepository>()
                                                              .FindAsync(machineIds, credentialController.UserCertificateManagerAdapter.GetCurrent(), cancellationToken)
                                                              .ConfigureAwait(false))
                    .ToDictionary(m => m.ManagedMachineId, m => m);

                // Example: input machines with ids 1, 2 and 3 and summaries for 1 and 3 give a
                // result holding machines 1 and 3, both refreshed; machine 2 is left unchanged and
                // omitted.
                foreach (var machine in machines)
                {
                    if (latestSummaries.TryGetValue(machine.ManagedMachineId,
                        out var summary))
                    {
                        machine.Refresh(summary, linuxPatchCatalog);
                        result.Add(machine);
                    }
                }

                return result.AsReadOnlyList();
            }
        }

        /// <summary>
        /// The id is checked for being positive before any background work is scheduled.
        /// </summary>
        internal static Task DeleteMachineUninstallAgentAsync(int managedMachineId, CancellationToken cancellationToken)
        {
            Argument.Positive(managedMachineId, "managedMachineId");

            return ThreadingExtensions.RunOnDefaultAsync(
                () => RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>()
                                       .RemoveUninstallAgentAsync(managedMachineId, cancellationToken),
                cancellationToken);
        }

        internal static Task<IReadOnlyList<ManagedMachineDetails>> FindAllManagedMachinesAsync(CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(
                () => RepositoryFactory.Current.CreateInstance<IMachineDetailsRepository>()
                                       .FindAsync(cancellationToken));
        }

        /// <summary>
        /// Resolves credentials in two queries: first the current user's AutoConnect usages for the
        /// ids, then the credentials those usages reference by CredentialId. The two result sets
        /// are then combined into a map keyed by integer entity id.
        /// </summary>
        internal static Task<IReadOnlyDictionary<int, EnvelopedCmsUserCredential>> FindCredentialsAsync(IReadOnlyCollection<int> managedMachineIds, CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(
                async () =>
                {
                    var credentialController = CredentialController.Create();
                    var credentialUsages = await RepositoryFactory.Current.CreateInstance<IUserCredentialUsageRepository>()
                                                                  .FindAsync(credentialController.UserCertificateManagerAdapter.GetCurrent(), UserCredentialUsageType.AutoConnect, managedMachineIds, cancellationToken).ConfigureAwait(false);
                    var usages = await RepositoryFactory.Current.CreateInstance<IUserCredentialRepository>()
                                                        .FindAsync(credentialUsages.Select(usage => usage.CredentialId).ToArray(), cancellationToken).ConfigureAwait(false);

                    return UserCredentialUsage.CreateCredentialDictionaryByInt32EntityId(credentialUsages, usages);
                }, cancellationToken);
        }

        /// <summary>
        /// Performs no null check; managedMachineIds must be non-null, which both public
        /// FindMachinesAsync(ISet) and FindMachinesWithLookupAsync verify before calling.
        /// </summary>
        internal static Task<IReadOnlyList<MachineSummary>> FindMachineSummariesAsync(ISet<int> managedMachineIds, CancellationToken cancellationToken)
        {
            // An empty set short-circuits to an empty list, so the repository is never asked about
            // zero ids.
            if (managedMachineIds.Count == 0)
            {
                return Task.FromResult<IReadOnlyList<MachineSummary>>(Array.Empty<MachineSummary>().AsReadOnlyList());
            }

            // The controller is created on the calling thread, but GetCurrent runs inside the
            // lambda, in the background work.
            var credentialController = CredentialController.Create();
            return ThreadingExtensions.RunOnDefaultAsync(
                () => RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>()
                                       .FindAsync(managedMachineIds, credentialController.UserCertificateManagerAdapter.GetCurrent(), cancellationToken));
        }

        /// <summary>
        /// Bulletin-id variant of the installed-patch lookup; bulletinId is not validated here and
        /// goes straight to the repository.
        /// </summary>
        internal static Task<IReadOnlyList<Machine>> FindMachinesWithBulletinInstalledAsync(
            string bulletinId,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(
                () => FindMachinesInternalAsync(
                    () =>
                    {
                        var credentialController = CredentialController.Create();
                        return RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>()
                                                .FindWithInstalledPatchAsync(bulletinId, credentialController.UserCertificateManagerAdapter.GetCurrent(), cancellationToken);
                    }, eventAggregator, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Bulletin-id variant of the missing-patch lookup, with the same unvalidated argument and
        /// the shared error path.
        /// </summary>
        internal static Task<IReadOnlyList<Machine>> FindMachinesWithBulletinMissingAsync(
            string bulletinId,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(
                () => FindMachinesInternalAsync(
                    () =>
                    {
                        var credentialController = CredentialController.Create();
                        return RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>()
                                                .FindWithMissingPatchAsync(bulletinId, credentialController.UserCertificateManagerAdapter.GetCurrent(), cancellationToken);
                    }, eventAggregator, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Shared list path: the catalog is loaded before the summary delegate runs, so a catalog
        /// failure also reaches the catch below and is handled like a query failure.
        /// </summary>
        private static async Task<IReadOnlyList<Machine>> FindMachinesInternalAsync(
            Func<Task<IReadOnlyList<MachineSummary>>> findMachineSummariesAsync,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            try
            {
                var linuxPatchCatalog = await CatalogDataController.FindLinuxPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
                return (await findMachineSummariesAsync().ConfigureAwait(false))
                    .ToMachines(linuxPatchCatalog);
            }
            catch (Exception ex)
            {
                // Every exception is traced first, whether or not it is later swallowed.
                Trace.Out().Error(ex);
                var checkedResult = RecoverableExceptionChecker.Check(ex);
                // Recoverable errors are reported through the aggregator and turned into an empty
                // list, so callers cannot tell "no machines" from "recoverable failure" by the
                // result alone.
                if (checkedResult.Recoverable)
                {
                    RecoverableExceptionChecker.PublishError(checkedResult, eventAggregator);
                    return Array.Empty<Machine>();
                }

                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Maps a scan machine id to its managed machine id, then loads that machine's details.
        /// </summary>
        private static async Task<ManagedMachineDetails> GetDetailByScanMachineIdInternalAsync(int scanMachineId, CancellationToken cancellationToken)
        {
            var managedMachineId = await RepositoryFactory.Current
                                                          .CreateInstance<IScanMachineRepository>()
                                                          .FindManagedMachineIdAsync(scanMachineId, cancellationToken)
                                                          .ConfigureAwait(false);

            // When the repository returns no managed id, the result is null rather than an
            // exception; otherwise FindDetailsAsync starts a second background lookup with the
            // same token.
            return managedMachineId.HasValue
                       ? await FindDetailsAsync(managedMachineId.Value, cancellationToken).ConfigureAwait(false)
                       : null;
        }
    }
}
