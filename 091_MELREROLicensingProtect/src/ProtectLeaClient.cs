/*
 * Builds the license clients and sorts entitlements, consumed licenses and seat-consumption rules
 * into four fixed categories (server, workstation, federal and application control), matching each
 * name by ordinal prefix. CreateAsync finds the stored license credential through a credential
 * usage keyed by the service user, the LeaLicense usage type and the machine SID. It pairs that
 * credential with the stored consumption rules, the hex machine id and a one-day grace period.
 * CreateStorageOnly builds a client without the credential. ClearDataAsync undoes both parts by
 * wiping local storage and removing the credential usage.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Data.Services.Credentials;
using MELRERO.Licensing.Client;
using MELRERO.Licensing.Lea;

namespace MELRERO.Licensing.Protect
{
    public static class ProtectLeaClient
    {
        // Important note: Do not change these values unless you're fine with your license seats dying... If you're doing
        // testing in-house you'll have to clear all of the data anyway.
        internal const string ACLicenseName = "ISeC-ApplicationControl";
        internal const string FederalLicenseName = "ISeC-Federal";
        public const string ISeCProductGroup = "Calvavex-ISec";
        public const string ProductVersion = "1.00";
        internal const string ServerLicenseName = "ISeC-Server";
        internal const string WorkstationLicenseName = "ISeC-Workstation";
        public const string ConsumeLicenseTelemetryMetricName = "lea.consumeLicenseTimeMs";
        public const string GetEntitlementTelemetryMetricName = "lea.getEntitlementTimeMs";

        /// <summary>
        /// Storage is cleared before the credential lookup, so local data is already gone even if
        /// the usage lookup or removal then fails or is cancelled.
        /// </summary>
        public static async Task ClearDataAsync(CancellationToken cancellationToken)
        {
            LeaStorageStrategy.ClearData();

            ICredentialFacade credentialFacade = CredentialFacade.Create();
            UserCredentialUsage credentialUsage = await GetLeaUserCredentialUsageAsync(credentialFacade, cancellationToken).ConfigureAwait(false);

            // A machine that never stored a license credential has no usage, and then only the
            // storage clear happens.
            if (credentialUsage is object)
            {
                CredentialUser credentialUser = credentialFacade.UserCertificateManagerAdapter.GetForService();
                await credentialFacade.RemoveUsageAsync(credentialUser, credentialUsage, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Each call fetches the credential, reads the rules and computes the machine id again;
        /// nothing is cached between calls.
        /// </summary>
        public static async Task<LeaClient> CreateAsync(CancellationToken cancellationToken)
        {
            Credential credential = await GetLeaCredentialAsync(cancellationToken).ConfigureAwait(false);
            IReadOnlyList<SeatConsumptionRule> rules = LeaStorageStrategy.GetConsumptionRules();
            return new LeaClient(
                STEnvironment.Activation.IlsUri, rules, GetMachineId(), credential, new LeaStorageStrategy(),
                ApplyGracePeriod);
        }

        /// <summary>
        /// Uses the same machine id, storage and grace period as CreateAsync, but passes no service
        /// URI and no credential, so the credential store is never touched.
        /// </summary>
        public static StorageOnlyLeaClient CreateStorageOnly()
        {
            return new StorageOnlyLeaClient(GetMachineId(), new LeaStorageStrategy(), ApplyGracePeriod);
        }

        /// <summary>
        /// Any category with no matching entitlement comes back null. Several entitlements in one
        /// category are merged with Entitlement.Combine under the first one's name.
        /// </summary>
        public static (Entitlement server, Entitlement workstation, Entitlement federal, Entitlement ac) FindEntitlements(
            IReadOnlyCollection<Entitlement> entitlements)
        {
            Argument.NotNull(entitlements, nameof(entitlements));

            return FindEntities(
                entitlements,
                l => l.Name,
                (e1, e2) => Entitlement.Combine(e1.Name, e1, e2));
        }

        public static (ConsumedLicense server, ConsumedLicense workstation, ConsumedLicense federal, ConsumedLicense ac)
            FindLicenses(IReadOnlyCollection<ConsumedLicense> licenses)
        {
            Argument.NotNull(licenses, nameof(licenses));

            (ConsumedLicense server, ConsumedLicense workstation, ConsumedLicense federal, ConsumedLicense ac) = FindEntities(
            licenses,
            l => l.Name,
            (l1, l2) => ConsumedLicense.Combine(l1.Name, l1, l2));

            // Unlike FindEntitlements, each missing category is filled with an empty license whose
            // status is None, so callers always get four non-null values.
            return (server ?? ConsumedLicense.CreateEmpty(ServerLicenseName, ServerLicenseStatus.None),
                workstation ?? ConsumedLicense.CreateEmpty(WorkstationLicenseName, ServerLicenseStatus.None),
                federal ?? ConsumedLicense.CreateEmpty(FederalLicenseName, ServerLicenseStatus.None),
                ac ?? ConsumedLicense.CreateEmpty(ACLicenseName, ServerLicenseStatus.None));
        }

        /// <summary>
        /// The match is a case-sensitive prefix test, so any name starting with the constant
        /// counts; a null name gives false.
        /// </summary>
        public static bool IsApplicationControlEntitlement(string name)
        {
            return name?.StartsWith(ACLicenseName, StringComparison.Ordinal) ?? false;
        }

        public static bool IsFederalEntitlement(string name)
        {
            return name?.StartsWith(FederalLicenseName, StringComparison.Ordinal) ?? false;
        }

        public static bool IsServerEntitlement(string name)
        {
            return name?.StartsWith(ServerLicenseName, StringComparison.Ordinal) ?? false;
        }

        public static bool IsWorkstationEntitlement(string name)
        {
            return name?.StartsWith(WorkstationLicenseName, StringComparison.Ordinal) ?? false;
        }

        public static void ValidateRules(IReadOnlyCollection<SeatConsumptionRule> rules)
        {
            // A rule consumes seats when it exists and asks for a positive count or exactly -1. A
            // count of 0, or any other negative count, consumes nothing.
            static bool willConsumeSeats(SeatConsumptionRule rule)
            {
                return rule is SeatConsumptionRule &&
                    (rule.SeatsToConsume > 0 || rule.SeatsToConsume == -1);
            }

            Argument.NotNull(rules, nameof(rules));

            (SeatConsumptionRule server, SeatConsumptionRule workstation, SeatConsumptionRule federal, SeatConsumptionRule ac) = FindRules(rules);

            // Application control or federal seats may only be consumed together with server or
            // workstation seats. Example: ac=1, federal=0, server=0, workstation=0 throws
            // InsufficientLicenseSeats, while adding workstation=1 passes. Duplicate rules are
            // checked as the totals FindRules produces.
            if ((willConsumeSeats(ac) || willConsumeSeats(federal)) &&
                (!willConsumeSeats(server) && !willConsumeSeats(workstation)))
            {
                throw new LeaException(ServerLicenseStatus.InsufficientLicenseSeats);
            }
        }

        internal static async Task<Credential> GetLeaCredentialAsync(CancellationToken cancellationToken)
        {
            ICredentialFacade credentialFacade = CredentialFacade.Create();
            UserCredentialUsage usage = await GetLeaUserCredentialUsageAsync(credentialFacade, cancellationToken).ConfigureAwait(false);
            // Expects a stored usage for this service user and machine, because usage.CredentialId
            // is read directly.
            EnvelopedCmsUserCredential credential = await credentialFacade.FindAsync(usage.CredentialId, cancellationToken).ConfigureAwait(false);
            // If FindAsync yields no credential, the result here is null rather than an exception.
            return credential?.ToCredential();
        }

        /// <summary>
        /// Performs the same lookup as GetLeaCredentialAsync but returns the stored credential
        /// object without converting it.
        /// </summary>
        internal static async Task<EnvelopedCmsUserCredential> GetLeaUserCredentialUsageAsync(CancellationToken cancellationToken)
        {
            ICredentialFacade credentialFacade = CredentialFacade.Create();
            UserCredentialUsage usage = await GetLeaUserCredentialUsageAsync(credentialFacade, cancellationToken).ConfigureAwait(false);
            return await credentialFacade.FindAsync(usage.CredentialId, cancellationToken).ConfigureAwait(false);
        }

        private static DateTime ApplyGracePeriod(DateTime dateTime)
        {
            // MaxValue means no expiry and is returned unchanged, because AddDays past it would
            // throw ArgumentOutOfRangeException. Any other time moves one day later, so an expiry
            // at 09:00 becomes 09:00 the next day.
            return dateTime != DateTime.MaxValue
                ? dateTime.AddDays(1)
                : dateTime;
        }

        private static (T server, T workstation, T federal, T ac) FindEntities<T>(
            IReadOnlyCollection<T> entities,
            Func<T, string> getName,
            Func<T, T, T> combineSimilar)
            where T : class
        {
            Argument.NotNull(entities, nameof(entities));

            T server = null;
            T workstation = null;
            T federal = null;
            T ac = null;

            foreach (T item in entities)
            {
                string name = getName(item);

                // AC is tested first, so a name that matches both its prefix and another prefix
                // counts only as AC. Names matching no prefix are dropped. Repeats in one category
                // fold from the left: with A, B and C the result is combine(combine(A, B), C).
                if (IsApplicationControlEntitlement(name))
                {
                    ac = (ac == null) ? item : combineSimilar(ac, item);
                }
                else if (IsServerEntitlement(name))
                {
                    server = (server == null) ? item : combineSimilar(server, item);
                }
                else if (IsWorkstationEntitlement(name))
                {
                    workstation = (workstation == null) ? item : combineSimilar(workstation, item);
                }
                else if (IsFederalEntitlement(name))
                {
                    federal = (federal == null) ? item : combineSimilar(federal, item);
                }
            }

            return (server, workstation, federal, ac);
        }

        private static (SeatConsumptionRule server, SeatConsumptionRule workstation, SeatConsumptionRule federal, SeatConsumptionRule ac)
            FindRules(IReadOnlyCollection<SeatConsumptionRule> rules)
        {
            // Duplicate rules are merged by adding their seat counts and keeping the first rule's
            // name, so counts of 2 and 3 become one rule of 5.
            return FindEntities(
                rules,
                r => r.EntitlementName,
                (r1, r2) => new SeatConsumptionRule(r1.EntitlementName, r1.SeatsToConsume + r2.SeatsToConsume));
        }

        /// <summary>
        /// The machine SID makes the credential usage per machine, so each machine looks up its own
        /// license credential.
        /// </summary>
        public static SecurityIdentifier LeaCredentialUsageEntityId => EnvironmentExtensions.MachineSid;

        private static string GetMachineId()
        {
            // Gives both kinds of client the calculated machine id as a hex string.
            return MachineId.Calculate().GetMachineId().ToHexString();
        }

        private static Task<UserCredentialUsage> GetLeaUserCredentialUsageAsync(
            ICredentialFacade credentialFacade,
            CancellationToken cancellationToken)
        {
            // The key is built from the service's credential user, the LeaLicense usage type and
            // the machine SID. ClearDataAsync and both credential lookups rely on this same key.
            CredentialUsageKey key = CredentialUsageKey.Create(
                credentialFacade.UserCertificateManagerAdapter.GetForService(),
                UserCredentialUsageType.LeaLicense,
                LeaCredentialUsageEntityId);

            return credentialFacade.FindUsageAsync(key, cancellationToken);
        }
    }
}
