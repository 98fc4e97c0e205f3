/*
 * Produces the UIInteraction.xml policy item. The constructor stores three user-permission flags,
 * and WriteTo writes them, together with four fixed "false" settings, as attributes of a single
 * uiInteraction element.
 */
using System.IO;
using System.Text;
using System.Xml;

using MELRERO.Core;
using MELRERO.Engines.Policy;

namespace MELRERO.Agent.Client.Protect.Policy
{
    internal sealed class UserInterfaceUserCapabilities : PolicyDataItemWriter
    {
        private readonly bool _allowCancelOperations;
        private readonly bool _allowManualOperations;
        private readonly bool _showIcon;

        /// <summary>
        /// The parameter order differs from the field order. showIcon feeds userInteraction,
        /// allowManualOperations feeds userStartScan, and allowCancelOperations feeds
        /// userAbortScan.
        /// </summary>
        internal UserInterfaceUserCapabilities(bool showIcon, bool allowManualOperations, bool allowCancelOperations)
            : base("UIInteraction.xml")
        {
            _showIcon = showIcon;
            _allowCancelOperations = allowCancelOperations;
            _allowManualOperations = allowManualOperations;
        }

        /// <summary>
        /// Writes the data stream for the UIInteraction based on the Policy File System schemas.
        /// </summary>
        /// <param name="output">The location to write the data to.</param>
        /// <param name="serializationInfo">The serialization information for the policy file (Not used).</param>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            // serializationInfo is neither checked nor read, so a null value for it is accepted.
            Argument.NotNull(output, nameof(output));
            var writerSettings = new XmlWriterSettings()
            {
                OmitXmlDeclaration = true,
                Encoding = Encoding.UTF8,
            };

            using (var writer = XmlWriter.Create(output, writerSettings))
            {
                writer.WriteStartDocument();
                    writer.WriteStartElement("uiInteraction");
                        // XmlConvert.ToString writes booleans as lowercase "true" or "false",
                        // which matches the literal values written below.
                        writer.WriteAttributeString("userInteraction", XmlConvert.ToString(_showIcon));
                        writer.WriteAttributeString("userStartScan", XmlConvert.ToString(_allowManualOperations));
                        writer.WriteAttributeString("userAbortScan", XmlConvert.ToString(_allowCancelOperations));
                        // These four permissions are always written as false, whatever the
                        // constructor received.
                        writer.WriteAttributeString("userDisableAP", "false");
                        writer.WriteAttributeString("userSuspendAP", "false");
                        writer.WriteAttributeString("userManageQuarantine", "false");
                        writer.WriteAttributeString("userDisableNotification", "false");
                    writer.WriteEndElement(); // uiInteraction
                writer.WriteEndDocument();
            }
        }
    }
}
