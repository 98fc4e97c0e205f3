namespace MELRERO.Services.Agent.Protect
{
    /// <summary>
    /// How a <see cref="FileSystemCache"/> lays out and ages its entries; the value is the cache's partition key length.
    /// </summary>
    internal static class FileCacheExpirationPolicy
    {
        /// <summary>
        /// No time-based expiry: entries stay in the root directory, unpartitioned, until removed explicitly.
        /// </summary>
        internal const int None = 0;
    }
}
