/*
 * Serializes a run's scan results into one compressed payload and hands it to the result sink.
 * SendResultsAsync first finalizes the state through PrepareBatchImport. It then writes an
 * uncompressed binary header naming the hypervisor patch scan result type, followed by the batch
 * as binary XML compressed with GZip. Finally it rewinds the stream and passes it to the sink.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml;
using MELRERO.Engines;
using MELRERO.Engines.HypervisorPatch;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.HypervisorPatch;

namespace MELRERO.Services.Engines.HypervisorPatch
{
    internal sealed class ResultImporterClient
    {
        private readonly IResultSink _resultSink;

        internal ResultImporterClient(IResultSink resultSink)
        {
            _resultSink = resultSink;
        }

        internal async System.Threading.Tasks.Task SendResultsAsync(
            HypervisorScanResultState resultState,
            System.Threading.CancellationToken cancellationToken)
        {
            Trace.Out().Verbose("Sending results.");
            ResultBatch<HypervisorScanResultDto> batch = resultState.PrepareBatchImport();
            System.Runtime.Serialization.DataContractSerializer serializer =
                SerializerFactory.CreateSerializer<HypervisorScanResultDto>();

            using (MemoryStream results = new MemoryStream())
            {
                BinaryHeader.Write(ResultTypeId.ToResultTypeId(ResultType.HypervisorPatchScan).CreateResultHeader(SerializationFormat.Binary), results);

                // leaveOpen true keeps the MemoryStream usable after the GZip stream is disposed.
                // Disposing the writer and the GZip stream before rewinding flushes the compressed
                // tail, so the payload is complete.
                using (GZipStream gzStream = new GZipStream(results, CompressionMode.Compress, true))
                using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateBinaryWriter(gzStream))
                {
                    serializer.WriteObject(writer, batch);
                }

                // Rewinds so the sink reads from the header onward.
                results.Position = 0;
                await _resultSink.AddAsync(results, cancellationToken).ConfigureAwait(false);
            }
        }
    }
}
