using System;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.SchemaInstaller.SqlPrincipals
{
    /// <summary>
    /// Tools for administrating permissions on a database and server, using a SQL connection.
    /// </summary>
    public static class PermissionManager
    {
        /// <summary>
        /// Indicates whether the currently logged on user has add role permissions.
        /// </summary>
        /// <param name="connectionString">Connectionstring to a database.</param>
        public static bool HasAddRolePermission(string connectionString)
        {
            return HasPermission(connectionString, null, "database", "ALTER ANY ROLE");
        }

        /// <summary>
        /// Indicates whether the currently logged on user has permissions to create a database
        /// in the linked database.
        /// </summary>
        /// <param name="connectionString">Connectionstring to a database.</param>
        public static bool HasCreateDatabasePermission(string connectionString)
        {
            // CREATE DATABASE is checked against master, where that permission applies.
            var master = new SqlConnectionStringBuilder(connectionString) {InitialCatalog = "master"};
            return HasPermission(master.ConnectionString, null, "database", "CREATE DATABASE");
        }

        /// <summary>
        /// Indicates whether the currently logged on user has permissions to create logins.
        /// </summary>
        /// <param name="connectionString">Connectionstring to a database.</param>
        public static bool HasCreateLoginPermission(string connectionString)
        {
            var master = new SqlConnectionStringBuilder(connectionString) { InitialCatalog = "master"};
            return HasPermission(master.ConnectionString, null, "server", "ALTER ANY LOGIN");
        }

        /// <summary>
        /// Indicates whether the currently logged on user has permissions to create roles on the linked database.
        /// </summary>
        /// <param name="connectionString">Connectionstring to a database.</param>
        public static bool HasCreateRolePermission(string connectionString)
        {
            return HasPermission(connectionString, null, "database", "CREATE ROLE");
        }

        /// <summary>
        /// Indicates whether the currently logged on user has permissions to create users on the 
        /// linked database.
        /// </summary>
        /// <param name="connectionString">Connectionstring to a database.</param>
        public static bool HasCreateUserPermission(string connectionString)
        {
            return HasPermission(connectionString, null, "database", "ALTER ANY USER");
        }

        /// <summary>
        /// Indicates whether the currently logged on user has permission to SELECT from anywhere in the 
        /// linked database.
        /// </summary>
        /// <param name="connectionString">Connectionstring to a database.</param>
        public static bool HasReadDatabasePermission(string connectionString)
        {
            // SELECT permissions
            return HasPermission(connectionString, null, "database", "SELECT");
        }

        /// <summary>
        /// Indicates whether the currently logged on user has permission to make changes to records 
        /// in the linked database, on any table.
        /// </summary>
        /// <param name="connectionString">Connectionstring to a database.</param>
        public static bool HasWriteDatabasePermission(string connectionString)
        {
            // INSERT, UPDATE and DELETE permissions
            return HasPermission(connectionString, null, "database", "INSERT") &&
                   HasPermission(connectionString, null, "database", "UPDATE") &&
                   HasPermission(connectionString, null, "database", "DELETE");
        }

        /// <summary>
        /// Indicates whether the currently logged on user has permission to view login definitions.
        /// </summary>
        /// <param name="connectionString">Connectionstring to a database.</param>
        /// <param name="securableUserName">Sql Username to check for.</param>
        public static bool HasViewLoginPermission(string connectionString, string securableUserName)
        {
            return HasPermission(connectionString, securableUserName, "login", "VIEW DEFINITION");
        }

        /// <summary>
        /// Indicates whether the currently logged on user has permission to view user definitions.
        /// </summary>
        /// <param name="connectionString">Connectionstring to a database.</param>
        /// <param name="securableUserName">Sql Username to check for.</param>
        public static bool HasViewUserPermission(string connectionString, string securableUserName)
        {
            return HasPermission(connectionString, securableUserName, "user", "VIEW DEFINITION");
        }

        /// <summary>
        /// Indicates whether the currently logged on user has permission to view server state, such
        /// as active connections.
        /// </summary>
        /// <param name="connectionString">Connectionstring to a database.</param>
        public static bool HasViewServerStatePermission(string connectionString)
        {
            return HasPermission(connectionString, null, "server", "VIEW SERVER STATE");
        }

        /// <summary>
        /// Checks the effective permissions of the connection's own login through
        /// fn_my_permissions. Any SQL or connection failure is logged and reported as false, so
        /// false can also mean that the check could not be made.
        /// </summary>
        private static bool HasPermission(string connectionString, string securable, string securableClass, string permissionName)
        {
            using (Trace.Out().Operation("HasPermission"))
            {
                // Use a SQL Connection to a server
                const string query =
                    "SELECT [permission_name] FROM [sys].fn_my_permissions(@pSecurable, @pSecurableClass) WHERE [permission_name] = @pPermissionName";

                try
                {
                    using (var connection = new SqlConnection(connectionString))
                    using (var command = new SqlCommand(query, connection))
                    {
                        // A null securable is sent as DBNull, the value that fn_my_permissions
                        // expects for database and server classes.
                        command.Parameters.Add("@pSecurable", SqlDbType.NVarChar).Value = securable ?? (object) DBNull.Value;
                        command.Parameters.Add("@pSecurableClass", SqlDbType.NVarChar).Value = securableClass;
                        command.Parameters.Add("@pPermissionName", SqlDbType.NVarChar, 128).Value = permissionName;
                        Connection.Open(connection);
                        var result = command.ExecuteScalar();
                        // The query returns a row only if the permission is held, so no row gives
                        // null and the result is false.
                        return result != null && result != DBNull.Value;
                    }
                }
                catch (SqlException ex)
                {
                    Trace.Out().Error(ex, "Unable to test for permission '{0}'.", permissionName);
                }
                catch (DbAccessLayerException ex)
                {
                    Trace.Out().Error(ex, "Unable to test for permission '{0}'.", permissionName);
                }
                return false;
            }
        }
    }
}
