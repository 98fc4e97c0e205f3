/*
 * Turns asset tasks into one asset capability by sorting each task into either an immediate-run
 * list or a scheduled list. Create hands the tasks to CreateAssetOperations, which builds one
 * AssetScan per task through CreateAssetScanOperation and routes it by the task's interval type.
 * Scheduled scans are wrapped with the task name and with triggers from PolicyTaskAdapter. No
 * state is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Engines.Policy;
using MELRERO.Engines.Policy.Capabilities.Asset;
using ScheduleIntervalType = MELRERO.Data.Protect.Policies.ScheduleIntervalType;

namespace MELRERO.Agent.Client.Protect.Policy
{
    internal static class AssetCapabilityAdapter
    {
        /// <summary>
        /// The capability constructor takes scheduled operations first and ad-hoc ones second,
        /// which is the reverse of the tuple order that CreateAssetOperations returns.
        /// </summary>
        internal static Capability Create(IReadOnlyCollection<AssetTask> assetTasks)
        {
            (List<AssetOperation> adHocOperations, List<ScheduledAssetOperation> scheduledOperations) = CreateAssetOperations(assetTasks);

            return new AssetCapability(scheduledOperations, adHocOperations);
        }

        private static (List<AssetOperation> adHocOperations, List<ScheduledAssetOperation> scheduledOperations) CreateAssetOperations(IReadOnlyCollection<AssetTask> assetTasks)
        {
            // Capacity only sets the starting size and the lists grow as needed; for example, 5
            // tasks give a capacity of 2 for each list, and all 5 scans still fit.
            List<AssetOperation> adHocOperations = new List<AssetOperation>(capacity: assetTasks.Count / 2); // assetTasks.Count is the bad case where every asset task is scheduled, rather than run ad-hoc.
            List<ScheduledAssetOperation> scheduledOperations = new List<ScheduledAssetOperation>(capacity: assetTasks.Count / 2); // assetTasks.Count is the bad case where every asset task is scheduled, rather than run ad-hoc.

            foreach (AssetTask task in assetTasks)
            {
                AssetScan assetScan = CreateAssetScanOperation(task);

                // Only ImmediateExecution runs ad-hoc and every other interval type is scheduled,
                // so each task ends up in exactly one of the two lists.
                if (task.IntervalType == ScheduleIntervalType.ImmediateExecution)
                {
                    adHocOperations.Add(assetScan);
                }
                else
                {
                    scheduledOperations.Add(new ScheduledAssetOperation(task.Name, assetScan, PolicyTaskAdapter.CreateTriggers(task)));
                }
            }

            return (adHocOperations, scheduledOperations);
        }

        private static AssetScan CreateAssetScanOperation(AssetTask task)
        {
            // The cast requires the options part to be an AssetScanTemplate; any other type throws
            // InvalidCastException and aborts the whole Create call.
            AssetScanTemplate template = (AssetScanTemplate)task.AssetScanOptionsPart;

            Dictionary<string /* something like "templateId" */, string /* a templateId in string form */> customFields = new Dictionary<string, string>
                                                                                                                           {
                                                                                                                               ["templateId"] = template.TemplateId
                                                                                                                           };

            // Category ids are collected only when hardware scanning is on, so with it off the
            // list stays empty even if the template has category links; links with ids 3 and 7 and
            // hardware on give [3, 7].
            List<int> categoryList = new List<int>();
            if (template.ScanHardwareAssets)
            {
                categoryList.AddRange(template.CategoryLinks.Select(category => category.AssetCategoryId));
            }

            return new AssetScan(task.Name, true, categoryList, template.ScanHardwareAssets, template.ScanSoftwareAssets, template.ScanAllHardware, customFields);
        }
    }
}
