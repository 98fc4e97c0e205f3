/*
 * Downloads hypervisor patch catalogs and keeps one parsed Catalog per URI in a thread-safe cache
 * shared by all callers of an instance. FindAsync returns the cached catalog when there is one.
 * Otherwise it retries DownloadCatalogAsync, pausing one second after each failed try.
 * AddToCacheAsync runs FindAsync for many URIs at once only to fill the cache. Each download is a
 * zip archive, and its vmware.xml entry is parsed into a Catalog.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Engines.HypervisorPatch.Data;

namespace MELRERO.Services.Engines.HypervisorPatch
{
    internal sealed class CatalogManager
    {
        /// <summary>
        /// Keyed by catalog URI. Entries are added or replaced but never removed, so a catalog
        /// stays cached for the lifetime of this instance.
        /// </summary>
        private readonly ConcurrentDictionary<Uri, Catalog> _catalogs = new ConcurrentDictionary<Uri, Catalog>();

        internal Task AddToCacheAsync(IEnumerable<Uri> catalogUris, int downloadAttempts, CancellationToken cancellationToken)
        {
            // All URIs are fetched concurrently and the returned catalogs are discarded. A URI
            // whose attempts all fail has no cache entry afterwards.
            return Task.WhenAll(catalogUris.Select(uri => FindAsync(uri, downloadAttempts, cancellationToken)).ToArray());
        }

        internal async Task<Catalog> FindAsync(Uri catalogUri, int downloadAttempts, CancellationToken cancellationToken)
        {
            Argument.Nonnegative(downloadAttempts, "downloadAttempts");

            // The cache is checked inside the loop, so with zero attempts the method returns null
            // even for a URI that is already cached.
            int attempt = 0;

            while (attempt < downloadAttempts)
            {
                cancellationToken.ThrowIfCancellationRequested();

                if (_catalogs.TryGetValue(catalogUri, out Catalog cachedCatalog))
                {
                    return cachedCatalog;
                }

                Catalog downloadedCatalog;
                try
                {
                    downloadedCatalog = await DownloadCatalogAsync(catalogUri, cancellationToken)
                            .ConfigureAwait(false);
                }
                catch (HttpRequestException ex)
                {
                    Trace.Out().Warning("failed to download from {0}: {1}", catalogUri, ex.Message);
                    downloadedCatalog = null;
                }
                catch (TaskCanceledException ex) when (!cancellationToken.IsCancellationRequested)
                {
                    Trace.Out().Warning("failed to download from {0}: {1}", catalogUri, ex.Message);
                    downloadedCatalog = null;
                }

                // Null covers both an HTTP error status and a caught exception. Any other
                // exception, for example one raised while reading the archive, leaves this method
                // without a retry.
                if (downloadedCatalog != null)
                {
                    _catalogs[catalogUri] = downloadedCatalog;
                    return downloadedCatalog;
                }

                // The pause also follows the last failed attempt, so three failing attempts take
                // about three seconds before null is returned.
                await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken)
                    .ConfigureAwait(false);

                attempt++;
            }

            return null;
        }

        private static async Task<Catalog> DownloadCatalogAsync(Uri catalogUri, CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
            using (HttpResponseMessage response = await client.GetAsync(catalogUri, cancellationToken).ConfigureAwait(false))
            {
                // A non-success status returns null rather than throwing, so FindAsync retries it
                // the same way it retries a network failure.
                if (!response.IsSuccessStatusCode)
                {
                    Trace.Out().Warning("failed to download from {0}, HTTP status: {1}", catalogUri, response.StatusCode);
                    return null;
                }

                using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                using (var archive = new ZipArchive(responseStream))
                using (Stream entryStream = archive.GetEntry("vmware.xml").Open())
                {
                    return new Catalog(entryStream);
                }
            }
        }
    }
}
