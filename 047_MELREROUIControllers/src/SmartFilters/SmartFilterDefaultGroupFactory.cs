/*
 * Builds the built-in smart filter groups for four views: event history, machines, patches and
 * script results. Each factory method returns a new list whose first group is flagged Default,
 * matches Any and has no rules. The later groups each carry one or more SmartFilterRule or
 * CompositeSmartFilterRule entries, chained through AddFilter. Rules name their target property
 * with nameof on the aliased view types, so renaming one of those properties changes the rule's
 * field name with it. Version thresholds and the current year are read when a method runs, so each
 * call can yield different rule values.
 */
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.Engines;
using MELRERO.UI.Controllers.Properties;
using Computer = MELRERO.UI.Controllers.Machines.Machine;
using Event = MELRERO.UI.Controllers.Logging.EventHistoryLogItem;
using Patch = MELRERO.UI.Controllers.Patches.PatchComposite;
using PatchScriptResult = MELRERO.UI.Controllers.CalmeRios.PowerShellResultItem;

namespace MELRERO.UI.Controllers.SmartFilters
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Factory class for creating smart filter groups
    /// </summary>
    public static class SmartFilterDefaultGroupFactory
    {
        /// <summary>
        /// Translated text for the title of the Latest Releases Only filter
        /// </summary>
        public static readonly string ReplacementPatchesOnly = Resources.StarLatestPatchesOnly;

        /// <summary>
        /// Gets the Linux Agent version from the catalog manifest
        /// </summary>
        static Version LinuxAgentVersionFromManifest => ProtectCatalog
            .GetPlatformAgentInstaller(new Platform(OSType.Linux, Architecture.X64, "redhat", "7.0"))
            .Version;

        /// <summary>
        /// Gets the Linux Patch Catalog version
        /// </summary>
        static Version LinuxCatalogVersionFromManifest => ProtectCatalog
            .RedHatPatchDataFile
            .Version;

        /// <summary>
        /// Gets the Windows agent version from the Windows X64 Agent Platfrom xml file
        /// </summary>
        static Version WindowsAgentVersionFromManifest =>
            ProtectCatalog.WindowsX64AgentPlatformFile.Version;

        /// <summary>
        /// Gets the Windows Patch Catalog version
        /// </summary>
        static Version WindowsCatalogVersionFromManifest => ProtectCatalog
            .WindowsPatchCatalogFile
            .Version;

        /// <summary>
        /// Creates default smart filter groups for Event History
        /// </summary>
        /// <returns>SmartFilterGroups</returns>
        internal static IReadOnlyList<SmartFilterGroup> CreateEventHistoryDefaults()
        {
            // The event groups each hold a single rule, so their Any match style makes no
            // difference. Started is compared with WithinThePastDays using the day count as a
            // string, "1" for today and "7" for the past week. StatusValue is compared with Is
            // against the raw strings "1" and "3" rather than a typed value.
            var result = new List<SmartFilterGroup>
            {
                new SmartFilterGroup(GroupType.EventHistory, Resources.StarAllEvents, true, MatchStyle.Any) { Default = true },
                new SmartFilterGroup(GroupType.EventHistory, Resources.StarToday,true,MatchStyle.Any).AddFilter(new SmartFilterRule(nameof(Event.Started), SearchOperator.WithinThePastDays,"1")),
                new SmartFilterGroup(GroupType.EventHistory, Resources.StarLastSevenDays,true,MatchStyle.Any).AddFilter(new SmartFilterRule(nameof(Event.Started), SearchOperator.WithinThePastDays,"7")),
                new SmartFilterGroup(GroupType.EventHistory, Resources.StarInProgress,true,MatchStyle.Any).AddFilter(new SmartFilterRule(nameof(Event.StatusValue), SearchOperator.Is,"1")),
                new SmartFilterGroup(GroupType.EventHistory, Resources.StarFailures,true,MatchStyle.Any).AddFilter(new SmartFilterRule(nameof(Event.StatusValue), SearchOperator.Is,"3"))
            };

            // A new list is built on every call, so callers may keep or change the groups without
            // affecting later calls.
            return result;
        }

        /// <summary>
        /// Creates default smart filter groups for machines
        /// </summary>
        /// <returns>SmartFilterGroups</returns>
        internal static IReadOnlyList<SmartFilterGroup> CreateMachineDefaults()
        {
            var result = new List<SmartFilterGroup>
            {
                new SmartFilterGroup(GroupType.Machine, Resources.StarAllMachines, true, MatchStyle.Any) { Default = true },
                new SmartFilterGroup(GroupType.Machine, Resources.StarWindowsServers, true, MatchStyle.All)
                    .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystem), SearchOperator.Contains, "Server"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.Is, OSType.Windows.ToOsTypeDisplayName())),

                new SmartFilterGroup(GroupType.Machine, Resources.StarWindowsWorkstations, true, MatchStyle.All)
                    .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystem), SearchOperator.DoesNotContain, "Server"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.Is, OSType.Windows.ToOsTypeDisplayName())),

                new SmartFilterGroup(GroupType.Machine, Resources.StarToday, true, MatchStyle.Any)
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestPatchScanDate), SearchOperator.WithinThePastDays, "1"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestAssetScanDate), SearchOperator.WithinThePastDays, "1")),
                new SmartFilterGroup(GroupType.Machine, Resources.StarLastSevenDays, true, MatchStyle.Any)
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestPatchScanDate), SearchOperator.WithinThePastDays, "7"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestAssetScanDate), SearchOperator.WithinThePastDays, "7")),
                new SmartFilterGroup(GroupType.Machine, Resources.StarLastFourteenDays, true, MatchStyle.Any)
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestPatchScanDate), SearchOperator.WithinThePastDays, "14"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestAssetScanDate), SearchOperator.WithinThePastDays, "14")),
                new SmartFilterGroup(GroupType.Machine, Resources.StarLastThirtyDays, true, MatchStyle.Any)
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestPatchScanDate), SearchOperator.WithinThePastDays, "30"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestAssetScanDate), SearchOperator.WithinThePastDays, "30")),
                new SmartFilterGroup(GroupType.Machine, Resources.StarLastSixtyDays, true, MatchStyle.Any)
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestPatchScanDate), SearchOperator.WithinThePastDays, "60"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestAssetScanDate), SearchOperator.WithinThePastDays, "60")),
                new SmartFilterGroup(GroupType.Machine, Resources.StarLastNinetyDays, true, MatchStyle.Any)
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestPatchScanDate), SearchOperator.WithinThePastDays, "90"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestAssetScanDate), SearchOperator.WithinThePastDays, "90")),
                new SmartFilterGroup(GroupType.Machine, Resources.StarNeverPatchScanned, true, MatchStyle.Any)
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestPatchScanDate), SearchOperator.Is, string.Empty)),
                new SmartFilterGroup(GroupType.Machine, Resources.StarMissingOnePatch, true, MatchStyle.Any)
                    .AddFilter(new SmartFilterRule(nameof(Computer.MissingPatchCount), SearchOperator.IsGreaterThan, string.Empty)),
                new SmartFilterGroup(GroupType.Machine, Resources.StarHasPolicy, true, MatchStyle.Any)
                    .AddFilter(new SmartFilterRule(nameof(Computer.AssignedAgentPolicy), SearchOperator.IsNot, Resources.NoPolicy)),
                new SmartFilterGroup(GroupType.Machine, Resources.StarNoPolicy, true, MatchStyle.Any)
                    .AddFilter(new SmartFilterRule(nameof(Computer.AssignedAgentPolicy), SearchOperator.Is, Resources.NoPolicy)),
                new SmartFilterGroup(GroupType.Machine, Resources.StarOutOfDatePatchScans, true, MatchStyle.Any)
                    .AddFilter(new CompositeSmartFilterRule(MatchStyle.All)
                        .AddFilter(new SmartFilterRule(nameof(Computer.PatchDefinition), SearchOperator.IsLessThan, WindowsCatalogVersionFromManifest.ToString()))
                        .AddFilter(new SmartFilterRule(nameof(Computer.PatchDefinition), SearchOperator.IsNot, string.Empty))
                        .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.Is, OSType.Windows.ToOsTypeDisplayName())))
                    .AddFilter(new CompositeSmartFilterRule(MatchStyle.All)
                        .AddFilter(new SmartFilterRule(nameof(Computer.PatchDefinition), SearchOperator.IsLessThan, LinuxCatalogVersionFromManifest.ToString()))
                        .AddFilter(new SmartFilterRule(nameof(Computer.PatchDefinition), SearchOperator.IsNot, string.Empty))
                        .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.Is, OSType.Linux.ToOsTypeDisplayName()))),
                new SmartFilterGroup(GroupType.Machine, Resources.StarOutOfDateAgents, true, MatchStyle.Any)
                    .AddFilter(new CompositeSmartFilterRule(MatchStyle.All)
                        .AddFilter(new SmartFilterRule(nameof(Computer.AgentVersion), SearchOperator.IsLessThan, WindowsAgentVersionFromManifest.ToString()))
                        .AddFilter(new SmartFilterRule(nameof(Computer.AgentVersion), SearchOperator.IsNot, string.Empty))
                        .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.Is, OSType.Windows.ToOsTypeDisplayName())))
                    .AddFilter(new CompositeSmartFilterRule(MatchStyle.All)
                        .AddFilter(new SmartFilterRule(nameof(Computer.AgentVersion), SearchOperator.IsLessThan, LinuxAgentVersionFromManifest.ToString()))
                        .AddFilter(new SmartFilterRule(nameof(Computer.AgentVersion), SearchOperator.IsNot, string.Empty))
                        .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.Is, OSType.Linux.ToOsTypeDisplayName()))),
                new SmartFilterGroup(GroupType.Machine, Resources.StarLinuxMachines, true, MatchStyle.All)
                    .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.Is, OSType.Linux.ToOsTypeDisplayName())),
                new SmartFilterGroup(GroupType.Machine, Resources.StarWindowsMachines, true, MatchStyle.All)
                    .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.Is, OSType.Windows.ToOsTypeDisplayName()))
            };

            // The machine list is returned in the order shown, with the Default group first.
            return result;
        }

        /// <summary>
        /// Creates default smart filter groups for patches
        /// </summary>
        /// <returns>SmartFilterGroups</returns>
        internal static IReadOnlyList<SmartFilterGroup> CreatePatchDefaults()
        {
            // The this-year group uses IsGreaterThan against 31 December of the previous UTC year,
            // formatted by ToShortDatePattern. If the current UTC year is Y, the threshold is 31
            // December of Y-1, so releases from 1 January of Y onward match. The threshold is
            // fixed when this method runs, so a list built late in one year keeps the old cutoff
            // after the year changes. The revised group applies WithinThePastDays 60 to
            // BulletinReleaseDate, the same field the this-year group uses. The last group keeps
            // only patches whose ReplacedByBulletin is empty. Its title comes from the static
            // readonly ReplacementPatchesOnly field, which is read from Resources once when the
            // type is initialized. The other titles are read on every call, so a culture change
            // after initialization updates every title except this one.
            var result = new List<SmartFilterGroup>
            {
                new SmartFilterGroup(GroupType.Patch, Resources.StarAllPatches, true, MatchStyle.Any) { Default = true },
                new SmartFilterGroup(GroupType.Patch, Resources.StarThisYearsPatches, true, MatchStyle.All)
                    .AddFilter(new SmartFilterRule(nameof(Patch.BulletinReleaseDate), SearchOperator.IsGreaterThan, new DateTime(DateTime.UtcNow.Year - 1, 12, 31).ToShortDatePattern())),
                new SmartFilterGroup(GroupType.Patch, Resources.StarRevisedWithinSixtyDays, true, MatchStyle.All)
                    .AddFilter(new SmartFilterRule(nameof(Patch.BulletinReleaseDate), SearchOperator.WithinThePastDays, "60")),
                new SmartFilterGroup(GroupType.Patch, ReplacementPatchesOnly, true, MatchStyle.All)
                    .AddFilter(new SmartFilterRule(nameof(Patch.ReplacedByBulletin), SearchOperator.Is, string.Empty))
            };

            // The patch list is returned in the order shown, with the Default group first.
            return result;
        }

        /// <summary>
        /// Creates default smart filter groups for scripts
        /// </summary>
        /// <returns>SmartFilterGroups</returns>
        internal static IReadOnlyList<SmartFilterGroup> CreateScriptDefaults()
        {
            // The script-result groups filter only on RunDate, each with a single
            // WithinThePastDays rule whose day count is passed as a string. With one rule per
            // group, the Any match style behaves the same as All would.
            var result = new List<SmartFilterGroup>
            {
                new SmartFilterGroup(GroupType.Scripts, Resources.StarAllCalmeRioResults, true, MatchStyle.Any) { Default = true },
                new SmartFilterGroup(GroupType.Scripts, Resources.StarToday, true, MatchStyle.Any).AddFilter(new SmartFilterRule(nameof(PatchScriptResult.RunDate), SearchOperator.WithinThePastDays, "1")),
                new SmartFilterGroup(GroupType.Scripts, Resources.StarLastThirtyDays, true, MatchStyle.Any).AddFilter(new SmartFilterRule(nameof(PatchScriptResult.RunDate), SearchOperator.WithinThePastDays, "30")),
                new SmartFilterGroup(GroupType.Scripts, Resources.StarLastSixtyDays, true, MatchStyle.Any).AddFilter(new SmartFilterRule(nameof(PatchScriptResult.RunDate), SearchOperator.WithinThePastDays, "60")),
                new SmartFilterGroup(GroupType.Scripts, Resources.StarLastNinetyDays, true, MatchStyle.Any).AddFilter(new SmartFilterRule(nameof(PatchScriptResult.RunDate), SearchOperator.WithinThePastDays, "90"))
            };

            // The script list is returned in the order shown, with the Default group first.
            return result;
        }
    }
}
