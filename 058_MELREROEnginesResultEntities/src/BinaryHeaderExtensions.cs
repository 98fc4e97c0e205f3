namespace MELRERO.Engines.ResultEntities
{
    using System;
    using System.IO;

    using MELRERO.Core;

    using Properties;

    /// <summary>
    /// Extension methods for reading and creating result <see cref="BinaryHeader" /> instances.
    /// </summary>
    public static class BinaryHeaderExtensions
    {
        /// <summary>
        ///     Create standard Engine Result <see cref="BinaryHeader" /> for use when calling the Result Engine.
        /// </summary>
        /// <param name="payloadType">The payload type.</param>
        /// <param name="serializationFormat">The serialization format of the payload.</param>
        /// <returns>The header holding the payload type and serialization format.</returns>
        public static BinaryHeader CreateResultHeader(this Guid payloadType, SerializationFormat serializationFormat)
        {
            // Both tags are written on every header, so GetSerializationFormat and GetPayloadType
            // succeed on any header built here.
            BinaryHeader header = new BinaryHeader();
            // The format is stored as a 16-bit value, so it is cast to short here and read back
            // with AsInt16.
            header.Add(BinaryHeaderTag.SerializationFormat, new BinaryHeaderValue((short)serializationFormat));
            header.Add(BinaryHeaderTag.PayloadType, new BinaryHeaderValue(payloadType));
            return header;
        }

        /// <summary>
        ///     Retrieve the <see cref="Guid" /> Payload Type from a given payload's <see cref="BinaryHeader"/>.
        /// </summary>
        /// <param name="header">The binary header for the payload</param>
        /// <returns>The payload's type</returns>
        public static Guid GetPayloadType(this BinaryHeader header)
        {
            // Rejects a null header before any tag lookup is tried.
            Argument.NotNull(header, "header");

            // TryGet gives null for an absent tag, which is checked below rather than failing
            // later in AsGuid.
            var payloadTypeValue = header.TryGet(BinaryHeaderTag.PayloadType);
            if (payloadTypeValue == null)
            {
                // A header without a payload type cannot be routed, so it is reported as invalid
                // data, not as an argument error.
                throw new InvalidDataException(Resources.MissingPayloadType);
            }

            return payloadTypeValue.AsGuid();
        }

        /// <summary>
        ///     Retrieve serialization format from a given payload's <see cref="BinaryHeader"/>.
        /// </summary>
        /// <param name="header">The binary header for the payload</param>
        /// <returns>The payload's serialization format</returns>
        public static SerializationFormat GetSerializationFormat(this BinaryHeader header)
        {
            Argument.NotNull(header, "header");

            // A missing format is caught here instead of falling through to a default format
            // value.
            BinaryHeaderValue serializationFormatValue = header.TryGet(BinaryHeaderTag.SerializationFormat);
            if (serializationFormatValue == null)
            {
                throw new InvalidDataException(Resources.MissingSerializationFormat);
            }

            // The enum is rebuilt from the stored short without a range check, so a value with no
            // named member passes through unchanged.
            return (SerializationFormat)serializationFormatValue.AsInt16();
        }
    }
}
