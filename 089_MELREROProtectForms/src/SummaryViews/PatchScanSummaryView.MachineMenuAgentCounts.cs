using System.Collections.Generic;
using System.Linq;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.Protect.Forms.SummaryViews;

public sealed partial class PatchScanSummaryView
{
    /// <summary>
    /// Counts the selected machines that have an agent, and those whose agent's policy has the
    /// agent listen for the console, for the agent captions of the machine menu.
    /// </summary>
    private static (int AllAgentCount, int ListeningCount, bool HasAtLeastOneListening) GetMachineMenuItemsState(
        IReadOnlyCollection<Machine> machines, IReadOnlyDictionary<string, bool> policyNameToListeningAbilityMap)
    {
        var agents = machines.Where(machine => machine.HasAgent).ToArray();
        int listening = agents.Count(machine =>
        {
            string policyName = machine.AssignedAgentPolicy ?? machine.ReportedAgentPolicy;
            return policyName != null
                   && policyNameToListeningAbilityMap.TryGetValue(policyName, out bool isListening)
                   && isListening;
        });
        return (agents.Length, listening, listening > 0);
    }
}
