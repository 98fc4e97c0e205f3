using MELRERO.Core;
using MELRERO.Engines.Policy.Properties;
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Represents the operation to run to provoke the agent to check-in and update.
    /// </summary>
    internal sealed class CheckInOperation : Operation
    {
        /// <summary>
        /// Constructs the CheckIn operation.
        /// </summary>
        public CheckInOperation() : base(Resources.AgentCheckInTaskName, AgentEngineId.UpdateEngine,
            AgentEngineId.UpdateCheckInOperation, true, String.Format(CultureInfo.InvariantCulture, "{0}.txt", AgentEngineId.UpdateCheckInArgument), new Operation[] { })
        { }

        /// <summary>
        /// Writes the "checkin" command to the output stream.
        /// </summary>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            // Writes the bare argument as UTF-16 text with no byte order mark and no line ending.
            Argument.NotNull(output, "output");

            byte[] args = Encoding.Unicode.GetBytes("-checkin");
            output.Write(args, 0, args.Length);
        }
    }
}
