using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Services.Export
{
    /// <summary>
    /// Abstraction for writing exported results into the end system.
    /// </summary>
    public interface IExportReceiver
    {
        /// <summary>
        /// Writes exported results to the specified stream.
        /// </summary>
        /// <param name="stream">Output stream.</param>
        Task ReceiveResultsAsync(Stream stream, CancellationToken cancellationToken);
    }
}
