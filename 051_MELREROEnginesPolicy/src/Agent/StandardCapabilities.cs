/*
 * Assembles the agent's capability: the policy files it writes, the engines it runs, the
 * operations it offers and the tasks scheduled for it. The configuration itself is one data
 * writer, and its reboot settings feed a RebootSettingsWriter, so the agent receives two settings
 * files. The engine entries take their platforms from the configuration's supported platforms. The
 * check-in task takes its timing from the network settings, and a second task runs uninstall after
 * a reboot.
 */
using System;
using System.Collections.Generic;
using MELRERO.Engines.Policy.SafeReboot;
using MELRERO.Engines.Policy.Properties;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Builds a capability object for all the default agent capabilities.
    /// </summary>
    internal sealed class StandardCapabilities : Capability
    {
        /// <summary>
        /// Executable names registered for the two engines in CreateEngineInfo.
        /// </summary>
        private const string SafeRebootEngine = "SafeReboot.exe";
        private const string UpdateEngine = "STAgentUpdater.exe";

        /// <summary>
        /// Creates an agent capabilities object, configured with the agent settings data item, the
        /// engine definitions, and the operations definitions.
        /// </summary>
        /// <param name="configuration">The agent configuration</param>
        internal StandardCapabilities(AgentConfiguration configuration)
            : base(
                "agent", 
                new PolicyDataItemWriter[]
                {
                    configuration,
                    new RebootSettingsWriter(configuration.RebootSettings)
                },
                CreateEngineInfo(configuration.SupportedPlatforms),
                new Operation[]
                {
                    new CheckInOperation(),
                    new UpdateBinariesOperation(), 
                    new CheckInAndUpdateOperation(),
                    new UninstallOperation() 
                },
                new ScheduledAgentOperation[]
                { 
                    CreateCheckInTask(configuration),
                    CreatePostRebootUninstallTask()
                },
                new ScheduledAgentOperation[] {},
                new Operation[] {})
        { }

        private static ScheduledAgentOperation CreateCheckInTask(AgentConfiguration configuration)
        {
            // Only the Hours, Minutes and Seconds of CheckInTimeOfDay are kept, placed on a fixed
            // date, so any whole days are dropped. For example, 1.02:30:00 gives a first trigger
            // at 02:30:00, and the default TimeSpan.Zero gives midnight. The interval and
            // randomization window pass through unchanged; AgentNetwork has already required each
            // of them to be at least one minute.
            var time = new TimeTrigger(
                new DateTime(2010, 1, 1, 
                    configuration.NetworkConfiguration.CheckInTimeOfDay.Hours, 
                    configuration.NetworkConfiguration.CheckInTimeOfDay.Minutes, 
                    configuration.NetworkConfiguration.CheckInTimeOfDay.Seconds),
                    configuration.NetworkConfiguration.CheckInInterval,
                    configuration.NetworkConfiguration.CheckInRandomizationWindow);
            // onDemand is false for the check-in task, while the uninstall task below passes true.
            return new ScheduledAgentOperation("Checkin", new CheckInOperation(), new Trigger[] { time }, false);
        }

        private static EngineInfo[] CreateEngineInfo(IEnumerable<InstallPackageIdentifier> supportedAgentPlatforms)
        {
            // The update engine exposes three operations: check-in, update and uninstall.
            OperationInfo[] operations = new OperationInfo[]
            {
                new OperationInfo(
                    AgentEngineId.UpdateCheckInOperation, 
                    Resources.UpdateEngineCheckInDescription, 
                    false, false),
                new OperationInfo(
                    AgentEngineId.UpdateDoUpdateOperation, 
                    Resources.UpdateEngineUpdateDescription, 
                    false, false),
                new OperationInfo(
                    AgentEngineId.UninstallOperation, 
                    Resources.UninstallAgentDescription, 
                    false, false)
            };

            OperationInfo[] rebootOp = new OperationInfo[]
            {
                new OperationInfo(
                    AgentEngineId.SafeRebootRebootOperation,
                    Resources.SafeRebootRebootDescription,
                    false, false)
            };

            // Both engines share the same platform list and signer. They differ only in
            // executable, description and operation set, with the safe reboot engine offering its
            // single reboot operation.
            return new EngineInfo[]
            {
                new EngineInfo(
                    AgentEngineId.UpdateEngine, 
                    Resources.UpdateEngineDescription, 
                    UpdateEngine, ExecutionType.CommandLine, 
                    supportedAgentPlatforms, 
                    SignerInfo.SdkSigner, 
                    operations),
                new EngineInfo(
                    AgentEngineId.SafeRebootEngine,
                    Resources.SafeRebootEngineDescription,
                    SafeRebootEngine, ExecutionType.CommandLine,
                    supportedAgentPlatforms,
                    SignerInfo.SdkSigner,
                    rebootOp)
            };
        }

        private static ScheduledAgentOperation CreatePostRebootUninstallTask()
        {
            // A reboot trigger built on a fixed UTC date, so the uninstall operation is tied to
            // reboot rather than to a time of day.
            var trigger = new RebootTrigger(new DateTime(2010, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            return new ScheduledAgentOperation("PostRebootUninstall", new UninstallOperation(), new Trigger[] { trigger }, true);
        }
    }
}
