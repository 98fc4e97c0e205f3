/*
 * Bundles the unchanging per-machine inputs of one agent deployment and checks the target,
 * platform, certificate path and source directory when it is built. It also builds the
 * DeploymentContext used for distribution, tagged with the machine's display name and the install
 * activation key. That single DeploymentContext object is what every reader of the property gets,
 * so a setting made on it, such as the status watch timeout, is seen by all.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using MELRERO.Core;
using MELRERO.Deployment.Distribution;
using MELRERO.Engines;

namespace MELRERO.Deployment.Protect.Agent
{
    /// <summary> Context for each deploy agent operation to an individual machine.  </summary>
    public sealed class AgentDeploymentContext
    {
        #region Fields

        private readonly string _chainRootCertificateFilePath;
        private readonly DeploymentContext _deploymentContext;
        private readonly Guid _deploymentId;
        private readonly Guid _installActivationKey;
        private readonly string _installMediaFileName;
        private readonly string _linuxConfigurationCheckerFilePath;
        private readonly Platform _platform;
        private readonly String _sourceFilesDirectory;
        private readonly PhysicalTarget _targetMachine;

        #endregion

        #region Constructors

        /// <summary>
        /// Consturctor for DeployAgentContext requires certificate and unique identifier items.
        /// </summary>
        public AgentDeploymentContext(Guid deploymentId, PhysicalTarget targetMachine, Guid installActivationKey,
            Platform platform, String chainRootCertificateFilePath, String linuxConfigurationCheckerFilePath,
            String sourceFilesDirectory, string installMediaFileName)
        {
            // The Linux configuration checker path and the install media file name are not checked
            // and may be null or empty; deploymentId and installActivationKey are accepted as
            // given.
            Argument.NotNull(targetMachine, "targetMachine");
            Argument.NotNull(platform, "platform");
            Argument.NotNullOrEmpty(chainRootCertificateFilePath, "chainRootCertificateFilePath");
            Argument.NotNullOrEmpty(sourceFilesDirectory, "sourceFilesDirectory");
            _chainRootCertificateFilePath = chainRootCertificateFilePath;
            _linuxConfigurationCheckerFilePath = linuxConfigurationCheckerFilePath;
            _installMediaFileName = installMediaFileName;
            _sourceFilesDirectory = sourceFilesDirectory;
            _targetMachine = targetMachine;
            _platform = platform;
            _installActivationKey = installActivationKey;
            _deploymentId = deploymentId;

            var properties = new PropertyBag();
            // MachineId in the property bag is the install activation key and not a separate
            // machine identifier, so anything reading MachineId from the DeploymentContext gets
            // the same Guid as InstallActivationKey.
            properties.AddOrUpdate("MachineName", _targetMachine.DisplayName);
            properties.AddOrUpdate("MachineId", _installActivationKey);
            // Built once here and returned as this same object by the DeploymentContext property;
            // AgentDeployment sets its StatusWatchTimeout before deploying.
            _deploymentContext = new DeploymentContext(_deploymentId, sourceFilesDirectory, properties);
        }

        #endregion

        #region Properties

        public String ChainRootCertificateFilePath
        {
            get { return _chainRootCertificateFilePath; }
        }

        public DeploymentContext DeploymentContext
        {
            get { return _deploymentContext; }
        }

        public Guid DeploymentId
        {
            get { return _deploymentId; }
        }

        public Guid InstallActivationKey
        {
            get { return _installActivationKey; }
        }

        public String InstallMediaFileName
        {
            get { return _installMediaFileName; }
        }

        public string LinuxConfigurationCheckerFilePath
        {
            get { return _linuxConfigurationCheckerFilePath; }
        }

        public Platform Platform
        {
            get { return _platform; }
        }

        public String SourceFilesDirectory
        {
            get { return _sourceFilesDirectory; }
        }

        public PhysicalTarget TargetMachine
        {
            get { return _targetMachine; }
        }

        #endregion
    }
}
