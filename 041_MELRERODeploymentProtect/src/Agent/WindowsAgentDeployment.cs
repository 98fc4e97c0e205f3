/*
 * Installs the agent on a Windows target. A local target goes to DeployAgentLocal, which copies
 * the x64 installer into a GUID-named folder under Temp and runs it through
 * MachineDeployment.RunLocalTask. A remote target is first required to have an NTFS system drive.
 * Then the 32-bit or 64-bit installer and the chain root certificate are copied to the target and
 * run through MachineDeployment.RunRemoteTask, with a command line carrying the activation key,
 * this machine's HTTPS registration URI and the certificate path. Both paths report failures as a
 * Failure status on progress instead of throwing, except critical exceptions.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core;
using MELRERO.Deployment.Distribution;
using MELRERO.Deployment.Protect.Properties;

namespace MELRERO.Deployment.Protect.Agent
{
    internal sealed class WindowsAgentDeployment : AgentDeployment
    {
        /// <summary>
        /// Lowest accepted platform version, compared by IsContextPlatformSupported.
        /// </summary>
        private static readonly Version _minOSVersion = new Version(6, 0);

        internal WindowsAgentDeployment(AgentDeploymentContext agentDeploymentContext) : base(agentDeploymentContext)
        {
        }

        protected override Task DeployAgentInternalAsync(IDeploymentProgress progress, CancellationToken cancellationToken)
        {
            // The token is only given to Task.Run. Once started, the deployment itself cannot be
            // cancelled through it.
            return Task.Run(() => this.DeployAgentInternal(progress), cancellationToken);
        }

        protected override string GetUnsupportedPlatformMessage()
        {
            return Resources.WindowsMinAgentOS;
        }

        protected override bool IsContextPlatformSupported()
        {
            // Version.TryParse needs at least a major and a minor part. So 6.1 passes, 5.2 is
            // below the minimum, and a bare 10 does not parse and is reported as unsupported.
            if (!Version.TryParse(this.AgentDeploymentContext.Platform.Version, out var version))
            {
                Trace.Out().Warning("Version '{0}' is not the proper format.", this.AgentDeploymentContext.Platform.Version);
                return false;
            }

            return version >= _minOSVersion;
        }

        /// <summary>
        /// Local form: the /qn options sit in one quoted block after /wi:, with no certificate
        /// parameter.
        /// </summary>
        private const string InstallLocalCommandLineFormat_2 = "/wi:\"/qn INSTALLCOOKIE={0} SERVERURI={1} \"";

        /// <summary>
        /// In this verbatim string "" stands for one quote. The text is therefore "/wi:\"/qn
        /// INSTALLCOOKIE={0} SERVERURI={1} ISSUERCERTIFICATE={2}\"", a single argument wrapped in
        /// outer quotes with backslash-escaped inner quotes.
        /// </summary>
        private const string InstallRemoteCommandLineFormat_3 = @"""/wi:\""/qn INSTALLCOOKIE={0} SERVERURI={1} ISSUERCERTIFICATE={2}\""""";

        private void DeployAgentInternal(IDeploymentProgress progress)
        {
            var physicalTarget = this.AgentDeploymentContext.TargetMachine;
            // The local path has its own error handling and skips the NTFS check and the
            // certificate copy.
            if (physicalTarget.IsLocal)
            {
                this.DeployAgentLocal(progress);
                return;
            }

            try
            {
                var uriName = GetRegistrationUriName();

                using (var connection = physicalTarget.Open())
                {
                    var systemDrivePath = physicalTarget.GetSystemPath(PathAccessType.Administrative);
                    // The administrative path of the system drive is checked. A non-NTFS drive
                    // throws, and the general handler below reports it.
                    var isNtfs = NativeImplementation.IsDriveNtfs(systemDrivePath);
                    if (!isNtfs)
                    {
                        throw new AgentDeploymentException(Resources.OnlyNTFSFileSystemSupported);
                    }

                    var agentInstaller = GetAgentInstaller();
                    var sourceAgentFile = Path.Combine(STEnvironment.DataFilesDirectory, agentInstaller);
                    // The path is relative to the system drive root. A new GUID per run keeps runs
                    // from sharing a folder.
                    var destinationPath = Path.Combine("Temp", Guid.NewGuid().ToString());
                    var destinationAgentFile = new FileToCopy(sourceAgentFile, new TargetFile(Path.Combine(destinationPath, agentInstaller),
                        DirectoryRoot.SystemDrive));

                    var issuerCertificateName = Path.GetFileName(this.AgentDeploymentContext.ChainRootCertificateFilePath);
                    var issuerCertificate = new FileToCopy(this.AgentDeploymentContext.ChainRootCertificateFilePath,
                        new TargetFile(Path.Combine(destinationPath, issuerCertificateName), DirectoryRoot.SystemDrive));
                    // Combines the Normal-access system path with the certificate's path from the
                    // root, giving the location as the target itself sees it and as the installer
                    // receives it.
                    var pathOnRemoteMachine = Path.Combine(connection.TargetMachine.GetSystemPath(PathAccessType.Normal), issuerCertificate.Destination.PathFromRoot);

                    var commandLine = string.Format(CultureInfo.InvariantCulture, InstallRemoteCommandLineFormat_3, this.AgentDeploymentContext.InstallActivationKey,
                        uriName, pathOnRemoteMachine);

                    // Both files are copied, and the installer's destination is the file that runs
                    // with the command line.
                    MachineDeployment.RunRemoteTask(connection, this.AgentDeploymentContext.DeploymentContext,
                        new[] {destinationAgentFile, issuerCertificate}, destinationAgentFile.Destination, commandLine, false, progress);
                }
            }
            catch (TargetMachineRegistryException ex)
            {
                Trace.Out().Error(ex, "{0}", physicalTarget.DisplayName);
                var exception = new AgentDeploymentException(Resources.RemoteRegistryNotRunning);
                progress.Report(new DeploymentStatus(physicalTarget, this.AgentDeploymentContext.DeploymentContext, exception,
                    DeploymentStatusId.Failure));
            }
            catch (TargetMachineException ex)
            {
                Trace.Out().Error(ex, "{0}", physicalTarget.DisplayName);
                // The message names either the configured credential or integrated Windows
                // authentication, depending on whether the target has a credential.
                var useCredential = physicalTarget.HasCredential ? Resources.ConfiguredCredential : Resources.IntegratedWindowsAuthentication;
                var exception = new AgentDeploymentException(String.Format(CultureInfo.CurrentCulture, Resources.UnableToConnectUsing_1, useCredential), ex);
                progress.Report(new DeploymentStatus(physicalTarget, this.AgentDeploymentContext.DeploymentContext, exception,
                    DeploymentStatusId.Failure));
            }
            catch (Exception e)
            {
                if (e.IsCritical()) throw;

                Trace.Out().Error(e, "{0}", physicalTarget.DisplayName);
                progress.Report(new DeploymentStatus(physicalTarget, this.AgentDeploymentContext.DeploymentContext, e,
                    DeploymentStatusId.Failure));
            }
        }

        /// <summary>
        /// Deploys to the local machine. It always uses the x64 installer, copies no certificate
        /// and sends no ISSUERCERTIFICATE parameter.
        /// </summary>
        private void DeployAgentLocal(IDeploymentProgress progress)
        {
            try
            {
                using (var connection = this.AgentDeploymentContext.TargetMachine.Open())
                {
                    var uriName = GetRegistrationUriName();
                    var commandLine = string.Format(CultureInfo.InvariantCulture, InstallLocalCommandLineFormat_2,
                        this.AgentDeploymentContext.InstallActivationKey, uriName);

                    var installerFilename = ProtectCatalog.WindowsX64AgentPlatformFile.Name;
                    var sourceAgentFile = Path.Combine(STEnvironment.DataFilesDirectory, installerFilename);
                    // Unlike the remote path, this destination already includes the installer file
                    // name.
                    var destinationPath = Path.Combine("Temp", Guid.NewGuid().ToString(), installerFilename);

                    var destinationAgentFile = new FileToCopy(sourceAgentFile, new TargetFile(destinationPath, DirectoryRoot.SystemDrive));
                    MachineDeployment.RunLocalTask(connection, this.AgentDeploymentContext.DeploymentContext, new[]{destinationAgentFile},
                        destinationAgentFile.Destination, commandLine, progress);
                }
            }
            catch (Exception e)
            {
                if (e.IsCritical()) throw;

                Trace.Out().Error(e, "{0}", this.AgentDeploymentContext.TargetMachine.DisplayName);
                progress.Report(new DeploymentStatus(this.AgentDeploymentContext.TargetMachine, this.AgentDeploymentContext.DeploymentContext, e,
                    DeploymentStatusId.Failure));
            }
        }

        /// <summary>
        /// Picks the installer by target bitness. If the bitness query throws
        /// TargetMachineException, it logs a warning and falls back to the x64 installer.
        /// </summary>
        private string GetAgentInstaller()
        {
            try
            {
                return this.AgentDeploymentContext.TargetMachine.Is64Bit
                        ? ProtectCatalog.WindowsX64AgentPlatformFile.Name
                        : ProtectCatalog.WindowsAgentPlatformFile.Name;
            }
            catch (TargetMachineException e)
            {
                Trace.Out().Warning("Is64Bit failed ({0}). Assuming 64 bit.", e.Message);
                return ProtectCatalog.WindowsX64AgentPlatformFile.Name;
            }
        }

        private static string GetRegistrationUriName()
        {
            var uriPath = new UriBuilder(Uri.UriSchemeHttps, EnvironmentExtensions.GetComputerName(), STEnvironment.ConsoleServicesPort).ToString();
            if (uriPath[uriPath.Length - 1] == '/')
            {
                uriPath = uriPath.Substring(0, uriPath.Length - 1);
            }
            return uriPath;
        }
    }
}
