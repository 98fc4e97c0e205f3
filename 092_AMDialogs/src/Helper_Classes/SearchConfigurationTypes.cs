/*
 * Turns the search configuration enumerations into localized display text taken from
 * DialogResources. Three independent switch lookups cover the item base type, the item root type
 * and the rule set type. None of them throws for an unexpected value; each starts from an empty
 * string and returns it unchanged when no case matches, so callers can display the result
 * directly. The methods share no state and can be called in any order.
 */
namespace AM.Dialogs.Helper_Classes
{
    /// <summary>
    /// Static class of methods for the Search Configuration enumerations.
    /// </summary>
    internal static class SearchConfigurationTypes
    {
        /// <summary>
        /// Maps an item base type to its resource string. Values without a case, including any that
        /// are added to the enumeration later, produce an empty string.
        /// </summary>
        internal static string ItemBaseTypeToString(ItemBaseType itemBaseType)
        {
            // The default result when the switch finds no matching case.
            var result = string.Empty;

            switch( itemBaseType )
            {
                case ItemBaseType.File:
                    result = DialogResources.ItemTypeFile;
                    break;
                case ItemBaseType.Folder:
                    result = DialogResources.ItemTypeFolder;
                    break;
                case ItemBaseType.Drive:
                    result = DialogResources.ItemTypeDrive;
                    break;
                case ItemBaseType.Hash:
                    result = DialogResources.ItemTypeFileHash;
                    break;
                case ItemBaseType.NetworkConnection:
                    result = DialogResources.ItemTypeNetworkConnection;
                    break;
                case ItemBaseType.RuleCollectionReference:
                    result = DialogResources.ItemTypeRuleCollectionReference;
                    break;
                case ItemBaseType.Component:
                    result = DialogResources.ItemTypeComponent;
                    break;

                case ItemBaseType.UninstallControl:
                    result = DialogResources.ItemTypeUninstallControl;
                    break;
                case ItemBaseType.ServiceControl:
                    result = DialogResources.ItemTypeServiceControl;
                    break;
                case ItemBaseType.EventLogControl:
                    result = DialogResources.ItemTypeEventLogControl;
                    break;

                // The file and folder forms of process termination both show the same process
                // termination text, so the two cannot be told apart from this string alone.
                case ItemBaseType.ProcessTerminationFile:
                    result = DialogResources.ItemTypeProcessTerminationControl;
                    break;
                case ItemBaseType.ProcessTerminationFolder:
                    result = DialogResources.ItemTypeProcessTerminationControl;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Maps the root of a matched item, such as a rule set name, a condition, a script or a
        /// privilege management list, to display text. Root types without a case give an empty
        /// string.
        /// </summary>
        internal static string ItemRootTypeToString(ItemRootType itemRootType)
        {
            // Stays empty when the value matches none of the cases.
            var result = string.Empty;

            switch( itemRootType )
            {
                case ItemRootType.RuleSetName:
                    result = DialogResources.RootTypeRuleSetName;
                    break;
                case ItemRootType.RuleCollectionItem:
                    result = DialogResources.RootTypeRuleCollectionName;
                    break;
                case ItemRootType.DeviceRuleDevice:
                    result = DialogResources.RootTypeClientDevice;
                    break;
                case ItemRootType.CustomRuleCondition:
                    result = DialogResources.RootTypeCondition;
                    break;
                case ItemRootType.ScriptedRuleScript:
                    result = DialogResources.RootTypeScript;
                    break;
                case ItemRootType.ProcessRuleProcess:
                    result = DialogResources.RootTypeProcess;
                    break;
                // Allowed and prohibited items map to the executable control allowed and denied
                // texts.
                case ItemRootType.AllowedItems:
                    result = DialogResources.RootTypeExecutableControlAllowed;
                    break;
                case ItemRootType.ProhibitedItems:
                    result = DialogResources.RootTypeExecutableControlDenied;
                    break;

                // The URM roots map to the privilege management resource texts.
                case ItemRootType.URMApplications:
                    result = DialogResources.RootTypePrivilegeManagementApplications;
                    break;
                case ItemRootType.URMComponents:
                    result = DialogResources.RootTypePrivilegeManagementComponents;
                    break;
                case ItemRootType.SelfElevationItems:
                    result = DialogResources.RootTypePrivilegeManagementSelfElevation;
                    break;
                case ItemRootType.SystemControlItems:
                    result = DialogResources.RootTypePrivilegeManagementSystemControls;
                    break;

                case ItemRootType.UrlRedirection:
                    result = DialogResources.RootTypeBrowserControlURLRedirection;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Maps a rule set type to its display name. Types without a case give an empty string.
        /// </summary>
        internal static string RuleSetTypeToString(RuleSetType ruleSetType)
        {
            var result = string.Empty;

            switch( ruleSetType )
            {
                // Rule collections use the root type resource for rule collections rather than a
                // RuleSetType resource.
                case RuleSetType.RuleCollection:
                    result = DialogResources.RootTypeRuleCollections;
                    break;
                case RuleSetType.GroupRules:
                    result = DialogResources.RuleSetTypeGroup;
                    break;
                case RuleSetType.UserRules:
                    result = DialogResources.RuleSetTypeUser;
                    break;
                case RuleSetType.DeviceRules:
                    result = DialogResources.RuleSetTypeDevice;
                    break;
                case RuleSetType.CustomRules:
                    result = DialogResources.RuleSetTypeCustom;
                    break;
                case RuleSetType.ScriptedRules:
                    result = DialogResources.RuleSetTypeScripted;
                    break;
                case RuleSetType.ProcessRules:
                    result = DialogResources.RuleSetTypeProcess;
                    break;
            }

            return result;
        }
    }
}
