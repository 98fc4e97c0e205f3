/*
 * Converts loaded group details into the module's MachineGroup. The group's own discovery filters
 * and one entry per hosted virtual system become DiscoveryFilter objects and are joined with
 * Union. The stored group name is localized, and credential objects are reduced to their names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;

namespace MELRERO.PSModule.Protect.MachineGroups
{
    internal static class ManagedGroupDetailExtensions
    {
        internal static MachineGroup ToMachineGroup(this ManagedGroupDetails detail)
        {
            IEnumerable<DiscoveryFilter> source = detail.SelectHostedVirtualServers().SelectMany(server => server.HostedVirtualSystems).Select(ToDiscoveryFilter);

            // Union keeps plain filters first, then virtual systems, and drops items that
            // DiscoveryFilter's equality treats as equal.
            DiscoveryFilter[] discoveryFilters = detail.SelectDiscoveryFilters().Select(ToDiscoveryFilter).Union(source).ToArray();

            string localizedGroupName = DataLocalizedResources.ToLocalizedGroupName(detail.Name);

            // True only when SystemGroupOrder is neither None nor AutoDiscovery.
            bool isUserGroup = detail.SystemGroupOrder != ManagedGroupDefault.None && detail.SystemGroupOrder != ManagedGroupDefault.AutoDiscovery;

            string endpointCredential = detail.GroupCredentials?.Name;

            return new MachineGroup((ConnectionMethod)detail.ConnectionMethod, detail.Creator, endpointCredential, detail.Description, detail.System, isUserGroup, detail.Id, localizedGroupName, detail.Path, discoveryFilters);
        }

        private static DiscoveryFilter ToDiscoveryFilter(Data.Protect.Machines.DiscoveryFilter filter)
        {
            return new DiscoveryFilter(filter.Id, filter.Name, filter.Category, filter.IsExcluded, filter.AdministrativeCredentials?.Name, filter.ContainerCredentials?.Name, filter.Note);
        }

        private static DiscoveryFilter ToDiscoveryFilter(HostedVirtualSystem hostedVm)
        {
            // Builds the name as "vm: host", trimming only the host name; for example, Name web01
            // and EsxServerName " esx7 " give "web01: esx7". The entry has category Esx|Vm, is
            // never excluded, and gets id 0 when no filter id is stored.
            return new DiscoveryFilter(hostedVm.DiscoveryFilterId.GetValueOrDefault(), hostedVm.Name + ": " + hostedVm.EsxServerName.Trim(), DiscoveryFilterType.Esx | DiscoveryFilterType.Vm, false, hostedVm.OnlineCredential?.Name, hostedVm.HostingServer.ServerCredentials?.Name, hostedVm.Note);
        }
    }
}
