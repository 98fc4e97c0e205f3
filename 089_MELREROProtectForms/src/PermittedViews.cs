/*
 * Maps client permissions, licensing and branding features to the sections, views and report
 * categories the forms may show. Each property is an expression body, so it reads the current
 * permission values on every access instead of caching them. IsReportCategoryAllowed decides for
 * each report definition from its operation type and, for health reports, its IsIava flag.
 */
using MELRERO.Licensing.Protect;
using MELRERO.ReportEngine;
 
namespace MELRERO.Protect.Forms
{
    internal static class PermittedViews
    {
        internal static bool IsAppControlSectionVisible => ClientPermissions.CanModifyApplicationControl;
        /// <summary>
        /// Sections joined with &amp;&amp; need both permissions, while the machine groups section
        /// below accepts either the scan right or the configuration right.
        /// </summary>
        internal static bool IsAssetScanTemplatesSectionVisible => ClientPermissions.CanScan && ClientPermissions.CanModifyConfiguration;
        internal static bool IsCloudSyncVisible => Branding.Features.CloudSync;
        internal static bool IsDeploymentTemplatesSectionVisible => ClientPermissions.CanDeployAndModifyConfiguration;
        internal static bool IsFavoritesSectionVisible => ClientPermissions.CanScanOrDeploy && ClientPermissions.CanModifyConfiguration;
        internal static bool IsIavaEnabled => Licensing.Protect.Licensing.IsIavaEnabled;
        internal static bool IsCalmeRiosTemplatesSectionVisible => ClientPermissions.CanDeploy;
        internal static bool IsMachineGroupsSectionVisible => ClientPermissions.CanScan || ClientPermissions.CanModifyConfiguration;
        internal static bool IsNixPatchConfigurationsAndGroupsVisible => ClientPermissions.CanScan && ClientPermissions.CanModifyConfiguration;
        internal static bool IsNixPatchDeploymentConfigurationsSectionVisible => ClientPermissions.CanDeployAndModifyConfiguration;
        internal static bool IsNixPatchGroupsSectionVisible => ClientPermissions.CanModifyConfiguration;
        internal static bool IsNixPatchScanConfigurationsSectionVisible => ClientPermissions.CanScan && ClientPermissions.CanModifyConfiguration;
        internal static bool IsPatchGroupsSectionVisible => ClientPermissions.CanModifyConfiguration;
        internal static bool IsPatchScanTemplatesSectionVisible => ClientPermissions.CanScan && ClientPermissions.CanModifyConfiguration;
        internal static bool IsPatchTemplatesAndGroupsVisible => ClientPermissions.CanScan && ClientPermissions.CanModifyConfiguration;
        internal static bool IsPoliciesSectionVisible => ClientPermissions.CanManageAgents;
        internal static bool IsPowerStateTemplatesSectionVisible => ClientPermissions.CanDeploy;
        internal static bool IsProductLevelGroupsSectionVisible => ClientPermissions.CanManageAgents && ClientPermissions.CanScan;
        internal static bool IsResultsSectionVisible => ClientPermissions.CanScanOrDeploy;
        internal static bool IsTemplatesSectionVisible => ClientPermissions.CanScanOrDeploy && ClientPermissions.CanModifyConfiguration;
        internal static bool IsVirtualInventorySectionVisible => ClientPermissions.CanScanOrDeploy;
 
        internal static bool IsReportCategoryAllowed(BaseReportDefinition definition)
        {
            // Virtualization, scan, schedule, manage and update reports are always allowed; any
            // category not listed falls to default and is hidden.
            switch(definition.OperationType)
            {
                case ReportCategory.Virtualization:
                case ReportCategory.Scan:
                case ReportCategory.Schedule:
                case ReportCategory.Manage:
                case ReportCategory.Update:
                    return true;
                case ReportCategory.Health:
                    // A health report is allowed unless it is flagged IsIava while IsIavaEnabled
                    // is false: IsIava true with IsIavaEnabled false returns false, and IsIava
                    // false returns true whatever the licensing says.
                    return !definition.IsIava || IsIavaEnabled;
                default:
                    return false;
            }
        }
    }
}
