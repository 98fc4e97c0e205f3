using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines;

namespace MELRERO.Services.Export
{
    /// <summary>
    ///     Abstraction for all serializers which export of scan results.
    /// </summary>
    public interface IExportSerializer
    {
        /// <summary>
        ///     Gets the exported <see cref="ResultImportExport" /> instances.
        /// </summary>
        IReadOnlyList<ResultImportExport> ExportedResultImportExport { get; }

        /// <summary>
        ///     Serializes a payload and copies the result into the specific writer.
        /// </summary>
        /// <exception cref="System.OperationCanceledException">The cancellationToken was canceled.</exception>
        /// <param name="writer">A writer to copy the result into.</param>
        /// <param name="cancellationToken">An cancellation token.</param>
        Task SerializeAsync(XmlDictionaryWriter writer, CancellationToken cancellationToken);

        /// <summary>
        ///     Create header for the exported result.
        /// </summary>
        /// <returns>Instance of the header.</returns>
        BinaryHeader CreateHeader();
    }
}
