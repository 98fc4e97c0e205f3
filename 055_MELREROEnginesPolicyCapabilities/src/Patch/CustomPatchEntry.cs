namespace MELRERO.Engines.Policy.Capabilities.Patch {
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using MELRERO.Core;
    
    /// <summary>
    ///   Represents custom patch (for those hotfixes that are not in the scanning data file).
    /// </summary>
    public sealed class CustomPatchEntry: PolicyDataItemWriter {
        /// <summary>
        /// Held by reference, so bytes change if the caller later edits the array.
        /// </summary>
        private readonly byte[] _data;
        private readonly string _name;

        /// <summary>
        ///   Creates an custom patch xml file to be included in a package.
        /// </summary>
        /// <param name="name">Name of the resource file.</param>
        /// <param name="data">The actual content of the custom patch file.  
        ///   This contents should follow the format of the custom hotfix template file.</param>
        public CustomPatchEntry(string name, byte[] data)
            : base(string.Format(CultureInfo.InvariantCulture, "customPatchXml/{0}", name)) {
            Argument.NotNullOrEmpty(name, nameof(name));
            // An empty array is refused, so WriteTo always writes at least one byte.
            Argument.NotNullOrEmpty(data, nameof(data));

            this._name = name;
            this._data = data;
        }

        /// <summary>
        ///   Name of the entry in the deployment package data.
        /// </summary>
        public string Name {
            get {
                return this._name;
            }
        }

        /// <summary>
        ///   Returns the underlying custom patch file contents.
        /// </summary>
        /// <returns>Custom patch file contents.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Each call to GetData results in a new Stream object.")]
        public byte[] GetData() {
            // Returns the stored array itself, not a new array.
            return this._data;
        }

        /// <summary>
        ///   Writes the Custom Patch Entry to the underlying output stream.
        /// </summary>
        /// <param name="output">Stream to write output to.  Caller is responsible for 
        ///   disposing and restoring stream position if needed.</param>
        /// <param name="serializationInfo">Not used.</param>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo) {
            Argument.NotNull(output, nameof(output));

            // Writes the bytes as they are, with no encoding or wrapping, starting at the stream's
            // current position.
            output.Write(this._data, 0, this._data.Length);
        }
    }
}
