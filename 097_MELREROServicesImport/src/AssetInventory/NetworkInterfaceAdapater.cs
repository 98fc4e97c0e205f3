/*
 * Builds a network interface record from one Win32_NetworkAdapterConfiguration device entry by
 * picking out its IP addresses, subnet mask and MAC address. Map scans the device's string values,
 * while ParseIPAddresses and ParseMacAddress turn the text into address objects.
 * IsCompleteDefinition then decides whether enough was found. Devices of any other class, or with
 * an incomplete set of values, give null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using MELRERO.Data.Protect.Machines;
using MELRERO.Engines.ResultEntities.Asset;
using NetworkInterface = MELRERO.Data.Protect.Machines.NetworkInterface;

namespace MELRERO.Services.Import.AssetInventory
{
    /// <summary>
    ///     Adapts a <see cref="DeviceDto" /> to a <see cref="NetworkInterface" />.
    /// </summary>
    internal static class NetworkInterfaceAdapater
    {
        /// <summary>
        ///     Maps the specified <paramref name="hardwareAssetDto" /> to a <see cref="NetworkInterface" />.
        /// </summary>
        /// <param name="hardwareAssetDto">The hardware asset DTO.</param>
        /// <param name="index">The index (treated as is if invalid).</param>
        /// <returns>
        ///     A <see cref="NetworkInterface" /> if the state of the hardware asset DTO is such that it is a complete
        ///     definition; otherwise null.
        /// </returns>
        internal static NetworkInterface Map(DeviceDto hardwareAssetDto, ref byte index)
        {
            // The comparison is ordinal, so the class name must match exactly, including case.
            if (!hardwareAssetDto.Class.Equals("Win32_NetworkAdapterConfiguration", StringComparison.Ordinal))
            {
                return null;
            }

            Tuple<IPAddress, IPAddress> addressesByType = null;
            IPAddress subnetMask = null;
            PhysicalAddress macAddress = null;
            foreach (AssetValueDto assetValue in hardwareAssetDto.AssetValues)
            {
                if (assetValue == null)
                {
                    continue;
                }

                if ((assetValue.AssetType != AssetTypeDto.StringList) &&
                    (assetValue.AssetType != AssetTypeDto.String))
                {
                    continue;
                }

                // The subnet and the MAC use only this first value. Values with an empty list or a
                // null first entry are ignored.
                string assetStringValue = assetValue.ValueList.Length > 0
                    ? (string) assetValue.ValueList[0]
                    : null;

                if (assetStringValue == null)
                {
                    continue;
                }

                switch (assetValue.Name)
                {
                    case "IPAddress":
                        // Every value of IPAddress is parsed, not only the first; ParseIPAddresses
                        // decides which one is kept.
                        addressesByType =
                            NetworkInterfaceAdapater.ParseIPAddresses(assetValue.ValueList.Cast<string>());
                        break;
                    case "IPSubnet":
                        // Subnet text that does not parse leaves the mask null, which rules out an
                        // IPv4-only interface in the check below.
                        if (!IPAddress.TryParse(assetStringValue, out subnetMask))
                        {
                            subnetMask = null;
                        }

                        break;
                    case "MACAddress":
                        macAddress = NetworkInterfaceAdapater.ParseMacAddress(assetStringValue);
                        break;
                }
            }

            // With no IPAddress value, addressesByType stays null and the device is rejected
            // before the completeness check. Map reads index but never changes it.
            if (addressesByType != null && IsCompleteDefinition(macAddress, addressesByType, subnetMask))
            {
                return new NetworkInterface(
                    index,
                    addressesByType.Item1,
                    subnetMask,
                    addressesByType.Item2,
                    macAddress);
            }

            return null;
        }

        /// <summary>
        /// Requires a MAC address plus either an IPv4 address with a subnet mask or an IPv6
        /// address. For example, a MAC with an IPv4 address but no mask is incomplete, while a MAC
        /// with only an IPv6 address is complete.
        /// </summary>
        internal static bool IsCompleteDefinition(PhysicalAddress macAddress,
            Tuple<IPAddress, IPAddress> addressesByType, IPAddress subnetMask)
        {
            return (macAddress != null) &&
                   ((addressesByType.Item1 != null && subnetMask != null) ||
                    (addressesByType.Item2 != null));
        }

        internal static PhysicalAddress ParseMacAddress(string candidateMacAddress)
        {
            try
            {
                // Colons become hyphens, so "00:1A:2B:3C:4D:5E" parses the same as
                // "00-1A-2B-3C-4D-5E". Text that PhysicalAddress.Parse rejects with a
                // FormatException gives null.
                candidateMacAddress = candidateMacAddress.Replace(':', '-');
                return PhysicalAddress.Parse(candidateMacAddress);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        internal static Tuple<IPAddress, IPAddress> ParseIPAddresses(
            IEnumerable<string> candidateAddressStrings)
        {
            IPAddress ipV4Address = null;
            IPAddress ipV6Address = null;

            foreach (string candidateAddressString in candidateAddressStrings)
            {
                if (!IPAddress.TryParse(candidateAddressString, out IPAddress ipAddress))
                {
                    continue;
                }

                if (AddressFamily.InterNetwork == ipAddress.AddressFamily)
                {
                    ipV4Address = ipAddress;
                }
                else if (AddressFamily.InterNetworkV6 == ipAddress.AddressFamily)
                {
                    ipV6Address = ipAddress;
                }
            }

            return Tuple.Create(ipV4Address, ipV6Address);
        }
    }
}
