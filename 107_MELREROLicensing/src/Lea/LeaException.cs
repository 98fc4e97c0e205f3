/*
 * An exception that carries the ServerLicenseStatus a licence server request ended with, and keeps
 * it across serialization.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Licensing.Lea
{
    /// <summary>The licence server refused or could not answer a request.</summary>
    [Serializable]
    public class LeaException : Exception
    {
        public LeaException(ServerLicenseStatus serverLicenseStatus)
            : this(serverLicenseStatus, "The licence server request failed: " + serverLicenseStatus + ".")
        {
        }

        public LeaException(ServerLicenseStatus serverLicenseStatus, string message)
            : base(message)
        {
            ServerLicenseStatus = serverLicenseStatus;
        }

        public LeaException(ServerLicenseStatus serverLicenseStatus, string message, Exception innerException)
            : base(message, innerException)
        {
            ServerLicenseStatus = serverLicenseStatus;
        }

        protected LeaException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Must match the key and int form written in GetObjectData.
            ServerLicenseStatus = (ServerLicenseStatus)info.GetInt32(nameof(ServerLicenseStatus));
        }

        public ServerLicenseStatus ServerLicenseStatus { get; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Kept as an int so the status round-trips alongside the base exception data.
            info.AddValue(nameof(ServerLicenseStatus), (int)ServerLicenseStatus);
        }
    }
}
