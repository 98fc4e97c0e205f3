/*
 * Declares three private enums nested in the navigation bar controller, kept in their own
 * partial-class file; no member sets an explicit value, so each takes its zero-based position.
 */
using UIFramework.Controllers;
using UIFramework.Interfaces;

namespace AMConsole.Controllers
{
    public sealed partial class AMNavBarController : ContextBaseController, INavBarViewController, AMConsole.Help.IHelpTopicSource
    {
        private enum TreeNodeType
        {
            /// <summary>
            /// Implicit values run from General as 0 to RuleCollections as 5.
            /// </summary>
            General, ApplicationAccessControl, URM, BrowserControl, Events, RuleCollections
        }

        private enum SpecialDropType
        {
            /// <summary>
            /// File is 0, SignatureFile 1, FoldersOnly 2.
            /// </summary>
            File, SignatureFile, FoldersOnly
        }

        private enum ConfigNavBarImages
        {
            /// <summary>
            /// The twenty members run from AllRules as 0 to ConfigurationSettingsMessageSettings as
            /// 19, so inserting or reordering members shifts every later value.
            /// </summary>
            AllRules, CustomRules, DeviceRules, GroupRules, ScriptedRules, UserRules,
            ExecutableControl, TrustedVendors, Application, ProcessRules, PrivilegePolicyLibrary,
            PrivilegeManagement, RuleCollections, RuleCollectionItem,
            BrowserControl, ConfigurationSettings, ConfigurationSettingsExecutableControl,
            ConfigurationSettingsUserRights, ConfigurationSettingsEvents,
            ConfigurationSettingsMessageSettings
        };
    }
}
