using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Deployment;
using MELRERO.Deployment.Distribution;
using MELRERO.Engines.Client.Power;
using MELRERO.Engines.Workflow.Properties;
using VMware.Vim;

namespace MELRERO.Engines.Workflow.Power
{
    internal sealed class WakeOnLanInfo
    {
        // Wait one minute for the action to finish.
        static readonly TimeSpan _statusWatchTimeout = TimeSpan.FromMinutes(1);

        private readonly DeploymentContext _deploymentContext;
        private readonly int _machineId;
        private readonly PhysicalTarget _physicalTarget;
        private readonly IReadOnlyCollection<WakeOnLanSpecification> _wakeOnLanSpecification;

        private WakeOnLanInfo(string machineName, string connectionName, int managedMachineId, Credential credential, Guid deploymentId, IReadOnlyCollection<WakeOnLanSpecification> wakeOnLanInfo)
        {
            _machineId = managedMachineId;
            _wakeOnLanSpecification = wakeOnLanInfo;
            // The resolved connection name is passed where the constructor names the machine, and
            // the address text where it names the connection.
            _physicalTarget = new PhysicalTarget(connectionName, machineName, credential);

            var deploymentProperties = new PropertyBag();
            deploymentProperties.AddOrUpdate("MachineName", machineName);
            deploymentProperties.AddOrUpdate("ManagedMachineId", managedMachineId);

            _deploymentContext = new DeploymentContext(deploymentId, STEnvironment.DataFilesDirectory, deploymentProperties);
            // Status watching gives up after one minute.
            _deploymentContext.StatusWatchTimeout = _statusWatchTimeout;
        }

        internal DeploymentContext DeploymentContext
        {
            get { return _deploymentContext; }
        }

        /// <summary>
        /// A low level 'send it to any machine' solution.
        /// </summary>
        /// <exception cref="RemotePowerStateException">If the node name is missing.</exception>
        internal void ChangePowerState()
        {
                // If not known IP-address or FQDN - give it up, do it manually.
                if (string.IsNullOrEmpty(_physicalTarget.NodeName))
                {
                    // Without a name or address there is nothing to target, so the machine is
                    // rejected before any packet is sent.
                    throw new RemotePowerStateException(string.Format(CultureInfo.CurrentCulture, Resources.NoNameOrAddressForMachine_1, _machineId));
                }

                TrySendWakeOnLan(_physicalTarget.IsLocal);
        }

        /// <summary>
        /// Attempts to create the WakeOnLanInformation.
        /// </summary>
        /// <param name="machineName">The machines hostname e.g. a FQDN.</param>
        /// <param name="machineId">The machine id of the system.</param>
        /// <param name="deploymentId">An Unique identifier for this job.</param>
        /// <param name="ipAddress">The ip-address of the machine.</param>
        /// <param name="wakeOnLanInfo">The wake onl lan specification.</param>
        internal static WakeOnLanInfo CreateWakeOnLanInfo(string machineName, int machineId, Guid deploymentId, IPAddress ipAddress, IReadOnlyCollection<WakeOnLanSpecification> wakeOnLanInfo)
        {
            if (string.IsNullOrEmpty(machineName))
            {
                // A name is optional only when an address is given; with neither the argument
                // check throws.
                Argument.NotNull(ipAddress, nameof(ipAddress), Resources.ValidMachineNameOrIPAddress);
            }

            var connectionName = string.IsNullOrEmpty(machineName) ? ipAddress.ToString() : machineName;
            // The address wins over the name here, the reverse preference to the line above.
            var addressConnection = (ipAddress?.ToString() ?? machineName);

            return new WakeOnLanInfo(connectionName, addressConnection, machineId, null, deploymentId, wakeOnLanInfo);
        }

        /// <summary>
        /// Builds a wake on lan packet consuming Spec page 356, section 3.7.2 Wake ON LAN (WOL).
        /// The Magic Packet is a broadcast frame containing anywhere within its payload 6 bytes of all 255
        /// (FF FF FF FF FF FF in hexadecimal), followed by sixteen repetitions of the target computer's 48-bit
        /// MAC address, for a total of 102 bytes.
        /// </summary>
        private static byte[] BuildWolMagicPacket(PhysicalAddress macAddress)
        {
            // 6 bytes of 0xFF plus 16 copies of a 6-byte MAC gives 6 + 16 × 6 = 102 bytes.
            var result = new byte[102];
            var macLength = macAddress.GetAddressBytes();

            for (var i = 0; i < 6; i++)
            {
                result[i] = 0xFF;
            }

            // Copies start at index 1 so the first copy lands at offset 6, right after the 0xFF
            // header, and the last ends at byte 101.
            for (var i = 1; i <= 16; i++)
            {
                var offset = i * 6;
                for (var j = 0; j < 6; j++)
                {
                    result[offset  + j] = macLength [ j ];
                }
            }

            return result;
        }

        /// <summary>
        /// Performs subnet calculation with bit wise or on IP address bytes, subnet mask bytes and 0xFF.
        /// <seealso cref="http://en.wikipedia.org/wiki/Broadcast_address#Directed"/>.
        /// </summary>
        /// <param name="ipAddress">IP-Address used to calculate base subnet.</param>
        /// <param name="subnetMask">Subnet mask used to calculate directed subnet broadcast address.</param>
        /// <exception cref="ArgumentException">If <paramref name="ipAddress"/> and <paramref name="subnetMask"/> do not match addressfamily.</exception>
        /// <returns>An <see cref="IPAddress"/> broadcast address.</returns>
        private static IPAddress CalculateDirectedSubnetBroadcastAddress(IPAddress ipAddress, IPAddress subnetMask)
        {
            // IPv4 and IPv6 byte arrays differ in length, so a mismatch would misalign the
            // byte-wise calculation.
            if (ipAddress.AddressFamily != subnetMask.AddressFamily)
            {
                throw new ArgumentException(Resources.AddressSubnetMaskMismatch);
            }

            var ipBytes = ipAddress.GetAddressBytes();
            var submaskBytes = subnetMask.GetAddressBytes();

            var addressLength = ipBytes.Length;
            var broadcastAddress = new Byte[addressLength];

            for (var i = 0; i < addressLength; i++)
            {
                broadcastAddress[ i ] = Convert.ToByte(submaskBytes[ i ] ^ 0xFF | ipBytes[ i ]);
            }

            return new IPAddress(broadcastAddress);
        }

        private static void WakeOnLan(IEnumerable<WakeOnLanSpecification> wakeOnLanInfo)
        {
            using (var udp4Client = new UdpClient(AddressFamily.InterNetwork))
            using (var udp6Client = new UdpClient(Socket.OSSupportsIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork))
            {
                // Send packets for each specification.
                foreach (var info in wakeOnLanInfo)
                {
                    var wol = BuildWolMagicPacket(info.MacAddress);

                    // Specifications of any other address family are skipped without sending
                    // anything.
                    switch (info.IPAddress.AddressFamily)
                    {
                        case AddressFamily.InterNetwork:
                            // Spec page 356, section 3.7.2 Wake ON LAN (WOL)
                            udp4Client.EnableBroadcast = false;
                            // Port 9 is the conventional discard port used for magic packets; the
                            // first send is plain unicast with broadcast off.
                            udp4Client.Send(wol, wol.Length, new IPEndPoint(info.IPAddress, 9));

                            // Broadcast must be enabled before sending to the directed subnet and
                            // limited broadcast addresses, or the socket rejects them.
                            udp4Client.EnableBroadcast = true;
                            // The subnet mask must be IPv4 too, or the calculation throws
                            // ArgumentException, which this method does not wrap.
                            var directedIp4Address = CalculateDirectedSubnetBroadcastAddress(info.IPAddress, info.SubnetMask);
                            udp4Client.Send(wol, wol.Length, new IPEndPoint(directedIp4Address, 9));
                            udp4Client.Send(wol, wol.Length, new IPEndPoint(IPAddress.Broadcast, 9));

                            break;
                        case AddressFamily.InterNetworkV6:
                            if (Socket.OSSupportsIPv6)
                            {
                                // Send unicast to the target address.
                                udp6Client.Send(wol, wol.Length, new IPEndPoint(info.IPAddress, 9));

                                // Send packet to the link local all-nodes multicast packet. Spec page 357. Part a.
                                var multiCastAllNodes = IPAddress.Parse("ff02::1");
                                // All-nodes multicast reaches sleeping hosts on the link that no
                                // longer answer neighbor discovery for unicast.
                                udp6Client.Send(wol, wol.Length, new IPEndPoint(multiCastAllNodes, 9));
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Attempts to wake up the machine by sending Wake ON LAN (WOL) packets.
        /// <seealso cref="http://en.wikipedia.org/wiki/Wake-on-LAN"/>
        /// </summary>
        /// <param name="isTargetLocalMachine">If the target machine is local machine. An exception is thrown - local operation is not supported.</param>
        /// <exception cref="RemotePowerStateException">Underlying sockets may expose a number of errors, this exception is thrown with the error encapsulated in the exception.</exception>
        private void TrySendWakeOnLan(bool isTargetLocalMachine)
        {
            // 1. Send a wake on lan packet.
            try
            {
                // Waking the machine that runs this code makes no sense, so it is refused
                // outright.
                if (isTargetLocalMachine)
                {
                    throw new RemotePowerStateException(Resources.PowerStateExecutionIsLocalError);
                }

                if (_wakeOnLanSpecification == null)
                {
                    throw new RemotePowerStateException(Resources.WakeOnLanInvalidData);
                }

                WakeOnLan(_wakeOnLanSpecification);
            }
            // Down stream exceptions in order of popularity.
            catch (Win32Exception w)
            {
                // Only these three exception types are wrapped; socket and other errors propagate
                // unchanged.
                throw new RemotePowerStateException(string.Format(CultureInfo.CurrentCulture, Resources.PowerStateExecutionWin32Error_1, w.Message), w);
            }
            catch (InvalidOperationException i)
            {
                throw new RemotePowerStateException(string.Format(CultureInfo.CurrentCulture, Resources.PowerStateExecutionError_1, i.Message), i);
            }
            catch (VimException f)
            {
                throw new RemotePowerStateException(string.Format(CultureInfo.CurrentCulture, Resources.PowerStateExecutionError_1, f.Message), f);
            }
        }
    }
}
