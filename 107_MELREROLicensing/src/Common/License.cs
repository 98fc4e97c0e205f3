using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MELRERO.Licensing.Common
{
    /// <summary>One licensed capability: an id with a typed value (flag, number or timeout).</summary>
    public struct Capability
    {
        internal const byte NumericType = 1;
        internal const byte TimeoutType = 2;
        internal const byte AvailabilityKind = 3;

        public Capability(int id, byte type, long value)
        {
            Id = id;
            Type = type;
            RawValue = value;
        }

        public int Id { get; }

        public byte Type { get; }

        public long RawValue { get; }


        public int ValueAsNumeric() => checked((int)Math.Max(int.MinValue, Math.Min(int.MaxValue, RawValue)));

        /// <summary>A timeout is stored as UTC ticks; out-of-range values read as never expiring.</summary>
        public DateTime ValueAsTimeout() => RawValue > 0 && RawValue <= DateTime.MaxValue.Ticks ? new DateTime(RawValue, DateTimeKind.Utc) : DateTime.MaxValue;

        public AvailabilityType ValueAsAvailabilityType() => RawValue == (long)AvailabilityType.Available ? AvailabilityType.Available : AvailabilityType.Unavailable;
    }

    /// <summary>
    /// A licence: the activation key with its capabilities and the signature the issuer put over
    /// them. A licence object is only made from storage or a server answer; nothing here issues one.
    /// </summary>
    public class License
    {
        private readonly byte[] _capabilities;
        private readonly byte[] _signature;
        private readonly Dictionary<int, Capability> _byId;

        public License(ActivationKey activationKey, byte[] capabilities, byte[] signature)
        {
            ActivationKey = activationKey ?? throw new ArgumentNullException(nameof(activationKey));
            _capabilities = (byte[])(capabilities ?? throw new ArgumentNullException(nameof(capabilities))).Clone();
            _signature = (byte[])(signature ?? throw new ArgumentNullException(nameof(signature))).Clone();
            _byId = ParseCapabilities(_capabilities).GroupBy(c => c.Id).ToDictionary(g => g.Key, g => g.Last());
        }

        public ActivationKey ActivationKey { get; }

        public IReadOnlyCollection<Capability> Capabilities => _byId.Values;

        public Capability? FindCapability(int id) => _byId.TryGetValue(id, out Capability capability) ? capability : (Capability?)null;

        public byte[] GetCapabilities() => (byte[])_capabilities.Clone();

        public byte[] GetSignature() => (byte[])_signature.Clone();

        /// <summary>Capabilities are records of id (int32), type (byte) and value (int64), little endian.</summary>
        private static IEnumerable<Capability> ParseCapabilities(byte[] blob)
        {
            var result = new List<Capability>();
            using (var reader = new BinaryReader(new MemoryStream(blob)))
            {
                while (reader.BaseStream.Length - reader.BaseStream.Position >= 13)
                    result.Add(new Capability(reader.ReadInt32(), reader.ReadByte(), reader.ReadInt64()));
            }
            return result;
        }
    }

    /// <summary>
    /// The activation stored on this machine. It becomes a <see cref="License"/> only when the
    /// validation key proves the capabilities came from the issuer; the proof is checked by the
    /// verifier the caller passes in.
    /// </summary>
    public sealed class STLicense
    {
        private readonly byte[] _capabilityThumbprint;
        private readonly byte[] _validationKey;

        public STLicense(STActivationKey activationKey, byte[] capabilityThumbprint, byte[] validationKey)
        {
            ActivationKey = activationKey ?? throw new ArgumentNullException(nameof(activationKey));
            _capabilityThumbprint = (byte[])(capabilityThumbprint ?? throw new ArgumentNullException(nameof(capabilityThumbprint))).Clone();
            _validationKey = (byte[])(validationKey ?? throw new ArgumentNullException(nameof(validationKey))).Clone();
        }

        public STActivationKey ActivationKey { get; }

        public byte[] GetCapabilities() => (byte[])_capabilityThumbprint.Clone();

        public byte[] GetSignature() => (byte[])_validationKey.Clone();

        /// <summary>
        /// Gives the licence when <paramref name="verify"/> accepts (key thumbprint, capabilities,
        /// validation key); null otherwise, or when the verifier throws.
        /// </summary>
        public License TryVerify(Func<byte[], byte[], byte[], bool> verify)
        {
            if (verify == null)
                throw new ArgumentNullException(nameof(verify));
            bool valid;
            try
            {
                valid = verify(ActivationKey.GetThumbprint(), GetCapabilities(), GetSignature());
            }
            catch (Exception ex) when (!(ex is OutOfMemoryException))
            {
                valid = false;
            }
            return valid ? new License(ActivationKey, _capabilityThumbprint, _validationKey) : null;
        }
    }

    /// <summary>The seats and expiry an activation key grants.</summary>
    public sealed class ActivationKeyProperties
    {
        public ActivationKeyProperties(int seatCount, DateTime expiresOn)
        {
            SeatCount = seatCount;
            ExpiresOn = expiresOn;
        }

        public int SeatCount { get; }

        public DateTime ExpiresOn { get; }
    }

    /// <summary>What the activation service said about one key.</summary>
    public sealed class ActivationKeyState
    {
        public ActivationKeyState(string activationKey, ErrorNumber errorState, ActivationKeyProperties properties)
        {
            ActivationKey = activationKey;
            ErrorState = errorState;
            Properties = properties;
        }

        public string ActivationKey { get; }

        public ErrorNumber ErrorState { get; }

        /// <summary>Null when the key was not accepted.</summary>
        public ActivationKeyProperties Properties { get; }
    }

    public sealed class ActivationKeyStateSet
    {
        public ActivationKeyStateSet(IEnumerable<ActivationKeyState> keyStates)
        {
            KeyStates = (keyStates ?? Enumerable.Empty<ActivationKeyState>()).ToArray();
        }

        public IReadOnlyList<ActivationKeyState> KeyStates { get; }
    }

    /// <summary>An activation service answer: the licence and the state of each key sent.</summary>
    public sealed class LicenseContainer
    {
        public LicenseContainer(License license, ActivationKeyStateSet activationKeyStateSet)
        {
            License = license ?? throw new ArgumentNullException(nameof(license));
            ActivationKeyStateSet = activationKeyStateSet ?? new ActivationKeyStateSet(null);
        }

        public License License { get; }

        public ActivationKeyStateSet ActivationKeyStateSet { get; }
    }

    /// <summary>The product an activation is asked for.</summary>
    public sealed class ProductSpecification
    {
        public ProductSpecification(string brand, string productName, Version version, ProductClass productClass)
        {
            Brand = brand;
            ProductName = productName;
            Version = version;
            ProductClass = productClass;
        }

        public ProductSpecification(string brand, string productName, string version, ProductClass productClass)
            : this(brand, productName, version == null ? null : System.Version.Parse(version), productClass)
        {
        }

        public string Brand { get; }

        public string ProductName { get; }

        public Version Version { get; }

        public ProductClass ProductClass { get; }
    }
}
