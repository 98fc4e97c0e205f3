/*
 * Entry point of the management command-line tool. Main hooks global handlers for unhandled and
 * unobserved exceptions and applies the interface language. It then parses the arguments into a
 * CommandLineRequest and prints the banner. Next it dispatches on the command to
 * CertificateOperations, AgentOperations, CloudSyncOperations, AgentCertificateManager or local
 * helpers, taking each one's named parameters from the request. The completion message is printed
 * only after the chosen operation returns without throwing. Exceptions are caught in three tiers:
 * argument errors, aggregate errors and everything else. Each tier prints messages to the console
 * instead of letting the exception escape Main.
 */
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.Management.Cli.Properties;
using MELRERO.Telemetry.Protect;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using static MELRERO.Management.Cli.Trace;

namespace MELRERO.Management.Cli
{
    using Console = System.Console;

    internal sealed class Program
    {
        #region Private static methods

        /// <summary>
        /// Handler for exceptions no catch block handled. It logs the exception object as critical,
        /// then prints the message and sends telemetry.
        /// </summary>
        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject can be a non-Exception object, in which case the cast gives null.
            var exception = e.ExceptionObject as Exception;
            Out().Critical(exception);
            // The console message and telemetry are skipped when the thrown object was not an
            // Exception; the critical log above still runs.
            if (exception != null)
            {
                Console.WriteLine(Resources.ErrorHeader);
                Console.WriteLine(exception.Message);
                TelemetryTracker.TraceFailure(exception, "CurrentDomainUnhandledException");
            }
        }

        /// <summary>
        /// Turns the "force" and "test" switches into a PkiOperationMode, defaulting to
        /// AskForConfirmation.
        /// </summary>
        private static PkiOperationMode GetOperationMode(CommandLineRequest commandRequest)
        {
            PkiOperationMode mode = PkiOperationMode.AskForConfirmation;
            // Only the switch's presence counts here: the mode changes whenever TryGetParameter
            // returns true, whatever bool it puts out.
            if (commandRequest.TryGetParameter<bool>("force", out bool isForce))
            {
                mode = PkiOperationMode.ForceAnyway;
            }
            // Checked after "force", so when both switches are given the result is Test.
            if (commandRequest.TryGetParameter<bool>("test", out isForce))
            {
                mode = PkiOperationMode.Test;
            }
            return mode;
        }

        private static async Task Main(string[] args)
        {
            var assembly = typeof(Program).Assembly;
            // Logs the assembly's location, file version and full name before any other work, so
            // every run's trace records which build ran.
            Out().Information("'{0}' is starting, version: {1}, full name: {2}.", assembly.Location, FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion, assembly.FullName);
            // The two handlers are attached before parsing, so failures from here on still reach
            // the trace log and telemetry.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskException;

            // Runs before parsing, so the parse error text and all later resource strings use the
            // applied language.
            ProtectCulture.ApplyInterfaceLanguage();
            // The callback receives the parser's error text, logs it as a warning and prints it
            // under the error header.
            var commandRequest = CommandLineRequest.Create(args, s =>
            {
                Out().Warning("Error parsing command line: {0}", s);
                Console.WriteLine(Resources.ErrorHeader);
                Console.WriteLine(s);
            });
            // A null request means parsing failed and the callback has already reported why, so
            // the program ends without the banner or usage text.
            if (commandRequest == null) return;

            Out().Information("Running command '{0}'.", commandRequest.Command);

            // The banner is printed only after a successful parse, before any command output.
            OutputFormat.Banner();
            // Each case calls CompleteMessage after its operation, so an exception skips the
            // completion text and goes to one of the catch blocks.
            try
            {
                switch (commandRequest.Command)
                {
                    case CommandType.Help:
                        {
                            OutputFormat.Usage();
                        }
                        break;

                    case CommandType.UnsupportedHelp:
                        {
                            OutputFormat.UnsupportedUsage();
                        }
                        break;

                    case CommandType.ConsoleInstallation:
                        {
                            string consoleId = commandRequest.GetParameter<string>("id");
                            // The thumbprint is optional: if it is absent, the out variable is
                            // null and is passed on as null.
                            commandRequest.TryGetParameter<string>("thumbprint", out string thumbprint);
                            // Operations get CancellationToken.None, so once started they cannot
                            // be cancelled from here.
                            await CertificateOperations.ConsoleInstallationAsync(consoleId, thumbprint, CancellationToken.None).ConfigureAwait(false);
                        }
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.CreateUserCertificate:
                        CertificateOperations.CreateUserCertificate();
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.RenewConsole:
                        await CertificateOperations.RenewConsoleAsync(CancellationToken.None).ConfigureAwait(false);
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.AcceptAgent:
                        CertificateOperations.AcceptAgent(commandRequest.GetParameter<string>("if"));
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.AcceptConsole:
                        await CertificateOperations.AcceptConsoleAsync(commandRequest.GetParameter<string>("if"), CancellationToken.None).ConfigureAwait(false);
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.RenewRoot:
                        // Root renewal and commit, and the three sub-authority cases below, get
                        // the mode from the force/test switches.
                        await CertificateOperations.RenewRootAsync(GetOperationMode(commandRequest), CancellationToken.None).ConfigureAwait(false);
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.CommitRoot:
                        await CertificateOperations.CommitPendingRootAsync(GetOperationMode(commandRequest), CancellationToken.None).ConfigureAwait(false);
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.IssueAgent:
                        CertificateOperations.IssueAgent(commandRequest.GetParameter<string>("if"), commandRequest.GetParameter<string>("of"));
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.IssueConsole:
                        CertificateOperations.IssueConsole(commandRequest.GetParameter<string>("if"), commandRequest.GetParameter<string>("of"));
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.RequestAgent:
                        CertificateOperations.RequestAgent(commandRequest.GetParameter<string>("id"), commandRequest.GetParameter<string>("of"));
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.RequestConsole:
                        // "reissue" is optional and counts as false when absent.
                        if (!commandRequest.TryGetParameter<bool>("reissue", out bool reissue))
                        {
                            reissue = false;
                        }
                        CertificateOperations.RequestConsole(commandRequest.GetParameter<string>("id"), commandRequest.GetParameter<string>("of"), reissue);
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.RequestSubAuthority:
                        await CertificateOperations.RequestSubAuthorityAsync(GetOperationMode(commandRequest), commandRequest.GetParameter<string>("of"), CancellationToken.None).ConfigureAwait(false);
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.AcceptSubAuthority:
                        await CertificateOperations.AcceptSubAuthorityAsync(GetOperationMode(commandRequest), commandRequest.GetParameter<string>("if"), CancellationToken.None).ConfigureAwait(false);
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.SelectSubAuthority:
                        await CertificateOperations.SelectSubAuthorityAsync(GetOperationMode(commandRequest), commandRequest.GetParameter<string>("thumbprint"), CancellationToken.None).ConfigureAwait(false);
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.OutputPolicy:
                        await AgentOperations.OutputPolicyAsync(commandRequest.GetParameter<string>("output_policy"), commandRequest.GetParameter<string>("of"), CancellationToken.None).ConfigureAwait(false);
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.AgentCheckin:
                        await AgentOperations.AgentCheckInAsync(commandRequest.GetParameter<string>("host")).ConfigureAwait(false);
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.AgentStatus:
                        await AgentOperations.ReportAgentStatusAsync(commandRequest.GetParameter<string>("host")).ConfigureAwait(false);
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.EngineStatus:
                        await AgentOperations.DisplayEngineStatusAsync(commandRequest.GetParameter<string>("host")).ConfigureAwait(false);
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.View:
                        View(commandRequest);
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.TestConsole:
                        TestConsoleConfiguration();
                        OutputFormat.CompleteMessage();
                        break;

                    case CommandType.GetAllActivationKeys:
                        {
                            // Every cloud activation-key case builds its own CloudSyncOperations
                            // from the required "user" and "password" parameters before calling
                            // the service.
                            var cloudSyncOperations = new CloudSyncOperations(commandRequest.GetParameter<string>("user"), commandRequest.GetParameter<MELRERO.Core.Security.SecureData>("password"));
                            // "rp" is read with GetOptionalParameter, so it may be absent while
                            // "user" and "password" are required.
                            await cloudSyncOperations.GetActivationKeysAsync(commandRequest.GetOptionalParameter<Uri>("rp")).ConfigureAwait(false);
                            OutputFormat.CompleteMessage();
                        }
                        break;

                    case CommandType.GetAllActivationKeyPolicies:
                        {
                            var cloudSyncOperations = new CloudSyncOperations(commandRequest.GetParameter<string>("user"), commandRequest.GetParameter<MELRERO.Core.Security.SecureData>("password"));
                            await cloudSyncOperations.GetActivationKeyPoliciesAsync(commandRequest.GetOptionalParameter<Uri>("rp")).ConfigureAwait(false);
                            OutputFormat.CompleteMessage();
                        }
                        break;

                    case CommandType.CreateActivationKey:
                        {
                            var cloudSyncOperations = new CloudSyncOperations(commandRequest.GetParameter<string>("user"), commandRequest.GetParameter<MELRERO.Core.Security.SecureData>("password"));
                            // Required parameters here are "count" (int), "policy_id" and
                            // "console_id" (Guid); "rp" and "additional_properties" are optional.
                            await cloudSyncOperations.CreateActivationKeyAsync(commandRequest.GetOptionalParameter<Uri>("rp"), commandRequest.GetParameter<int>("count"), commandRequest.GetParameter<Guid>("policy_id"), commandRequest.GetParameter<Guid>("console_id"), commandRequest.GetOptionalParameter<string>("additional_properties")).ConfigureAwait(false);
                            OutputFormat.CompleteMessage();
                        }
                        break;

                    case CommandType.DestroyActivationKey:
                        {
                            var cloudSyncOperations = new CloudSyncOperations(commandRequest.GetParameter<string>("user"), commandRequest.GetParameter<MELRERO.Core.Security.SecureData>("password"));
                            await cloudSyncOperations.DestroyActivationKeyAsync(commandRequest.GetOptionalParameter<Uri>("rp"), commandRequest.GetParameter<string>("ak")).ConfigureAwait(false);
                            OutputFormat.CompleteMessage();
                        }
                        break;

                    case CommandType.GetActivationKeyInfo:
                        {
                            var cloudSyncOperations = new CloudSyncOperations(commandRequest.GetParameter<string>("user"), commandRequest.GetParameter<MELRERO.Core.Security.SecureData>("password"));
                            await cloudSyncOperations.GetActivationKeyInfoAsync(commandRequest.GetOptionalParameter<Uri>("rp"), commandRequest.GetParameter<string>("ak")).ConfigureAwait(false);
                            OutputFormat.CompleteMessage();
                        }
                        break;

                    case CommandType.UnregisterConsole:
                        {
                            var cloudSyncOperations = new CloudSyncOperations(commandRequest.GetParameter<string>("user"), commandRequest.GetParameter<MELRERO.Core.Security.SecureData>("password"));
                            await cloudSyncOperations.UnregisterConsoleAsync(commandRequest.GetParameter<Guid>("console_id")).ConfigureAwait(false);
                            OutputFormat.CompleteMessage();
                        }
                        break;

                    case CommandType.ViewRegisteredConsoles:
                        {
                            var cloudSyncOperations = new CloudSyncOperations(commandRequest.GetParameter<string>("user"), commandRequest.GetParameter<MELRERO.Core.Security.SecureData>("password"));
                            await cloudSyncOperations.ShowRegisteredConsolesAsync().ConfigureAwait(false);
                            OutputFormat.CompleteMessage();
                        }
                        break;

                    case CommandType.SetCloudPollTime:
                        {
                            // Unlike the other cloud cases, this is a static call and takes no
                            // user or password, only the poll interval as a TimeSpan.
                            await CloudSyncOperations.SetCloudSyncPollTimeAsync(commandRequest.GetParameter<TimeSpan>("set_cloud_poll_time")).ConfigureAwait(false);
                            OutputFormat.CompleteMessage();
                        }
                        break;

                    case CommandType.RevokeTrust:
                        {
                            string certificateThumbprint = commandRequest.GetParameter<string>("thumbprint");
                            string storeName = commandRequest.GetParameter<string>("store_name");
                            await AgentCertificateManager.RevokeCertificateTrustAsync(certificateThumbprint, storeName, CancellationToken.None).ConfigureAwait(false);
                            OutputFormat.CompleteMessage();
                        }
                        break;

                    case CommandType.DistributeCertificate:
                        {
                            string certificateFile = commandRequest.GetParameter<string>("if");
                            string storeName = commandRequest.GetParameter<string>("store_name");
                            await AgentCertificateManager.DistributeCertificateAsync(certificateFile, storeName, CancellationToken.None).ConfigureAwait(false);
                            OutputFormat.CompleteMessage();
                        }
                        break;

                    default:
                        // A parsed command with no case here falls back to the usage text.
                        OutputFormat.Usage();
                        break;
                }
            }
            catch (ArgumentException ex)
            {
                // ArgumentException is caught first, so a missing or malformed parameter prints
                // its message followed by the usage text. This catch also takes
                // ArgumentNullException and ArgumentOutOfRangeException, since both derive from
                // it.
                Console.WriteLine(ex.Message + Environment.NewLine);
                OutputFormat.Usage();
            }
            catch (AggregateException ae)
            {
                // The aggregate is logged once as a whole, then each inner exception's message is
                // printed on its own.
                Out().Error(ae);
                foreach (Exception e in ae.InnerExceptions)
                {
                    Console.WriteLine(e.Message + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged and only its message is shown; usage is not printed.
                Out().Error(ex);
                Console.WriteLine(ex.Message + Environment.NewLine);
            }
        }

        /// <summary>
        /// Reached when a faulted Task's exception was never observed; it is logged as critical and
        /// sent to telemetry, with nothing printed to the console.
        /// </summary>
        private static void TaskSchedulerUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            Out().Critical(e.Exception);
            TelemetryTracker.TraceFailure(e.Exception, "TaskSchedulerUnobservedTaskException");
        }

        /// <summary>
        /// Runs the root, console-certificate and console-configuration validations. All three
        /// detail blocks are printed before a summary that lists the same results again.
        /// </summary>
        private static void TestConsoleConfiguration()
        {
            Console.WriteLine(Resources.CommandTestConsole);
            Console.WriteLine(Resources.OutputSeparator);
            // The three validation sets are kept in variables so that the summary walks the same
            // result sets as the details.
            var rootTestResults = MELRERO.CA.CertificateConfigurationValidator.ValidateRoot();
            WriteTestDetails(rootTestResults);
            var consoleTestResults = MELRERO.CA.CertificateConfigurationValidator.ValidateConsole();
            WriteTestDetails(consoleTestResults);
            var consoleValidationTest = ConsoleConfiguration.ValidateConfiguration();
            WriteTestDetails(consoleValidationTest);

            // The summary repeats each result's own string form, in the same order, without the
            // details.
            Console.WriteLine(Resources.SummaryHeader);
            Console.WriteLine(Resources.OutputSeparator);
            WriteTestSummary(rootTestResults);
            WriteTestSummary(consoleTestResults);
            WriteTestSummary(consoleValidationTest);
        }

        /// <summary>
        /// Prints the view header, shows the full output path when "of" is non-empty, then lets
        /// ConsoleConfiguration write the requested properties.
        /// </summary>
        private static void View(CommandLineRequest commandRequest)
        {
            Console.WriteLine(Resources.CommandView);
            // An empty or null "of" skips the path line, but the request is still passed on below.
            if (!string.IsNullOrEmpty(commandRequest.GetParameter<string>("of")))
            {
                OutputFormat.ShowPath(Resources.ArgumentOutputFile, commandRequest.GetParameter<string>("of"));
            }
            ConsoleConfiguration.DumpProperty(commandRequest);
        }

        /// <summary>
        /// For each result, prints its string form, the details header, its Details text and a
        /// separator.
        /// </summary>
        private static void WriteTestDetails(IEnumerable<MELRERO.CA.ValidationResult> validationTestResults)
        {
            foreach (var validationResult in validationTestResults)
            {
                Console.WriteLine(validationResult);
                Console.WriteLine(Resources.DetailsHeader);
                Console.WriteLine(validationResult.Details);
                Console.WriteLine(Resources.OutputSeparator);
            }
        }

        /// <summary>
        /// Prints only each result's string form, one line per result, for the summary section.
        /// </summary>
        private static void WriteTestSummary(IEnumerable<MELRERO.CA.ValidationResult> validationTestResults)
        {
            foreach (var validationResult in validationTestResults)
            {
                Console.WriteLine(validationResult);
            }
        }

        #endregion Private static methods
    }
}
