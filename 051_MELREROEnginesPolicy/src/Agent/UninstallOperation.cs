using MELRERO.Core;
using MELRERO.Engines.Policy.Properties;
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Represents the operation to run to provoke the agent to determine if it should
    /// uninstall itself.
    /// </summary>
    internal sealed class UninstallOperation : Operation
    {
        /// <summary>
        /// Constructs the Uninstall operation.
        /// </summary>
        public UninstallOperation() : base(Resources.UninstallAgentDescription, AgentEngineId.UpdateEngine,
            AgentEngineId.UninstallOperation, false, String.Format(CultureInfo.InvariantCulture, "{0}.txt", AgentEngineId.UpdateUninstallArgument), new Operation[] { })
        { }

        /// <summary>
        /// Writes the "uninstall" command to the output stream.
        /// </summary>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            // Writes the bare argument as UTF-16 text with no byte order mark and no line ending.
            Argument.NotNull(output, "output");

            byte[] args = Encoding.Unicode.GetBytes("-uninstall");
            output.Write(args, 0, args.Length);
        }
    }
}
