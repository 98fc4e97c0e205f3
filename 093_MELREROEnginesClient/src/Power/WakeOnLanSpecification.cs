/*
 * Holds one network target for a Wake-on-LAN packet: an IPv4 or IPv6 address, a subnet mask that
 * applies only to IPv4, and the MAC address kept as raw bytes. The constructor throws on input
 * that breaks these rules. IsValid applies the same rules without throwing, so callers can test
 * values first.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using MELRERO.Core;
using MELRERO.Engines.Client.Properties;

namespace MELRERO.Engines.Client.Power
{
    [Serializable]
    public sealed class WakeOnLanSpecification
    {
        public WakeOnLanSpecification(IPAddress ipAddress, IPAddress subnetMask, PhysicalAddress macAddress)
        {
            Argument.NotNull(ipAddress, "ipAddress");
            Argument.NotNull(macAddress, "macAddress");
            // Any address family other than IPv4 or IPv6 is rejected. For IPv4 the mask is
            // required and must itself be IPv4.
            if (ipAddress.AddressFamily != AddressFamily.InterNetwork && ipAddress.AddressFamily != AddressFamily.InterNetworkV6)
                throw new ArgumentException(Resources.IPAddressMustBeIPv4OrIPv6, "ipAddress");
            if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
            {
                Argument.NotNull(subnetMask, "subnetMask");
                if (subnetMask.AddressFamily != AddressFamily.InterNetwork)
                    throw new ArgumentException(Resources.SubnetMaskMustBeIPv4, "subnetMask");
            }
            this._ipAddress = ipAddress;
            // For IPv6 any supplied mask is discarded, so SubnetMask returns null for an IPv6
            // address.
            this._subnetMask = ipAddress.AddressFamily == AddressFamily.InterNetworkV6 ? null : subnetMask;
            this._macAddress = macAddress.GetAddressBytes();
        }

        public IPAddress IPAddress
        {
            get
            {
                return this._ipAddress;
            }
        }

        public PhysicalAddress MacAddress
        {
            get
            {
                // A new PhysicalAddress is built from the stored bytes on each read.
                return new PhysicalAddress(this._macAddress);
            }
        }

        public IPAddress SubnetMask
        {
            get
            {
                return this._subnetMask;
            }
        }

        public static bool IsValid(IPAddress ipAddress, IPAddress subnetMask, PhysicalAddress macAddress)
        {
            if (ipAddress == null)
                return false;
            if (macAddress == null)
                return false;
            if (ipAddress.AddressFamily != AddressFamily.InterNetwork && ipAddress.AddressFamily != AddressFamily.InterNetworkV6)
                return false;
            if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
            {
                // A null mask makes the ?. operator yield null, which differs from InterNetwork,
                // so an IPv4 address with no mask returns false here.
                if (subnetMask?.AddressFamily != AddressFamily.InterNetwork)
                    return false;
            }
            return true;
        }

        private readonly IPAddress _ipAddress;

        private readonly byte[] _macAddress;

        private readonly IPAddress _subnetMask;
    }
}
