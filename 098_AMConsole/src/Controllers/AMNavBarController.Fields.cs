/*
 * Declares the shared state of the partial AMNavBarController: the AMNavBar view and its group,
 * the loaded application and configuration objects, drag-and-drop scratch data, fixed tree nodes,
 * commands and context command sets. None of these fields has an initializer. Every reference
 * therefore starts null, and the two flags start false, until other parts of the class assign
 * them. Code that reads a field must run after the code that sets it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AM;
using AM.Dialogs;
using AMConsole.NavBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Nodes;
using UIFramework.Controllers;
using UIFramework.Interfaces;
using UIFramework.Ribbons.Command;

namespace AMConsole.Controllers
{
    /// <summary>
    /// The state of the configuration nav bar: its view, the configuration it shows, the static
    /// nodes of the tree, the commands and the context menus built in InitializeContextMenus.
    /// </summary>
    public sealed partial class AMNavBarController : ContextBaseController, INavBarViewController, AMConsole.Help.IHelpTopicSource
    {
        #region View and data

        /// <summary>
        /// The view this controller works on. Like every reference below, it stays null until it is
        /// assigned.
        /// </summary>
        private AMNavBar m_view;
        private NavBarGroup _group;
        private AM.ObjectModel.Application application;
        private Configuration m_config;
        /// <summary>
        /// Two different types are both named Configuration. This one is written with its namespace
        /// so it is not confused with the Configuration type of m_config.
        /// </summary>
        private Common.Auditing.Configuration auditingConfiguration;
        private ViewController m_activeController;
        /// <summary>
        /// Typed as object, so the tag must be cast or type-checked before it is used as a model
        /// item.
        /// </summary>
        private object selectedNodeTag;
        private ImageList scopeImageList;
        private SearchConfigurationDialog _searchConfigurationDialog;

        /// <summary>
        /// Both editing flags start false, since they have no initializer.
        /// </summary>
        private bool _treeEditing;
        private bool _treeIgnoreNextInlineEditRequest;

        #endregion

        #region Drag and drop

        /// <summary>
        /// A single node rather than a list, so only one drop target is held at a time.
        /// </summary>
        private TreeListNode m_dropNode;
        /// <summary>
        /// Neither list is created here. Each is null until assigned, so code must create it before
        /// adding RuleItem entries.
        /// </summary>
        private List<RuleItem> m_invalidDragDropItems;
        private List<RuleItem> m_specialDragDropFileList;

        #endregion

        #region Tree nodes

        /// <summary>
        /// Fixed branches of the tree are kept as direct references, so code can reach a branch
        /// without searching the tree. Each is null until that branch is built.
        /// </summary>
        private TreeListNode m_configurationRoot;
        private TreeListNode m_rulesRoot;
        private TreeListNode urmRoot;
        private TreeListNode ruleCollectionsRootNode;
        private TreeListNode groupRulesNode;
        private TreeListNode userRulesNode;
        private TreeListNode deviceRulesNode;
        private TreeListNode customRulesNode;
        private TreeListNode scriptedRulesNode;
        private TreeListNode processRulesNode;
        private TreeListNode eventSettingsRootNode;
        private TreeListNode messageSettingsRootNode;

        #endregion

        #region Commands

        private SimpleCommand _cmdAddRule;
        private SimpleCommand _cmdAddUserRule;
        private SimpleCommand _cmdAddGroupRule;
        private SimpleCommand _cmdAddDeviceRule;
        private SimpleCommand _cmdAddCustomRule;
        private SimpleCommand _cmdAddScriptedRule;
        private SimpleCommand _cmdAddProcessRule;
        private SimpleCommand _expandAllNodes;
        private SimpleCommand _collapseAllNodes;
        /// <summary>
        /// This group of add-rule commands is a set of fields separate from the _cmdAdd ones above.
        /// Changing one group does not affect the other unless both are assigned the same instance.
        /// </summary>
        private SimpleCommand addUserRule;
        private SimpleCommand addGroupRule;
        private SimpleCommand addDeviceRule;
        private SimpleCommand addCustomRule;
        private SimpleCommand addScriptedRule;
        private SimpleCommand addProcessRule;
        private SimpleCommand m_cmdAddURMPolicy;
        private SimpleCommand cmdAddAppGroup;
        private SimpleCommand cmdRemoveAppGroup;
        private SimpleCommand cmdLaunchSigWizard;
        private SimpleCommand cmdRescanAll;
        private SimpleCommand bbiAppItemAddFile;
        private SimpleCommand bbiAppItemAddFolder;
        private SimpleCommand bbiAppItemAddDrive;
        private SimpleCommand bbiAppItemAddSignature;
        private SimpleCommand bbiAppItemAddNetwork;
        private SimpleCommand bsiAppItemAddWindowsStore;

        #endregion

        #region Context menus

        /// <summary>
        /// A separate ContextCommandSet is kept for each kind of menu, and each is null until it is
        /// created.
        /// </summary>
        private ContextCommandSet m_contextMenuDragDropSpecial;
        private ContextCommandSet executableControlItemsContextMenu;
        private ContextCommandSet trustedVendorsContextMenu;
        private ContextCommandSet urmContextMenu;
        private ContextCommandSet browserControlContextMenu;
        private ContextCommandSet urmPoliciesContextMenu;
        private ContextCommandSet individualUrmPolicyContextMenu;
        private ContextCommandSet allRulesContextMenu;
        private ContextCommandSet appGroupContextMenu;
        private ContextCommandSet individualAppGroupContextMenu;
        private ContextCommandSet userRulesContextMenu;
        private ContextCommandSet groupRulesContextMenu;
        private ContextCommandSet scriptedRulesContextMenu;
        private ContextCommandSet deviceRulesContextMenu;
        private ContextCommandSet customRulesContextMenu;
        private ContextCommandSet processRulesContextMenu;
        private ContextCommandSet individualUserGroupRuleContextMenu;
        private ContextCommandSet individualCustomDeviceRuleContextMenu;
        private ContextCommandSet individualScriptedRuleContextMenu;
        private ContextCommandSet individualProcessRuleContextMenu;
        private ContextCommandSet privilegeDiscoveryContextMenu;

        #endregion
    }
}
