using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.Win32;

using MELRERO.Licensing.Common;
using MELRERO.Licensing.Lea;

namespace MELRERO.Licensing.Protect
{
    /// <summary>
    /// The console's licence as the rest of the product reads it. <see cref="Refresh"/> loads the
    /// activation stored on this machine; a stored activation counts only when the vendor's
    /// validation check accepts it, and licence-server (Lea) licences only when a server sent
    /// them. Until then the console is unregistered: no seats, no features, dates in the past.
    /// </summary>
    public static class Licensing
    {
        private static readonly object _sync = new object();
        private static UniversalLicense _license;
        private static LicenseType _licenseType;

        /// <summary>Reloads the stored licence.</summary>
        public static void Refresh()
        {
            LicenseType type;
            UniversalLicense license = Load(out type);
            lock (_sync)
            {
                _license = license;
                _licenseType = type;
            }
        }

        public static LicenseType LicenseType
        {
            get
            {
                Current();
                return _licenseType;
            }
        }

        /// <summary>The kind of licence stored on this machine, whether or not it is valid.</summary>
        public static LicenseType DeduceLicenseType()
        {
            using (RegistryKey lea = Registry.LocalMachine.OpenSubKey(LeaStorageStrategy.RegistryPath))
            {
                if (lea != null)
                    return LicenseType.Lea;
            }
            return STLicenseStorage.LoadFromRegistry() != null ? LicenseType.Calvavex : LicenseType.Unlicensed;
        }

        public static ActivationKey Identifier => Current().Identifier;

        public static bool IsUnregistered => Current().IsUnregistered;

        public static bool IsTrial => Current().IsTrial;

        public static bool IsInternal => Current().IsInternal;

        public static int OrganizationId => Current().OrganizationId;

        public static DateTime TrialLicenseExpiration => Current().TrialLicenseExpiration;

        public static DateTime ContentSubscriptionTimeout => Current().ContentSubscriptionTimeout;

        public static bool IsContentSubscriptionExpired => ContentSubscriptionTimeout <= DateTime.UtcNow;

        public static bool IsIavaEnabled => Current().IsIavaEnabled;

        public static int ScanMaximumHosts => Current().ScanMaximumHosts;

        public static int MaxServers => Current().MaxServers;

        public static int DeploymentMaximumSeats => Current().DeploymentMaximumSeats;

        public static TimeSpan TargetMaxSeatAge => Current().TargetMaxSeatAge;

        public static bool ApplicationControlEnabled => Current().ApplicationControlEnabled;

        public static DateTime ApplicationControlExpiration => Current().ApplicationControlExpiration;

        public static bool IsApplicationControlExpired => ApplicationControlExpiration <= DateTime.UtcNow;

        /// <summary>The thumbprint of the licence's activation key, or null when there is no valid licence.</summary>
        public static byte[] GetLicenseThumbprint() => (byte[])Current().Thumbprint?.Clone();

        public static byte[] GetCapabilityThumbprint() => (byte[])Current().CapabilityThumbprint.Clone();

        /// <summary>
        /// When a seat taken at <paramref name="seatAgeStart"/> runs out: after the licence's seat
        /// age, and never after the content subscription ends.
        /// </summary>
        public static DateTime CalculateAgentSeatExpiration(DateTime seatAgeStart)
        {
            UniversalLicense license = Current();
            DateTime byAge = license.TargetMaxSeatAge <= TimeSpan.Zero || DateTime.MaxValue - seatAgeStart < license.TargetMaxSeatAge
                ? seatAgeStart
                : seatAgeStart + license.TargetMaxSeatAge;
            return byAge < license.ContentSubscriptionTimeout ? byAge : license.ContentSubscriptionTimeout;
        }

        /// <summary>
        /// The capabilities an agent gets from this console's licence, as capability records
        /// (id, type, value): seat timeout, patch deployment, content subscription, scan hosts.
        /// </summary>
        public static byte[] BuildAgentLicense(DateTime seatTimeout, bool isLicensedForPatchDeploy)
        {
            UniversalLicense license = Current();
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                WriteCapability(writer, AgentSeatTimeoutId, Capability.TimeoutType, seatTimeout.ToUniversalTime().Ticks);
                WriteCapability(writer, AgentPatchDeployId, Capability.AvailabilityKind,
                    isLicensedForPatchDeploy && !license.IsUnregistered ? (long)AvailabilityType.Available : (long)AvailabilityType.Unavailable);
                WriteCapability(writer, AgentContentSubscriptionId, Capability.TimeoutType, license.ContentSubscriptionTimeout.Ticks);
                WriteCapability(writer, AgentScanHostsId, Capability.NumericType, license.ScanMaximumHosts);
                writer.Flush();
                return stream.ToArray();
            }
        }

        private const int AgentSeatTimeoutId = 1;
        private const int AgentPatchDeployId = 2;
        private const int AgentContentSubscriptionId = 3;
        private const int AgentScanHostsId = 4;

        private static void WriteCapability(BinaryWriter writer, int id, byte type, long value)
        {
            writer.Write(id);
            writer.Write(type);
            writer.Write(value);
        }

        private static UniversalLicense Current()
        {
            lock (_sync)
            {
                if (_license == null)
                {
                    LicenseType type;
                    _license = Load(out type);
                    _licenseType = type;
                }
                return _license;
            }
        }

        private static UniversalLicense Load(out LicenseType type)
        {
            type = DeduceLicenseType();
            try
            {
                if (type == LicenseType.Calvavex)
                {
                    STLicense stored = STLicenseStorage.LoadFromRegistry();
                    License verified = stored?.TryVerify(Verify);
                    if (verified != null)
                        return STLicenseAdapter.ToUniversalLicense(verified);
                }
                // Lea licences exist only as a licence server's answer, which none gave here.
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is System.Security.SecurityException || ex is UnauthorizedAccessException)
            {
                Trace.Out().Error("The stored licence cannot be read: {0}", ex.Message);
            }
            return new UniversalLicense();
        }

        /// <summary>
        /// Asks the vendor's validation routine whether the validation key belongs to the key and
        /// capabilities. Without the vendor's native library this throws, and the licence is not
        /// accepted.
        /// </summary>
        private static bool Verify(byte[] keyThumbprint, byte[] capabilities, byte[] validationKey)
        {
            byte[] licenseThumbprint;
            using (var sha1 = SHA1.Create())
                licenseThumbprint = sha1.ComputeHash(keyThumbprint.Concat(capabilities).ToArray());
            return STValidationKey.Verify(LicenseFormatVersion, licenseThumbprint, validationKey);
        }

        private const int LicenseFormatVersion = 1;
    }
}
