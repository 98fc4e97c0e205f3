/*
 * Wraps a safe-reboot request as an operation on the safe-reboot engine, whose serialized payload
 * is the parameter string built from its options and requestor.
 */
using System.IO;
using System.Text;
using MELRERO.Core;
using MELRERO.Engines.Policy.SafeReboot;

namespace MELRERO.Engines.Policy.Agent {
    /// <summary>
    /// An operation that causes the System to Restart.
    /// </summary>
    public sealed class RebootOperation : Operation {
        private readonly SafeRebootOptions _options;
        private readonly SafeRebootRequestor _requestor;

        public RebootOperation(SafeRebootOptions options, string operationName, SafeRebootRequestor requestor) :
            base(operationName, AgentEngineId.SafeRebootEngine, AgentEngineId.SafeRebootRebootOperation, false, new Operation[0]) {
            // Only options is null-checked, because WriteTo dereferences it; the requestor is
            // passed to the parameter string unchanged.
            Argument.NotNull(options, nameof(options));
            this._options   = options;
            this._requestor = requestor;
        }

        public override void WriteTo(Stream output, SerializationInfo serializationInfo) {
            Argument.NotNull(output, nameof(output));
            // Encoding.Unicode.GetBytes yields UTF-16 little-endian bytes with no byte order mark.
            byte[] data = Encoding.Unicode.GetBytes(_options.BuildSafeRebootParameterString(_requestor));
            output.Write(data, 0, data.Length);
        }
    }
}
