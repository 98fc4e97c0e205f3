/*
 * Presents stored agent-installation records as read-only objects. They are created only through
 * Bind, which wraps each record in turn, so each property reads straight from its record. State
 * exposes the stored status as AgentInstallState.
 */
using System; using System.Linq; using System.Net; using System.Net.NetworkInformation; using MELRERO.Agent.Common;using MELRERO.Data.Services.Agents.DbAccess;using MELRERO.Data.Services.Machines;
using MELRERO.Data.Services.Machines.DbAccess;using MELRERO.Engines;
namespace MELRERO.Data.Services.Agents
{
    public sealed class AgentInstallStatus
    {
        #region Properties

        public Guid InstallPackage
        {
            get { return _accessor.InstallPackage; }
        }

        public string MachineName
        {
            get { return _accessor.MachineName; }
        }

        public AgentInstallState State
        {
            // The raw status is cast without a range check, so an unknown stored value becomes an
            // undefined enum value.
            get { return (AgentInstallState)_accessor.Status; }
        }

        #endregion Properties

        /// <summary>
        /// Translate an array of AgentInstallStatusAccessors from the provider new model into an array of AgentInstallStatus.
        /// </summary>
        internal static AgentInstallStatus[] Bind(System.Collections.Generic.IEnumerable<AgentInstallStatusAccessor> accessors)
        {
            // Enumerates the input eagerly into an array; an empty input gives an empty array.
            return accessors.Select(acc => new AgentInstallStatus(acc)).ToArray();
        }

        private AgentInstallStatus(AgentInstallStatusAccessor accessor)
        {
            _accessor = accessor;
        }

        private readonly AgentInstallStatusAccessor _accessor;
    }
}
