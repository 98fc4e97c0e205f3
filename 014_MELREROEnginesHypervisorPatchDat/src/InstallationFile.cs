namespace MELRERO.Engines.HypervisorPatch.Data
{
    using System;
    using System.Globalization;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Represents an installation file
    /// </summary>
    public sealed class InstallationFile : IXmlSerializable
    {
        private readonly string _checksum;
        private readonly string _checksumType;
        private readonly long _packedSize;
        private readonly string _relativePath;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationFile" /> class.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <exception cref="System.ArgumentNullException">Occurs if <paramref name="reader"/> is null.</exception>
        internal InstallationFile(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            // Reads every element in the given subtree; a missing element leaves its field null or
            // zero.
            var positionedOnNext = false;
            while (positionedOnNext || reader.Read())
            {
                positionedOnNext = false;
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                var elementName = reader.Name;

                if (string.CompareOrdinal(elementName, "relativePath") == 0)
                {
                    _relativePath = reader.ReadElementString();
                    positionedOnNext = true;
                }
                else if (string.CompareOrdinal(elementName, "packedSize") == 0)
                {
                    // The invariant culture keeps parsing independent of the machine's locale;
                    // long.Parse throws on empty or non-integer text or on overflow.
                    _packedSize = long.Parse(reader.ReadElementString(), CultureInfo.InvariantCulture);
                    positionedOnNext = true;
                }
                else if (string.CompareOrdinal(elementName, "checksumType") == 0)
                {
                    _checksumType = reader.ReadElementString();
                    positionedOnNext = true;
                }
                else if (string.CompareOrdinal(elementName, "checksum") == 0 && reader.Depth == 2)
                {
                    _checksum = reader.ReadElementString();
                    positionedOnNext = true;
                }
            }
        }

        #region Properties

        /// <summary>
        /// Gets the checksum.
        /// </summary>
        /// <value>The checksum.</value>
        public string Checksum
        {
            get { return _checksum; }
        }

        /// <summary>
        /// Gets the type of the checksum.
        /// </summary>
        /// <value>The type of the checksum.</value>
        public string ChecksumType
        {
            get { return _checksumType; }
        }

        /// <summary>
        /// Gets the size of the packed.
        /// </summary>
        /// <value>The size of the packed.</value>
        public long PackedSize
        {
            get { return _packedSize; }
        }

        /// <summary>
        /// Gets the relative path.
        /// </summary>
        /// <value>The relative path.</value>
        public string RelativePath
        {
            get { return _relativePath; }
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// This method is reserved and should not be used.
        /// </summary>
        /// <returns>An <see cref="XmlSchema" /> that describes the XML representation of the object that is produced by the <see cref="WriteXml(XmlWriter)" /> method and consumed by the <see cref="ReadXml(XmlReader)" /> method.</returns>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This method is reserved and should not be used.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void ReadXml(XmlReader reader)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Serializes the object to XML using the specified <see cref="XmlWriter" />.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter" /> used to write the XML presentation of the object.</param>
        /// <exception cref="System.ArgumentNullException">Occurs if <paramref name="writer"/> is null.</exception>
        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException(nameof(writer));
            }

            // The checksum type and value go inside a checksum wrapper; the reading constructor
            // relies on that nesting depth.
            writer.WriteStartElement("vibFile");
            writer.WriteElementString("relativePath", _relativePath);
            writer.WriteElementString("packedSize", XmlConvert.ToString(_packedSize));
            writer.WriteStartElement("checksum");
            writer.WriteElementString("checksumType", _checksumType);
            writer.WriteElementString("checksum", _checksum);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        #endregion
    }
}
