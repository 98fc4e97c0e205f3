using MELRERO.Engines.Policy.Agent;
using MELRERO.Engines.Policy.Capabilities.Properties;
using System;
using System.Collections.Generic;
using MELRERO.Core;

namespace MELRERO.Engines.Policy.Capabilities.Asset
{
    /// <summary>
    /// Defines a policy that includes a definition of an Asset scan using STAsset.exe
    /// </summary>
    public sealed class AssetCapability : Capability
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AssetCapability"/> class.
        /// </summary>
        /// <param name="scheduledTasks">The scheduled tasks.</param>
        /// <param name="tasks">The asset operation tasks.</param>
        /// <exception cref="ArgumentNullException"><paramref name="scheduledTasks"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="scheduledTasks"/> is empty.</exception>
        public AssetCapability(IEnumerable<ScheduledAssetOperation> scheduledTasks, IEnumerable<AssetOperation> tasks)
            : base("asset", new PolicyDataItemWriter[] { }, CreateEngineMetadata(), new Operation[] { new UpdateAssetData() }, new ScheduleItem[] { }, scheduledTasks, tasks)
        {
        }

        /// <summary>
        /// Only the Windows x86 and x64 packages are registered, so the asset engine is deployed to
        /// no other platform.
        /// </summary>
        private static IReadOnlyList<EngineInfo> CreateEngineMetadata()
        {
            EngineInfo[] engineInfos = new[]
            {
                new EngineInfo(AgentEngineId.AssetEngine, Resources.AssetEngineDescription, AssetEngine, ExecutionType.Service, new[] {new InstallPackageIdentifier(new PlatformDescription(OSType.Windows, Architecture.IntelX86), AssetPackge)
                    , new InstallPackageIdentifier(new PlatformDescription(OSType.Windows, Architecture.IntelX64), AssetPackge64)}, new PlatformUpgradeBehavior(true, false, false, TimeSpan.FromSeconds(30)), EngineSigner.ST,
                    new[] { new OperationInfo(AgentEngineId.AssetScanOperation, Resources.AssetEngineScanDescription) })
            };
            return engineInfos;
        }

        private const string AssetEngine = "STAsset.exe";

        private const string AssetPackge = "AGENTASSET";
        private const string AssetPackge64 = "AGENTASSET64";
    }
}
