/*
 * Builds the signed license payload that an agent receives at check-in, and caches it. GetOrCreate
 * picks one of three paths. Agents without patch deployment rights get a capability-only payload
 * under one shared cache key. Younger seats get a per-agent payload cached by identity. Seats past
 * the cache's maximum entry age are rebuilt on every call. Every payload goes through
 * AssembleAndSign, which extends the envelope timeout for application control and signs with the
 * console certificate, while IsLicensedForEnginesAsync separately decides engine rights from the
 * machine policy and seat age.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Agent.Common;
using MELRERO.CA;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Agents;
using MELRERO.Engines.Policy;
using MELRERO.Licensing.Protect;

namespace MELRERO.Services.Agent.Protect
{
    using Licensing = MELRERO.Licensing.Protect.Licensing;
    using Policy = MELRERO.Data.Protect.Policies.Policy;

    /// <summary>
    /// Serializes and caches licensed capabilities to be sent to an agent.
    /// </summary>
    /// <remarks>
    /// The <see cref="GetOrCreate"/> method handles the license creation and caching. Agents without patch deployment
    /// rights share a single cache entry, since their license payload does not depend on the agent identity.
    /// </remarks>
    internal static class AgentLicense
    {
        /// <summary>
        /// Shared cache key for every agent without patch deployment rights, whose payload carries
        /// no per-agent validation data.
        /// </summary>
        private static readonly AgentIdentity _emptyAgentIdentity = new AgentIdentity(new byte[20]);
        /// <summary>
        /// Entries are kept under a Licenses folder in the environment's cache directory, and
        /// RemoveExpiredEntries prunes them.
        /// </summary>
        private static readonly LicenseCache _licenseCache = new LicenseCache(Path.Combine(MELRERO.BusinessObjects.Configuration.STEnvironment.CacheDirectory, "Licenses"));

        // Computed once.
        private static readonly string _signingCertificateIdentity = FindSigningCertificateIdentity();

        internal static byte[] GetOrCreate(AgentIdentity agentIdentity, DateTime seatAgeStart, bool isLicensedForPatchDeploy, bool isLicensedForAC)
        {
            // This expiration comes from when the seat began and goes only into the capability
            // component; the signed envelope's own timeout is recomputed in AssembleAndSign.
            var seatTimeout = Licensing.CalculateAgentSeatExpiration(seatAgeStart);

            // No deployment rights: the payload is identical for all agents (empty agent identity), so use a shared
            // entry - regardless of how old the seat is.
            if (!isLicensedForPatchDeploy)
            {
                return _licenseCache.GetOrAdd(_emptyAgentIdentity, _signingCertificateIdentity, Licensing.GetCapabilityThumbprint(), () =>
                    BuildNoPatchSeat(seatTimeout, isLicensedForAC));
            }

            // Seats older than the maximum cache entry age are rebuilt on every check-in (no caching)
            if (DateTime.UtcNow - seatAgeStart >= LicenseCache.MaxEntryAge)
                return BuildActiveSeat(agentIdentity, seatTimeout, isLicensedForAC);

            // Younger seats are cached per agent identity, and the signing certificate thumbprint
            // and the current capability thumbprint are passed with each lookup.
            return _licenseCache.GetOrAdd(agentIdentity, _signingCertificateIdentity, Licensing.GetCapabilityThumbprint(), () =>
                BuildActiveSeat(agentIdentity, seatTimeout, isLicensedForAC));
        }

        internal static async Task<(bool MachineLicensed, bool ApplicationControlLicensed)> IsLicensedForEnginesAsync(
            MELRERO.Data.Services.Agents.Agent agent, Policy machinePolicy, DateTime seatAgeStart, CancellationToken cancellationToken)
        {
            var applicationControlEnabled = Licensing.ApplicationControlEnabled;

            var anyTask = machinePolicy.Tasks.Any(task =>
                task.TaskType == PolicyTaskType.Protect || task.TaskType == PolicyTaskType.PatchApply);

            // Machine rights need at least one Protect or PatchApply task in the policy and a seat
            // no older than TargetMaxSeatAge. The comparison is strict, so a seat exactly at the
            // limit still reaches DeployPatchAsync, and the application control flag is reported
            // in every case.
            if (!anyTask || DateTime.UtcNow - seatAgeStart > Licensing.TargetMaxSeatAge)
                return (false, applicationControlEnabled);

            // Otherwise the deployment seat check for this machine name decides the machine flag.
            return (await DeploymentSeats.DeployPatchAsync(agent.MachineName,
                    seatAgeStart, cancellationToken)
                .ConfigureAwait(false), applicationControlEnabled);
        }

        internal static void RemoveExpiredEntries()
        {
            _licenseCache.RemoveExpiredEntries();
        }

        private static byte[] AssembleAndSign(IReadOnlyList<License> licenseComponents, bool isLicensedForAc)
        {
            using (var stream = new MemoryStream(12 * 1024))
            {
                using (var cert = ConsoleCertificateManager.FindConsoleCertificate())
                {
                    // A valid application control license must be able to keep the agent licensed beyond the seat window.
                    var seatTimeout = Licensing.CalculateAgentSeatExpiration(DateTime.UtcNow);

                    if (isLicensedForAc)
                    {
                        // Round up to the next day, unless that would go beyond DateTime.MaxValue.
                        var remainingDaysToCap = DateTime.MaxValue - Licensing.ApplicationControlExpiration;

                        // When less than a full day remains before DateTime.MaxValue, adding a day
                        // would throw, so the raw expiration is kept. Otherwise it moves to the
                        // midnight that follows, e.g. an expiration at 15:30 becomes 00:00 of the
                        // next day.
                        var acSeatTimeout = remainingDaysToCap.Days == 0
                            ? Licensing.ApplicationControlExpiration
                            : Licensing.ApplicationControlExpiration.AddDays(1).Date;

                        // The later of the two timeouts wins, so application control can extend
                        // the envelope but never shorten it.
                        seatTimeout = acSeatTimeout > seatTimeout ? acSeatTimeout : seatTimeout;
                    }

                    LicenseSerializer.WriteTo(seatTimeout, licenseComponents, cert, stream);
                }

                return stream.ToArray();
            }
        }

        private static byte[] BuildActiveSeat(AgentIdentity identity, DateTime seatTimeout, bool isLicensedForAc)
        {
            var capabilities = BuildCapabilities(seatTimeout, true);
            // Binds the payload to this agent through its identity digest, which is why these
            // payloads are cached per identity.
            var validationData = new License("ST.Validation", identity.GetDigest());

            // Components are ordered as capabilities, then validation data, then the optional AC
            // entry.
            var components = isLicensedForAc
                ? new[] { capabilities, validationData, new License("AC", BuildAgentACLicense()) }
                : new[] { capabilities, validationData };

            return AssembleAndSign(components, isLicensedForAc);
        }

        private static byte[] BuildAgentACLicense()
        {
            // Formats the date with the invariant culture as year-month-day followed by a literal
            // Z, then encodes it as UTF-8.
            var dateStr = Licensing.ApplicationControlExpiration.ToString("yyyy-MM-ddZ", System.Globalization.DateTimeFormatInfo.InvariantInfo);

            return Encoding.UTF8.GetBytes(dateStr);
        }

        private static License BuildCapabilities(DateTime seatTimeout, bool isLicensedForPatchDeploy)
        {
            var agentLicense = Licensing.BuildAgentLicense(seatTimeout, isLicensedForPatchDeploy);

            return new License("ST.MachineLicense", agentLicense);
        }

        private static byte[] BuildNoPatchSeat(DateTime timeout, bool isLicensedForAc)
        {
            // Patch deployment is off and no validation data is added, so the result depends only
            // on the timeout and the AC flag, not on the agent.
            var capabilities = BuildCapabilities(timeout, false);

            return AssembleAndSign(isLicensedForAc
                    ? new[] { capabilities, new License("AC", BuildAgentACLicense()) }
                    : new[] { capabilities },
                isLicensedForAc);
        }

        private static string FindSigningCertificateIdentity()
        {
            // Only the thumbprint is kept; the certificate object is disposed right away.
            using (var cert = ConsoleCertificateManager.FindConsoleCertificate())
                return cert.Thumbprint;
        }
    }
}
