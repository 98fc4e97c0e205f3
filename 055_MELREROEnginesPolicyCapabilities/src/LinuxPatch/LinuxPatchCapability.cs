using MELRERO.Core;
using MELRERO.Engines.Policy.Agent;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.Engines.Policy.Capabilities.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Engines.Policy.Capabilities.LinuxPatch
{
    /// <summary>
    /// Defines a policy that includes a definition for Linux patch scanning and deployment.
    /// </summary>
    public sealed partial class LinuxPatchCapability : Capability
    {
        /// <summary>
        /// These package ids pair with the platform descriptions in CreateDefaultIdentifiers. A
        /// platform that is not listed there gets no patch engine package.
        /// </summary>
        private const string Cent6IA32PatchPackageId = "AGENTPATCHCENT6IA32";
        private const string Cent6x64PatchPackageId = "AGENTPATCHCENT6X64";
        private const string Cent7PatchPackageId = "AGENTPATCHCENT7";

        private const string PatchEngineProgram = "patch_engine";

        private const string Rhel6IA32PatchPackageId = "AGENTPATCHRHEL6IA32";
        private const string Rhel6x64PatchPackageId = "AGENTPATCHRHEL6X64";

        private const string Rhel7PatchPackageId = "AGENTPATCHRHEL7";

        /// <summary>
        /// These prefixes, joined with a workflow id, name the implicit schedules that
        /// LinuxPatchTaskOp refers to when it is serialized. Both places must keep the same
        /// prefixes.
        /// </summary>
        internal const string SchedulePostBootPatchPrefix = "SchedulePostBootPatch_";

        internal const string SchedulePostDeployBootPrefix = "SchedulePostDeployBoot_";

        /// <summary>
        /// Initializes a new instance of the <see cref="LinuxPatchCapability"/> class.
        /// </summary>
        /// <param name="scheduledTasks">The scheduled tasks.</param>
        /// <param name="tasks">The patch operation tasks.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="scheduledTasks"/> is <c>null</c>.or
        /// <paramref name="tasks"/> is <c>null</c>.</exception>
        public LinuxPatchCapability(IReadOnlyCollection<ScheduledLinuxPatchOperation> scheduledTasks, IReadOnlyCollection<LinuxPatchOperation> tasks)
            : this(scheduledTasks, tasks, CreateDefaultIdentifiers())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinuxPatchCapability"/> class.
        /// </summary>
        /// <param name="scheduledTasks">The scheduled tasks.</param>
        /// <param name="tasks">The patch operation tasks.</param>
        /// <param name="installPackageIdentifiers">The install package identifiers.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="scheduledTasks"/> is <c>null</c>.or
        /// <paramref name="tasks"/> is <c>null</c>.or
        /// <paramref name="installPackageIdentifiers"/> is <c>null</c>.
        /// </exception>
        public LinuxPatchCapability(IReadOnlyCollection<ScheduledLinuxPatchOperation> scheduledTasks, IReadOnlyCollection<LinuxPatchOperation> tasks, IReadOnlyCollection<InstallPackageIdentifier> installPackageIdentifiers)
            : base("linux_patch", new PolicyDataItemWriter[] { }, CreateEngineMetadata(installPackageIdentifiers), new Operation[] { new UpdatePatchData(), new LinuxResetPatchCounts() }, new ScheduleItem[] { }, scheduledTasks, tasks)
        {
            // This collects the follow-up schedules from both the plain tasks and the scheduled
            // tasks. It uses a HashSet so that a schedule reached twice is added only once.
            HashSet<ScheduleItem> schedules = new HashSet<ScheduleItem>();
            foreach (LinuxPatchTaskOp operation in base.Tasks.OfType<LinuxPatchTaskOp>())
            {
                AddScheduledPatchOperations(operation, schedules);
            }

            // Only LinuxPatchTaskOp operations have workflows. Other operation types, such as
            // LinuxResetPatchCounts, are skipped.
            foreach (LinuxPatchTaskOp operation in ScheduledTasks.Select(scheduledTask => scheduledTask.Operation).OfType<LinuxPatchTaskOp>())
            {
                AddScheduledPatchOperations(operation, schedules);
            }

            // This runs after both loops, so the implicit schedules cover every task in the
            // policy.
            UpdateImplicitSchedules(schedules);
        }

        /// <summary>
        /// Each entry matches an OS major version pattern such as "6*", plus an architecture and a
        /// distribution. Version 7 has only a 64-bit package.
        /// </summary>
        private static InstallPackageIdentifier[] CreateDefaultIdentifiers()
        {
            InstallPackageIdentifier[] identifiers = new[]
            {
                new InstallPackageIdentifier(new PlatformDescription(OSType.Linux, "6*", Architecture.IntelX86, "centos"), Cent6IA32PatchPackageId),
                new InstallPackageIdentifier(new PlatformDescription(OSType.Linux, "6*", Architecture.IntelX64, "centos"), Cent6x64PatchPackageId),
                new InstallPackageIdentifier(new PlatformDescription(OSType.Linux, "7*", Architecture.IntelX64, "centos"), Cent7PatchPackageId),
                new InstallPackageIdentifier(new PlatformDescription(OSType.Linux, "6*", Architecture.IntelX86, "redhat"), Rhel6IA32PatchPackageId),
                new InstallPackageIdentifier(new PlatformDescription(OSType.Linux, "6*", Architecture.IntelX64, "redhat"), Rhel6x64PatchPackageId),
                new InstallPackageIdentifier(new PlatformDescription(OSType.Linux, "7*", Architecture.IntelX64, "redhat"), Rhel7PatchPackageId)
            };
            return identifiers;
        }

        private static EngineInfo[] CreateEngineMetadata(IReadOnlyCollection<InstallPackageIdentifier> installPackageIdentifiers)
        {
            // This is checked here because the method runs inside the base constructor call,
            // before the constructor body.
            Argument.NotNull(installPackageIdentifiers, "installPackageIdentifiers");

            OperationInfo[] operationInfos = new[]
            {
                new OperationInfo(AgentEngineId.LinuxScanDeployOpId, Resources.PatchEngineScanDescription), 
                new OperationInfo(AgentEngineId.LinuxPatchResetRetryCountsOpId, Resources.PatchEngineResetCountsDescription)
            };
            EngineInfo[] engineInfos = new[]
            {
                new EngineInfo(AgentEngineId.LinuxPatchEngineId, Resources.PatchEngineDescription, PatchEngineProgram, ExecutionType.Service, installPackageIdentifiers, EngineSigner.ST, operationInfos)
            };
            return engineInfos;
        }

        /// <summary>
        /// Adds the follow-up schedules that the first operation of a patch workflow names: the
        /// post-deployment boot (only when a reboot after deployment is asked for) and the patch
        /// run after that boot. Both run on demand, when the engine asks for them by name, with the
        /// workflow's own scan and deployment configuration.
        /// </summary>
        private static void AddScheduledPatchOperations(LinuxPatchTaskOp operation, ISet<ScheduleItem> schedules)
        {
            if (!operation.IsInitialWorkflowOperation)
            {
                return;
            }

            if (operation.DeploymentConfiguration.PerformPostReboot)
            {
                schedules.Add(new ScheduledLinuxPatchOperation(
                    SchedulePostDeployBootPrefix + operation.WorkflowId,
                    new LinuxPatchTaskOp(operation.WorkflowId, SchedulePostDeployBootPrefix.TrimEnd('_'), false, operation.ScanConfiguration, operation.DeploymentConfiguration),
                    new Trigger[] { new TimeTrigger(TriggerStartBoundary) },
                    true));
            }

            schedules.Add(new ScheduledLinuxPatchOperation(
                SchedulePostBootPatchPrefix + operation.WorkflowId,
                new LinuxPatchTaskOp(operation.WorkflowId, SchedulePostBootPatchPrefix.TrimEnd('_'), false, operation.ScanConfiguration, operation.DeploymentConfiguration),
                new Trigger[] { new RebootTrigger(TriggerStartBoundary) },
                true));
        }

        private static readonly DateTime TriggerStartBoundary = new DateTime(2010, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }
}
