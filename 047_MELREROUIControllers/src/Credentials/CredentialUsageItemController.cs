/*
 * Finds every recorded use of a set of stored credentials and turns each use into a display item
 * that names the entity using it and the owners involved. CreateAsync builds the controller and
 * runs FindUsagesAsync. That method fetches the raw usages for all credentials in parallel.
 * ExpandUsages then starts each shared data lookup the usages need and queues one summary task per
 * usage. Summary methods await the shared lookup stored in a field, search it for the usage's
 * entity id, and return null when nothing matches; those nulls are dropped. Owner names are
 * resolved through a credential cache that an async lock serializes.
 */
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using static MELRERO.Data.Services.Credentials.UserCredentialUsageType;

namespace MELRERO.UI.Controllers.Credentials
{
    /// <summary>
    /// Holds the credentials to search, the shared lookup tasks and the last computed usage list;
    /// the instance must be disposed to release its lock.
    /// </summary>
    public sealed class CredentialUsageItemController : IDisposable
    {
        private readonly ICredentialController _credentialController;
        private readonly HashSet<EnvelopedCmsUserCredentialItem> _credentials;
        /// <summary>
        /// Maps each usage type to the method that builds its summary item; FindSummaryAsync
        /// indexes this directly, so a usage type missing here throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<UserCredentialUsageType, Func<FindCredentialUsageState, Task<CredentialUsageItem>>> _findCurrentUserSummaries;
        /// <summary>
        /// Cache of credentials fetched by id for owner-name lookups, filled only inside the lock
        /// in FindUserCredentialAsync.
        /// </summary>
        private readonly Dictionary<Guid, EnvelopedCmsUserCredential> _userCredentialsDictionary;
        /// <summary>
        /// Summary tasks queued by the latest ExpandUsages call and awaited together by
        /// FindUsagesAsync.
        /// </summary>
        private readonly List<Task<CredentialUsageItem>> _summaryTasks = new List<Task<CredentialUsageItem>>();

        /// <summary>
        /// Serializes cache access so two concurrent summaries for the same credential id cannot
        /// both miss and then both call Add, which would throw on the duplicate key.
        /// </summary>
        private AsyncLock _credentialDictionaryGuard = new AsyncLock(true, true);

        /// <summary>
        /// Shared lookups that stay null until a usage needing them appears; every summary of the
        /// matching types awaits the same task, so each data source is fetched once.
        /// </summary>
        private Task<IReadOnlyList<DirectoryServer>> _directoryServers;
        private Task<IReadOnlyList<DistributionServer>> _distributionServers;
        private Task<EnvelopedCmsUserCredential> _leaCredential;
        private Task<IReadOnlyList<MachineGroupDetailsItem>> _machineGroups;
        private Task<IReadOnlyList<ManagedMachineDetails>> _managedMachines;
        private Task<PolicyController> _policies;
        private Task<VirtualInfrastructure> _virtualInfrastructure;
        /// <summary>
        /// Starts empty and is replaced only when FindUsagesAsync finishes a search over a
        /// non-empty credential set.
        /// </summary>
        private IReadOnlyList<CredentialUsageItem> _usages = Array.Empty<CredentialUsageItem>();

        private CredentialUsageItemController(
            IReadOnlyCollection<EnvelopedCmsUserCredentialItem> credentials,
            ICredentialController credentialController)
        {
            _userCredentialsDictionary = new Dictionary<Guid, EnvelopedCmsUserCredential>();
            // The set removes duplicate items by their equality, and AddCredential extends it
            // later.
            _credentials = credentials.ToHashSet();
            _findCurrentUserSummaries = CreateCurrentUserMap();
            _credentialController = credentialController;
        }

        public IReadOnlyList<CredentialUsageItem> Usages => _usages;

        /// <summary>
        /// A new credential takes part only in the next FindUsagesAsync call; null is ignored.
        /// </summary>
        public void AddCredential(EnvelopedCmsUserCredentialItem newMember)
        {
            if (newMember != null)
                _credentials.Add(newMember);
        }

        public static async Task<CredentialUsageItemController> CreateAsync(
            IReadOnlyCollection<EnvelopedCmsUserCredentialItem> credentials,
            ICredentialController credentialController,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(credentials, nameof(credentials));
            Argument.NotNull(credentialController, nameof(credentialController));

            var controller = new CredentialUsageItemController(credentials, credentialController);
            // Runs the first search before returning, so Usages is already populated for the
            // caller.
            await controller.FindUsagesAsync(cancellationToken).ConfigureAwait(false);
            return controller;
        }

        /// <summary>
        /// Works in two phases: gather the raw usages of every credential, then resolve each usage
        /// into a display item against the shared lookups.
        /// </summary>
        public async Task<IReadOnlyList<CredentialUsageItem>> FindUsagesAsync(CancellationToken cancellationToken)
        {
            // With no credentials this returns an empty array and leaves the previous Usages value
            // untouched.
            if (_credentials.Count == 0)
                return Array.Empty<CredentialUsageItem>();

            // Starts one usage query per credential before awaiting any of them, so the queries
            // overlap.
            var results = await AwaitAndUnwrapTasks(_credentials
                .Select(credential => FindUserUsagesAsync(credential.UserCredential, credential, cancellationToken))
                .ToArray()).ConfigureAwait(false);
            // Runs synchronously, starting the shared lookups and filling _summaryTasks before
            // they are awaited below.
            ExpandUsages(results, cancellationToken);

            var final = await AwaitAndUnwrapTasks(_summaryTasks.ToArray()).ConfigureAwait(false);
            // A null summary means the referenced entity was not found in its lookup, so that
            // usage is left out.
            _usages = final.Where(usage => usage != null).ToArray();
            return _usages;
        }

        [SuppressMessage("Code Quality", "IDE0067:Dispose objects before losing scope", Justification = "The AsyncLock object will be copied onto the stack as a value type, so the original version can be disposed")]
        public void Dispose()
        {
            // The null-conditional call and the reset make a second Dispose call do nothing.
            _credentialDictionaryGuard?.Dispose();
            _credentialDictionaryGuard = null;
        }

        [SuppressMessage("Exception Handling", "CA1031:Do not catch general exception types", Justification = "These will be rethrown")]
        private static async Task<TResult[]> AwaitAndUnwrapTasks<TResult>(Task<TResult>[] tasks)
        {
            Task<TResult[]> final = Task.WhenAll(tasks);
            try
            {
                return await final.ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);
                foreach (var task in tasks.Where(task => task.IsFaulted))
                    Trace.Out().Error(task.Exception);

                throw;
            }
        }

        /// <summary>
        /// Every usage type that ExpandUsages can meet needs an entry here, each pointing at one
        /// summary method.
        /// </summary>
        private Dictionary<UserCredentialUsageType, Func<FindCredentialUsageState, Task<CredentialUsageItem>>> CreateCurrentUserMap()
            => new Dictionary<UserCredentialUsageType, Func<FindCredentialUsageState, Task<CredentialUsageItem>>>
            {
                [AgentProxy] = FindAgentProxyAsync,
                [ConsoleProxy] = FindConsoleProxyAsync,
                [CloudSync] = FindCloudSyncAsync,
                [DiscoveryFilterAdministrative] = FindDiscoveryFilterAdministrativeAsync,
                [DiscoveryFilterContainer] = FindDiscoveryFilterContainerAsync,
                [MachineGroup] = FindMachineGroupAsync,
                [DistributionServerClient] = FindDistributionServerClientAsync,
                [DistributionServerPublisher] = FindDistributionServerPublisherAsync,
                [Email] = FindEmailAsync,
                [LeaLicense] = FindLeaAsync,
                [UserCredentialUsageType.Machine] = FindMachineAsync,
                [OnlineVirtualMachine] = FindOnlineVirtualMachineAsync,
                [UserDefault] = FindUserDefaultAsync,
                [VCenter] = FindVCentersAsync,
                [UserCredentialUsageType.Hypervisor] = FindHypervisorsAsync,
                [UserCredentialUsageType.DirectoryServer] = FindDirectoryServersAsync,
                [ConsoleScheduler] = FindConsoleSchedulerAsync,
            };

        /// <summary>
        /// Walks the usages of all credentials in order. For each one it starts the shared lookup
        /// its type needs if that lookup has not started yet, then queues its summary.
        /// </summary>
        private void ExpandUsages(
            IEnumerable<IReadOnlyList<FindCredentialUsageState>> results,
            CancellationToken cancellationToken)
        {
            // Clearing stops summaries from an earlier call from being awaited and returned again.
            _summaryTasks.Clear();

            foreach (var state in results.SelectMany(task => task))
            {
                // Each Requires check is true only when the lookup field is still null, so only
                // the first matching usage starts the fetch. For example, with a VCenter usage
                // followed by a Hypervisor usage, the first starts _virtualInfrastructure; for the
                // second every check is false and only its summary is queued.
                if (RequiresVirtualServers(state.UsageType))
                    _virtualInfrastructure = VirtualServerController.FindVirtualInfrastructureAsync(cancellationToken);
                else if (RequiresMachineGroups(state.UsageType))
                    _machineGroups = MachineGroupController.FindAllMachineGroupsAsync(cancellationToken);
                else if (RequiresAgentPolicies(state.UsageType))
                    _policies = PolicyController.CreatePolicyControllerAsync();
                else if (RequiresDistributionServers(state.UsageType))
                    _distributionServers = DistributionServerController.SelectAllServerDataWithCredentialsAsync(cancellationToken);
                else if (RequiresDirectoryServers(state.UsageType))
                {
                    // The directory server lookup is built with the same credential controller
                    // this instance uses.
                    var manager = new DirectoryServerController(_credentialController);
                    _directoryServers = manager.FindAllAsync(cancellationToken);
                }
                else if (RequiresManagedMachines(state.UsageType))
                    _managedMachines = MachineController.FindAllManagedMachinesAsync(cancellationToken);
                else if (RequiresLeaLicenseAsync(state))
                    _leaCredential = _credentialController.FindLeaCredentialAsync(cancellationToken);

                // This must follow the lookup start, because the summary method begins
                // synchronously and reads the lookup field at its first await.
                _summaryTasks.Add(FindSummaryAsync(state));
            }
        }

        /// <summary>
        /// For this type EntityId is unboxed as a Guid, while the other entity-based types read it
        /// as an int; a different boxed type throws InvalidCastException. Returns null when no
        /// policy has that unique id.
        /// </summary>
        private async Task<CredentialUsageItem> FindAgentProxyAsync(FindCredentialUsageState state)
        {
            var partId = (Guid)state.EntityId;

            PolicyController policies = await _policies.ConfigureAwait(false);
            Policy policy = policies.Policies.FirstOrDefault(p => partId == p.UniqueId);
            (string usageOwnerName, string credentialOwnerName) = await FindOwnerNames(state.Usage).ConfigureAwait(false);

            return policy == null ? null : new CredentialUsageItem(state.Usage, policy.Name, state, state, usageOwnerName, credentialOwnerName);
        }

        /// <summary>
        /// Cloud sync has no backing entity, so the label comes from a resource and the usage state
        /// itself stands in as the entity.
        /// </summary>
        private async Task<CredentialUsageItem> FindCloudSyncAsync(FindCredentialUsageState state)
        {
            (string usageOwnerName, string credentialOwnerName) = await FindOwnerNames(state.Usage).ConfigureAwait(false);
            return new CredentialUsageItem(state.Usage, Resources.CloudSync, state, state, usageOwnerName, credentialOwnerName);
        }

        /// <summary>
        /// The proxy usage likewise uses a fixed resource label, with the state as its entity.
        /// </summary>
        private async Task<CredentialUsageItem> FindConsoleProxyAsync(FindCredentialUsageState state)
        {
            (string usageOwnerName, string credentialOwnerName) = await FindOwnerNames(state.Usage).ConfigureAwait(false);
            return new CredentialUsageItem(state.Usage, Resources.Proxy, state, state, usageOwnerName, credentialOwnerName);
        }

        /// <summary>
        /// Labels the usage with the source credential's own name and uses that credential item as
        /// the entity.
        /// </summary>
        private async Task<CredentialUsageItem> FindConsoleSchedulerAsync(FindCredentialUsageState state)
        {
            (string usageOwnerName, string credentialOwnerName) = await FindOwnerNames(state.Usage).ConfigureAwait(false);
            return new CredentialUsageItem(state.Usage, state.SourceCredentialItem.Name, state.SourceCredentialItem, state, usageOwnerName, credentialOwnerName);
        }

        /// <summary>
        /// Matches the integer entity id against the fetched directory servers and returns null
        /// when none matches.
        /// </summary>
        private async Task<CredentialUsageItem> FindDirectoryServersAsync(FindCredentialUsageState state)
        {
            var groupId = (int)state.EntityId;

            var groups = await _directoryServers.ConfigureAwait(false);
            var server = groups.FirstOrDefault(s => s.Id == groupId);
            (string usageOwnerName, string credentialOwnerName) = await FindOwnerNames(state.Usage).ConfigureAwait(false);

            return server == null ? null : new CredentialUsageItem(state.Usage, server.Name, server, state, usageOwnerName, credentialOwnerName);
        }

        private Task<CredentialUsageItem> FindDiscoveryFilterAdministrativeAsync(FindCredentialUsageState state)
            => FindDiscoveryFilterInternalAsync(state, Resources.AdminLower);

        private Task<CredentialUsageItem> FindDiscoveryFilterContainerAsync(FindCredentialUsageState state)
            => FindDiscoveryFilterInternalAsync(state, Resources.BrowseLower);

        /// <summary>
        /// Searches the machine groups in order, and the first group containing the filter id
        /// becomes the owner. Owner is therefore set whenever filter is non-null. The label
        /// combines group name, filter name and the comment passed in, admin or browse.
        /// </summary>
        private async Task<CredentialUsageItem> FindDiscoveryFilterInternalAsync(FindCredentialUsageState state, string comment)
        {
            var discoveryFilterId = (int)state.EntityId;
            DiscoveryFilter filter = null;
            MachineGroupDetailsItem owner = null;

            var items = await _machineGroups.ConfigureAwait(false);

            (string usageOwnerName, string credentialOwnerName) = await FindOwnerNames(state.Usage).ConfigureAwait(false);
            foreach (var item in items)
            {
                filter = item.FindDiscoveryFilter(discoveryFilterId);
                if (filter != null)
                {
                    owner = item;
                    break;
                }
            }

            return filter == null ? null : new CredentialUsageItem(
                state.Usage,
                string.Format(CultureInfo.CurrentCulture,
                    Resources.XBackslashYWithCommentZ,
                    owner.Name,
                    filter.Name,
                    comment),
                filter,
                state,
                usageOwnerName,
                credentialOwnerName);
        }

        private Task<CredentialUsageItem> FindDistributionServerClientAsync(FindCredentialUsageState state)
            => FindDistributionServerInternalAsync(state, Resources.ClientLower);

        /// <summary>
        /// Client and publisher usages share this lookup and differ only in the comment appended to
        /// the server name.
        /// </summary>
        private async Task<CredentialUsageItem> FindDistributionServerInternalAsync(FindCredentialUsageState state, string comment)
        {
            var serverId = (int)state.EntityId;

            var items = await _distributionServers.ConfigureAwait(false);
            (string usageOwnerName, string credentialOwnerName) = await FindOwnerNames(state.Usage).ConfigureAwait(false);

            DistributionServer server = items.FirstOrDefault(s => s.Id == serverId);
            return server == null ? null : new CredentialUsageItem(state.Usage, string.Format(CultureInfo.CurrentCulture, Resources.XWithCommentY, server.Name, comment), server, state, usageOwnerName, credentialOwnerName);
        }

        private Task<CredentialUsageItem> FindDistributionServerPublisherAsync(FindCredentialUsageState state)
            => FindDistributionServerInternalAsync(state, Resources.SynchronizeLower);

        private async Task<CredentialUsageItem> FindEmailAsync(FindCredentialUsageState state)
        {
            (string usageOwnerName, string credentialOwnerName) = await FindOwnerNames(state.Usage).ConfigureAwait(false);
            return new CredentialUsageItem(state.Usage, Resources.Email, state, state, usageOwnerName, credentialOwnerName);
        }

        /// <summary>
        /// Only unmanaged hypervisors are searched; the wrapped Hypervisor object, not the wrapper,
        /// becomes the entity.
        /// </summary>
        private async Task<CredentialUsageItem> FindHypervisorsAsync(FindCredentialUsageState state)
        {
            var usageId = (int)state.EntityId;

            var items = await _virtualInfrastructure.ConfigureAwait(false);

            (string usageOwnerName, string credentialOwnerName) = await FindOwnerNames(state.Usage).ConfigureAwait(false);

            var hypervisor = items.SelectUnmanagedHypervisors()
                .FirstOrDefault(s => s.Hypervisor.Id == usageId);

            return hypervisor == null ? null : new CredentialUsageItem(
                state.Usage,
                hypervisor.Name,
                hypervisor.Hypervisor,
                state,
                usageOwnerName,
                credentialOwnerName);
        }

        /// <summary>
        /// A license usage is shown only when its source credential is the current license
        /// credential, compared by UniqueId against Uid; otherwise, or when no license credential
        /// exists, the result is null.
        /// </summary>
        private async Task<CredentialUsageItem> FindLeaAsync(FindCredentialUsageState state)
        {
            (string usageOwnerName, string credentialOwnerName) = await FindOwnerNames(state.Usage).ConfigureAwait(false);

            EnvelopedCmsUserCredential licenseCredential = await _leaCredential.ConfigureAwait(false);
            if (licenseCredential == null)
                return null;
            return state.SourceCredentialItem.UniqueId != licenseCredential.Uid ? null : new CredentialUsageItem(
                state.Usage,
                state.SourceCredentialItem.Name,
                state.SourceCredentialItem,
                state,
                usageOwnerName,
                credentialOwnerName);
        }

        /// <summary>
        /// The label is the machine's domain and name joined by the backslash format resource.
        /// </summary>
        private async Task<CredentialUsageItem> FindMachineAsync(FindCredentialUsageState state)
        {
            (string usageOwnerName, string credentialOwnerName) = await FindOwnerNames(state.Usage).ConfigureAwait(false);

            var machineId = (int)state.EntityId;

            var items = await _managedMachines.ConfigureAwait(false);
            ManagedMachineDetails machine = items.FirstOrDefault(mg => mg.Id == machineId);

            return machine == null
                ? null
                : new CredentialUsageItem(
                    state.Usage,
                    string.Format(CultureInfo.CurrentCulture, Resources.XBackslashY, machine.Domain, machine.Name),
                    machine,
                    state,
                    usageOwnerName,
                    credentialOwnerName);
        }

        /// <summary>
        /// Matches the integer entity id against machine group ids.
        /// </summary>
        private async Task<CredentialUsageItem> FindMachineGroupAsync(FindCredentialUsageState state)
        {
            (string usageOwnerName, string credentialOwnerName) = await FindOwnerNames(state.Usage).ConfigureAwait(false);

            var items = await _machineGroups.ConfigureAwait(false);
            var groupId = (int)state.EntityId;
            var group = items.FirstOrDefault(mg => mg.Id == groupId);
            return group == null ? null : new CredentialUsageItem(state.Usage, group.Name, group, state, usageOwnerName, credentialOwnerName);
        }

        /// <summary>
        /// Checks each machine group's hosted virtual servers, flattening their hosted systems and
        /// taking the first id match. The loop stops at the first group that has it. A null server
        /// list is skipped through the null-conditional operator.
        /// </summary>
        private async Task<CredentialUsageItem> FindOnlineVirtualMachineAsync(FindCredentialUsageState state)
        {
            (string usageOwnerName, string credentialOwnerName) = await FindOwnerNames(state.Usage).ConfigureAwait(false);

            var hostedVirtualSystemId = (int)state.EntityId;
            HostedVirtualSystem actualHostedVirtualSystem = null;

            foreach (var item in await _machineGroups.ConfigureAwait(false))
            {
                IReadOnlyList<HostedVirtualServer> hostedVirtualServers = item.SelectHostedVirtualServers();
                actualHostedVirtualSystem = hostedVirtualServers?.SelectMany(hostedVm => hostedVm.HostedVirtualSystems).FirstOrDefault(hostedVirtualSystem => hostedVirtualSystem.Id == hostedVirtualSystemId);

                if (actualHostedVirtualSystem != null)
                    break;
            }

            return actualHostedVirtualSystem == null ? null : new CredentialUsageItem(
                state.Usage,
                actualHostedVirtualSystem.Name,
                actualHostedVirtualSystem,
                state,
                usageOwnerName,
                credentialOwnerName);
        }

        /// <summary>
        /// The credential owner comes from the cached credential's owner user. The usage owner
        /// depends on the subject key identifier: Background Services for a service, the translated
        /// SID when one exists, and Unknown otherwise.
        /// </summary>
        private async Task<(string usageOwnerName, string credentialOwnerName)> FindOwnerNames(UserCredentialUsage usage)
        {
            var credentialOwnerName = (await FindUserCredentialAsync(usage.CredentialId).ConfigureAwait(false))
                .Owner
                .User
                .TranslateOwnerForPresentation();

            CredentialUserAdapter adapter = CredentialUserAdapter.Build(usage.SubjectKeyIdentifier);
            var usageOwnerName = Resources.Unknown;
            if (adapter.IsService)
                usageOwnerName = Resources.BackgroundServices;
            else if (adapter.SecurityIdentifier != null)
                usageOwnerName = new SecurityIdentifier(adapter.SecurityIdentifier).TranslateOwnerForPresentation();

            return (usageOwnerName, credentialOwnerName);
        }

        /// <summary>
        /// Dispatches on the usage type through the map built in the constructor.
        /// </summary>
        private Task<CredentialUsageItem> FindSummaryAsync(FindCredentialUsageState state)
            => _findCurrentUserSummaries[state.UsageType](state);

        /// <summary>
        /// The whole check-fetch-add sequence runs under the lock, so each credential id is fetched
        /// at most once and later callers reuse the cached result. CancellationToken.None keeps a
        /// cache fill from being abandoned halfway.
        /// </summary>
        private Task<EnvelopedCmsUserCredential> FindUserCredentialAsync(Guid credentialId)
            => _credentialDictionaryGuard.RunAsync(
                async () =>
                {
                    if (_userCredentialsDictionary.TryGetValue(credentialId, out EnvelopedCmsUserCredential credential))
                        return credential;
                    credential = await _credentialController.FindAsync(credentialId, CancellationToken.None).ConfigureAwait(false);
                    _userCredentialsDictionary.Add(credentialId, credential);
                    return credential;
                },
                CancellationToken.None);

        private async Task<CredentialUsageItem> FindUserDefaultAsync(FindCredentialUsageState state)
        {
            (string usageOwnerName, string credentialOwnerName) = await FindOwnerNames(state.Usage).ConfigureAwait(false);
            return new CredentialUsageItem(
                state.Usage,
                state.SourceCredentialItem.Name,
                state.SourceCredentialItem,
                state,
                usageOwnerName,
                credentialOwnerName);
        }

        /// <summary>
        /// Fetches one credential's usages through ThreadingExtensions.RunOnDefaultAsync. Each
        /// usage is paired with its source item so that summaries can read the item's name and
        /// unique id.
        /// </summary>
        private Task<IReadOnlyList<FindCredentialUsageState>> FindUserUsagesAsync(EnvelopedCmsUserCredential userCredential, EnvelopedCmsUserCredentialItem source, CancellationToken cancellationToken)
            => ThreadingExtensions.RunOnDefaultAsync<IReadOnlyList<FindCredentialUsageState>>(async () =>
            {
                IReadOnlyList<UserCredentialUsage> usages = await _credentialController.FindUsagesAsync(
                    userCredential,
                    cancellationToken).ConfigureAwait(false);
                return usages.Select(u => new FindCredentialUsageState(u, source)).ToArray();
            }, cancellationToken);

        /// <summary>
        /// Looks up the vCenter by the id of its VCenter object, which becomes the entity, while
        /// the wrapper supplies the name.
        /// </summary>
        private async Task<CredentialUsageItem> FindVCentersAsync(FindCredentialUsageState state)
        {
            (string usageOwnerName, string credentialOwnerName) = await FindOwnerNames(state.Usage).ConfigureAwait(false);

            var usageId = (int)state.EntityId;

            var serverController = await _virtualInfrastructure.ConfigureAwait(false);

            var server = serverController.VCenterServers.FirstOrDefault(s => s.VCenter.Id == usageId);

            return server == null ? null : new CredentialUsageItem(
                state.Usage,
                server.Name,
                server.VCenter,
                state,
                usageOwnerName,
                credentialOwnerName);
        }

        /// <summary>
        /// The Requires checks test both the usage type and that the field is still null. Because
        /// the fields are never reset, later FindUsagesAsync calls reuse the data fetched the first
        /// time.
        /// </summary>
        private bool RequiresAgentPolicies(UserCredentialUsageType usageType)
            => _policies == null && usageType == AgentProxy;

        private bool RequiresDirectoryServers(UserCredentialUsageType usageType)
            => usageType == UserCredentialUsageType.DirectoryServer && _directoryServers == null;

        /// <summary>
        /// Client and publisher usages share one distribution server lookup.
        /// </summary>
        private bool RequiresDistributionServers(UserCredentialUsageType usageType)
            => (usageType == DistributionServerClient || usageType == DistributionServerPublisher) && _distributionServers == null;

        /// <summary>
        /// The check is true only for the first license usage; all license summaries then await the
        /// same license credential task.
        /// </summary>
        private bool RequiresLeaLicenseAsync(FindCredentialUsageState usage)
            => usage.UsageType == LeaLicense && _leaCredential == null;

        /// <summary>
        /// Online virtual machines, both discovery filter kinds and machine groups all resolve
        /// against the same machine group lookup.
        /// </summary>
        private bool RequiresMachineGroups(UserCredentialUsageType usageType)
            => _machineGroups == null && (usageType == OnlineVirtualMachine ||
                usageType == DiscoveryFilterAdministrative ||
                usageType == DiscoveryFilterContainer ||
                usageType == MachineGroup);

        private bool RequiresManagedMachines(UserCredentialUsageType usageType)
            => usageType == UserCredentialUsageType.Machine && _managedMachines == null;

        /// <summary>
        /// VCenter and hypervisor usages both search the one virtual infrastructure result.
        /// </summary>
        private bool RequiresVirtualServers(UserCredentialUsageType usageType)
            => _virtualInfrastructure == null && (usageType == VCenter || usageType == UserCredentialUsageType.Hypervisor);
    }
}
