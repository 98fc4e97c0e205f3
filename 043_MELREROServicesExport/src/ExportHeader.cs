/*
 * Builds the binary header for a serialized batch from the result type and format, plus a ScanId
 * entry that holds the newest import date among the exported results.
 */
using System;
using System.Linq;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Services.Export
{
    /// <summary>
    ///     Builds the binary header for serialized results.
    /// </summary>
    internal static class ExportHeader
    {
        internal static BinaryHeader Create(
            ResultType type,
            SerializationFormat format,
            IExportSerializer serializer)
        {
            var header = ResultTypeId.ToResultTypeId(type).CreateResultHeader(format);
            // Max throws on an empty sequence, so the serializer must hold at least one exported
            // result.
            DateTime newestExportedResult = serializer.ExportedResultImportExport.Max(export => export.ImportDate);
            header.Add(BinaryHeaderTag.ScanId, new BinaryHeaderValue(newestExportedResult));
            return header;
        }
    }
}
