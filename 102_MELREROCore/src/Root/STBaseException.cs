namespace MELRERO.Core {
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Base of the product's own exceptions; serializable, with the standard constructors.
    /// </summary>
    [Serializable]
    public abstract class STBaseException : Exception {

        protected STBaseException() {
        }

        protected STBaseException(String message)
            : base(message) {
        }

        protected STBaseException(String message, Exception innerException)
            : base(message, innerException) {
        }

        protected STBaseException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }
}
