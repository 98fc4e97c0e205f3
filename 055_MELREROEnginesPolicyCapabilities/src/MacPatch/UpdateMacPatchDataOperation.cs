/*
 * Builds the pre-run step that MacPatchTaskOp queues after UpdateBinariesOperation: an
 * update-engine operation whose serialized form is one plain-text command line rather than XML,
 * written to the "<argument>.txt" parameter file named in the base constructor.
 */
using MELRERO.Core;
using MELRERO.Engines.Policy.Agent;
using MELRERO.Engines.Policy.Capabilities.Properties;
using System.Globalization;
using System.IO;
using System.Text;

namespace MELRERO.Engines.Policy.Capabilities.MacPatch
{
    /// <summary>
    /// Update MacPatch Critical Data Files
    /// </summary>
    public sealed class UpdateMacPatchDataOperation : MacPatchOperation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateMacPatchDataOperation"/> class.
        /// </summary>
        public UpdateMacPatchDataOperation() : base(Resources.UpdatePatchDataTaskName, AgentEngineId.UpdateEngine, AgentEngineId.UpdateDoUpdateOperation, true, 
            string.Format(CultureInfo.InvariantCulture, "{0}.txt", AgentEngineId.UpdatePatchDataArgument), new Operation[0])
        {
           
        }

        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            // Only the stream is checked; serializationInfo is never read.
            Argument.NotNull(output, "output");

            // Encoding.GetBytes emits no byte-order mark, and no newline is added; the stream is
            // written but not closed.
            var encodedString = Encoding.UTF8.GetBytes("-updateData " + "AGENTPATCH");
            output.Write(encodedString, 0, encodedString.Length);
        }
        
    }
}
