/*
 * Turns Linux patch tasks into one Linux patch capability. For each task it builds an operation
 * from a scan configuration and a deployment configuration, then adds it to the ad-hoc list for
 * immediate execution or wraps it with triggers as a scheduled operation. Package identifiers from
 * ProtectCatalog are built once per call and attached to the capability. Scan filters come from
 * pairing patch types with severities, and whitelist patch groups are merged into a single set of
 * patch ids for both scanning and deployment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Policies;
using MELRERO.Engines.Policy;
using MELRERO.Engines.Policy.Capabilities.LinuxPatch;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.BusinessObjects.FileDownload;
using PatchGroup = MELRERO.Engines.Policy.Capabilities.LinuxPatch.PatchGroup;
using ScheduleIntervalType = MELRERO.Data.Protect.Policies.ScheduleIntervalType;

namespace MELRERO.Agent.Client.Protect.Policy
{
    internal static class LinuxPatchCapabilityAdapter
    {
        internal static Capability Create(IReadOnlyList<LinuxPatchTask> nixPatchTasks)
        {
            // Both lists are sized to the full task count because any task can land in either
            // list.
            List<ScheduledLinuxPatchOperation> scheduledOperations = new List<ScheduledLinuxPatchOperation>(nixPatchTasks.Count);
            List<LinuxPatchOperation> adHocOperations = new List<LinuxPatchOperation>(nixPatchTasks.Count);

            // Each catalog key's two items become one InstallPackageIdentifier; these do not
            // depend on the tasks, so an empty task list still yields identifiers.
            InstallPackageIdentifier[] packageIdentifierTasks = ProtectCatalog.BuildLinuxPatchEngineKeys()
                                                                              .Select(platformKey => new InstallPackageIdentifier(platformKey.Item1, platformKey.Item2))
                                                                              .ToArray();

            foreach (LinuxPatchTask nixPatchTask in nixPatchTasks)
            {
                // The deployment part is read only when DeploymentEnabled is set; otherwise null
                // is passed and becomes a default configuration. Both parts are cast, so a part of
                // another type throws InvalidCastException.
                LinuxPatchTaskOp patchTask = new LinuxPatchTaskOp(
                    nixPatchTask.Name,
                    true,
                    CreateScanConfiguration((MELRERO.Data.Protect.Nix.PatchScanConfiguration)nixPatchTask.PatchScanConfigurationPart),
                    CreateDeploymentConfiguration(nixPatchTask.DeploymentEnabled ? (PatchDeploymentConfiguration)nixPatchTask.PatchDeploymentConfigurationPart : null));

                if (nixPatchTask.IntervalType == ScheduleIntervalType.ImmediateExecution)
                {
                    adHocOperations.Add(patchTask);
                }
                else
                {
                    scheduledOperations.Add(new ScheduledLinuxPatchOperation(nixPatchTask.Name, patchTask, PolicyTaskAdapter.CreateTriggers(nixPatchTask)));
                }
            }

            return new LinuxPatchCapability(scheduledOperations, adHocOperations, packageIdentifierTasks);
        }

        private static DeploymentConfiguration CreateDeploymentConfiguration(PatchDeploymentConfiguration patchDeploymentConfiguration)
        {
            // Null stands for deployment being disabled and yields the parameterless
            // DeploymentConfiguration.
            if (patchDeploymentConfiguration == null)
            {
                return new DeploymentConfiguration();
            }

            // An explicit-version setting selects UseExplicitVersions; otherwise the latest
            // available version is deployed.
            PackageVersionOption packageVersionOption = patchDeploymentConfiguration.DeployOnlyExplicitVersion ? PackageVersionOption.UseExplicitVersions : PackageVersionOption.UseLatestAvailable;

            PatchGroup whitelistGroup = CreatePatchGroup(patchDeploymentConfiguration.SelectWhitelistPatchGroups());

            // When no whitelist groups are selected, CreatePatchGroup returns null and the
            // constructor without a group is used.
            return whitelistGroup != null
                       ? new DeploymentConfiguration(patchDeploymentConfiguration.PostDeployReboot, packageVersionOption, whitelistGroup)
                       : new DeploymentConfiguration(patchDeploymentConfiguration.PostDeployReboot, packageVersionOption);
        }

        /// <summary>
        /// Each concrete type is paired with severity None, and each severity is paired with All
        /// only if All is among the types; Except also drops duplicate types. Types {T, All} with
        /// severities {S1, S2} give (T, None), (All, S1), (All, S2), while types without All ignore
        /// severities entirely.
        /// </summary>
        private static IReadOnlyList<ValueTuple<PatchType, PatchSeverity>> CreateListOfEnabledBits(IReadOnlyCollection<PatchType> patchTypes, IReadOnlyCollection<PatchSeverity> patchSeverities)
        {
            List<ValueTuple<PatchType, PatchSeverity>> list = new List<ValueTuple<PatchType, PatchSeverity>>();

            // Don't process None or All, these types do not have a severity.
            list.AddRange(patchTypes.Except(new[] { PatchType.None, PatchType.All }).Select(value => ValueTuple.Create(value, PatchSeverity.None)));

            if (patchTypes.Contains(PatchType.All))
            {
                list.AddRange(patchSeverities.Select(value => ValueTuple.Create(PatchType.All, value)));
            }

            return list;
        }

        private static PatchGroup CreatePatchGroup(IReadOnlyList<MELRERO.Data.Protect.Nix.PatchGroup> whitelistPatchGroups)
        {
            // Returning null instead of an empty group lets callers choose the overloads that take
            // no whitelist.
            if (whitelistPatchGroups.Count == 0)
            {
                return null;
            }

            // The set union drops ids shared between groups, so groups {a, b} and {b, c} give {a,
            // b, c}.
            HashSet<Guid> patchIds = new HashSet<Guid>();
            foreach (MELRERO.Data.Protect.Nix.PatchGroup patchGroup in whitelistPatchGroups)
            {
                patchIds.UnionWith(patchGroup.PatchIds);
            }

            return new PatchGroup(patchIds);
        }

        /// <summary>
        /// Each (type, severity) pair is flipped into the (severity, type) order that the scan
        /// filter takes.
        /// </summary>
        private static IReadOnlyList<ValueTuple<PatchSeverity, PatchType>> CreatePatchTypeSeverityList(MELRERO.Data.Protect.Nix.PatchScanConfiguration patchScanConfiguration)
        {
            return CreateListOfEnabledBits(patchScanConfiguration.PatchTypes, patchScanConfiguration.SecuritySeverities)
                   .Select(
                       patchSeverityPatchType => ValueTuple.Create(
                           // For non-security, Linux Engine prefers severity None.
                           patchSeverityPatchType.Item2 == PatchSeverity.None ? PatchSeverity.None : patchSeverityPatchType.Item2,
                           patchSeverityPatchType.Item1))
                   .ToArray();
        }

        private static ScanConfiguration CreateScanConfiguration(MELRERO.Data.Protect.Nix.PatchScanConfiguration patchScanConfiguration)
        {
            PatchScanFilter patchScanFilter = CreateScanFilter(patchScanConfiguration);

            PatchGroup whitelistGroup = CreatePatchGroup(patchScanConfiguration.SelectWhitelistPatchGroups());

            // With a whitelist, the scan also reports effectively installed and replaced patches;
            // without one, both flags keep their defaults.
            return whitelistGroup != null
                       ? new ScanConfiguration(whitelistGroup, patchScanFilter) { ReportEffectivelyInstalled = true, ReportReplaced = true }
                       : new ScanConfiguration(patchScanFilter);
        }

        private static PatchScanFilter CreateScanFilter(MELRERO.Data.Protect.Nix.PatchScanConfiguration patchScanConfiguration)
        {
            IReadOnlyList<ValueTuple<PatchSeverity, PatchType>> patchesScanned = CreatePatchTypeSeverityList(patchScanConfiguration);

            // An empty pair list yields the parameterless filter instead of a filter built from an
            // empty list.
            return patchesScanned.Count == 0 ? new PatchScanFilter() : new PatchScanFilter(patchesScanned);
        }
    }
}
