/*
 * Installs, upgrades or links a SQL Server database schema and reports progress through events.
 * InstallAsync picks a timeout and can lock the database. It then gives TransactedInstallAsync a
 * pre-transaction step and an in-transaction step chosen by install type. The in-transaction step
 * runs script and code resources, and CommitVersionAsync records the version; service-account
 * users, roles and post-commit cleanup follow only after the commit. RunInstallScriptAsync splits
 * script text into batches, and server info messages pass through ConnectionInfoMessage into
 * title, status and step events. The progress counters and the timeout are instance fields that
 * InstallAsync resets and every script run updates.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Transactions;
using MELRERO.Core.Diagnostics;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.SchemaInstaller.Properties;
using MELRERO.Data.SchemaInstaller.SqlPrincipals;
using MELRERO.Core;
using System.IO;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Threading;

namespace MELRERO.Data.SchemaInstaller
{
    /// <summary>
    /// The core database installer that will install or upgrade the database.
    /// </summary>
    public sealed class DatabaseInstaller
    {
        #region Constants and Fields

        /// <summary>
        /// Floor, in seconds, for both command timeouts and the install transaction timeout: 1800
        /// seconds is 30 minutes.
        /// </summary>
        private const int DefaultCommandTimeoutSeconds = 1800;
        /// <summary>
        /// Starting value of the total step count at every InstallAsync, before any script costs
        /// are added to it.
        /// </summary>
        private const int SecurityObjectCost = 3;
        private readonly InstallerConfiguration _configuration;
        /// <summary>
        /// Sum of the costs of scripts that finished successfully; it is the base of every reported
        /// step.
        /// </summary>
        private int _completedExecution;
        /// <summary>
        /// Out value from GetCreateServiceAccountLogin; it chooses WITHOUT LOGIN or FOR LOGIN when
        /// the service user is created.
        /// </summary>
        private bool _createLogOnFailure;
        /// <summary>
        /// Cost of the script now running; it caps _currentBatchStep so step messages cannot run
        /// past it.
        /// </summary>
        private int _currentBatchCost;
        /// <summary>
        /// Step messages seen within the current script; ExecuteSqlScriptAsync sets it back to 0
        /// before each script.
        /// </summary>
        private int _currentBatchStep;
        private bool _hasServiceAccountSqlError;
        /// <summary>
        /// Seconds; set once per InstallAsync by GetIntelligentTimeoutAsync and used for every
        /// command and for the transaction timeout.
        /// </summary>
        private int _timeout;
        /// <summary>
        /// Running progress maximum, reported through TotalStepsChanged each time it grows.
        /// </summary>
        private int _totalCost;

        public static readonly Version MinimumSupportedSqlServerVersion = new Version(10, 0);

        /// <summary>
        /// In this class it appears only in the not-supported message; whether an upgrade is
        /// supported depends on whether upgrade scripts exist for the existing version.
        /// </summary>
        public static readonly Version MinimumUpgradeSchemaVersion = new Version(9, 4, 1);

        /// <summary>
        /// The database schema version number.
        /// </summary>
        public static readonly Version SchemaVersion = new Version(9, 4, 8);

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseInstaller" /> class.
        /// </summary>
        /// <param name="configuration">The database installer configuration.</param>
        public DatabaseInstaller(InstallerConfiguration configuration)
        {
            Argument.NotNull(configuration, "configuration");
            _configuration = configuration;
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when the install step changed.
        /// </summary>
        public event EventHandler<GenericEventArgs<int>> InstallProgress;

        /// <summary>
        /// Occurs when the status message changed.
        /// </summary>
        public event EventHandler<GenericEventArgs<string>> ProgressMessageChanged;

        /// <summary>
        /// Occurs when the title changed.
        /// </summary>
        public event EventHandler<GenericEventArgs<string>> TitleChanged;

        /// <summary>
        /// Occurs when the total steps changed.
        /// </summary>
        public event EventHandler<GenericEventArgs<int>> TotalStepsChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether the service user's machine account should be removed on failure.
        /// </summary>
        /// <value>
        /// <c>true</c> if machine account should be removed on failure; otherwise, <c>false</c>.
        /// </value>
        public bool CreateMachineAccountLogOnFailure
        {
            // Set through the out parameter of GetCreateServiceAccountLogin during role setup;
            // when true, the CREATE USER that role setup issues uses WITHOUT LOGIN instead of
            // mapping the user to a login.
            get
            {
                return _createLogOnFailure;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the installer encountered a SQL error while creating a service account.
        /// </summary>
        public bool HasServiceAccountSqlError
        {
            // Set only in SetupRoleUsersAsync when a SqlException occurs there, and never cleared,
            // so it stays true for later runs on the same instance.
            get
            {
                return _hasServiceAccountSqlError;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Creates the schema.
        /// </summary>
        public async Task CreateSchemaAsync(SqlConnection connection, CancellationToken cancellationToken)
        {
            Argument.NotNull(connection, "connection");

            // Builds our configuration into a list of parameters.
            SqlParameter[] parameters = BuildSqlParameters(_configuration);

            // Unlike CreateSchemaInternalAsync, this adds nothing to the total steps and does not
            // switch database, so the caller's connection must already point at the target
            // database. It reads _timeout and TargetVersion as the last InstallAsync left them. On
            // a new instance _timeout is 0, which ADO.NET treats as no command time limit, and a
            // null TargetVersion sends DBNull.
            foreach (var resource in SqlResourceManager.BuildCreateScripts())
            {
                await ExecuteSqlResourceAsync(connection, resource, parameters, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Installs the Create/Link/Update operation.
        /// </summary>
        public async Task InstallAsync(CancellationToken cancellationToken)
        {
            using (Trace.Out().Operation())
            {
                // Initialize logging and progress values.
                _completedExecution = 0;
                _currentBatchStep = 0;
                // The total starts at SecurityObjectCost, not zero, and the pre-transaction and
                // install steps add their script costs through IncrementTotalSteps.
                // _currentBatchCost is not reset here because every ExecuteSqlScriptAsync call
                // sets it.
                _totalCost = SecurityObjectCost;

                // The lock is taken before the try blocks, so if LockAsync throws, neither
                // RollbackAsync nor the UnLockAsync in the finally block runs.
                if (_configuration.ShouldLockDatabase)
                {
                    OnTitleChanged(Resources.LockingDatabaseForUpgrade);

                    await DatabaseState.LockAsync(
                        _configuration.TerminateConnections,
                        _configuration.ConnectionString,
                        _configuration.DatabaseName,
                        ConnectionInfoMessage,
                        cancellationToken).ConfigureAwait(false);
                }

                // In the inner try, the three listed exception types trigger RollbackAsync and are
                // rethrown unchanged, and the finally block unlocks on every exit path. Failures
                // from TransactedInstallAsync mostly arrive already wrapped as
                // SchemaInstallerException, so they reach the rollback clause. The outer try logs
                // and wraps only connection, invalid-operation and SQL exceptions that still
                // escape the inner block.
                try
                {
                    try
                    {
                        // Retrieve the intelligent timeout value
                        _timeout = await GetIntelligentTimeoutAsync(_configuration, cancellationToken).ConfigureAwait(false);

                        // Set before any parameters are built, so @pDatabaseVersion carries
                        // SchemaVersion during this run.
                        _configuration.TargetVersion = SchemaVersion;

                        // Create connects with the master connection string, and
                        // CreateSchemaInternalAsync later switches that connection to the new
                        // database. Update and Link connect to the target database. Link passes no
                        // actions, so only the version commit, role setup and post-commit actions
                        // run. An InstallType outside these three runs nothing but still passes
                        // through the finally block.
                        switch (_configuration.InstallType)
                        {
                            case InstallType.Create:
                                await TransactedInstallAsync(
                                    _configuration.MasterConnectionString,
                                    CreateDatabaseAsync,
                                    CreateSchemaInternalAsync,
                                    cancellationToken).ConfigureAwait(false);
                                break;
                            case InstallType.Update:
                                await TransactedInstallAsync(
                                    _configuration.ConnectionString,
                                    PreTransactionUpgradeAsync,
                                    UpdateDatabaseAsync,
                                    cancellationToken).ConfigureAwait(false);

                                break;
                            case InstallType.Link:
                                await TransactedInstallAsync(
                                    _configuration.ConnectionString,
                                    null,
                                    null,
                                    cancellationToken).ConfigureAwait(false);
                                break;
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation rolls back too; RollbackAsync uses no token, so the cleanup
                        // is not itself cancelled.
                        await RollbackAsync().ConfigureAwait(false);
                        throw;
                    }
                    catch (SqlScriptExecutionException)
                    {
                        await RollbackAsync().ConfigureAwait(false);
                        throw;
                    }
                    catch (SchemaInstallerException)
                    {
                        // TransactedInstallAsync and CommitVersionAsync throw this type for
                        // connection, SQL, commit and version-script failures, so most install
                        // failures reach RollbackAsync through this clause.
                        await RollbackAsync().ConfigureAwait(false);
                        throw;
                    }
                    finally
                    {
                        // Runs after any rollback, on success and on failure alike, whenever
                        // locking was requested.
                        if (_configuration.ShouldLockDatabase)
                        {
                            await DatabaseState.UnLockAsync(
                                _configuration.ConnectionString,
                                _configuration.DatabaseName,
                                ConnectionInfoMessage).ConfigureAwait(false);
                        }
                    }
                }
                catch (ConnectionException exConnection)
                {
                    // Reached only by exceptions not already converted inside the inner block; the
                    // caller sees the generic DatabaseInstallationFailed message with the original
                    // as inner exception.
                    Trace
                        .Out()
                        .Error(exConnection, "Connection error during database install.");
                    throw new SchemaInstallerException(
                        Resources.DatabaseInstallationFailed,
                        exConnection);
                }
                catch (InvalidOperationException exOperation)
                {
                    Trace
                        .Out()
                        .Error(exOperation, "Failed to commit the database installation.");
                    throw new SchemaInstallerException(
                        Resources.DatabaseInstallationFailed,
                        exOperation);
                }
                catch (SqlException exSql)
                {
                    Trace
                        .Out()
                        .Error(exSql, "SQL or data conversion error. Failed to execute the installation.");
                    throw new SchemaInstallerException(
                        Resources.DatabaseInstallationFailed,
                        exSql);
                }
            }
        }

        /// <summary>
        /// Updates the database schema.
        /// </summary>
        public async Task UpdateDatabaseAsync(SqlConnection connection, CancellationToken cancellationToken)
        {
            Argument.NotNull(connection, "connection");

            // Run LinkExisting Scripts. This will upgrade the tables and set defaults for the new columns.
            SqlResource[] scripts = SqlResourceManager.BuildUpgradeScripts(_configuration.ExistingVersion, SchemaVersion);

            // BuildUpgradeScripts decides support: an ExistingVersion with no upgrade path gives
            // an empty array, which becomes a NotSupportedException naming
            // MinimumUpgradeSchemaVersion. Neither InstallAsync nor TransactedInstallAsync catches
            // NotSupportedException, so it propagates without RollbackAsync, while the finally
            // block in InstallAsync still unlocks.
            if (scripts.Length == 0)
            {
                throw new NotSupportedException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.UpgradesFromVersion_X_NotSupportedMinimumSupportedVersionIs_Y_2,
                        _configuration.ExistingVersion,
                        MinimumUpgradeSchemaVersion));
            }

            // The summed cost of all upgrade scripts is added before any of them runs, so the
            // progress maximum is known up front; each script then advances _completedExecution by
            // its own cost.
            IncrementTotalSteps(scripts.Sum(tuple => tuple.Cost));
            OnTitleChanged(Resources.UpgradingDatabaseToVersion);

            // Creates a list of parameters from the installer configuration.
            SqlParameter[] parameters = BuildSqlParameters(_configuration);

            foreach (var resource in scripts)
            {
                await ExecuteSqlResourceAsync(connection, resource, parameters, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a list of SqlParameters from the installer configuration.
        /// </summary>
        /// <param name="configuration">The installer configuration.</param>
        /// <returns>A list of SqlParameters.</returns>
        private static SqlParameter[] BuildSqlParameters(InstallerConfiguration configuration)
        {
            // Returns a fresh array on each call. A SqlParameter can sit in only one parameter
            // collection at a time, so separate runs build their own set. TargetVersion, the
            // license thumbprint and the host name become DBNull when null, while ConsoleId and
            // DatabaseName are passed as they are. Every batch that takes parameters gets all
            // five.
            return new[] {
                new SqlParameter("@pDatabaseVersion", SqlDbType.NVarChar, 23)
                    {
                        // With SchemaVersion 9.4.8 the value is the string 9.4.8, well inside the
                        // 23-character limit.
                        Value = (object)configuration.TargetVersion?.ToString() ?? DBNull.Value
                    },
                new SqlParameter("@pConsoleUid", SqlDbType.UniqueIdentifier)
                    {
                        Value = configuration.ConsoleId
                    },
                new SqlParameter("@pLicenseThumbprint", SqlDbType.Binary, 32)
                    {
                        Value = (object)configuration.GetLicenseThumbprint() ?? DBNull.Value
                    },
                new SqlParameter("@pHostname", SqlDbType.NVarChar, 100)
                    {
                        Value = (object)configuration.HostName ?? DBNull.Value
                    },
                new SqlParameter("@databaseName", SqlDbType.NVarChar, 128)
                    {
                        Value = configuration.DatabaseName
                    }
            };
        }

        /// <summary>
        /// Commits the version of the installing database.
        /// </summary>
        /// <remarks>
        /// If <see cref="InstallerConfiguration.IsLinkExisting"/> is <b>false</b> then update the tables with the latest version number
        /// and the database file version.
        /// If <b>true</b> then the console is linked to the database of <paramref name="connection"/>.
        /// </remarks>
        private async Task CommitVersionAsync(SqlConnection connection, CancellationToken cancellationToken)
        {
            Trace.Out().Information("Commit started.");

            try
            {
                // Link runs only the link-console script with the full configuration parameters.
                // Otherwise two scripts run in order on the same enlisted connection.
                if (_configuration.IsLinkExisting)
                {
                    SqlScriptResource scriptResource = SqlResourceManager.BuildLinkConsoleScripts();
                    await ExecuteSqlScriptAsync(
                        connection,
                        scriptResource,
                        BuildSqlParameters(_configuration),
                        cancellationToken).ConfigureAwait(false);

                    Trace.Out().Information("Console linked to existing database.");
                }
                else
                {
                    SqlScriptResource applyInstallScript = SqlResourceManager.BuildApplyVersionScripts();
                    var sqlParams = BuildSqlParameters(_configuration);

                    await ExecuteSqlScriptAsync(connection, applyInstallScript, sqlParams, cancellationToken)
                        .ConfigureAwait(false);

                    // The second script gets only @pVersion, read from the file version resource
                    // of the assembly that contains this code, not from SchemaVersion.
                    applyInstallScript = SqlResourceManager.BuildApplyDatabaseVersionScripts();
                    sqlParams = new[] {
                        new SqlParameter("@pVersion", SqlDbType.NVarChar, 23)
                            {
                                Value = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion
                            }
                    };

                    await ExecuteSqlScriptAsync(connection, applyInstallScript, sqlParams, cancellationToken)
                        .ConfigureAwait(false);

                    Trace.Out().Information("Executed version commit.");
                }
            }
            catch (SqlScriptExecutionException scriptException)
            {
                // Only script failures are converted here. The commit runs on the enlisted
                // connection before tx.CommitAsync, so a failure here leaves the transaction
                // uncommitted, and the wrapped exception reaches the rollback clause in
                // InstallAsync.
                Trace
                    .Out()
                    .Error(scriptException, "SQL error encountered during install commit.");
                throw new SchemaInstallerException(
                    Resources.DatabaseVersionCommitOperationFailed,
                    scriptException);
            }
        }

        /// <summary>
        /// Processes SQL 'PRINT' statements from stored procedures for parsing and status messaging.
        /// </summary>
        private void ConnectionInfoMessage(object sender, SqlInfoMessageEventArgs e)
        {
            // One info event can carry several errors, and each is handled on its own. Class 1
            // with State 1, 2 or 3 is a tagged notification; anything else is only traced.
            foreach (SqlError error in e.Errors)
            {
                if (error.Class == 1 && error.State == 1)
                {
                    string title = ParseNotificationMessage(error.Message);
                    OnTitleChanged(title);

                    Trace
                        .Out()
                        .Information("({0}) {1}", error.Message, title);
                }
                else if (error.Class == 1 && error.State == 2)
                {
                    // State 2 advances the step within the current script, capped at that script's
                    // cost, and reports completed cost plus this step. Example: with 10 already
                    // completed and a script of cost 3, three State 2 messages report 11, 12 and
                    // 13. A fourth changes only the status text, and the finished script then
                    // reports 13 again.
                    if (_currentBatchStep < _currentBatchCost)
                    {
                        OnInstallStepChanged(++_currentBatchStep + _completedExecution);
                    }

                    string statusMessage = ParseNotificationMessage(error.Message);
                    OnStatusMessageChanged(statusMessage);

                    Trace
                        .Out()
                        .Information("({0}) {1}", error.Message, statusMessage);
                }
                else if (error.Class == 1 && error.State == 3)
                {
                    // State 3 changes the status text without advancing the step.
                    string statusMessage = ParseNotificationMessage(error.Message);
                    OnStatusMessageChanged(statusMessage);

                    Trace
                        .Out()
                        .Information("({0}) {1}", error.Message, statusMessage);
                }
                else
                {
                    Trace
                        .Out()
                        .Information("{0}", error.Message);
                }
            }
        }

        /// <summary>
        /// Creates the database on the server.
        /// </summary>
        private async Task CreateDatabaseAsync(CancellationToken cancellationToken)
        {
            // Drop the database if it exists right now.
            if (_configuration.DropExistingDatabase)
            {
                OnTitleChanged(string.Format(CultureInfo.CurrentCulture, Resources.DroppingDatabase_1, _configuration.DatabaseName));
                await DropDatabaseAsync(_configuration.DatabaseName, cancellationToken).ConfigureAwait(false);
            }

            // Adds the base install cost for the create path to the total before anything runs.
            IncrementTotalSteps(SqlResourceManager.GetBaseInstallCost(1));

            var title = string.Format(CultureInfo.CurrentCulture, Resources.CreatingDatabase_1, _configuration.DatabaseName);
            OnTitleChanged(title);
            OnStatusMessageChanged(title);

            var createDbScripts = SqlResourceManager.BuildCreateDbScripts();
            var parameters = BuildSqlParameters(_configuration);

            // Runs on its own connection from the non-transacted master connection string, so its
            // effects sit outside the install transaction and remain if the schema step fails; for
            // Create installs RollbackAsync drops the database by name.
            using (var connection = new SqlConnection(_configuration.NonTransactedMasterConnectionString))
            {
                await Connection.OpenAsync(connection, cancellationToken).ConfigureAwait(false);
                await ExecuteSqlScriptAsync(connection, createDbScripts, parameters, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates the schema internally.
        /// </summary>
        private async Task CreateSchemaInternalAsync(SqlConnection connection, CancellationToken cancellationToken)
        {
            Trace.Out().Information("New database is being created.");
            SqlResource[] createScripts = SqlResourceManager.BuildCreateScripts();

            IncrementTotalSteps(createScripts.Sum(tuple => tuple.Cost));
            // The connection was opened with the master connection string and enlisted in the
            // transaction. Switching database here makes every create script run against the new
            // database within that same transaction.
            connection.ChangeDatabase(_configuration.DatabaseName);

            // Builds our configuration into a list of parameters.
            SqlParameter[] parameters = BuildSqlParameters(_configuration);

            foreach (var resource in createScripts)
            {
                await ExecuteSqlResourceAsync(connection, resource, parameters, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Drops the database specified.
        /// </summary>
        /// <param name="databaseName">The name of the database to drop.</param>
        private async Task DropDatabaseAsync(string databaseName, CancellationToken cancellationToken)
        {
            using (Trace.Out().Operation())
            {
                // The name is used twice: as a parameter for the existence check, and inlined in
                // the DROP, because DROP DATABASE takes an identifier rather than a variable.
                var databaseParams = new[] {
                    new SqlParameter("@databaseName", SqlDbType.NVarChar, 128)
                        {
                            Value = databaseName
                        }
                };

                // Clears every pooled connection in this process, so pooled sessions it holds do
                // not keep the database in use when it is dropped.
                SqlConnection.ClearAllPools();

                // Doubling ']' keeps the name inside the bracketed identifier: a name a]b becomes
                // [a]]b].
                string dropDatabaseQuery = string.Format(
                    CultureInfo.InvariantCulture,
                    "IF EXISTS (SELECT [name] FROM [sysdatabases] WHERE [name] = @databaseName) DROP DATABASE [{0}]",
                    databaseName?.Replace("]", "]]"));

                try
                {
                    // A separate non-transacted master connection is used because DROP DATABASE
                    // cannot run inside a user transaction, and a database cannot be dropped while
                    // it is the connection's current database.
                    using (var connection = new SqlConnection(_configuration.NonTransactedMasterConnectionString))
                    {
                        await Connection.OpenAsync(connection, cancellationToken).ConfigureAwait(false);
                        await RunInstallScriptAsync(connection, dropDatabaseQuery, databaseParams, cancellationToken)
                            .ConfigureAwait(false);
                    }
                }
                catch (ConnectionException exConnection)
                {
                    // All three failure kinds get the same message with the database name, so
                    // callers see only SchemaInstallerException.
                    throw new SchemaInstallerException(
                        string.Format(CultureInfo.CurrentCulture, Resources.UnableToDropExistingDatabase_1, databaseName),
                        exConnection);
                }
                catch (SqlException exSql)
                {
                    throw new SchemaInstallerException(
                        string.Format(CultureInfo.CurrentCulture, Resources.UnableToDropExistingDatabase_1, databaseName),
                        exSql);
                }
                catch (InvalidOperationException exOperation)
                {
                    throw new SchemaInstallerException(
                        string.Format(CultureInfo.CurrentCulture, Resources.UnableToDropExistingDatabase_1, databaseName),
                        exOperation);
                }

                // Logged even when no database existed, because the IF EXISTS guard then makes the
                // statement do nothing.
                Trace
                    .Out()
                    .Warning("Successfully dropped database '{0}'.", databaseName);
            }
        }

        /// <summary>
        /// Executes post-commit transaction actions on an open database connection.
        /// </summary>
        private async Task ExecutePostCommitActionsAsync(CancellationToken cancellationToken)
        {
            // Runs only for upgrade or link, after the transaction has committed and role setup
            // has finished, on the non-transacted master connection; a Create install skips it.
            if (_configuration.IsUpgrade || _configuration.IsLinkExisting)
            {
                await RoleManager.CleanupDbExecutorRoleAsync(
                    _configuration.NonTransactedMasterConnectionString,
                    _configuration.DatabaseName,
                    cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Runs one resource on the caller's connection. Script resources go through
        /// ExecuteSqlScriptAsync with its progress tracking. Any other resource must be a
        /// SqlCodeResource, or the cast below throws InvalidCastException.
        /// </summary>
        private async Task ExecuteSqlResourceAsync(SqlConnection connection, SqlResource sqlResource, SqlParameter[] parameters, CancellationToken cancellationToken)
        {
            // A null default means a MessageId not listed in GetMessageForId leaves the status
            // text unchanged.
            string message = GetMessageForId(sqlResource.MessageId, null);

            if (message != null)
            {
                OnStatusMessageChanged(message);
            }

            SqlScriptResource scriptResource = sqlResource as SqlScriptResource;

            if (scriptResource != null)
            {
                await ExecuteSqlScriptAsync(connection, scriptResource, parameters, cancellationToken)
                    .ConfigureAwait(false);

                return;
            }

            // Reads the System.Transactions transaction the connection is enlisted in from
            // non-public fields. It takes _innerConnection from the SqlConnection, then
            // _enlistedTransaction, which is declared two base types above the inner connection's
            // type.
            object innerConnection = connection.GetType().GetField(
                "_innerConnection",
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField).GetValue(connection);

            Transaction currentTransaction = (Transaction)innerConnection.GetType().BaseType.BaseType.GetField(
                "_enlistedTransaction", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField).GetValue(innerConnection);

            // The code resource is handed the same SqlConnection together with the enlisted
            // transaction read above, so it works inside the install transaction.
            using (var conn = new Connection(connection, currentTransaction, false))
            {
                await ((SqlCodeResource)sqlResource).InvokeAsync(conn, parameters, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Runs one script resource and keeps the progress counters. The per-script step restarts
        /// at 0 and is capped by the script's cost while ConnectionInfoMessage advances it. On a
        /// SqlException the completed total stays unchanged, and the error is rethrown as
        /// SqlScriptExecutionException, which InstallAsync treats as a rollback trigger.
        /// </summary>
        private async Task ExecuteSqlScriptAsync(SqlConnection connection, SqlScriptResource scripts, SqlParameter[] parameters, CancellationToken cancellationToken)
        {
            _currentBatchStep = 0;
            _currentBatchCost = scripts.Cost;

            try
            {
                await RunInstallScriptAsync(connection, scripts.Payload, parameters, cancellationToken)
                    .ConfigureAwait(false);
            }
            catch (SqlException exception)
            {
                Trace
                    .Out()
                    .Error(exception, Resources.SqlInstallScriptError);

                throw new SqlScriptExecutionException(Resources.SqlInstallScriptError, exception);
            }

            // On success the full cost is added whatever the number of step messages. Example:
            // with 10 completed and a script of cost 4 that sent one step message, progress shows
            // 11, then jumps to 14 here.
            OnInstallStepChanged(_completedExecution += scripts.Cost);
        }

        /// <summary>
        /// Intelligently determines the timeout, considering the estimated amount of time an upgrade will take.
        /// </summary>
        /// <remarks>
        /// Assuming upgrade operations are single-threaded, 15 minutes are allowed for each gigabyte of data,
        /// but never less than the configured or default timeout.
        /// </remarks>
        private static async Task<int> GetIntelligentTimeoutAsync(InstallerConfiguration configuration, CancellationToken cancellationToken)
        {
            using (Trace.Out().Operation())
            {
                // A configured timeout under 1800 seconds, or none, becomes 1800: 600 seconds
                // gives 1800, and 3600 stays 3600. The cast drops fractional seconds.
                int timeout = !configuration.Timeout.HasValue || configuration.Timeout.Value.TotalSeconds < DefaultCommandTimeoutSeconds
                    ? DefaultCommandTimeoutSeconds
                    : (int)configuration.Timeout.Value.TotalSeconds;

                // Only upgrades are resized by database size; Create and Link keep the value
                // above.
                if (configuration.IsUpgrade)
                {
                    try
                    {
                        // Uses the target-database connection string because sys.database_files
                        // lists the files of the current database. Type 0 selects data files,
                        // state 0 selects online ones, and size counts 8 KB pages.
                        using (var connection = new SqlConnection(configuration.ConnectionString))
                        using (var cmd = new SqlCommand("SELECT SUM([size]) FROM [sys].[database_files] WHERE [type] = 0 AND [state] = 0", connection))
                        {
                            await Connection.OpenAsync(connection, cancellationToken).ConfigureAwait(false);
                            var size = await cmd.ExecuteScalarAsync(cancellationToken).ConfigureAwait(false);

                            // SUM over no rows yields NULL, which arrives as DBNull and falls
                            // through to the configured value.
                            if (size != DBNull.Value)
                            {
                                // Pages divided by 1024 and then by 128 gives gigabytes, since 128
                                // pages make a megabyte. That is rounded, with halves going to
                                // even, and multiplied by 900 seconds. Example: 393216 pages is 3
                                // GB, giving 2700, which beats 1800. 100000 pages is about 0.76
                                // GB, which rounds to 1 and gives 900, so the 1800 floor wins.
                                return Math.Max(((int)Math.Round(((int)size / 1024.0) / 128) * 900), timeout);
                            }
                        }
                    }
                    catch (ConnectionException exConnection)
                    {
                        // Connection and SQL errors while sizing are only logged, and the install
                        // goes on with the configured timeout.
                        Trace.Out().Error(exConnection);
                    }
                    catch (SqlException exSql)
                    {
                        Trace.Out().Error(exSql);
                    }
                }

                return timeout;
            }
        }

        /// <summary>
        /// Retrieves a localized message from its id.
        /// </summary>
        private static string GetMessageForId(int messageId, string defaultMessage)
        {
            // Two ids share one string. Unknown ids return defaultMessage, which
            // ExecuteSqlResourceAsync passes as null and ParseNotificationMessage passes as the
            // raw message text.
            switch (messageId)
            {
                case 1000101:
                    return Resources.RaiserrorApplyingDatabaseVersion;

                case 1000201:
                    return Resources.RaiserrorLinkingConsole;

                case 2000101:
                    return Resources.RaiserrorCreatingDefaultValues;

                case 2000401:
                case 2000301:
                    return Resources.RaiserrorCreatingDatabaseSchema;

                case 9410401:
                    return Resources.RaiserrorUpdating941DatabaseSchema;

                case 9410402:
                    return Resources.IdentifyingInstallStateUpgrade;

                case 9420401:
                    return Resources.RaiserrorUpdating942DatabaseSchema;

                case 9430401:
                    return Resources.RaiserrorUpdating943DatabaseSchema;

                case 9440401:
                    return Resources.RaiserrorUpdating944DatabaseSchema;

                case 9470401:
                    return Resources.RaiserrorUpdating947DatabaseSchema;

                default:
                    return defaultMessage;
            }
        }

        /// <summary>
        /// Increments the total steps.
        /// </summary>
        private void IncrementTotalSteps(int additionalSteps)
        {
            // The total only grows; each call raises TotalStepsChanged with the new running sum,
            // not the increment.
            _totalCost += additionalSteps;

            if (TotalStepsChanged != null)
            {
                TotalStepsChanged(this, GenericEventArgs.Create(_totalCost));
            }
        }

        /// <summary>
        /// Raises the <see cref="E:InstallStepChanged"/> event.
        /// </summary>
        private void OnInstallStepChanged(int currentStep)
        {
            // Handlers get the absolute step, completed cost plus the current script's step, not a
            // delta.
            if (InstallProgress != null)
            {
                InstallProgress(this, GenericEventArgs.Create(currentStep));
            }
        }

        /// <summary>
        /// Raises the <see cref="E:StatusMessageChanged"/> event.
        /// </summary>
        private void OnStatusMessageChanged(string message)
        {
            if (ProgressMessageChanged != null)
            {
                ProgressMessageChanged(this, GenericEventArgs.Create(message));
            }
        }

        /// <summary>
        /// Raises the <see cref="E:TitleChanged"/> event.
        /// </summary>
        private void OnTitleChanged(string title)
        {
            if (TitleChanged != null)
            {
                TitleChanged(this, GenericEventArgs.Create(title));
            }
        }

        /// <summary>
        /// Cracks the incoming "info" message from SQL.
        /// </summary>
        /// <returns>The localized formatted message.</returns>
        private static string ParseNotificationMessage(string message)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(message))
            {
                return message;
            }

            // The expected form is an id followed by '|'-separated arguments. If the first part
            // does not parse as an invariant-culture integer, the whole message is returned as it
            // is, so 'Done' stays 'Done'.
            string[] messageParts = message.Split(new[] { '|' });
            int id;
            if (!int.TryParse(
                messageParts[0],
                NumberStyles.Integer,
                NumberFormatInfo.InvariantInfo,
                out id))
            {
                return message;
            }

            // Special case for (1) messages with two placeholders.
            if (messageParts.Length == 3 && id == 94100103)
            {
                // Example: '94100103|2|5' formats RaiseErrorUpdatingInstallStateXofY_2 with '2'
                // and '5'; the same id with any other part count falls to the lookup. Any other id
                // is looked up with the original text as fallback, so an unknown id such as
                // '123|x' returns '123|x'.
                return string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.RaiseErrorUpdatingInstallStateXofY_2,
                    messageParts[1],
                    messageParts[2]);
            }

            // Default to looking up a localized message from the SQL id.
            return GetMessageForId(id, message);
        }

        private async Task PreTransactionUpgradeAsync(CancellationToken cancellationToken)
        {
            IncrementTotalSteps(SqlResourceManager.GetBaseInstallCost(2));

            // Pools are cleared first so that pooled connections from this process are not among
            // the sessions using the database when the script runs.
            SqlConnection.ClearAllPools();

            // Run pre-upgrade actions on temporary connection.
            using (var connection = new SqlConnection(_configuration.NonTransactedMasterConnectionString))
            {
                // Close/kill connections and remove database access.
                await DatabaseState.AttemptOpenAsync(connection, cancellationToken).ConfigureAwait(false);

                SqlScriptResource updateDatabaseScripts = SqlResourceManager.BuildUpdateDatabaseScripts();
                var parameters = new[] {
                    new SqlParameter("@databaseName", SqlDbType.NVarChar, 128)
                    {
                        Value = _configuration.DatabaseName
                    }
                };

                await ExecuteSqlScriptAsync(connection, updateDatabaseScripts, parameters, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Undoes what can be undone outside the failed transaction. Create drops the database by
        /// name, and when IsUpgrade is set the database is unlocked. Any other case does nothing
        /// here.
        /// </summary>
        private async Task RollbackAsync()
        {
            using (Trace.Out().Operation())
            {
                if (_configuration.InstallType == InstallType.Create)
                {
                    // CancellationToken.None lets the drop run even when cancellation caused the
                    // rollback. A failed drop raises SchemaInstallerException, which replaces the
                    // exception InstallAsync was about to rethrow.
                    OnTitleChanged(string.Format(CultureInfo.CurrentCulture, Resources.DroppingDatabase_1, _configuration.DatabaseName));
                    await DropDatabaseAsync(_configuration.DatabaseName, CancellationToken.None)
                        .ConfigureAwait(false);
                }
                else if (_configuration.IsUpgrade)
                {
                    // Unlock database (takes connection as connection enlisted in broken transaction)
                    await DatabaseState.UnLockAsync(
                        _configuration.ConnectionString,
                        _configuration.DatabaseName,
                        ConnectionInfoMessage).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Executes the script text batch by batch, in order, on the given connection. The first
        /// failing batch ends the run, and its exception propagates to the caller.
        /// </summary>
        private async Task RunInstallScriptAsync(SqlConnection connection, string scriptText, SqlParameter[] parameters, CancellationToken cancellationToken)
        {
            using (var reader = new StringReader(scriptText))
            {
                while (true)
                {
                    // Reads the next GO-delimited statement from the reader and creates an SqlCommand to execute it.
                    string line = SqlResourceManager.ReadNextBatch(reader);

                    // The loop stops only when the batch is empty and the reader is exhausted; an empty
                    // batch in the middle of the script is skipped by ReadNextBatch.
                    if (line.Length == 0 && reader.Peek() == -1)
                    {
                        break;
                    }

                    using (var runScript = connection.CreateCommand())
                    {
                        runScript.CommandType = CommandType.Text;
                        runScript.CommandText = line;
                        // Every batch gets its own command carrying the install-wide timeout in
                        // seconds; in ADO.NET a value of 0 means no limit.
                        runScript.CommandTimeout = _timeout;

                        // Don't append parameters to 'CREATE FUNCTION' 'CREATE PROCEDURE' 'CREATE SCHEMA' 'CREATE VIEW'
                        if (parameters != null
                            && !runScript.CommandText.Contains("CREATE FUNCTION")
                            && !runScript.CommandText.Contains("CREATE PROCEDURE")
                            && !runScript.CommandText.Contains("CREATE SCHEMA")
                            && !runScript.CommandText.Contains("CREATE VIEW"))
                        {
                            // The CREATE check is a case-sensitive substring search over the whole
                            // batch. A lower-case 'create view' still receives parameters, while a
                            // batch that merely contains one of the phrases gets none.
                            foreach (SqlParameter parameter in parameters)
                            {
                                runScript.Parameters.Add(parameter);
                            }
                        }

                        // The scalar result is discarded; only errors and info messages matter.
                        await runScript.ExecuteScalarAsync(cancellationToken).ConfigureAwait(false);
                        // Clearing detaches the shared SqlParameter objects, since a parameter
                        // still in another command's collection cannot be added again and the next
                        // batch reuses the same array.
                        runScript.Parameters.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the install transaction commits, on its own non-transacted master connection
        /// switched to the target database, with info messages routed to the progress events.
        /// </summary>
        private async Task SetupRoleUsersAsync(string serviceConnectionString, CancellationToken cancellationToken)
        {
            OnTitleChanged(Resources.ConfiguringRolesAndUsers);

            using (Trace.Out().Operation())
            {
                using (var connection = new SqlConnection(_configuration.NonTransactedMasterConnectionString))
                {
                    connection.InfoMessage += ConnectionInfoMessage;
                    await Connection.OpenAsync(connection, cancellationToken).ConfigureAwait(false);
                    connection.ChangeDatabase(_configuration.DatabaseName);

                    var authenticationMode = SqlAuthentication.GetAuthenticationMode(serviceConnectionString);

                    // When the service and interactive connection strings resolve to the same SQL
                    // user, nothing is added and the method returns before any status message.
                    if (SqlAuthentication.AreSqlUsersEqual(_configuration.ConnectionString, serviceConnectionString))
                    {
                        Trace
                            .Out()
                            .Verbose("The service user and interactive users will use the same account. No service user "
                            + "or service account roles will be added to the database.");
                        return;
                    }

                    // IdentityNotMappedException is logged and swallowed, so role setup stops and
                    // the install still succeeds. A SqlException sets HasServiceAccountSqlError
                    // and is rethrown, and TransactedInstallAsync then wraps it.
                    try
                    {
                        OnStatusMessageChanged(Resources.VerifyingSqlLogin);

                        bool exists = false;
                        string loginName;

                        SqlSecurityPrincipal serviceUserInformation = null;

                        // On the Windows path both the login name and _createLogOnFailure come
                        // from GetCreateServiceAccountLogin, and an empty name ends role setup
                        // without error. exists stays false here, so a non-empty name always
                        // reaches the CREATE USER below.
                        if (authenticationMode == AuthenticationMode.IntegratedWindows)
                        {
                            Trace
                                .Out()
                                .Verbose("Integrated Windows authentication selected, adding/retrieving machine account.");

                            loginName = SqlPrincipalManager.GetCreateServiceAccountLogin(
                                connection, out _createLogOnFailure);

                            if (string.IsNullOrEmpty(loginName))
                            {
                                Trace
                                    .Out()
                                    .Information("Service account is not being created.");
                                return;
                            }
                        }
                        else
                        {
                            // On the SQL authentication path the login is the service connection
                            // string's user id. A failed logon throws InvalidOperationException,
                            // which TransactedInstallAsync wraps as SchemaInstallerException.
                            // _createLogOnFailure is not assigned on this path, so it keeps its
                            // current value, false on a new instance.
                            var builder = new SqlConnectionStringBuilder(serviceConnectionString);
                            loginName = builder.UserID;

                            var information = SqlPrincipalManager.AttemptLogOn(builder);

                            if (information == null)
                            {
                                throw new InvalidOperationException(Resources.NonExistentUser);
                            }

                            // When the user already exists, its principal comes back through the
                            // out parameter, and both the CREATE USER and the SID lookup below are
                            // skipped.
                            exists = SqlPrincipalManager.IsExistingUser(builder, out serviceUserInformation);

                            if (!exists)
                            {
                                // Otherwise the server login matching the logon's SID is
                                // preferred, with the account name as fallback when no login
                                // matches.
                                loginName = SqlPrincipalManager.GetExistingServerLoginNameBySid(connection, information);
                                loginName = !string.IsNullOrEmpty(loginName) ? loginName : information.AccountName;
                            }
                        }

                        if (!exists)
                        {
                            // _createLogOnFailure chooses the statement: true creates a user
                            // WITHOUT LOGIN, and false maps the user to the login of the same
                            // name. Quotes are doubled for the N'' literal and ']' for the
                            // bracketed name, so O'Brien is checked as N'O''Brien'. The IF NOT
                            // EXISTS skips creation when sysusers already has that name.
                            OnStatusMessageChanged(Resources.CreatingServiceAccountUser);
                            // attempt to directly add the machine account to avoid a sudden expiration of credentials.
                            // it will either grant access to the login or reveal information about why this failed.
                            using (var createServiceUserAccount = new SqlCommand(
                                string.Format(
                                    CultureInfo.InvariantCulture,
                                    _createLogOnFailure
                                        ? "IF NOT EXISTS (SELECT * FROM sysusers WHERE name = N'{0}')\nCREATE USER [{1}] WITHOUT LOGIN"
                                        : "IF NOT EXISTS (SELECT * FROM sysusers WHERE name = N'{0}')\nCREATE USER [{1}] FOR LOGIN [{1}]",
                                    loginName?.Replace("'", "''"),
                                    loginName?.Replace("]", "]]")),
                                connection))
                            {
                                createServiceUserAccount.ExecuteNonQuery();
                            }
                        }

                        // When no principal is known yet, the database principal whose SID equals
                        // the server SID of the login name is read.
                        if (serviceUserInformation == null)
                        {
                            using (SqlCommand cmd = new SqlCommand(
                                "SELECT TOP 1 [sid], [name] FROM [sys].[database_principals] WHERE sid = SUSER_SID(@pLoginName)",
                                connection))
                            {
                                cmd.Parameters.Add("@pLoginName", SqlDbType.NVarChar).Value = loginName;
                                serviceUserInformation = SqlPrincipalManager.GetSqlPrincipal(cmd);
                            }
                        }

                        // Role membership is added for the principal found above, passed on
                        // exactly as GetSqlPrincipal or IsExistingUser returned it.
                        OnStatusMessageChanged(Resources.SettingRoleMembership);
                        await RoleManager.AddRequiredApplicationRoleMembershipAsync(
                            connection,
                            serviceUserInformation,
                            cancellationToken).ConfigureAwait(false);
                    }
                    catch (IdentityNotMappedException exIdentity)
                    {
                        Trace
                            .Out()
                            .Error(exIdentity);
                    }
                    catch (SqlException exSql)
                    {
                        Trace
                            .Out()
                            .Error(exSql);
                        _hasServiceAccountSqlError = true;
                        throw;
                    }

                    Trace
                        .Out()
                        .Verbose("Finished creating service user and roles.");
                }
            }
        }

        /// <summary>
        /// Runs the pre-transaction action, then opens a connection enlisted in a serializable
        /// transaction whose timeout equals _timeout. On that connection it runs the install
        /// action, CommitVersionAsync and the commit. Role setup and post-commit actions follow
        /// only after a successful commit, each on its own connection, so a failure there leaves
        /// the committed schema in place. Connection, invalid-operation and SQL errors are wrapped
        /// as SchemaInstallerException; other exceptions pass through unchanged.
        /// </summary>
        private async Task TransactedInstallAsync(
            string connectionString,
            Func<CancellationToken, Task> preTransactedInstallAction,
            Func<SqlConnection, CancellationToken, Task> installAction,
            CancellationToken cancellationToken)
        {
            try
            {
                // Null actions are skipped, which is how Link runs only the commit and role steps.
                if (preTransactedInstallAction != null)
                {
                    await preTransactedInstallAction
                        .Invoke(cancellationToken)
                        .ConfigureAwait(false);
                }

                // Do all operations within a transaction which can be rolled back at a later stage
                using (var tx = TransactionFactory.CreateCommittableTransaction(
                    System.Transactions.IsolationLevel.Serializable,
                    TimeSpan.FromSeconds(_timeout)))
                using (var connection = new SqlConnection(connectionString))
                {
                    // Routes info messages raised by the install and commit scripts on this
                    // connection to the title, status and step events.
                    connection.InfoMessage += ConnectionInfoMessage;
                    await DatabaseState.AttemptOpenAsync(connection, cancellationToken)
                        .ConfigureAwait(false);

                    // Enlisting after opening ties every command on this connection to tx,
                    // including code resources, which read the enlisted transaction back in
                    // ExecuteSqlResourceAsync.
                    connection.EnlistTransaction(tx);

                    if (installAction != null)
                    {
                        await installAction
                            .Invoke(connection, cancellationToken)
                            .ConfigureAwait(false);
                    }

                    // Update system with new version
                    await CommitVersionAsync(connection, cancellationToken).ConfigureAwait(false);

                    // Commit changes
                    await tx.CommitAsync().ConfigureAwait(false);
                }

                // From here on the schema change is committed; later failures no longer undo it
                // through the transaction.
                Trace.Out().Information("Completed install transaction scope.");

                await SetupRoleUsersAsync(_configuration.ServiceConnectionString, cancellationToken)
                    .ConfigureAwait(false);

                // Perform post-commit execution (requires sufficient access to drops within a SP)
                await ExecutePostCommitActionsAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (ConnectionException exConnection)
            {
                Trace.Out().Error(exConnection, "Connection error during database install.");
                throw new SchemaInstallerException(Resources.DatabaseInstallationFailed, exConnection);
            }
            catch (InvalidOperationException exOperation)
            {
                Trace.Out().Error(exOperation, "Failed to commit the database installation.");
                throw new SchemaInstallerException(Resources.DatabaseInstallationFailed, exOperation);
            }
            catch (SqlException exSql)
            {
                Trace.Out().Error(exSql, "SQL or data conversion error. Failed to execute the installation.");
                throw new SchemaInstallerException(Resources.DatabaseInstallationFailed, exSql);
            }
        }

        #endregion
    }
}
