/*
 * Describes one machine for Wake-on-LAN: its id, name, type, IP address and the network
 * specifications used to reach it. The full constructor requires either a name or an IP address,
 * plus a non-null specification list. The short constructor takes only an id and a non-empty name
 * and leaves the other fields at their defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MELRERO.Core;
using MELRERO.Engines.Client.Properties;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Engines.Client.Power
{
    [Serializable]
    public sealed class WakeOnLanMachine
    {
        public WakeOnLanMachine(int machineId, string machineName, MachineType machineType, IPAddress ipAddress, IEnumerable<WakeOnLanSpecification> wakeOnLanInfo)
        {
            // The IP address is only required when the name is null or empty. An empty name with a
            // null address throws with the ValidMachineNameOrIPAddress message, while a named
            // machine may have no address.
            if (string.IsNullOrEmpty(machineName))
                Argument.NotNull(ipAddress, "ipAddress", Resources.ValidMachineNameOrIPAddress);
            Argument.NotNull(wakeOnLanInfo, "wakeOnLanInfo");
            this._machineId = machineId;
            this._machineType = machineType;
            this._name = machineName;
            this._ipAddress = ipAddress;
            this._wakeOnLanSpecifications = wakeOnLanInfo.ToArray<WakeOnLanSpecification>();
        }

        /// <summary>
        /// Built this way, IPAddress and WakeOnLanSpecifications return null and MachineType holds
        /// its default value.
        /// </summary>
        public WakeOnLanMachine(int machineId, string machineName)
        {
            Argument.NotNullOrEmpty(machineName, "machineName");
            this._machineId = machineId;
            this._name = machineName;
        }

        public IPAddress IPAddress
        {
            get
            {
                return this._ipAddress;
            }
        }

        public int MachineId
        {
            get
            {
                return this._machineId;
            }
        }

        public MachineType MachineType
        {
            get
            {
                return this._machineType;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
        }

        public IReadOnlyList<WakeOnLanSpecification> WakeOnLanSpecifications
        {
            get
            {
                return this._wakeOnLanSpecifications;
            }
        }

        private readonly IPAddress _ipAddress;

        private readonly int _machineId;

        private readonly MachineType _machineType;

        private readonly string _name;

        private readonly WakeOnLanSpecification[] _wakeOnLanSpecifications;
    }
}
