/*
 * Turns a stored patch scan template, plus licensing and discovery inputs, into a PatchScanCommand
 * for the patch engine. CreateCommandAsync assembles filtering options from the template: product
 * include and exclude filters split by filter type, the history mode, KB lists to scan for or
 * ignore, and category and severity pairs. It adds general options drawn from console
 * configuration, custom patch files and license limits, and common options built by
 * CommonScanOptionsAdapter. The template's patch filter decides which KB list is filled: UsePatch
 * fills scan-fors, DontUsePatch fills ignores, and severity pairs are set only when UsePatch is
 * not chosen. Repository reads go through the current repository factory and are awaited one after
 * another.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.Core;
using MELRERO.CustomPatch.Data;
using MELRERO.Data;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Engines;
using MELRERO.Engines.Client.Patch;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Interfaces.Engines;
using Patch = MELRERO.BusinessObjects.Properties.Resources;
using ScanForVendorSeverity = MELRERO.Engines.Client.Patch.ScanForVendorSeverity;
using ProductFilterType = MELRERO.Data.Protect.Scans.ProductFilterType;
using MELRERO.BusinessObjects.Properties;

namespace MELRERO.BusinessObjects.Scans
{
    public static class PatchScanCommandAdapter
    {
        public static  async  Task<PatchScanCommand> CreateCommandAsync(bool diagnosticScansEnabled, DiscoveryFilterResult discoveryFilterResult, string name, SourceType source, PatchScanTemplate template, bool useGlobalExclusion, bool useReplacementPatches, PatchScannerLicenseInfo licenseInfo, CancellationToken cancellationToken)
        {
            Argument.NotNull(discoveryFilterResult, "discoveryFilterResult");
            Argument.NotNullOrEmpty(name, "name");
            Argument.NotNull(template, "template");
            Argument.NotNull(licenseInfo, "licenseInfo");

            var excludes = CreateExcludes(template);
            var historyType = ConvertHistoryType(template.HistoryType);
            var includes = CreateIncludes(template);
            var scanFors = await CreateScanForsAsync(template, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            var scanIgnores = await CreateScanIgnoresAsync(template, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            // At this point scan-fors may be null and scan-ignores may be empty; both are passed
            // through exactly as built.
            var filteringOptions = new PatchFilteringOptions(excludes, historyType, includes, scanFors, scanIgnores, useReplacementPatches, (IEnumerable<ScanForVendorSeverity>)CreateScanForVendorSeverities(template));
            var generalOptions = await CreateGeneralOptionsAsync(template, licenseInfo, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            var patchTracingOptions = new PatchTracingOptions(diagnosticScansEnabled);

            var totalOptions = await CommonScanOptionsAdapter.CreateCommonOptionsAsync(name, source, discoveryFilterResult, useGlobalExclusion, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            // The thread limit is passed straight from the template, with no check here.
            return new PatchScanCommand(totalOptions, generalOptions, filteringOptions, patchTracingOptions, template.MaxThreadCount);
        }
        
        /// <summary>
        /// Returns the distinct lines of 1 to 1023 characters, compared without regard to case;
        /// lines are not trimmed, so "KB1 " and "KB1" stay separate. Example: the lines "KB1",
        /// "kb1" and "" give a single entry.
        /// </summary>
        public static ISet<string> ReadKBsFile(string filePath)
        {
            Argument.NotNullOrEmpty(filePath, "filePath");
            return File.ReadLines(filePath).Where(delegate(string line)
            {
                return line.Length > 0 && line.Length < 1024;
            }).ToHashSet(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// template may be null, in which case the name falls back to "Rescan" and the id to 0.
        /// Custom patch files are the enabled entries of the configured custom patch file.
        /// </summary>
        internal static async  Task<PatchGeneralOptions> CreateGeneralOptionsAsync(PatchScanTemplate template, PatchScannerLicenseInfo licenseInfo, CancellationToken cancellationToken)
        {
            bool allowUseOfGeneratedShares = await CreateAllowUseOfGeneratedSharesAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            var collection = new CustomFileCollection(STEnvironment.CustomPatchConfigFilePath);
            return new PatchGeneralOptions(allowUseOfGeneratedShares, collection.SelectAllEnabledFiles(), licenseInfo.IsContentSubscriptionExpired, licenseInfo.MaxMachines, licenseInfo.MaxServers, template?.Name ?? "Rescan", template?.Id ?? 0, ProtectCatalog.WindowsPatchDataPath);
        }

        /// <summary>
        /// Accepts only the four listed history types. The cast keeps the numeric value, so the
        /// engine enum must use the same numbers; any other value throws InvalidOperationException
        /// with the formatted resource message.
        /// </summary>
        static Engines.Client.Patch.HistoryType ConvertHistoryType(Data.Protect.Scans.HistoryType historyType)
        {
            switch (historyType)
            {
                case Data.Protect.Scans.HistoryType.Include:
                case Data.Protect.Scans.HistoryType.Exclude:
                case Data.Protect.Scans.HistoryType.IncludeAllMaster:
                case Data.Protect.Scans.HistoryType.IncludeAllMasterExcludeMicrosoftSecurity:
                    return (Engines.Client.Patch.HistoryType)historyType;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidHistoryType_1, historyType));
        }
        
        /// <summary>
        /// Reads the console's configuration by console id and returns its CreateAdminShare flag.
        /// </summary>
        static async Task<bool> CreateAllowUseOfGeneratedSharesAsync(CancellationToken cancellationToken)
        {
            var configRepo = RepositoryFactory.Current.CreateInstance<IConsoleConfigurationRepository>();
            var config = await configRepo.FindAsync(STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(false);
            return config.CreateAdminShare;
        }

        /// <summary>
        /// Collects template filters not marked as included and groups them by filter type into
        /// four sequences; a type with no filters gives an empty sequence, because a lookup returns
        /// empty for a missing key. Returns null when there are no exclusions, and the caller
        /// passes that null on.
        /// </summary>
        private static ProductFilterDescriptor CreateExcludes(PatchScanTemplate template)
        {
            var excludes = template.ProductFilters.Filters.Where(f => !f.IsIncluded);
            if (excludes.Any())
            {
                var lookup = excludes.ToLookup(f => f.FilterType);

                return new ProductFilterDescriptor(
                    lookup[ProductFilterType.NATIVE_WUA].Select(pfd => new Engines.Client.Patch.ProductHierarchyFilter(pfd.CatalogId, pfd.IsIncluded)),
                    lookup[ProductFilterType.THIRD_PARTY].Select(pfd => new Engines.Client.Patch.ProductHierarchyFilter(pfd.CatalogId, pfd.IsIncluded)),
                    lookup[ProductFilterType.FEATURED].Select(pfd => new Engines.Client.Patch.ProductHierarchyFilter(pfd.CatalogId, pfd.IsIncluded)),
                    lookup[ProductFilterType.MICROSOFT_OTHER].Select(pfd => new Engines.Client.Patch.ProductHierarchyFilter(pfd.CatalogId, pfd.IsIncluded)));
            }

            return null;
        }
        /// <summary>
        /// Uses the same grouping as CreateExcludes, but for included filters; the array is built
        /// once, so counting and grouping do not re-run the filter.
        /// </summary>
        static ProductFilterDescriptor CreateIncludes(PatchScanTemplate template)
        {
            var includes = template.ProductFilters.Filters.Where(f => f.IsIncluded).ToArray();
            if (includes.Length != 0)
            {
                var lookup = includes.ToLookup(f => f.FilterType);

                return new ProductFilterDescriptor(
                    lookup[ProductFilterType.NATIVE_WUA].Select(pfd => new Engines.Client.Patch.ProductHierarchyFilter(pfd.CatalogId, pfd.IsIncluded)),
                    lookup[ProductFilterType.THIRD_PARTY].Select(pfd => new Engines.Client.Patch.ProductHierarchyFilter(pfd.CatalogId, pfd.IsIncluded)),
                    lookup[ProductFilterType.FEATURED].Select(pfd => new Engines.Client.Patch.ProductHierarchyFilter(pfd.CatalogId, pfd.IsIncluded)),
                    lookup[ProductFilterType.MICROSOFT_OTHER].Select(pfd => new Engines.Client.Patch.ProductHierarchyFilter(pfd.CatalogId, pfd.IsIncluded)));
            }

            return null;
        }
        
        /// <summary>
        /// Returns null unless the template uses the patch filter. Otherwise it lists the KB of
        /// every bulletin in the template's patch groups, followed by the KBs from the optional KB
        /// file, and keeps duplicates across the two sources.
        /// </summary>
        static async Task<IReadOnlyList<string>> CreateScanForsAsync(PatchScanTemplate template, CancellationToken cancellationToken)
        {
            if (template.PatchesFilter != Data.Protect.Scans.FilterType.UsePatch)
            {
                return null;
            }

            var repo = RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>();
            var patchGroup = await repo.FindDetailsByScanTemplateAsync(template.Uid, cancellationToken).ConfigureAwait(false);

            var kbs = new List<string>();
            foreach (var group in patchGroup)
            {
                kbs.AddRange(group.Bulletins.Select(patch => patch.KB));
            }

            // An empty path or a file that does not exist is skipped without error.
            if (!string.IsNullOrEmpty(template.PatchFilePath) && File.Exists(template.PatchFilePath))
            {
                kbs.AddRange(ReadKBsFile(template.PatchFilePath));
            }

            return kbs;
        }

        /// <summary>
        /// Builds the set of category and severity pairs to scan for, and leaves it empty under
        /// UsePatch. Security and non-security pairs come from the template's severity lists, and
        /// service packs follow SoftwareDistribution at every severity. PatchTypeMask bits 32 and 4
        /// switch the Domino and Java categories on at every severity.
        /// </summary>
        static IReadOnlyList<ScanForVendorSeverity> CreateScanForVendorSeverities(PatchScanTemplate template)
        {
            Argument.NotNull(template, "template");

            var mappings = new HashSet<ScanForVendorSeverity>();

            if (template.PatchesFilter != Data.Protect.Scans.FilterType.UsePatch)
            {
                foreach (PatchSeverity patchSeverity in template.SecurityPatches)
                {
                    SetScanFor(PatchCategory.Security, patchSeverity, value: true, mappings);
                }

                foreach (PatchSeverity patchSeverity in template.NonSecurityPatches)
                {
                    SetScanFor(PatchCategory.NonSecurity, patchSeverity, value: true, mappings);
                }

                SetAllLevels(PatchCategory.ServicePack, template.SoftwareDistribution, mappings);

                // Example: a mask of 36 has both bits set, so Domino and Java are each added at
                // every severity; a mask of 4 adds only Java.
                bool missingDantzikPatches = (template.PatchTypeMask & 32) == 32;
                SetAllLevels(PatchCategory.Domino, missingDantzikPatches, mappings);

                bool missingJavaPatches = (template.PatchTypeMask & 4) == 4;
                SetAllLevels(PatchCategory.Java, missingJavaPatches, mappings);
            }

            return mappings.ToArray();
        }

        /// <summary>
        /// Mirrors CreateScanForsAsync for the DontUsePatch mode, but returns an empty list instead
        /// of null when that mode does not apply.
        /// </summary>
        static  async  Task<IReadOnlyList<string>> CreateScanIgnoresAsync(PatchScanTemplate template, CancellationToken cancellationToken)
        {
            var currentList = new List<string>();
            if (template.PatchesFilter != Data.Protect.Scans.FilterType.DontUsePatch)
            {
                return currentList;
            }

            var repo = RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>();
            var patchGroup = await repo.FindDetailsByScanTemplateAsync(template.Uid, cancellationToken).ConfigureAwait(false);
            foreach (var group in patchGroup)
            {
                currentList.AddRange(group.Bulletins.Select(patch => patch.KB));
            }

            if (!string.IsNullOrEmpty(template.PatchFilePath) && File.Exists(template.PatchFilePath))
            {
                currentList.AddRange(ReadKBsFile(template.PatchFilePath));
            }

            return currentList;
        }
        
        /// <summary>
        /// Applies the same add or remove to every PatchSeverity value for one category; removing a
        /// pair that is not in the set has no effect.
        /// </summary>
        static void SetAllLevels(PatchCategory patchType, bool scanFor, ISet<ScanForVendorSeverity> mappings)
        {
            foreach (PatchSeverity severity in Enum.GetValues(typeof(PatchSeverity)))
            {
                SetScanFor(patchType, severity, scanFor, mappings);
            }
        }
        
        /// <summary>
        /// The category is stored in the pair as its integer value; true adds the pair to the set
        /// and false removes it.
        /// </summary>
        static void SetScanFor(PatchCategory patchType, PatchSeverity severity, bool value, ISet<ScanForVendorSeverity> mappings)
        {
            var scanFor = new ScanForVendorSeverity((Int32)patchType, severity);
            if (value)
            {
                mappings.Add(scanFor);
            }
            else
            {
                mappings.Remove(scanFor);
            }
        }
    }
}
