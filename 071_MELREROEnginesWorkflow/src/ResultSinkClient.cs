/*
 * Serializes a result batch and hands it to the local result sink. The batch is written as binary
 * XML through a GZip stream, behind an uncompressed binary header that names the result type and
 * format. Everything is built in a memory buffer, which is then rewound and submitted.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;


using MELRERO.Console.Client.Results;

using MELRERO.Core;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Engines.Workflow
{
    internal static class ResultSinkClient
    {
        internal static async Task SubmitBatchAsync<TDto>(ResultType resultType, ResultBatch<TDto> batch, CancellationToken cancellationToken) 
        where TDto:ResolutionEntityDto
        {
            using (MemoryStream buffer = new MemoryStream())
            {
                BinaryHeader.Write(BinaryHeaderExtensions.CreateResultHeader(ResultTypeId.ToResultTypeId(resultType), SerializationFormat.GZipBinaryXml), buffer);

                // leaveOpen is true, so the buffer stays usable after the GZip stream is disposed.
                // Disposing the writer and then the zip stream flushes all compressed data before
                // the buffer is rewound.
                using (GZipStream zip = new GZipStream(buffer, CompressionMode.Compress, true))
                {
                    using (XmlDictionaryWriter xmlWriter = XmlDictionaryWriter.CreateBinaryWriter(zip))
                    {
                        SerializerFactory.CreateSerializer<TDto>().WriteObject(xmlWriter, batch);
                    }
                }

                buffer.Seek(0, SeekOrigin.Begin);

                // Submission failures that IsCritical does not flag are logged and swallowed, so
                // callers carry on with the next batch. Critical exceptions are rethrown.
                try
                {
                    await ResultSink.AddLocalAsync(buffer, cancellationToken)
                        .ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    if (ex.IsCritical())
                    {
                        throw;
                    }

                    Trace.Out().Error(ex, "Failed to submit '{0}' results", typeof(TDto).Name);
                }
            }
        }
    }
}
