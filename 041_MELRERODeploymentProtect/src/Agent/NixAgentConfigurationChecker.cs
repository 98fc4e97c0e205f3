/*
 * Runs a configuration-check shell script on a Unix host over SSH and turns its outcome into a
 * ConfigurationCheckerResult. The public entry point opens command and copy sessions for the
 * machine. The check then makes a new directory under /tmp, uploads the script there and runs it
 * with sh, passing the console's certificate names with the services port and a per-command
 * timeout. The directory is removed once it has been created, whatever the outcome. Script output
 * is gathered into a per-call instance, so separate checks never share a buffer.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using System.Threading;

using MELRERO.BusinessObjects.Configuration;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Net.Ssh;

namespace MELRERO.Deployment.Protect.Agent
{
    public sealed class NixAgentConfigurationChecker
    {
        /// <summary>
        /// Both timeouts are looked up once at type initialisation, with fallback values of 120 and
        /// 300 seconds passed to the lookup. The per-command one bounds mkdir and rm and is handed
        /// to the script; the overall one bounds the upload and the script run.
        /// </summary>
        private static readonly TimeSpan IndividualCommandTimeout = TimeSpan.FromSeconds(Convert.ToInt32(RegistryConfigurationSettings.FindValue(
                    ConfigurationLevel.MachineAndUser, false, "LinuxConfigurationCheckIndividualCommandTimeoutSeconds", 120)));

        private static readonly TimeSpan OverallTimeout = TimeSpan.FromSeconds(Convert.ToInt32(RegistryConfigurationSettings.FindValue(
                    ConfigurationLevel.MachineAndUser, false, "LinuxConfigurationCheckTimeoutOverallSeconds", 300)));
        private readonly StringBuilder _scriptResponse = new StringBuilder(128);

        #region Constructors

        private NixAgentConfigurationChecker()
        {
        }

        #endregion

        #region Properties

        private String ScriptResponse
        {
            get { return _scriptResponse.ToString(); }
        }

        #endregion

        #region Public Methods

        public static ConfigurationCheckerResult TestConfiguration(String scriptPath, String machineName,
            Credential credential, CancellationToken cancellationToken)
        {
            var connectionConfiguration = new ConnectionConfiguration(machineName, credential);
            // Both sessions use the same host and credential and are disposed when the check
            // returns, after the remote directory has been removed.
            using (var sexec = new Sexec(connectionConfiguration))
            using (var scp = new Scp(connectionConfiguration))
            {
                return TestConfiguration(scriptPath, scp, sexec, cancellationToken);
            }
        }

        #endregion

        #region Non-public Methods

        internal static ConfigurationCheckerResult TestConfiguration(String scriptPath, Scp scp, Sexec sexec,
            CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(scriptPath, "scriptPath");
            Argument.NotNull(scp, "scp");
            Argument.NotNull(sexec, "sexec");

            var instance = new NixAgentConfigurationChecker();
            String hostname = sexec.HostnameOrAddress;
            // Format N writes the Guid as 32 hex digits without hyphens, giving a fresh directory
            // name for each call.
            String remoteDirectory = String.Format(CultureInfo.InvariantCulture, "/tmp/{0:N}", Guid.NewGuid());
            Boolean directoryCreated = false;
            try
            {
                // The script is placed by its file name in a new directory under /tmp that only the
                // connecting user can access, and the directory is removed afterwards.
                if (sexec.ExecuteCommand(String.Format(CultureInfo.InvariantCulture, "mkdir -m 700 {0}",
                        QuoteShellArgument(remoteDirectory)), IndividualCommandTimeout, cancellationToken,
                        new SyncProgress<SexecProgressMessage>(message => { })) != 0)
                {
                    // A non-zero mkdir exit becomes an IOException, which the catch below turns
                    // into a failure result. No cleanup runs, because the directory flag is still
                    // false.
                    throw new IOException(String.Format(CultureInfo.InvariantCulture,
                        "Could not create directory '{0}'", remoteDirectory));
                }
                directoryCreated = true;
                String fullPath = CopyScriptToEndpoint(scp, scriptPath, remoteDirectory, cancellationToken);

                String consoleAvailableAliasesArgument = BuildConsoleAliasesWithPorts();

                // Every argument is single-quoted. The -t value is the per-command timeout rounded
                // up to whole seconds: 120 seconds gives 120, and 90.5 would give 91.
                String fullCommand = String.Format(CultureInfo.InvariantCulture, "sh {0} -c {1} -t {2}",
                    QuoteShellArgument(fullPath), QuoteShellArgument(consoleAvailableAliasesArgument),
                    (Int32) Math.Ceiling(IndividualCommandTimeout.TotalSeconds));
                var exitCode = sexec.ExecuteCommand(fullCommand, OverallTimeout, cancellationToken,
                    new SyncProgress<SexecProgressMessage>(instance.ReceiveResponse));

                // A non-zero exit falls through the finally block to the failure result built from
                // the script output.
                if (exitCode == 0)
                {
                    return new ConfigurationCheckerResult(true, null);
                }
            }
            catch (Exception ex) when (ex is SshException || ex is IOException || ex is SecurityException ||
                                       ex is UnauthorizedAccessException)
            {
                Trace.Out().Error(ex, "Failure to check system configuration '{0}'", hostname);
                // SSH, IO, security and access failures become a failure result carrying the
                // exception message; other exception types propagate after cleanup.
                return new ConfigurationCheckerResult(false,
                    String.Format(CultureInfo.CurrentCulture, Properties.Resources.ConfigurationCheckerFailure_2,
                        hostname, ex.Message));
            }
            finally
            {
                if (directoryCreated)
                {
                    RemoveRemoteDirectory(sexec, remoteDirectory);
                }
            }

            Trace.Out().Verbose("{0} failed system configuration check", hostname);
            // Line feeds are converted only for the trace; DetailedError keeps the raw script
            // output.
            Trace.Out().Error("Response from script: {0}", instance.ScriptResponse.Replace("\n", Environment.NewLine));
            return new ConfigurationCheckerResult(false, instance.ScriptResponse);
        }

        private static String BuildConsoleAliasesWithPorts()
        {
            // Joins each certificate subject alternative name with the console services port,
            // separated by spaces: host1 and host2 give 'host1:<port> host2:<port>'. With no names
            // the result is empty and is still passed as ''.
            var sb = new StringBuilder();
            foreach (String consoleSan in ConsoleCertificateManager.FindConsoleCertificateSubjectAlternativeNames().GetAllNames())
            {
                if (sb.Length > 0)
                {
                    sb.Append(' ');
                }
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0}:{1}", consoleSan, STEnvironment.ConsoleServicesPort);
            }
            return sb.ToString();
        }

        private static String CopyScriptToEndpoint(Scp scp, String scriptPath, String destinationPath,
            CancellationToken cancellationToken)
        {
            Trace.Out().Verbose("{0}: copying file to {1}", scp.HostnameOrAddress, destinationPath);
            scp.UploadFile(scriptPath, destinationPath, OverallTimeout, cancellationToken);
            Trace.Out().Verbose("{0}: copying file to {1} complete", scp.HostnameOrAddress, destinationPath);
            // The script keeps its local file name inside the remote directory, so check.sh
            // uploaded to /tmp/abc gives /tmp/abc/check.sh.
            return String.Format(CultureInfo.InvariantCulture, "{0}/{1}", destinationPath, Path.GetFileName(scriptPath));
        }

        private static void RemoveRemoteDirectory(Sexec sexec, String remoteDirectory)
        {
            try
            {
                // Uses CancellationToken.None so that removal is still attempted after a cancelled
                // check. SSH and IO failures here are only logged, so they do not replace the
                // check's result.
                sexec.ExecuteCommand(String.Format(CultureInfo.InvariantCulture, "rm -rf {0}",
                    QuoteShellArgument(remoteDirectory)), IndividualCommandTimeout, CancellationToken.None,
                    new SyncProgress<SexecProgressMessage>(message => { }));
            }
            catch (Exception ex) when (ex is SshException || ex is IOException)
            {
                Trace.Out().Error(ex, "Failure to remove '{0}' from '{1}'", remoteDirectory, sexec.HostnameOrAddress);
            }
        }

        private static String QuoteShellArgument(String value)
        {
            // Wraps the value in single quotes and rewrites each embedded quote as '\'' so the
            // shell sees one literal word: it's becomes 'it'\''s', and null becomes ''.
            return "'" + (value ?? String.Empty).Replace("'", "'\\''") + "'";
        }

        private void ReceiveResponse(SexecProgressMessage message)
        {
            // Appends each output message as it arrives, without adding separators.
            _scriptResponse.Append(message.Message);
        }

        #endregion
    }
}
