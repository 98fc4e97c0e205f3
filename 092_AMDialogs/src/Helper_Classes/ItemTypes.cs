/*
 * Declares three enums that classify items by base kind, root category and rule set type. Each
 * enum's first member is its zero default value.
 */
namespace AM.Dialogs.Helper_Classes
{
    /// <summary>
    /// NA is the zero default, so an unassigned ItemBaseType reads as NA rather than File.
    /// </summary>
    public enum ItemBaseType
    {
        NA,
        File,
        Folder,
        Drive,
        Hash,
        NetworkConnection,
        RuleCollectionReference,
        Component,
        UninstallControl,
        ServiceControl,
        EventLogControl,
        ProcessTerminationFile,
        ProcessTerminationFolder
    }

    public enum ItemRootType
    {
        RuleSetName,
        RuleCollectionItem,
        DeviceRuleDevice,
        CustomRuleCondition,
        ScriptedRuleScript,
        ProcessRuleProcess,
        AllowedItems,
        ProhibitedItems,
        URMApplications,
        URMComponents,
        SelfElevationItems,
        SystemControlItems,
        UrlRedirection
    }

    /// <summary>
    /// RuleCollection is zero, so an unassigned RuleSetType reads as RuleCollection.
    /// </summary>
    public enum RuleSetType
    {
        RuleCollection,
        GroupRules,
        UserRules,
        DeviceRules,
        CustomRules,
        ScriptedRules,
        ProcessRules
    }
}
