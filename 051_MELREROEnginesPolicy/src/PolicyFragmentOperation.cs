using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using MELRERO.Core;

namespace MELRERO.Engines.Policy {
    /// <summary>
    /// An operation read back from a policy fragment: its identity, its pre-run actions and the
    /// content the original operation wrote, which it writes again unchanged.
    /// </summary>
    internal sealed class PolicyFragmentOperation : Operation {
        private readonly byte[] _content;

        private PolicyFragmentOperation(string operationName, Guid engineId, Guid operationId, bool userVisible, string reservedParameterName,
            IEnumerable<Operation> preRunActions, byte[] content)
            : base(operationName, engineId, operationId, userVisible, reservedParameterName, preRunActions) {
            _content = content;
        }

        public override void WriteTo(Stream output, SerializationInfo serializationInfo) {
            Argument.NotNull(output, nameof(output));
            output.Write(_content, 0, _content.Length);
        }

        /// <summary>
        /// Reads an operation element (the reader is on it): the attributes, the preRunAction list,
        /// then the content element.
        /// </summary>
        internal static PolicyFragmentOperation FromXmlReader(XmlReader reader) {
            string name = reader.ReadAttribute("name");
            Guid engineId = reader.ReadAttribute("engineId", XmlConvert.ToGuid);
            Guid operationId = reader.ReadAttribute("operationId", XmlConvert.ToGuid);
            bool userVisible = reader.ReadAttribute("userVisible", XmlConvert.ToBoolean);
            string reservedParameterName = reader.GetAttribute("reservedParameterName");

            IReadOnlyList<PolicyFragmentOperation> preRunActions = reader.ReadList("preRunAction", () => FromXmlReader(reader));

            reader.ReadElement("content");
            byte[] content = Convert.FromBase64String(reader.ReadString());

            return new PolicyFragmentOperation(name, engineId, operationId, userVisible, reservedParameterName, preRunActions, content);
        }

        /// <summary>
        /// Writes the attributes and children of an operation into the element the caller opened.
        /// </summary>
        internal static void WriteXml(XmlWriter writer, Operation operation, SerializationInfo serializationInfo) {
            Argument.NotNull(writer, nameof(writer));
            Argument.NotNull(operation, nameof(operation));

            writer.WriteAttributeString("name", operation.OperationName);
            writer.WriteAttributeString("engineId", XmlConvert.ToString(operation.EngineId));
            writer.WriteAttributeString("operationId", XmlConvert.ToString(operation.OperationId));
            writer.WriteAttributeString("userVisible", XmlConvert.ToString(operation.UserVisible));
            if (operation.HasReservedParameterName) {
                writer.WriteAttributeString("reservedParameterName", operation.ReservedParameterName);
            }

            writer.WriteList("preRunAction", operation.PreRunActions, x => WriteXml(writer, x, serializationInfo));

            byte[] content;
            using (var stream = new MemoryStream()) {
                operation.WriteTo(stream, serializationInfo);
                content = stream.ToArray();
            }

            writer.WriteStartElement("content");
            writer.WriteString(Convert.ToBase64String(content));
            writer.WriteEndElement();
        }
    }
}
