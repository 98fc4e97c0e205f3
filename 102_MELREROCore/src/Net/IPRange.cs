namespace MELRERO.Core.Net {
    using System;
    using System.Globalization;
    using System.Net;
    using System.Net.Sockets;

    /// <summary>
    /// An inclusive range of IP addresses of one address family. Text forms accepted by
    /// <see cref="TryParse"/>: a single address (10.0.0.1), two addresses joined by a dash
    /// (10.0.0.1-10.0.0.9), an address and a mask (10.0.0.0 / 255.255.255.0) and an IPv4 address
    /// with the last octet's upper bound (10.0.0.1-255).
    /// </summary>
    public sealed class IPRange {
        private readonly IPAddress _lowerBound;
        private readonly IPAddress _upperBound;

        private IPRange(IPAddress lowerBound, IPAddress upperBound) {
            _lowerBound = lowerBound;
            _upperBound = upperBound;
        }

        /// <summary>Gets the first address of the range.</summary>
        public IPAddress LowerBound {
            get { return _lowerBound; }
        }

        /// <summary>Gets the last address of the range.</summary>
        public IPAddress UpperBound {
            get { return _upperBound; }
        }

        /// <summary>
        /// Creates a range from its bounds, which must be of one address family with the lower not
        /// above the upper.
        /// </summary>
        public static IPRange CreateRange(IPAddress lowerBound, IPAddress upperBound) {
            Argument.NotNull(lowerBound, "lowerBound");
            Argument.NotNull(upperBound, "upperBound");

            if (lowerBound.AddressFamily != upperBound.AddressFamily) {
                throw new ArgumentException("The bounds must be of the same address family.", "upperBound");
            }

            if (Compare(lowerBound, upperBound) > 0) {
                throw new ArgumentException("The lower bound must not be above the upper bound.", "lowerBound");
            }

            return new IPRange(lowerBound, upperBound);
        }

        /// <summary>Parses a range in one of the forms the class summary names.</summary>
        public static Boolean TryParse(String value, out IPRange range) {
            range = null;
            if (String.IsNullOrWhiteSpace(value)) {
                return false;
            }

            String text = value.Trim();
            IPAddress lower;
            IPAddress upper;

            Int32 slash = text.IndexOf('/');
            Int32 dash = text.IndexOf('-');
            if (slash >= 0) {
                IPAddress mask;
                if (!IPAddress.TryParse(text.Substring(0, slash).Trim(), out lower)
                    || !IPAddress.TryParse(text.Substring(slash + 1).Trim(), out mask)
                    || lower.AddressFamily != mask.AddressFamily) {
                    return false;
                }

                Byte[] address = lower.GetAddressBytes();
                Byte[] maskBytes = mask.GetAddressBytes();
                var first = new Byte[address.Length];
                var last = new Byte[address.Length];
                for (Int32 i = 0; i < address.Length; i++) {
                    first[i] = (Byte)(address[i] & maskBytes[i]);
                    last[i] = (Byte)(address[i] | ~maskBytes[i]);
                }

                lower = new IPAddress(first);
                upper = new IPAddress(last);
            }
            else if (dash >= 0) {
                String left = text.Substring(0, dash).Trim();
                String right = text.Substring(dash + 1).Trim();
                if (!IPAddress.TryParse(left, out lower)) {
                    return false;
                }

                Byte lastOctet;
                if (lower.AddressFamily == AddressFamily.InterNetwork && right.IndexOf('.') < 0
                    && Byte.TryParse(right, NumberStyles.None, CultureInfo.InvariantCulture, out lastOctet)) {
                    Byte[] bytes = lower.GetAddressBytes();
                    bytes[3] = lastOctet;
                    upper = new IPAddress(bytes);
                }
                else if (!IPAddress.TryParse(right, out upper)) {
                    return false;
                }
            }
            else {
                if (!IPAddress.TryParse(text, out lower)) {
                    return false;
                }

                upper = lower;
            }

            if (lower.AddressFamily != upper.AddressFamily || Compare(lower, upper) > 0) {
                return false;
            }

            range = new IPRange(lower, upper);
            return true;
        }

        /// <summary>Returns whether the address lies in the range (false for another address family).</summary>
        public Boolean Contains(IPAddress address) {
            if (address == null || address.AddressFamily != _lowerBound.AddressFamily) {
                return false;
            }

            return Compare(_lowerBound, address) <= 0 && Compare(address, _upperBound) <= 0;
        }

        /// <summary>Returns the range as lower-upper, or the single address.</summary>
        public override String ToString() {
            return _lowerBound.Equals(_upperBound) ? _lowerBound.ToString() : _lowerBound + "-" + _upperBound;
        }

        private static Int32 Compare(IPAddress left, IPAddress right) {
            return left.CompareTo(right);
        }
    }
}
