namespace MELRERO.Engines.Policy.Capabilities.Patch {
    using System.Globalization;
    using System.IO;
    using System.Text;
    using MELRERO.Core;
    using MELRERO.Engines.Policy.Capabilities.Properties;

    /// <summary>
    /// This operation is used to launch the command line processing logic necessary to interpret the
    /// deployment policy for the Windows Patch Engine on the local machine.
    /// </summary>
    public sealed class DispatchPostBootCommands: PatchOperation {
        /// <summary>
        /// Creates an instance of the <see cref="DispatchPostBootCommands"/> class, an operation 
        /// that processes a deploy job that needs to run after the operating system has loaded.
        /// </summary>
        public DispatchPostBootCommands()
                : base(
                    Resources.DispatchPostBootCommandsDescription,
                    AgentEngineId.WindowsPatchEnginePostBootProcessor,
                    AgentEngineId.WindowsDispatchPostBootCommands,
                    false,
                    string.Format(CultureInfo.InvariantCulture, "{0}.txt", AgentEngineId.WindowsDispatchPostBootCommands),
                    new Operation[0]) {
        }
        
        /// <summary>
        /// Serialize the Operation to an arbitrary output stream.
        /// </summary>
        /// <param name="output">Stream to write the operation to.</param>
        /// <param name="serializationInfo">Not used.</param>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo) {
            Argument.NotNull(output, nameof(output));

            // The argument is encoded as UTF-16 to match the Unicode encoding used elsewhere in
            // the package data. It has no byte-order mark and no trailing newline.
            byte[] bytes = Encoding.Unicode.GetBytes("-dispatch_postboot_jobs");
            // Writes at the stream's current position. The caller owns the stream, including
            // disposing it.
            output.Write(bytes, 0, bytes.Length);
        }
    }
}
