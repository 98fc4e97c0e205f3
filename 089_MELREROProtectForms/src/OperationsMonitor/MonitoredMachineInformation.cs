/*
 * Holds the agent and machine records from one reload, both keyed by managed machine id, so the
 * presenter can look up each item's machine and agent.
 */
namespace MELRERO.Protect.Forms.OperationsMonitor
{
    using System.Collections.Generic;
    using MELRERO.Core.Collections.Generic;
    using MELRERO.Data.Services.Agents;
    using MELRERO.UI.Controllers.Machines;

    internal sealed class MonitoredMachineInformation
    {
        private readonly IReadOnlyDictionary<int, Agent> _agents;
        private readonly IReadOnlyDictionary<int, Machine> _machines;

        internal MonitoredMachineInformation(
            IReadOnlyDictionary<int, Agent> agents,
            IReadOnlyDictionary<int, Machine> machines)
        {
            this._agents = agents;
            this._machines = machines;
        }

        /// <summary>
        /// Both finders return the default for an absent id, which callers treat as not loaded.
        /// </summary>
        internal Agent FindAgent(int id)
        {
            return this._agents.GetValueOrDefault(id);
        }

        internal Machine FindMachine(int id)
        {
            return this._machines.GetValueOrDefault(id);
        }
    }
}
