using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Core.Diagnostics;
using MELRERO.Data.SchemaInstaller.Properties;

namespace MELRERO.Data.SchemaInstaller
{
    /// <summary>
    /// Opens connections, puts the database into restricted-user mode and back to multi-user mode
    /// for the installer, turning known failures into SchemaInstallerException types.
    /// </summary>
    internal static class DatabaseState
    {
        internal static async Task AttemptOpenAsync(SqlConnection connection, CancellationToken cancellationToken)
        {
            try
            {
                // Only ConnectionException is translated; other exceptions from opening, including
                // cancellation, pass through unchanged.
                await Connection.OpenAsync(connection, cancellationToken).ConfigureAwait(false);
            }
            catch (ConnectionException cex)
            {
                Trace.Out().Error("Failed to connect to the target database.");
                throw new SchemaInstallerException(Resources.FailedToConnectToDbServer, cex);
            }
        }

        internal static async Task LockAsync(bool terminateConnections, string connectionString, string databaseName, SqlInfoMessageEventHandler infoMessageEventHandler, CancellationToken cancellationToken)
        {
            var ti = Trace.Out();
            using (ti.Operation())
            {
                string script;

                // Setting MULTI_USER first with ROLLBACK IMMEDIATE ends other sessions even when
                // the database is already restricted, and the second statement then locks it;
                // NO_WAIT instead fails at once if other sessions block the change.
                if(terminateConnections)
                    script = String.Format(CultureInfo.InvariantCulture, "ALTER DATABASE [{0}] SET MULTI_USER WITH ROLLBACK IMMEDIATE; ALTER DATABASE [{0}] SET RESTRICTED_USER WITH ROLLBACK IMMEDIATE", EscapeIdentifier(databaseName));
                else
                    script = String.Format(CultureInfo.InvariantCulture, "ALTER DATABASE [{0}] SET RESTRICTED_USER WITH NO_WAIT", EscapeIdentifier(databaseName));

                // A fresh connection is used so the ALTER DATABASE does not run on a pooled
                // session that may already point at the target database.
                using (var connection = new SqlConnection(connectionString))
                using (var runScript = new SqlCommand(script, connection))
                {
                    // Assigning delegate to the SqlConnection instead of the SqlCommand allows us to catch messages sent from the server
                    // before command execution
                    connection.InfoMessage += infoMessageEventHandler;

                    await AttemptOpenAsync(connection, cancellationToken).ConfigureAwait(false);

                    try
                    {
                        await runScript.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);

                        Trace.Out().Information("Successfully locked the database, set restricted user mode.");
                    }
                    catch (SqlException ex)
                    {
                        Trace.Out().Error(ex);

                        // Error 5070 is the one failure mapped to DbLockFailedException; every
                        // other SqlException is rethrown as it came.
                        if (ex.Number == 5070)
                        {
                            throw new DbLockFailedException(Resources.LockingOperationFailed, ex);
                        }

                        // We handle specific use cases above and do not have the means to handle this one - rethrow the exception.
                        throw;
                    }
                }

                // If the call to lock the database succeeded we purge all existing connection pools and let the legacy
                // DbAccessLayer code connect
                SqlConnection.ClearAllPools();
            }
        }

        /// <summary>
        /// Takes no cancellation token so that an unlock still runs after the install has been
        /// cancelled.
        /// </summary>
        internal static async Task UnLockAsync(string connectionString, string databaseName, SqlInfoMessageEventHandler infoMessageEventHandler)
        {
            var ti = Trace.Out();
            using(ti.Operation())
            {
                // we must use a command parameter for database name otherwise we will fail the sql macro evaluation test
                var script = string.Format(CultureInfo.InvariantCulture, "IF EXISTS (SELECT * FROM [sys].[databases] WHERE [name] = @pName AND [user_access] <> 0) ALTER DATABASE [{0}] SET MULTI_USER WITH ROLLBACK IMMEDIATE", EscapeIdentifier(databaseName));

                Trace.Out().Information("Attempting to unlock the database and enable multi-user mode.");

                // Ensure connection pooling is cleared - it may not otherwise know that the database state has changed
                SqlConnection.ClearAllPools();

                try
                {
                    using (var connection = new SqlConnection(connectionString))
                    using (var cmd = new SqlCommand(script, connection))
                    {
                        // The name is passed as a parameter for the lookup, while the ALTER
                        // DATABASE target is built with EscapeIdentifier because identifiers
                        // cannot be parameters.
                        cmd.Parameters.AddWithValue("pName", databaseName);

                        // Assigning delegate to the SqlConnection instead of the SqlCommand allows us to catch messages sent from the server
                        // before command execution
                        connection.InfoMessage += infoMessageEventHandler;

                        // We want to attempt connect regardless of cancellation state.
                        await Connection.OpenAsync(connection).ConfigureAwait(false);

                        // We want to attempt execute regardless of cancellation state.
                        await cmd.ExecuteNonQueryAsync().ConfigureAwait(false);
                    }
                }
                catch (SqlException ex)
                {
                    // Every SqlException here is wrapped as DbLockFailedException, so callers can
                    // tell a failed unlock apart from other failures.
                    Trace.Out().Error(ex);

                    // Harden this so that when we fail to unlock the database we identify it.
                    throw new DbLockFailedException(Resources.FailedToUnlockDb, ex);
                }
                catch (ConnectionException ex)
                {
                    Trace.Out().Error(ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Doubling ']' keeps a name inside the brackets, so "a]b" becomes "a]]b"; a null name
        /// stays null.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            return name == null ? null : name.Replace("]", "]]");
        }
    }
}
