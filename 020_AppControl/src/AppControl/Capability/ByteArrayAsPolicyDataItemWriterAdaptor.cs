using System.IO;
using MELRERO.Engines.Policy;

namespace AppControl.Capability
{
    /// <summary>
    /// Adaptor to present a byte array as a PolicyDataItem.
    /// </summary>
    public class ByteArrayAsPolicyDataItemWriterAdaptor : PolicyDataItemWriter
    {
        /// <summary>
        /// The config buffer.
        /// </summary>
        private byte[] _configBuffer;

        /// <summary>
        /// Initializes a new instance of the <see cref="ByteArrayAsPolicyDataItemWriterAdaptor"/> class.
        /// </summary>
        /// <param name="filePathWithinPolicyZip">The file path within policy zip.</param>
        /// <param name="buffer">The buffer.</param>
        public ByteArrayAsPolicyDataItemWriterAdaptor(string filePathWithinPolicyZip, byte[] buffer)
            : base(filePathWithinPolicyZip)
        {
            // The array is kept by reference, so any change the caller makes before WriteTo runs
            // is what gets written.
            _configBuffer = buffer;
        }

        /// <summary>
        /// When implemented by an inheriting class, writes the item to the stream passed in.
        /// </summary>
        /// <param name="output">The destination stream.</param>
        /// <param name="serializationInfo">An extra information to help with deserialization of the stream.</param>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            // Writes the bytes exactly as given, with no encoding or header; a null buffer fails
            // here, not in the constructor.
            output.Write(_configBuffer, 0, _configBuffer.Length);
        }
    }
}
