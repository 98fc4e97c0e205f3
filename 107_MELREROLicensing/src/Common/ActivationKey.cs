using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace MELRERO.Licensing.Common
{
    /// <summary>An activation key as the customer typed it, normalized to upper case.</summary>
    public class ActivationKey : IEquatable<ActivationKey>
    {
        public ActivationKey(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key));
            Key = key.Trim().ToUpperInvariant();
        }

        public string Key { get; }

        /// <summary>SHA-1 of the key text; identifies the licence without showing the key.</summary>
        public byte[] GetThumbprint()
        {
            using (var sha1 = SHA1.Create())
                return sha1.ComputeHash(Encoding.UTF8.GetBytes(Key));
        }

        public bool Equals(ActivationKey other) => other != null && string.Equals(Key, other.Key, StringComparison.Ordinal);

        public override bool Equals(object obj) => Equals(obj as ActivationKey);

        public override int GetHashCode() => Key.GetHashCode();

        public override string ToString() => Key;
    }

    /// <summary>
    /// A product activation key: five groups of five letters or digits separated by dashes.
    /// Only the shape is checked here; whether a key is valid is for the activation service.
    /// </summary>
    public sealed class STActivationKey : ActivationKey
    {
        private static readonly Regex _shape = new Regex(@"^[A-Z0-9]{5}(-[A-Z0-9]{5}){4}$", RegexOptions.CultureInvariant);

        public STActivationKey(string key) : base(key)
        {
            if (!IsWellFormed(key))
                throw new FormatException("The activation key is not well formed.");
        }

        public static bool IsWellFormed(string key) => key != null && _shape.IsMatch(key.Trim().ToUpperInvariant());
    }
}
