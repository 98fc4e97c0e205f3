/*
 * Deserializes a status result file whose stream holds a binary header and then gzip-compressed
 * binary XML for one TDataContract object, and returns that object inside a StatusResultBatch.
 * Deserialize opens and disposes the stream and logs the file id when parsing fails.
 * DeserializeResults first checks that the header's serialization tag names the DataContract
 * format, then decompresses and reads the object. A wrong format, bad compression or bad data each
 * end as null after an error is logged.
 */
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Engines;

namespace MELRERO.Services.Import.BatchImporter
{
    internal sealed class CompressedDataContractStatusResultSerializer<TDataContract> :
        IStatusResultSerializer<TDataContract>
    {
        readonly DataContractSerializer _serializer;

        public CompressedDataContractStatusResultSerializer()
            : this(CreateDataContractSerializer())
        {
        }

        public CompressedDataContractStatusResultSerializer(DataContractSerializer serializer)
        {
            Argument.NotNull(serializer, "serializer");

            _serializer = serializer;
        }

        public StatusResultBatch<TDataContract> Deserialize(ResultFile file)
        {
            Argument.NotNull(file, "file");
            using (Stream compressedResultStream = file.OpenResultStream())
            {
                if (compressedResultStream == null)
                    return null;

                StatusResultBatch<TDataContract> results = DeserializeResults(compressedResultStream);
                if (results == null)
                {
                    Trace.Out().Error("Result document with id '{0}' cannot be parsed.", file.Id);
                }
                return results;
            }
        }

        private static DataContractSerializer CreateDataContractSerializer()
        {
            // The serializer is built for TDataContract, the single object that DeserializeResults
            // reads and wraps in a batch.
            return new DataContractSerializer(typeof(TDataContract));
        }

        StatusResultBatch<TDataContract> DeserializeResults(Stream resultStream)
        {
            try
            {
                // The header is kept here because its SerializationName tag states the format of
                // the payload that follows.
                var binaryHeader = BinaryHeader.Read(resultStream);
                var format = (SerializationFormat)binaryHeader.Get(BinaryHeaderTag.SerializationName).AsInt16();
                // Any other format stops before decompression, and the null also makes Deserialize
                // log the file id.
                if (format != SerializationFormat.DataContract)
                {
                    var traceInfo = Trace.Out();
                    traceInfo.Error("Unexpected serialization format '{0}'.", format);
                    return null;
                }
                var results = new StatusResultBatch<TDataContract>();

                // leaveOpen is true so the stream stays under the control of the using block in
                // Deserialize.
                using (var gzipStream = new GZipStream(resultStream, CompressionMode.Decompress, true))
                using (XmlDictionaryReader binaryReader = XmlDictionaryReader.CreateBinaryReader(gzipStream,
                    new XmlDictionaryReaderQuotas()))
                {
                    // On success, Results always holds exactly one element: the root object read
                    // from the stream.
                    results.Results = new[] { (TDataContract)_serializer.ReadObject(binaryReader) };
                    return results;
                }
            }
            catch (InvalidDataException exc)
            {
                TraceInfo traceInfo = Trace.Out();
                traceInfo.Error(exc, "Invalid compression stream format.");
            }
            catch (SerializationException exc)
            {
                TraceInfo traceInfo = Trace.Out();
                traceInfo.Error(exc, "Invalid data format.");
            }

            // Reached only after a caught InvalidDataException or SerializationException; other
            // exceptions propagate.
            return null;
        }
    }
}
