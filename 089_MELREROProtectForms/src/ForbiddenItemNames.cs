/*
 * Groups localized display names into string sets, one set per item kind: asset and patch scan
 * templates, deployment templates, machine groups, Linux patch configurations and power templates,
 * plus an empty set. Every property builds a new HashSet each time it is read, taking the resource
 * strings at that moment. Lookups use the default string comparer, so matching is ordinal and
 * case-sensitive.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Scans;

namespace MELRERO.Protect.Forms
{
    internal static class ForbiddenItemNames
    {
        /// <summary>
        /// Because each read returns a fresh set, a caller that adds or removes entries never
        /// changes what the next caller gets.
        /// </summary>
        internal static HashSet<string> AssetScanTemplates => new HashSet<string>
        {
            DataLocalizedResources.AssetScanTemplateName
        };

        internal static HashSet<string> DeploymentTemplates => new HashSet<string>
        {
            DataLocalizedResources.WindowsStandardDeployTemplateName
            , DataLocalizedResources.WindowsStandardDeployTemplateWithCleanupPatches
            , DataLocalizedResources.AgentStandard
            , DataLocalizedResources.VirtualMachineStandard
        };

        internal static HashSet<string> MachineGroups => new HashSet<string>
        {
            DataLocalizedResources.MyMachine
            , DataLocalizedResources.MyDomain
            , DataLocalizedResources.MyTestMachines
            , DataLocalizedResources.EntireNetwork
        };

        internal static HashSet<string> NixPatchDeploymentConfigurations => new HashSet<string>
        {
            DataLocalizedResources.LinuxDeploymentConfig
        };

        internal static HashSet<string> NixPatchScanConfigurations => new HashSet<string>
        {
            DataLocalizedResources.LinuxScanForAllConfig
            , DataLocalizedResources.LinuxScanForSecurityConfig
        };

        [SuppressMessage("Performance", "CA1819:Properties should not return arrays",
            Justification = "This change wasn't intended")]
        internal static readonly HashSet<string> None = new HashSet<string>();

        internal static HashSet<string> PatchScanTemplates => new HashSet<string>
        {
            DataLocalizedResources.WindowsSecurityPatchScanTemplateName
            , DataLocalizedResources.WindowsAllPatchesScanTemplateName
        };

        /// <summary>
        /// Its single entry comes from FormResources rather than DataLocalizedResources.
        /// </summary>
        internal static HashSet<string> PowerTemplates => new HashSet<string>
        {
            FormResources.StandardPower
        };
    }
}
