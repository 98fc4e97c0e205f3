/*
 * Runs a database install, upgrade or link with no user interface. A connection string is
 * assembled from the stored configuration with the command-line options laid over it, and
 * ConnectionValidator probes the target. Unsupported or conflicting cases are traced and end early
 * with DbInstallStatus.Error. Otherwise an InstallerConfiguration built from the probe drives
 * DatabaseInstallerController, and CommitAsync follows only a completed install.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Branding;
using MELRERO.Data.SchemaInstaller;
using InstallType = MELRERO.BusinessObjects.InstallType;

namespace MELRERO.DatabaseConfiguration
{
    /// <summary>
    /// Installs, upgrades or links the database from the command line options alone, without any
    /// window; the result becomes the process exit code.
    /// </summary>
    internal sealed class UnattendedInstaller
    {
        private const string SqlExpressInstanceName = "SQLEXPRESS";

        private readonly InstallerOptions _options;

        internal UnattendedInstaller(InstallerOptions options)
        {
            _options = options ?? throw new ArgumentNullException(nameof(options));
        }

        internal async Task<DbInstallStatus> InstallAsync()
        {
            // The stored connection is the starting point, so an upgrade needs no server or
            // database on the command line; options given there win.
            var builder = new SqlConnectionStringBuilder(ConfigurationManager.IsNewInstall
                ? ConfigurationManager.NewConnectionString()
                : ConfigurationManager.ExistingUserConnection);
            // Server precedence is an explicit server name first, then the local SQL Express
            // instance when requested or when the stored string names no server; otherwise the
            // stored server stays.
            if (!string.IsNullOrEmpty(_options.SqlServerName))
            {
                builder.DataSource = _options.SqlServerName;
            }
            else if (_options.UseSqlExpress || string.IsNullOrEmpty(builder.DataSource))
            {
                // For a machine named BUILD01 this gives BUILD01\SQLEXPRESS.
                builder.DataSource = Environment.MachineName + @"\" + SqlExpressInstanceName;
            }

            // Database precedence is the option first, then the stored catalog, then the branded
            // default name.
            if (!string.IsNullOrEmpty(_options.DatabaseName))
            {
                builder.InitialCatalog = _options.DatabaseName;
            }
            else if (string.IsNullOrEmpty(builder.InitialCatalog))
            {
                builder.InitialCatalog = Branded.DefaultDatabaseName;
            }

            // Without stored credentials the tool, run by the installer as an administrator,
            // connects with the Windows account, and so does the service.
            if (string.IsNullOrEmpty(builder.UserID))
            {
                builder.IntegratedSecurity = true;
            }

            var sqlConnectionString = builder.ConnectionString;
            // The service keeps its own stored connection when one exists; otherwise it shares the
            // tool's string.
            var serviceConnectionString = string.IsNullOrEmpty(ConfigurationManager.ExistingServiceConnection)
                ? sqlConnectionString
                : ConfigurationManager.ExistingServiceConnection;

            // CreateNew outranks IsUpgrade, so passing both creates; passing neither links an
            // existing database.
            var requested = _options.CreateNew ? InstallType.Create
                : _options.IsUpgrade ? InstallType.UpgradeSql
                : InstallType.LinkExistingDb;
            Trace.Out().Information("Unattended {0} of database '{1}' on '{2}'.", requested, builder.InitialCatalog, builder.DataSource);

            var state = await ConnectionValidator.QueryConnectionStateAsync(sqlConnectionString, 0, requested, CancellationToken.None)
                .ConfigureAwait(false);
            // A connection failure is traced and ends the run before anything is checked or
            // changed.
            if (state.ConnectionError != null)
            {
                Trace.Out().Error(state.ConnectionError);
                return DbInstallStatus.Error;
            }

            // When creating, the existing database's own support is not checked; the next check
            // and the drop flag decide what happens to it.
            if (!state.IsSupportedSqlServer || (state.IsExistingDatabase && !_options.CreateNew && !state.IsSupportedApplicationDatabase))
            {
                Trace.Out().Error("The server or the database '{0}' on '{1}' is not supported ({2}).", builder.InitialCatalog, builder.DataSource, state.SupportedInstallType);
                return DbInstallStatus.Error;
            }

            // Together with DropExistingDatabase below, an existing database is dropped only when
            // both create and overwrite were passed.
            if (state.IsExistingDatabase && _options.CreateNew && !_options.OverwriteExisting)
            {
                Trace.Out().Error("The database '{0}' exists on '{1}'; pass overwrite to replace it.", builder.InitialCatalog, builder.DataSource);
                return DbInstallStatus.Error;
            }

            // The version and the schema install type come from the probed state, not from the
            // requested type.
            var configuration = new InstallerConfiguration(
                sqlConnectionString,
                builder.InitialCatalog,
                state.ApplicationDatabaseVersion,
                DatabaseInstallerController.ConvertToSchemaInstallerInstallType(state))
            {
                DropExistingDatabase = _options.CreateNew && _options.OverwriteExisting,
                Timeout = _options.Timeout,
                ServiceConnectionString = serviceConnectionString
            };

            var controller = new DatabaseInstallerController(configuration, state, _options.ConsoleUniqueId, _options.LicenseThumbprint);
            await controller.InstallAsync(CancellationToken.None).ConfigureAwait(false);
            // When the controller kept no exception, a generic one is traced so the log still
            // records the failure.
            if (!controller.CompletedSuccessfully)
            {
                Trace.Out().Error(controller.InstallerException ?? new InvalidOperationException("The database installation did not complete."));
                return DbInstallStatus.Error;
            }

            // Runs only after a completed install, with the same two connection strings built
            // above.
            await DatabaseInstallerController.CommitAsync(sqlConnectionString, serviceConnectionString, ConfigurationManager.CommandTimeout)
                .ConfigureAwait(false);

            // A remote database reached with the service's integrated account still needs that
            // account granted on the server, which Program reports as success.
            return controller.IsRemoteDatabaseWithIntegratedServiceAuthentication
                ? DbInstallStatus.IntegratedSecurityRemoteDb
                : DbInstallStatus.Succeeded;
        }
    }
}
