/*
 * Checks and changes SQL Server database role membership. The public methods open their own
 * connection from a connection string, get the user's SID through SqlPrincipalManager (the named
 * user, or the current one when the name is null) and pass it to private helpers. Those helpers
 * test direct membership with a query against sys.database_principals and
 * sys.database_role_members. The internal methods serve the installer: one grants the application
 * roles to a user on an open connection, the other removes the db_executor role from a named
 * database. Role checks run in whatever database the connection is currently using.
 */
using System.Data;
using System.Data.SqlClient;
using System;
using System.Threading.Tasks;
using System.Threading;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.SchemaInstaller.SqlPrincipals
{
    /// <summary>
    /// Tools for administrating sql server roles on a database.
    /// </summary>
    public static class RoleManager
    {
        /// <summary>
        /// Indicates whether the user is a member of a certain database role.
        /// </summary>
        /// <param name="connectionString">Connectionstring to a database.</param>
        /// <param name="userName">null for current sql user (default); otherwise username.</param>
        /// <param name="role">Sql role name.</param>
        public static bool IsInRole(string connectionString, string userName, string role)
        {
            using (Trace.Out().Operation("IsInRole"))
            using (var connection = new SqlConnection(connectionString))
            {
                Connection.Open(connection);
                // A null userName selects the current principal; either way only the SID is passed
                // on, so membership is judged by SID rather than by name.
                var user = userName != null
                    ? SqlPrincipalManager.GetUserSecurityPrincipalByName(connection, userName)
                    : SqlPrincipalManager.GetCurrentUserSecurityPrincipal(connection);
                return IsInRole(connection, user.SqlSid, role);
            }
        }

        /// <summary>
        /// Indicates whether the user is a member of a certain database role.
        /// </summary>
        /// <param name="connectionString">Connectionstring to a database.</param>
        /// <param name="userName">null for current sql user (default); otherwise username.</param>
        /// <param name="role">Sql role name.</param>
        /// <param name="cancellationToken">CancellationToken</param>
        public static async Task<bool> IsInRoleAsync(
            string connectionString, 
            string userName,
            string role,
            CancellationToken cancellationToken)
        {
            using (Trace.Out().Operation("IsInRoleAsync"))
            using (var connection = new SqlConnection(connectionString))
            {
                await Connection.OpenAsync(connection, cancellationToken).ConfigureAwait(false);
                
                var user = userName != null
                    ? SqlPrincipalManager.GetUserSecurityPrincipalByName(connection, userName)
                    : SqlPrincipalManager.GetCurrentUserSecurityPrincipal(connection);

                // Unlike the synchronous overload, the role query here runs asynchronously, but
                // the principal lookup above is still a synchronous call.
                return await IsInRoleAsync(connection, user.SqlSid, role, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Indicates whether a database role exists.
        /// </summary>
        /// <param name="connectionString">Connectionstring to a database.</param>
        /// <param name="role">Sql Role name.</param>
        public static bool RoleExists(string connectionString, string role)
        {
            // The IF EXISTS form always yields one row, 1 or 0, so the scalar read below is an int
            // whatever the outcome. The [type] = 'R' filter limits the match to database roles, so
            // a user with the same name does not count.
            const string selectRoleSql =
                @"IF EXISTS (SELECT * FROM [sys].[database_principals] WHERE [name] = @pRole AND [type] = 'R') SELECT 1 ELSE SELECT 0";

            try
            {
                using (var connection = new SqlConnection(connectionString))
                using (var command = new SqlCommand(selectRoleSql, connection))
                {
                    Connection.Open(connection);
                    command.Parameters.AddWithValue("pRole", role);
                
                    var result = command.ExecuteScalar();
                    // The null and DBNull checks guard the cast; with the query above the value is
                    // expected to be 1 or 0.
                    return result != null && result != DBNull.Value && (int) result == 1;
                }
            }
            catch (ConnectionException ex)
            {
                Trace.Out().Error(ex, "Failed to test select role information for role '{0}'.", role);
            }
            catch (SqlException ex)
            {
                Trace.Out().Error(ex, "Failed to test select role information for role '{0}'.", role);
            }
            // Reached only after a ConnectionException or SqlException was logged, so false means
            // either that the role is absent or that the check could not run; other exception
            // types propagate.
            return false;
        }

        // Adds the SqlUser to the application roles, unless it is already a db_owner.
        internal static async Task AddRequiredApplicationRoleMembershipAsync(
            SqlConnection connection, 
            SqlSecurityPrincipal user,
            CancellationToken cancellationToken)
        {
            // Looks the user up by SID in the connection's current database; a null result means
            // the SID has no user there, and then no role is granted.
            SqlSecurityPrincipal securityPrincipal;
            using (var cmd = new SqlCommand("SELECT [sid], [name] FROM [sys].[database_principals] WHERE sid = @pSid", connection))
            {
                cmd.Parameters.Add("@pSid", SqlDbType.VarBinary, 85).Value = user.SqlSid;
                securityPrincipal = SqlPrincipalManager.GetSqlPrincipal(cmd);
            }

            var addRoleMembership = securityPrincipal != null;
            if (addRoleMembership)
            {
                // The db_owner test only runs for users found in the database, which is why
                // addRoleMembership is decided in two steps.
                addRoleMembership = !await IsInRoleAsync(connection, user.SqlSid, "db_owner", cancellationToken).ConfigureAwait(false);
            }

            if (addRoleMembership)
            {
                // One stored-procedure command is reused for all four roles. The membername
                // parameter (index 0) stays fixed and only the rolename parameter (index 1) is
                // swapped before each call, so the order of the two AddWithValue calls matters.
                using (var cmd = new SqlCommand("sp_addrolemember", connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("membername", user.AccountName);
                    cmd.Parameters.AddWithValue("rolename", "db_datareader");

                    // Each role is checked before it is added, so running this again for a user
                    // who already has some of the roles adds only the missing ones. This first
                    // call uses the rolename value set above.
                    if (!await IsInRoleAsync(connection, user.SqlSid, "db_datareader", cancellationToken).ConfigureAwait(false))
                        await cmd.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);

                    if (!await IsInRoleAsync(connection, user.SqlSid, "db_datawriter", cancellationToken).ConfigureAwait(false))
                    {
                        // Parameters[1] is rolename; if the datareader call was skipped, its value
                        // is simply overwritten here.
                        cmd.Parameters[1].Value = "db_datawriter";
                        await cmd.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);
                    }

                    if (!await IsInRoleAsync(connection, user.SqlSid, "STExec", cancellationToken).ConfigureAwait(false))
                    {
                        cmd.Parameters[1].Value = "STExec";
                        await cmd.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);
                    }

                    if (!await IsInRoleAsync(connection, user.SqlSid, "STCatalogUpdate", cancellationToken).ConfigureAwait(false))
                    {
                        cmd.Parameters[1].Value = "STCatalogUpdate";
                        await cmd.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);
                    }
                }
            }
        }

        // Removes the db_executor role from a database.
        internal static async Task CleanupDbExecutorRoleAsync(string connectionString, string databaseName, CancellationToken cancellationToken)
        {
            using (Trace.Out().Operation("CleanupDbExecutorRoleAsync"))
            using (var connection = new SqlConnection(connectionString))
            {
                await Connection.OpenAsync(connection, cancellationToken).ConfigureAwait(false);
                // The batch below reads dbo.sysusers and sysmembers without a database prefix, so
                // it must run in the target database rather than the one named in the connection
                // string.
                connection.ChangeDatabase(databaseName);
                Trace.Out().Information("Removing db_executor role.");
                // The cursor first removes every member of db_executor with sp_droprolemember,
                // because SQL Server will not drop a role that still has members, and then the
                // role itself is dropped. Both steps are guarded by an existence check, so the
                // batch does nothing when the role is absent.
                using (var cmd = new SqlCommand(
                    @"DECLARE @RoleName SYSNAME
                    SET @RoleName = N'db_executor'
                    IF EXISTS (SELECT * FROM dbo.sysusers WHERE name = @RoleName AND issqlrole = 1)
                    BEGIN
                    DECLARE @RoleMemberName SYSNAME
                    DECLARE Member_Cursor CURSOR FOR
                    SELECT [name]
                    FROM dbo.sysusers
                    WHERE uid IN (
                    SELECT memberuid
                    FROM dbo.sysmembers
                    WHERE groupuid IN (
                    SELECT uid
                    FROM dbo.sysusers WHERE [name] = @RoleName AND issqlrole = 1))
                    OPEN Member_Cursor
                    FETCH NEXT FROM Member_Cursor
                    INTO @RoleMemberName
                    WHILE @@FETCH_STATUS = 0
                    BEGIN
                    EXEC sp_droprolemember @rolename = @RoleName, @membername = @RoleMemberName
                    FETCH NEXT FROM Member_Cursor
                    INTO @RoleMemberName
                    END
                    CLOSE Member_Cursor
                    DEALLOCATE Member_Cursor
                    END
                    IF EXISTS (SELECT * FROM sysusers WHERE name = N'db_executor' AND issqlrole = 1)
                    EXEC sp_droprole 'db_executor'",
                    connection))
                {
                    try
                    {
                        await cmd.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);
                    }
                    catch (SqlException ex)
                    {
                        // A SqlException is logged and not rethrown, so a failed cleanup does not
                        // stop the caller; failures from OpenAsync or ChangeDatabase happen
                        // outside this try and still propagate.
                        Trace.Out().Error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Counts only direct membership: the single join through database_role_members does not
        /// follow roles nested inside other roles. The query runs in the connection's current
        /// database.
        /// </summary>
        private static bool IsInRole(SqlConnection connection, byte[] sid, string role)
        {
            // in current context
            const string isInRoleSql =
                @"IF EXISTS(
                        SELECT users.* 
                        FROM 
                            [sys].[database_principals] AS users 
                        INNER JOIN     [sys].[database_role_members] AS membership ON 
                                users.[principal_id] = membership.[member_principal_id] 
                        INNER JOIN     [sys].[database_principals] AS roles ON 
                                membership.[role_principal_id] = roles.[principal_id] 
                        WHERE 
                            roles.[name] = @pRole AND     users.[sid] = @pSid )
                        SELECT 1
                        ELSE
                        SELECT 0
            ";
            using (Trace.Out().Operation("IsInRole"))
            using (var nvarcharRight = new SqlCommand(isInRoleSql, connection))
            {
                nvarcharRight.Parameters.AddWithValue("pSid", sid);
                nvarcharRight.Parameters.AddWithValue("pRole", role);

                // The IF EXISTS query always returns 1 or 0, so the cast to int always has a
                // value; 1 means the SID is a member.
                return (int)nvarcharRight.ExecuteScalar() == 1;
            }
        }

        /// <summary>
        /// Asynchronous twin of the helper above, with the same query and rules; cancellation is
        /// passed to ExecuteScalarAsync.
        /// </summary>
        private static async Task<bool> IsInRoleAsync(SqlConnection connection, byte[] sid, string role, CancellationToken cancellationToken)
        {
            // in current context
            const string isInRoleSql =
                @"IF EXISTS(
                        SELECT users.* 
                        FROM 
                            [sys].[database_principals] AS users 
                        INNER JOIN     [sys].[database_role_members] AS membership ON 
                                users.[principal_id] = membership.[member_principal_id] 
                        INNER JOIN     [sys].[database_principals] AS roles ON 
                                membership.[role_principal_id] = roles.[principal_id] 
                        WHERE 
                            roles.[name] = @pRole AND     users.[sid] = @pSid )
                        SELECT 1
                        ELSE
                        SELECT 0
            ";

            using (Trace.Out().Operation("IsInRoleAsync"))
            using (var cmd = new SqlCommand(isInRoleSql, connection))
            {
                cmd.Parameters.AddWithValue("pSid", sid);
                cmd.Parameters.AddWithValue("pRole", role);

                return (int)await cmd.ExecuteScalarAsync(cancellationToken).ConfigureAwait(false) == 1;
            }
        }
    }
}
