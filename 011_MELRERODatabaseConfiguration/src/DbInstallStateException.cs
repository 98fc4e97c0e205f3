/*
 * Reports a database setup problem and records which configuration element, such as the server or
 * the database, it concerns. GetObjectData stores the element as an int under
 * "_configurationElement", and the protected serialization constructor reads it back. Both must
 * therefore keep the same key and cast.
 */
using System;
using System.Runtime.Serialization;

using MELRERO.Core;

namespace MELRERO.DatabaseConfiguration
{
    [Serializable]
    public class DbInstallStateException : Exception
    {
        private readonly DbConfigurationElement _configurationElement;

        internal DbInstallStateException(string message, DbConfigurationElement configurationElement)
            : base(message) => _configurationElement = configurationElement;

        internal DbInstallStateException(string message, Exception innerException, DbConfigurationElement configurationElement)
            : base(message, innerException) => _configurationElement = configurationElement;

        protected DbInstallStateException(SerializationInfo info, StreamingContext context)
            : base(info, context) =>
            _configurationElement = (DbConfigurationElement)info.GetInt32("_configurationElement");

        internal DbConfigurationElement ConfigurationElement => _configurationElement;

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Argument.NotNull(info, nameof(info));
            base.GetObjectData(info, context);
            info.AddValue("_configurationElement", (int)_configurationElement);
        }
    }
}
