/*
 * Builds the strings and byte payloads that address and parameterize agent tasks. The two Build
 * methods return "tasks/..." paths for system and user tasks. The two CreateParameterData
 * overloads write XML as UTF-8, with no declaration and no byte order mark: one from an engine id,
 * an operation id and text, the other from an XML-serializable object.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using MELRERO.Engines.Policy;

namespace MELRERO.Agent.Client.Protect.Command
{
    internal static class TaskCommandBuilder
    {
        internal static string BuildSystemTaskParameter(Guid guid)
        {
            // The GUID is written in its default hyphenated form, so the result is "tasks/" plus
            // that form plus ".txt".
            return string.Format(CultureInfo.InvariantCulture, "tasks/{0}.txt", guid);
        }

        internal static string BuildUserTaskParameter(Guid engineId, string taskName)
        {
            return string.Format(CultureInfo.InvariantCulture, "tasks/{0}", PolicySerializer.CreatePolicyDataName(engineId, taskName));
        }

        internal static byte[] CreateParameterData(Guid engineid, Guid operationId, string data)
        {
            // With no BOM and no declaration, the bytes start directly at the element, as in <task
            // engineId="..." operationId="...">data</task>. WriteString escapes characters such as
            // & and < in the data.
            var writerSettings = new XmlWriterSettings()
            {
                Encoding = new UTF8Encoding(encoderShouldEmitUTF8Identifier: false),
                OmitXmlDeclaration = true,
            };

            using (var memoryStream = new MemoryStream(256))
            {
                using (var writer = XmlWriter.Create(memoryStream, writerSettings))
                {
                    writer.WriteStartElement("task");
                    writer.WriteAttributeString("engineId", XmlConvert.ToString(engineid));
                    writer.WriteAttributeString("operationId", XmlConvert.ToString(operationId));
                    writer.WriteString(data);
                    writer.WriteEndElement();
                }

                // The writer's using block has already ended here, so its buffered output is
                // flushed into the stream before the bytes are copied.
                return memoryStream.ToArray();
            }
        }

        internal static byte[] CreateParameterData(IXmlSerializable commandParameterObject)
        {
            // A null parameter object gives null rather than an empty payload.
            if (commandParameterObject == null)
            {
                return null;
            }

            // set encoding to UTF8
            XmlWriterSettings xws = new XmlWriterSettings();
            xws.Encoding = new UTF8Encoding(false);
            xws.OmitXmlDeclaration = true;

            using (var memoryStream = new MemoryStream())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(memoryStream, xws))
                {
                    // The serializer is built for the runtime type, so the XML shape of the
                    // concrete object is written.
                    XmlSerializer serializer = new XmlSerializer(commandParameterObject.GetType());
                    
                    serializer.Serialize(xmlWriter, commandParameterObject);
                }

                return memoryStream.ToArray();
            }
        }
    }
}
