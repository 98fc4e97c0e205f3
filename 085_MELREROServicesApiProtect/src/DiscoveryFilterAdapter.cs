/*
 * Turns API discovery-filter requests and hosted-VM requests into discovery filters on one managed
 * group. Credentials are looked up by id, and virtual servers are resolved by name from the
 * virtual infrastructure. Callers build an instance with Create, giving it the group, a credential
 * map and the infrastructure, and then call either AddDiscoveryFilters overload, which changes
 * that group in place. Problems are mostly reported as ActionState messages rather than thrown,
 * but unsupported categories throw InvalidOperationException. The static helpers decide which
 * credential kinds a category accepts and whether a group's filters are fixed, and the Verify
 * methods report the first difference between an existing filter and a candidate.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services;
using MELRERO.Data.Services.Credentials;
using MELRERO.Services.Api.Protect.Properties;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Services.Api.Protect.Models;
using DiscoveryFilter = MELRERO.Data.Protect.Machines.DiscoveryFilter;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
    
namespace MELRERO.Services.Api.Protect {
    using VirtualImage = MELRERO.Data.Protect.Virtual.VirtualImage;
    using UserCredential = MELRERO.Data.Services.Credentials.UserCredential;
    
    /// <summary>
    /// Every instance method reads the same three fields, so one adapter is tied to one managed
    /// group for its whole life.
    /// </summary>
    internal sealed class DiscoveryFilterAdapter
    {
        #region Fields
        /// <summary>
        /// Keyed by credential id, and used to resolve AdminCredentialId and ContainerCredentialId
        /// values; an id that is absent produces an IdsNotFound message rather than an exception.
        /// </summary>
        private readonly IReadOnlyDictionary<Guid, UserCredential> _credentialsById;
        
        /// <summary>
        /// The group that receives every new filter; AddFilter, AddFilters and the credential
        /// setters all change it directly.
        /// </summary>
        private readonly ManagedGroupDetails _managedGroupDetails;

        /// <summary>
        /// Source of the connectable virtual servers used to resolve Virtual filters and hosted-VM
        /// server names.
        /// </summary>
        private readonly VirtualInfrastructure _virtualInfrastructure;

        #endregion


        #region Constructors

        /// <summary>
        /// Private, so instances come only from Create.
        /// </summary>
        private DiscoveryFilterAdapter(
            ManagedGroupDetails managedGroupDetails,
            IReadOnlyDictionary<Guid, UserCredential> credentialsById,
            VirtualInfrastructure virtualInfrastructure
            )
        {
            _credentialsById = credentialsById;
            _managedGroupDetails = managedGroupDetails;
            _virtualInfrastructure = virtualInfrastructure;
        }


        #endregion


        #region Methods
        
        /// <summary>
        /// Filters are processed one at a time. AddFilter creates each filter on the group, and the
        /// credentials are then attached according to MapAllowableCredentialsByType. Messages reach
        /// actionState only under ErrorPolicy.Default; under any other policy they are dropped
        /// silently. A filter that was added stays on the group even when its credential lookup
        /// fails.
        /// </summary>
        internal async System.Threading.Tasks.Task AddDiscoveryFilters(
            IReadOnlyList<Models.DiscoveryFilter>? discoveryFilters,
            ActionState actionState,
            Models.ErrorPolicy errorPolicy,
            string connectionString,
            CancellationToken cancellationToken) {
            
            // Null and empty input leave both the group and actionState untouched.
            if (discoveryFilters is null || discoveryFilters.Count == 0) {
                return;
            }
            
            foreach (var filter in discoveryFilters) {
                
                // Each await finishes before the next filter starts, so a MachineGroup lookup
                // opens and closes its own connection for each filter.
                var (filterError, newDiscoveryFilter) = await AddFilter(_managedGroupDetails, filter, connectionString, cancellationToken).ConfigureAwait(false);
                
                if (filterError is not null) {
                    if (errorPolicy == ErrorPolicy.Default)
                        foreach (var filterMessage in filterError.ActionStateErrors)
                            actionState.Add(filterMessage);
                    // A filter that failed to add gets no credential handling, because there is no
                    // new filter object to attach credentials to.
                    continue;
                }
                var (adminAllowed, containerAllowed) = MapAllowableCredentialsByType(_managedGroupDetails, filter.Category);
                
                // A supplied admin id is checked in two steps: first whether the category allows
                // it (InvalidInput if not), then whether it exists in the map (IdsNotFound if
                // not). For example, a MachineGroup filter maps to (false, false), so any
                // AdminCredentialId on it yields InvalidInput.
                if (filter.AdminCredentialId.HasValue) {
                    if (adminAllowed) {
                        
                        if (_credentialsById.TryGetValue(filter.AdminCredentialId.Value, out var credential)) {
                            newDiscoveryFilter.SetAdminCredentials(credential);
                        }
                        else {
                            if (errorPolicy == ErrorPolicy.Default)
                                actionState.Add(string.Format(CultureInfo.CurrentCulture, Resources.IdsNotFound_2, nameof(filter.AdminCredentialId), filter.AdminCredentialId));
                        }
                    } else {
                        if (errorPolicy == ErrorPolicy.Default)
                            actionState.Add(string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, nameof(filter.AdminCredentialId), filter.AdminCredentialId));
                    }
                }
                
                // Works the same way for the second flag: an IPv4 filter maps to (true, false), so
                // a ContainerCredentialId on it is reported as InvalidInput and never looked up.
                if (filter.ContainerCredentialId.HasValue) {
                    if (containerAllowed) {
                        
                        if (_credentialsById.TryGetValue(filter.ContainerCredentialId.Value, out var credential)) {
                            newDiscoveryFilter.SetContainerCredentials(credential);
                        }
                        else {
                            if (errorPolicy == ErrorPolicy.Default)
                                actionState.Add(string.Format(CultureInfo.CurrentCulture, Resources.IdsNotFound_2, nameof(filter.ContainerCredentialId), filter.ContainerCredentialId));
                        }
                    } else {
                        if (errorPolicy == ErrorPolicy.Default)
                            actionState.Add(string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, nameof(filter.ContainerCredentialId), filter.ContainerCredentialId));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the messages from AddFilters only when some exist and the policy is Default;
        /// otherwise it returns null even if there were failures. The list of created
        /// virtual-server filters is discarded here.
        /// </summary>
        internal ActionState? AddDiscoveryFilters(
            CredentialUser credentialUser,
            IReadOnlyList<HostedVirtualMachine>? discoveryFilters,
            ErrorPolicy errorPolicy) {
            
            if (discoveryFilters is null || discoveryFilters.Count == 0) {
                return null;
            }
            
            var (addFilters, _) = AddFilters(credentialUser, discoveryFilters);
            return addFilters.Count > 0 && errorPolicy == ErrorPolicy.Default
                ? addFilters
                : null;
        }

        /// <summary>
        /// Only OrganizationalUnit filters qualify; every other category returns false.
        /// </summary>
        internal static bool AllowsIncludeChildOU(DiscoveryFilter discoveryFilter) {
            return discoveryFilter.Category == DiscoveryFilterType.OrganizationalUnit;
        }

        internal static DiscoveryFilterAdapter Create(
            ManagedGroupDetails managedGroupDetails,
            IReadOnlyDictionary<Guid, UserCredential> credentialsById,
            VirtualInfrastructure virtualInfrastructure
            ) {
            return new DiscoveryFilterAdapter(managedGroupDetails, credentialsById, virtualInfrastructure);
        }

        /// <summary>
        /// True only for system groups whose order is Workstations, Servers or All; non-system
        /// groups always return false.
        /// </summary>
        internal static bool IsDiscoveryFilterReadonly(ManagedGroupDetails existingGroup) {
            return existingGroup.System 
                   && (existingGroup.SystemGroupOrder == ManagedGroupDefault.Workstations 
                       || existingGroup.SystemGroupOrder == ManagedGroupDefault.Servers 
                       || existingGroup.SystemGroupOrder == ManagedGroupDefault.All);
        }

        /// <summary>
        /// The first flag is whether admin credentials are allowed. Callers in this class treat the
        /// second flag as permission for container credentials. Machines is the only category whose
        /// result depends on the group, and any category without a result here throws.
        /// </summary>
        internal static (bool AllowsAdminCredentials, bool AllowsOnlineCredentials) MapAllowableCredentialsByType(
            ManagedGroupDetails details, DiscoveryFilterType category) {

            switch (category) {
                case DiscoveryFilterType.ActiveDirectoryDomain:
                case DiscoveryFilterType.WorkgroupDomain:
                case DiscoveryFilterType.OrganizationalUnit:
                    return (true, true);
                case DiscoveryFilterType.ActiveDirectoryForest:
                case DiscoveryFilterType.IPv4:
                case DiscoveryFilterType.IPv4Range:
                case DiscoveryFilterType.IPv6:
                case DiscoveryFilterType.MachineName:
                case DiscoveryFilterType.Subnet:
                    return (true, false);
                case DiscoveryFilterType.MachineGroup:
                    return (false, false);
                case DiscoveryFilterType.Machines:
                    // For Machines, a system All or Servers group allows both credentials and a
                    // system Workstations group allows admin only; for example, Workstations gives
                    // (true, false).
                    if (details.System && details.SystemGroupOrder == ManagedGroupDefault.All)
                        return (true, true);
                    if (details.System && details.SystemGroupOrder == ManagedGroupDefault.Servers)
                        return (true, true);
                    if (details.System && details.SystemGroupOrder == ManagedGroupDefault.Workstations)
                        return (true, false);
                    // A Machines filter on a non-system group, or on any other system order, falls
                    // through to the throw below.
                    break;
                case DiscoveryFilterType.Virtual:
                    return (true, true);
                default:
                    break;
            }

            throw new InvalidOperationException(
                string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.NameNotSupported_1,
                    category)
            );
        }

        /// <summary>
        /// Checks run in a fixed order: category equality, then container-credential permission,
        /// then whether the virtual server exists for Virtual filters. Only the first failure is
        /// returned, and the admin credential is not checked. MapAllowableCredentialsByType can
        /// throw here for unsupported categories.
        /// </summary>
        internal ActionState? VerifyDiscoveryFilterMatches(
            ManagedGroupDetails existingGroup,
            DiscoveryFilter existing,
            Models.DiscoveryFilter candidate) {
            
            if (existing.Category != candidate.Category) {
                return new ActionState(string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, nameof(candidate.Category), candidate.Category));
            }
            
            var (_, containerAllowed) = MapAllowableCredentialsByType(existingGroup, candidate.Category);
            if (!containerAllowed && candidate.ContainerCredentialId.HasValue) {
                return new ActionState(string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, nameof(candidate.ContainerCredentialId), candidate.ContainerCredentialId));
            }

            // The lookup trims the candidate name and ignores case, so " Host1 " matches a server
            // named "host1".
            if (candidate.Category == DiscoveryFilterType.Virtual && FindVirtualServerFacade(candidate.Name) is null) {
                return new ActionState(string.Format(CultureInfo.CurrentCulture, Resources.IdsNotFound_2, nameof(candidate.Name), candidate.Name));
            }
            
            return null;
        }

        /// <summary>
        /// Only InventoryPath is compared, using ordinal comparison that ignores case; a match
        /// returns null.
        /// </summary>
        internal static ActionState? VerifyVirtualDiscoveryFilterMatches(
            HostedVirtualSystem existing,
            Models.HostedVirtualMachine candidate
        ) {

            if (!string.Equals(existing.InventoryPath, candidate.InventoryPath, StringComparison.OrdinalIgnoreCase)) {
                return new ActionState(string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, nameof(candidate.InventoryPath), candidate.InventoryPath));
            }

            return null;
        }


        /// <summary>
        /// Returns either an error with a null filter or a null error with the new filter, never
        /// both. A null result from details.AddDiscoveryFilter is reported as a duplicate.
        /// </summary>
        private async System.Threading.Tasks.Task<(ActionState? filterError, DiscoveryFilter? newDiscoveryFilter)> AddFilter(ManagedGroupDetails details, Models.DiscoveryFilter filter, string connectionString, CancellationToken cancellationToken) {
            switch (filter.Category) {
                case DiscoveryFilterType.ActiveDirectoryForest:
                case DiscoveryFilterType.ActiveDirectoryDomain:
                case DiscoveryFilterType.WorkgroupDomain:
                case DiscoveryFilterType.MachineName:
                case DiscoveryFilterType.IPv4:
                case DiscoveryFilterType.IPv4Range:
                case DiscoveryFilterType.IPv6:
                case DiscoveryFilterType.Subnet:
                case DiscoveryFilterType.OrganizationalUnit:
                case DiscoveryFilterType.MachineGroup:
                    int? machineGroupId = null;
                    // Only MachineGroup filters need a database id; every other listed category
                    // passes a null machineGroupId.
                    if (filter.Category == DiscoveryFilterType.MachineGroup) {

                        // The request name is converted from its localized form before lookup, so
                        // the query uses the normalized group name.
                        var normalizedMachineGroupName = DataLocalizedResources.FromLocalizedMachineGroupName(filter.Name);
                        using (var conn = RepositoryFactory.Current.CreateConnection(connectionString)) {
                            // Opening the connection honors cancellationToken, but the query below
                            // runs with CancellationToken.None, so cancellation cannot stop it
                            // once the connection is open. The using block disposes the connection
                            // before the filter is added.
                            await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
#pragma warning disable CA2016
                            var summaries = await RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>(conn)
                                .FindSummariesAsync(
                                    null,
                                    null,
                                    null,
                                    normalizedMachineGroupName,
                                    null,
                                    CancellationToken.None
                                ).ConfigureAwait(false);
#pragma warning restore CA2016

                            // Exactly one summary must match; both zero and several matches return
                            // the same NotFound error.
                            if (summaries.Count != 1)
                                return (new ActionState(string.Format(CultureInfo.CurrentCulture, Resources.NotFound_2, nameof(DiscoveryFilter), filter.Name)), null);

                            machineGroupId = summaries[0].Id;
                        }

                    }

                    // The name and the note are trimmed before they are stored; a null note stays
                    // null.
                    var newDiscoveryFilter = details.AddDiscoveryFilter(filter.Name.Trim(), filter.Category, filter.IsExcluded, machineGroupId, filter.Note?.Trim());
                    
                    if (newDiscoveryFilter is null) {
                        return (new ActionState(string.Format(CultureInfo.CurrentCulture, Resources.DuplicateFound_2, nameof(DiscoveryFilter), filter.Name)), null);
                    }
                    
                    return (null, newDiscoveryFilter);
                
                case DiscoveryFilterType.Virtual:
                    // For Virtual filters, the stored name comes from the resolved server rather
                    // than the request. For example, a request for " esx01 " that matches a server
                    // named "ESX01" stores "ESX01".
                    var hypervisorDefinition = FindVirtualServerFacade(filter.Name);
                    if (hypervisorDefinition is null) {
                        return (new ActionState(string.Format(CultureInfo.CurrentCulture, Resources.IdsNotFound_2, nameof(filter.Name), filter.Name)), null);
                    }
                    
                    var newVirtualServer = details.AddDiscoveryFilter(hypervisorDefinition.Name, filter.Category, filter.IsExcluded, null, false, null);
                    if (newVirtualServer is null) {
                        return (new ActionState(string.Format(CultureInfo.CurrentCulture, Resources.DuplicateFound_2, nameof(DiscoveryFilter), hypervisorDefinition.Name)), null);
                    }
                    return (null, newVirtualServer);
                // Any category not listed, including Machines, throws instead of returning an
                // error.
                default:
                    throw new InvalidOperationException(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Resources.NameNotSupported_1,
                            filter.Category)
                    );
            }
        }


        /// <summary>
        /// Hosted VMs are grouped by ServerName. Grouping uses exact string equality, so names that
        /// differ only in case form separate groups, even though each group's server lookup ignores
        /// case. For each server, one virtual-server filter is added and then the server's VMs are
        /// attached. The message state starts empty and collects per-VM problems.
        /// </summary>
        private (ActionState? addFilters, IList<DiscoveryFilter>? newDiscoveryFilters) AddFilters(CredentialUser credentialUser,IReadOnlyList<Models.HostedVirtualMachine> hostedVirtualMachines) {

            ActionState message = new ActionState();

            List<DiscoveryFilter> discoveryFilters = new List<DiscoveryFilter>();
        
            foreach (var grouping in from vm in hostedVirtualMachines
                     group vm by vm.ServerName) {
                // Every item in a grouping shares the key, so the first item's ServerName equals
                // grouping.Key.
                var serverName = grouping.First().ServerName;

                var hypervisorFacade = FindVirtualServerFacade(serverName);
                if (hypervisorFacade is null) {
                    // This early return drops any messages already collected. Virtual servers and
                    // VMs added for earlier groups remain on the group.
                    return (new ActionState(string.Format(CultureInfo.CurrentCulture, Resources.IdsNotFound_2, nameof(serverName), serverName)), null);
                }

                var virtualInventory = CreateVirtualImageDictionary(hypervisorFacade);

                // A vCenter server is recorded as VirtualServer; every other server type is
                // recorded as VirtualSystem. The result is added to the returned list without a
                // null check.
                var virtualServer = _managedGroupDetails.AddVirtualServer(hypervisorFacade.Name, hypervisorFacade.ServerType == VirtualManagementServerType.VCenter ? DiscoveryFilterType.VirtualServer : DiscoveryFilterType.VirtualSystem, null, false);
                discoveryFilters.Add(virtualServer);

                foreach (var candidateVm in grouping) {
                
                    // The inventory dictionary ignores case, so "/DC/vm/App" matches "/dc/vm/app".
                    if (!virtualInventory.TryGetValue(candidateVm.InventoryPath, out var inventoryItem)) {
                        message.Add(string.Format(CultureInfo.CurrentCulture, Resources.IdsNotFound_2, nameof(candidateVm.InventoryPath), candidateVm.InventoryPath));
                        continue;
                    }

                    // The system is built from the live inventory values rather than the request,
                    // with state Unknown and an empty array argument.
                    var hostedVirtualSystem = new HostedVirtualSystem(
                        inventoryItem.Name,
                        inventoryItem.Uuid,
                        Array.Empty<string>(),
                        inventoryItem.InventoryPath,
                        inventoryItem.VmxPath,
                        VirtualMachineState.Unknown,
                        virtualServer,
                        inventoryItem.IsTemplate,
                        credentialUser
                    );
                    
                    // A VM already on this server is reported as a duplicate and skipped, so it is
                    // not added twice.
                    if (virtualServer.HostedSystemExists(hostedVirtualSystem)) {
                        message.Add(string.Format(CultureInfo.CurrentCulture, Resources.DuplicateFound_2, nameof(candidateVm.InventoryPath), inventoryItem.InventoryPath));
                        continue;
                    }

                    var details = virtualServer.AddHostedVirtualSystem(hostedVirtualSystem);

                    details.Note = candidateVm.Note?.Trim();

                    // A supplied id sets the online credential, and an id missing from the map
                    // only adds a message while the VM stays added. With no id supplied, any
                    // online credentials are removed.
                    if (candidateVm.AdminCredentialId.HasValue) {

                        if (_credentialsById.TryGetValue(candidateVm.AdminCredentialId.Value, out var credential)) {
                            details.SetOnlineCredential(credential);
                        }
                        else {
                            message.Add(string.Format(CultureInfo.CurrentCulture, Resources.IdsNotFound_2, nameof(candidateVm.AdminCredentialId), candidateVm.AdminCredentialId));
                        }
                    }
                    else {
                        details.RemoveOnlineCredentials();
                    }
                }
            }

            return (message, discoveryFilters);
        }

        /// <summary>
        /// A HypervisorFacade contributes its own images. Any other facade is cast to
        /// VCenterFacade, so another type throws InvalidCastException, and the images of all its
        /// managed hypervisors are combined. Duplicate inventory paths that differ only in case
        /// make ToDictionary throw ArgumentException.
        /// </summary>
        private static Dictionary<string, VirtualImage> CreateVirtualImageDictionary(IVirtualServerFacade facade) {
            
            Dictionary<string, VirtualImage> virtualInventory;
            if (facade is HypervisorFacade hypervisor) {
                virtualInventory = hypervisor.HostedImages.ToDictionary(hyp => hyp.InventoryPath, StringComparer.OrdinalIgnoreCase);
            }
            else {
                virtualInventory = ((VCenterFacade)facade).ManagedHypervisors.SelectMany(hyp => hyp.HostedImages).ToDictionary(a => a.InventoryPath, StringComparer.OrdinalIgnoreCase);
            }

            return virtualInventory;
        }

        /// <summary>
        /// Only the requested name is trimmed; server names are compared as they are, ignoring
        /// case. Returns the first connectable match, or null when none matches.
        /// </summary>
        private IVirtualServerFacade? FindVirtualServerFacade(string name) {
            return _virtualInfrastructure.SelectConnectableVirtualServerModels()
                .FirstOrDefault(hyp => string.Equals(hyp.Name, name.Trim(), StringComparison.OrdinalIgnoreCase));
        }


        #endregion
    }
}
