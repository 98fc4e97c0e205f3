using System;

namespace MELRERO.Engines.Policy.Capabilities.LinuxPatch
{
    /// <summary>
    /// Defines a configuration for Linux patch deployment.
    /// </summary>
    public sealed class DeploymentConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentConfiguration"/> class which disables patches deployment.
        /// </summary>
        public DeploymentConfiguration()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentConfiguration"/> class which causes all missing patches to be deployed.
        /// </summary>
        /// <param name="performPostReboot">if set to <c>true</c> when deployments that cause a needed reboot the machine will be rebooted after the deployment completes.</param>
        /// <param name="packageVersionOption">The package version option describes how to handle patches that are available from multiple sources.</param>
        public DeploymentConfiguration(bool performPostReboot, PackageVersionOption packageVersionOption) : this(performPostReboot, packageVersionOption, true, new PatchGroup())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentConfiguration"/> class which causes selected patches to be deployed.
        /// </summary>
        /// <param name="performPostReboot">if set to <c>true</c> when deployments that cause a needed reboot the machine will be rebooted after the deployment completes.</param>
        /// <param name="packageVersionOption">The package version option describes how to handle patches that are available from multiple sources.</param>
        /// <param name="patchGroup">The patch group identifying which patches are to be installed.</param>
        public DeploymentConfiguration(bool performPostReboot, PackageVersionOption packageVersionOption, PatchGroup patchGroup)
            : this(performPostReboot, packageVersionOption, false, patchGroup ?? throw new ArgumentNullException(nameof(patchGroup)))
        {
        }

        /// <summary>
        /// All public configurations reach here, so deployment is turned on. Only the parameterless
        /// constructor leaves every field false and the patch group null.
        /// </summary>
        private DeploymentConfiguration(bool performPostReboot, PackageVersionOption packageVersionOption, bool deployAllMissing, PatchGroup patchGroup)
        {
            _deploymentEnabled = true;
            _performPostReboot = performPostReboot;
            _packageVersionOption = packageVersionOption;
            // This is true only for the overload without a patch group. In that case the group is
            // empty, and all missing patches are deployed instead of the listed ones.
            _deployAllMissing = deployAllMissing;
            // The selected-patches overload rejects null before this point. The disabled
            // configuration keeps a null group, which the serializer skips.
            _patchGroup = patchGroup;
        }

        /// <summary>
        /// Gets a value indicating whether the agent should deploy all missing patches.
        /// </summary>
        /// <value>
        ///   <c>true</c> all missing patches should be deployed.
        /// </value>
        public bool DeployAllMissing
        {
            get
            {
                return _deployAllMissing;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance allows patch deployment.
        /// </summary>
        /// <value>
        ///   <c>true</c> patch deployement is allowed; otherwise, <c>false</c>.
        /// </value>
        public bool DeploymentEnabled
        {
            get
            {
                return _deploymentEnabled;
            }
        }

        /// <summary>
        /// Gets a value indicating the way version conflicts are resolved.
        /// </summary>
        /// <value>
        /// The package version option.
        /// </value>
        public PackageVersionOption DeployPackageVersionOption
        {
            get
            {
                return _packageVersionOption;
            }
        }

        /// <summary>
        /// Gets the patch group that identifies individual patches to install.
        /// </summary>
        /// <value>
        /// The patch group.
        /// </value>
        public PatchGroup PatchGroup
        {
            get
            {
                return _patchGroup;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a reboot should be started after the patch deployment has completed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if a reboot should be started after patches have been deployed; otherwise, <c>false</c>.
        /// </value>
        public bool PerformPostReboot
        {
            get
            {
                return _performPostReboot;
            }
        }

        private readonly bool _deployAllMissing;

        private readonly bool _deploymentEnabled;

        private readonly PackageVersionOption _packageVersionOption;

        private readonly PatchGroup _patchGroup;

        private readonly bool _performPostReboot;
    }
}
