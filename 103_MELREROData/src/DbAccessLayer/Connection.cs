using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// A connection to the product database: one <see cref="SqlConnection"/>, opened on demand and
    /// enlisted in at most one <see cref="Transaction"/>. A connection made from a connection string
    /// owns its SqlConnection and closes it when disposed; one made over a given SqlConnection closes
    /// it only when told it owns it. A connection handed out by a
    /// <see cref="ConnectionDispenser"/> built over an existing connection shares that one: opening
    /// it again is a no-op and disposing it leaves the shared connection open.
    /// A failed open is raised as <see cref="ConnectionException"/> (with the data source).
    /// </summary>
    public sealed class Connection : IRepositoryConnection
    {
        private readonly SqlConnection _sqlConnection;
        private readonly Connection _owner;
        private readonly bool _ownsConnection;
        private Transaction _transaction;
        private bool _disposed;

        public Connection(string connectionString)
        {
            if (connectionString == null)
            {
                throw new ArgumentNullException(nameof(connectionString));
            }

            _sqlConnection = new SqlConnection(connectionString);
            _ownsConnection = true;
        }

        /// <summary>
        /// Wraps a SqlConnection that is already open (or will be opened through this connection),
        /// and already enlisted in <paramref name="transaction"/> when that is not null.
        /// </summary>
        /// <param name="ownsConnection">When true, disposing this connection disposes
        /// <paramref name="connection"/>; else the caller keeps it.</param>
        public Connection(SqlConnection connection, Transaction transaction, bool ownsConnection)
        {
            _sqlConnection = connection ?? throw new ArgumentNullException(nameof(connection));
            _transaction = transaction;
            _ownsConnection = ownsConnection;
        }

        /// <summary>
        /// A borrowed view of <paramref name="owner"/>; see <see cref="ConnectionDispenser"/>.
        /// </summary>
        internal Connection(Connection owner)
        {
            _owner = owner ?? throw new ArgumentNullException(nameof(owner));
            _sqlConnection = owner.Root._sqlConnection;
        }

        public event SqlInfoMessageEventHandler InfoMessage
        {
            add { SqlConnection.InfoMessage += value; }
            remove { SqlConnection.InfoMessage -= value; }
        }

        /// <summary>
        /// True when the connection is enlisted in a transaction that is still active, either one
        /// given to Open or the ambient one that was current when it opened.
        /// </summary>
        public bool Enlisted
        {
            get
            {
                var transaction = Root._transaction;
                if (transaction == null)
                {
                    return false;
                }

                try
                {
                    return transaction.TransactionInformation.Status == TransactionStatus.Active;
                }
                catch (ObjectDisposedException)
                {
                    // A disposed transaction has ended; the connection no longer works in it.
                    return false;
                }
            }
        }

        public string ConnectionString => _sqlConnection.ConnectionString;

        public string DataSource => _sqlConnection.DataSource;

        public string ServerVersion => _sqlConnection.State == ConnectionState.Open ? _sqlConnection.ServerVersion : null;

        public bool FireInfoMessageEventOnUserErrors
        {
            get { return _sqlConnection.FireInfoMessageEventOnUserErrors; }
            set { _sqlConnection.FireInfoMessageEventOnUserErrors = value; }
        }

        internal SqlConnection SqlConnection
        {
            get
            {
                if (_disposed)
                {
                    throw new ObjectDisposedException(nameof(Connection));
                }

                return _sqlConnection;
            }
        }

        internal Transaction Transaction => Root._transaction;

        private Connection Root => _owner == null ? this : _owner.Root;

        /// <summary>
        /// Opens <paramref name="connection"/>, raising <see cref="ConnectionException"/> when the
        /// server cannot be reached or refuses the login.
        /// </summary>
        public static void Open(SqlConnection connection)
        {
            Open(connection, CommandTimeout.Default);
        }

        public static void Open(SqlConnection connection, CommandTimeout timeout)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            try
            {
                connection.Open();
            }
            catch (SqlException ex)
            {
                throw SqlErrorTranslator.TranslateOpen(ex, connection.DataSource);
            }
        }

        public static Task OpenAsync(SqlConnection connection)
        {
            return OpenAsync(connection, CancellationToken.None);
        }

        public static async Task OpenAsync(SqlConnection connection, CancellationToken cancellationToken)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            try
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (SqlException ex)
            {
                throw SqlErrorTranslator.TranslateOpen(ex, connection.DataSource);
            }
        }

        public void Open()
        {
            Open((Transaction)null);
        }

        /// <summary>
        /// Opens the connection if it is closed, then enlists it in <paramref name="transaction"/>
        /// when one is given and the connection is not enlisted yet.
        /// </summary>
        public void Open(Transaction transaction)
        {
            var sqlConnection = SqlConnection;
            if (sqlConnection.State != ConnectionState.Open)
            {
                Open(sqlConnection);
                NoteAmbientTransaction();
            }

            EnlistIfNeeded(transaction);
        }

        public Task OpenAsync()
        {
            return OpenAsync((Transaction)null, CancellationToken.None);
        }

        public Task OpenAsync(CancellationToken cancellationToken)
        {
            return OpenAsync((Transaction)null, cancellationToken);
        }

        public async Task OpenAsync(Transaction transaction, CancellationToken cancellationToken)
        {
            var sqlConnection = SqlConnection;
            if (sqlConnection.State != ConnectionState.Open)
            {
                // The ambient transaction flows with the async call, so the enlistment made by
                // SqlConnection.OpenAsync is the one Transaction.Current names here.
                await OpenAsync(sqlConnection, cancellationToken).ConfigureAwait(false);
                NoteAmbientTransaction();
            }

            EnlistIfNeeded(transaction);
        }

        /// <summary>
        /// Throws when the connection is not enlisted in a transaction, for work that must commit or
        /// roll back as one.
        /// </summary>
        public void EnsureEnlisted()
        {
            if (!Enlisted)
            {
                throw new InvalidOperationException("The connection must be enlisted in a transaction.");
            }
        }

        public void EnlistTransaction(Transaction transaction)
        {
            if (transaction == null)
            {
                throw new ArgumentNullException(nameof(transaction));
            }

            SqlConnection.EnlistTransaction(transaction);
            Root._transaction = transaction;
        }

        public void ChangeDatabase(string database)
        {
            SqlConnection.ChangeDatabase(database);
        }

        public SqlCommand CreateCommand()
        {
            var command = SqlConnection.CreateCommand();
            command.CommandTimeout = DbCommandFactory.DefaultCommandTimeoutSeconds;
            return command;
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            if (_owner == null)
            {
                _transaction = null;
                if (_ownsConnection)
                {
                    _sqlConnection.Dispose();
                }
            }
        }

        private void NoteAmbientTransaction()
        {
            var root = Root;
            if (root._transaction == null && Transaction.Current != null && new SqlConnectionStringBuilder(_sqlConnection.ConnectionString).Enlist)
            {
                root._transaction = Transaction.Current;
            }
        }

        private void EnlistIfNeeded(Transaction transaction)
        {
            if (transaction != null && !Enlisted)
            {
                EnlistTransaction(transaction);
            }
        }
    }
}
