/*
 * Defines an asset operation tied to the update engine's do-update operation, with an argument
 * file named after the update-asset-data argument plus ".txt" and no child operations. Serializing
 * it writes one fixed argument string to the given stream.
 */
namespace MELRERO.Engines.Policy.Capabilities.Asset {
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text;

    using MELRERO.Engines.Policy.Capabilities.Properties;

    using Argument = MELRERO.Core.Argument;

    public sealed class UpdateAssetData : AssetOperation {
        public UpdateAssetData() : base(
            Resources.UpdateAssetDataTaskName,
            AgentEngineId.UpdateEngine,
            AgentEngineId.UpdateDoUpdateOperation,
            true,
            string.Format(CultureInfo.InvariantCulture, "{0}.txt", AgentEngineId.UpdateAssetDataArgument),
            Array.Empty<Operation>()) {
        }

        public override void WriteTo(Stream output, SerializationInfo serializationInfo) {
            Argument.NotNull(output, "output");

            // Encoding.Unicode produces UTF-16 little-endian bytes with no byte-order mark, and
            // serializationInfo plays no part in the output.
            byte[] arg = Encoding.Unicode.GetBytes("-updateData AGENTASSET");

            output.Write(arg, 0, arg.Length);
        }
    }
}
