/*
 * Assembles the agent's patch capability and hands everything to the Capability base under the
 * name "patch". The base receives the custom patch entries (null is rejected with
 * ArgumentNullException), the engine metadata, a fixed UpdatePatchData operation, and a built-in
 * schedule item, followed by the caller's scheduled and one-off tasks. The built-in item runs
 * DispatchPostBootCommands on a boot trigger whose start boundary is DefaultStartBoundary.
 * CreateEngineMetadata describes two engines that share one executable and one pair of install
 * packages. The first serves scan and reset-retry-count operations over Rpcv1, and the second is a
 * command-line post-boot processor exposing only the dispatch operation.
 */
namespace MELRERO.Engines.Policy.Capabilities.Patch {
    using System;
    using System.Collections.Generic;

    using MELRERO.Core;
    using MELRERO.Engines.Policy.Capabilities;
    using MELRERO.Engines.Policy.Capabilities.Properties;

    /// <summary>
    /// Describes the patch capability for the agent.
    /// </summary>
    public sealed class PatchCapability: Capability {
        /// <summary>
        /// Both engines built below name this same executable, so changing it moves the scan engine
        /// and the post-boot processor together.
        /// </summary>
        private const string PatchEngine = "STPatch.exe";
        /// <summary>
        /// Install package id for Windows x86; every x86 entry below uses it, and each engine pairs
        /// it with the x64 id.
        /// </summary>
        private const string PatchPackageId = "AGENTPATCH";
        private const string PatchPackageId64 = "AGENTPATCH64";
        
        /// <summary>
        /// The patch capability with the policy's scheduled and one-off patch tasks and its custom
        /// patches. Patch data is updated before the tasks run, and the post-boot processor
        /// dispatches the commands left for after a reboot each time the machine starts.
        /// </summary>
        public PatchCapability(IReadOnlyCollection<ScheduledPatchOperation> scheduledTasks, IReadOnlyCollection<PatchOperation> tasks, IEnumerable<CustomPatchEntry> customPatchEntries)
            : base("patch",
                   customPatchEntries ?? throw new ArgumentNullException(nameof(customPatchEntries)),
                   CreateEngineMetadata(),
                   new Operation[] { new UpdatePatchData() },
                   new ScheduleItem[] {
                       new ScheduledPatchOperation("DispatchPostBootCommands", new DispatchPostBootCommands(),
                                                   new Trigger[] { new BootTrigger(DefaultStartBoundary, null) }, false)
                   },
                   scheduledTasks,
                   tasks) {
        }

        /// <summary>
        /// Builds a new array of engine descriptions on each call; the constructor calls it once
        /// per capability instance.
        /// </summary>
        private static IReadOnlyList<EngineInfo> CreateEngineMetadata() {
            // A single instance is shared by both engines, so any change here applies to each of
            // them.
            PlatformUpgradeBehavior behaviorSettings = new PlatformUpgradeBehavior(
                true,
                false,
                false,
                TimeSpan.FromHours(12));
            // The second entry's engine and operation ids match those that
            // DispatchPostBootCommands passes to its base, which links that scheduled operation to
            // this command-line engine.
            IReadOnlyList<EngineInfo> engines = new[] {
                new EngineInfo(
                        AgentEngineId.WindowsPatchEngine,
                        Resources.PatchEngineDescription,
                        PatchEngine,
                        ExecutionType.Rpcv1,
                        new InstallPackageIdentifier[] {
                            new InstallPackageIdentifier( new PlatformDescription(MELRERO.Engines.OSType.Windows,MELRERO.Engines.Architecture.x86),PatchPackageId),
                            new InstallPackageIdentifier( new PlatformDescription(MELRERO.Engines.OSType.Windows,MELRERO.Engines.Architecture.x64),PatchPackageId64)
                        },
                        behaviorSettings,
                        EngineSigner.ST,
                        new OperationInfo(AgentEngineId.WindowsPatchScanOperation, Resources.PatchEngineScanDescription),
                        new OperationInfo(AgentEngineId.WindowsPatchResetRetryCountsOperation, Resources.PatchEngineResetCountsDescription)),
                new EngineInfo(
                        AgentEngineId.WindowsPatchEnginePostBootProcessor,
                        Resources.PostBootProcessorDescription,
                        PatchEngine,
                        ExecutionType.CommandLine,
                        new InstallPackageIdentifier[] {
                            new InstallPackageIdentifier( new PlatformDescription(MELRERO.Engines.OSType.Windows, MELRERO.Engines.Architecture.x86),PatchPackageId),
                            new InstallPackageIdentifier( new PlatformDescription(MELRERO.Engines.OSType.Windows, MELRERO.Engines.Architecture.x64),PatchPackageId64)
                        },
                        behaviorSettings,
                        EngineSigner.ST,
                        new OperationInfo(AgentEngineId.WindowsDispatchPostBootCommands, Resources.DispatchPostBootCommandsDescription))
            };

            // Callers get the array typed as a read-only list.
            return engines;
        }

        // Default start datetime is 2010-01-01 00:00:00 UTC.
        private static readonly DateTime DefaultStartBoundary = new DateTime(2010, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }
}
