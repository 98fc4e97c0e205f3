/*
 * Drives the database setup screens. It holds the installer options, the connection settings bound
 * from the UI and the last detected DatabaseState, and most of its properties forward to these.
 * GetDatabaseConnectionStateAsync turns a connection into a DatabaseState. DoInstall builds the
 * schema installer configuration and a new DatabaseInstallerController and shows the progress
 * form, InstallAsync runs that controller, and SaveDatabaseConfigurationAsync commits the settings
 * and restarts the console service. Properties that read _state or _controller without a null
 * check throw until Bind or DoInstall has run; those using ?. fall back to defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraSplashScreen;
using MELRERO.Branding;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Data;
using MELRERO.Data.SchemaInstaller;
using InstallType = MELRERO.BusinessObjects.InstallType;
using MELRERO.Data.Sql;
using MELRERO.DatabaseConfiguration.Properties;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.DatabaseConfiguration
{
    internal sealed class DatabaseInstallerPresenter
    {
        private readonly InstallerOptions _options;
        private const string UpgradeArg = "upgrade";
        private DatabaseConnectionConfiguration _connectionConfiguration;
        private DatabaseInstallerController _controller;
        private DatabaseState _state;
        /// <summary>
        /// Stays Error until SaveDatabaseConfigurationAsync records a successful install or a
        /// caller sets it.
        /// </summary>
        private DbInstallStatus _installStatus = DbInstallStatus.Error;

        /// <summary>
        /// On a new install ConfigurationManager returns empty strings, so the initial
        /// configuration has no server and no credentials.
        /// </summary>
        internal DatabaseInstallerPresenter(InstallerOptions options)
        {
            _options = options;
            _connectionConfiguration = new DatabaseConnectionConfiguration(
                new SqlConnectionStringBuilder(ConfigurationManager.ExistingUserConnection),
                ConfigurationManager.ExistingServiceConnection);
        }

        internal DbUserRole AccessRole => _state.AccessRole;

        internal Version ApplicationDatabaseVersion => _state.ApplicationDatabaseVersion;

        internal bool CompletedSuccessfully => _controller.CompletedSuccessfully;

        internal Exception ConnectionError => _state.ConnectionError;

        internal DatabaseState ConnectionState => _state;

        internal string ConsoleUniqueId => _options.ConsoleUniqueId;
        internal DatabaseInstallerController Controller => _controller;

        internal bool CreateMachineAccountLogOnFailure => _controller?.CreateMachineAccountLogOnFailure ?? false;

        internal string DatabaseName => _connectionConfiguration.DatabaseName;

        internal DatabaseState DatabaseState => _state;

        internal bool HasServiceAccountSqlError => _controller.HasServiceAccountSqlError;

        internal Exception InstallerException => _controller?.InstallerException;

        internal DbInstallStatus InstallStatus
        {
            get => _installStatus;
            set => _installStatus = value;
        }

        internal bool IsBasicInstall => _options.IsBasicInstall;
        internal bool IsExistingDatabase => _state.IsExistingDatabase;

        internal bool IsRemoteDatabaseWithIntegratedServiceAuthentication =>
            _controller.IsRemoteDatabaseWithIntegratedServiceAuthentication;

        internal bool IsSupportContactUpdateException => _controller.IsSupportContactUpdateException;

        internal bool IsSupportedApplicationDatabase => _state.IsSupportedApplicationDatabase;

        internal bool IsSupportedSqlServer => _state.IsSupportedSqlServer;

        internal byte[] LicenseThumbprint => _options.LicenseThumbprint;

        /// <summary>
        /// Any non-empty console unique ID counts as a Windows installer run, and
        /// SaveDatabaseConfigurationAsync then skips restarting the console service.
        /// </summary>
        internal bool RunFromWindowsInstaller => !string.IsNullOrEmpty(ConsoleUniqueId);

        internal string ServerInstance => _connectionConfiguration.ServerInstance;

        internal string ServiceConnectionString => _connectionConfiguration.ServiceConnectionString;

        internal string SqlConnectionString => _connectionConfiguration.SqlConnectionString;

        /// <summary>
        /// Wraps the options' non-nullable value, so here it always has a value: five minutes
        /// unless set.
        /// </summary>
        internal TimeSpan? Timeout => _options.Timeout;

        internal bool UseSqlExpress => _options.UseSqlExpress;

        /// <summary>
        /// Enumeration runs through ThreadingExtensions.Run with the token, and the names are
        /// sorted with LogicalStringComparer. Any exception, including cancellation, is logged and
        /// leaves the result as an empty list, so callers cannot tell "none found" from "failed".
        /// Only the inner exception's message is logged, which is blank when there is none.
        /// </summary>
        public static async Task<IReadOnlyList<string>> FindSqlServerAsync(
            SqlServerLocations serverLocations, CancellationToken cancellationToken)
        {
            Trace.Out().Information("starting {0} sql server enumeration", serverLocations.ToString("G"));

            IReadOnlyList<string> servers = Array.Empty<string>();
            try
            {
                var result = await ThreadingExtensions.Run<SqlServerLocations, IReadOnlyList<string>>(
                        SqlServerEnumerator.EnumerateSqlServers, serverLocations, cancellationToken)
                    .ConfigureAwait(false);
                servers = result.OrderBy(p => p, LogicalStringComparer.Default).ToArray();
            }
            catch (Exception ex)
            {
                Trace.Out().Error(
                    "Failed to connect to the database instance and enumerate databases: {0}.", ex.InnerException?.Message);
            }

            return servers;
        }

        internal void Bind(DatabaseState databaseState) => _state = databaseState;

        internal void Bind(DatabaseConnectionConfiguration connectionConfiguration) =>
            _connectionConfiguration = connectionConfiguration;

        /// <summary>
        /// Relies on Bind having supplied the state and connection settings. Each call replaces
        /// _controller, so the status properties afterwards describe only this run. The progress
        /// form receives this presenter and the cancellation source. The method returns the form's
        /// ShouldAutoClose once the form closes, and any failure is logged and rethrown.
        /// </summary>
        internal bool DoInstall(IWin32Window owner, bool dropExisting, CancellationTokenSource cancellationTokenSource)
        {
            Trace.Out().Information("installing...");

            try
            {
                const MELRERO.Data.SchemaInstaller.InstallType fromSqlConfig =
                    MELRERO.Data.SchemaInstaller.InstallType.UnknownSqlConfig;

                var installType = DatabaseInstallerController.ConvertToSchemaInstallerInstallType(DatabaseState);
                var schemaInstallerConfig = new InstallerConfiguration(
                    SqlConnectionString,
                    DatabaseName,
                    ApplicationDatabaseVersion,
                    installType);

                // The password is masked before logging; the other fields are logged as they are.
                Trace.Out().Information("Install config: {0}, {1}, {2}, {3}",
                    HidePassword(schemaInstallerConfig.ConnectionString),
                    schemaInstallerConfig.DatabaseName,
                    schemaInstallerConfig.ExistingVersion,
                    schemaInstallerConfig.InstallType);

                // Only an existing database whose install type is not UnknownSqlConfig prompts the
                // user about terminating active connections. Otherwise TerminateConnections is
                // left as constructed.
                if (IsExistingDatabase && installType != fromSqlConfig)
                {
                    schemaInstallerConfig.TerminateConnections =
                        ActiveConnectionPresenter.GetActiveConnectionsChoice(owner, SqlConnectionString);
                }

                schemaInstallerConfig.DropExistingDatabase = dropExisting;
                schemaInstallerConfig.Timeout = Timeout;
                schemaInstallerConfig.ServiceConnectionString = ServiceConnectionString;

                _controller = new DatabaseInstallerController(schemaInstallerConfig,
                    DatabaseState,
                    ConsoleUniqueId,
                    LicenseThumbprint);

                // ShowDialog blocks until the form closes, so the form is disposed only after the
                // install UI is finished.
                using (var progressForm = new DatabaseSetupProgressForm(this, cancellationTokenSource))
                {
                    progressForm.ShowDialog(owner);
                    return progressForm.ShouldAutoClose;
                }
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns zero while no state is bound.
        /// </summary>
        internal int GetConnectionAttempts() => _state?.ConnectionAttempts ?? 0;

        /// <summary>
        /// Returns the state of the database provided in the supplied connection string.
        /// </summary>
        /// <param name="installTypeRequested"> The type of install being performed, as selected in the database configuration screen. </param>
        /// <param name="cancellationToken">
        /// Pass <see cref="CancellationToken.None"/> if not needed.
        /// </param>
        /// <returns>
        /// The detected <see cref="DatabaseState"/>, carrying the connection error if one occurred.
        /// </returns>
        internal async Task<DatabaseState> GetDatabaseConnectionStateAsync(
            Form owner, InstallType installTypeRequested, CancellationToken cancellationToken)
        {
            // A requested type other than Create, UpgradeSql or LinkExistingDb falls through to
            // the final UpgradeSql calculation, unless an earlier check returns first.
            var createNew = installTypeRequested == InstallType.Create;
            var upgrade = installTypeRequested == InstallType.UpgradeSql;
            var linkOrUpgrade = installTypeRequested == InstallType.LinkExistingDb || upgrade;
            // Basic installs never show the wait form here.
            var showConnectingSplash = !IsBasicInstall;

            using (Trace.Out().Operation(nameof(GetDatabaseConnectionStateAsync)))
            {
                try
                {
                    if (showConnectingSplash)
                    {
                        // A wait form that is already visible is reused rather than reopened. The
                        // finally block still closes it whenever showConnectingSplash is true.
                        var splashIsNotVisible = SplashScreenManager.Default == null ||
                            !SplashScreenManager.Default.IsSplashFormVisible;
                        if (splashIsNotVisible)
                        {
                            SplashScreenManager.ShowForm(owner, typeof(BasicWaitForm), false, false);
                            SplashScreenManager.Default.SetWaitFormCaption(Resources.VerifyingSQLServerVersion);
                            SplashScreenManager.Default.SetWaitFormDescription(string.Empty);
                            SplashScreenManager.Default.SendCommand(WaitFormCommand.SetProgress, null);
                        }
                    }

                    var sqlConfig = SqlConnectionString;
                    var serviceConfig = ServiceConnectionString;

                    // ConfigureAwait(true) resumes on the captured context, the same one that
                    // opened the wait form that is closed in finally.
                    var connectionState = await ConnectionValidator.QueryConnectionStateAsync(
                            sqlConfig, GetConnectionAttempts(), installTypeRequested, cancellationToken)
                        .ConfigureAwait(true);

                    // A rejected login always returns here. During an upgrade, any connection
                    // error also returns here. The detected state is returned unchanged so its
                    // error can be shown.
                    var hasSqlAuthenticationIssues = connectionState.ConnectionError != null &&
                        (connectionState.ConnectionError is InvalidLoginException || upgrade);
                    if (hasSqlAuthenticationIssues)
                    {
                        return connectionState;
                    }

                    // A state with no SQL Server version also fails this check, because
                    // IsSupportedSqlServerVersion treats null as unsupported. The result keeps the
                    // detected versions and attempt count but carries a Server error with the User
                    // role.
                    if (!connectionState.IsSupportedSqlServer)
                    {
                        return new DatabaseState(new DbInstallStateException(
                                string.Format(CultureInfo.CurrentCulture,
                                    Resources.DatabaseServerVersionIsNotSupported_1, ServerInstance),
                                DbConfigurationElement.Server),
                            DbUserRole.User,
                            connectionState);
                    }

                    // && binds tighter than ||. So a create request, or a link or upgrade against
                    // a database that does not exist, is checked as a create.
                    if (createNew || linkOrUpgrade && !connectionState.IsExistingDatabase)
                    {
                        return CalculateDatabaseState(serviceConfig, sqlConfig, connectionState, InstallType.Create);
                    }

                    // Only existing databases reach this check. One with no schema version, or a
                    // version below the minimum upgrade version, is rejected as a Database error
                    // that names that minimum.
                    if (linkOrUpgrade && !connectionState.IsSupportedApplicationDatabase)
                    {
                        return new DatabaseState(
                            new DbInstallStateException(
                                string.Format(CultureInfo.CurrentCulture,
                                    Resources.UnsupportedUpgradeVersion_1,
                                    DatabaseState.MinimumApplicationVersion),
                                DbConfigurationElement.Database),
                            DbUserRole.User,
                            connectionState);
                    }

                    // A link or upgrade on a supported existing database, and any other requested
                    // type, is checked as UpgradeSql.
                    return CalculateDatabaseState(serviceConfig, sqlConfig, connectionState, InstallType.UpgradeSql);
                }
                finally
                {
                    if (showConnectingSplash)
                    {
                        SplashScreenManager.CloseForm(false);
                    }
                }
            }
        }

        /// <summary>
        /// Task.Run is given CancellationToken.None so the work always starts; only the controller
        /// sees the caller's token. The returned task is unwrapped and completes when
        /// StartInstallationAsync completes.
        /// </summary>
        internal Task InstallAsync(Action onInstallComplete, CancellationToken cancellationToken)
        {
            return Task.Run(()=>_controller.StartInstallationAsync(onInstallComplete, cancellationToken), CancellationToken.None);
        }

        /// <summary>
        /// False both before DoInstall has run and after a failed install.
        /// </summary>
        internal bool IsSuccessfulInstall() => _controller?.CompletedSuccessfully ?? false;

        internal void ResetConnectionAttempts()
        {
            if (_state != null)
            {
                _state.ConnectionAttempts = 0;
            }
        }

        /// <summary>
        /// On success the status is set, and the settings are committed with the command timeout
        /// read at startup rather than the installer timeout. A failed machine-account login shows
        /// an error and returns false without changing the status. Any other failure writes nothing
        /// but still goes on to the service restart and returns true.
        /// </summary>
        internal async Task<bool> SaveDatabaseConfigurationAsync(Form owner)
        {
            if (IsSuccessfulInstall())
            {
                // A remote database with integrated service authentication is recorded as a
                // delayed commit.
                InstallStatus = IsRemoteDatabaseWithIntegratedServiceAuthentication
                    ? DbInstallStatus.SucceededWithDelayedCommit
                    : DbInstallStatus.Succeeded;

                await DatabaseInstallerController.CommitAsync(
                    SqlConnectionString, ServiceConnectionString, ConfigurationManager.CommandTimeout)
                    .ConfigureAwait(true);

                Trace.Out().Verbose("Configuration file written. Database installer finished successfully.");
            }
            else if (CreateMachineAccountLogOnFailure)
            {
                STMessageBox.ShowError(owner,
                    string.Format(CultureInfo.CurrentCulture, Resources.FailedSQLLoginCreateWarning_1,
                        Environment.NewLine),
                    Resources.DatabaseConnection);

                return false;
            }

            // The restart passes the "upgrade" argument. The wait form is closed in finally even
            // if the restart throws, and that exception then propagates.
            if (!RunFromWindowsInstaller && !Program.IsDebugMode)
            {
                // Restart service to ensure service is using up to date database configuration settings.
                SplashScreenManager.ShowForm(owner, typeof(BasicWaitForm), false, false);
                try
                {
                    SplashScreenManager.Default.SetWaitFormCaption(
                        string.Format(CultureInfo.CurrentCulture, Resources.RestartingConsoleService_1,
                            Branded.ConsoleServiceDisplayName));
                    SplashScreenManager.Default.SetWaitFormDescription(Resources.Waiting);
                    SplashScreenManager.Default.SendCommand(WaitFormCommand.SetProgress, null);

                    await ConsoleServiceController.RestartAsync(StateEventAggregator.Default, new[] { UpgradeArg })
                        .ConfigureAwait(true);
                }
                finally
                {
                    SplashScreenManager.CloseForm(false);
                }
            }

            return true;
        }

        /// <summary>
        /// Determines the <see cref="DatabaseState"/> for the given <see cref="InstallType"/>.
        /// </summary>
        /// <param name="serviceConnectionString">
        /// The connection information for the Service account.
        /// </param>
        /// <param name="connectionString">
        /// The connection information for SQL Server login authentication.
        /// </param>
        private static DatabaseState CalculateDatabaseState(
            string serviceConnectionString,
            string connectionString,
            DatabaseState connectionState,
            InstallType installType)
        {
            // The service login is checked first. If it fails, the result carries only that error,
            // the Service role and the attempt count, and the detected versions are dropped.
            // Otherwise VerifyRequiredPermission decides the state for the given install type.
            if (!ConnectionValidator.IsValidSqlLogin(
                serviceConnectionString, connectionString, out var serviceConnectionError))
            {
                return new DatabaseState(serviceConnectionError, DbUserRole.Service, connectionState.ConnectionAttempts);
            }

            var databaseState = ConnectionValidator.VerifyRequiredPermission(
                connectionState, installType, connectionString, serviceConnectionString);

            return databaseState;
        }

        /// <summary>
        /// Used only for logging. A password is replaced with asterisks, and a string the builder
        /// cannot parse yields an empty string instead of throwing ArgumentException.
        /// </summary>
        private static string HidePassword(string connectionString)
        {
            try
            {
                var builder = new SqlConnectionStringBuilder(connectionString);
                if (!string.IsNullOrEmpty(builder.Password))
                {
                    builder.Password = "*****";
                }

                return builder.ConnectionString;
            }
            catch (ArgumentException)
            {
                return string.Empty;
            }
        }
    }
}
