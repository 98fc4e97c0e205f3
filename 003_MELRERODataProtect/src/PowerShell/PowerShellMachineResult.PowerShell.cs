/*
 * Presents one machine's outcome for a PowerShell run as a read-only view over a database accessor
 * row. Every property reads straight from that row except the IP address, which is built once in
 * the constructor. Bind turns a list of rows into an array of results, one per row and in the same
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MELRERO.Core;
using MELRERO.Data.Protect.PowerShell.DbAccess;

namespace MELRERO.Data.Protect.PowerShell
{
    public sealed class PowerShellMachineResult
    {
        private readonly PowerShellMachineResultAccessor _accessor;
        private readonly IPAddress _ipAddress;

        internal PowerShellMachineResult(PowerShellMachineResultAccessor accessor)
        {
            _accessor = accessor;
            // A null stored address leaves IPAddress null; otherwise the bytes are parsed here,
            // and IPAddress throws unless they number 4 for IPv4 or 16 for IPv6.
            if (accessor.LastKnownIPAddress != null)
            {
                _ipAddress = new IPAddress(_accessor.LastKnownIPAddress);
            }
        }

        public string DisplayResult
        {
            get { return _accessor.DisplayResult; }
        }

        public string Domain
        {
            get { return _accessor.Domain; }
        }

        public System.DateTime Ended
        {
            get { return _accessor.Ended; }
        }

        public int Id
        {
            get { return _accessor.Id; }
        }

        public IPAddress IPAddress
        {
            get { return _ipAddress; }
        }

        public string MachineGroupName
        {
            get { return _accessor.MachineGroupName; }
        }

        public int MachineId
        {
            get { return _accessor.MachineId; }
        }

        public string MachineName
        {
            get { return _accessor.MachineName; }
        }

        public int PowerShellRunId
        {
            get { return _accessor.PowerShellRunId; }
        }

        public string ResultFolder
        {
            get { return _accessor.ResultFolder; }
        }

        /// <summary>
        /// LINQ Select throws on a null list; an empty list yields an empty array.
        /// </summary>
        internal static PowerShellMachineResult[] Bind(IList<PowerShellMachineResultAccessor> powerShellResultAccessors)
        {
            return powerShellResultAccessors.Select(accessor => new PowerShellMachineResult(accessor)).ToArray();
        }
    }
}
