/*
 * Raised when the source directory cannot be read: GetPatchFileReportAsync wraps an
 * UnauthorizedAccessException in it, keeping the same message. The private constructor lets
 * runtime serialization rebuild it.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Deployment.Protect.DistributionServer
{
    [Serializable]
    public sealed class DistributionSourceAccessException : Exception
    {
        public DistributionSourceAccessException()
        {
        }

        public DistributionSourceAccessException( string message ) : base( message )
        {
        }

        public DistributionSourceAccessException( string message, Exception innerException ) : base( message, innerException )
        {
        }

        private DistributionSourceAccessException( SerializationInfo serializationInfo, StreamingContext context ) : base( serializationInfo, context )
        {
        }
    }
}
