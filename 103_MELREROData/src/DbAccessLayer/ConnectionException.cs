using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// Raised when a connection to the database server could not be opened. Carries the data
    /// source (server and instance) that was tried.
    /// </summary>
    [Serializable]
    public class ConnectionException : DbAccessLayerException
    {
        public ConnectionException()
        {
        }

        public ConnectionException(string message)
            : base(message)
        {
        }

        public ConnectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public ConnectionException(string message, string dataSource, Exception innerException)
            : base(message, innerException)
        {
            DataSource = dataSource;
        }

        protected ConnectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            DataSource = info.GetString("DataSource");
        }

        /// <summary>
        /// The data source of the connection string that failed to open.
        /// </summary>
        public string DataSource { get; }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("DataSource", DataSource);
        }
    }
}
