/*
 * Exception for a console certificate that cannot be found. It derives from
 * InvalidOperationException, so handlers written for that type also catch it.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.CA
{
    [Serializable]
    public sealed class ConsoleCertificateNotFoundException : InvalidOperationException
    {
        public ConsoleCertificateNotFoundException()
        {
        }

        public ConsoleCertificateNotFoundException(string message)
            : base(message)
        {
        }
        
        public ConsoleCertificateNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Restores the exception when a serialized instance is read back. It can be private
        /// because the class is sealed.
        /// </summary>
        private ConsoleCertificateNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
