using System.IO;
using System.Text;
using MELRERO.Engines.Policy;

namespace AppControl.Capability
{
    /// <summary>
    /// Adaptor to present a string as a single policy data item.
    /// </summary>
    public class StringAsPolicyDataItemWriterAdaptor : PolicyDataItemWriter
    {
        /// <summary>
        /// The value.
        /// </summary>
        private string value;

        /// <summary>
        /// Initializes a new instance of the <see cref="StringAsPolicyDataItemWriterAdaptor"/> class.
        /// </summary>
        /// <param name="theFilePathWithinPolicyZip">The file path within policy zip.</param>
        /// <param name="theValue">The text.</param>
        public StringAsPolicyDataItemWriterAdaptor(string theFilePathWithinPolicyZip, string theValue)
            : base(theFilePathWithinPolicyZip)
        {
            // The text is stored unchanged, with no conversion; an empty string produces a part
            // with no bytes.
            value = theValue;
        }

        /// <summary>
        /// When implemented by an inheriting class, writes the item to the stream passed in.
        /// </summary>
        /// <param name="output">The destination stream.</param>
        /// <param name="serializationInfo">An extra information to help with deserialization of the stream.</param>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            // UTF-8 with no byte order mark; a null value fails here, at write time, rather than
            // in the constructor.
            var encoding = new UTF8Encoding();
            var bytes = encoding.GetBytes(value);
            output.Write(bytes, 0, bytes.Length);
        }
    }
}
