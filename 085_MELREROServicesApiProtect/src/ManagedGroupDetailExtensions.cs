/*
 * Turns data-layer machine group details and discovery filters into API model objects, with
 * localized names and hypermedia links built from the calling controller's URL helper.
 * ToDiscoveryFilter uses ToIncludeChild to keep the include-child flag only for OU filters, and it
 * gets its links from the model's own BuildLinks. ToMachineGroup derives an auto-update flag from
 * the system group order and uses the private BuildLinks. Both need a controller whose Url helper
 * can resolve the named routes.
 */
using System.Web.Http;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Data.Protect.Machines;
using MELRERO.Services.Api.Protect.Models;

namespace MELRERO.Services.Api.Protect
{
    internal static class ManagedGroupDetailExtensions
    {
        /// <summary>
        /// Credential ids are read through null-conditional Uid access, so a filter without
        /// administrative or container credentials gives null ids instead of throwing.
        /// </summary>
        internal static Models.DiscoveryFilter ToDiscoveryFilter(this Data.Protect.Machines.DiscoveryFilter filter, ApiController controller)
        {
            var name = DataLocalizedResources.ToLocalizedDiscoveryFilterName(filter.Name);
            var includeChild = ToIncludeChild(filter.Category, filter.IncludeChild);
            return new Models.DiscoveryFilter(filter.Id,
                name,
                filter.Category,
                filter.IsExcluded,
                new CredentialIds(filter.AdministrativeCredentials?.Uid, filter.ContainerCredentials?.Uid),
                filter.Note,
                includeChild,
                Models.DiscoveryFilter.BuildLinks(filter.GroupId, filter.Id, controller));
        }

        /// <summary>
        /// Only Ou filters keep the flag, so other types leave it out rather than report false. For
        /// example, Ou with true gives true, and any other type with true gives null.
        /// </summary>
        internal static bool? ToIncludeChild(DiscoveryFilterType filterType, bool includeChildOu)
        {
            if (filterType != DiscoveryFilterType.Ou)
                return null;
            return includeChildOu;
        }

        internal static MachineGroup ToMachineGroup(this ManagedGroupDetails detail, ApiController controller)
        {
            var name = DataLocalizedResources.ToLocalizedGroupName(detail.Name);
            // Auto-update is true only when the system group order is neither None nor
            // VirtualMachine.
            var autoUpdate = detail.SystemGroupOrder != ManagedGroupDefault.None &&
                             detail.SystemGroupOrder != ManagedGroupDefault.VirtualMachine;
            var credentialId = detail.GroupCredentials?.Uid;
            var links = BuildLinks(detail.Id, controller);
            // The enum cast maps by numeric value, so both ConnectionMethod enums must keep
            // matching values.
            return new MachineGroup((Models.ConnectionMethod)detail.ConnectionMethod,
                detail.Creator,
                credentialId,
                detail.Description,
                detail.System,
                autoUpdate,
                detail.Id,
                name,
                detail.Path,
                detail.ServerFilter,
                links);
        }

        private static Links BuildLinks(int id, ApiController controller)
        {
            // Each href is resolved from a named route, with the group id as its only route value.
            var selfHref = controller.Url.Link("v1.0_MachineGroups_Id", new {id});
            var usedByHref = controller.Url.Link("v1.0_MachineGroups_UsedBy", new {id});
            var discoveryFiltersHref = controller.Url.Link("v1.0_MachineGroups_Id_DiscoveryFilters", new {id});
            var virtualMachineDiscoveryFiltersHref = controller.Url.Link(
                "v1.0_MachineGroups_Id_VirtualMachineDiscoveryFilters", new {id});
            // The keys here are the relation names that clients see: self, discoveryfilters,
            // virtualmachinediscoveryfilters and usedby.
            return new Links
            {
                {
                    "self", new Link(selfHref)
                },
                {
                    "discoveryfilters", new Link(discoveryFiltersHref)
                },
                {
                    "virtualmachinediscoveryfilters",
                    new Link(virtualMachineDiscoveryFiltersHref)
                },
                {
                    "usedby", new Link(usedByHref)
                }
            };
        }
    }
}
