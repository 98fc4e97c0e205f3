using MELRERO.Engines.Policy.Agent;
using System.IO;
using System.Xml;

namespace MELRERO.Engines.Policy.Capabilities.MacPatch
{
    /// <summary>
    /// MacPatch Operation. This operation has no parameters at this time.
    /// </summary>
    public sealed class MacPatchTaskOp : MacPatchOperation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MacPatchTaskOp" /> class.
        /// </summary>
        /// <param name="taskName">Name of the task.</param>
        /// <param name="userVisible">if set to <c>true</c>  operation is configured to be shown to the user.</param>
        public MacPatchTaskOp(string taskName, bool userVisible) : base(taskName, MacPatchCapability.MacPatchEngineId, MacPatchCapability.MacPatchScanOperationId, userVisible,
              new Operation[]
              {
                  new UpdateBinariesOperation(),
                  new UpdateMacPatchDataOperation()
              })
        {
        }

        /// <summary>
        /// Writes an empty patchTask element, because this operation has no parameters to send to
        /// the engine.
        /// </summary>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            var settings = new XmlWriterSettings
            {
                Encoding = System.Text.Encoding.UTF8
            };
            // The writer is disposed before returning, so the root element and the declaration are
            // flushed to the output.
            using (var writer = XmlWriter.Create(output, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("patchTask");
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }
    }
}
