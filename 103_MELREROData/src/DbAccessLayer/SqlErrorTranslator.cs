using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using MELRERO.Data.DbAccessLayer.Exceptions;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// Turns a <see cref="SqlException"/> into the data access layer exception for its error number:
    /// -2 timeout, 547 constraint conflict, 1205 deadlock victim, 2601/2627 duplicate key; 3621
    /// ("the statement has been terminated") is skipped in favour of the error after it. Anything
    /// else becomes a plain <see cref="DbAccessLayerException"/>. The SqlException is kept as the
    /// inner exception.
    /// </summary>
    internal static class SqlErrorTranslator
    {
        internal static DbAccessLayerException Translate(SqlException exception)
        {
            IList<SqlError> errors = exception.Errors.Cast<SqlError>().ToList();
            if (errors.Count == 0)
            {
                return new DbAccessLayerException(exception.Message, exception);
            }

            SqlError error = errors[0];
            if (error.Number == SqlErrorNumbers.StatementTerminated && errors.Count > 1)
            {
                error = errors[1];
            }

            string message = exception.Message;
            switch (error.Number)
            {
                case SqlErrorNumbers.Timeout:
                    return new CommandTimeoutException(message, exception);
                case SqlErrorNumbers.ConstraintConflict:
                    return new StatementConflictException(message, exception);
                case SqlErrorNumbers.Deadlock:
                    return new TransactionDeadlockException(message, exception);
                case SqlErrorNumbers.UniqueIndexViolation:
                case SqlErrorNumbers.UniqueConstraintViolation:
                    return new DuplicateKeyException(message, exception);
                default:
                    return new DbAccessLayerException(message, exception);
            }
        }

        internal static ConnectionException TranslateOpen(SqlException exception, string dataSource)
        {
            return new ConnectionException(
                string.Format(CultureInfo.CurrentCulture, "Could not connect to the database server '{0}': {1}", dataSource, exception.Message),
                dataSource,
                exception);
        }
    }
}
