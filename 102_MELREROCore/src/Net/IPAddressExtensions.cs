namespace MELRERO.Core.Net {
    using System;
    using System.Net;

    /// <summary>
    /// Ordering and stepping of <see cref="IPAddress"/> values.
    /// </summary>
    public static class IPAddressExtensions {

        /// <summary>
        /// Compares two addresses: IPv4 before IPv6, then byte by byte (network order), then by
        /// IPv6 scope id. Returns a negative number, zero or a positive number.
        /// </summary>
        public static Int32 CompareTo(this IPAddress address, IPAddress other) {
            Argument.NotNull(address, "address");
            Argument.NotNull(other, "other");

            if (address.AddressFamily != other.AddressFamily) {
                return ((Int32)address.AddressFamily).CompareTo((Int32)other.AddressFamily);
            }

            Byte[] left = address.GetAddressBytes();
            Byte[] right = other.GetAddressBytes();
            for (Int32 i = 0; i < left.Length; i++) {
                if (left[i] != right[i]) {
                    return left[i].CompareTo(right[i]);
                }
            }

            return address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? address.ScopeId.CompareTo(other.ScopeId) : 0;
        }

        /// <summary>
        /// Returns the next address (10.0.0.255 gives 10.0.1.0); throws
        /// <see cref="OverflowException"/> after the last address of the family.
        /// </summary>
        public static IPAddress Increment(this IPAddress address) {
            Argument.NotNull(address, "address");

            Byte[] bytes = address.GetAddressBytes();
            for (Int32 i = bytes.Length - 1; i >= 0; i--) {
                if (bytes[i] < Byte.MaxValue) {
                    bytes[i]++;
                    return new IPAddress(bytes);
                }

                bytes[i] = 0;
            }

            throw new OverflowException(String.Format(System.Globalization.CultureInfo.CurrentCulture, "'{0}' is the last address.", address));
        }
    }
}
