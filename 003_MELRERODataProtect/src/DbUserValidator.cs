/*
 * Checks whether the configured database login may SELECT from the console configuration table. It
 * opens a connection and runs HAS_PERMS_BY_NAME with the table name, securable class and
 * permission passed as typed parameters. A zero or NULL answer is logged as an error and returns
 * false. Any SqlException from opening or querying is wrapped in a DbAccessLayerException, so
 * callers see either a boolean or that exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect
{
    public static class DbUserValidator
    {
        /// <summary>
        /// HAS_PERMS_BY_NAME returns 1 when the current principal holds the permission, 0 when it
        /// does not, and NULL when a name or class is not valid.
        /// </summary>
        private const String QuerySelectOnConfiguration = "SELECT HAS_PERMS_BY_NAME(@pSecurable, @pSecurableClass, @pPermission)";
        private const String PropertySecurable = "@pSecurable";
        /// <summary>
        /// Sizes match the function's parameters: sysname is nvarchar(128), and the securable class
        /// is nvarchar(60).
        /// </summary>
        private const Int32 PropertySecurableLength = 128;
        private const String PropertySecurableClass = "@pSecurableClass";
        private const Int32 PropertySecurableClassLength = 60;
        private const String PropertyPermission = "@pPermission";
        private const Int32 PropertyPermissionLength = 128;
        private const String ConfigurationSecurableName = "[dbo].[ConsoleConfiguration]";
        private const String ConfigurationSecurableClassName = "OBJECT";
        private const String ConfigurationPermissionName = "SELECT";

        public static async Task<Boolean> DoesCurrentUserHaveRequiredPermissionsAsync(CancellationToken cancellationToken)
        {
            try
            {
                using (var conn = new SqlConnection(DatabaseConfiguration.ConnectionString))
                {
                    // The connection must be open before the trace line, because
                    // SqlConnection.ServerVersion throws on a closed connection.
                    await Connection.OpenAsync(conn, cancellationToken).ConfigureAwait(false);
                    Trace.Out().Information("Database information: SQL Sever Version {0}", conn.ServerVersion);
                    using (var cmd = DbCommandFactory.Create(QuerySelectOnConfiguration, conn))
                    {
                        cmd.Parameters.Add(PropertySecurable, SqlDbType.NVarChar, PropertySecurableLength).Value
                            = ConfigurationSecurableName;
                        cmd.Parameters.Add(PropertySecurableClass, SqlDbType.NVarChar, PropertySecurableClassLength).Value
                            = ConfigurationSecurableClassName;
                        cmd.Parameters.Add(PropertyPermission, SqlDbType.NVarChar, PropertyPermissionLength).Value
                            = ConfigurationPermissionName;
                        var result = await cmd.ExecuteScalarAsync(cancellationToken).ConfigureAwait(false);

                        // DBNull is tested first so the unboxing cast only runs on a real int
                        // value.
                        if ((result is DBNull) || ((Int32)result == 0))
                        {
                            Trace.Out().Error("Could not select from " + ConfigurationSecurableName + ".");
                            return false;
                        }
                    }
                    return true;
                }
            }
            catch (SqlException e)
            {
                // Only SqlException is wrapped; cancellation and other exceptions pass through
                // unchanged.
                throw new DbAccessLayerException(Properties.Resources.ErrorInvalidUserOrConnectionConfiguration, e);
            }
        }
    }
}
