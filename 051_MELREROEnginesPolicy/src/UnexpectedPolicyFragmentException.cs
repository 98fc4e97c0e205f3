/*
 * Exception for a policy fragment that holds an element other than the one expected. It derives
 * from XmlException and keeps the standard constructors, plus one that builds its message from a
 * reader.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml;

namespace MELRERO.Engines.Policy {
    /// <summary>
    /// Raised when a policy fragment holds an element where another was expected.
    /// </summary>
    [Serializable]
    public sealed class UnexpectedPolicyFragmentException : XmlException {
        public UnexpectedPolicyFragmentException() {
        }

        public UnexpectedPolicyFragmentException(string message)
            : base(message) {
        }

        public UnexpectedPolicyFragmentException(string message, Exception innerException)
            : base(message, innerException) {
        }

        /// <summary>
        /// With the reader on task and expected names dataItem and resultRoute, the message is:
        /// Unexpected policy fragment element 'task'; expected dataItem or resultRoute. A null
        /// reader or a null name array gives empty text instead of failing.
        /// </summary>
        internal UnexpectedPolicyFragmentException(XmlReader reader, params string[] expectedNames)
            : base(string.Format(CultureInfo.InvariantCulture, "Unexpected policy fragment element '{0}'; expected {1}.",
                reader?.Name, string.Join(" or ", expectedNames ?? Array.Empty<string>()))) {
        }

        /// <summary>
        /// The full type name keeps this apart from the SerializationInfo type that policy writers
        /// take.
        /// </summary>
        private UnexpectedPolicyFragmentException(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }
}
