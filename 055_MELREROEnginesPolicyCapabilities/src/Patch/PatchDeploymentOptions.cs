namespace MELRERO.Engines.Policy.Capabilities.Patch {
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using MELRERO.Core;
    using MELRERO.Engines.Policy.Agent;

    /// <summary>
    ///   Provides a place holder for adding new properties about
    ///   actions during a deploy.  May be expanded in the future.
    /// </summary>
    public sealed class DeploymentActions {
        /// <summary>
        /// Holds the pre- and post-deploy settings for one deployment. Every field is fixed once
        /// the constructor runs.
        /// </summary>
        private readonly bool _backupFiles;
        private readonly OfficeInstallOption _officeInstallOption;
        private readonly RebootSchedulingOptions _postDeployReboot;
        private readonly PreDeployReboot _predeployReboot;
        private readonly bool _quietMode;
        private readonly bool _removeTempFiles;
        private readonly bool _sendTrackerStatus;
        private readonly bool _shutdownIisBefore;
        private readonly bool _shutdownSqlBefore;

        /// <summary>
        ///   Provides a place holder for adding new properties about
        ///   actions during a deploy.  May be expanded in the future.
        /// </summary>
        /// <param name="shutdownSql">True if SQL server should be shutdown before running the 
        ///   selected deployment.</param>
        /// <param name="shutdownIis">True if IIS should be shutdown before running the 
        ///   selected deployment.</param>
        /// <param name="removeTempFiles">True if temp files should be removed before running the 
        ///   selected deployment.</param>
        /// <param name="backupFiles">True if files should be baked up before running the 
        ///   selected deployment.</param>
        /// <param name="quietMode">True if the deployment should run quietly.</param>
        /// <param name="sendTrackerStatus">True if the deployment should send installation status.</param>
        /// <param name="officeInstallOption">Determines what office attack surface reduction should take place.</param>
        /// <param name="preDeployReboot">Determines behavior of the deployment before processing.</param>
        /// <param name="postDeployReboot">How should the engine behave after a successful deployment?</param>
        public DeploymentActions(bool shutdownSql, bool shutdownIis, bool removeTempFiles, bool backupFiles, bool quietMode, bool sendTrackerStatus, 
                OfficeInstallOption officeInstallOption, PreDeployReboot preDeployReboot, RebootSchedulingOptions postDeployReboot) {
                        // Only the two reboot settings are checked for null. The remaining
                        // arguments are plain flags and an enum.
                        Argument.NotNull(preDeployReboot, nameof(preDeployReboot));
                        Argument.NotNull(postDeployReboot, nameof(postDeployReboot));

            this._shutdownSqlBefore = shutdownSql;
            this._shutdownIisBefore = shutdownIis;
            this._removeTempFiles = removeTempFiles;
            this._backupFiles = backupFiles;
            this._quietMode = quietMode;
            this._sendTrackerStatus = sendTrackerStatus;
            // Stored without a range check, so an enum value that was never defined passes through
            // unchanged.
            this._officeInstallOption = officeInstallOption;
            this._predeployReboot = preDeployReboot;
            this._postDeployReboot = postDeployReboot;
        }

        /// <summary>
        ///   True if files should be baked up before running the selected deployment.
        /// </summary>
        public bool BackupFiles {
            get {
                return this._backupFiles;
            }
        }

        /// <summary>
        ///   Determines what office attack surface reduction should take place.
        /// </summary>
        public OfficeInstallOption OfficeInstallOption {
            get {
                return this._officeInstallOption;
            }
        }

        /// <summary>
        ///   Determines reboot behavior after execution completes.
        /// </summary>
        public RebootSchedulingOptions PostDeployReboot {
            get {
                return this._postDeployReboot;
            }
        }

        /// <summary>
        ///   Determines behavior of the deployment before processing.
        /// </summary>
        public PreDeployReboot PreDeployReboot {
            get {
                return this._predeployReboot;
            }
        }

        /// <summary>
        ///   True if the deployment should run quietly.
        /// </summary>
        public bool QuietMode {
            get {
                return this._quietMode;
            }
        }

        /// <summary>
        ///   True if temp files should be removed before running the selected deployment.
        /// </summary>
        public bool RemoveTempFiles {
            get {
                return this._removeTempFiles;
            }
        }

        /// <summary>
        ///   True if the deployment should send installation status.
        /// </summary>
        public bool SendTrackerStatus {
            get {
                return this._sendTrackerStatus;
            }
        }

        /// <summary>
        ///   True if IIS should be shutdown before running the selected deployment.
        /// </summary>
        public bool ShutdownIisBefore {
            get {
                return this._shutdownIisBefore;
            }
        }

        /// <summary>
        ///   True if SQL server should be shutdown before running the selected deployment.
        /// </summary>
        public bool ShutdownSqlBefore {
            get {
                return this._shutdownSqlBefore;
            }
        }
    }

    /// <summary>
    ///   Represents the overall set of deployment options for an agent.
    /// </summary>
    public sealed class DeploymentOptions {
        /// <summary>
        /// Groups the pre/post actions with the patch and service pack settings for one agent.
        /// </summary>
        private readonly DeploymentActions _actions;
        private readonly PatchDeploymentOptions _patchOptions;
        private readonly ServicePackDeploymentOptions _servicePackOptions;

        /// <summary>
        ///   Create the overall set of deployment options with customization
        ///   for the various deployment options.
        /// </summary>
        /// <param name="actions">Desired pre/post deployment actions.</param>
        /// <param name="patchOptions">Set of patches that will be applied.</param>
        /// <param name="servicePackOptions">Set of service packs that will be applied.</param>
        public DeploymentOptions(DeploymentActions actions, PatchDeploymentOptions patchOptions, ServicePackDeploymentOptions servicePackOptions) {
            Argument.NotNull(actions, nameof(actions));
            Argument.NotNull(patchOptions, nameof(patchOptions));
            // None of the three parts may be null. Enabled and the accessors rely on this and
            // never check again.
            Argument.NotNull(servicePackOptions, nameof(servicePackOptions));

            this._actions = actions;
            this._patchOptions = patchOptions;
            this._servicePackOptions = servicePackOptions;
        }

        /// <summary>
        ///   Desired pre/post deployment actions.
        /// </summary>
        public DeploymentActions Actions {
            get {
                return this._actions;
            }
        }

        /// <summary>
        ///   Flag indicating if at least one deployment option is enabled.
        /// </summary>
        public bool Enabled {
            get {
                // Deployment counts as on when either part is on. For example, disabled patch
                // options with enabled service pack options still give true.
                return this._patchOptions.DeploymentEnabled || this._servicePackOptions.DeploymentEnabled;
            }
        }

        /// <summary>
        ///   Set of patches that will be applied.
        /// </summary>
        public PatchDeploymentOptions PatchOptions {
            get {
                return this._patchOptions;
            }
        }

        /// <summary>
        ///   Set of service packs that will be applied.
        /// </summary>
        public ServicePackDeploymentOptions ServicePackOptions {
            get {
                return this._servicePackOptions;
            }
        }
    }

    /// <summary>
    ///   Describes how to process a list of approved patches to deploy.
    /// </summary>
    public sealed class PatchDeploymentOptions {
        /// <summary>
        /// Only set by the approved-list constructor. It stays false when DeployAllPatches is used.
        /// </summary>
        private readonly bool _addAllVendorCritical;
        private readonly BulletinQNumber[] _approvedPatchList;
        /// <summary>
        /// Only set by the deploy-all constructor. It stays false when an explicit approved list is
        /// used.
        /// </summary>
        private readonly bool _deployAllPatches;
        private readonly bool _deploymentEnabled;
        private readonly TimeSpan _downloadWindow;

        /// <summary>
        /// Initializes a new instance of the 
        ///   <see cref="PatchDeploymentOptions" /> class. 
        /// </summary>
        /// <param name="enabled">Indicates if the deployment will use the supplied approvers.</param>
        /// <param name="deployAllPatches">Indicates if DeployAllPatches will be used to stage patches</param>
        /// <param name="downloadWindow">Maximum amount of time this a deploy will download patches.</param>
        public PatchDeploymentOptions(bool enabled, bool deployAllPatches, TimeSpan downloadWindow) {
            // An empty list instead of null, so DeploymentEnabled and ApprovedPatches can read
            // Length without a null check.
            this._approvedPatchList = new BulletinQNumber[0];
            this._deployAllPatches = deployAllPatches;
            this._deploymentEnabled = enabled;
            this._downloadWindow = downloadWindow;
        }

        /// <summary>
        ///   Initializes a new instance of the 
        ///   <see cref="PatchDeploymentOptions" /> class. 
        /// </summary>
        /// <param name="enabled">Indicates if the deployment will use the supplied approvers.</param>
        /// <param name="patches">Set of patches that are approved for deployment.</param>
        /// <param name="addVendorCritical">Indicates if critical updates should also be deployed.</param>
        /// <param name="downloadWindow">Maximum amount of time this a deploy will download patches.</param>
        public PatchDeploymentOptions(bool enabled, IEnumerable<BulletinQNumber> patches, bool addVendorCritical, TimeSpan downloadWindow) {
            // An explicit approved list must have at least one entry. Use the other constructor to
            // deploy everything instead.
            Argument.NotNullOrEmpty(patches, nameof(patches));

            this._deploymentEnabled = enabled;
            this._addAllVendorCritical = addVendorCritical;
            // Copies the sequence to an array, so later changes to the caller's collection do not
            // affect this object.
            this._approvedPatchList = patches.ToArray();
            // The window is stored unchecked, so a zero or negative TimeSpan is kept as given.
            this._downloadWindow = downloadWindow;
        }

        /// <summary>
        ///   Indicates if critical updates should also be deployed.
        /// </summary>
        public bool AddVendorCritical {
            get {
                return this._addAllVendorCritical;
            }
        }

        /// <summary>
        ///    Set of approved QNumbers to deploy.
        /// </summary>
        public IReadOnlyList<BulletinQNumber> ApprovedPatches {
            get {
                return this._approvedPatchList;
            }
        }

        /// <summary>
        ///   Should all patches that are NOT in the approved list be updated?
        /// </summary>
        public bool DeployAllPatches {
            get {
                return this._deployAllPatches;
            }
        }

        /// <summary>
        ///   Determines if the patch deployment settings are active.
        /// </summary>
        public bool DeploymentEnabled {
            get {
                // True when nothing at all is selected: no vendor critical patches, no deploy-all
                // and an empty approved list.
                var deployAllOption = (!this._addAllVendorCritical && !this._deployAllPatches && (this._approvedPatchList.Length == 0));
                // The enabled flag by itself is not enough. For example, enabled=true with
                // deployAllPatches=false and an empty list gives false, because there would be
                // nothing to deploy.
                return this._deploymentEnabled && !deployAllOption;
            }
        }

        /// <summary>
        ///   Maximum amount of time this a deploy will download patches.
        /// </summary>
        public TimeSpan DownloadWindow {
            get {
                return this._downloadWindow;
            }
        }
    }

    /// <summary>
    ///   Describes base properties for download policy
    /// </summary>
    public sealed class PatchDownloadOptions {
        /// <summary>
        /// Three independent flags. The constructor does not check how they combine.
        /// </summary>
        private readonly bool _enableBackgroundDownload;
        private readonly bool _enableImmediateDownload;
        private readonly bool _stageOnly;

        /// <summary>
        /// Initializes a new instance of the 
        ///   <see cref="PatchDownloadOptions" /> class. 
        /// </summary>
        /// <param name="enableImmediateDownload">Download patches at time of deployment.</param>
        /// <param name="enableBackgroundDownload">Download patches in the background.</param>
        /// <param name="stageOnly">Download patches, but do not install them.</param>
        public PatchDownloadOptions(bool enableImmediateDownload, bool enableBackgroundDownload, bool stageOnly) {
            this._enableImmediateDownload = enableImmediateDownload;
            this._enableBackgroundDownload = enableBackgroundDownload;
            this._stageOnly = stageOnly;
        }

        /// <summary>
        ///   Should the agent download in the background?
        /// </summary>
        public bool EnableBackgroundDownload {
            get {
                return this._enableBackgroundDownload;
            }
        }

        /// <summary>
        ///   Should the agent download at the time of deployment?
        /// </summary>
        public bool EnableImmediateDownload {
            get {
                return this._enableImmediateDownload;
            }
        }

        /// <summary>
        ///   Should the agent download, but not install the patches?
        /// </summary>
        public bool StageOnly {
            get {
                return this._stageOnly;
            }
        }
    }
}
