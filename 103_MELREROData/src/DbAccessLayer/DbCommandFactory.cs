/*
 * Builds SqlCommands that carry the configured command timeout in whole seconds; Create with a
 * connection only adds that connection, and Connection.CreateCommand applies the same seconds
 * value.
 */
using System;
using System.Data.SqlClient;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// Makes the commands the data access layer runs, with the command timeout of the database
    /// configuration (<see cref="Configuration.DatabaseConfiguration.CommandTimeout"/>).
    /// </summary>
    public static class DbCommandFactory
    {
        internal static int DefaultCommandTimeoutSeconds
        {
            get
            {
                double seconds = Configuration.DatabaseConfiguration.CommandTimeout.TotalSeconds;
                // Fits the timeout into the int range SqlCommand takes: zero or negative gives 0
                // (no limit), fractions round up, e.g. 30.2 s gives 31.
                return seconds <= 0 ? 0 : seconds >= int.MaxValue ? int.MaxValue : (int)Math.Ceiling(seconds);
            }
        }

        public static SqlCommand Create(string commandText)
        {
            if (commandText == null)
            {
                throw new ArgumentNullException(nameof(commandText));
            }

            return new SqlCommand(commandText) { CommandTimeout = DefaultCommandTimeoutSeconds };
        }

        public static SqlCommand Create(string commandText, SqlConnection connection)
        {
            var command = Create(commandText);
            command.Connection = connection;
            return command;
        }
    }
}
