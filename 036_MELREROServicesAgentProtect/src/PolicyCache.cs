/*
 * A file-system cache of policy bytes, keyed by policy id and version, with no automatic expiry.
 * Create builds the cache and, before returning it, calls RemoveEntriesByAge with
 * DateTime.MaxValue as the cut-off. GetOrAddAsync derives a base key from the id and a versioned
 * key, then hands both with the factory to the base class.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;

namespace MELRERO.Services.Agent.Protect
{
    internal sealed class PolicyCache : FileSystemCache
    {
        PolicyCache(string connectionString)
            : base(connectionString, FileCacheExpirationPolicy.None)
        {
            // No policy
        }

        /// <summary>
        /// Always false, so entries leave only through explicit RemoveEntriesByAge calls.
        /// </summary>
        protected override bool HasEntryExpired(System.IO.FileInfo entry)
        {
            // No policy but we'll remove by age explicitly.

            return false;
        }

        internal static PolicyCache Create(string connectionString)
        {
            var cache = new PolicyCache(connectionString);

            // Remove existing ones.

            cache.RemoveEntriesByAge(DateTime.MaxValue);

            return cache;
        }

        internal Task<byte[]> GetOrAddAsync(Guid id, uint version, Func<CancellationToken, Task<byte[]>> factory, CancellationToken cancellationToken)
        {
            var baseCacheKey = CreateBaseCacheKey(id);
            var cacheKey = CreateCacheKey(baseCacheKey, version);

            return this.GetOrAddAsync(baseCacheKey, cacheKey, factory, cancellationToken);
        }

        static string CreateBaseCacheKey(Guid id)
        {
            // The "n" format gives 32 hex digits with no hyphens.
            return id.ToString("n", CultureInfo.InvariantCulture);
        }

        static string CreateCacheKey(string baseKey, uint version)
        {
            // The version becomes 8 lowercase hex digits; for example, version 26 gives "<32-digit
            // id>-0000001a".
            return string.Format(CultureInfo.InvariantCulture, "{0}-{1:x8}", baseKey, version);
        }
    }
}
