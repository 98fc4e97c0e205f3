using System;
using System.Globalization;
using System.IO;
using System.Text;
using MELRERO.Engines.Policy.Capabilities.Properties;

namespace MELRERO.Engines.Policy.Capabilities.Patch
{
    /// <summary>
    /// Represents a patch data update.
    /// </summary>
    public sealed class UpdatePatchData : PatchOperation
    {
        /// <summary>
        /// Initializes a new instance of the UpdatePatchData class.
        /// </summary>
        public UpdatePatchData()
            : base(Resources.UpdatePatchDataTaskName, AgentEngineId.UpdateEngine, AgentEngineId.UpdateDoUpdateOperation, true,
                String.Format(CultureInfo.InvariantCulture, "{0}.txt", AgentEngineId.UpdatePatchDataArgument), new Operation[0])
        {
        }

        /// <summary>
        /// Serializes the operation using the specified serialization context.
        /// </summary>
        /// <param name="output">The <see cref="Stream"/> to which to write the operation data.</param>
        /// <param name="serializationInfo">The context providing supplementary information for serialization.</param>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            // serializationInfo is not used; the payload is fixed.
            MELRERO.Core.Argument.NotNull(output, nameof(output));

            // The argument is written as UTF-16 text with no byte order mark or terminator.
            var data = Encoding.Unicode.GetBytes("-updateData AGENTPATCH");
            output.Write(data, 0, data.Length);
        }
    }
}
