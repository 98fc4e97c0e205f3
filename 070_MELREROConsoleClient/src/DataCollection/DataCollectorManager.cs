/*
 * Sends a CollectionInfo to the data collector URI as JSON and treats any non-success status as an
 * error.
 */
namespace MELRERO.Console.Client.DataCollection;

using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Net.Http;

public static class DataCollectorManager
{
    public static async Task ExecuteAsync(CollectionInfo collectionInfo, CancellationToken cancellationToken)
    {
        Argument.NotNull(collectionInfo, nameof(collectionInfo));
        using var client = new HttpClient();
        client.AddUserAgent();
        // A failed send and a non-success status from EnsureSuccessStatusCode both surface as
        // HttpRequestException. That exception is rewrapped as ConsoleClientException, keeping its
        // message and inner exception; cancellation is not caught here.
        try
        {
            using HttpResponseMessage response = await client.PostAsJsonAsync(STEnvironment.DataCollectorUri, collectionInfo.ToDataCollectionRequest(), cancellationToken).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
        }
        catch (HttpRequestException ex)
        {
            throw new ConsoleClientException(ex.Message, ex);
        }
    }
}
