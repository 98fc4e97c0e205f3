using System.IO;
using MELRERO.Engines.Policy;
using ValroTro.EcaEngine.EcaConfiguration;
using ParseLibrary.Utilities;

namespace AppControl.Capability
{
    /// <summary>
    /// Adaptor to present a set of parse library algebras as a single policy data item.
    /// </summary>
    public class ConfigurationAsPolicyDataItemWriterAdaptor : PolicyDataItemWriter
    {
        /// <summary>
        /// The schema text is stored but not used when the item is written; only the hierarchy goes
        /// into the output.
        /// </summary>
        private ISerializableHierarchyRoot _hierarchy;
        private string _schemaText;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationAsPolicyDataItemWriterAdaptor"/> class, with a hierarchy.
        /// </summary>
        /// <param name="filePathWithinPolicyZip">The file path within policy zip.</param>
        /// <param name="hierarchy">The config algebra.</param>
        /// <param name="schemaText">The text representing the required schema version.</param>
        public ConfigurationAsPolicyDataItemWriterAdaptor(string filePathWithinPolicyZip, ISerializableHierarchyRoot hierarchy, string schemaText) : base(filePathWithinPolicyZip)
        {
            _hierarchy = hierarchy;
            _schemaText = schemaText;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationAsPolicyDataItemWriterAdaptor"/> class, specifically for EcaConfiguration.
        /// </summary>
        /// <param name="filePathWithinPolicyZip">The file path within policy zip.</param>
        /// <param name="hierarchy">The config algebra.</param>
        public ConfigurationAsPolicyDataItemWriterAdaptor(string filePathWithinPolicyZip, EcaConfiguration hierarchy)
            : this(filePathWithinPolicyZip, hierarchy, EcaConfiguration.GetSchemaText())
        {
        }

        /// <summary>
        /// When implemented by an inheriting class, writes the item to the stream passed in.
        /// </summary>
        /// <param name="output">The destination stream.</param>
        /// <param name="serializationInfo">An extra information to help with deserialization of the stream.</param>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            // The hierarchy is serialized again on every write, so later changes to it show up in
            // the output.
            HierarchySerializerResult result = HierarchySerializer.Serialize(_hierarchy);
            string doc = result.Json;

            // UTF-8 without a byte order mark, the same as the other JSON parts.
            var encoding = new System.Text.UTF8Encoding();
            var bytes = encoding.GetBytes(doc);
            output.Write(bytes, 0, bytes.Length);
        }
    }
}
