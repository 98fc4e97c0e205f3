/*
 * Reads and writes the console's licence-server settings as values under one local machine
 * registry key, and turns them into SeatConsumptionRule lists. Every read opens the key afresh and
 * gives null when the key or value is missing. Every write creates the key if needed, storing ints
 * as DWORD and everything else as strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;

using MELRERO.Licensing.Lea;

namespace MELRERO.Licensing.Protect
{
    /// <summary>
    /// Keeps the console's licence-server settings (how seats are consumed, the seats wanted per
    /// product, the account name) under the machine's Lea registry key. Consumed licences are
    /// not kept: only a licence server answer gives them, and none is part of this build.
    /// </summary>
    public sealed class LeaStorageStrategy : ILeaStorageStrategy
    {
        internal const string RegistryPath = @"SOFTWARE\Quamenia\Security Controls\Console\Lea";

        private const string ConsumptionTypeValue = "ConsumptionType";
        private const string UserNameValue = "UserName";
        private const string ServerSeatsValue = "ServerSeats";
        private const string WorkstationSeatsValue = "WorkstationSeats";
        private const string AcSeatsValue = "AcSeats";

        public IReadOnlyList<ConsumedLicense> LoadConsumed() => Array.Empty<ConsumedLicense>();

        /// <summary>
        /// The false argument makes a missing key a no-op instead of an error.
        /// </summary>
        public static void ClearData() => Registry.LocalMachine.DeleteSubKeyTree(RegistryPath, false);

        /// <summary>
        /// A null name is stored as an empty string.
        /// </summary>
        public static void SetUsername(string userName) => Write(UserNameValue, userName ?? string.Empty);

        /// <summary>
        /// Null when the key or value is missing, or when the value is not a string.
        /// </summary>
        public static string GetUsername() => Read(UserNameValue) as string;

        public static LicenseConsumptionType GetConsumptionType()
        {
            object value = Read(ConsumptionTypeValue);
            // Only a DWORD holding a defined enum value is used; anything else, including a
            // missing value, falls back to ConsumeAll.
            return value is int number && Enum.IsDefined(typeof(LicenseConsumptionType), number)
                ? (LicenseConsumptionType)number
                : LicenseConsumptionType.ConsumeAll;
        }

        public static void SetConsumptionType(LicenseConsumptionType consumptionType) => Write(ConsumptionTypeValue, (int)consumptionType);

        public static void SetServerSeatsToConsume(int seats) => Write(ServerSeatsValue, seats);

        public static void SetWorkstationSeatsToConsume(int seats) => Write(WorkstationSeatsValue, seats);

        public static void SetAcSeatsToConsume(int seats) => Write(AcSeatsValue, seats);

        /// <summary>The rules for the four products from the stored settings.</summary>
        public static IReadOnlyList<SeatConsumptionRule> GetConsumptionRules()
        {
            return GetConsumptionRules(new[]
            {
                ProtectLeaClient.ServerLicenseName,
                ProtectLeaClient.WorkstationLicenseName,
                ProtectLeaClient.FederalLicenseName,
                ProtectLeaClient.ACLicenseName,
            });
        }

        /// <summary>The rules for the given entitlements from the stored settings.</summary>
        public static IReadOnlyList<SeatConsumptionRule> GetConsumptionRules(IReadOnlyCollection<Entitlement> entitlements)
        {
            if (entitlements == null)
                throw new ArgumentNullException(nameof(entitlements));
            // Names are deduplicated with ordinal, case-sensitive comparison, so two entitlements
            // of one product give one rule.
            return GetConsumptionRules(entitlements.Select(e => e.Name).Distinct(StringComparer.Ordinal));
        }

        private static IReadOnlyList<SeatConsumptionRule> GetConsumptionRules(IEnumerable<string> names)
        {
            bool specified = GetConsumptionType() == LicenseConsumptionType.ConsumeSpecifiedSeats;
            // With ConsumeSpecifiedSeats each name gets its stored seat count; any other
            // consumption type gives -1 for every name.
            return names.Select(name => new SeatConsumptionRule(name, specified ? SeatsFor(name) : -1)).ToArray();
        }

        private static int SeatsFor(string name)
        {
            // The first matching category, checked in this order, decides which stored count
            // applies. A name in none of the three gets 0, as does a missing or non-DWORD value.
            string valueName =
                ProtectLeaClient.IsServerEntitlement(name) ? ServerSeatsValue :
                ProtectLeaClient.IsWorkstationEntitlement(name) ? WorkstationSeatsValue :
                ProtectLeaClient.IsApplicationControlEntitlement(name) ? AcSeatsValue : null;
            return valueName != null && Read(valueName) is int seats ? seats : 0;
        }

        private static object Read(string name)
        {
            // OpenSubKey returns null for a missing key, and the null-conditional then gives null.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryPath))
                return key?.GetValue(name);
        }

        private static void Write(string name, object value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegistryPath))
            {
                if (key == null)
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "The registry key '{0}' cannot be created.", RegistryPath));
                // Ints go in as DWORD so Read returns an int, which GetConsumptionType and
                // SeatsFor test for.
                key.SetValue(name, value, value is int ? RegistryValueKind.DWord : RegistryValueKind.String);
            }
        }
    }
}
