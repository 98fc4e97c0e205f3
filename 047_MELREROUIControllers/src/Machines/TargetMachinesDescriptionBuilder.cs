/*
 * Turns a selection of target machines, machine groups and hypervisors into one short display
 * string. BuildStringSummaryAsync picks the wording by which kinds are present. An empty selection
 * gives a no-machines text, two or more kinds give one combined count summary, and a single kind
 * goes to a helper that names the one item or counts several. Only the machine-group helper and
 * FindMachineCountDisplayTextAsync fetch data, through MachineGroupController and
 * MachineController. The other helpers use data already held in TargetMachines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Virtual;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Builds the string summary of the selected <see cref="TargetMachines"/>
    /// </summary>
    public static class TargetMachinesDescriptionBuilder
    {
        /// <summary>
        /// Returns a string representation of the <paramref name="targetMachines"/>
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="targetMachines"/> is <see langword="null"/>.</exception>
        public static async Task<string> BuildStringSummaryAsync(TargetMachines targetMachines)
        {
            Argument.NotNull(targetMachines, nameof(targetMachines));

            // Checked first, so an empty selection never reaches the count tests.
            if (targetMachines.IsEmpty)
                return Properties.Resources.NoMachines;

            // Together, the three pairwise tests mean that at least two of the three kinds are
            // non-empty. Example: 2 groups, 0 hypervisors and 5 machines format
            // TargetMachineSummary_3 with 2, 0 and 5, in that order.
            if ((targetMachines.MachineGroupIds.Length > 0 && targetMachines.ManagedMachineIds.Length > 0) ||
                (targetMachines.Hypervisors.Count > 0 && targetMachines.ManagedMachineIds.Length > 0) ||
                (targetMachines.MachineGroupIds.Length > 0 && targetMachines.Hypervisors.Count > 0))
            {
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.TargetMachineSummary_3,
                    targetMachines.MachineGroupIds.Length, targetMachines.Hypervisors.Count, targetMachines.ManagedMachineIds.Length);
            }

            if (targetMachines.MachineGroupIds.Length > 0)
                return await FindMachineGroupCountDisplayTextAsync(targetMachines.MachineGroupIds).ConfigureAwait(false);


            // The branch is chosen by the id count, but the text is built from the Machine
            // objects, which carry the machine names.
            if (targetMachines.ManagedMachineIds.Length > 0)
                return FindMachineCountDisplayText(targetMachines.Machines);

            if (targetMachines.Hypervisors.Count > 0)
                return FindHypervisorCountDisplayText(targetMachines.Hypervisors);

            //Silent failure until user can go no further.
            return Properties.Resources.Unknown;
        }

        /// <summary>
        /// Returns a string representation of the <paramref name="machines"/>
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="machines"/> is <see langword="null"/>.</exception>
        internal static Task<string> BuildStringSummaryAsync(IReadOnlyCollection<Machine> machines)
        {
            // Wraps the machines in TargetMachines so that the same selection rules apply.
            return BuildStringSummaryAsync(new TargetMachines(machines));
        }

        /// <summary>
        /// Only a single id causes a lookup. Example: [7] with no machine found gives
        /// MachineNotAvailable_1 formatted with 7. [3, 8, 9] gives XMachines_1 formatted with 3,
        /// without any lookup.
        /// </summary>
        internal static async Task<string> FindMachineCountDisplayTextAsync(int[] machineIds, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNull(machineIds, nameof(machineIds));

            if (machineIds.Length == 0)
                return Properties.Resources.NoMachines;


            if (machineIds.Length == 1)
            {
                IReadOnlyList<Machine> machines = await MachineController.FindMachinesAsync(machineIds.ToHashSet(), eventAggregator, cancellationToken).ConfigureAwait(false);
                return (machines.Count == 0) ?
                    string.Format(CultureInfo.CurrentCulture, MELRERO.UI.Controllers.Properties.Resources.MachineNotAvailable_1, machineIds[0]) :
                    machines[0].MachineName;
            }

            return string.Format(CultureInfo.CurrentCulture, MELRERO.UI.Controllers.Properties.Resources.XMachines_1, machineIds.Length);
        }

        private static string FindHypervisorCountDisplayText(IReadOnlyList<Hypervisor> hypervisors)
        {
            if (hypervisors.Count == 0)
                return Properties.Resources.NoHypervisors;

            // One hypervisor is shown by name; two or more are shown as a count.
            if (hypervisors.Count == 1)
                return hypervisors[0].Name;

            return string.Format(CultureInfo.CurrentCulture, MELRERO.UI.Controllers.Properties.Resources.XHypervisors_1, hypervisors.Count);
        }

        private static string FindMachineCountDisplayText(IReadOnlyList<Machine> targetMachines)
        {
            if (targetMachines.Count == 0)
                return Properties.Resources.NoMachines;

            // A single machine is shown by its MachineName rather than by a count.
            if (targetMachines.Count == 1)
                return targetMachines[0].MachineName;

            return string.Format(CultureInfo.CurrentCulture, MELRERO.UI.Controllers.Properties.Resources.XMachines_1, targetMachines.Count);
        }

        private static async Task<string> FindMachineGroupCountDisplayTextAsync(IReadOnlyList<int> machineGroupIds)
        {
            if (machineGroupIds.Count == 0)
                return Properties.Resources.NoMachineGroups;

            if (machineGroupIds.Count == 1)
            {
                // Uses CancellationToken.None, so the lookup for a single group cannot be
                // cancelled by the caller. A group that is not found is shown with its id.
                ManagedGroupDetails? machineGroup = await MachineGroupController.FindDetailsByIdAsync(machineGroupIds[0], CancellationToken.None).ConfigureAwait(false);
                return machineGroup is null ?
                    string.Format(CultureInfo.CurrentCulture, MELRERO.UI.Controllers.Properties.Resources.MachineGroupNotAvailable_1, machineGroupIds[0]) :
                    machineGroup.ToMachineGroupName();
            }

            return string.Format(CultureInfo.CurrentCulture, MELRERO.UI.Controllers.Properties.Resources.XMachineGroups_1, machineGroupIds.Count);
        }
    }
}
