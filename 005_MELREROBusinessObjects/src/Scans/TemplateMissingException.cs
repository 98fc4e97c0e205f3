/*
 * Exception type for a missing template, with the standard constructors and serialization support.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.BusinessObjects.Scans
{
    [Serializable]
    public sealed class TemplateMissingException : Exception
    {
        public TemplateMissingException()  : base()
        {
        }

        public TemplateMissingException(string message) : base(message)
        {
        }
        public TemplateMissingException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Deserialization constructor that the Serializable attribute needs; it is private because
        /// the class is sealed.
        /// </summary>
        TemplateMissingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
