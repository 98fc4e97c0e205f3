/*
 * Wraps an agent digest with byte-by-byte equality and a hexadecimal text form, and parses that
 * text back into bytes. Both constructors end in the byte-array one, which rejects null or empty
 * input and keeps its own copy, so an identity never changes once built and its hash stays stable
 * in dictionaries.
 */
using System;
using System.Globalization;
using System.Linq;

namespace MELRERO.Agent.Common
{
    /// <summary>
    /// Identifies an agent by the digest it was registered with. The text form is the digest in
    /// hexadecimal, the form agents send in routes and sites; parsing ignores case.
    /// </summary>
    public sealed class AgentIdentity : IEquatable<AgentIdentity>
    {
        private readonly byte[] _digest;

        public AgentIdentity(byte[] digest)
        {
            if (digest == null)
                throw new ArgumentNullException(nameof(digest));
            if (digest.Length == 0)
                throw new ArgumentException("The agent digest must not be empty.", nameof(digest));
            // Copying means later changes to the caller's array cannot alter this identity or its
            // hash code.
            _digest = (byte[])digest.Clone();
        }

        public AgentIdentity(string agentId)
            : this(Parse(agentId))
        {
        }

        /// <summary>Returns a copy of the digest, so callers cannot change this identity.</summary>
        public byte[] GetDigest() => (byte[])_digest.Clone();

        public bool Equals(AgentIdentity other) => other != null && _digest.SequenceEqual(other._digest);

        public override bool Equals(object obj) => Equals(obj as AgentIdentity);

        /// <summary>
        /// Two nulls compare equal; a null left side with a non-null right side is unequal without
        /// calling Equals.
        /// </summary>
        public static bool operator ==(AgentIdentity left, AgentIdentity right) => ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && left.Equals(right));

        public static bool operator !=(AgentIdentity left, AgentIdentity right) => !(left == right);

        public override int GetHashCode()
        {
            // Folds every byte in order: for the digest {0x01, 0x02} the hash is (17*31+1)*31+2 =
            // 16370; unchecked lets long digests wrap instead of throwing in a checked context.
            int hash = 17;
            foreach (byte b in _digest)
                hash = unchecked(hash * 31 + b);
            return hash;
        }

        /// <summary>
        /// Two uppercase hex digits per byte, so {0x0A, 0xFF} gives "0AFF", the form Parse reads
        /// back.
        /// </summary>
        public override string ToString() => string.Concat(_digest.Select(b => b.ToString("X2", CultureInfo.InvariantCulture)));

        private static byte[] Parse(string agentId)
        {
            if (agentId == null)
                throw new ArgumentNullException(nameof(agentId));
            string hex = agentId.Trim();
            // An optional 0x prefix is dropped, so "0x0aff" and "0AFF" give the same digest.
            if (hex.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                hex = hex.Substring(2);
            // Each byte needs exactly two digits, so odd lengths fail, as does text that is empty
            // after trimming and removing the prefix.
            if (hex.Length == 0 || hex.Length % 2 != 0)
                throw new FormatException(string.Format(CultureInfo.CurrentCulture, "'{0}' is not a valid agent id.", agentId));
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                // Each pair of digits becomes one byte; a pair that is not hexadecimal fails the
                // whole id with the same message.
                if (!byte.TryParse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                    throw new FormatException(string.Format(CultureInfo.CurrentCulture, "'{0}' is not a valid agent id.", agentId));
            }
            return bytes;
        }
    }
}
