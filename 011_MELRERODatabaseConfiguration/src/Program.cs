using System;
using System.Configuration;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core.Cli;
using MELRERO.Licensing.Protect;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;
using System.Globalization;
using MELRERO.DatabaseConfiguration.Properties;

namespace MELRERO.DatabaseConfiguration
{
    /// <summary>
    /// Main installer class. This program is used to install and upgrade the product database.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The installer options, which are controlled by user input and exit codes.
        /// </summary>
        private static readonly InstallerOptions _parameters = new InstallerOptions();

        /// <summary>
        /// The return value, initialized to Error so that the program will report the error,
        /// should an unhandled exception be thrown.
        /// </summary>
        private static DbInstallStatus _returnCode = DbInstallStatus.Error;

        private static Argument[] ArgumentDefinitions => new[]
        {
            new Argument("consoleId", ConsoleIdOptionDelegate),
            new Argument("sqlExpress", SqlExpressOptionDelegate),
            new Argument("timeout", TimeoutOptionDelegate),
            new Argument("quiet", QuietInstallOptionDelegate),
            new Argument("basic", BasicOptionDelegate),
            new Argument("upgrade", UpgradeOptionDelegate),
            new Argument("createNew", CreateNewOptionDelegate),
            new Argument("overwrite", OverwriteOptionDelegate),
            new Argument("dbName", DbNameOptionDelegate),
            new Argument("sqlServer", SqlServerOptionDelegate),
            new Argument("language", LanguageOptionDelegate)
        };

        internal static bool IsDebugMode =>
#if DEBUG
            true;
#else
            false;
#endif

        /// <summary>
        /// Handles the current <see cref="Application.ThreadException"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private static void ApplicationThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            var ex = e.Exception;

            Trace.Error(ex);

            TaskDialog.ShowStandardButtons(
                null,
                Resources.DatabaseInstallationError,
                Resources.CriticalError,
                string.Empty,
                new[] { TaskDialogButtons.Ok },
                TaskDialogIcon.Error);

            _returnCode = DbInstallStatus.Error;
        }

        private static string BasicOptionDelegate()
        {
            _parameters.IsBasicInstall = true;
            return string.Empty;
        }

        private static string ConsoleIdOptionDelegate(string val)
        {
            _parameters.ConsoleUniqueId = val;
            return val;
        }

        private static string CreateNewOptionDelegate()
        {
            _parameters.CreateNew = true;
            return string.Empty;
        }

        /// <summary>
        /// Handles the current <see cref="AppDomain.UnhandledException"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject is Exception ex)
            {
                Trace.Critical(ex);
                TelemetryTracker.TraceFailure(ex, nameof(CurrentDomainUnhandledException));
            }

            _returnCode = DbInstallStatus.Error;
        }

        private static string DbNameOptionDelegate(string val)
        {
            _parameters.DatabaseName = val;
            return val;
        }

        /// <summary>
        /// Show the installation wizard.
        /// </summary>
        /// <returns />
        private static DbInstallStatus InstallInteractive()
        {
            using (Trace.Operation(nameof(InstallInteractive)))
            {
                STForm.BindHelpPresenter(helpIndex => StateEventAggregator.Publish(new ShowHelpMessage(helpIndex)));
                STUserLookAndFeel.ApplyGraphicsSettings();
                STUserLookAndFeel.ApplyVisualStyle(SelectSavedStyle());
                StateEventAggregator.InitDefault();

                using (var setup = new DatabaseSetup(_parameters))
                {
                    Application.Run(setup);
                    return setup.InstallStatus;
                }
            }
        }

        /// <summary>
        /// Install the database with the command line options.
        /// </summary>
        /// <returns />
        private static async Task<DbInstallStatus> InstallUnAttendedAsync()
        {
            using (Trace.Operation(nameof(InstallUnAttendedAsync)))
            {
                var installer = new UnattendedInstaller(_parameters);
                return (await installer.InstallAsync().ConfigureAwait(false));
            }
        }

        private static string LanguageOptionDelegate(string language)
        {
            try
            {
                var cultureInfo = int.TryParse(language, out var lcid) ? CultureInfo.GetCultureInfo(lcid) : CultureInfo.GetCultureInfo(language);
                ProtectCulture.OverwriteInterfaceLanguage(cultureInfo);
            }
            catch (CultureNotFoundException)
            {
                Trace.Warning("Invalid culture '{0}' specified.", language);
            }

            return string.Empty;
        }

        /// <summary>
        /// Program main entry point.
        /// </summary>
        /// <param name="args">The arguments displayed from installer.</param>
        /// <returns>A database installer return code.</returns>
        [STAThread]
        private static int Main(string[] args)
        {
            var assembly = typeof(Program).Assembly;
            Trace.Information("'{0}' is starting, version: {1}, full name: {2}.",
                assembly.Location, System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion, assembly.FullName);

            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskException;

            //
            // Add the event handler for handling UI thread exceptions to the event.
            //
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += ApplicationThreadException;

            ProtectCulture.ApplyInterfaceLanguage();

            if (!IsDebugMode)
            {
                using (var identity = System.Security.Principal.WindowsIdentity.GetCurrent())
                {
                    var principal = new System.Security.Principal.WindowsPrincipal(identity);

                    if (!principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator))
                    {
                        TaskDialog.ShowStandardButtons(
                            null,
                            Resources.DatabaseInstallationError,
                            Resources.NoAccessGranted,
                            string.Empty,
                            new[] { TaskDialogButtons.Ok },
                            TaskDialogIcon.Error);

                        return 2;
                    }
                }
            }

            try
            {
                Trace.Information("Database installation wizard started.");

                foreach (var arg in args)
                {
                    Trace.Information("Argument to the DB installation wizard: {0}", arg);
                }

                var parser = new ArgumentParser(ArgumentDefinitions, args);

                if (parser.ArgumentErrorsFound)
                {
                    Trace.Error(
                        "Invalid command line argument(s): {0}",
                        parser.ArgumentMessages);

                    if (!_parameters.IsQuietInstall)
                    {
                        MessageBox.Show(
                            Resources.CommandLineUsage,
                            Resources.DatabaseSetupTool);
                    }

                    Environment.Exit(1);
                }

                _parameters.LicenseThumbprint = MELRERO.Licensing.Protect.Licensing.GetLicenseThumbprint();
                _returnCode = _parameters.IsQuietInstall ? InstallUnAttendedAsync().Result : InstallInteractive();

                Trace.Information("Database installation complete.");
            }
            catch (ArgumentException ex)
            {
                Trace.Error(ex, "Invalid arguments provided.");
                _returnCode = DbInstallStatus.Error;
            }
            catch (ConfigurationErrorsException ex)
            {
                Trace.Error(ex, "Invalid application configuration.");
                _returnCode = DbInstallStatus.Error;
            }

            // Quiet interactive installation should not treat integrated RDB as an error.
            if (_returnCode == DbInstallStatus.IntegratedSecurityRemoteDb)
            {
                _returnCode = DbInstallStatus.Ok;
            }

            return (int)_returnCode;
        }

        private static string OverwriteOptionDelegate()
        {
            _parameters.OverwriteExisting = true;
            return string.Empty;
        }

        private static string QuietInstallOptionDelegate()
        {
            _parameters.IsQuietInstall = true;
            return string.Empty;
        }

        private static VisualStyle SelectSavedStyle()
        {
            //// Pick a style, and a pallete.
            var style = VisualStyleController.GetStyle(PropertiesController.Style);

            if (!string.IsNullOrEmpty(PropertiesController.StylePalette))
            {
                style.Palette = PropertiesController.StylePalette;
            }

            style.CompactUI = PropertiesController.CompactUIMode;

            return style;
        }

        private static string SqlExpressOptionDelegate()
        {
            _parameters.UseSqlExpress = true;
            return string.Empty;
        }

        private static string SqlServerOptionDelegate(string val)
        {
            _parameters.SqlServerName = val;
            return val;
        }

        private static void TaskSchedulerUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            Trace.Critical(e.Exception);
            TelemetryTracker.TraceFailure(e.Exception, nameof(TaskSchedulerUnobservedTaskException));
        }

        private static string TimeoutOptionDelegate(string val)
        {
            if (int.TryParse(val, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out var parsed))
            {
                _parameters.Timeout = TimeSpan.FromMinutes(parsed);
            }

            return val;
        }

        private static string UpgradeOptionDelegate()
        {
            _parameters.IsUpgrade = true;
            return string.Empty;
        }
    }
}
