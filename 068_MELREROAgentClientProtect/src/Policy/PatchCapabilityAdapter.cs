/*
 * Turns a collection of patch policy tasks into one PatchCapability for the policy engine. Each
 * task becomes a PatchScan built from its scan template. When the task has deploy options, the
 * scan also gets deployment actions, approved-patch options and approved-service-pack options,
 * some of which are loaded from the patch group and service pack group repositories. Tasks that
 * run once go into the immediate list, and all other tasks are wrapped with triggers as scheduled
 * operations. Tasks are converted one after another, awaiting each repository call in turn, and
 * the enabled custom patch files are read into memory and attached to the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core.IO;
using MELRERO.CustomPatch.Data;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.Engines.Policy;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.Engines.ResultEntities.Patch;
using ProductServicePack = MELRERO.Engines.Policy.Capabilities.Patch.ProductServicePack;
using BulletinQNumber = MELRERO.Engines.Policy.Capabilities.Patch.BulletinQNumber;
using FilterOperation = MELRERO.Engines.Policy.Capabilities.Patch.FilterOperation;
using ScheduleIntervalType = MELRERO.Data.Protect.Policies.ScheduleIntervalType;


namespace MELRERO.Agent.Client.Protect.Policy
{
    /// <summary>
    /// Creates capability patch operations of <see cref="PatchOperation"/> from client
    /// policy tasks.
    /// </summary>
    internal static class PatchCapabilityAdapter
    {
        /// <summary>
        /// Creates a patch capability from a list of patch policy tasks.
        /// </summary>
        /// <param name="patchTasks">
        /// The list of patch policy tasks to convert.
        /// </param>
        internal static async Task<PatchCapability> CreateAsync(IReadOnlyCollection<PatchTask> patchTasks,
            CancellationToken cancellationToken)
        {
            // The tuple holds (immediate, scheduled), but the PatchCapability constructor takes
            // the scheduled list first, hence Item2 before Item1.
            var taskCollections = await CreatePatchOperationsAsync(patchTasks,
                cancellationToken).ConfigureAwait(false);
            // Custom patch files are read synchronously from disk on every call, after all tasks
            // have been converted.
            return new PatchCapability(taskCollections.Item2, taskCollections.Item1, GetCustomPatchEntries());
        }

        /// <summary>
        /// The hard cast throws if the deploy part is not a PatchDeployTemplate; this is only
        /// reached when that part is non-null. The fourth to sixth arguments and the Office install
        /// option are fixed here and are not taken from the template.
        /// </summary>
        private static DeploymentActions CreateDeploymentActions(PatchTask task)
        {
            var option = (PatchDeployTemplate)task.PatchDeployOptionsPart;
            var rebootOptionsDetail = task.RebootOptionsDetail;

            return new DeploymentActions(
                option.ShutdownSql,
                option.ShutdownIis,
                option.RemoveTempFiles,
                true,
                true,
                false,
                OfficeInstallOption.InstallOnlyNotInstalled,
                RebootOptionsAdapter.CreatePreRebootOptions(rebootOptionsDetail.PreReboot),
                RebootOptionsAdapter.Create(rebootOptionsDetail.PostReboot));
        }

        private static async Task<DeploymentOptions> CreateDeploymentOptionsAsync(PatchTask task,
            CancellationToken cancellationToken)
        {
            var actionTemplate = CreateDeploymentActions(task);
            // Patch options and service pack options are awaited in sequence, each possibly
            // querying its own repository.
            var patchDeploymentOptions = await CreatePatchDeploymentOptionsAsync(task,
                cancellationToken).ConfigureAwait(false);
            var servicePackDeploymentOptions = await CreateServicePackDeploymentOptionsAsync(task,
                cancellationToken).ConfigureAwait(false);

            return new DeploymentOptions(actionTemplate, patchDeploymentOptions, servicePackDeploymentOptions);
        }

        /// <summary>
        /// Produces one of four shapes: disabled with a zero window, Microsoft critical patches
        /// with no group lookup, an enabled option with no bulletins for an empty group, or an
        /// explicit bulletin list from the patch group.
        /// </summary>
        private static async Task<PatchDeploymentOptions> CreatePatchDeploymentOptionsAsync(PatchTask task,
            CancellationToken cancellationToken)
        {
            var policyPart = task.ApprovedPatchPart;
            // The "as" cast treats a part of another type like a missing part, so it counts as
            // disabled instead of throwing.
            var approvedPatches = policyPart as ApprovedPatchPart;
            if (approvedPatches == null || !approvedPatches.Enabled)
            {
                return new PatchDeploymentOptions(false, false, TimeSpan.Zero);
            }

            if (approvedPatches.ApprovedPatchType == ApprovedPatchType.MicrosoftCriticalPatch)
            {
                return new PatchDeploymentOptions(true, true, approvedPatches.DownloadWindow);
            }

            // Any approved type other than MicrosoftCriticalPatch needs a patch group, so a
            // missing id is a configuration error.
            if (approvedPatches.PatchGroupId == null)
            {
                throw new InvalidOperationException(Properties.Resources.PatchGroupIdRequired);
            }

            var repo = RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>();
            // The returned group is used without a null check.
            var group = await repo.FindDetailAsync(approvedPatches.PatchGroupId.Value, cancellationToken)
                .ConfigureAwait(false);

            if (group.Bulletins.Count == 0)
            {
                return new PatchDeploymentOptions(true, false, approvedPatches.DownloadWindow);
            }

            var bulletins = group.Bulletins.Select(patch => new BulletinQNumber(patch.Bulletin, patch.KB))
                .ToArray();

            // Enabled is always true here because the disabled case already returned. The
            // all-critical flag is set only for the AllCriticalPatch type.
            return new PatchDeploymentOptions(approvedPatches.Enabled, bulletins,
                DeployAllCriticalPatches(approvedPatches), approvedPatches.DownloadWindow);
        }

        /// <summary>
        /// Builds the bulletin filter from two sources in this order: KB numbers from every patch
        /// group tied to the scan template (skipped when the filter type is UserInput), then each
        /// line of the patch file. For example, groups holding KBs A and B plus a file with lines
        /// "C", "" and "A" give [A, B, C, A]. The empty line is dropped, and duplicates are kept.
        /// </summary>
        private static async Task<PatchFilter> CreatePatchFilterAsync(PatchScanTemplate scanTemplate,
            CancellationToken cancellationToken)
        {
            var bulletins = new List<string>();
            if (scanTemplate.PatchesFilter != FilterType.UserInput)
            {
                var groups = await RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>()
                    .FindDetailsByScanTemplateAsync(scanTemplate.Uid, cancellationToken).ConfigureAwait(false);
                foreach (var patches in groups)
                {
                    bulletins.AddRange(patches.Bulletins.Select(patch => patch.KB));
                }
            }

            // The file is read whatever the filter type is, and a missing path or file is silently
            // ignored.
            if (scanTemplate.PatchFilePath != null && File.Exists(scanTemplate.PatchFilePath))
            {
                using (var reader = new StreamReader(scanTemplate.PatchFilePath))
                {
                    while (true)
                    {
                        string line = reader.ReadLine();
                        if (line == null)
                        {
                            break;
                        }
                        // Check minimum and maximum lengths
                        if (line.Length > 0 && line.Length < 1024)
                        {
                            bulletins.Add(line);
                        }
                    }
                }
            }
            // The cast maps FilterType to FilterOperation by underlying value, so both enums must
            // keep matching numbers.
            return new PatchFilter((MELRERO.Engines.Policy.Capabilities.Patch.FilterOperation)scanTemplate.PatchesFilter, bulletins);
        }

        private static async Task<Tuple<List<PatchOperation>, List<ScheduledPatchOperation>>>
            CreatePatchOperationsAsync(IReadOnlyCollection<PatchTask> patchTasks, 
            CancellationToken cancellationToken)
        {
            // Half the task count is only an initial capacity guess; both lists grow as needed.
            var tasks = new List<PatchOperation>(patchTasks.Count / 2);
            var scheduledTasks = new List<ScheduledPatchOperation>(patchTasks.Count / 2);
            foreach (var task in patchTasks)
            {
                // The scan is built before the task is classified, so immediate and scheduled
                // entries carry the same kind of operation.
                var operation = await CreatePatchScanOperationAsync(task, cancellationToken).ConfigureAwait(false);

                // Only the Once interval runs immediately; every other interval becomes a
                // scheduled operation with triggers from the task's schedule.
                if (task.IntervalType == ScheduleIntervalType.Once)
                {
                    tasks.Add(operation);
                    continue;
                }

                scheduledTasks.Add(new ScheduledPatchOperation(task.Name, operation,
                        PolicyTaskAdapter.CreateTriggers(task), false));
            }
            return Tuple.Create(tasks, scheduledTasks);
        }

        private static async Task<PatchScan> CreatePatchScanOperationAsync(PatchTask task,
            CancellationToken cancellationToken)
        {
            // The hard cast requires the scan part to be a PatchScanTemplate and throws otherwise.
            var scanTemplate = (PatchScanTemplate)task.PatchScanOptionsPart;
            var scanOptions = await CreatePatchScanOptionsAsync(scanTemplate,
                cancellationToken).ConfigureAwait(false);

            // Without a deploy part the scan carries no deployment options, and the approved-patch
            // and service-pack parts are never read.
            if (task.PatchDeployOptionsPart == null)
            {
                return new PatchScan(task.Name, true, scanOptions);
            }

            var deploymentOptions = await CreateDeploymentOptionsAsync(task,
                cancellationToken).ConfigureAwait(false);
            return new PatchScan(task.Name, true, scanOptions, deploymentOptions);
        }

        private static async Task<PatchScanOptions> CreatePatchScanOptionsAsync(PatchScanTemplate scanTemplate,
            CancellationToken cancellationToken)
        {
            // Each product hierarchy filter maps one-to-one to a policy-model entry through
            // ToPolicyModelFilter.
            var productFilter = new ProductFilter(scanTemplate.ProductFilters.Filters.Select(ToPolicyModelFilter));
            var bulletinFilter = await CreatePatchFilterAsync(scanTemplate, cancellationToken).ConfigureAwait(false);

            // The fourth argument is a fixed 1. The history type is cast by numeric value, and the
            // template Id links the result back to its template.
            return new PatchScanOptions(productFilter, bulletinFilter,
                VendorSeveritiesAdapter.BuildFromScanTemplate(scanTemplate),
                1, (MELRERO.Engines.Policy.Capabilities.Patch.PatchHistory)scanTemplate.HistoryType, scanTemplate.Id
            );

        }

        private static async Task<ServicePackDeploymentOptions> CreateServicePackDeploymentOptionsAsync(PatchTask task,
                       CancellationToken cancellationToken)
        {
            // Unlike the approved-patch part, this hard cast throws when the part is of another
            // type rather than treating it as disabled.
            var approvedServicePacks = (ApprovedServicePackPart)task.ApprovedServicePackPart;
            if (approvedServicePacks == null || !approvedServicePacks.Enabled)
            {
                return new ServicePackDeploymentOptions(false, false, 0, TimeSpan.Zero);
            }
            // A limit of 0 is passed when per-day limiting is off, e.g. LimitDeploymentsPerDay
            // false with MaxServicePacksPerDay 5 gives 0.
            var maxServicePacksPerDay = approvedServicePacks.LimitDeploymentsPerDay
                ? approvedServicePacks.MaxServicePacksPerDay
                : 0;

            // Without a group, the options allow service packs in general and no repository is
            // queried.
            if (!approvedServicePacks.UseServicePackGroup)
            {
                return new ServicePackDeploymentOptions(true, true, maxServicePacksPerDay,
                    approvedServicePacks.DownloadWindow);
            }

            // Group mode needs a group id, so a missing id is reported as a configuration error.
            if (approvedServicePacks.ServicePackGroupId == null)
            {
                throw new InvalidOperationException(Properties.Resources.SPGroupIdRequired);
            }

            var repo = RepositoryFactory.Current.CreateInstance<IServicePackGroupRepository>();
            var group = await repo.FindAsync(approvedServicePacks.ServicePackGroupId.Value, cancellationToken)
                .ConfigureAwait(false);
            // An empty group keeps deployment enabled but passes false in place of the group-wide
            // flag.
            if (!group.Products.Any())
            {
                return new ServicePackDeploymentOptions(true, false, maxServicePacksPerDay,
                    approvedServicePacks.DownloadWindow);
            }

            // A product without a selected ordinal passes only its catalog id and UseLatest. One
            // with ordinal 3 also passes 3 as an int and the selected name.
            var productServicePacks = group.Products.Select(product =>
                    product.SelectedServicePackOrdinal == null
                        ? new ProductServicePack(product.CatalogProductUid.ConvertToCatalogId(), product.UseLatest)
                        : new ProductServicePack(product.CatalogProductUid.ConvertToCatalogId(),
                            (int)product.SelectedServicePackOrdinal.Value, product.SelectedServicePackName,
                            product.UseLatest))
                .ToList();

            return new ServicePackDeploymentOptions(true, maxServicePacksPerDay, productServicePacks,
                approvedServicePacks.DownloadWindow);
        }


        #region private methods

        /// <summary>
        /// This check is null-tolerant, though its only caller has already checked the part for
        /// null.
        /// </summary>
        private static bool DeployAllCriticalPatches(ApprovedPatchPart approvedPatches)
        {
            return approvedPatches != null && approvedPatches.ApprovedPatchType == ApprovedPatchType.AllCriticalPatch;
        }

        /// <summary>
        /// Loads every enabled custom patch file listed in the config file fully into memory, keyed
        /// by its file name without the directory. A file that cannot be opened makes the whole
        /// capability creation fail.
        /// </summary>
        private static IList<CustomPatchEntry> GetCustomPatchEntries()
        {
            var fileNames = new CustomFileCollection(STEnvironment.CustomPatchConfigFilePath).SelectAllEnabledFiles();
            var result = new List<CustomPatchEntry>();
            foreach (var file in fileNames)
            {
                // FileShare.Read lets other readers keep the file open while it is copied.
                using (FileStream fs = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    result.Add(new CustomPatchEntry(Path.GetFileName(file), fs.ToArray()));
                }
            }
            return result;
        }

        /// <summary>
        /// Included filters become ScanSelected and excluded ones SkipSelected. The filter type is
        /// cast by numeric value, so the two enums must stay aligned.
        /// </summary>
        private static ProductFilterEntry ToPolicyModelFilter(ProductHierarchyFilter filter)
        {
            return new ProductFilterEntry(filter.IsIncluded ? FilterOperation.ScanSelected : FilterOperation.SkipSelected,
                                          (MELRERO.Engines.Policy.Capabilities.Patch.ProductFilterType)filter.FilterType,
                                          filter.CatalogId);
        }



        #endregion
    }
}
