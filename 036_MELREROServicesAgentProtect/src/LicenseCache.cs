/*
 * Caches license bytes per agent identity, signing certificate identity and capability thumbprint,
 * using two-character partitions. Lookups treat entries as stale after a random age between 5 and
 * 15 days, while RemoveExpiredEntries deletes anything older than 15 days.
 */
using MELRERO.Agent.Common;
using MELRERO.Core;
using System;
using System.Globalization;
using System.IO;

namespace MELRERO.Services.Agent.Protect
{
    internal sealed class LicenseCache : FileSystemCache
    {
        private const int PartitionKeySize = 2;
        private static readonly TimeSpan _maxEntryAge = TimeSpan.FromDays(15);
        /// <summary>
        /// Reads _maxEntryAge through MaxEntryAge; static initializers run in textual order, so
        /// this works only while that field is declared above this one.
        /// </summary>
        private static readonly int _maxEntryAgeSeconds = (int)MaxEntryAge.TotalSeconds;
        private static readonly int _minEntryAgeSeconds = (int)TimeSpan.FromDays(5).TotalSeconds;
        private readonly Random _randomAgeDistribution;

        /// <summary>
        /// The connectionString value is used as the cache's root directory path.
        /// </summary>
        internal LicenseCache(string connectionString)
            : base(connectionString, PartitionKeySize)
        {
            _randomAgeDistribution = new Random();
        }

        internal static TimeSpan MaxEntryAge
        {
            get { return _maxEntryAge; }
        }

        internal byte[] GetOrAdd(AgentIdentity identity, string signingCertificateIdentity, byte[] capabilityThumbprint, Func<byte[]> factory)
        {
            string baseKey = CreateBaseCacheKey(identity);
            string capabilityThumbprintBase32 = capabilityThumbprint.ToBase32String();
            // The key joins base, signer and base32 thumbprint with hyphens, so it begins with
            // baseKey as the base lookup requires.
            string key = CreateCacheKey(baseKey, signingCertificateIdentity, capabilityThumbprintBase32);
            return GetOrAdd(baseKey, key, factory);
        }

        internal void RemoveExpiredEntries()
        {
            RemoveEntriesByAge(DateTime.UtcNow - TimeSpan.FromSeconds(_maxEntryAgeSeconds));
        }

        protected override bool HasEntryExpired(FileInfo entry)
        {
            // Random.Next excludes its upper bound, so each check draws a threshold from 5 days up
            // to just under 15. An entry 10 days old is stale on roughly half of lookups, one
            // under 5 days never is, and one with a future write time never is.
            var age = _randomAgeDistribution.Next(_minEntryAgeSeconds, _maxEntryAgeSeconds);
            return entry.LastWriteTimeUtc < DateTime.UtcNow && (DateTime.UtcNow - entry.LastWriteTimeUtc) >= TimeSpan.FromSeconds(age);
        }

        private static string CreateBaseCacheKey(AgentIdentity identity)
        {
            return identity.ToString();
        }

        private static string CreateCacheKey(string baseKey, string signingCertificateIdentity, string capabilityThumbprint)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0}-{1}-{2}",
                baseKey,
                signingCertificateIdentity,
                capabilityThumbprint);
        }
    }
}
