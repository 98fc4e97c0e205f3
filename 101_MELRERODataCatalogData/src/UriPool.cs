/*
 * Shares one Uri instance per text, matched without regard to case; null or empty text gives null.
 */
using System;
using System.Collections.Concurrent;

namespace MELRERO.Data.CatalogData
{
    public static class UriPool
    {
        public static Uri Select(string uri, UriKind uriKind)
        {
            if (string.IsNullOrEmpty(uri))
            {
                return null;
            }
            // uriKind applies only the first time a text is seen; later calls reuse that Uri
            // whatever kind they pass.
            return _pool.GetOrAdd(uri, x => new Uri(x, uriKind));
        }

        private static readonly ConcurrentDictionary<string, Uri> _pool = new ConcurrentDictionary<string, Uri>(StringComparer.OrdinalIgnoreCase);
    }
}
