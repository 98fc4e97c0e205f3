using System.IO;
using System.Text;
using MELRERO.Engines.Policy;

namespace AppControl.Capability
{
    /// <summary>
    /// Adaptor to present h-doc text as a single JSON policy data item.
    /// </summary>
    public class HdocAsPolicyDataItemWriterAdaptor : PolicyDataItemWriter
    {
        /// <summary>
        /// The value.
        /// </summary>
        private string value;

        /// <summary>
        /// Initializes a new instance of the <see cref="HdocAsPolicyDataItemWriterAdaptor"/> class.
        /// </summary>
        /// <param name="theFilePathWithinPolicyZip">The file path within policy zip.</param>
        /// <param name="theValue">The h-doc text.</param>
        public HdocAsPolicyDataItemWriterAdaptor(string theFilePathWithinPolicyZip, string theValue) : base(theFilePathWithinPolicyZip)
        {
            // The conversion runs in the constructor, so a parse error shows up when the part is
            // built, not when it is written; an empty or null text becomes an empty string.
            value = ConfigurationToAppControlCapability.ConfigurationToJson(theValue, theFilePathWithinPolicyZip);
        }

        /// <summary>
        /// When implemented by an inheriting class, writes the item to the stream passed in.
        /// </summary>
        /// <param name="output">The destination stream.</param>
        /// <param name="serializationInfo">An extra information to help with deserialization of the stream.</param>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            // A new UTF8Encoding() writes no byte order mark, so the JSON bytes start directly
            // with its first character.
            var encoding = new UTF8Encoding();
            var bytes = encoding.GetBytes(value);
            output.Write(bytes, 0, bytes.Length);
        }
    }
}
