using System;
using System.Collections.Generic;
using MELRERO.Engines.Policy.Capabilities.Properties;

namespace MELRERO.Engines.Policy.Capabilities.MacPatch
{
    /// <summary>
    /// Represents an Agent Mac Patching capability.
    /// </summary>
    public sealed class MacPatchCapability : Capability
    {
        /// <summary>
        /// GUID of this engine.
        /// </summary>
        internal static readonly Guid MacPatchEngineId = new Guid(0x0DDC731C, 0x868C, 0x4511, 0xBB, 0x46, 0x6B, 0xEF, 0x93, 0x85, 0xB5, 0xC8);

        /// <summary>
        /// Scan operation ID.
        /// </summary>
        internal static readonly Guid MacPatchScanOperationId = new Guid(0xA4E3DF98, 0x7A12, 0x432C, 0xAF, 0xF4, 0xDD, 0x9E, 0xF8, 0xAC, 0xE0, 0x10);

        /// <summary>
        /// The package id is tied to macOS on x64 in the engine metadata below.
        /// </summary>
        private const string PackageId = "AGENTPATCHMAC64";
        private const string PatchEngineProgram = "patch_engine";

        /// <summary>
        /// Initializes a new instance of the MacPatchCapability class.
        /// </summary>
        /// <param name="scheduledTasks">Scheduled tasks to add to the capability definition.</param>
        /// <param name="tasks">Legacy scan operation task list to add to the capability definition.</param>
        public MacPatchCapability(IReadOnlyCollection<ScheduledMacPatchOperation> scheduledTasks, IReadOnlyCollection<MacPatchOperation> tasks)
            : base("mac_patch", new PolicyDataItemWriter[0], CreateEngineMetadata(), new[] { new UpdateMacPatchDataOperation() },
                new ScheduleItem[0], scheduledTasks, tasks)
        {
        }

        private static EngineInfo[] CreateEngineMetadata()
        {
            // One engine is registered, running directly and offering only the scan operation
            // under MacPatchScanOperationId.
            return new[]
            {
                new EngineInfo(MacPatchEngineId, Resources.PatchEngineDescription, PatchEngineProgram, ExecutionType.CommandLine,
                    new[]
                    {
                        new InstallPackageIdentifier(new PlatformDescription(OSType.MacOSX, Architecture.X64), PackageId),
                    },
                    EngineSigner.ST, new[] { new OperationInfo(MacPatchScanOperationId, Resources.PatchEngineScanDescription) }),
            };
        }
    }
}
