namespace MELRERO.Engines.ResultEntities
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A DTO used to represent the result of a <see cref="ResolutionRequest" /> inside a <see cref="ResultBatch{ResolutionResultDto}" />.
    /// </summary>
    [DataContract(Name = "ResolutionResult", Namespace = "http://schemas.calvavex.com/Engines/ResultEntites/ResolutionResult")]
    public sealed class ResolutionResultDto : ResolutionEntityDto
    {
        /// <summary>
        /// This subtype has its own contract name and namespace, which differ from the base
        /// contract's namespace.
        /// </summary>
        private ResolutionResultCodeDto _code;

        private string _message;

        /// <summary>
        /// Nullable, so it is left out as nil when there is no native code.
        /// </summary>
        private int? _nativeCode;

        /// <summary>
        /// Returns or sets the resolution result code.
        /// </summary>
        [DataMember]
        public ResolutionResultCodeDto Code
        {
            get { return this._code; }
            set { this._code = value; }
        }

        /// <summary>
        /// Returns or sets an optional message with details about the result.
        /// </summary>
        [DataMember]
        public string Message
        {
            get { return this._message; }
            set { this._message = value; }
        }

        /// <summary>
        /// Returns or sets a native code for more specific details about the result.
        /// </summary>
        [DataMember]
        public int? NativeCode
        {
            get { return this._nativeCode; }
            set { this._nativeCode = value; }
        }
    }
}
