using System;
using System.Globalization;
using System.IO;
using System.Text;
using MELRERO.Core;
using MELRERO.Engines.Policy;

namespace AppControl.Capability
{
    /// <summary>
    /// An operation for the application-control engine whose serialized form is only the command
    /// text -collectEvents.
    /// </summary>
    public class CollectEventsOperation : Operation
    {
        /// <summary>
        /// This id is also registered in the engine's OperationInfo, so it must stay the same in
        /// both places.
        /// </summary>
        public static readonly Guid OperationGuid = new Guid(213947345, 5548, 17836, 135, 19, 152, 120, 148, 58, 200, 148);

        public static readonly Guid TaskGuid = new Guid(171209690, 39466, 16499, 140, 59, 0, 27, 140, 243, 63, 63);

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectEventsOperation"/> class.
        /// </summary>
        public CollectEventsOperation()
            : base(
                "CollectEventsOperation",
                AppControlCapability.ApplicationManagerEngineGuid,
                OperationGuid,
                false,
                string.Format(CultureInfo.InvariantCulture, "{0}.txt", TaskGuid),
                Array.Empty<Operation>())
        {
        }

        /// <summary>
        /// Writes to the stream the data that describes this <see cref="T:ST.Engines.Policy.Operation" />.
        /// </summary>
        /// <param name="output">The stream into which to write data.</param>
        /// <param name="serializationInfo">The serialization information.</param>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            Argument.NotNull(output, nameof(output));

            const string Command = "-collectEvents";
            // Encoding.Unicode is UTF-16LE with no byte order mark, so the command takes 2 bytes
            // per character: 28 bytes for 14 characters.
            var commandBuffer = Encoding.Unicode.GetBytes(Command);
            output.Write(commandBuffer, 0, commandBuffer.Length);
        }
    }
}
