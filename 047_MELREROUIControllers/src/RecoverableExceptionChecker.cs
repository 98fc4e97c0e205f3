/*
 * Decides whether an exception can be handled by the client and turns it into a user-facing error
 * message. Check flattens an AggregateException and maps each inner exception through
 * CheckInternal, which matches the exception type to a CheckedExceptionResult carrying the
 * recoverable flag and a localized message. The PublishError overloads then publish an
 * ErrorMessage through an event aggregator. That message uses the user-viewable text, or falls
 * back to the wrapped exception's inner or own message.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Transactions;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// Checks a <see cref="Exception"/> to determine whether it can be handled by the client.
    /// </summary>
    public static class RecoverableExceptionChecker
    {
        /// <summary>
        /// Checks an exception to determine whether the exception can be handled by the client.
        /// </summary>
        /// <param name="exception">An exception.</param>
        /// <returns>A <see cref="CheckedExceptionResult"/> that contains information about the exception.</returns>
        public static CheckedExceptionResult Check(Exception exception)
        {
            var aggregateException = exception as AggregateException;
            if (aggregateException != null)
            {
                // This result is returned if any inner exception is of an unhandled type, and it
                // wraps the whole aggregate rather than one child.
                var checkedChild = CheckedExceptionResult.Create(false, string.Empty, exception);
                var flattened = aggregateException.Flatten();

                // Handle throws a new AggregateException holding every inner exception for which
                // the predicate returns false. This pre-check rejects unhandled types before that
                // can happen. A UserViewableException that asks to exit the application still
                // makes the predicate false, so Check throws in that case.
                if (flattened.InnerExceptions.Any(ex => !CanHandle(ex)))
                {
                    return checkedChild;
                }

                flattened.Handle(
                    ex =>
                    {
                        // This variable is overwritten for each inner exception, so the returned
                        // result describes the last one visited. For example, a SocketException
                        // followed by a TransactionException yields the transaction message.
                        checkedChild = CheckInternal(ex);

                        return checkedChild.Recoverable;
                    });

                return checkedChild;
            }

            return CheckInternal(exception);
        }

        /// <summary>
        /// Publishes an error message with an exception.
        /// </summary>
        /// <param name="ex">An exception.</param>
        /// <param name="eventAggregator">An event aggregator.</param>
        public static void PublishError(this Exception ex, IEventAggregator eventAggregator)
        {
            Argument.NotNull(ex, "ex");
            Argument.NotNull(eventAggregator, "eventAggregator");

            PublishError(Check(ex), eventAggregator);
        }

        /// <summary>
        /// Publishes an error message with a <see cref="CheckedExceptionResult"/>.
        /// </summary>
        /// <param name="checkedResult">A checked exception.</param>
        /// <param name="eventAggregator">An event aggregator.</param>
        public static void PublishError(this CheckedExceptionResult checkedResult, IEventAggregator eventAggregator)
        {
            Argument.NotNull(checkedResult, "checkedResult");
            Argument.NotNull(eventAggregator, "eventAggregator");

            ErrorMessage errorMessage;
            if (string.IsNullOrEmpty(checkedResult.UserViewableErrorMessage))
            {
                // With no user-viewable text, the inner exception's message is preferred, since
                // for a wrapper such as AggregateException it is the more specific one.
                errorMessage = checkedResult.Exception.InnerException != null
                    ? new ErrorMessage(checkedResult.Exception.InnerException.Message)
                    : new ErrorMessage(checkedResult.Exception.Message);
            }
            else
            {
                errorMessage = new ErrorMessage(checkedResult.UserViewableErrorMessage);
            }

            eventAggregator.Publish(errorMessage);
        }

        private static bool CanHandle(Exception ex)
        {
            // Both Check's pre-filter and CheckInternal use this list. A type added here also
            // needs a branch in CheckInternal, or it reaches the ArgumentOutOfRangeException at
            // the end.
            return ex is TransactionException
                || ex is DbAccessLayerException
                || ex is SqlException
                || ex is CryptographicException
                || ex is SocketException
                || ex is UserViewableException
                || ex is System.OperationCanceledException;
        }

        private static CheckedExceptionResult CheckInternal(Exception exception)
        {
            if (!CanHandle(exception))
            {
                return CheckedExceptionResult.Create(false, string.Empty, exception);
            }

            if (exception is CryptographicException)
            {
                return CheckedExceptionResult.Create(true, Properties.Resources.CorrectCredentialUserNameInstruction, exception);
            }

            if (exception is TransactionException)
            {
                return CheckedExceptionResult.Create(true, Properties.Resources.TransactionTerminatedError, exception);
            }

            // The timeout and connection checks come before the general
            // DbAccessLayerException/SqlException branch, so their tailored messages win when an
            // exception also matches that branch.
            if (exception is CommandTimeoutException)
            {
                return CheckedExceptionResult.Create(true, FormatDatabaseErrorMessage(Properties.Resources.DatabaseCommandTimeoutError), exception);
            }

            var connectionException = exception as ConnectionException;
            if (connectionException != null)
            {
                // The connection's data source is inserted into the localized template before the
                // database heading is prefixed.
                string detail = string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.SqlConnectionFailure_1, connectionException.DataSource);

                return CheckedExceptionResult.Create(true, FormatDatabaseErrorMessage(detail), exception);
            }

            if (exception is DbAccessLayerException || exception is SqlException)
            {
                return CheckedExceptionResult.Create(true, FormatDatabaseErrorMessage(exception.Message), exception);
            }

            if (exception is SocketException)
            {
                return CheckedExceptionResult.Create(true, Properties.Resources.RemoteConnectionFailed, exception);
            }

            if (exception is OperationCanceledException)
            {
                return CheckedExceptionResult.Create(true, Properties.Resources.OperationCanceled, exception);
            }

            var userException = exception as UserViewableException;
            if (userException != null)
            {
                var messageBuilder = new System.Text.StringBuilder();
                messageBuilder.Append(userException.Message);
                if (!string.IsNullOrEmpty(userException.SecondaryMessage))
                {
                    messageBuilder.AppendLine().AppendLine().Append(userException.SecondaryMessage);
                }
                
                // A UserViewableException is recoverable unless it asks to exit the application. A
                // secondary message, when present, follows the main one after a blank line, e.g.
                // "Main", NewLine, NewLine, "Secondary".
                return CheckedExceptionResult.Create(!userException.ExitTheApplication, messageBuilder.ToString(), exception);
            }

            // This is reached only when CanHandle accepts a type that none of the branches above
            // matches.
            throw new ArgumentOutOfRangeException("exception", exception?.GetType().Name, Properties.Resources.InvalidRecoverableException);
        }

        private static string FormatDatabaseErrorMessage(string messageDetail)
        {
            // The format repeats index 1, giving the database heading, two newlines, then the
            // detail.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}{1}{1}{2}", Properties.Resources.DatabaseError, System.Environment.NewLine, messageDetail);
        }
    }
}
