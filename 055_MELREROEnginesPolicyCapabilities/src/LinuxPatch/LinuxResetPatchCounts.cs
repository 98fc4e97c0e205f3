using MELRERO.Engines.Policy.Agent;
using MELRERO.Engines.Policy.Capabilities.Properties;
using System;
using System.IO;
using System.Xml;

namespace MELRERO.Engines.Policy.Capabilities.LinuxPatch
{
    /// <summary>
    /// Resets the scan and deployment counters to prompt agent to retry installing failed patches.
    /// </summary>
    public sealed class LinuxResetPatchCounts : LinuxPatchOperation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinuxResetPatchCounts"/> class.
        /// </summary>
        public LinuxResetPatchCounts() : base(Resources.PatchEngineResetCountsDescription, AgentEngineId.LinuxPatchEngineId,
            AgentEngineId.LinuxPatchResetRetryCountsOpId, true, Array.Empty<Operation>())
        {
        }

        /// <summary>
        /// The reset operation takes no parameters. It still writes a valid XML document with an
        /// empty root element.
        /// </summary>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            MELRERO.Core.Argument.NotNull(output, "output");
            var settings = new XmlWriterSettings
            {
                Encoding = System.Text.Encoding.UTF8
            };
            using (var writer = XmlWriter.Create(output, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("empty");
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }
    }
}
