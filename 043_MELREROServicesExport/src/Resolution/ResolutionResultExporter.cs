/*
 * Writes resolution results as one DataContract-serialized batch. SerializeAsync loads the export
 * model through the data adapter and stamps the batch with the local console's site URI. It then
 * groups results by scan id and wraps each group in an envelope built from its scan before
 * writing. The same results list is shared with the adapter and exposed for the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Resolution;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Services.Export.Resolution
{
    internal sealed class ResolutionResultExporter : IExportSerializer
    {
        private readonly ResolutionResultDataAdapter _dataAdapter;
        private readonly IReadOnlyList<ResultImportExport> _resultsToExport;
        private readonly DataContractSerializer _serializer = CreateSerializer();

        internal ResolutionResultExporter(string connectionString, IEnumerable<ResultImportExport> resultsToExport)
        {
            _resultsToExport = resultsToExport.AsReadOnlyList();
            _dataAdapter = new ResolutionResultDataAdapter(connectionString, _resultsToExport);
        }

        public BinaryHeader CreateHeader()
        {
            // Passes this exporter along with the result type and format so the header can
            // describe what it exports.
            return ExportHeader.Create(ResultType.ResolutionResult, SerializationFormat.DataContract, this);
        }

        public IReadOnlyList<ResultImportExport> ExportedResultImportExport => _resultsToExport;

        public async Task SerializeAsync(XmlDictionaryWriter writer, CancellationToken cancellationToken)
        {
            ResolutionResultExportModel resolutionExportModel = await _dataAdapter.FindResolutionResultExportModelAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            // With no scans, nothing is written at all, not even an empty batch.
            if (resolutionExportModel.Scans.Count == 0) return;

            var batch = new ResultBatch<ResolutionResultDto>();

            ConsoleIdentity console = await _dataAdapter.FindConsoleIdentityAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            batch.Originator = new ResultsOriginator
            {
                Uri = MELRERO.BusinessObjects.Configuration.SiteCreator.CreateFromLocalConsole(console).Uri.ToString()
            };

            // ToDictionary throws if two scans share an id. A lookup later throws if a result
            // names a scan id that is absent here.
            Dictionary<int, Scan> scansById = resolutionExportModel.Scans.ToDictionary(id => id.Id);
            // The array is sized by scan count, not group count. For example, three scans with
            // results for only two leave results[2] null.
            Result<ResolutionResultDto>[] results = new Result<ResolutionResultDto>[scansById.Count];
            IEnumerable<IGrouping<int, ResolutionResult>> resolutionResultGroups = resolutionExportModel.ResolutionResults.GroupBy(result => result.ScanId);

            int i = 0;
            foreach (IGrouping<int, ResolutionResult> resultGroup in resolutionResultGroups)
            {
                // Each envelope takes its metadata from the scan matching the group key, and its
                // per-item results from the group.
                Result<ResolutionResultDto> scanResult = ResolutionResultDataAdapter.CreateScanResult(scansById[resultGroup.Key], console, ResultType.ResolutionResult);
                scanResult.ResolutionResults = resultGroup.Select(ResolutionResultDataAdapter.MapResolutionResult).ToArray();

                results[i] = scanResult;
                i++;
            }
            batch.Results = results;

            // The whole batch goes out in one WriteObject call using a serializer created once per
            // exporter.
            _serializer.WriteObject(writer, batch);
        }

        private static DataContractSerializer CreateSerializer()
        {
            return SerializerFactory.CreateSerializer<ResolutionResultDto>();
        }
    }
}
