namespace MELRERO.Core.Xml {
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml;

    /// <summary>
    /// Attribute and position helpers for <see cref="XmlReader"/>. Values are read in XML schema
    /// form (<see cref="XmlConvert"/>). A missing required attribute or an unexpected element throws
    /// <see cref="InvalidDataException"/>; a badly formed value throws <see cref="FormatException"/>.
    /// </summary>
    public static class XmlReaderExtensions {

        /// <summary>
        /// Creates a reader over the stream that skips whitespace, comments and processing
        /// instructions and refuses DTDs; disposing the reader leaves the stream open.
        /// </summary>
        public static XmlReader CreateContentOnly(this Stream stream) {
            Argument.NotNull(stream, "stream");

            var settings = new XmlReaderSettings {
                CloseInput = false,
                DtdProcessing = DtdProcessing.Prohibit,
                IgnoreComments = true,
                IgnoreProcessingInstructions = true,
                IgnoreWhitespace = true,
                XmlResolver = null
            };
            return XmlReader.Create(stream, settings);
        }

        /// <summary>Returns whether the reader is on an element with the given local name.</summary>
        public static Boolean IsOnElement(this XmlReader reader, String localName) {
            Argument.NotNull(reader, "reader");
            return reader.NodeType == XmlNodeType.Element && String.Equals(reader.LocalName, localName, StringComparison.Ordinal);
        }

        /// <summary>Throws unless the reader is on an element with the given local name.</summary>
        public static void MustBeOnElement(this XmlReader reader, String localName) {
            if (!IsOnElement(reader, localName)) {
                throw new InvalidDataException(Format(reader, "Expected element '{0}' but found {1} '{2}'.", localName, reader.NodeType, reader.LocalName));
            }
        }

        /// <summary>Throws unless the reader is on an element named by one of the given local names.</summary>
        public static void ThrowIfElementNotNamed(this XmlReader reader, params String[] localNames) {
            Argument.NotNull(reader, "reader");
            Argument.NotNullOrEmpty(localNames, "localNames");

            if (!localNames.Any(name => IsOnElement(reader, name))) {
                throw new InvalidDataException(Format(reader, "Expected element '{0}' but found {1} '{2}'.", String.Join("' or '", localNames), reader.NodeType, reader.LocalName));
            }
        }

        /// <summary>Returns the attribute value; throws when the attribute is missing.</summary>
        public static String GetAttributeAsString(this XmlReader reader, String name) {
            String value = GetOptionalAttributeAsString(reader, name);
            if (value == null) {
                throw new InvalidDataException(Format(reader, "Required attribute '{0}' is missing on element '{1}'.", name, reader.LocalName));
            }

            return value;
        }

        /// <summary>Returns the attribute value, or null when the attribute is missing.</summary>
        public static String GetOptionalAttributeAsString(this XmlReader reader, String name) {
            Argument.NotNull(reader, "reader");
            Argument.NotNullOrEmpty(name, "name");
            return reader.GetAttribute(name);
        }

        /// <summary>Returns the attribute as <see cref="Boolean"/> (true, false, 1 or 0).</summary>
        public static Boolean GetAttributeAsBoolean(this XmlReader reader, String name) {
            return XmlConvert.ToBoolean(GetAttributeAsString(reader, name));
        }

        /// <summary>Returns the attribute as <see cref="Boolean"/>, or null when missing.</summary>
        public static Boolean? GetOptionalAttributeAsBoolean(this XmlReader reader, String name) {
            String value = GetOptionalAttributeAsString(reader, name);
            return value == null ? (Boolean?)null : XmlConvert.ToBoolean(value);
        }

        /// <summary>Returns the attribute as <see cref="Int16"/>.</summary>
        public static Int16 GetAttributeAsInt16(this XmlReader reader, String name) {
            return XmlConvert.ToInt16(GetAttributeAsString(reader, name));
        }

        /// <summary>Returns the attribute as <see cref="Int16"/>, or null when missing.</summary>
        public static Int16? GetOptionalAttributeAsInt16(this XmlReader reader, String name) {
            String value = GetOptionalAttributeAsString(reader, name);
            return value == null ? (Int16?)null : XmlConvert.ToInt16(value);
        }

        /// <summary>Returns the attribute as <see cref="Int32"/>.</summary>
        public static Int32 GetAttributeAsInt32(this XmlReader reader, String name) {
            return XmlConvert.ToInt32(GetAttributeAsString(reader, name));
        }

        /// <summary>Returns the attribute as <see cref="Int32"/>, or null when missing.</summary>
        public static Int32? GetOptionalAttributeAsInt32(this XmlReader reader, String name) {
            String value = GetOptionalAttributeAsString(reader, name);
            return value == null ? (Int32?)null : XmlConvert.ToInt32(value);
        }

        /// <summary>Returns the attribute as <see cref="Int64"/>.</summary>
        public static Int64 GetAttributeAsInt64(this XmlReader reader, String name) {
            return XmlConvert.ToInt64(GetAttributeAsString(reader, name));
        }

        /// <summary>Returns the attribute as <see cref="Int64"/>, or null when missing.</summary>
        public static Int64? GetOptionalAttributeAsInt64(this XmlReader reader, String name) {
            String value = GetOptionalAttributeAsString(reader, name);
            return value == null ? (Int64?)null : XmlConvert.ToInt64(value);
        }

        /// <summary>Returns the attribute as <see cref="DateTime"/> (xs:dateTime, kind as written).</summary>
        public static DateTime GetAttributeAsDateTime(this XmlReader reader, String name) {
            return XmlConvert.ToDateTime(GetAttributeAsString(reader, name), XmlDateTimeSerializationMode.RoundtripKind);
        }

        /// <summary>Returns the attribute as <see cref="DateTime"/>, or null when missing.</summary>
        public static DateTime? GetOptionalAttributeAsDateTime(this XmlReader reader, String name) {
            String value = GetOptionalAttributeAsString(reader, name);
            return value == null ? (DateTime?)null : XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.RoundtripKind);
        }

        private static String Format(XmlReader reader, String format, params Object[] args) {
            String message = String.Format(CultureInfo.CurrentCulture, format, args);
            var lineInfo = reader as IXmlLineInfo;
            if (lineInfo != null && lineInfo.HasLineInfo()) {
                message += String.Format(CultureInfo.CurrentCulture, " Line {0}, position {1}.", lineInfo.LineNumber, lineInfo.LinePosition);
            }

            return message;
        }
    }
}
