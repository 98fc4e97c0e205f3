namespace MELRERO.Core.Security.Cryptography {
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// A minimal ASN.1 DER reader and writer for the structures this namespace handles
    /// (certification requests and a few certificate extensions).
    /// </summary>
    internal static class Der {
        internal const Byte Integer = 0x02;
        internal const Byte BitString = 0x03;
        internal const Byte OctetString = 0x04;
        internal const Byte ObjectIdentifier = 0x06;
        internal const Byte Sequence = 0x30;
        internal const Byte Set = 0x31;

        /// <summary>One element: its tag, the offset of its first byte, its whole length and its content.</summary>
        internal struct Element {
            public Byte Tag;
            public Int32 Offset;
            public Int32 TotalLength;
            public Int32 ContentOffset;
            public Int32 ContentLength;
        }

        /// <summary>Reads the element starting at the offset; throws <see cref="InvalidDataException"/> on bad encoding.</summary>
        internal static Element Read(Byte[] data, Int32 offset) {
            if (offset + 2 > data.Length) {
                throw new InvalidDataException("Truncated DER element.");
            }

            var element = new Element { Tag = data[offset], Offset = offset };
            Int32 position = offset + 1;
            Int32 first = data[position++];
            Int32 length;
            if (first < 0x80) {
                length = first;
            }
            else {
                Int32 count = first & 0x7F;
                if (count == 0 || count > 4 || position + count > data.Length) {
                    throw new InvalidDataException("Unsupported DER length.");
                }

                length = 0;
                for (Int32 i = 0; i < count; i++) {
                    length = (length << 8) | data[position++];
                }

                if (length < 0) {
                    throw new InvalidDataException("Unsupported DER length.");
                }
            }

            if (position + length > data.Length) {
                throw new InvalidDataException("Truncated DER element.");
            }

            element.ContentOffset = position;
            element.ContentLength = length;
            element.TotalLength = position + length - offset;
            return element;
        }

        /// <summary>Returns the elements inside a constructed element.</summary>
        internal static List<Element> Children(Byte[] data, Element parent) {
            var children = new List<Element>();
            Int32 position = parent.ContentOffset;
            Int32 end = parent.ContentOffset + parent.ContentLength;
            while (position < end) {
                Element child = Read(data, position);
                children.Add(child);
                position += child.TotalLength;
            }

            return children;
        }

        /// <summary>Returns the whole encoding of the element.</summary>
        internal static Byte[] Encoded(Byte[] data, Element element) {
            var result = new Byte[element.TotalLength];
            Buffer.BlockCopy(data, element.Offset, result, 0, result.Length);
            return result;
        }

        /// <summary>Returns the content bytes of the element.</summary>
        internal static Byte[] Content(Byte[] data, Element element) {
            var result = new Byte[element.ContentLength];
            Buffer.BlockCopy(data, element.ContentOffset, result, 0, result.Length);
            return result;
        }

        /// <summary>Decodes an OBJECT IDENTIFIER element to dotted form.</summary>
        internal static String ReadOid(Byte[] data, Element element) {
            if (element.Tag != ObjectIdentifier || element.ContentLength == 0) {
                throw new InvalidDataException("Expected an object identifier.");
            }

            var parts = new List<String>();
            Int32 position = element.ContentOffset;
            Int32 end = position + element.ContentLength;
            Boolean first = true;
            while (position < end) {
                Int64 value = 0;
                Byte b;
                do {
                    b = data[position++];
                    value = (value << 7) | (Byte)(b & 0x7F);
                }
                while ((b & 0x80) != 0 && position < end);

                if (first) {
                    Int64 head = value < 80 ? value / 40 : 2;
                    parts.Add(head.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    parts.Add((value - head * 40).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    first = false;
                }
                else {
                    parts.Add(value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
            }

            return String.Join(".", parts);
        }

        /// <summary>Encodes an element with the tag and content.</summary>
        internal static Byte[] Encode(Byte tag, Byte[] content) {
            using (var stream = new MemoryStream()) {
                stream.WriteByte(tag);
                Int32 length = content.Length;
                if (length < 0x80) {
                    stream.WriteByte((Byte)length);
                }
                else {
                    var bytes = new List<Byte>();
                    while (length > 0) {
                        bytes.Insert(0, (Byte)(length & 0xFF));
                        length >>= 8;
                    }

                    stream.WriteByte((Byte)(0x80 | bytes.Count));
                    stream.Write(bytes.ToArray(), 0, bytes.Count);
                }

                stream.Write(content, 0, content.Length);
                return stream.ToArray();
            }
        }

        /// <summary>Encodes an element with the tag whose content is the given encodings one after the other.</summary>
        internal static Byte[] Encode(Byte tag, IEnumerable<Byte[]> children) {
            using (var stream = new MemoryStream()) {
                foreach (Byte[] child in children) {
                    stream.Write(child, 0, child.Length);
                }

                return Encode(tag, stream.ToArray());
            }
        }
    }
}
