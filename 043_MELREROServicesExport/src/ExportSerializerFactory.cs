/*
 * Picks the exporter class for a result document type and gives it the connection string and the
 * results to export. The caller then uses the returned serializer to write the batch and to record
 * which results were exported.
 */
using System;
using System.Collections.Generic;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Services.Export.Asset;
using MELRERO.Services.Export.Patch;
using MELRERO.Services.Export.Properties;
using MELRERO.Services.Export.Resolution;

namespace MELRERO.Services.Export
{
    /// <summary>
    ///     Generates an <see cref="IExportSerializer"/> for a given result document type.
    /// </summary>
    internal sealed class ExportSerializerFactory : IExportSerializerFactory
    {
        /// <inheritdoc />
        public IExportSerializer Create(
            ResultDocumentType type,
            IReadOnlyCollection<ResultImportExport> resultsToExport,
            string connectionString)
        {
            switch (type)
            {
                case ResultDocumentType.AssetInventoryScan:
                    return new AssetExporter(connectionString, resultsToExport);
                case ResultDocumentType.PowerStatusScan:
                    return new PowerStatusScanExporter(connectionString, resultsToExport);
                // Compact and full patch scans share PatchExporter, and a compact batch may hold
                // both kinds because the query for the compact type also names PatchScan.
                case ResultDocumentType.CompactPatchScan:
                case ResultDocumentType.PatchScan:
                    return new PatchExporter(connectionString, resultsToExport);
                case ResultDocumentType.ResolutionResult:
                    return new ResolutionResultExporter(connectionString, resultsToExport);
                // Any other type throws, so callers must pass one of the five listed values.
                default:
                    throw new ArgumentOutOfRangeException("type", type, Resources.InvalidResultType);
            }
        }
    }
}
