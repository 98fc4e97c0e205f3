using System.Net;
using MELRERO.Core;
using ServerFilterTypes = MELRERO.Data.Protect.Machines.ServerFilterTypes;

namespace MELRERO.Engines.MachineResolver
{
    /// <summary>
    /// Object that determines whether a resolved machine should be excluded from resolved results.
    /// </summary>
    public sealed class ServerFilterExcluder : IExcluder
    {
        private readonly ServerFilterTypes _includeServerTypes;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerFilterExcluder"/> class.
        /// </summary>
        /// <param name="serverFilterTypes">The flags by which <see cref="RealMachine"/> entities must match one or more flags to be included in the results.</param>
        public ServerFilterExcluder(ServerFilterTypes serverFilterTypes)
        {
            _includeServerTypes = serverFilterTypes;
        }

        /// <summary>
        /// Gets the flags by which <see cref="RealMachine"/> entities must match one or more flags to be included in the results.
        /// </summary>
        public ServerFilterTypes ServerFilterTypes => _includeServerTypes;

        /// <summary>
        /// Evaluates whether a machine with the given machine name should be excluded from resolution.
        /// </summary>
        /// <returns>True if the entity should be excluded, otherwise False</returns>
        /// <remarks>This method always returns false, because the machine name filter is already in effect at the container level.</remarks>
        /// <param name="machineName">Machine name.</param>
        public bool ExcludeMachine(string machineName)
        {
            return false;
        }

        /// <summary>
        /// Evaluates whether a machine with the given domain name should be excluded from resolution.
        /// </summary>
        /// <returns>True if the entity should be excluded, otherwise False</returns>
        /// <remarks>This method always returns false, because the domain name filter is already in effect at the container level.</remarks>
        public bool ExcludeDomain(string domainName)
        {
            return false;
        }

        /// <summary>
        /// Evaluates whether a machine with the given IP Address should be excluded from resolution.
        /// </summary>
        /// <returns>True if the entity should be excluded, otherwise False</returns>
        /// <remarks>This method always returns false, because the IP Address filter is already in effect at the container level.</remarks>
        public bool ExcludeIPAddress(IPAddress address)
        {
            return false;
        }

        /// <summary>
        /// Evaluates whether a machine with the given machine name should be excluded from wildcard resolution.
        /// </summary>
        /// <returns>True if the entity should be excluded, otherwise False</returns>
        /// <remarks>This method always returns false, because the machine name filter is already in effect at the container level.</remarks>
        /// <param name="machine">Resolved machine instance.</param>
        public bool ExcludeRealMachine(RealMachine machine)
        {
            return false;
        }

        /// <summary>
        /// Evaluates whether a machine with the given machine name should be excluded from the resolution results.
        /// </summary>
        /// <returns>True if the entity should be removed, otherwise False</returns>
        /// <param name="machine">Resolved machine instance.</param>
        public bool FilterRealMachine(RealMachine machine)
        {
            Argument.NotNull(machine, nameof(machine));

            // A machine is filtered out when it shares none of the configured flags; a filter of
            // None removes every machine.
            return (machine.ServerTypes & _includeServerTypes) == default(ServerFilterTypes);
        }
    }
}
