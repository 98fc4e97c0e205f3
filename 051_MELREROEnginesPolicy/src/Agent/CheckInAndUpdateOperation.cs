using System;
using System.Globalization;
using System.IO;
using System.Text;
using MELRERO.Core;

namespace MELRERO.Engines.Policy.Agent {
    /// <summary>
    /// An operation that instructs the agent engine to check into the Console and then update all the engines.
    /// </summary>
    public sealed class CheckInAndUpdateOperation : Operation {
        /// <summary>
        /// The operation name is the argument's text, and the data file name is the same text with
        /// ".txt" added.
        /// </summary>
        public CheckInAndUpdateOperation() : base(AgentEngineId.CheckInAndUpdateAllArgument.ToString(), AgentEngineId.UpdateEngine, AgentEngineId.UpdateDoUpdateOperation, false, string.Format(CultureInfo.InvariantCulture, "{0}.txt", AgentEngineId.CheckInAndUpdateAllArgument), new Operation[0]) { }

        public override void WriteTo(Stream output, SerializationInfo serializationInfo) {
            Argument.NotNull(output, nameof(output));
            // The flag is written as UTF-16 with no BOM, the same encoding the reboot operations
            // use.
            byte[] data = Encoding.Unicode.GetBytes("-checkinAndUpdateAll");
            output.Write(data, 0, data.Length);
        }
    }
}
