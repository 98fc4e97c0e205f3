/*
 * Reads and writes schedule triggers in the policy fragment format, and carries triggers known
 * only as raw XML text. FromXmlReader turns a trigger element into a BootTrigger or into an
 * instance holding the element's text. The static WriteXml turns either back into a bootTrigger or
 * content element, with GetContent reusing stored text or serializing other trigger types under
 * their XmlRootAttribute name.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using MELRERO.Core;
using MELRERO.Core.Xml;

namespace MELRERO.Engines.Policy {
    /// <summary>
    /// Implementation serializes trigger information to RawXml.
    /// </summary>
    internal sealed class PolicyFragmentTrigger : Trigger {
        private readonly string _content;

        /// <summary>
        /// Initializes a <see cref="PolicyFragmentTrigger"/> with specific string content.
        /// </summary>
        /// <param name="content">Trigger content to be serialized in Raw XML.</param>
        internal PolicyFragmentTrigger(string content) {
            _content = content;
        }

        /// <summary>
        /// Writes the trigger to a <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter" /> to write to.</param>
        public override void WriteXml(XmlWriter writer) {
            Argument.NotNull(writer, nameof(writer));
            // The stored text is written unescaped, so it must already be well-formed XML for the
            // output to stay valid.
            writer.WriteRaw(_content);
        }

        internal static Trigger FromXmlReader(XmlReader reader) {
            reader.ThrowIfElementNotNamed("trigger");
            // Only the node directly after the trigger start tag is inspected, and its name picks
            // the branch.
            reader.Read(); // Move from "trigger" element to trigger-type element
            if (string.Equals(reader.Name, "bootTrigger", StringComparison.Ordinal)) {
                Duration delay = reader.ReadAttribute("delay", s => {
                    // An unparsable delay stops reading with InvalidDataException rather than
                    // producing a default delay.
                    if (!Duration.TryParse(s, out Duration parsed)) {
                        throw new InvalidDataException("Failed to deserialize boot trigger delay");
                    }

                    return parsed;
                });
                return new BootTrigger(reader.GetAttributeAsDateTime("start"), delay.ToTimeSpan());
            }

            if (string.Equals(reader.Name, "content", StringComparison.Ordinal)) {
                return new PolicyFragmentTrigger(reader.ReadElementContentAsString());
            }

            throw new UnexpectedPolicyFragmentException(reader, "bootTrigger", "content");
        }

        internal static void WriteXml(XmlWriter writer, Trigger trigger) {
            if (trigger is BootTrigger bootTrigger) {
                writer.WriteStartElement("bootTrigger");
                // The round-trip "o" format with the invariant culture keeps the start value's
                // full precision whatever the machine's culture.
                writer.WriteAttributeString("start", bootTrigger.StartBoundary.ToString("o", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("delay", bootTrigger.Delay.ToString());
                writer.WriteEndElement(); // bootTrigger
            } else {
                string content = GetContent(trigger);
                writer.WriteStartElement("content");
                // A CDATA section keeps the text as-is, and FromXmlReader's
                // ReadElementContentAsString returns it as the same string.
                writer.WriteCData(content);
                writer.WriteEndElement();
            }
        }

        private static string GetContent(Trigger trigger) {
            // Stored text is returned unchanged, so a trigger read from a content element is
            // written back with identical text.
            if (trigger is PolicyFragmentTrigger policyFragmentTrigger) {
                return policyFragmentTrigger._content;
            }

            var writerSettings = new XmlWriterSettings {
                OmitXmlDeclaration = true,
                Encoding = Encoding.UTF8,
                Indent = false
            };

            var builder = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(builder, writerSettings)) {
                // The trigger type must carry an XmlRootAttribute, since First throws
                // InvalidOperationException when there is none; its element name wraps whatever
                // the trigger's own WriteXml emits.
                var rootAttribute = (XmlRootAttribute)trigger.GetType().GetCustomAttributes(typeof(XmlRootAttribute), false).First();
                writer.WriteStartElement(rootAttribute.ElementName);
                trigger.WriteXml(writer);
                writer.WriteEndElement();
            }

            // The builder is read only after the using block disposes the writer, which flushes
            // any buffered output into it.
            return builder.ToString();
        }
    }
}
