/*
 * Pulls result files queued for this console from the cloud synchronization service in batches,
 * downloads and digest-checks each one, and hands the bytes to the local result sink.
 * ProcessAgentResultsAsync drives the batches, ProcessResultsAsync walks one batch,
 * DownloadResultAsync fetches and verifies one result, and ProcessResultAsync stores it. The ids a
 * batch acknowledges are sent with the next FindResultsAsync call, so acknowledgement lags one
 * request behind the downloads.
 */
namespace MELRERO.Services.Agent.Protect
{
    using MELRERO.AgentManagement.v30.Models;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.BusinessObjects.FileDownload;
    using MELRERO.Console.Client.Results;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Security.Cryptography;
    using System.Threading;
    using System.Threading.Tasks;

    internal static class AgentResultSynchronize
    {
        /// <summary>
        /// Returns how many results were offered and how many downloaded with a matching digest.
        /// Cancellation is checked before each service call and throws OperationCanceledException.
        /// </summary>
        internal static async Task<DownloadCounts> ProcessAgentResultsAsync(CloudSynchronizationClient client, CancellationToken cancellationToken)
        {
            var counts = new DownloadCounts();
            var acknowledgedIds = new List<Guid>();

            ResultRefsResult response;
            // Loops while the service reports more remaining than it just returned. For example,
            // 10 results with RemainingCount 25 lead to another request, while 5 results with
            // RemainingCount 5 end the loop.
            do
            {
                cancellationToken.ThrowIfCancellationRequested();
                response = await client.FindResultsAsync(STEnvironment.ConsoleId, acknowledgedIds.ToArray(), cancellationToken).ConfigureAwait(false);

                cancellationToken.ThrowIfCancellationRequested();
                Trace.VerboseFormat("Downloading {0} of {1} results.", response.Results.Length, response.RemainingCount);
                // Replaces the list rather than appending to it, since the previous batch's ids
                // were already sent in the request above.
                acknowledgedIds = await ProcessResultsAsync(response.Results, counts, cancellationToken).ConfigureAwait(false);
            }
            while (response.RemainingCount > response.Results.Length);

            cancellationToken.ThrowIfCancellationRequested();
            // Sends the last batch's acknowledgements. The response to this call is not used.
            if (acknowledgedIds.Count > 0)
            {
                await client.FindResultsAsync(STEnvironment.ConsoleId, acknowledgedIds.ToArray(), cancellationToken).ConfigureAwait(false);
            }

            return counts;
        }

        /// <summary>
        /// Returns the verified bytes or null. The id is added to acknowledgedIds only after a
        /// verified download or one of the HTTP statuses listed below. Other statuses,
        /// HttpRequestException, an unknown digest algorithm or a digest mismatch leave it
        /// unacknowledged.
        /// </summary>
        private static async Task<byte[]?> DownloadResultAsync(
            ResultRef result,
            DownloadCounts downloadCounts,
            ICollection<Guid> acknowledgedIds,
            CancellationToken cancellationToken)
        {
            byte[]? resultBytes = null;
            try
            {
                using (var client = DownloadSourceBuilder.CreateHttpClient())
                {
                    // Removes the client timeout, so a download is bounded only by the
                    // cancellation token.
                    client.Timeout = Timeout.InfiniteTimeSpan;
                    using (var response = await client.GetAsync(result.Uri, cancellationToken).ConfigureAwait(false))
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            resultBytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        }
                        else
                        {
                            switch (response.StatusCode)
                            {
                                // These statuses are treated as final: the id is acknowledged
                                // without counting a success.
                                case System.Net.HttpStatusCode.BadRequest:
                                case System.Net.HttpStatusCode.Unauthorized:
                                case System.Net.HttpStatusCode.Forbidden:
                                case System.Net.HttpStatusCode.NotFound:
                                case System.Net.HttpStatusCode.Gone:
                                case System.Net.HttpStatusCode.PreconditionFailed:
                                case System.Net.HttpStatusCode.RequestedRangeNotSatisfiable:
                                    Trace.ErrorFormat("Skipping file '{0}'. Status {1}.", result.Uri, response.StatusCode);
                                    acknowledgedIds.Add(result.Uid);
                                    return null;
                                // Any other status, such as a server error, returns null without
                                // acknowledging.
                                default:
                                    Trace.WarningFormat("Download failure '{0}'. Status {1}. The file retried during the next synchronization attempt.", result.Uri, response.StatusCode);
                                    return null;
                            }
                        }
                    }
                }
            }
            catch (HttpRequestException e)
            {
                // Network failures are logged and fall through to the null check below.
                Trace.Error(e, "File '{0}.'", result.Uri);
            }

            if (resultBytes == null)
            {
                return null;
            }

            byte[] hashBytes;
            // HashAlgorithm.Create resolves the algorithm by name and returns null for a name it
            // does not recognise.
            using (var hashAlgorithm = HashAlgorithm.Create(result.DigestAlgorithm))
            {
                if (hashAlgorithm == null)
                {
                    Trace.ErrorFormat("Result from '{0}' uses unsupported digest algorithm '{1}'.", result.Uri, result.DigestAlgorithm);
                    return null;
                }

                hashBytes = hashAlgorithm.ComputeHash(resultBytes);
            }

            if (!hashBytes.SequenceEqual(result.Digest))
            {
                Trace.ErrorFormat("Invalid data from '{0}'.", result.Uri);
                return null;
            }

            downloadCounts.IncrementSuccess();
            acknowledgedIds.Add(result.Uid);
            return resultBytes;
        }

        /// <summary>
        /// Wraps the bytes in a read-only MemoryStream for the sink. InvalidDataException and
        /// IOException are logged and swallowed, so one bad file does not stop the batch; the id
        /// stays acknowledged.
        /// </summary>
        private static async Task ProcessResultAsync(byte[] result, CancellationToken cancellationToken)
        {
            using (var stream = new MemoryStream(result, false))
            {
                try
                {
                    await ResultSink.AddLocalAsync(stream, cancellationToken).ConfigureAwait(false);
                }
                catch (InvalidDataException e)
                {
                    Trace.Error(e);
                }
                catch (IOException e)
                {
                    Trace.Error(e);
                }
            }
        }

        /// <summary>
        /// Processes results one at a time, in order, and returns the ids to acknowledge. The list
        /// is sized for the case where every result is acknowledged.
        /// </summary>
        private static async Task<List<Guid>> ProcessResultsAsync(
            IReadOnlyCollection<ResultRef> results,
            DownloadCounts downloadCounts,
            CancellationToken cancellationToken)
        {
            var acknowledgedIds = new List<Guid>(results.Count);

            foreach (var result in results)
            {
                // Total counts every offered result, whatever the outcome of its download.
                downloadCounts.IncrementTotal();
                Trace.InformationFormat("Downloading result '{0}'.", result.Uri);
                var bytes = await DownloadResultAsync(result, downloadCounts, acknowledgedIds, cancellationToken).ConfigureAwait(false);
                if (bytes != null)
                {
                    await ProcessResultAsync(bytes, cancellationToken).ConfigureAwait(false);
                }
            }

            return acknowledgedIds;
        }
    }
}
