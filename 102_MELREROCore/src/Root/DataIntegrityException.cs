namespace MELRERO.Core {
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Thrown when stored data contradicts itself: a row another row refers to is missing, or a
    /// setting that must be unique is found more than once.
    /// </summary>
    [Serializable]
    public class DataIntegrityException : STBaseException {

        public DataIntegrityException() {
        }

        public DataIntegrityException(String message)
            : base(message) {
        }

        public DataIntegrityException(String message, Exception innerException)
            : base(message, innerException) {
        }

        protected DataIntegrityException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }
}
