/*
 * Builds the unmanaged socket-address block that the HTTP configuration calls take as an IP:port
 * key. HttpApiConfig's nested set and query classes call BuildSockaddr, store the buffer's pointer
 * in the key struct, and dispose the buffer themselves.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using MELRERO.Core.Win32;

namespace MELRERO.ServiceModel
{
    /// <summary>
    /// Provides a factory class for complex types as specified by the native implementation of the Win32 API.
    /// </summary>
    internal static class NativeImplementation
    {
        #region Private Fields
        /// <summary>
        /// Fixed size for every address family; the largest layout written here ends at byte 28.
        /// </summary>
        private const int SockaddrStorageSize = 128;
        #endregion

        #region Internal Static Methods
        internal static SafeHGlobalBuffer BuildSockaddr(IPEndPoint endpoint)
        {
            var safeGlobalBuffer = SafeHGlobalBuffer.Allocate(SockaddrStorageSize);

            // Port is stored big-endian, so 443 (0x01BB) lands as bytes 0x01, 0xBB at offset 2.
            var networkShortPort = (ushort)IPAddress.HostToNetworkOrder((short)endpoint.Port);
            var addressBytes = endpoint.Address.GetAddressBytes();

            // Family code occupies the first two bytes for both layouts.
            safeGlobalBuffer.Write(0, (short)endpoint.AddressFamily);

            switch (endpoint.AddressFamily)
            {
                case AddressFamily.InterNetwork:
                    safeGlobalBuffer.Write(2, (short)networkShortPort);
                    safeGlobalBuffer.WriteArray(4, addressBytes, 0, addressBytes.Length);

                    break;

                case AddressFamily.InterNetworkV6:
                    safeGlobalBuffer.Write(2, (short)networkShortPort);
                    // IPv6 layout: four zero bytes at 4, sixteen address bytes at 8, four zero
                    // bytes at 24.
                    safeGlobalBuffer.Write(4, 0);
                    safeGlobalBuffer.WriteArray(8, addressBytes, 0, addressBytes.Length);
                    safeGlobalBuffer.Write(24, 0);

                    break;

                default:
                    // Only IPv4 and IPv6 endpoints are accepted.
                    throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, "Unsupported address family: {0}", endpoint.AddressFamily), nameof(endpoint));
            }

            return safeGlobalBuffer;
        }
        #endregion
    }
}
