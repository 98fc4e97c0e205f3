/*
 * Deserializes a result file into a ResultBatch of TDataContract, where the file's stream holds a
 * binary header followed by gzip-compressed binary XML written with a DataContractSerializer.
 * Deserialize opens the stream and disposes it, while DeserializeResults skips the header,
 * decompresses, reads the object and turns compression or data-format exceptions into a logged
 * null. Whenever parsing yields null, Deserialize logs a second error naming the file id.
 */
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Services.Import.BatchImporter
{
    public sealed class CompressedDataContractResultSerializer<TDataContract> :
        IResultEntitySerializer<TDataContract> where TDataContract : ResolutionEntityDto
    {
        readonly DataContractSerializer _serializer;

        public CompressedDataContractResultSerializer()
            : this(CreateDataContractSerializer())
        {
        }

        public CompressedDataContractResultSerializer(DataContractSerializer serializer)
        {
            Argument.NotNull(serializer, "serializer");

            _serializer = serializer;
        }

        public ResultBatch<TDataContract> Deserialize(ResultFile file)
        {
            Argument.NotNull(file, "file");
            using (Stream compressedResultStream = file.OpenResultStream())
            {
                // A missing stream returns null without any log entry.
                if (compressedResultStream == null)
                    return null;

                ResultBatch<TDataContract> results = DeserializeResults(compressedResultStream);
                if (results == null)
                {
                    Trace.Out().Error("Result document with id '{0}' cannot be parsed.", file.Id);
                }
                return results;
            }
        }

        static DataContractSerializer CreateDataContractSerializer()
        {
            return SerializerFactory.CreateSerializer<TDataContract>();
        }

        ResultBatch<TDataContract> DeserializeResults(Stream compressedResultStream)
        {
            try
            {
                // The header is read only to move past it; none of its values are checked here.
                BinaryHeader.Read(compressedResultStream);
                // leaveOpen is true because the underlying stream is disposed by the using block
                // in Deserialize.
                using (
                    var gzipStream = new GZipStream(compressedResultStream, CompressionMode.Decompress, true))
                using (XmlDictionaryReader innerReader = XmlDictionaryReader.CreateBinaryReader(gzipStream,
                    new XmlDictionaryReaderQuotas()))
                {
                    return (ResultBatch<TDataContract>) _serializer.ReadObject(innerReader);
                }
            }
            catch (InvalidDataException exc)
            {
                Trace.Out().Error(exc, "Invalid compression stream format.");
            }
            catch (SerializationException exc)
            {
                Trace.Out().Error(exc, "Invalid data format.");
            }

            // Reached only after one of the two caught exceptions; any other exception propagates
            // to the caller.
            return null;
        }
    }
}
