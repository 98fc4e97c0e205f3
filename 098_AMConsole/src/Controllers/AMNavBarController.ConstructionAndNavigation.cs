/*
 * Turns a DevExpress TreeList inside a NavBar group into the navigation tree for the configuration
 * editor, and decides which of its nodes can be focused, expanded, drawn normally or sorted. The
 * constructor builds the view, adds the static nodes and wires every tree event. The tree is
 * filled only when the Data setter first receives an Application, which also hooks both
 * transaction managers. A node counts as enabled according to its tag type: TreeNodeTypeFromNode
 * picks a category, and IsNodeEnabled checks that category against DefaultRules or the auditing
 * outputs. Expand, focus, keyboard navigation and custom drawing all use that answer. Target and
 * NavigateTo save and restore the focused node as a '>'-joined path of Name values, and the search
 * dialog maps a result back to a node through m_nodeDataDictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using AMConsole.Help;
using AMConsole.MessageBoxSettings.Controllers;
using AMConsole.NavBars;
using ValroTro.Aom.Transactions.UndoRedo;
using DevExpress.Skins;
using DevExpress.XtraGrid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using UIFramework;
using UIFramework.Controllers;
using UIFramework.Interfaces;
using AM;
using AM.Dialogs;
using AM.Language;
using AM.Utilities;

namespace AMConsole.Controllers
{
    public sealed partial class AMNavBarController : ContextBaseController, INavBarViewController, IDisposable, IHelpTopicSource
    {
        #region IHelpTopicSource Support
        /// <summary>
        /// Returns the help topic of the tag cached by TreeList_FocusedNodeChanged, or an empty
        /// string when that tag is null or does not implement IHelpTopicSource.
        /// </summary>
        string IHelpTopicSource.Topic
        {
            get
            {
                string helpTopic = string.Empty;
                if (this.selectedNodeTag is IHelpTopicSource)
                    helpTopic = ((IHelpTopicSource)this.selectedNodeTag).Topic;
                return helpTopic;
            }
        }
        #endregion

        private string m_specialErrorTextInvalidDrop = string.Empty;
        private readonly List<BaseController> _nodeControllers = new List<BaseController>();

        private readonly LanguageSupport m_language = new LanguageSupport();
        /// <summary>
        /// Links tree nodes to model objects. SelectConfigurationItemEvent looks a node up in
        /// reverse by scanning the entries and comparing values by reference, and it takes the
        /// first match.
        /// </summary>
        private readonly Dictionary<TreeListNode, object> m_nodeDataDictionary = new Dictionary<TreeListNode, object>();

        private MouseButtons m_dragMouseButton = MouseButtons.Left;
        /// <summary>
        /// Exposed through NodesToDelete as the live list, so callers change this instance
        /// directly; the capacity of 16 is not a limit.
        /// </summary>
        private readonly List<string> _strNodesToDelete = new List<string>(16);

        private readonly HashSet<string> customUrlsBrowserControl = new HashSet<string>();

        /// <summary>
        /// With a null group the constructor returns at once, so Current, m_view and _group stay
        /// unset and View returns null.
        /// </summary>
        public AMNavBarController(NavBarGroup group)
        {
            if (group == null) return;

            // If the feature visibility setting is disabled, hide the NavBar group.
            bool isNavBarVisible = FeatureVisibility.ConfigNavBarGroupEnabled;

            // Store a reference to this controller in a static property so that it can be
            // retrieved statically by other classes, e.g. AMConfigurationViewController class.
            AMNavBarController.Current = this;
            // The view is created with this controller before the group is configured, because the
            // group's container then hosts m_view.Control.
            m_view = new AMConsole.NavBars.AMNavBar(this);
            group.Name = @"Configuration";
            // When the feature is hidden, the caption is blanked and the navigation pane entry is
            // hidden using the same flag.
            group.Caption = isNavBarVisible ? Properties.Resources.ConfigurationNavBarSubtitle : string.Empty;
            group.NavigationPaneVisible = isNavBarVisible;
            group.GroupStyle = NavBarGroupStyle.ControlContainer;
            group.ControlContainer.Controls.Add(m_view.Control);
            m_view.Control.Dock = DockStyle.Fill;

            // TreeList_CustomDrawNodeImages indexes scopeImageList by each node's ImageIndex, so
            // the list is prepared before any node is added.
            this.InitializeScopeImageList();

            AddStaticNodes();

            m_view.TreeList.CalcNodeDragImageIndex += new CalcNodeDragImageIndexEventHandler(TreeList_CalcNodeDragImageIndex);
            // Custom sort mode makes the tree call TreeList_CompareNodeValues, which decides
            // whether siblings may be reordered at all.
            m_view.TreeList.Columns[0].SortMode = ColumnSortMode.Custom;
            m_view.TreeList.KeyDown += new KeyEventHandler(TreeList_KeyDown);
            m_view.TreeList.KeyUp += new KeyEventHandler(TreeList_KeyUp);
            m_view.TreeList.ShowingEditor += new System.ComponentModel.CancelEventHandler(TreeList_ShowingEditor);
            // WinForms raises DragOver and DragDrop on the control only when AllowDrop is true.
            m_view.TreeList.AllowDrop = true;
            m_view.TreeList.DragOver += new System.Windows.Forms.DragEventHandler(TreeList_DragOver);
            m_view.TreeList.DragDrop += new System.Windows.Forms.DragEventHandler(TreeList_DragDrop);
            // A zero delay expands a collapsed node at once when a dragged node hovers over it.
            m_view.TreeList.OptionsDragAndDrop.DragNodesExpandDelay = 0;
            m_view.TreeList.ValidateNode += new ValidateNodeEventHandler(TreeList_ValidateNode);
            // Register event for mouse down to track which button is pressed during a drag and drop operation
            m_view.TreeList.MouseDown += new System.Windows.Forms.MouseEventHandler(TreeList_MouseDown);
            m_view.TreeList.MouseUp += new System.Windows.Forms.MouseEventHandler(TreeList_MouseUp);
            // BeforeFocusNode can veto focus: it refuses disabled nodes and refuses any node while
            // the active view cannot be left.
            m_view.TreeList.BeforeFocusNode += new BeforeFocusNodeEventHandler(TreeList_BeforeFocusNode);
            m_view.TreeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.TreeList_FocusedNodeChanged);
            m_view.TreeList.AfterExpand += new NodeEventHandler(TreeList_Refit);
            m_view.TreeList.AfterCollapse += new NodeEventHandler(TreeList_Refit);
            // BeforeExpand refuses to expand disabled nodes, so their children stay hidden.
            m_view.TreeList.BeforeExpand += new BeforeExpandEventHandler(this.TreeList_BeforeExpand);
            m_view.TreeList.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(TreeList_ValidatingEditor);
            m_view.TreeList.CompareNodeValues += new CompareNodeValuesEventHandler(TreeList_CompareNodeValues);
            m_view.HelpRequested += new HelpEventHandler(this.view_HelpRequested);
            group.NavBar.DragOver += new System.Windows.Forms.DragEventHandler(this.NavBar_DragOver);
            // These two custom-draw handlers render disabled nodes with a grayscale icon and
            // disabled text colour.
            m_view.TreeList.CustomDrawNodeImages += new CustomDrawNodeImagesEventHandler(TreeList_CustomDrawNodeImages);
            m_view.TreeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(TreeList_CustomDrawNodeCell);
            m_view.TreeList.CellValueChanged += new CellValueChangedEventHandler(TreeList_Refit_Wrapper);

            ((CustomTreeList)m_view.TreeList).OpenSearchConfiguration += () => LaunchSearchConfigurationDialog();

            // Force the tree to initialize before any transaction is created so that the
            // tree items are not populated while a new, unperformed transaction is pending.
            m_view.TreeList.ForceInitialize();

            _group = group;

            // The Load handler looks up ILinkClickService through the control's Site.
            m_view.Control.Load += new EventHandler(Control_Load);
        }

        /// <summary>
        /// For example, when DefaultRules.URMEnabled is false, a node whose tag is
        /// AMURMDataViewController is URM type, and it cannot be expanded.
        /// </summary>
        private void TreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            e.CanExpand = IsNodeEnabled(e.Node);
        }

        #region Properties

        public INavBarView View
        {
            get { return m_view; }
        }

        /// <summary>
        /// Clears focus, then focuses the first root node; in an empty tree, focus stays null.
        /// </summary>
        public void SetCurrentNode()
        {
            if (m_view != null)
            {
                m_view.TreeList.FocusedNode = null;
                if (m_view.TreeList.Nodes.Count > 0)
                    SetCurrentNode(m_view.TreeList.Nodes[0]);
            }
        }

        /// <summary>
        /// Setting FocusedNode goes through TreeList_BeforeFocusNode, which may refuse it, so
        /// SetTreeNodeFocus checks node.Focused afterwards.
        /// </summary>
        public void SetCurrentNode(TreeListNode node)
        {
            if (m_view != null)
            {
                m_view.TreeList.FocusedNode = node;
            }
        }

        #endregion

        #region Implementation of INavBarViewController

        /// <summary>
        /// Gets the state information relating to the object representing the view
        /// </summary>
        public object Target
        {
            // Walks from the focused node up to the root, prepending each ancestor's Name and a
            // '>' separator. For example, focusing "Rule A" under "Rules" under "Configuration"
            // yields "Configuration>Rules>Rule A". The result is a StringBuilder because
            // NavigateTo casts back to that type. A focused node is required.
            get
            {
                var currentNode = m_view.TreeList.FocusedNode;
                var target = new StringBuilder(Convert.ToString(currentNode["Name"], CultureInfo.InvariantCulture));

                while (currentNode.ParentNode != null)
                {
                    currentNode = currentNode.ParentNode;
                    target.Insert(0, ">");
                    target.Insert(0, Convert.ToString(currentNode["Name"], CultureInfo.InvariantCulture));
                }

                return target;
            }
        }

        public void NavigateTo(object target)
        {
            // The path is matched one level at a time. When a segment is not found, the search
            // stays at the same level for the next segment, so a path with a stale middle name can
            // still reach a node deeper down. The last match is focused, and with no match at all
            // focus stays where it was.
            var nodeNames = ((StringBuilder)target).ToString().Split('>');
            var nodes = m_view.TreeList.Nodes;
            TreeListNode node = null;

            // Layout is suspended while searching and resumed afterwards, whether or not a node
            // was found.
            m_view.TreeList.SuspendLayout();
            foreach (var nodeName in nodeNames)
            {
                // At this level look for the specified node
                foreach (TreeListNode listNode in nodes)
                {
                    if (Convert.ToString(listNode["Name"], CultureInfo.InvariantCulture) == nodeName)
                    {
                        // Store the ref to find the node within
                        node = listNode;
                        nodes = node.Nodes;
                        break;
                    }
                }
            }

            if (node != null)
            {
                // Set the focused node which will cause it to be selected and raise events
                m_view.TreeList.FocusedNode = node;
            }
            m_view.TreeList.ResumeLayout();
        }

        /// <summary>
        /// Gets or sets the application the controller is attached to.
        /// </summary>
        object INavBarViewController.Data
        {
            get { return application; }
            set
            {
                // Only the first Application assigned is taken; later assignments are ignored. A
                // value that is not an Application leaves the field null, so a later call can
                // still attach.
                if (application == null)
                {
                    application = value as AM.ObjectModel.Application;
                    if (application != null)
                    {
                        // The auditing and configuration transaction managers share the same
                        // Resumed and undo/redo description handlers.
                        auditingConfiguration = application.Auditing;
                        if (auditingConfiguration != null && auditingConfiguration.TransactionManager != null)
                        {
                            auditingConfiguration.TransactionManager.Resumed += TransactionManager_Resumed;
                            auditingConfiguration.TransactionManager.TranslateUndoRedoDescription += TransactionManager_TranslateUndoRedoDescription;
                        }
                        m_config = application.Configuration;
                        if (m_config != null && m_config.TransactionManager != null)
                        {
                            m_config.TransactionManager.Resumed += TransactionManager_Resumed;
                            m_config.TransactionManager.TranslateUndoRedoDescription += TransactionManager_TranslateUndoRedoDescription;
                        }
                        // Population runs after m_config and auditingConfiguration are set,
                        // because IsNodeEnabled reads both when nodes are drawn or expanded.
                        // ExpandAll runs last so it covers the rules portion too.
                        this.PopulateTree();
                        PopulateRulesPortionOfTree();
                        m_view.TreeList.ExpandAll();
                    }
                }
            }
        }

        /// <summary>
        /// Assigned by the constructor whenever it receives a non-null group, so it refers to the
        /// latest such instance.
        /// </summary>
        public static AMNavBarController Current { get; private set; }

        public IList<string> NodesToDelete => _strNodesToDelete;

        public void EnableWaitCursor(bool enable)
        {
            if (enable)
                m_view.Cursor = Cursors.WaitCursor;
            else
                m_view.Cursor = Cursors.Default;
        }

        public void ImportSnippet(Rule currentRule)
        {
            AMConsole.Utilities.ImportSnippetHelper.Import(m_config, currentRule);
        }

        public void OnPrivilegeDiscoveryEnabled(bool enabled)
        {
            privilegeDiscoveryContextMenu.Enabled = enabled;
        }

        #endregion

        #region Private Implementation

        /// <summary>
        /// Acts only on the focused node's tag when that tag implements IGridUpdateHelper. If focus
        /// moves between SuspendUpdateForSignatures and this call, the resume reaches a different
        /// tag from the one that was suspended.
        /// </summary>
        public void ResumeUpdateForSignatures()
        {
            TreeListNode focusedNode = m_view.TreeList.FocusedNode;
            if (focusedNode != null)
            {
                IGridUpdateHelper treeNode = focusedNode.Tag as IGridUpdateHelper;
                treeNode?.ResumeDraw();
            }
        }

        public void SuspendUpdateForSignatures()
        {
            TreeListNode focusedNode = m_view.TreeList.FocusedNode;
            if (focusedNode != null)
            {
                IGridUpdateHelper treeNode = focusedNode.Tag as IGridUpdateHelper;
                treeNode?.SuspendDraw();
            }
        }

        /// <summary>
        /// Keeps a single dialog instance. A second call shows it again, restores it from minimized
        /// and brings it forward instead of creating another. Event handlers are attached only when
        /// the dialog is created, so they are never doubled. Both paths end by selecting the search
        /// text.
        /// </summary>
        public void LaunchSearchConfigurationDialog()
        {
            if (_searchConfigurationDialog != null)
            {
                _searchConfigurationDialog.Show();
                _searchConfigurationDialog.WindowState = FormWindowState.Normal;
                _searchConfigurationDialog.BringToFront();
            }
            else
            {
                _searchConfigurationDialog = new SearchConfigurationDialog(m_config);
                _searchConfigurationDialog.SelectConfigurationItemEvent += SelectConfigurationItemEvent;
                _searchConfigurationDialog.SearchClicked += () =>
                {
                    ACTelemetryHelper.SendTelemetryMessage("ac.configurationeditor.configsearch");
                };
                // The view is passed as owner so the dialog stays tied to the console window.
                _searchConfigurationDialog.Show(m_view);
            }

            _searchConfigurationDialog.SelectText();
        }

        /// <summary>
        /// Finds the tree node whose model object is the result's TopObject, then narrows focus
        /// according to the result's root type. If no node matches, nothing changes.
        /// </summary>
        private void SelectConfigurationItemEvent(object sender, SearchEventArgs args)
        {
            if (args.SearchResult.TopObject == null) return;

            TreeListNode selectNode = null;
            foreach (var keyValuePair in m_nodeDataDictionary)
            {
                if (keyValuePair.Value == args.SearchResult.TopObject)
                {
                    selectNode = keyValuePair.Key;
                    break;
                }
            }

            if (selectNode == null)
                return;

            // Stays false when the item could not be focused, which triggers the fallback of
            // focusing the top node alone.
            var itemSet = false;
            switch (args.SearchResult.ItemRootEnum)
            {
                case AM.Dialogs.Helper_Classes.ItemRootType.RuleCollectionItem:
                    // Rule-collection results drill in only when they name a base item (not NA);
                    // the node is focused before its tag is checked.
                    if (args.SearchResult.ItemBaseEnum != AM.Dialogs.Helper_Classes.ItemBaseType.NA && SetTreeNodeFocus(selectNode))
                    {
                        var itemTag = selectNode.Tag as AMConfigIndividualAppGroupDataViewController;
                        if (itemTag != null)
                            itemSet = itemTag.SetItemFocus(args.SearchResult);
                    }

                    break;

                case AM.Dialogs.Helper_Classes.ItemRootType.DeviceRuleDevice:
                    // For devices and process rules, the tag type is checked before focus is
                    // moved, so a node with another tag is only focused by the fallback.
                    var itemTagDevice = selectNode.Tag as AMConfigIndividualDeviceDataViewController;
                    if (itemTagDevice != null && SetTreeNodeFocus(selectNode))
                        itemSet = itemTagDevice.SetItemFocus(args.SearchResult);

                    break;

                case AM.Dialogs.Helper_Classes.ItemRootType.ProcessRuleProcess:
                    var itemTagProcessRule = selectNode.Tag as AMConfigIndividualProcessRuleDataViewController;
                    if (itemTagProcessRule != null && SetTreeNodeFocus(selectNode))
                        itemSet = itemTagProcessRule.SetItemFocus(args.SearchResult);

                    break;

                // These item kinds live in child nodes, so SelectTreeNode searches the children of
                // the matched node.
                case AM.Dialogs.Helper_Classes.ItemRootType.AllowedItems:
                case AM.Dialogs.Helper_Classes.ItemRootType.ProhibitedItems:
                    itemSet = SelectTreeNode<AMConfigurationExecutableControlViewController>(selectNode, args.SearchResult);

                    break;

                case AM.Dialogs.Helper_Classes.ItemRootType.URMApplications:
                case AM.Dialogs.Helper_Classes.ItemRootType.URMComponents:
                case AM.Dialogs.Helper_Classes.ItemRootType.SelfElevationItems:
                case AM.Dialogs.Helper_Classes.ItemRootType.SystemControlItems:
                    itemSet = SelectTreeNode<AMURMDataViewController>(selectNode, args.SearchResult);

                    break;

                case AM.Dialogs.Helper_Classes.ItemRootType.UrlRedirection:
                    itemSet = SelectTreeNode<AMBrowserControlDataViewController>(selectNode, args.SearchResult);
                    break;
            }

            // Runs when a case focused nothing or a controller rejected the item, so the user at
            // least lands on the owning node.
            if (!itemSet)
                SetTreeNodeFocus(selectNode);
        }

        /// <summary>
        /// Scans only the direct children of parentNode. The first child whose tag is T and which
        /// accepts focus decides the result through that tag's SetItemFocus; a matching child that
        /// refuses focus is skipped. Returns false when parentNode is null or nothing matches.
        /// </summary>
        private bool SelectTreeNode<T>(TreeListNode parentNode, AM.Dialogs.Helper_Classes.SearchResult searchResult) where T : ISetItemFocus
        {
            if (parentNode != null)
            {
                foreach (TreeListNode itemNode in parentNode.Nodes)
                {
                    if (itemNode.Tag is T itemTag)
                    {
                        if (SetTreeNodeFocus(itemNode))
                        {
                            return itemTag.SetItemFocus(searchResult);
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Requests focus, and gives the TreeList keyboard focus only when the request was
        /// accepted. Returns whether the node ended up focused, which is false for nodes that
        /// TreeList_BeforeFocusNode refuses.
        /// </summary>
        private bool SetTreeNodeFocus(TreeListNode node)
        {
            SetCurrentNode(node);

            if (node.Focused)
            {
                m_view.TreeList.Select();
            }

            return node.Focused;
        }

        /// <summary>
        /// Subscribes only when the site provides an ILinkClickService; otherwise link clicks are
        /// not handled here.
        /// </summary>
        private void Control_Load(object sender, EventArgs e)
        {
            // Get the LinkClickService if it's available.
            ILinkClickService linkClickService = (ILinkClickService)m_view.Control.Site.GetService(typeof(ILinkClickService));
            if (linkClickService != null)
            {
                linkClickService.LinkClicked += new EventHandler<LinkClickedEventArgs>(linkClickService_LinkClicked);
            }
        }

        private void DummyFunction(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the first direct child whose ImageIndex equals index, or null for a null
        /// collection or no match. SwitchToGroupItem calls it with fixed image indexes.
        /// </summary>
        private static TreeListNode FindRuleItemNode(TreeListNodes nodes, int index)
        {
            if (nodes != null)
                foreach (TreeListNode node in nodes)
                    if (node.ImageIndex == index)
                        return node;

            return null;
        }

        /// <summary>
        /// True when the parent's tag is a RuleCollectionsViewController; root nodes return false.
        /// </summary>
        private static bool IsRuleCollectionsNode(TreeListNode node)
        {
            if (node.ParentNode?.Tag is RuleCollectionsViewController)
                return true;

            return false;
        }

        /// <summary>
        /// Checks the tag against the categories in order and returns the first match. A null or
        /// unrecognised tag counts as General, which IsNodeEnabled always treats as enabled.
        /// </summary>
        private static TreeNodeType TreeNodeTypeFromNode(TreeListNode node)
        {
            var tag = node.Tag;
            if (tag is AMConfigurationSettingsExecutableControlViewController ||
                tag is AMConfigurationExecutableControlViewController ||
                tag is ExecutableControlMessageSettingsController)
                return TreeNodeType.ApplicationAccessControl;

            if (tag is AMBrowserControlDataViewController)
                return TreeNodeType.BrowserControl;

            if (tag is AMConfigurationSettingsUserRightsViewController ||
                tag is AMURMDataViewController ||
                tag is PrivilegeManagementMessageSettingsController)
                return TreeNodeType.URM;

            if (tag is AMConfigurationSettingsEventSelectionViewController ||
                tag is AMConfigurationSettingsEventFilteringViewController)
                return TreeNodeType.Events;

            if (tag is RuleCollectionsViewController ||
                tag is AMConfigIndividualAppGroupDataViewController)
                return TreeNodeType.RuleCollections;

            return TreeNodeType.General;
        }

        private bool IsNodeEnabled(TreeListNode node)
        {
            return IsNodeEnabled(TreeNodeTypeFromNode(node));
        }

        /// <summary>
        /// ApplicationAccessControl, URM and BrowserControl follow their DefaultRules flags. Events
        /// are enabled when any one of the three auditing outputs is on. RuleCollections and
        /// General are always enabled. The flag-based cases require Data to have been set.
        /// </summary>
        private bool IsNodeEnabled(TreeNodeType nodeType)
        {
            var enabled = true;
            switch (nodeType)
            {
                case TreeNodeType.ApplicationAccessControl:
                    enabled = m_config.DefaultRules.ApplicationAccessEnabled;
                    break;
                case TreeNodeType.URM:
                    enabled = m_config.DefaultRules.URMEnabled;
                    break;
                case TreeNodeType.BrowserControl:
                    enabled = m_config.DefaultRules.URLRedirectionEnabled;
                    break;
                case TreeNodeType.Events:
                    enabled = auditingConfiguration.SendCentrally ||
                              auditingConfiguration.SendToEventLog ||
                              auditingConfiguration.SendToFileLog;
                    break;
                default:
                    break;
            }
            return enabled;
        }

        //only allow items under the same kind of node to be sorted
        private static bool IsNodeSortable(object selectedNodeType, object parentNodeType)
        {
            if ((selectedNodeType is RuleCollectionsViewController && parentNodeType is RuleCollectionsViewController)
                || (selectedNodeType is AMConfigURMPolicyController && parentNodeType is AMConfigURMPolicyController)
                || (selectedNodeType is AMConfigGroupDataViewController && parentNodeType is AMConfigGroupDataViewController)
                || (selectedNodeType is AMConfigUserDataViewController && parentNodeType is AMConfigUserDataViewController)
                || (selectedNodeType is AMConfigDeviceDataViewController && parentNodeType is AMConfigDeviceDataViewController)
                || (selectedNodeType is AMConfigCustomDataViewController && parentNodeType is AMConfigCustomDataViewController)
                || (selectedNodeType is AMConfigScriptedDataViewController && parentNodeType is AMConfigScriptedDataViewController)
                || (selectedNodeType is AMConfigProcessRuleDataViewController && parentNodeType is AMConfigProcessRuleDataViewController))
                return true;

            return false;
        }

        /// <summary>
        /// Returns true if the node supplied represents the
        /// AMConfigAllRulesViewController
        /// </summary>
        private static bool IsRuleNode(TreeListNode node)
        {
            if (node.ParentNode != null && node.ParentNode.ParentNode != null)
                if (node.ParentNode.ParentNode.Tag is AMConfigAllRulesViewController)
                    return true;

            return false;
        }

        /// <summary>
        /// Rule links focus a child of the currently focused node, identified by image index, and
        /// do nothing if that child is absent. The remaining links focus fixed nodes. Unknown link
        /// types are ignored, and a Win32Exception raised here is caught and discarded.
        /// </summary>
        void linkClickService_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                switch (e.LinkItemType)
                {
                    case LinkItemType.RuleCollectionsRoot:
                        this.View.TreeList.FocusedNode = ruleCollectionsRootNode;
                        break;
                    case LinkItemType.RuleManageExecutableControl:
                        SwitchToGroupItem(this.View.TreeList.FocusedNode.Nodes, 6);
                        break;
                    case LinkItemType.RuleManageTrustedVendors:
                        SwitchToGroupItem(this.View.TreeList.FocusedNode.Nodes, 7);
                        break;
                    case LinkItemType.RuleManageURMItems:
                        SwitchToGroupItem(this.View.TreeList.FocusedNode.Nodes, 11);
                        break;
                    case LinkItemType.RuleBrowserControl:
                        SwitchToGroupItem(this.View.TreeList.FocusedNode.Nodes, 14);
                        break;
                    case LinkItemType.LibraryManageUserRights:
                        this.View.TreeList.FocusedNode = urmRoot;
                        break;
                    default:
                        break;
                }
            }
            catch (Win32Exception)
            {
            }
        }

        /// <summary>
        /// Untagged nodes and invalid arguments fall back to default drawing. Enabled icons are
        /// drawn at 16x16; disabled ones are drawn as a 16x16 thumbnail through DrawGrayscaleImage.
        /// Setting Handled stops the default icon from being drawn on top.
        /// </summary>
        private void TreeList_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            if (sender == null)
                return;

            if (e?.Node == null)
                return;

            if (!(sender is TreeList))
                return;

            if (e.Node.Tag == null)
                return;

            var img = scopeImageList.Images[e.Node.ImageIndex];
            if (IsNodeEnabled(e.Node))
                e.Cache.DrawImage(img, new Rectangle(e.Bounds.X, e.Bounds.Y, 16, 16));
            else
            {
                // GetThumbnailImage needs an abort callback; returning false never aborts.
                var bitmap = img.GetThumbnailImage(16, 16, () => false, IntPtr.Zero);
                DrawGrayscaleImage.Draw(e.Cache, bitmap, e.Bounds.X, e.Bounds.Y);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Passes this controller, whose IHelpTopicSource.Topic supplies the topic of the focused
        /// node's tag.
        /// </summary>
        private void ShowContextSensitiveHelp()
        {
            HelpLinkResolver.Launch(this);
        }

        private void SwitchToGroupItem(TreeListNodes nodes, int index)
        {
            TreeListNode node = FindRuleItemNode(nodes, index);
            if (node != null)
                this.View.TreeList.FocusedNode = node;
        }

        /// <summary>
        /// Handles only "Policy" entries whose initiating source is exactly URMPolicyReference;
        /// subclasses fail the GetType comparison. Two specific context strings are replaced by
        /// localised phrases in both Context and PrettifiedContext, and all other contexts are left
        /// unchanged.
        /// </summary>
        private void TransactionManager_TranslateUndoRedoDescription(object sender, TranslateUndoRedoDescriptionArgs args)
        {
            // Translate the built-in privilege groups to their pretty names
            if (args.Entity == "Policy" && args.TransactionRecord.InitiatingEvent.Source.GetType() == typeof(URMPolicyReference))
            {
                if (args.Context == "516A5D5B-685C-49C3-A4FC-3A54BF6CC392\\BUILTINADMIN")
                {
                    var phrase = Phrase.BuiltinElevate;
                    args.Context = (string)phrase;
                    args.PrettifiedContext = (string)phrase;
                }
                else if (args.Context == "516A5D5B-685C-49C3-A4FC-3A54BF6CC392\\BUILTINADMINRESTRICT")
                {
                    var phrase = Phrase.BuiltinRestrict;
                    args.Context = (string)phrase;
                    args.PrettifiedContext = (string)phrase;
                }
            }
        }

        /// <summary>
        /// Caches the tag for the help topic; it becomes null when no node is focused.
        /// </summary>
        private void TreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            selectedNodeTag = e?.Node?.Tag;
        }

        /// <summary>
        /// Asks the active controller whether it can be left; with no active controller there is
        /// nothing to block, so the answer is true.
        /// </summary>
        public bool CanLeaveCurrentView()
        {
            //  if m_activeController is null then there is nothing to leave
            return m_activeController?.OnLeaveView() ?? true;
        }

        /// <summary>
        /// Handles the node being clicked
        /// </summary>
        void TreeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            // Reset on every focus attempt so that a flag from an earlier refused click does not
            // block later editing.
            _treeIgnoreNextInlineEditRequest = false;
            if (e.Node != null)
            {
                // Both checks run independently: a node can be refused here with the error box
                // shown, and then be refused again below for being disabled.
                if (!CanLeaveCurrentView())
                {
                    // If we can't leave the current view then the node click has to be negated.
                    e.CanFocus = false;
                    m_view.ShowMessageBox((string)Phrase.ErrorInViewText,
                        (string)Phrase.ErrorInViewCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Disabled nodes cannot take focus. The ignore flag is set only while the left
                // button is down, so keyboard focus attempts do not set it.
                if (!IsNodeEnabled(e.Node))
                {
                    e.CanFocus = false;
                    // Flag to ignore inline edit request so that InplaceEdit doesn't start
                    if (System.Windows.Forms.Control.MouseButtons.HasFlag(MouseButtons.Left))
                    {
                        _treeIgnoreNextInlineEditRequest = !e.CanFocus;
                    }
                }
            }
        }

        private void TreeList_CalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
        {
            if (e.Node == null)
                return;

            _ = e.Node.Tag;
        }

        /// <summary>
        /// Saves the tree's default comparison, then sets the result to 0 so that siblings compare
        /// as equal unless sorting is allowed. When the focused tag is
        /// AMConfigAllRulesViewController, any rule or rule-collection node keeps its default
        /// order. Otherwise the focused tag and Node1's parent tag must pass IsNodeSortable.
        /// </summary>
        private void TreeList_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            int result = e.Result;

            /* If the compare result is left unchanged, the given nodes
             * will be compared in the column's Tag. */
            e.Result = 0;

            // Only compare Rule nodes or Rule Collection Nodes
            if (IsRuleNode(e.Node1) || IsRuleCollectionsNode(e.Node1))
            {
                //Check to see which kind of node is selected
                object selectedNodeType = (sender as TreeList)?.FocusedNode.Tag;
                if (selectedNodeType != null)
                {
                    if ((selectedNodeType is AMConfigAllRulesViewController))
                    {
                        e.Result = result;
                        return;
                    }

                    var parentNodeType = e.Node1.ParentNode.Tag;
                    if (IsNodeSortable(selectedNodeType, parentNodeType))
                    {
                        e.Result = result;
                    }
                }
            }
        }

        /// <summary>
        /// Focus takes precedence over the disabled state: a focused node gets the highlight fill
        /// and highlight text, a disabled one gets the skin's disabled text colour, and all others
        /// get the window text colour. The text is drawn at the cell's top-left corner, and Handled
        /// suppresses the default cell drawing.
        /// </summary>
        private void TreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Node == null)
                return;

            var skin = CommonSkins.GetSkin(this.View.TreeList.LookAndFeel);

            // Highlight the focused cell
            if (e.Node.Focused)
            {
                using (SolidBrush hb = new SolidBrush(skin.Colors.GetColor(CommonColors.Highlight)))
                {
                    e.Cache.FillRectangle(hb, e.Bounds);
                }
            }

            // Draw the cell text
            var textColor = skin.Colors.GetColor(CommonColors.WindowText);
            if (e.Node.Focused)
                textColor = skin.Colors.GetColor(CommonColors.HighlightText);
            else if (!IsNodeEnabled(e.Node))
                textColor = skin.Colors[CommonColors.DisabledText];
            using (SolidBrush brush = new SolidBrush(textColor))
            {
                e.Cache.DrawString(e.CellText, this.View.TreeList.Font, brush, new Point(e.Bounds.X, e.Bounds.Y));
            }
            e.Handled = true;
        }

        /// <summary>
        /// Keyboard navigation is delegated to the helper, which receives IsNodeEnabled as its
        /// predicate, so it uses the same enabled rules as focus and drawing.
        /// </summary>
        private void TreeList_KeyDown(object sender, KeyEventArgs e)
        {
            UIFramework.TreeListHelper.TreeNavigateByKeyboard(e, sender as TreeList, IsNodeEnabled);
        }

        #endregion
    }
}
