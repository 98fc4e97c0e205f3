using System;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// Hands out the connection a repository works on. Made from a connection string, every
    /// <see cref="AcquireConnection"/> returns a new connection that the caller owns and disposes.
    /// Made from an existing connection, every call returns a borrowed view of that connection, so
    /// the repository's work joins the caller's open connection and transaction, and disposing the
    /// view does not close it.
    /// </summary>
    public sealed class ConnectionDispenser
    {
        private readonly string _connectionString;
        private readonly Connection _connection;

        public ConnectionDispenser(string connectionString)
        {
            _connectionString = connectionString ?? throw new ArgumentNullException(nameof(connectionString));
        }

        public ConnectionDispenser(Connection connection)
        {
            _connection = connection ?? throw new ArgumentNullException(nameof(connection));
        }

        public Connection AcquireConnection()
        {
            return _connection != null ? new Connection(_connection) : new Connection(_connectionString);
        }
    }
}
