/*
 * Read-only view of one managed-machine row, adding the resolved operating system name and service
 * pack and the last known IP address. Most properties read straight through to the wrapped
 * accessor; the OS fields and the address are fixed at construction.
 */
#region

using System;
using System.Net;
using MELRERO.Data.Services.Machines.DbAccess;

#endregion

namespace MELRERO.Data.Services.Machines
{
    public sealed class Machine
    {
        #region Constructors

        internal Machine(ManagedMachinesAccessor machineAccessor, OperatingSystemAccessor osAccessor, OperatingSystemAccessor agentOSAccessor)
        {
            _machineAccessor = machineAccessor;

            // The machine's own OS wins; the agent OS is used only when that is null, and with
            // neither, both OS fields stay null.
            if(osAccessor != null)
            {
                _osName = osAccessor.Name;
                _osServicePack = osAccessor.ServicePack;
            }
            else if(agentOSAccessor != null)
            {
                _osName = agentOSAccessor.Name;
                _osServicePack = agentOSAccessor.ServicePack;
            }

            // Without a recorded address, IPAddress stays null.
            if(machineAccessor.LastKnownIPAddress != null)
            {
                _ipAddress = new IPAddress(machineAccessor.LastKnownIPAddress);
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Unchecked cast: a stored number outside the enum's defined values still converts without
        /// error.
        /// </summary>
        public ConnectionMethod ConnectionMethod => (ConnectionMethod) _machineAccessor.ConnectionMethod;

        public string DnsName => _machineAccessor.DnsName;

        public int Id => _machineAccessor.MmKey;

        public IPAddress IPAddress => _ipAddress;

        public int? LanguageId => _machineAccessor.Language;

        public string Name => _machineAccessor.Name;
        
        public string NetBiosDomain => _machineAccessor.Domain;

        public Guid? NixOSId => _machineAccessor.NixOSId;

        public string OperatingSystemName => _osName;

        public string OperatingSystemServicePack => _osServicePack;

        public int PlatformId => _machineAccessor.PlatformId;

        private readonly IPAddress _ipAddress;
        private readonly ManagedMachinesAccessor _machineAccessor;
        private readonly string _osName;
        private readonly string _osServicePack;

        #endregion
    }
}
