using System;
using System.Globalization;
using System.IO;
using System.Xml;
using MELRERO.Core;
using MELRERO.Engines.Policy.Capabilities.Properties;

namespace MELRERO.Engines.Policy.Capabilities.Patch
{
    /// <summary>
    /// Represents a scan and deploy task performed by the patching engine on an agent.
    /// </summary>
    public sealed class PatchScan : PatchOperation
    {
        private readonly DeploymentOptions _deploymentOptions;
        private readonly PatchDownloadOptions _downloadOptions;
        private readonly string _groupId;
        private readonly bool _primaryGroupTask;
        private readonly PatchScanOptions _scanOptions;

        /// <summary>
        /// Initialize a new instance of the PatchScan class for patch scanning and deployment with the
        /// specified scan, download, and deployment options. Before performing the actual scan operation
        /// the engine binaries and patch date are updated.
        /// </summary>
        /// <param name="taskName">The name of the patch scan.</param>
        /// <param name="userVisible">Indicates whether the progress of this operation is visible to the user.</param>
        /// <param name="scanOptions">Patch scan options.</param>
        /// <param name="downloadOptions">Patch download options.</param>
        /// <param name="deploymentOptions">Patch deployment options.</param>
        public PatchScan(string taskName, bool userVisible, PatchScanOptions scanOptions,
            PatchDownloadOptions downloadOptions, DeploymentOptions deploymentOptions)
            : base(taskName, AgentEngineId.WindowsPatchEngine, AgentEngineId.WindowsPatchScanOperation, userVisible,
                new Operation[] { new Agent.UpdateBinariesOperation(), new UpdatePatchData() })
        {
            // Primary constructors make their own group id from the task name, so every subsidiary
            // task must later be given that same id to be tied to this scan.
            Argument.NotNull(scanOptions, nameof(scanOptions));
            Argument.NotNull(downloadOptions, nameof(downloadOptions));
            Argument.NotNull(deploymentOptions, nameof(deploymentOptions));

            _scanOptions = scanOptions;
            _downloadOptions = downloadOptions;
            _deploymentOptions = deploymentOptions;
            _groupId = MakeGroupId(taskName);
            _primaryGroupTask = true;
        }

        /// <summary>
        /// Initialize a new instance of the PatchScan class for patch scanning and deployment with
        /// the specified scan and deployment options.
        /// Before performing the actual scan operation the engine binaries and patch date are updated.
        /// </summary>
        /// <param name="taskName">The name of the patch scan.</param>
        /// <param name="userVisible">Indicates whether the progress of this operation is visible to the user.</param>
        /// <param name="scanOptions">Patch scan options.</param>
        /// <param name="deploymentOptions">Patch deployment options.</param>
        public PatchScan(string taskName, bool userVisible, PatchScanOptions scanOptions, DeploymentOptions deploymentOptions)
            : base(taskName, AgentEngineId.WindowsPatchEngine, AgentEngineId.WindowsPatchScanOperation, userVisible,
                new Operation[] { new Agent.UpdateBinariesOperation(), new UpdatePatchData() })
        {
            Argument.NotNull(scanOptions, nameof(scanOptions));
            Argument.NotNull(deploymentOptions, nameof(deploymentOptions));

            _scanOptions = scanOptions;
            // With no download options given, immediate and background download are on and staging
            // only is off.
            _downloadOptions = new PatchDownloadOptions(true, true, false);
            _deploymentOptions = deploymentOptions;

            _groupId = MakeGroupId(taskName);
            _primaryGroupTask = true;
        }

        /// <summary>
        /// Initializes a new instance of the PatchScan class for patch scanning and deployment with
        /// the specified scan options. No patch content is downloaded and deployment is disabled.
        /// Before performing the actual scan operation the engine binaries and patch date are updated.
        /// </summary>
        /// <param name="taskName">The name of the patch scan.</param>
        /// <param name="userVisible">Indicates whether the progress of this operation is visible to the user.</param>
        /// <param name="scanOptions">Patch scan options.</param>
        public PatchScan(string taskName, bool userVisible, PatchScanOptions scanOptions)
            : base(taskName, AgentEngineId.WindowsPatchEngine, AgentEngineId.WindowsPatchScanOperation, userVisible,
                new Operation[] { new Agent.UpdateBinariesOperation(), new UpdatePatchData() })
        {
            Argument.NotNull(scanOptions, nameof(scanOptions));

            // A scan-only task still needs full deployment options because serialization reads
            // them unconditionally; everything here is off, so the patchDeploy element carries no
            // reboot options.
            var actions = new DeploymentActions(
                false, // removeTempFiles
                false, // backupFiles
                false, // quietMode
                false, // shutdownSqlBefore
                false, // shutdownIisBefore
                false, // removePreviousVersions
                OfficeInstallOption.None,
                new PreDeployReboot(
                    false, // enabled
                    null,  // reboot options
                    SafeReboot.ScheduleType.Immediately,
                    null), // schedule time
                new Agent.RebootSchedulingOptions(
                    SafeReboot.RebootAction.Never,
                    null, // reboot options
                    SafeReboot.ScheduleType.Immediately,
                    null)); // schedule time
            _downloadOptions = new PatchDownloadOptions(false, false, false);
            // Patch deployment and service pack deployment are both disabled, so WriteTo ends
            // after approvedPatches and never writes approvedSPs.
            _deploymentOptions = new DeploymentOptions(
                actions,
                new PatchDeploymentOptions(
                    false, // patchDeploymentEnabled
                    false, // deployAllPatches
                    TimeSpan.Zero), // no download window
                new ServicePackDeploymentOptions(
                    false, // servicePackDeploymentEnabled
                    false, // deployAllLatest
                    0,
                    TimeSpan.Zero));
            _scanOptions = scanOptions;

            _groupId = MakeGroupId(taskName);
            _primaryGroupTask = true;
        }

        /// <summary>
        /// Initialize a new instance of the PatchScan class for subsidiary scan tasks with the
        /// specified scan, download, and deployment options.
        /// </summary>
        /// <param name="groupId">The identifier of the group to which the subsidiary task belongs.</param>
        /// <param name="name">The name of the operation.</param>
        /// <param name="userVisible">Indicates whether the progress of this operation is visible to the user.</param>
        /// <param name="scanOptions">Patch scan options.</param>
        /// <param name="downloadOptions">Patch download options.</param>
        /// <param name="deploymentOptions">Patch deployment options.</param>
        public PatchScan(string groupId, string name, bool userVisible, PatchScanOptions scanOptions,
            PatchDownloadOptions downloadOptions, DeploymentOptions deploymentOptions)
            : base(GetSubtaskNameForGroup(name, groupId), AgentEngineId.WindowsPatchEngine, AgentEngineId.WindowsPatchScanOperation,
                userVisible, new Operation[0])
        {
            // The name is turned into "Subtask_{name}_{primary}" in the base call, which runs
            // first, so a malformed groupId throws ArgumentException before these checks run.
            Argument.NotNull(scanOptions, nameof(scanOptions));
            Argument.NotNull(downloadOptions, nameof(downloadOptions));
            Argument.NotNull(deploymentOptions, nameof(deploymentOptions));

            _scanOptions = scanOptions;
            _downloadOptions = downloadOptions;
            _deploymentOptions = deploymentOptions;
            // Keeping the caller's groupId means reboot and rescan task names resolve to the
            // primary task's names rather than this subtask's.
            _groupId = groupId;
            _primaryGroupTask = false;
        }

        /// <summary>
        /// Gets patch deployment options.
        /// </summary>
        public DeploymentOptions DeploymentOptions => _deploymentOptions;

        /// <summary>
        /// Gets patch download options.
        /// </summary>
        public PatchDownloadOptions DownloadOptions => _downloadOptions;

        /// <summary>
        /// Gets the identifier for the task group to which this subsidiary task belongs.
        /// </summary>
        public string GroupId => _groupId;

        /// <summary>
        /// Gets whether the instance represents the primary subtask of a group of patch
        /// scan tasks.
        /// </summary>
        public bool IsPrimaryGroupTask => _primaryGroupTask;

        /// <summary>
        /// Gets patch scan options.
        /// </summary>
        public PatchScanOptions ScanOptions => _scanOptions;

        /// <summary>
        /// Exposes the base operation name internally; for a subsidiary task this is the composed
        /// "Subtask_" name, not the name that was passed in.
        /// </summary>
        internal string TaskName => OperationName;

        /// <summary>
        /// Serializes the operation using the specified serialization context.
        /// </summary>
        /// <param name="output">The <see cref="Stream"/> to which to write the operation data.</param>
        /// <param name="serializationInfo">The context providing supplementary information for serialization.</param>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            Argument.NotNull(output, nameof(output));
            Argument.NotNull(serializationInfo, nameof(serializationInfo));

            // No XML declaration is written and the output is UTF-16, so the agent must read the
            // stream as Unicode without a declaration to go by.
            var settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = true,
                Indent = true,
                Encoding = System.Text.Encoding.Unicode
            };

            using (XmlWriter writer = XmlWriter.Create(output, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("scanDeployRules");
                // The groupId and primary flag let the agent tie the primary task to its
                // subsidiary tasks.
                writer.WriteAttributeString("groupId", _groupId);
                writer.WriteAttributeString("primary", XmlConvert.ToString(_primaryGroupTask));

                writer.WriteStartElement("patchScan");
                writer.WriteAttributeString("upload", XmlConvert.ToString(true));
                // The template id is read from the field, while the nested content comes from the
                // ScanOptions property; both point to the same object.
                writer.WriteAttributeString("scanTemplateID", XmlConvert.ToString(_scanOptions.ScanTemplateId));
                this.ScanOptions.WriteTo(writer);
                writer.WriteEndElement();

                writer.WriteStartElement("patchDownload");
                writer.WriteAttributeString("enableImmediateDownload", XmlConvert.ToString(this.DownloadOptions.EnableImmediateDownload));
                writer.WriteAttributeString("enableBackgroundDownload", XmlConvert.ToString(this.DownloadOptions.EnableBackgroundDownload));
                writer.WriteAttributeString("stageOnly", XmlConvert.ToString(this.DownloadOptions.StageOnly));
                // The checkpoint restart name is built through GetSubtaskNameForGroup, so it has
                // the "Subtask_ScanAfterReboot_{primary}" form and depends on a valid groupId.
                writer.WriteAttributeString("checkPointRestartTaskName",
                    serializationInfo.GetPolicyReferenceName(GetSubtaskNameForGroup("ScanAfterReboot", _groupId), ItemType.Operation));
                // A zero window means no limit, so the attribute is left out; otherwise minutes
                // are truncated, for example 90.5 minutes are written as 90.
                if (this.DeploymentOptions.ServicePackOptions.DownloadWindow != TimeSpan.Zero)
                {
                    writer.WriteAttributeString("downloadSPMinutes", XmlConvert.ToString((int)this.DeploymentOptions.ServicePackOptions.DownloadWindow.TotalMinutes));
                }
                if (this.DeploymentOptions.PatchOptions.DownloadWindow != TimeSpan.Zero)
                {
                    writer.WriteAttributeString("downloadPatchMinutes", XmlConvert.ToString((int)this.DeploymentOptions.PatchOptions.DownloadWindow.TotalMinutes));
                }
                writer.WriteEndElement();

                // Uploading and rescanning happen when either kind of deployment is on, but
                // "deploy" itself reflects patch deployment only.
                var deploymentEnabled = this.DeploymentOptions.PatchOptions.DeploymentEnabled || this.DeploymentOptions.ServicePackOptions.DeploymentEnabled;
                writer.WriteStartElement("patchDeploy");
                writer.WriteAttributeString("deploy", XmlConvert.ToString(this.DeploymentOptions.PatchOptions.DeploymentEnabled));
                writer.WriteAttributeString("upload", XmlConvert.ToString(deploymentEnabled));
                writer.WriteAttributeString("rescan", XmlConvert.ToString(deploymentEnabled));
                writer.WriteAttributeString("spDeploymentEnabled", XmlConvert.ToString(this.DeploymentOptions.ServicePackOptions.DeploymentEnabled));
                // Reboot options and deployment actions are written only when something can be
                // deployed; otherwise patchDeploy is an empty element with attributes.
                if (deploymentEnabled)
                {
                    writer.WriteStartElement("rebootOptions");
                    // Reboot task names come from the primary task name inside the group id, so
                    // every task of a group points to the same reboot and rescan operations.
                    var primaryName = ExtractPrimaryTaskName(_groupId);

                    writer.WriteStartElement("preReboot");
                    writer.WriteAttributeString("enabled", XmlConvert.ToString(this.DeploymentOptions.Actions.PreDeployReboot.Enabled));
                    // The reboot task is named only when it is enabled, because the agent has
                    // nothing to call otherwise.
                    if (this.DeploymentOptions.Actions.PreDeployReboot.Enabled)
                    {
                        writer.WriteAttributeString("rebootTaskName", serializationInfo.GetPolicyReferenceName("PreReboot_" + primaryName, ItemType.Operation));
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("postReboot");
                    // Any action other than DoNotReboot turns the post reboot on; rebootWhenNeeded
                    // is true only for RebootIfNeeded, so every other action is written as an
                    // unconditional reboot.
                    writer.WriteAttributeString("enabled", XmlConvert.ToString(this.DeploymentOptions.Actions.PostDeployReboot.RebootWhen != SafeReboot.RebootAction.Never));
                    if (this.DeploymentOptions.Actions.PostDeployReboot.RebootWhen != SafeReboot.RebootAction.Never)
                    {
                        writer.WriteAttributeString("rebootWhenNeeded",
                            XmlConvert.ToString(this.DeploymentOptions.Actions.PostDeployReboot.RebootWhen == SafeReboot.RebootAction.WhenRequired));
                        writer.WriteAttributeString("rebootTaskName", serializationInfo.GetPolicyReferenceName("PostReboot_" + primaryName, ItemType.Operation));
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("scanAfterReboot");
                    writer.WriteAttributeString("taskName",
                        serializationInfo.GetPolicyReferenceName("ScanAfterReboot_" + primaryName, ItemType.Operation));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    // These flags are written as 0 or 1, not as XML booleans like the attributes
                    // above.
                    writer.WriteElementString("removeTempFiles", XmlConvert.ToString(this.DeploymentOptions.Actions.RemoveTempFiles ? 1 : 0));
                    writer.WriteElementString("ShutdownSQL", XmlConvert.ToString(this.DeploymentOptions.Actions.ShutdownSqlBefore ? 1 : 0));
                    writer.WriteElementString("ShutdownIIS", XmlConvert.ToString(this.DeploymentOptions.Actions.ShutdownIisBefore ? 1 : 0));
                    writer.WriteElementString("BackupFiles", XmlConvert.ToString(this.DeploymentOptions.Actions.BackupFiles ? 1 : 0));
                    writer.WriteElementString("QuietMode", XmlConvert.ToString(this.DeploymentOptions.Actions.QuietMode ? 1 : 0));
                    // Uninstall mode is always written as 0.
                    writer.WriteElementString("UninstallMode", XmlConvert.ToString(0));
                    writer.WriteElementString("OfficeInstallType", XmlConvert.ToString((int)this.DeploymentOptions.Actions.OfficeInstallOption));
                }
                writer.WriteEndElement();

                writer.WriteStartElement("approvedPatches");
                writer.WriteAttributeString("allPatchesApproved", XmlConvert.ToString(this.DeploymentOptions.PatchOptions.DeployAllPatches));
                writer.WriteAttributeString("allCritical", XmlConvert.ToString(this.DeploymentOptions.PatchOptions.AddVendorCritical));

                // When every patch is approved, the list is left out even if the options hold
                // entries.
                if (!this.DeploymentOptions.PatchOptions.DeployAllPatches)
                {
                    foreach (var patch in this.DeploymentOptions.PatchOptions.ApprovedPatches)
                    {
                        writer.WriteStartElement("patch");
                        writer.WriteAttributeString("bulletin", patch.Bulletin);
                        writer.WriteAttributeString("qnumber", patch.QNumber);
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();

                // The early return is inside the using block: disposing the writer closes the open
                // elements, so scanDeployRules is still closed when approvedSPs is skipped.
                if (!this.DeploymentOptions.ServicePackOptions.DeploymentEnabled)
                {
                    return;
                }
                writer.WriteStartElement("approvedSPs");
                writer.WriteAttributeString("allLatest", XmlConvert.ToString(this.DeploymentOptions.ServicePackOptions.DeployAllLatest));

                // Zero means no daily limit, so the attribute is left out; the constructors reject
                // negative values.
                if (this.DeploymentOptions.ServicePackOptions.MaxDeploymentsPerDay != 0)
                {
                    writer.WriteAttributeString("maxServicePackDeploymentsPerDay", XmlConvert.ToString(this.DeploymentOptions.ServicePackOptions.MaxDeploymentsPerDay));
                }

                if (!this.DeploymentOptions.ServicePackOptions.DeployAllLatest)
                {
                    foreach (var servicePack in this.DeploymentOptions.ServicePackOptions.ServicePacks)
                    {
                        writer.WriteStartElement("product");
                        writer.WriteAttributeString("iD", XmlConvert.ToString(servicePack.ProductId));
                        // -1 means no specific service pack was approved; the name is written only
                        // together with a real ordinal.
                        if (servicePack.ApprovedOrdinal != -1)
                        {
                            writer.WriteAttributeString("approvedOrdinal", XmlConvert.ToString(servicePack.ApprovedOrdinal));
                            writer.WriteAttributeString("approvedName", servicePack.ApprovedServicePackName);
                        }
                        writer.WriteAttributeString("latest", XmlConvert.ToString(servicePack.UseLatest));
                        writer.WriteAttributeString("apply", XmlConvert.ToString(true));
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();

                writer.WriteEndElement();

                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// A group id has the form "Group_{engine id}_{task name}"; the task name may itself
        /// contain underscores, so everything after the second part is joined back. For example
        /// "Group_abc_My_Scan" gives "My_Scan".
        /// </summary>
        private static string ExtractPrimaryTaskName(string taskGroup)
        {
            string[] parts = taskGroup.Split('_');
            // Fewer than three parts, or a first part other than "Group", means the id was not
            // made by MakeGroupId.
            if (parts.Length < 3 || !string.Equals("Group", parts[0], StringComparison.Ordinal))
            {
                throw new ArgumentException(Resources.InvalidTaskGroup, nameof(taskGroup));
            }
            return string.Join("_", parts, 2, parts.Length - 2);
        }

        private static string GetSubtaskNameForGroup(string name, string taskGroup)
        {
            return String.Format(CultureInfo.InvariantCulture, "Subtask_{0}_{1}", name, ExtractPrimaryTaskName(taskGroup));
        }

        private static string MakeGroupId(string taskName)
        {
            // The "N" format writes the engine Guid as 32 digits without hyphens or underscores,
            // so it stays a single part when ExtractPrimaryTaskName splits on '_'.
            return String.Format(CultureInfo.InvariantCulture, "Group_{0:N}_{1}", AgentEngineId.WindowsPatchEngine, taskName);
        }
    }
}
