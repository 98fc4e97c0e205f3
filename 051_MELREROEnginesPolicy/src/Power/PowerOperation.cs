using System.IO;
using System.Text;
using MELRERO.Core;
using MELRERO.Engines.Policy.Agent;
using MELRERO.Engines.Policy.SafeReboot;

namespace MELRERO.Engines.Policy.Power {
    /// <summary>
    /// Describes an operation that will shut the system down.
    /// </summary>
    public sealed class PowerOperation : Operation {
        private readonly SafeRebootOptions _options;

        /// <summary>
        /// Initializes an instance of the <see cref="PowerOperation" /> object.
        /// </summary>
        /// <param name="operationName">Value for <see cref="Operation.OperationName" />.</param>
        /// <param name="options">Value for <see cref="Options" />.</param>
        public PowerOperation(string operationName, SafeRebootOptions options) : base(operationName,
            AgentEngineId.SafeRebootEngine, AgentEngineId.SafeRebootRebootOperation, false,
            new Operation[] { new UpdateBinariesOperation() }) {
            Argument.NotNull(options, nameof(options));
            this._options = options;
        }

        /// <summary>
        /// Gets the value for _options.
        /// </summary>
        public SafeRebootOptions Options {
            get { return this._options; }
        }

        /// <inheritdoc />
        public override void WriteTo(Stream output, SerializationInfo serializationInfo) {
            Argument.NotNull(output, nameof(output));
            // The parameter string is written as UTF-16 (Encoding.Unicode) with no byte-order mark
            // and no length prefix. The requestor is always PowerManagement.
            byte[] data =
                Encoding.Unicode.GetBytes(_options.BuildSafeRebootParameterString(SafeRebootRequestor.PowerManagement));
            output.Write(data, 0, data.Length);
        }
    }
}
