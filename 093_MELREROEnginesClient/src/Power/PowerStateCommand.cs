/*
 * Describes a power state action to apply to machines chosen by machine groups and container
 * resolution results, with a receiver URI, a global exclusion flag and a connection timeout. It is
 * [Serializable] instead of a data contract, so serializers that honour that attribute take every
 * private field. The constructor checks and copies the inputs, and the getters return the stored
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Interfaces.Engines;

namespace MELRERO.Engines.Client.Power
{
    [Serializable]
    public sealed class PowerStateCommand
    {
        /// <summary>
        /// name must be non-empty, and machineGroups, containerResults and receiverLocation must be
        /// non-null. The two lists may be empty, and the action, flag and timeout are stored
        /// without checks.
        /// </summary>
        public PowerStateCommand(string name, IEnumerable<ResolvableMachineGroup> machineGroups, IEnumerable<ResolutionResultDto> containerResults, PowerStateAction action, bool useGlobalExclusion, Uri receiverLocation, TimeSpan connectionTimeout)
        {
            Argument.NotNullOrEmpty(name, "name");
            Argument.NotNull(machineGroups, "machineGroups");
            Argument.NotNull(containerResults, "containerResults");
            Argument.NotNull(receiverLocation, "receiverLocation");
            // ToArray copies both sequences, so the command keeps the groups and results as they
            // were when it was built.
            this._containerResults = containerResults.ToArray<ResolutionResultDto>();
            this._name = name;
            this._machineGroups = machineGroups.ToArray<ResolvableMachineGroup>();
            this._action = action;
            this._useGlobalExclusion = useGlobalExclusion;
            this._receiverUri = receiverLocation;
            this._connectionTimeout = connectionTimeout;
        }

        public PowerStateAction Action
        {
            get
            {
                return this._action;
            }
        }

        public TimeSpan ConnectionTimeout
        {
            get
            {
                return this._connectionTimeout;
            }
        }

        public IReadOnlyList<ResolutionResultDto> ContainerResults
        {
            get
            {
                return this._containerResults;
            }
        }

        public IReadOnlyList<ResolvableMachineGroup> MachineGroups
        {
            get
            {
                return this._machineGroups;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
        }

        public Uri ReceiverUri
        {
            get
            {
                return this._receiverUri;
            }
        }

        public bool UseGlobalExclusion
        {
            get
            {
                return this._useGlobalExclusion;
            }
        }

        private readonly PowerStateAction _action;

        private readonly TimeSpan _connectionTimeout;

        private readonly ResolutionResultDto[] _containerResults;

        private readonly ResolvableMachineGroup[] _machineGroups;

        private readonly string _name;

        private readonly Uri _receiverUri;

        private readonly bool _useGlobalExclusion;
    }
}
