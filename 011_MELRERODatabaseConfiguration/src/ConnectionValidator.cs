namespace MELRERO.DatabaseConfiguration
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Globalization;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Branding;
    using MELRERO.Core;
    using MELRERO.Core.Diagnostics;
    using MELRERO.Core.Net;
    using MELRERO.Data;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.SchemaInstaller;
    using MELRERO.Data.SchemaInstaller.SqlPrincipals;
    using DbAccessLayer = MELRERO.Data.DbAccessLayer;
    using InstallType = MELRERO.BusinessObjects.InstallType;

    /// <summary>
    ///     Collection of methods used to validate the status of the target database.
    /// </summary>
    internal static class ConnectionValidator
    {
        /// <summary>
        /// Captured once from a default builder, so this is the name SqlClient reports when a
        /// client never sets ApplicationName; MapProgramInformation treats that name like an empty
        /// one.
        /// </summary>
        private static readonly string _defaultManagedAppName = GetDefaultManagedApplicationName();

        /// <summary>
        /// Parameterized SQL statement used to query for all active connections that aren't the process calling.
        /// </summary>
        /// <remarks>
        /// SQL command parameters: @pDatabaseName, @pSelfName, @pProcessId, @pHostName
        /// </remarks>
        private const string QueryActiveConnections =
            "SELECT " +
                "    [program_name], [hostname], [hostprocess] " +
            "FROM " +
                "    [sysprocesses] " +
                "INNER JOIN [sysdatabases] ON " +
                    "        [sysprocesses].[dbid] = [sysdatabases].[dbid] " +
            "WHERE " +
                "[sysdatabases].[name] = @pDatabaseName AND " +
                "[sysprocesses].[status] <> 'background' AND " +
                "[sysprocesses].[spid] NOT IN (" +
                    "    SELECT " +
                        "[spid] " +
                    "    FROM " +
                        "[sysprocesses] " +
                    "    WHERE " +
                        "        [sysprocesses].[program_name] = @pSelfName AND " +
                        "        [sysprocesses].[hostprocess] = @pProcessId AND " +
                        "        [sysprocesses].[hostname] = @pHostName " +
                    ")";

        /// <summary>
        /// Parsing throws ArgumentException on a malformed connection string; an empty Initial
        /// Catalog comes back as an empty string.
        /// </summary>
        internal static string GetDatabase(string connectionString)
        {
            var builder = new SqlConnectionStringBuilder(connectionString);

            return builder.InitialCatalog;
        }

        /// <summary>
        /// Built with a builder so the result is in canonical form and can be compared or parsed
        /// again later.
        /// </summary>
        internal static string GetDefaultSqlExpressConnectionString()
        {
            return new SqlConnectionStringBuilder
            {
                IntegratedSecurity = true,
                DataSource = @"(local)\SQLExpress",
                InitialCatalog = Branded.DefaultDatabaseName
            }.ToString();
        }

        /// <summary>
        /// Returns one display entry per other session on the target database; this installer's own
        /// session is filtered out by the query.
        /// </summary>
        internal static IList<string> GetExistingConnections(string connectionString)
        {
            string targetDatabase = GetDatabase(connectionString);
            string testConnectionString = GetValidatorConnectionString(connectionString);
            var returnList = new List<string>();

            // The warning entry is added but the query still runs, so a caller may get the warning
            // alone or the warning followed by whatever rows are visible.
            if (!PermissionManager.HasViewServerStatePermission(connectionString))
            {
                returnList.Add(Properties.Resources.UnknownConnectionsInsufficentPrivledges);
            }

            // Clearing the pools first drops idle pooled connections that this process holds, so
            // they do not show up as other users.
            SqlConnection.ClearAllPools();
            using (var connection = new SqlConnection(testConnectionString))
            using (var command = new SqlCommand(QueryActiveConnections, connection))
            {
                try
                {
                    // Connection failures are traced and swallowed, so an unreachable server
                    // yields the list built so far, possibly empty.
                    DbAccessLayer.Connection.Open(connection);

                    command.Parameters.Add(new SqlParameter("@pDatabaseName", targetDatabase));
                    command.Parameters.Add(new SqlParameter("@pSelfName", InstallerConfiguration.DbInstallerApplicationName));
                    // The process id is sent as an invariant string because
                    // sysprocesses.hostprocess is a character column.
                    using (Process process = Process.GetCurrentProcess())
                    {
                        command.Parameters.Add(new SqlParameter("@pProcessId", process.Id.ToString(NumberFormatInfo.InvariantInfo)));
                    }

                    // Upper-cased to match the host name as stored for this client, so its own
                    // sessions are excluded.
                    command.Parameters.Add(new SqlParameter("@pHostName", EnvironmentExtensions.GetComputerName(ComputerNameFormat.DnsHostname).ToUpperInvariant()));

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string programName = reader.IsDBNull(0) ? string.Empty : reader.GetString(0).Trim();
                            string hostName = reader.IsDBNull(1) ? string.Empty : reader.GetString(1).Trim();
                            // A missing or non-numeric host process becomes -1, which
                            // MapProgramInformation never tries to resolve locally.
                            if (!int.TryParse(reader.IsDBNull(2) ? string.Empty : reader.GetString(2).Trim(), NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out int processId))
                            {
                                processId = -1;
                            }

                            programName = MapProgramInformation(programName, hostName, processId);
                            returnList.Add(programName);
                        }
                    }
                }
                catch (ConnectionException ce)
                {
                    Trace.Out().Error(ce);
                }

                return returnList;
            }
        }

        /// <summary>
        /// The catalog is replaced and the application name forced, so every connection made from
        /// this string is recognised as the installer's own by the active-connections query.
        /// </summary>
        internal static string GetTestConnectionString(string connectionString, string initialCatalog)
        {
            var builder = new SqlConnectionStringBuilder(connectionString)
            {
                // A test connection requires that the initial catalog be set to an existing installed catalog.
                InitialCatalog = initialCatalog,

                // Belligerently assume we are attempting to go to an existing catalog with the existing schema, so wait a bit.
                ConnectTimeout = 10,

                // Ensure future database activities are executed with this application name.
                ApplicationName = InstallerConfiguration.DbInstallerApplicationName
            };

            return builder.ConnectionString;
        }

        /// <summary>
        /// Uses master because it exists on every server, so the server can be reached before the
        /// target catalog is known to exist.
        /// </summary>
        internal static string GetValidatorConnectionString(string connectionString)
        {
            return GetTestConnectionString(connectionString, "master");
        }

        /// <summary>
        /// Any SQL error is treated as "does not exist"; callers cannot tell a missing database
        /// from a failed query.
        /// </summary>
        internal static bool IsExistingDatabase(SqlConnection connection, string targetDatabaseName)
        {
            try
            {
                using (SqlCommand enumerateDatabases = new SqlCommand())
                {
                    enumerateDatabases.Connection = connection;
                    enumerateDatabases.CommandType = CommandType.Text;
                    enumerateDatabases.Parameters.Add(new SqlParameter("@databaseName", targetDatabaseName));
                    enumerateDatabases.CommandText = "SELECT Count([name]) FROM dbo.sysdatabases WHERE [name] = @databaseName";

                    // COUNT returns int, so the cast holds; a name matches at most one row, making
                    // the result 0 or 1.
                    var databaseCount = (int)enumerateDatabases.ExecuteScalar();
                    return databaseCount == 1;
                }
            }
            catch (SqlException ex)
            {
                Trace.Out().Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Windows logins are checked through the installer's connection, because the service
        /// account's own credentials are not available here to connect with.
        /// </summary>
        internal static bool IsValidSqlLogin(string connectionStringToValidate, string installerConnectionString, out Exception error)
        {
            error = null;
            AuthenticationMode mode = SqlAuthentication.GetAuthenticationMode(connectionStringToValidate);
            if (mode == AuthenticationMode.IntegratedWindows)
            {
                bool isValid = SqlPrincipalManager.IsValidIntegratedServiceAccount(installerConnectionString);
                if (!isValid)
                {
                    error = new InvalidLoginException(Properties.Resources.CouldNotValidateIntegratedServiceAccount);
                }

                return isValid;
            }

            var parser = new SqlConnectionStringBuilder(connectionStringToValidate);
            // A badly formed SQL login is a caller error and throws, unlike a failed connection,
            // which comes back through the out parameter.
            if (!SqlAuthentication.IsValidAccountFormat(mode, parser.UserID))
            {
                throw new ArgumentException(Properties.Resources.InvalidUserAccountFormat);
            }

            // Connecting to master proves the login exists and the password is right without
            // depending on the target database.
            string testConnectionString = GetTestConnectionString(connectionStringToValidate, "master");
            try
            {
                using (var connection = new SqlConnection(testConnectionString))
                {
                    // Success here only shows the login can authenticate, not that it has any
                    // rights in the target database.
                    DbAccessLayer.Connection.Open(connection);
                    Trace.Out().Information("SQL Login exists for account name '{0}'.", parser.UserID);
                    return true;
                }
            }
            catch (ConnectionException ex)
            {
                Trace.Out().Error(ex, "SQL error when attempting to validate service login.");
                error = new InvalidLoginException(Properties.Resources.UnableToConnectServices, ex);
            }

            return false;
        }

        /// <summary>
        /// Executes the required connection validation steps to determine the database connection properties.
        /// </summary>
        /// <param name="connectionString">The database connection string from the installer.</param>
        /// <param name="cancellationToken">Token used to cancel the connection attempt.</param>
        /// <returns>The database connection state information.</returns>
        internal static async Task<DatabaseState> QueryConnectionStateAsync(
            string connectionString,
            int previousConnectionAttempts,
            InstallType installTypeRequested,
            CancellationToken cancellationToken)
        {
            // The order below matters: open, server version, existence, catalog switch, then the
            // schema version, each step relying on the one before.
            var connectionBuilder = new SqlConnectionStringBuilder(connectionString);
            string targetDatabase = connectionBuilder.InitialCatalog;
            string testConnectionString = GetValidatorConnectionString(connectionString);
            Version sqlServerVersion;
            DatabaseState result;

            using (Trace.Out().Operation())
            {
                // SQL Connection validation walks through a series of states to determine the status of the target database.
                // As such, the dispose of the SQL Connection must be at the same scope as the following steps.
                using (var connection = new SqlConnection(testConnectionString))
                {
                    DatabaseState openResult = await AttemptOpenConnectionAsync(connection, previousConnectionAttempts, cancellationToken).ConfigureAwait(false);
                    if (openResult != null)
                    {
                        return openResult;
                    }

                    sqlServerVersion = new Version(connection.ServerVersion ?? "0.0.0.0");
                    Trace.Out().Verbose("The target SQL Server version is '{0}'.", sqlServerVersion);

                    if (!DatabaseState.IsSupportedSqlServerVersion(sqlServerVersion))
                    {
                        // The attempt counter is raised on every result that reports a finished
                        // query, so callers can count retries.
                        return new DatabaseState(sqlServerVersion, false, ++previousConnectionAttempts);
                    }

                    if (!IsExistingDatabase(connection, targetDatabase))
                    {
                        return new DatabaseState(sqlServerVersion, false, ++previousConnectionAttempts);
                    }

                    // At this point we know the target databse exists, but we might not have permissions to the catalog due to SQL logins.
                    DatabaseState changeCatalogResult = AttemptChangeDatabase(connection, previousConnectionAttempts, targetDatabase);
                    if (changeCatalogResult != null)
                    {
                        return changeCatalogResult;
                    }

                    // Null here means the version table could not be read or was empty, so the
                    // database is handled as existing but unversioned.
                    result = GetExistingDatabaseVersionState(connection, sqlServerVersion, previousConnectionAttempts);
                }
            }

            // If the database existed, but a result was not already created with the warehouse, check if we can read the target database.
            if (result != null)
            {
                // An explicit Create request overrides the install type derived from the existing
                // version.
                if (installTypeRequested == InstallType.Create)
                {
                    result.SupportedInstallType = InstallType.Create;
                }

                return result;
            }

            // The true flag marks the database as existing even though no schema version was read.
            var baseState = new DatabaseState(sqlServerVersion, true, ++previousConnectionAttempts);
            if (!PermissionManager.HasReadDatabasePermission(connectionString))
            {
                // The database exists and is valid, but the proposed login user does not have permission to read the database itself.
                var parser = new SqlConnectionStringBuilder(testConnectionString);
                AuthenticationMode umode = SqlAuthentication.GetAuthenticationMode(testConnectionString);

                return CreateUserLoginExceptionState(
                    baseState,
                    (umode == AuthenticationMode.IntegratedWindows),
                    parser.UserID,
                    Properties.Resources.YouDoNotHaveDataAccessPrivledges,
                    Properties.Resources.UserDoesNotHaveDataAccessPrivledges_1);
            }

            return baseState;
        }

        /// <summary>
        /// Returns the passed-in state unchanged when every check passes; otherwise a new state
        /// carrying an InvalidLoginException and the same attempt count.
        /// </summary>
        internal static DatabaseState VerifyRequiredPermission(
            DatabaseState currentConnectionState,
            InstallType installType,
            string connectionString,
            string servicesConnectionString)
        {
            var connectionPair = new ConnectionStringPair(connectionString, servicesConnectionString);
            string testConnectionString = connectionPair.ToTestConnectionString();

            // Need to check if the user can upgrade the target database.
            if (installType == InstallType.UpgradeSql ||
                installType == InstallType.LinkExistingDb)
            {
                // Upgrade and link need read/write rights first; the owner check inside applies
                // only when the schema is not already current.
                DatabaseState result = ValidateUpgradePermissions(currentConnectionState, connectionPair);
                if (result != null)
                {
                    return result;
                }

                // Verify if the provided user login can work with the required roles.
                if (!HasRequiredUserRolePermissions(connectionPair))
                {
                    return CreateUserLoginExceptionState(
                        currentConnectionState,
                        connectionPair,
                        Properties.Resources.YouDoNotHaveRolePrivledges,
                        Properties.Resources.UserDoesNotHaveRolePrivledges_1);
                }
            }
            else if (installType == InstallType.Create)
            {
                // Need to validate the user login can create a database along with permissions to build the default schema.
                // i.e. CREATE_DATABASE, IMPERSONATE to cyaservicesa, CREATE ROLE, ALTER, and possibly CREATE USER.
                // If the user is considered an administrator /possibly/ all of the above may be exempt.
                // Regardless of the role conditions, if the credential cannot create the databse, block it.
                if (!PermissionManager.HasCreateDatabasePermission(testConnectionString))
                {
                    return CreateUserLoginExceptionState(
                        currentConnectionState,
                        connectionPair,
                        Properties.Resources.YouDoNotHaveCreateDatabasePrivledges,
                        Properties.Resources.UserDoesNotHaveCreateDatabasePrivledges_1);
                }
            }

            // Check the service login permissions if they are different from Create or Upgrade
            return ValidateServiceLoginPermissions(connectionPair, currentConnectionState);
        }

        /// <summary>
        /// Returns null on success; on failure the connection stays on master and a database-level
        /// error wraps an existing-database state.
        /// </summary>
        private static DatabaseState AttemptChangeDatabase(DbConnection connection, int previousConnectionAttempts, string targetDatabase)
        {
            try
            {
                connection.ChangeDatabase(targetDatabase);
            }
            catch (SqlException ex)
            {
                Trace.Out().Error(ex, string.Format(CultureInfo.InvariantCulture, "Failed to connect to the database '{0}'.", targetDatabase));
                // The server version is read again because this method only receives the
                // connection.
                var serverVersion = new Version(connection.ServerVersion ?? "0.0.0.0");
                return new DatabaseState(
                    new DbInstallStateException(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Properties.Resources.LoginWithNoDatabasePrivledge_1,
                            targetDatabase),
                        ex,
                        DbConfigurationElement.Database),
                    DbUserRole.User,
                    new DatabaseState(serverVersion, true, ++previousConnectionAttempts));
            }

            return null;
        }

        /// <summary>
        /// Returns null when the connection opened, so the caller goes on; a failure is reported as
        /// an anonymous-role state with the server name in the message.
        /// </summary>
        private static async Task<DatabaseState> AttemptOpenConnectionAsync(
            SqlConnection connection,
            int previousConnectionAttempts,
            CancellationToken cancellationToken)
        {
            try
            {
                await DbAccessLayer.Connection.OpenAsync(connection, cancellationToken).ConfigureAwait(false);
            }
            catch (ConnectionException ex)
            {
                Trace.Out().Error(ex, "Failed to authenticate to the SQL Server.");
                var exception = new InvalidLoginException(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Properties.Resources.FailedToConnectToSqlServer_1,
                            connection.DataSource),
                        ex);

                return new DatabaseState(exception, DbUserRole.Anonymous, ++previousConnectionAttempts);
            }

            return null;
        }

        /// <summary>
        /// A missing user is acceptable if the installer may create it; an existing one must be
        /// visible and either already db_owner or addable to a role.
        /// </summary>
        private static bool CanViewOrCreateIntegratedServiceUser(string testConnectionString, string serviceUser)
        {
            if (!SqlPrincipalManager.IsExistingUser(testConnectionString, serviceUser))
            {
                return PermissionManager.HasCreateUserPermission(testConnectionString);
            }

            // For Windows Integrated Authentication; the service and user accounts are synonymous.
            if (!PermissionManager.HasViewUserPermission(testConnectionString, serviceUser))
            {
                return false;
            }

            return RoleManager.IsInRole(testConnectionString, serviceUser, "db_owner")
                   || PermissionManager.HasAddRolePermission(testConnectionString);
        }

        /// <summary>
        /// Picks the message without a user name for Windows logins and puts the SQL login name
        /// into the other; the attempt count is kept, not raised.
        /// </summary>
        private static DatabaseState CreateUserLoginExceptionState(
            DatabaseState currentConnectionState,
            ConnectionStringPair connectionPair,
            string integratedAuthMessage,
            string userAuthMessage)
        {
            return CreateUserLoginExceptionState(
                currentConnectionState,
                connectionPair.IsWindowsUserAuthentication,
                connectionPair.UserName,
                integratedAuthMessage,
                userAuthMessage);
        }

        private static DatabaseState CreateUserLoginExceptionState(
            DatabaseState currentConnectionState,
            bool isIntegratedAuth,
            string userName,
            string integratedAuthMessage,
            string userAuthMessage)
        {
            return new DatabaseState(
                new InvalidLoginException(
                    isIntegratedAuth
                        ? integratedAuthMessage
                        : string.Format(
                            CultureInfo.CurrentCulture,
                            userAuthMessage,
                            userName)),
                DbUserRole.User,
                currentConnectionState.ConnectionAttempts);
        }

        /// <summary>
        /// Read from an empty builder so the value follows SqlClient's own default instead of a
        /// hard-coded string.
        /// </summary>
        private static string GetDefaultManagedApplicationName()
        {
            var connectionStringBuilder = new SqlConnectionStringBuilder();
            return connectionStringBuilder.ApplicationName;
        }

        /// <summary>
        /// A SQL error, such as a missing table, and an empty table both give null; a value that is
        /// not a version string throws from the Version constructor.
        /// </summary>
        private static DatabaseState GetExistingDatabaseVersionState(SqlConnection connection, Version sqlServerVersion, int previousConnectionAttempts)
        {
            using (SqlCommand readVersion = new SqlCommand("SELECT TOP 1 [dbVersion] FROM [dbo].[ConsoleConfiguration]", connection))
            {
                try
                {
                    object latestVersionInDb = readVersion.ExecuteScalar();
                    if (latestVersionInDb != null)
                    {
                        Version dbVersion = new Version(latestVersionInDb.ToString());
                        return new DatabaseState(sqlServerVersion, dbVersion, ++previousConnectionAttempts);
                    }
                }
                catch (SqlException ex)
                {
                    Trace.Out().Error(ex, "Failed to query the target database for version information.");
                }

                return null;
            }
        }

        /// <summary>
        /// Missing roles reduce the check to whether the installing login can create roles; the
        /// service login checks apply only when both roles exist.
        /// </summary>
        private static bool HasRequiredUserRolePermissions(ConnectionStringPair connectionPair)
        {
            string testConnectionString = connectionPair.ToTestConnectionString();

            if (!RoleManager.RoleExists(testConnectionString, "STExec") ||
                !RoleManager.RoleExists(testConnectionString, "STCatalogUpdate"))
            {
                // In this case, the service login must have permissions to create two roles.
                // As such, we are exempting the check for whether it can be created due to the high likelihood if someone can create
                // the database and install the required reporting schema, they inherently have permission to lay down the assembly, etc.
                return PermissionManager.HasCreateRolePermission(connectionPair.UserConnectionString);
            }

            // If the users are the same, the user holds these roles.
            if (connectionPair.AreUsersEqual)
            {
                return true;
            }

            AuthenticationMode serviceMode = SqlAuthentication.GetAuthenticationMode(connectionPair.ServiceConnectionString);
            string serviceUsername = SqlPrincipalManager.GetServiceAccountName(testConnectionString, connectionPair.ServiceConnectionString);
            if (serviceMode == AuthenticationMode.IntegratedWindows)
            {
                return CanViewOrCreateIntegratedServiceUser(testConnectionString, serviceUsername);
            }

            if (SqlPrincipalManager.IsExistingUser(connectionPair.ServiceConnectionString) &&
                PermissionManager.HasViewUserPermission(testConnectionString, serviceUsername))
            {
                // Here the installing login, not the service user, must be db_owner or able to add
                // role members.
                return RoleManager.IsInRole(
                           testConnectionString,
                           null,   // null == current user name
                           "db_owner")
                       || PermissionManager.HasAddRolePermission(testConnectionString);
            }

            // The service user is absent or not visible, so the installing login must be able to
            // create it.
            return PermissionManager.HasCreateUserPermission(testConnectionString);
        }

        private static bool IntegratedAccountExistsOrCanBeCreated(string userConnectionString, string samCompatibleAccountName)
        {
            return SqlPrincipalManager.IsExistingLoginName(userConnectionString, samCompatibleAccountName)
                || PermissionManager.HasCreateLoginPermission(userConnectionString);
        }

        /// <summary>
        /// Maps SQL's program knowledge for the connection back to a local process.
        /// </summary>
        /// <param name="programName">The Program Name SQL recorded for the connection.</param>
        /// <param name="hostName">The Host Name SQL recorded for the connection.</param>
        /// <param name="processId">The Process ID SQL recorded for the connection.</param>
        /// <returns>The mapped value for programName.</returns>
        private static string MapProgramInformation(string programName, string hostName, int processId)
        {
            // SQL may store the application name as either the process' name, or what the process sets the application name to
            // If everything is valid, a string.Empty is returned if it could not be resolved to a local process, without conflict.
            //
            // Since the client settable ApplicationName is populated in the "program_name" column when a connection exists,
            // cross reference ApplicationName with a valid local process in case it is.
            bool isLocal = DnsExtensions.IsLocalMachine(hostName);
            // Only empty or default program names are resolved through the local process list; a
            // name the client set itself is kept.
            if (string.IsNullOrEmpty(programName) || string.Equals(programName, _defaultManagedAppName, StringComparison.OrdinalIgnoreCase))
            {
                // Won't be possible to map a process to a remote process.
                if (isLocal && processId > 0)
                {
                    try
                    {
                        // Throws ArgumentException if the process has exited since the query,
                        // which falls through to the raw name.
                        using (var process = Process.GetProcessById(processId))
                        {
                            return process.ProcessName;
                        }
                    }
                    catch (ArgumentException)
                    {
                        Trace.Out().Information("Invalid Local process id detected with existing SQL connection.");
                    }
                }
            }

            // Remote entries are prefixed, for example "HOSTA" and "app.exe" give "HOSTA\app.exe";
            // local entries keep the bare name.
            if (!isLocal && !string.IsNullOrEmpty(hostName))
            {
                return hostName + @"\" + programName;
            }

            return programName;
        }

        private static DatabaseState ValidateServiceLoginPermissions(
            ConnectionStringPair connectionPair,
            DatabaseState currentConnectionState)
        {
            if (connectionPair.IsWindowsServiceAuthentication)
            {
                string testConnectionString = connectionPair.ToTestConnectionString();
                string serviceUsername = SqlPrincipalManager.GetServiceAccountName(testConnectionString, connectionPair.ServiceConnectionString);

                // The case we want to verify in this block of code is that services is attempting to install using the integrated 'NT Service\STConsoleSvc' account.
                // If the installer is attempting to use this as the service account.  If the user is attempting to use it, their windows account would be 'Domain\User' or 'UserPC\Username'
                // and if it didn't exist, we would know the user does not have privledges since they got pass the per-requisite checks.
                //
                // On the other hand, if the service user is attempting to use its account, 'NT SERVICE\STConsoleSvc', it would normally
                // be natively configured to the SQL login, but if an administrator deletes it from SQL, it can't be installed
                // unless the user has permissions to create the login.
                if (serviceUsername == "NT SERVICE\\STConsoleSvc" && !IntegratedAccountExistsOrCanBeCreated(testConnectionString, serviceUsername))
                {
                    return new DatabaseState(
                        new InvalidLoginException(
                            connectionPair.IsWindowsUserAuthentication
                                ? string.Format(
                                    CultureInfo.CurrentCulture,
                                    Properties.Resources.YouDoNotHaveCreateLoginPrivledges_1,
                                    serviceUsername)
                                : string.Format(
                                    CultureInfo.CurrentCulture,
                                    Properties.Resources.UserDoesNotHaveCreateLoginPrivledges_1,
                                    connectionPair.UserName,
                                    serviceUsername)),
                        DbUserRole.User,
                        currentConnectionState.ConnectionAttempts);
                }
            }

            return currentConnectionState;
        }

        private static DatabaseState ValidateUpgradePermissions(DatabaseState currentConnectionState, ConnectionStringPair connectionPair)
        {
            string testConnectionString = connectionPair.ToTestConnectionString();
            if (!PermissionManager.HasReadDatabasePermission(testConnectionString) ||
                !PermissionManager.HasWriteDatabasePermission(testConnectionString))
            {
                return CreateUserLoginExceptionState(
                    currentConnectionState,
                    connectionPair,
                    Properties.Resources.YouDoNotHaveDataAccessPrivledges,
                    Properties.Resources.UserDoesNotHaveDataAccessPrivledges_1);
            }

            // A schema that is already current needs no owner rights because no upgrade will
            // change it.
            if (!currentConnectionState.IsLatestVersion &&
                !RoleManager.IsInRole(testConnectionString, null, "db_owner"))
            {
                return CreateUserLoginExceptionState(
                    currentConnectionState,
                    connectionPair,
                    Properties.Resources.YouDoNotHaveDatabaseOwnerPrivledges,
                    Properties.Resources.UserDoesNotHaveDatabaseOwnerPrivledges_1);
            }

            return null;
        }

        /// <summary>
        /// Parses the installing connection string once and keeps the service string raw, so the
        /// auth modes are worked out in one place.
        /// </summary>
        private sealed class ConnectionStringPair
        {
            private readonly AuthenticationMode _serviceAuthenticationMode;
            private readonly string _serviceConnectionString;
            private readonly AuthenticationMode _userAuthenticationMode;
            private readonly SqlConnectionStringBuilder _userStringParser;

            internal ConnectionStringPair(string userConnectionString, string serviceConnectionString)
            {
                _userStringParser = new SqlConnectionStringBuilder(userConnectionString);
                _userAuthenticationMode = SqlAuthentication.GetAuthenticationMode(userConnectionString);
                _serviceAuthenticationMode = SqlAuthentication.GetAuthenticationMode(serviceConnectionString);
                _serviceConnectionString = serviceConnectionString;
            }

            internal bool AreUsersEqual
            {
                get
                {
                    return SqlAuthentication.AreSqlUsersEqual(_userStringParser.ConnectionString, _serviceConnectionString);
                }
            }

            internal bool IsWindowsServiceAuthentication
            {
                get
                {
                    return _serviceAuthenticationMode == AuthenticationMode.IntegratedWindows;
                }
            }

            internal bool IsWindowsUserAuthentication
            {
                get
                {
                    return _userAuthenticationMode == AuthenticationMode.IntegratedWindows;
                }
            }

            internal string ServiceConnectionString
            {
                get
                {
                    return _serviceConnectionString;
                }
            }

            internal string UserConnectionString
            {
                get
                {
                    return _userStringParser.ConnectionString;
                }
            }

            internal string UserName
            {
                get
                {
                    return _userStringParser.UserID;
                }
            }

            // A test connection string cannot be saved to the Database Configuration file.  The concept is to use a database
            // that exists in the target SQL Server a connection can be established prior to knowing whether the warehouse database exists.
            // The pair passed in will be this user's capability with respect to the master database.  Need to convert it to the equivalent state
            // with the warehouse database to mirror the user's credential actually using the warehouse database.
            internal string ToTestConnectionString()
            {
                // Keeps the user's own catalog, unlike GetValidatorConnectionString, so the checks
                // run against the target database.
                return GetTestConnectionString(_userStringParser.ConnectionString, _userStringParser.InitialCatalog);
            }
        }
    }
}
