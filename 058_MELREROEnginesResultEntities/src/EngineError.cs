namespace MELRERO.Engines.ResultEntities
{
    using System.Runtime.Serialization;

    /// <summary>
    /// An error that occurred while processing a <see cref="Machine" />.
    /// </summary>
    [DataContract(Namespace = "http://schemas.calvavex.com/Engines/ResultEntites")]
    public sealed class EngineError
    {
        /// <summary>
        /// The fields carry DataMember names, so the wire names stay "Code" and "Message" even if
        /// the fields are renamed.
        /// </summary>
        [DataMember(Name = "Code")]
        private readonly long _code;

        [DataMember(Name = "Message")]
        private readonly string _message;

        /// <summary>
        /// Initializes a new instance of the <see cref="EngineError"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="message">The message.</param>
        public EngineError(long code, string message)
        {
            // Code and message are fixed once set; after construction the fields are only read.
            this._code = code;
            this._message = message;
        }

        /// <summary>
        /// Gets the Code.
        /// </summary>
        public long Code
        {
            get { return this._code; }
        }

        /// <summary>
        /// Gets the Message.
        /// </summary>
        public string Message
        {
            get { return this._message; }
        }
    }
}
