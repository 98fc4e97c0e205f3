/*
 * Produces the UITaskMap.xml policy item, which lists the operations a user interface may offer as
 * tasks. The constructor gathers the user-visible operations of each capability, keyed by
 * capability name, and, for a patch capability, its continuation scans keyed by a display name.
 * WriteTo turns both collections into one "task" element per operation and tab, all under a
 * "tasks" root. Tabs and groups follow the capability name: asset, agent and patch map to a tab,
 * while linux_patch and mac_patch map to none, so their operations are left out; any other name
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

using MELRERO.Core;
using MELRERO.Engines.Policy;
using MELRERO.Engines.Policy.Capabilities.Patch;

namespace MELRERO.Agent.Client.Protect.Policy
{
    internal sealed class UserInterfaceTaskMap : PolicyDataItemWriter
    {
        private const string AssetTab = "Asset";
        private const string PatchTab = "Patch";
        private const string RunAssetScanGroup = "Run asset scan";
        private const string RunPatchScanGroup = "Run patch scan";
        private const string SystemTab = "System";
        private const string TasksFolder = "tasks";
        private const string UpdateGroup = "Update";
        private readonly string _patchCapabilityName;
        /// <summary>
        /// The dictionary starts empty, so WriteTo writes no continuation entries when no patch
        /// capability is passed in.
        /// </summary>
        private readonly Dictionary<string, Operation> _patchScanContinuations = new Dictionary<string, Operation>();
        private readonly Dictionary<string, HashSet<Operation>> _uiTaskData = new Dictionary<string, HashSet<Operation>>();

        internal UserInterfaceTaskMap(IEnumerable<Capability> capabilities)
            : base("UITaskMap.xml")
        {
            foreach (var capability in capabilities)
            {
                var uiOperations = GetUIVisibleOperations(capability);

                // Dictionary.Add throws ArgumentException if two capabilities share a name. The
                // HashSet collapses operations that the default equality comparer treats as equal.
                _uiTaskData.Add(capability.CapabilityName,
                    new HashSet<Operation>(uiOperations));

                // If several patch capabilities are passed, the last one's name and continuations
                // replace the earlier ones.
                if (capability is PatchCapability)
                {
                    _patchCapabilityName = capability.CapabilityName;
                    _patchScanContinuations = GetPatchScanContinuationOperations(capability);
                }
            }
        }

        /// <summary>
        /// Writes the data stream for the UITaskMap based on the Policy File System schemas.
        /// </summary>
        /// <param name="output">The location to write the data to.</param>
        /// <param name="serializationInfo">The serialization information for the policy file.</param>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            Argument.NotNull(output, nameof(output));
            Argument.NotNull(serializationInfo, nameof(serializationInfo));

            var writerSettings = new XmlWriterSettings()
            {
                OmitXmlDeclaration = true,
                Indent = true,
                Encoding = Encoding.Unicode,
            };

            using (var writer = XmlWriter.Create(output, writerSettings))
            {
                // Because OmitXmlDeclaration is set, WriteStartDocument emits no declaration; the
                // output is indented UTF-16 text.
                writer.WriteStartDocument();
                    writer.WriteStartElement(TasksFolder);
                        foreach (var ui in _uiTaskData)
                        {
                            foreach (var uiTask in ui.Value)
                            {
                                // DetermineTab is reached only for capabilities with at least one
                                // visible operation, so an unknown name with no visible operations
                                // does not throw. An empty tab array writes no element for that
                                // operation.
                                foreach (var tab in DetermineTab(ui.Key))
                                {
                                    writer.WriteStartElement("task");
                                    writer.WriteAttributeString("displayName", uiTask.OperationName);
                                    // The URI is "tasks/" followed by the reference name that the
                                    // serialization info gives for the operation.
                                    writer.WriteAttributeString("taskUri", string.Format(CultureInfo.InvariantCulture, "{0}/{1}", TasksFolder, serializationInfo.GetPolicyReferenceName(uiTask)));
                                    writer.WriteAttributeString("engineId", XmlConvert.ToString(uiTask.EngineId));
                                    writer.WriteAttributeString("operationId", XmlConvert.ToString(uiTask.OperationId));
                                    writer.WriteAttributeString("tab", tab);
                                    // DetermineGroup runs only when a tab exists, which means only
                                    // for asset, agent or patch, the three names it handles.
                                    writer.WriteAttributeString("group", DetermineGroup(ui.Key, uiTask.EngineId));
                                    writer.WriteEndElement();
                                }
                            }
                        }

                        // _patchCapabilityName is null when no patch capability was seen, but the
                        // dictionary is then empty and this loop body never runs.
                        foreach (var task in _patchScanContinuations)
                        {
                            foreach (var tab in DetermineTab(_patchCapabilityName))
                            {
                                writer.WriteStartElement("task");
                                writer.WriteAttributeString("displayName", task.Key);
                                writer.WriteAttributeString("taskUri", string.Format(CultureInfo.InvariantCulture, "{0}/{1}", TasksFolder, serializationInfo.GetPolicyReferenceName(task.Value)));
                                writer.WriteAttributeString("engineId", XmlConvert.ToString(task.Value.EngineId));
                                writer.WriteAttributeString("operationId", XmlConvert.ToString(task.Value.OperationId));
                                writer.WriteAttributeString("tab", tab);
                                // A continuation has no group, and its display name is the
                                // dictionary key built from its primary scan's name.
                                writer.WriteAttributeString("group", string.Empty);
                                writer.WriteEndElement();
                            }
                        }
                    writer.WriteEndElement(); // TasksFolder
                writer.WriteEndDocument();
            }
        }

        private static string DetermineGroup(string capabilityName, Guid engineId)
        {
            switch (capabilityName)
            {
                case "asset":
                    // For example, an asset operation on the update engine goes to "Update", and
                    // one on any other engine goes to "Run asset scan".
                    return engineId == AgentEngineId.UpdateEngine ? UpdateGroup : RunAssetScanGroup;

                case "agent":
                    return UpdateGroup;

                case "patch":
                    if (engineId == AgentEngineId.UpdateEngine)
                    {
                        return UpdateGroup;
                    }

                    return RunPatchScanGroup;

                default:
                    throw new ArgumentOutOfRangeException(nameof(capabilityName), capabilityName, Properties.Resources.InvalidCapabilityName);
            }
        }

        private static string[] DetermineTab(string capabilityName)
        {
            switch (capabilityName)
            {
                case "asset":
                    return new[] { AssetTab };
                case "agent":
                    return new[] { SystemTab };
                case "patch":
                    return new[] { PatchTab };
                case "linux_patch": // Hide Patch tasks for all Evolve capabilities
                    return Array.Empty<string>();
                case "mac_patch": // Hide Patch tasks for all Evolve capabilities
                    return Array.Empty<string>();
                default:
                    throw new ArgumentOutOfRangeException(nameof(capabilityName), capabilityName, Properties.Resources.InvalidCapabilityName);
            }
        }

        private static Dictionary<string, Operation> GetPatchScanContinuationOperations(Capability capability)
        {
            // Maps each primary scan's GroupId to its OperationName. Union drops operations
            // repeated across the four sources, and ToDictionary throws ArgumentException if two
            // primary scans share a GroupId.
            var primaryScanNames = capability.Tasks
                .Union(capability.ScheduledTasks.Select(task => task.Operation))
                .Union(capability.ImplicitOperations)
                .Union(capability.ImplicitScheduledOperations.Select(task => task.Operation))
                .Where(IsPrimaryScan)
                .ToDictionary(
                        task => ((PatchScan)task).GroupId,
                        task => task.OperationName);

            // Continuations also come from implicit scheduled operations, as the primary scans do.
            var continuationScans = capability.Tasks
                .Union(capability.ScheduledTasks.Select(task => task.Operation))
                .Union(capability.ImplicitOperations)
                .Union(capability.ImplicitScheduledOperations.Select(task => task.Operation))
                .Where(IsSubtaskScan)
                .ToDictionary(
                        task => string.Format(CultureInfo.CurrentCulture, Properties.Resources.ContinuationOf_1, primaryScanNames[((PatchScan)task).GroupId]));
            // Each key is the ContinuationOf_1 resource formatted in the current culture with the
            // primary's name, and each value is the subtask operation itself. A subtask whose
            // GroupId has no primary throws KeyNotFoundException, and two subtasks of one group
            // produce the same key and throw ArgumentException.
            return continuationScans;
        }

        private static List<Operation> GetUIVisibleOperations(Capability capability)
        {
            // Implicit scheduled operations are not collected here, so they reach the map only as
            // patch scan continuations.
            var uiTasks = capability.Tasks.Where(operation => operation.UserVisible).ToList();
            uiTasks.AddRange(capability.ScheduledTasks.Select(task => task.Operation).Where(operation => operation.UserVisible));                        
            uiTasks.AddRange(capability.ImplicitOperations.Where(operation => operation.UserVisible));

            // The list may hold repeated operations; the constructor's HashSet collapses them.
            return uiTasks;
        }

        /// <summary>
        /// An operation that is not a PatchScan is neither primary nor subtask, so both filters
        /// skip it.
        /// </summary>
        private static bool IsPrimaryScan(Operation task) => task is PatchScan scan && scan.IsPrimaryGroupTask;

        private static bool IsSubtaskScan(Operation task) => task is PatchScan scan && !scan.IsPrimaryGroupTask;
    }
}
