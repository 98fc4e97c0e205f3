/*
 * Signals a failed login check: each of the two internal constructors tags the base install-state
 * exception with the login configuration element, so callers can tell which setting was at fault.
 */
namespace MELRERO.DatabaseConfiguration
{
    using System;
    using System.Runtime.Serialization;
    using MELRERO.Data.SchemaInstaller;

    /// <summary>
    /// Exception indicating an issue with the supplied login information.
    /// </summary>
    [Serializable]
    internal sealed class InvalidLoginException : DbInstallStateException
    {
        internal InvalidLoginException(string message, Exception innerException)
            : base(message, innerException, DbConfigurationElement.Login)
        {
        }

        internal InvalidLoginException(string message)
            : base(message, DbConfigurationElement.Login)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data by deferring to the base type, which
        /// deserializing a Serializable exception needs.
        /// </summary>
        private InvalidLoginException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
