using System;
using System.Runtime.Serialization;

namespace MELRERO.Data.SchemaInstaller
{
    /// <summary>
    /// Indicates that an error occured during the execution of a SQL script.
    /// </summary>
    [Serializable]
    public sealed class SqlScriptExecutionException : SchemaInstallerException
    {
        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="message">A description of the error that occured.</param>
        /// <param name="innerException">The <see cref="Exception"/> that caused this exception to be thrown.</param>
        public SqlScriptExecutionException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed so the sealed exception can be rebuilt when deserialized across remoting or
        /// AppDomain boundaries.
        /// </summary>
        private SqlScriptExecutionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
