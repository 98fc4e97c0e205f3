/*
 * Defines the exception type for this object model, deriving from ApplicationException and
 * supplying the standard constructors, including the protected one used for serialization.
 */
using System;
using System.Runtime.Serialization;

namespace AcObjectModel
{
    public class AcObjectModelException : ApplicationException
    {
        public AcObjectModelException() { }
        public AcObjectModelException(string message) : base(message) { }
        public AcObjectModelException(string message, Exception innerException) : base(message, innerException) { }
        protected AcObjectModelException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
