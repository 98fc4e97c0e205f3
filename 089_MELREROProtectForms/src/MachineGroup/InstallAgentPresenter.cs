/*
 * Picks the machine group members that may receive an agent and shows the InstallAgent dialog for
 * them. AgentInstallationAllowed is both the public check and the filter used before the dialog
 * opens. Only PhysicalSystem members qualify, judged by their filter category. For Generic
 * filters, the GroupId also counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MELRERO.Data.Protect.Machines;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.Protect.Forms.MachineGroup
{
    internal static class InstallAgentPresenter
    {
        /// <summary>
        /// Anything that is not a PhysicalSystem is refused. A Generic filter qualifies only when
        /// its GroupId is 1 or 2, and unlisted categories fall through to false.
        /// </summary>
        internal static bool AgentInstallationAllowed(ManagedGroupMember filter)
        {
            var system = filter as PhysicalSystem;
            if (system is null)
            {
                return false;
            }
            switch (system.Data.Category)
            {
                case DiscoveryFilterType.MachineName:
                case DiscoveryFilterType.IpAddress:
                case DiscoveryFilterType.Range:
                case DiscoveryFilterType.Subnet:
                case DiscoveryFilterType.Domain:
                    return true;
                case DiscoveryFilterType.Generic:
                    return IsMyMachine(system.Data) || IsMyDomain(system.Data);
                default:
                    return false;
            }
        }

        /// <summary>
        /// The dialog is modal, so InstallationArguments is read after the user closes it but
        /// before the using block disposes the dialog.
        /// </summary>
        internal static UnmanagedMachinesActionMessage ExpandFiltersForConfirmation(IWin32Window owner, ManagedGroupDetails machineGroup,
            IReadOnlyCollection<ManagedGroupMember> machineGroupMembersForAgentInstallation)
        {
            UnmanagedMachinesActionMessage returnMessage;
            var supportedFilters = RemoveUnsupportedDiscoveryFilters(machineGroupMembersForAgentInstallation);
            using (var installAgentDialog = new InstallAgent(machineGroup, supportedFilters))
            {
                installAgentDialog.ShowDialog(owner);
                returnMessage = installAgentDialog.InstallationArguments;
            }

            return returnMessage;
        }

        private static bool IsMyDomain(DiscoveryFilter df)
        {
            return df != null && df.Category == DiscoveryFilterType.Generic && df.GroupId == 2;
        }

        private static bool IsMyMachine(DiscoveryFilter df)
        {
            return df != null && df.Category == DiscoveryFilterType.Generic && df.GroupId == 1;
        }

        /// <summary>
        /// An empty input returns a shared empty array. Otherwise the order is kept. OfType only
        /// changes the element type here, because the Where step has already dropped every
        /// non-PhysicalSystem member.
        /// </summary>
        private static DiscoveryFilter[] RemoveUnsupportedDiscoveryFilters(IReadOnlyCollection<ManagedGroupMember> machineGroupMembersForAgentInstallation)
        {
            if (machineGroupMembersForAgentInstallation.IsEmpty())
            {
                return Array.Empty<DiscoveryFilter>();
            }

            return machineGroupMembersForAgentInstallation
                .Where(AgentInstallationAllowed)
                .OfType<PhysicalSystem>()
                .Select(system => system.Data)
                .ToArray();
        }
    }
}
