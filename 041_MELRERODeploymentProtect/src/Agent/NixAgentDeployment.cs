/*
 * Installs the agent on a Unix-like target over SSH. DeployAgentInternal first runs a
 * configuration check on the target, then creates a temporary folder with mktemp, uploads the
 * install archive and the chain root certificate into it with scp, and extracts and runs
 * install.sh, with sudo unless the user is root. It reports a progress status before each stage.
 * Only a successful install reaches the removal of the temporary folder. Failures are caught once
 * at the top and reported as a Failure status instead of being thrown, except exceptions that
 * IsCritical flags.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Deployment.Distribution;
using MELRERO.Deployment.Protect.Properties;
using MELRERO.Net.Ssh;

namespace MELRERO.Deployment.Protect.Agent
{
    internal sealed class NixAgentDeployment : AgentDeployment
    {
        internal NixAgentDeployment(AgentDeploymentContext agentDeploymentContext) : base(agentDeploymentContext)
        {
        }

        /// <summary>
        /// Returns a task that runs the blocking SSH work on the thread pool.
        /// </summary>
        protected override Task DeployAgentInternalAsync(IDeploymentProgress progress, CancellationToken cancellationToken)
        {
            // The token goes to Task.Run, so a task cancelled before it starts never runs. It also
            // goes into the work itself, which passes it on to every remote command and upload.
            return Task.Run(() => this.DeployAgentInternal(progress, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Builds the unsupported-platform message from the target platform's distribution, version
        /// and architecture, in that order.
        /// </summary>
        protected override string GetUnsupportedPlatformMessage()
        {
            var platform = this.AgentDeploymentContext.Platform;
            return string.Format(CultureInfo.CurrentCulture, Resources.UnsupportedLinuxAgentPlatformInstallation_3, platform.Distribution, platform.Version,
                platform.Architecture);
        }

        /// <summary>
        /// Treats the platform as supported exactly when the context has an install media file
        /// name. A null name means there is no archive to upload.
        /// </summary>
        protected override bool IsContextPlatformSupported()
        {
            return this.AgentDeploymentContext.InstallMediaFileName != null;
        }

        /// <summary>
        /// Makes one literal POSIX shell word. The value is wrapped in single quotes, and each
        /// embedded quote becomes '\'' (close the quote, add an escaped quote, reopen). For
        /// example, it's becomes 'it'\''s'. A null value becomes '', an empty argument.
        /// </summary>
        private static string QuoteShellArgument(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Removes the remote temporary folder. A non-zero exit code is only logged as a warning
        /// and is not thrown, so a failed cleanup never turns a finished install into a failure.
        /// </summary>
        private void CleanupTemporaryFolder(Sexec sexec, string folderPath, CancellationToken cancellationToken)
        {
            Trace.Out().Verbose("{0}: Clean up temporary folder '{1}'", this.AgentDeploymentContext.TargetMachine.DisplayName, folderPath);

            var exitCode = sexec.ExecuteCommand(string.Format(CultureInfo.InvariantCulture,
                "rm -rf {0}", QuoteShellArgument(folderPath)),
                this.AgentDeploymentContext.DeploymentContext.StatusWatchTimeout,
                cancellationToken, new SyncProgress<SexecProgressMessage>(statusMessage =>
                {
                    // Standard output lines are traced as verbose and standard error lines as
                    // errors. Any other progress type is ignored.
                    switch (statusMessage.ProgressType)
                    {
                        case SexecProgressType.StandardOut:
                            Trace.Out().Verbose(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", this.AgentDeploymentContext.TargetMachine.DisplayName, statusMessage.Message));
                            break;

                        case SexecProgressType.StandardError:
                            Trace.Out().Error(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", this.AgentDeploymentContext.TargetMachine.DisplayName, statusMessage.Message));
                            break;
                    }
                })
                );

            if (exitCode == 0)
            {
                Trace.Out().Verbose("{0}: Cleanup temporary folder '{1}' - Complete", this.AgentDeploymentContext.TargetMachine.DisplayName, folderPath);
            }
            else
            {
                Trace.Out().Warning("{0}: Cleanup temporary folder '{1}' returned error code {2}", this.AgentDeploymentContext.TargetMachine.DisplayName, folderPath, exitCode);
            }
        }

        /// <summary>
        /// Uploads the install archive, taken from the source files directory, and the chain root
        /// certificate into the same remote folder. RunAgentInstallation later finds both files
        /// there by their bare file names.
        /// </summary>
        private void CopyFilesToRemoteMachine(Scp scp, string tempPath, CancellationToken cancellationToken)
        {
            Trace.Out().Verbose("{0}: Upload files to - '{1}", this.AgentDeploymentContext.TargetMachine.DisplayName, tempPath);

            try
            {
                var agentFileName = this.AgentDeploymentContext.InstallMediaFileName;
                var agentFilePath = System.IO.Path.Combine(this.AgentDeploymentContext.SourceFilesDirectory, agentFileName);

                // The order is archive first, then certificate. Each file keeps its file name in
                // the remote folder that tempPath names.
                string[] files =
                {
                    agentFilePath,
                    this.AgentDeploymentContext.ChainRootCertificateFilePath
                };
                scp.UploadFiles(files, tempPath, this.AgentDeploymentContext.DeploymentContext.StatusWatchTimeout, cancellationToken);

                Trace.Out().Verbose("{0}: Upload files to '{1}' - Complete", this.AgentDeploymentContext.TargetMachine.DisplayName, tempPath);
            }
            catch (SshException e)
            {
                throw new AgentDeploymentException(Resources.CouldNotCopyAgentInstallFiles, e);
            }
        }

        /// <summary>
        /// Asks the target to create a fresh directory under /tmp and returns the path that mktemp
        /// prints. The XXXX in the template is replaced on the target, so each run gets its own
        /// directory.
        /// </summary>
        private string CreateTemporaryFolder(Sexec sexec, CancellationToken cancellationToken)
        {
            Trace.Out().Verbose("{0}: Creating temporary folder", this.AgentDeploymentContext.TargetMachine.DisplayName);
            // Starts empty so that a command printing nothing is caught by the check below.
            var temporaryPath = string.Empty;
            var exitCode = sexec.ExecuteCommand("mktemp --tmpdir=/tmp --directory  quamenia-XXXX",
                this.AgentDeploymentContext.DeploymentContext.StatusWatchTimeout,
                cancellationToken, new SyncProgress<SexecProgressMessage>(statusMessage =>
                {
                    switch (statusMessage.ProgressType)
                    {
                        case SexecProgressType.StandardOut:
                            // If more than one standard output message arrives, the last one wins.
                            // Trim removes the trailing newline that mktemp prints after the path.
                            temporaryPath = statusMessage.Message.Trim();
                            break;

                        case SexecProgressType.StandardError:
                            Trace.Out().Error(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", this.AgentDeploymentContext.TargetMachine.DisplayName, statusMessage.Message));
                            break;
                    }
                })
                );

            // Both a non-zero exit code and a missing path count as failure, because every later
            // step builds commands from this path.
            if (exitCode != 0 || string.IsNullOrWhiteSpace(temporaryPath))
            {
                Trace.Out().Error("{0}: Make temporary folder returned error code {1} and temporary path '{2}'",
                    this.AgentDeploymentContext.TargetMachine.DisplayName, exitCode, temporaryPath);
                throw new AgentDeploymentException(Resources.CouldNotCreateTemporaryDirectory);
            }

            Trace.Out().Verbose("{0}: Creating temporary folder '{1}' - Complete", this.AgentDeploymentContext.TargetMachine.DisplayName, temporaryPath);

            return temporaryPath;
        }

        /// <summary>
        /// Runs the whole SSH deployment and never lets ordinary exceptions escape. Each outcome
        /// becomes a DeploymentStatus on progress.
        /// </summary>
        private void DeployAgentInternal(IDeploymentProgress progress, CancellationToken cancellationToken)
        {
            try
            {
                // One connection configuration, built from the node name and credential, is shared
                // by the command runner and the file copier.
                var configuration = new ConnectionConfiguration(this.AgentDeploymentContext.TargetMachine.NodeName,
                    this.AgentDeploymentContext.TargetMachine.Credential);

                progress.Report(new DeploymentStatus(this.AgentDeploymentContext.TargetMachine, this.AgentDeploymentContext.DeploymentContext,
                    DeploymentStatusId.Connecting));

                // Both clients are disposed when the block ends, including when a step throws.
                using (var sexec = new Sexec(configuration))
                using (var scp = new Scp(configuration))
                {
                    progress.Report(new DeploymentStatus(this.AgentDeploymentContext.TargetMachine, this.AgentDeploymentContext.DeploymentContext,
                        DeploymentStatusId.ConfigurationCheckBeingTested));

                    // The check uses the same two clients before anything is written for the
                    // install.
                    var testResults = NixAgentConfigurationChecker.TestConfiguration(this.AgentDeploymentContext.LinuxConfigurationCheckerFilePath,
                        scp, sexec, cancellationToken);

                    // A failed check is reported with the checker's detailed error and ends the
                    // method without throwing. No temporary folder exists yet at this point.
                    if (!testResults.Success)
                    {
                        Trace.Out().Error(string.Format(CultureInfo.InvariantCulture, "{0}:{1}", this.AgentDeploymentContext.TargetMachine.DisplayName, Resources.NixConfigurationCheckFailure));
                        var exception = new AgentDeploymentException(Resources.NixConfigurationCheckFailure);
                        progress.Report(new DeploymentStatus(this.AgentDeploymentContext.TargetMachine, this.AgentDeploymentContext.DeploymentContext,
                            exception, testResults.DetailedError, DeploymentStatusId.Failure));
                        return;
                    }

                    // Any exception from here on skips the Success report and the cleanup below.
                    var temporaryPath = this.CreateTemporaryFolder(sexec, cancellationToken);

                    progress.Report(new DeploymentStatus(this.AgentDeploymentContext.TargetMachine, this.AgentDeploymentContext.DeploymentContext, DeploymentStatusId.InstallingAgent));

                    this.CopyFilesToRemoteMachine(scp, temporaryPath, cancellationToken);

                    progress.Report(new DeploymentStatus(this.AgentDeploymentContext.TargetMachine, this.AgentDeploymentContext.DeploymentContext,
                        DeploymentStatusId.FilesCopied));

                    progress.Report(new DeploymentStatus(this.AgentDeploymentContext.TargetMachine, this.AgentDeploymentContext.DeploymentContext,
                        DeploymentStatusId.InstallingAgentInProgress));

                    this.RunAgentInstallation(sexec, temporaryPath, cancellationToken);

                    // Success is reported before cleanup, and cleanup only warns on a non-zero
                    // exit code.
                    progress.Report(new DeploymentStatus(this.AgentDeploymentContext.TargetMachine, this.AgentDeploymentContext.DeploymentContext, DeploymentStatusId.Success));

                    this.CleanupTemporaryFolder(sexec, temporaryPath, cancellationToken);
                }
            }
            catch (SshLogOnException ex)
            {
                Trace.Out().Error(ex, "{0}", this.AgentDeploymentContext.TargetMachine.DisplayName);
                var exception = new AgentDeploymentException(String.Format(CultureInfo.CurrentCulture, Resources.UnableToConnectUsing_1, Resources.Ssh), ex);
                progress.Report(new DeploymentStatus(this.AgentDeploymentContext.TargetMachine, this.AgentDeploymentContext.DeploymentContext, exception,
                    exception.Message,
                    DeploymentStatusId.Failure));
            }
            catch (SshException ex)
            {
                Trace.Out().Error(ex, "{0}", this.AgentDeploymentContext.TargetMachine.DisplayName);
                var exception = new AgentDeploymentException(String.Format(CultureInfo.CurrentCulture, Resources.SshError_1, ex.Message), ex);
                progress.Report(new DeploymentStatus(this.AgentDeploymentContext.TargetMachine, this.AgentDeploymentContext.DeploymentContext, exception,
                    exception.Message,
                    DeploymentStatusId.Failure));
            }
            catch (Exception e)
            {
                // Critical exceptions are rethrown. Everything else, including the
                // AgentDeploymentException thrown by the helper methods, is reported as a Failure
                // with the exception itself.
                if (e.IsCritical()) throw;

                Trace.Out().Error(e, "{0}", this.AgentDeploymentContext.TargetMachine.DisplayName);
                progress.Report(new DeploymentStatus(this.AgentDeploymentContext.TargetMachine, this.AgentDeploymentContext.DeploymentContext, e, DeploymentStatusId.Failure));
            }
        }

        /// <summary>
        /// Extracts the uploaded archive in the temporary folder and runs install.sh with the host,
        /// port, activation key and certificate location. A non-zero exit code throws.
        /// </summary>
        private void RunAgentInstallation(Sexec sexec, string temporaryPath, CancellationToken cancellationToken)
        {
            Trace.Out().Verbose("{0}: Running install", this.AgentDeploymentContext.TargetMachine.DisplayName);

            // Builds the certificate path on the target from the local certificate's file name.
            // For example, temporary path /tmp/quamenia-ab12 and a certificate file named root.cer
            // give /tmp/quamenia-ab12/root.cer.
            var issuerCertificate = string.Format(CultureInfo.InvariantCulture, "{0}/{1}", temporaryPath,
                System.IO.Path.GetFileName(this.AgentDeploymentContext.ChainRootCertificateFilePath));

            // The comparison is ordinal and case-sensitive, so only the exact user name root skips
            // sudo.
            var isRunningAsRoot = String.Equals(this.AgentDeploymentContext.TargetMachine.Credential.UserName, "root", StringComparison.Ordinal);

            // Each && step runs only if the previous one succeeded, so the exit code is that of
            // the first failing step. Pieces like '/tmp/x'/'a.tar' still form one shell word,
            // because the shell joins adjacent quoted parts. When the user is root, {2} is empty
            // and only an extra space remains.
            var installCommand = string.Format(CultureInfo.InvariantCulture, "cd {0} && /bin/tar -xf {0}/{1} && {2} /bin/sh {0}/install.sh --host {3} --port {4} --cookie {5} --issuer-certificate {6}",
                    QuoteShellArgument(temporaryPath), QuoteShellArgument(this.AgentDeploymentContext.InstallMediaFileName), isRunningAsRoot ? string.Empty : "/usr/bin/sudo",
                    QuoteShellArgument(EnvironmentExtensions.GetComputerName()), STEnvironment.ConsoleServicesPort, QuoteShellArgument(this.AgentDeploymentContext.InstallActivationKey.ToString()),
                    QuoteShellArgument(issuerCertificate));

            var exitCode = sexec.ExecuteCommand(installCommand, this.AgentDeploymentContext.DeploymentContext.StatusWatchTimeout,
                cancellationToken, new SyncProgress<SexecProgressMessage>(statusMessage =>
                {
                    switch (statusMessage.ProgressType)
                    {
                        case SexecProgressType.StandardOut:
                            Trace.Out().Verbose(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", this.AgentDeploymentContext.TargetMachine.DisplayName, statusMessage.Message));
                            break;

                        case SexecProgressType.StandardError:
                            Trace.Out().Error(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", this.AgentDeploymentContext.TargetMachine.DisplayName, statusMessage.Message));
                            break;
                    }
                })
                );

            // The exception thrown here is reported by the general handler in DeployAgentInternal.
            if (exitCode != 0)
            {
                Trace.Out().Error("Install command returned error code {0} on {1}", exitCode, this.AgentDeploymentContext.TargetMachine.DisplayName);
                throw new AgentDeploymentException(Resources.RPMInstallationFailed);
            }

            Trace.Out().Verbose("{0}: Running install - Complete", this.AgentDeploymentContext.TargetMachine.DisplayName);
        }
    }
}
