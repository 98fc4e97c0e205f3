using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.Engines;
using MELRERO.UI.Controllers.Properties;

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
            // Each list starts with a group marked Default = true and no rules, so it matches
            // every item; the other groups narrow it. The constructor's boolean argument is passed
            // as true for every built-in group. Status values "1" and "3" are stored codes
            // compared as text, so they must stay in step with whatever sets Event.StatusValue.
            var result = new List<SmartFilterGroup>
            {
                new SmartFilterGroup(GroupType.EventHistory, Resources.StarAllEvents, true, MatchStyle.AnyCriteriaMatch) { Default = true },
                new SmartFilterGroup(GroupType.EventHistory, Resources.StarToday,true,MatchStyle.AnyCriteriaMatch).AddFilter(new SmartFilterRule(nameof(Event.Started), SearchOperator.Within,"1")),
                new SmartFilterGroup(GroupType.EventHistory, Resources.StarLastSevenDays,true,MatchStyle.AnyCriteriaMatch).AddFilter(new SmartFilterRule(nameof(Event.Started), SearchOperator.Within,"7")),
                new SmartFilterGroup(GroupType.EventHistory, Resources.StarInProgress,true,MatchStyle.AnyCriteriaMatch).AddFilter(new SmartFilterRule(nameof(Event.StatusValue), SearchOperator.EqualTo,"1")),
                new SmartFilterGroup(GroupType.EventHistory, Resources.StarFailures,true,MatchStyle.AnyCriteriaMatch).AddFilter(new SmartFilterRule(nameof(Event.StatusValue), SearchOperator.EqualTo,"3"))
            };

            // Returned as a new list on every call, so callers may not share state between calls.
            return result;
        }

        /// <summary>
        /// Creates default smart filter groups for machines
        /// </summary>
        /// <returns>SmartFilterGroups</returns>
        internal static IReadOnlyList<SmartFilterGroup> CreateMachineDefaults()
        {
            // Groups using AnyCriteriaMatch pass a machine if either its patch scan or its asset
            // scan date falls inside the window, so a machine with only an asset scan still counts
            // as scanned today. The outdated-agent and outdated-catalog groups read the catalog
            // manifest each time this method runs, because the version properties are not cached;
            // the thresholds follow the catalog currently loaded. Each OR branch pairs a LessThan
            // on the version with NotEqualTo empty and an OS type check, so a machine with no
            // recorded version, or one of the other OS, is not reported against the wrong
            // platform's version. Windows server and workstation views split on whether the OS
            // name contains "Server", so together they cover every Windows machine exactly once.
            var result = new List<SmartFilterGroup>
            {
                new SmartFilterGroup(GroupType.Computers, Resources.StarAllMachines, true, MatchStyle.AnyCriteriaMatch) { Default = true },
                new SmartFilterGroup(GroupType.Computers, Resources.StarWindowsServers, true, MatchStyle.AllCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystem), SearchOperator.Contains, "Server"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.EqualTo, OSType.Windows.ToOsTypeDisplayName())),

                new SmartFilterGroup(GroupType.Computers, Resources.StarWindowsWorkstations, true, MatchStyle.AllCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystem), SearchOperator.DoesNotContain, "Server"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.EqualTo, OSType.Windows.ToOsTypeDisplayName())),

                new SmartFilterGroup(GroupType.Computers, Resources.StarToday, true, MatchStyle.AnyCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestPatchScanDate), SearchOperator.Within, "1"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestAssetScanDate), SearchOperator.Within, "1")),
                new SmartFilterGroup(GroupType.Computers, Resources.StarLastSevenDays, true, MatchStyle.AnyCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestPatchScanDate), SearchOperator.Within, "7"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestAssetScanDate), SearchOperator.Within, "7")),
                new SmartFilterGroup(GroupType.Computers, Resources.StarLastFourteenDays, true, MatchStyle.AnyCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestPatchScanDate), SearchOperator.Within, "14"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestAssetScanDate), SearchOperator.Within, "14")),
                new SmartFilterGroup(GroupType.Computers, Resources.StarLastThirtyDays, true, MatchStyle.AnyCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestPatchScanDate), SearchOperator.Within, "30"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestAssetScanDate), SearchOperator.Within, "30")),
                new SmartFilterGroup(GroupType.Computers, Resources.StarLastSixtyDays, true, MatchStyle.AnyCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestPatchScanDate), SearchOperator.Within, "60"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestAssetScanDate), SearchOperator.Within, "60")),
                new SmartFilterGroup(GroupType.Computers, Resources.StarLastNinetyDays, true, MatchStyle.AnyCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestPatchScanDate), SearchOperator.Within, "90"))
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestAssetScanDate), SearchOperator.Within, "90")),
                new SmartFilterGroup(GroupType.Computers, Resources.StarNeverPatchScanned, true, MatchStyle.AnyCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Computer.LatestPatchScanDate), SearchOperator.EqualTo, string.Empty)),
                new SmartFilterGroup(GroupType.Computers, Resources.StarMissingOnePatch, true, MatchStyle.AnyCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Computer.MissingPatchCount), SearchOperator.GreaterThanEqual, string.Empty)),
                new SmartFilterGroup(GroupType.Computers, Resources.StarHasPolicy, true, MatchStyle.AnyCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Computer.AssignedAgentPolicy), SearchOperator.NotEqualTo, Resources.NoPolicy)),
                new SmartFilterGroup(GroupType.Computers, Resources.StarNoPolicy, true, MatchStyle.AnyCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Computer.AssignedAgentPolicy), SearchOperator.EqualTo, Resources.NoPolicy)),
                new SmartFilterGroup(GroupType.Computers, Resources.StarOutOfDatePatchScans, true, MatchStyle.AnyCriteriaMatch)
                    .AddFilter(new CompositeSmartFilterRule(MatchStyle.AllCriteriaMatch)
                        .AddFilter(new SmartFilterRule(nameof(Computer.PatchDefinition), SearchOperator.LessThan, WindowsCatalogVersionFromManifest.ToString()))
                        .AddFilter(new SmartFilterRule(nameof(Computer.PatchDefinition), SearchOperator.NotEqualTo, string.Empty))
                        .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.EqualTo, OSType.Windows.ToOsTypeDisplayName())))
                    .AddFilter(new CompositeSmartFilterRule(MatchStyle.AllCriteriaMatch)
                        .AddFilter(new SmartFilterRule(nameof(Computer.PatchDefinition), SearchOperator.LessThan, LinuxCatalogVersionFromManifest.ToString()))
                        .AddFilter(new SmartFilterRule(nameof(Computer.PatchDefinition), SearchOperator.NotEqualTo, string.Empty))
                        .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.EqualTo, OSType.Linux.ToOsTypeDisplayName()))),
                new SmartFilterGroup(GroupType.Computers, Resources.StarOutOfDateAgents, true, MatchStyle.AnyCriteriaMatch)
                    .AddFilter(new CompositeSmartFilterRule(MatchStyle.AllCriteriaMatch)
                        .AddFilter(new SmartFilterRule(nameof(Computer.AgentVersion), SearchOperator.LessThan, WindowsAgentVersionFromManifest.ToString()))
                        .AddFilter(new SmartFilterRule(nameof(Computer.AgentVersion), SearchOperator.NotEqualTo, string.Empty))
                        .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.EqualTo, OSType.Windows.ToOsTypeDisplayName())))
                    .AddFilter(new CompositeSmartFilterRule(MatchStyle.AllCriteriaMatch)
                        .AddFilter(new SmartFilterRule(nameof(Computer.AgentVersion), SearchOperator.LessThan, LinuxAgentVersionFromManifest.ToString()))
                        .AddFilter(new SmartFilterRule(nameof(Computer.AgentVersion), SearchOperator.NotEqualTo, string.Empty))
                        .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.EqualTo, OSType.Linux.ToOsTypeDisplayName()))),
                new SmartFilterGroup(GroupType.Computers, Resources.StarLinuxMachines, true, MatchStyle.AllCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.EqualTo, OSType.Linux.ToOsTypeDisplayName())),
                new SmartFilterGroup(GroupType.Computers, Resources.StarWindowsMachines, true, MatchStyle.AllCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Computer.OperatingSystemType), SearchOperator.EqualTo, OSType.Windows.ToOsTypeDisplayName()))
            };

            // A failure reading any manifest version surfaces here and no machine defaults are
            // returned.
            return result;
        }

        /// <summary>
        /// Creates default smart filter groups for patches
        /// </summary>
        /// <returns>SmartFilterGroups</returns>
        internal static IReadOnlyList<SmartFilterGroup> CreatePatchDefaults()
        {
            // The "this year" cutoff is built from DateTime.UtcNow once, when the group is
            // created, as 31 December of the previous year with GreaterThan. Example: created
            // during 2025, the rule keeps dates after 31/12/2024 in the short date pattern. A
            // group created before the year turns and kept past it will go on showing the old
            // year. The latest-only view keeps patches whose ReplacedByBulletin is empty, meaning
            // nothing supersedes them.
            var result = new List<SmartFilterGroup>
            {
                new SmartFilterGroup(GroupType.Patches, Resources.StarAllPatches, true, MatchStyle.AnyCriteriaMatch) { Default = true },
                new SmartFilterGroup(GroupType.Patches, Resources.StarThisYearsPatches, true, MatchStyle.AllCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Patch.BulletinReleaseDate), SearchOperator.GreaterThan, new DateTime(DateTime.UtcNow.Year - 1, 12, 31).ToShortDatePattern())),
                new SmartFilterGroup(GroupType.Patches, Resources.StarRevisedWithinSixtyDays, true, MatchStyle.AllCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Patch.BulletinReleaseDate), SearchOperator.Within, "60")),
                new SmartFilterGroup(GroupType.Patches, ReplacementPatchesOnly, true, MatchStyle.AllCriteriaMatch)
                    .AddFilter(new SmartFilterRule(nameof(Patch.ReplacedByBulletin), SearchOperator.EqualTo, string.Empty))
            };

            return result;
        }

        /// <summary>
        /// Creates default smart filter groups for scripts
        /// </summary>
        /// <returns>SmartFilterGroups</returns>
        internal static IReadOnlyList<SmartFilterGroup> CreateScriptDefaults()
        {
            // Script result windows count back from RunDate in days, the same "Within" day count
            // used by the machine and event views.
            var result = new List<SmartFilterGroup>
            {
                new SmartFilterGroup(GroupType.ScriptResults, Resources.StarAllCalmeRioResults, true, MatchStyle.AnyCriteriaMatch) { Default = true },
                new SmartFilterGroup(GroupType.ScriptResults, Resources.StarToday, true, MatchStyle.AnyCriteriaMatch).AddFilter(new SmartFilterRule(nameof(PatchScriptResult.RunDate), SearchOperator.Within, "1")),
                new SmartFilterGroup(GroupType.ScriptResults, Resources.StarLastThirtyDays, true, MatchStyle.AnyCriteriaMatch).AddFilter(new SmartFilterRule(nameof(PatchScriptResult.RunDate), SearchOperator.Within, "30")),
                new SmartFilterGroup(GroupType.ScriptResults, Resources.StarLastSixtyDays, true, MatchStyle.AnyCriteriaMatch).AddFilter(new SmartFilterRule(nameof(PatchScriptResult.RunDate), SearchOperator.Within, "60")),
                new SmartFilterGroup(GroupType.ScriptResults, Resources.StarLastNinetyDays, true, MatchStyle.AnyCriteriaMatch).AddFilter(new SmartFilterRule(nameof(PatchScriptResult.RunDate), SearchOperator.Within, "90"))
            };

            return result;
        }
    }
}
