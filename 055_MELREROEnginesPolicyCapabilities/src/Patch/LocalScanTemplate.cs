namespace MELRERO.Engines.Policy.Capabilities.Patch {
    using System.IO;
    using System.Text;
    using System.Xml;
    using MELRERO.Core;

    /// <summary>
    ///   Represents the LocalScanTemplate XML.
    /// </summary>
    internal sealed class LocalScanTemplate : PolicyDataItemWriter {
        /// <summary>
        ///   Create the XML data element.
        /// </summary>
        internal LocalScanTemplate()
                : base("localOnly.xml") {
        }

        /// <summary>
        /// Writes the item to the stream.
        /// </summary>
        /// <param name="output">Stream to write policy to.</param>
        /// <param name="serializationInfo">Not used.</param>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo) {
            Argument.NotNull(output, nameof(output));

            // UTF-16 output with no XML declaration. Readers must expect Unicode bytes without a
            // declaration that says so.
            var xmlSettings = new XmlWriterSettings {
                OmitXmlDeclaration = true,
                Indent = true,
                Encoding = Encoding.Unicode
            };

            // Disposing the writer flushes the XML into output before the method returns.
            using (var xmlWriter = XmlWriter.Create(output, xmlSettings)) {
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement("machineTemplate");
                // A single fixed flag. Every call writes the same document, whatever is in
                // serializationInfo.
                xmlWriter.WriteElementString("AddLocalHostIfNoMachines", "1");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
            }
        }
    }
}
