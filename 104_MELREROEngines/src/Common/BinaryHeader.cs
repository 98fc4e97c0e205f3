/*
 * Serializes a small tagged header that sits in front of a payload in a stream. Each
 * BinaryHeaderValue keeps a kind and raw bytes, and its As methods convert them on demand, some
 * across kinds. BinaryHeader maps each BinaryHeaderTag to one value. Write emits a magic Int32,
 * the entry count, then each entry in ascending tag order as an Int16 tag followed by the value's
 * kind byte, Int32 length and bytes. Read checks the same layout and caps the count and each
 * length, and both leave the stream open just past the header.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace MELRERO.Engines
{
    /// <summary>
    /// The tags a result or package header may carry. The numbers are written to files: keep them.
    /// </summary>
    public enum BinaryHeaderTag : short
    {
        SerializationFormat = 1,
        /// <summary>Same tag as <see cref="SerializationFormat"/>; older readers use this name.</summary>
        SerializationName = SerializationFormat,
        PayloadType = 2,
        /// <summary>Same tag as <see cref="PayloadType"/>; older readers use this name.</summary>
        SerializationTypeId = PayloadType,
        ScanId = 3,
        EncryptedKey = 4,
        InitializationVector = 5,
        CertificateThumbprint = 6,
        AgentId = 20,
        AgentMachineName = 21,
        AgentDnsName = 22,
        AgentDomain = 23,
        AgentNetBiosDomain = 24,
        AgentAddresses = 25,
        AgentArchitecture = 26,
        AgentOSType = 27,
        AgentOSVersion = 28,
        AgentDistributionName = 29,
        EngineId = 30,
        SubmissionId = 31,
        SubmissionTime = 32,
        LaunchingUserName = 33,
        LaunchingUserAuthorityName = 34,
        LaunchingUserSid = 35,
    }

    /// <summary>One typed value of a <see cref="BinaryHeader"/>.</summary>
    public sealed class BinaryHeaderValue
    {
        /// <summary>
        /// Each value is written with one kind byte in front of it, so these numbers are part of
        /// the file layout; ReadFrom rejects any byte not listed here.
        /// </summary>
        internal enum Kind : byte
        {
            Bytes = 1,
            Int16 = 2,
            Int32 = 3,
            Int64 = 4,
            Guid = 5,
            String = 6,
            DateTime = 7,
        }

        /// <summary>
        /// Numbers are held as BitConverter bytes and strings as UTF-8; AsByteArray hands out a
        /// copy, so callers never get this array itself.
        /// </summary>
        private readonly byte[] _data;
        private readonly Kind _kind;

        /// <summary>
        /// Takes the array without copying; every caller passes a freshly made array.
        /// </summary>
        private BinaryHeaderValue(Kind kind, byte[] data)
        {
            _kind = kind;
            _data = data;
        }

        /// <summary>
        /// Copies the caller's array, so later changes to it do not reach the header.
        /// </summary>
        public BinaryHeaderValue(byte[] value) : this(Kind.Bytes, (byte[])(value ?? throw new ArgumentNullException(nameof(value))).Clone()) { }

        public BinaryHeaderValue(short value) : this(Kind.Int16, BitConverter.GetBytes(value)) { }

        public BinaryHeaderValue(int value) : this(Kind.Int32, BitConverter.GetBytes(value)) { }

        public BinaryHeaderValue(long value) : this(Kind.Int64, BitConverter.GetBytes(value)) { }

        public BinaryHeaderValue(Guid value) : this(Kind.Guid, value.ToByteArray()) { }

        public BinaryHeaderValue(string value) : this(Kind.String, Encoding.UTF8.GetBytes(value ?? throw new ArgumentNullException(nameof(value)))) { }

        /// <summary>Stored as UTC ticks.</summary>
        public BinaryHeaderValue(DateTime value) : this(Kind.DateTime, BitConverter.GetBytes(value.ToUniversalTime().Ticks)) { }

        public byte[] AsByteArray() => (byte[])_data.Clone();

        /// <summary>
        /// A stored Int16 is read directly; any other numeric kind goes through AsInt64 and a
        /// checked narrowing, so an Int32 of 70000 throws OverflowException while an Int64 of 7
        /// returns 7.
        /// </summary>
        public short AsInt16() => _kind == Kind.Int16 ? BitConverter.ToInt16(_data, 0) : checked((short)AsInt64());

        /// <summary>
        /// Same rule as AsInt16: an Int64 above int.MaxValue throws OverflowException.
        /// </summary>
        public int AsInt32() => _kind == Kind.Int32 ? BitConverter.ToInt32(_data, 0) : checked((int)AsInt64());

        public long AsInt64()
        {
            // Widens any of the three integer kinds; a DateTime value throws here even though it
            // holds eight bytes of ticks.
            switch (_kind)
            {
                case Kind.Int16: return BitConverter.ToInt16(_data, 0);
                case Kind.Int32: return BitConverter.ToInt32(_data, 0);
                case Kind.Int64: return BitConverter.ToInt64(_data, 0);
                default: throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "A header value of kind {0} is not a number.", _kind));
            }
        }

        public Guid AsGuid()
        {
            // Any 16-byte value is taken as a GUID whatever its kind, so a 16-byte Bytes value
            // converts too; only other lengths of String are parsed as text.
            if (_kind == Kind.Guid || _data.Length == 16)
                return new Guid(_data);
            if (_kind == Kind.String)
                return Guid.Parse(AsString());
            throw new InvalidCastException("The header value is not a GUID.");
        }

        /// <summary>
        /// Non-string kinds come back as Base64 of their raw bytes, not as readable numbers;
        /// ToString gives the readable form.
        /// </summary>
        public string AsString() => _kind == Kind.String ? Encoding.UTF8.GetString(_data) : Convert.ToBase64String(_data);

        public DateTime AsDateTime()
        {
            // Int64 values are accepted as raw ticks, and both kinds come back with
            // DateTimeKind.Utc to match the UTC ticks the DateTime constructor stores.
            if (_kind != Kind.DateTime && _kind != Kind.Int64)
                throw new InvalidCastException("The header value is not a date.");
            return new DateTime(BitConverter.ToInt64(_data, 0), DateTimeKind.Utc);
        }

        public override string ToString()
        {
            switch (_kind)
            {
                case Kind.String: return AsString();
                case Kind.Guid: return AsGuid().ToString();
                case Kind.DateTime: return AsDateTime().ToString("o", CultureInfo.InvariantCulture);
                // Hex without dashes: bytes 0A and FF give "0AFF".
                case Kind.Bytes: return BitConverter.ToString(_data).Replace("-", string.Empty);
                default: return AsInt64().ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Kind byte, Int32 length, then the data; ReadFrom expects exactly this order.
        /// </summary>
        internal void WriteTo(BinaryWriter writer)
        {
            writer.Write((byte)_kind);
            writer.Write(_data.Length);
            writer.Write(_data);
        }

        internal static BinaryHeaderValue ReadFrom(BinaryReader reader)
        {
            var kind = (Kind)reader.ReadByte();
            if (!Enum.IsDefined(typeof(Kind), kind))
                throw new FormatException("The binary header holds a value of unknown kind.");
            int length = reader.ReadInt32();
            // The length comes from the stream, so it is capped at MaxValueLength (1,048,576
            // bytes) before any buffer is allocated.
            if (length < 0 || length > MaxValueLength)
                throw new FormatException("The binary header holds a value of invalid length.");
            byte[] data = reader.ReadBytes(length);
            // ReadBytes returns fewer bytes at end of stream instead of throwing, so a short value
            // is caught here.
            if (data.Length != length)
                throw new FormatException("The binary header ends inside a value.");
            return new BinaryHeaderValue(kind, data);
        }

        internal const int MaxValueLength = 1 << 20;
    }

    /// <summary>
    /// The header in front of result files and packages: a magic number, a count and tagged
    /// values. <see cref="Read"/> leaves the stream just after the header, where the payload starts.
    /// </summary>
    public sealed class BinaryHeader
    {
        /// <summary>
        /// Read rejects any stream whose first Int32 is not this value.
        /// </summary>
        private const int Magic = 0x48425453; // "STBH"
        private const int MaxEntries = 1024;

        private readonly Dictionary<BinaryHeaderTag, BinaryHeaderValue> _values = new Dictionary<BinaryHeaderTag, BinaryHeaderValue>();

        public int Count => _values.Count;

        /// <summary>
        /// Returns a copied array, so callers can Remove tags while enumerating it.
        /// </summary>
        public IEnumerable<BinaryHeaderTag> Tags => _values.Keys.ToArray();

        /// <summary>Adds or replaces the value of a tag.</summary>
        public void Add(BinaryHeaderTag tag, BinaryHeaderValue value)
        {
            _values[tag] = value ?? throw new ArgumentNullException(nameof(value));
        }

        public bool Contains(BinaryHeaderTag tag) => _values.ContainsKey(tag);

        /// <summary>The value of the tag; throws <see cref="KeyNotFoundException"/> when it is missing.</summary>
        public BinaryHeaderValue Get(BinaryHeaderTag tag)
        {
            if (!_values.TryGetValue(tag, out BinaryHeaderValue value))
                throw new KeyNotFoundException(string.Format(CultureInfo.CurrentCulture, "The binary header has no '{0}' value.", tag));
            return value;
        }

        /// <summary>The value of the tag, or null when it is missing.</summary>
        public BinaryHeaderValue TryGet(BinaryHeaderTag tag) => _values.TryGetValue(tag, out BinaryHeaderValue value) ? value : null;

        public bool Remove(BinaryHeaderTag tag) => _values.Remove(tag);

        public static void Write(BinaryHeader header, Stream stream)
        {
            if (header == null)
                throw new ArgumentNullException(nameof(header));
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            // leaveOpen is true, so the caller can go on writing the payload after the header.
            using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                writer.Write(Magic);
                writer.Write(header._values.Count);
                // Sorting by tag makes the same set of values give the same bytes, whatever order
                // they were added in.
                foreach (var pair in header._values.OrderBy(p => p.Key))
                {
                    writer.Write((short)pair.Key);
                    pair.Value.WriteTo(writer);
                }
            }
        }

        /// <summary>Reads a header; throws <see cref="FormatException"/> when the stream does not start with one.</summary>
        public static BinaryHeader Read(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            try
            {
                using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
                {
                    if (reader.ReadInt32() != Magic)
                        throw new FormatException("The stream does not start with a binary header.");
                    int count = reader.ReadInt32();
                    // The count comes from the stream, so it must lie in 0..1024 before the loop
                    // runs.
                    if (count < 0 || count > MaxEntries)
                        throw new FormatException("The binary header has an invalid number of values.");
                    var header = new BinaryHeader();
                    for (int i = 0; i < count; i++)
                    {
                        // Tag numbers missing from BinaryHeaderTag are kept as they are, and a
                        // repeated tag keeps its last value.
                        var tag = (BinaryHeaderTag)reader.ReadInt16();
                        header._values[tag] = BinaryHeaderValue.ReadFrom(reader);
                    }
                    return header;
                }
            }
            catch (EndOfStreamException ex)
            {
                // Truncation anywhere in the header surfaces as FormatException, like any other
                // malformed header, with the original exception kept as the inner one.
                throw new FormatException("The stream ends inside the binary header.", ex);
            }
        }
    }

    /// <summary>How the payload after a <see cref="BinaryHeader"/> is serialized. Stored as a 16-bit number.</summary>
    public enum SerializationFormat : short
    {
        Unknown = 0,
        Xml = 1,
        Binary = 2,
        /// <summary>
        /// BinaryXml and Binary, like DataContractSerializer and DataContract, store the same
        /// number under two names.
        /// </summary>
        BinaryXml = Binary,
        DataContract = 3,
        DataContractSerializer = DataContract,
        GZipBinaryXml = 4,
        Gzip = 5,
        Zip = 6,
        EncryptedGZipBinaryXml = 7,
        BinaryGzipped = 8,
        CryptZip = 9,
    }
}
