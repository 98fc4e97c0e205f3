using MELRERO.Core;
using MELRERO.Engines.Policy.Agent;
using MELRERO.Engines.Policy.Capabilities.Patch;
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace MELRERO.Engines.Policy.Capabilities.LinuxPatch
{
    /// <summary>
    /// Linux Patch Operation.
    /// </summary>
    public sealed class LinuxPatchTaskOp : LinuxPatchOperation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinuxPatchTaskOp" /> class.
        /// </summary>
        /// <param name="operationName">Name of the operation.</param>
        /// <param name="userVisible">if set to <c>true</c>  operation is configured to be shown to the user.</param>
        /// <param name="scanConfiguration">The scan configuration.</param>
        /// <param name="deploymentConfiguration">The deployment configuration.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="scanConfiguration"/> is <c>null</c>.or
        /// <paramref name="deploymentConfiguration"/> is <c>null</c>.
        /// </exception>
        public LinuxPatchTaskOp(string operationName, bool userVisible, ScanConfiguration scanConfiguration,
            DeploymentConfiguration deploymentConfiguration) 
            : base(operationName, AgentEngineId.LinuxPatchEngineId, AgentEngineId.LinuxScanDeployOpId, userVisible, 
                new Operation[]
                {
                    new UpdateBinariesOperation(),
                    new UpdatePatchData()
                })
        {
            // The pre-run actions for binaries and patch data are attached only to the first
            // operation of a workflow.
            Argument.NotNull(scanConfiguration, nameof(scanConfiguration));
            Argument.NotNull(deploymentConfiguration, nameof(deploymentConfiguration));
            _scanConfiguration = scanConfiguration;
            _deploymentConfiguration = deploymentConfiguration;
            // Each initial operation gets a new id, so two tasks with the same name still get
            // separate follow-up schedules. An example id is "Group_<guid>_Nightly".
            _workflowId = MakeWorkflowId(operationName);
            // Only this overload sets the flag. The workflow overload leaves it false, so
            // follow-up schedules are marked as non-initial.
            _isInitialWorkflowOperation = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinuxPatchTaskOp"/> class. This workflow overload must be used for all schedules of a complex patching workflow, except for the
        /// task that starts the whole process.
        /// </summary>
        /// <param name="workflowId">The workflow identifier.</param>
        /// <param name="operationName">Name of the operation.</param>
        /// <param name="userVisible">if set to <c>true</c>  operation is configured to be shown to the user.</param>
        /// <param name="scanConfiguration">The scan configuration.</param>
        /// <param name="deploymentConfiguration">The deployment configuration.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="scanConfiguration"/> is <c>null</c>.or
        /// <paramref name="deploymentConfiguration"/> is <c>null</c>.
        /// </exception>
        public LinuxPatchTaskOp(string workflowId, string operationName, bool userVisible,
            ScanConfiguration scanConfiguration, DeploymentConfiguration deploymentConfiguration)
            : base(string.Concat(workflowId, "_", operationName), AgentEngineId.LinuxPatchEngineId,
                AgentEngineId.LinuxScanDeployOpId, userVisible, Array.Empty<Operation>())
        {
            Argument.NotNull(scanConfiguration, nameof(scanConfiguration));
            Argument.NotNull(deploymentConfiguration, nameof(deploymentConfiguration));
            _scanConfiguration = scanConfiguration;
            _deploymentConfiguration = deploymentConfiguration;
            _workflowId = workflowId;
        }

        /// <summary>
        /// Gets the deployment configuration.
        /// </summary>
        /// <value>
        /// The deployment configuration.
        /// </value>
        internal DeploymentConfiguration DeploymentConfiguration
        {
            get
            {
                return _deploymentConfiguration;
            }
        }

        internal bool IsInitialWorkflowOperation
        {
            get
            {
                return _isInitialWorkflowOperation;
            }
        }

        /// <summary>
        /// Gets the scan configuration.
        /// </summary>
        /// <value>
        /// The scan configuration.
        /// </value>
        internal ScanConfiguration ScanConfiguration
        {
            get
            {
                return _scanConfiguration;
            }
        }

        internal string WorkflowId
        {
            get
            {
                return _workflowId;
            }
        }

        /// <summary>
        /// Writes the patch task definition, with its assessment and remediation settings, to the output stream.
        /// </summary>
        /// <param name="output">The output stream.</param>
        /// <param name="serializationInfo">The serialization information used to resolve schedule names.</param>
        /// <exception cref="ArgumentNullException"><paramref name="output"/> is <c>null</c>.or
        /// <paramref name="serializationInfo"/> is <c>null</c>.</exception>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            Argument.NotNull(output, nameof(output));
            Argument.NotNull(serializationInfo, nameof(serializationInfo));
            XmlWriterSettings settings = new XmlWriterSettings
            {
                Encoding = System.Text.Encoding.UTF8,
                Indent = true
            };
            using (XmlWriter writer = XmlWriter.Create(output, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("patchTask");
                writer.WriteAttributeString("workflowId", WorkflowId);
                writer.WriteAttributeString("isInitialWorkflowOp", XmlConvert.ToString(IsInitialWorkflowOperation));

                writer.WriteStartElement("assessmentConfig");

                writer.WriteAttributeString("reportMissing", XmlConvert.ToString(_scanConfiguration.ReportMissing));
                writer.WriteAttributeString("reportExplicitlyInstalled", XmlConvert.ToString(_scanConfiguration.ReportExplicitlyInstalled));
                writer.WriteAttributeString("reportEffectivelyInstalled", XmlConvert.ToString(_scanConfiguration.ReportEffectivelyInstalled));
                writer.WriteAttributeString("reportReplaced", XmlConvert.ToString(_scanConfiguration.ReportReplaced));

                // Filter is null when the filter means scan for everything. In that case no
                // filters element is written, and the scanForAll attribute appears only when a
                // filter list exists.
                if (_scanConfiguration.ScanFilter.Filter != null)
                {
                    writer.WriteStartElement("filters");
                    writer.WriteAttributeString("scanForAll", XmlConvert.ToString(_scanConfiguration.ScanFilter.ScanForEverything));
                    foreach ((PatchSeverity severity, PatchType patchType) in _scanConfiguration.ScanFilter.Filter)
                    {
                        writer.WriteStartElement("filter");
                        writer.WriteAttributeString("type", patchType.ToScanInstructionName());
                        // Security filters always carry a severity, and None is written as
                        // "Unassigned". Other types omit the severity when it is None.
                        if (patchType == PatchType.Security)
                        {
                            writer.WriteAttributeString("severity", severity != PatchSeverity.None ? severity.ToString() : "Unassigned");
                        }
                        else if (severity != PatchSeverity.None)
                        {
                            writer.WriteAttributeString("severity", severity.ToString());
                        }

                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                // The scan patch group is never null, because ScanConfiguration rejects null. An
                // empty group writes nothing.
                SerializePatchGroup(ScanConfiguration.PatchGroup, writer);
                writer.WriteEndElement();

                writer.WriteStartElement("remediationConfig");
                writer.WriteAttributeString("enableRemediation", XmlConvert.ToString(_deploymentConfiguration.DeploymentEnabled));
                writer.WriteAttributeString("deployAllMissing", XmlConvert.ToString(_deploymentConfiguration.DeployAllMissing));
                writer.WriteAttributeString("postReboot", XmlConvert.ToString(_deploymentConfiguration.PerformPostReboot));
                // The reboot schedule name is written only when a post-deployment reboot is
                // requested.
                if (_deploymentConfiguration.PerformPostReboot)
                {
                    writer.WriteAttributeString("rebootScheduleName", serializationInfo.GetPolicyReferenceName(LinuxPatchCapability.SchedulePostDeployBootPrefix + WorkflowId, ItemType.Schedule));
                }
                // This is written whether or not a reboot is requested. The name resolves the
                // post-boot patch schedule for this workflow.
                writer.WriteAttributeString("postRebootPatchScheduleName", serializationInfo.GetPolicyReferenceName(LinuxPatchCapability.SchedulePostBootPatchPrefix + WorkflowId, ItemType.Schedule));
                writer.WriteAttributeString("packageVersionsOption", _deploymentConfiguration.DeployPackageVersionOption.ToString());
                SerializePatchGroup(_deploymentConfiguration.PatchGroup, writer);
                writer.WriteEndElement();

                writer.WriteEndDocument();
            }
        }

        private static string MakeWorkflowId(string operationName)
        {
            return string.Format(CultureInfo.InvariantCulture, "Group_{0}_{1}", Guid.NewGuid().ToString(), operationName);
        }

        /// <summary>
        /// A null group is possible for a disabled DeploymentConfiguration, and an empty group
        /// writes no patches element.
        /// </summary>
        private static void SerializePatchGroup(PatchGroup patchGroup, XmlWriter writer)
        {
            if (patchGroup == null)
            {
                return;
            }

            if (patchGroup.PatchIds.Count > 0)
            {
                writer.WriteStartElement("patches");
                foreach (Guid patchId in patchGroup.PatchIds)
                {
                    writer.WriteElementString("patch", XmlConvert.ToString(patchId));
                }
                writer.WriteEndElement();
            }
        }

        private readonly DeploymentConfiguration _deploymentConfiguration;

        private readonly bool _isInitialWorkflowOperation = false;

        private readonly ScanConfiguration _scanConfiguration;

        private readonly string _workflowId;
    }
}
