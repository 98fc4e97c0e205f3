/*
 * Describes the agent's binary-update operation: the constructor passes the base class a resource
 * task name, the update engine and operation ids, a flag and an argument file name of the form
 * "<argument>.txt", and WriteTo writes the fixed command argument into the given stream.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using MELRERO.Core;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Represents the update portion of the agent.
    /// </summary>
    public sealed class UpdateBinariesOperation : Operation
    {
        /// <summary>
        /// Creates an instance of <see cref="UpdateBinariesOperation"/>.
        /// </summary>
        public UpdateBinariesOperation()
            : base(Properties.Resources.UpdateAgentBinariesTaskName, AgentEngineId.UpdateEngine, AgentEngineId.UpdateDoUpdateOperation, true, string.Format(CultureInfo.InvariantCulture, "{0}.txt", AgentEngineId.UpdateBinariesArgument), Array.Empty<Operation>())
        {
        }

        /// <inheritdoc />
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            Argument.NotNull(output, nameof(output));

            // GetBytes adds no byte-order mark, so the 15-character argument becomes exactly 30
            // UTF-16 little-endian bytes.
            byte[] args = Encoding.Unicode.GetBytes("-updateBinaries");
            output.Write(args, 0, args.Length);
        }
    }
}
