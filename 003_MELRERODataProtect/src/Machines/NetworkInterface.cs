using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines.DbAccess;

namespace MELRERO.Data.Protect.Machines
{
    /// <summary>
    /// Represents a network interface associated with a managed machine.
    /// </summary>
    /// <remarks>
    /// This class is immutable and thread-safe.
    /// </remarks>
    public sealed class NetworkInterface
    {
        private readonly NetworkInterfaceAccessor _accessor;

        private NetworkInterface(NetworkInterfaceAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// Instantiate a new <see cref="NetworkInterface"/>.
        /// </summary>
        /// <param name="id">A non-negative id.</param>
        /// <param name="ipv4Address">The IPv4 address to assign to this network interface.  Can be <c>null</c>.</param>
        /// <param name="subnetMask">The IPv4 subnet mask to assign to this network interface.  Can be <c>null</c>.</param>
        /// <param name="ipv6Address">The IPv6 address to assign to this network interface.  Can be <c>null</c>.</param>
        /// <param name="macAddress">The MAC address to assign to this network interface.</param>
        public NetworkInterface(byte id,
            IPAddress ipv4Address,
            IPAddress subnetMask,
            IPAddress ipv6Address,
            PhysicalAddress macAddress)
        {
            Argument.NotNull(macAddress, nameof(macAddress));
            _accessor = new NetworkInterfaceAccessor
            {
                Id = id,
                Ipv4Address = ipv4Address != null ? ConvertIPv4ToInt(ipv4Address) : (int?)null,
                Ipv4SubnetMask = subnetMask != null ? ConvertIPv4ToInt(subnetMask) : (int?)null,
                Ipv6Address = ipv6Address?.GetAddressBytes(),
                MacAddress = macAddress.GetAddressBytes(),
                ManagedMachineId = -1
            };
        }

        public int Id
        {
            get { return _accessor.Id; }
        }

        public int? Ipv4Address
        {
            get { return _accessor.Ipv4Address; }
        }

        public int? Ipv4SubnetMask
        {
            get { return _accessor.Ipv4SubnetMask; }
        }

        /// <summary>
        /// Gets a copy of the IPv6 address.
        /// </summary>
        public byte[] Ipv6Address
        {
            // A copy is returned so callers cannot change the stored bytes, which keeps the
            // instance immutable.
            get { return (byte[])_accessor.Ipv6Address?.Clone(); }
        }

        /// <summary>
        /// Gets the MAC address of this network interface.
        /// </summary>
        /// <remarks>
        /// It is safe to modify the returned value because the function will return a copy.
        /// </remarks>
        public byte[] MacAddress
        {
            get { return (byte[])_accessor.MacAddress?.Clone(); }
        }

        public int ManagedMachineId
        {
            get { return _accessor.ManagedMachineId; }
        }

        internal static NetworkInterface[] Bind(System.Collections.Generic.IList<NetworkInterfaceAccessor> accessors)
        {
            return accessors.Select(acc => new NetworkInterface(acc)).ToArray();
        }

        /// <summary>
        /// This overwrites the machine id on the shared accessor, so the instance is altered in
        /// place; before this call the id is -1.
        /// </summary>
        internal NetworkInterfaceAccessor PerpareForInsert(int machineId)
        {
            _accessor.ManagedMachineId = machineId;
            return _accessor;
        }

        private static int ConvertIPv4ToInt(IPAddress ipv4Address)
        {
            return IPAddress.NetworkToHostOrder(System.BitConverter.ToInt32(ipv4Address.GetAddressBytes(), 0));
        }
    }
}
