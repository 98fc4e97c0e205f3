/*
 * Handles the navigation tree's input and editing events and builds the tree's fixed nodes and
 * images. Key, mouse and help handlers open context menus, expand or collapse whole branches, show
 * help or show notices for disabled features. Inline renames run through
 * TreeList_ValidatingEditor, which checks the text and then calls HandleRenameRule to apply the
 * name to the rule, group or policy object behind the selected node. AddRow ties every tree node
 * to its backing object in m_nodeDataDictionary, and the rename and selection code looks objects
 * up there. InitializeScopeImageList has to run before AddStaticNodes, because the image numbers
 * given to AddRow are positions in that image list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AMConsole.Help;
using AppControl.EventDefinitions;
using AM;
using AM.Dialogs;
using AM.Language;
using AM.Utilities;
using ValroTro.Aom.Generic;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using UIFramework.Attributes;
using UIFramework.Controllers;
using UIFramework.Help;
using UIFramework.Interfaces;
using AMConsole.NavBars;

namespace AMConsole.Controllers
{
    public sealed partial class AMNavBarController : ContextBaseController, INavBarViewController, IDisposable, IHelpTopicSource
    {
        private void TreeList_KeyUp(object sender, KeyEventArgs e)
        {
                // The Apps (context menu) key opens the same context menu as a right-click, so the
                // menu can be reached from the keyboard.
                if (e.KeyCode == Keys.Apps)
                {
                    var node = m_view.TreeList.FocusedNode;
                    if (node == null) return;
                    // Gets the focused row's on-screen layout. Without it there is no position for
                    // the menu, so nothing is shown.
                    var info = m_view.TreeList.ViewInfo.RowsInfo[node];
                    if (info == null) return;
                    // Uses the centre of the row's bounds as the menu position. For example,
                    // bounds with Left 0, Right 200, Top 40 and Bottom 58 give the point (100,
                    // 49).
                    var pt = new Point((info.Bounds.Left + info.Bounds.Right) / 2,
                                       (info.Bounds.Top + info.Bounds.Bottom) / 2);
                    ShowContextMenu(pt.X, pt.Y);
                    // Marks the key as handled so it is not processed again after the menu opens.
                    e.Handled = true;
                }
            
        }

        private void TreeList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu opens at the click position in tree coordinates. Which node it applies
                // to is decided inside ShowContextMenu.
                ShowContextMenu(e.X, e.Y);
            }
        }

        private void TreeList_MouseUp(object sender, MouseEventArgs e)
        {
        
            // Every mouse-up action is skipped while the current view refuses to be left, so
            // clicks cannot change the tree under a view that is blocking navigation.
            if (!CanLeaveCurrentView()) return;
            // Tests for an exact match with Keys.Control, so Ctrl+Shift or Ctrl+Alt clicks take
            // the else branch rather than toggling the branch.
            if (e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.Control)
            {
                // Reads the current cursor position, not e.Location, and converts it to tree
                // client coordinates for the hit test.
                var point = m_view.TreeList.PointToClient(Control.MousePosition);
                var hitInfo = m_view.TreeList.CalcHitInfo(point);
                // Only a click on a cell toggles the branch. Clicks on expand buttons, indicators
                // or empty space are ignored here.
                if (hitInfo.HitInfoType == HitInfoType.Cell)
                {
                    var node = hitInfo.Node;
                    if (node.Expanded)
                    {
                        // An expanded node is collapsed together with every descendant by running
                        // a collapse-all operation over it through the nodes iterator.
                        m_view.TreeList.NodesIterator.DoOperation(new TreeListNodeCollapseAll(node));
                    }
                    else
                    {
                        // A collapsed node is expanded together with all of its descendants, so
                        // Ctrl+click switches a whole subtree between fully open and fully closed.
                        node.ExpandAll();
                    }
                }
            }
            else
            {
                if (e.Button == MouseButtons.Left)
                {
                    var hitInfo = m_view.TreeList.CalcHitInfo(e.Location);
                    if (hitInfo.Node != null)
                    {
                        // A plain left click on any node may show a notice if that node belongs to
                        // a disabled feature. Clicks that hit no node do nothing.
                        DisplayFeatureDisabledNoticeIfRequired(hitInfo.Node);
                    }
                }
            }
        }
        private void TreeList_Refit(object sender, NodeEventArgs e)
        {
            // Resizes each column to fit its content, so that expanding a node or changing a value
            // does not leave text cut off.
            for (var i = 0; i < m_view.TreeList.Columns.Count; i++)
            {
                m_view.TreeList.Columns[i].BestFit();
            }
        }

        private void TreeList_Refit_Wrapper(object sender, CellValueChangedEventArgs e)
        {
            // Adapts the cell-changed event to the refit handler. Null arguments are passed
            // because the refit handler ignores them.
            TreeList_Refit(null, null);
        }

        private void TreeList_ValidateNode(object sender, ValidateNodeEventArgs e)
        {
        }

        /// <summary>
        /// Checks the text typed into an inline node editor and then applies it as the new name of
        /// the object behind the selected node. A failure sets e.Valid to false with an error text,
        /// so the editor stays open.
        /// </summary>
        private void TreeList_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            var groupNameLength = Settings.MAX_RULE_LENGTH;
            var disallowedCharacters = new[] {'"'};
            // The value is trimmed and written back, so the name that gets checked and stored has
            // no leading or trailing spaces. A value of only spaces becomes empty and fails the
            // next check.
            var value = e.Value.ToString();
            value = value.Trim();
            e.Value = value;

            if (string.IsNullOrEmpty(value))
            {
                e.ErrorText = Phrase.EmptyLibraryGroupNameError;
                e.Valid = false;
                return;
            }

            // The length limit comes from Settings.MAX_RULE_LENGTH and is not applied when the
            // active view is the individual group or individual user view.
            if (value.Length > groupNameLength && !(m_activeController is AMConfigIndividualGroupDataViewController) && !(m_activeController is AMConfigIndividualUserDataViewController))
            {
                e.ErrorText = Phrase.GroupDescriptionTooLong(groupNameLength.ToString(CultureInfo.CurrentCulture));
                e.Valid = false;
                return;
            }

            // The double quote is the only character in the disallowed set.
            if (-1 != value.IndexOfAny(disallowedCharacters))
            {
                e.ErrorText = Phrase.InvalidCharactersInRuleName;
                e.Valid = false;
                return;
            }

            try
            {
                // Raises the tree-editing flag before any rename is applied.
                _treeEditing = true;

                // Each rule-type view takes the same path: HandleRenameRule changes the backing
                // object, then the view's banner is updated with the new name. A duplicate name
                // throws before the banner is touched.
                if (m_activeController is AMConfigIndividualDeviceDataViewController)
                {
                    HandleRenameRule(value);

                    (m_activeController as AMConfigIndividualDeviceDataViewController)?.UpdateBanner(value);
                }
                else if (m_activeController is AMConfigIndividualCustomDataViewController)
                {
                    HandleRenameRule(value);

                    (m_activeController as AMConfigIndividualCustomDataViewController)?.UpdateBanner(value);
                }
                else if (m_activeController is AMConfigIndividualScriptedDataViewController)
                {
                    HandleRenameRule(value);

                    (m_activeController as AMConfigIndividualScriptedDataViewController)?.UpdateBanner(value);
                }
                if (m_activeController is AMConfigIndividualProcessRuleDataViewController)
                {
                    HandleRenameRule(value);

                    (m_activeController as AMConfigIndividualProcessRuleDataViewController)?.UpdateBanner(value);
                }

                if (m_activeController is AMConfigIndividualAppGroupDataViewController)
                {
                    HandleRenameRule(value);

                    (m_activeController as AMConfigIndividualAppGroupDataViewController)?.UpdateBanner(value);
                }

                if (m_activeController is AMConfigIndividualURMDataViewController)
                {
                    HandleRenameRule(value);

                    (m_activeController as AMConfigIndividualURMDataViewController)?.UpdateBanner(value);
                }

                // Reached only when no rename threw, including when the active view is none of the
                // listed types and nothing was renamed.
                e.Valid = true;
            }
            catch (DuplicateRuleNameException)
            {
                // Duplicate names, whether found by the pre-check or by the data layer, are
                // reported here. App-group views get the library-group message and all other views
                // get the rule message.
                e.Valid = false;
                if (m_activeController is AMConfigIndividualAppGroupDataViewController)
                {
                    e.ErrorText = Phrase.DuplicateLibraryGroupNameError;
                }
                else
                {
                    e.ErrorText = Phrase.DuplicateRuleNameError;
                }
            }
        }

        private void view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowContextSensitiveHelp();
            // Setting Handled stops the help request from going on to parent controls after
            // context-sensitive help has been shown.
            hlpevent.Handled = true;
        }

        private void DisplayFeatureDisabledNoticeIfRequired(TreeListNode treeListNode)
        {
            var treeNodeType = TreeNodeTypeFromNode(treeListNode);
            // Only nodes whose feature is disabled go on to the message lookup.
            if (!IsNodeEnabled(treeNodeType))
            {
                string mesg;

                // Only four node types have a notice text. A disabled node of any other type
                // returns without showing a message.
                switch (treeNodeType)
                {
                    case TreeNodeType.ApplicationAccessControl:
                        mesg = Phrase.FeatureDisabledDialogTextExecutableControl;
                        break;
                    case TreeNodeType.URM:
                        mesg = Phrase.FeatureDisabledDialogTextPrivilegeManagement;
                        break;
                    case TreeNodeType.BrowserControl:
                        mesg = Phrase.FeatureDisabledDialogTextBrowserControl;
                        break;
                    case TreeNodeType.Events:
                        mesg = Phrase.DisabledDialogTextEvents;
                        break;
                    default:
                        return;
                }

                // Shows an information box that has the view as its owner, so it appears modal
                // over the console window.
                XtraMessageBox.Show(m_view, mesg, (string)Phrase.FeatureDisabledDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void AuditingConfiguration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to any of the three event-output properties repaints the tree so node
            // states are shown again. Other property names are ignored.
            switch (e.PropertyName)
            {
                case "SendCentrally":
                case "SendToEventLog":
                case "SendToFileLog":
                    m_view.TreeList.Refresh();
                    break;
            }
        }

        private void ConfigurationDefaultRules_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to any of the four feature-enable properties repaints the tree. These
            // property names are matched as literal strings.
            switch (e.PropertyName)
            {
                case "ApplicationAccessEnabled":
                case "URMEnabled":
                case "ANACEnabled":
                case "URLRedirectionEnabled":
                    m_view.TreeList.Refresh();
                    break;
            }
        }

        /// <summary>
        /// Renames the object behind the first selected node after checking for a name clash among
        /// its siblings. The selected node must have a parent whose backing object is the matching
        /// rule dictionary, or the configuration for groups and policies.
        /// </summary>
        private void HandleRenameRule(string newName)
        {
            var selectedRule = m_view.TreeList.Selection[0];

            var selectedObject = m_nodeDataDictionary[selectedRule];
            var parentObject = m_nodeDataDictionary[selectedRule.ParentNode];
            // For application groups and privilege policies the parent node's object is the
            // configuration, and their collections are read from it. For other types this cast is
            // not used.
            var config = parentObject as AM.Configuration;

            var foundit = false;
            var startPosition = 0;
            var endPosition = 0;
            // Finds the selected node's position among its siblings. Because the counter still
            // increments after the match, the match index is copied into endPosition; if there is
            // no match, endPosition stays 0.
            for (; !foundit && startPosition < selectedRule.ParentNode.Nodes.Count; startPosition++)
            {
                foundit = selectedRule == selectedRule.ParentNode.Nodes[startPosition];
                if (foundit)
                {
                    endPosition = startPosition;
                }
            }

            try
            {
                if (selectedObject is ScriptedRule)
                {
                    var dictionary = (ScriptedRuleDictionary) parentObject;
                    // Looks up the array position of the rule whose name equals the node's current
                    // text (the name before the rename).
                    var index = GetIndexOfRule(selectedRule.GetDisplayText(0), dictionary.ArrayView);
                    // The rename goes ahead if no rule has the new name, or if the node's sibling
                    // position equals that rule's array position. For example, a node third among
                    // its siblings (endPosition 2) whose old name is at index 2 may take a name
                    // that already exists; otherwise a duplicate exception is thrown.
                    if (!dictionary.Exists(newName) || endPosition == index)
                    {
                        ((ScriptedRule) selectedObject).Name = newName;
                    }
                    else
                    {
                        throw new DuplicateRuleNameException("A rule with that name already exists");
                    }
                }
                else if (selectedObject is DeviceRule)
                {
                    // Device rules use the same position-based duplicate check against the device
                    // rule dictionary.
                    var dictionary = (DeviceRuleDictionary) parentObject;
                    var index = GetIndexOfRule(selectedRule.GetDisplayText(0), dictionary.ArrayView);
                    if (!dictionary.Exists(newName) || endPosition == index)
                    {
                        ((DeviceRule) selectedObject).Name = newName;
                    }
                    else
                    {
                        throw new DuplicateRuleNameException("A rule with that name already exists");
                    }
                }
                else if (selectedObject is CustomRule)
                {
                    // Custom rules follow the same check against the custom rule dictionary.
                    var dictionary = (CustomRuleDictionary) parentObject;
                    var index = GetIndexOfRule(selectedRule.GetDisplayText(0), dictionary.ArrayView);
                    if (!dictionary.Exists(newName) || endPosition == index)
                    {
                        ((CustomRule) selectedObject).Name = newName;
                    }
                    else
                    {
                        throw new DuplicateRuleNameException("A rule with that name already exists");
                    }
                }
                else if (selectedObject is ProcessRule)
                {
                    // Process rules follow the same check against the process rule dictionary.
                    var dictionary = (ProcessRuleDictionary) parentObject;
                    var index = GetIndexOfRule(selectedRule.GetDisplayText(0), dictionary.ArrayView);
                    if (!dictionary.Exists(newName) || endPosition == index)
                    {
                        ((ProcessRule) selectedObject).Name = newName;
                    }
                    else
                    {
                        throw new DuplicateRuleNameException("A rule with that name already exists");
                    }
                }
                else if (selectedObject is ApplicationGroup)
                {
                    var dictionary = config.ApplicationGroups;
                    // Groups are located and renamed by Path, not Name, so the index lookup
                    // compares Path values.
                    var index = GetIndexOfGroup(selectedRule.GetDisplayText(0), dictionary.ArrayView);
                    if (!dictionary.Exists(newName) || endPosition == index)
                    {
                        ((ApplicationGroup) selectedObject).Path = newName;
                    }
                    else
                    {
                        throw new DuplicateRuleNameException("A group with that name already exists");
                    }
                }
                else if (selectedObject is URMPolicy)
                {
                    var dictionary = config.URMPolicies;
                    // Privilege policies are located by Name in the configuration's policy
                    // collection.
                    var index = GetIndexOfPolicy(selectedRule.GetDisplayText(0), dictionary.ArrayView);
                    if (!dictionary.Exists(newName) || endPosition == index)
                    {
                        ((URMPolicy) selectedObject).Name = newName;
                    }
                    else
                    {
                        throw new DuplicateRuleNameException("A group with that name already exists");
                    }
                }
            }
            catch (ValroTro.Aom.AomMapClashingKeyException exp)
            {
                // A key clash raised by the data layer while setting the name is turned into the
                // same duplicate exception, with the original kept as the inner exception, so the
                // validator handles both cases in one place.
                throw new DuplicateRuleNameException("A rule with that name already exists", exp);
            }
        }

        /// <summary>
        /// Linear search that returns the index of the first rule whose Name equals the given text,
        /// using a case-sensitive ordinal comparison, or -1 if there is none or the array is empty.
        /// </summary>
        private static int GetIndexOfRule<T>(string ruleName, AomArray<T> rules) where T : Rule
        {
            var startPosition = 0;
            var foundit = false;
            var index = -1;
            for (; !foundit && startPosition < rules.Count; startPosition++)
            {
                foundit = rules.GetAt(startPosition).Name.Equals(ruleName);
                if (foundit)
                {
                    index = startPosition;
                }
            }
            return index;
        }

        /// <summary>
        /// These typed overloads fix T for each rule array type and send the call to the generic
        /// search.
        /// </summary>
        private static int GetIndexOfRule(string ruleName, AomArray<ScriptedRule> rules)
        {
            return GetIndexOfRule<ScriptedRule>(ruleName, rules);
        }

        private static int GetIndexOfRule(string ruleName, AomArray<DeviceRule> rules)
        {
            return GetIndexOfRule<DeviceRule>(ruleName, rules);
        }

        private static int GetIndexOfRule(string ruleName, AomArray<CustomRule> rules)
        {
            return GetIndexOfRule<CustomRule>(ruleName, rules);
        }

        private static int GetIndexOfRule(string ruleName, AomArray<ProcessRule> rules)
        {
            return GetIndexOfRule<ProcessRule>(ruleName, rules);
        }

        /// <summary>
        /// Same first-match search as the rule version, over privilege policies by Name. Returns -1
        /// when no policy matches.
        /// </summary>
        private static int GetIndexOfPolicy(string policyName, AomArray<URMPolicy> policies)
        {
            var startPosition = 0;
            var foundit = false;
            var index = -1;
            for (; !foundit && startPosition < policies.Count; startPosition++)
            {
                foundit = policies.GetAt(startPosition).Name.Equals(policyName);
                if (foundit)
                {
                    index = startPosition;
                }
            }
            return index;
        }
        /// <summary>
        /// First-match search on the Path property instead of Name. Returns -1 when no item
        /// matches.
        /// </summary>
        private static int GetIndexOfGroup<T>(string groupName, AomArray<T> groups) where T : RuleItem
        {
            var startPosition = 0;
            var foundit = false;
            var index = -1;
            for (; !foundit && startPosition < groups.Count; startPosition++)
            {
                foundit = groups.GetAt(startPosition).Path.Equals(groupName);
                if (foundit)
                {
                    index = startPosition;
                }
            }
            return index;
        }

        private void TreeList_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (m_view.TreeList.FocusedNode != null)
            {
                // A one-time flag: the next request to open the editor is cancelled and the flag
                // is cleared, so the request after that is handled normally.
                if (_treeIgnoreNextInlineEditRequest)
                {
                    _treeIgnoreNextInlineEditRequest = false;
                    e.Cancel = true;
                    return;
                }

                // Reads the node's Editable column, filled in by AddRow. A false or null value
                // cancels the editor, because Convert.ToBoolean returns false for null.
                if (!Convert.ToBoolean(m_view.TreeList.FocusedNode["Editable"], CultureInfo.InvariantCulture))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Builds the 16x16, 32-bit image list used for tree nodes. Each image's index is its
        /// position in add order, 0 to 19, and the values cast from ConfigNavBarImages in AddRow
        /// point to these positions, so the order of these adds must stay in step with that enum.
        /// </summary>
        private void InitializeScopeImageList()
        {
            this.scopeImageList = new ImageList();
            this.scopeImageList.ColorDepth = ColorDepth.Depth32Bit;
            this.scopeImageList.ImageSize = new Size(16, 16);

            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_AllRules_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_custom_rules_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_device_rules_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_groupRule_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_scripted_rules_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_User_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_ExecutableControl_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_trusted_vendors_16);
            // This entry is an icon resource, sized to 16x16 before it is added so it matches the
            // other images.
            this.scopeImageList.Images.Add(new Icon(AMConsole.Properties.Resources.applicationManager, 16, 16));
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_process_rule_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_UserRights_Library_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_PrivilegeManagement_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_AppGroup_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_AppGroup_Individual_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_BrowserControl_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_ConfigSettings_16);
            // Executable-control and privilege images are added a second time, at positions 16 and
            // 17, so these positions can be used separately from positions 6 and 11.
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_ExecutableControl_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_PrivilegeManagement_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_EventOptions_16);
            this.scopeImageList.Images.Add(AMConsole.Properties.Resources.Active_message_settings_16);

            this.m_view.TreeList.SelectImageList = this.scopeImageList;
        }

        /// <summary>
        /// Adds the fixed top-level nodes in display order: privilege policies if enabled,
        /// configuration settings with their child pages, rule collections if enabled, then the
        /// rules root. Each node's controller is also added to _nodeControllers.
        /// </summary>
        private void AddStaticNodes()
        {
            if (FeatureVisibility.UserPrivilegePoliciesNodeEnabled)
            {
                var urmNode = new AMConfigURMPolicyController(this);
                _nodeControllers.Add(urmNode);
                var nodeName = m_language.GetString("UserRightsNodeName");
                urmRoot = AddRow(null, nodeName, m_config, false, true, urmNode, ConfigNavBarImages.PrivilegePolicyLibrary);
            }
            else
            {
                // When the feature is off, urmRoot gets a new node that is never added to the
                // tree, so the field is not null but nothing is shown.
                urmRoot = new TreeListNode();
            }

            //  add the configuration settings node.                
            var mainConfigNode = new AMConfigurationSettingsViewController(this);
            _nodeControllers.Add(mainConfigNode);
            var nodeName1 = AMConsole.Properties.Resources.ConfigurationSettingsNodeName;
            m_configurationRoot = AddRow(null, nodeName1, m_config, false, true, mainConfigNode, ConfigNavBarImages.ConfigurationSettings);

            if (FeatureVisibility.ApplicationAccessEnabled)
            {
                var execControlConfigSettings = new AMConfigurationSettingsExecutableControlViewController(this, m_config);
                _nodeControllers.Add(execControlConfigSettings);
                var execControlNodeName = m_language.GetString("SettingsExecutableControlNodeName");
                // Child settings pages get a new object as their data, so each one has its own
                // entry in the node dictionary that no other object matches.
                AddRow(m_configurationRoot, execControlNodeName, new object(), false, true, execControlConfigSettings, ConfigNavBarImages.ConfigurationSettingsExecutableControl);               
            }

            if (FeatureVisibility.URMEnabled)
            {
                var urmConfigSettings = new AMConfigurationSettingsUserRightsViewController(this, m_config);
                _nodeControllers.Add(urmConfigSettings);
                var urmNodeName = m_language.GetString("SettingsUserRightsNodeName");
                AddRow(m_configurationRoot, urmNodeName, new object(), false, true, urmConfigSettings, ConfigNavBarImages.ConfigurationSettingsUserRights);               
            }
            if (FeatureVisibility.EventsEnabled)
            {
                // The event settings node and its two children are only built when events are
                // enabled. Both children go under eventSettingsRootNode.
                var eventSettingsConfigSettings = new AMConfigurationSettingsEventsViewController(this, auditingConfiguration);
                _nodeControllers.Add(eventSettingsConfigSettings);
                eventSettingsRootNode = AddRow(m_configurationRoot, Phrase.SettingsEventsNodeName, new object(), false, true, eventSettingsConfigSettings, ConfigNavBarImages.ConfigurationSettingsEvents);
                var eventSettingsNode = new AMConfigurationSettingsEventSelectionViewController(this, auditingConfiguration);
                _nodeControllers.Add(eventSettingsNode);
                AddRow(eventSettingsRootNode, Phrase.SettingsEventSelectionNodeName, new object(), false, true, eventSettingsNode, ConfigNavBarImages.ConfigurationSettingsEvents);

                var eventFilteringNode = new AMConfigurationSettingsEventFilteringViewController(this, m_config);
                _nodeControllers.Add(eventFilteringNode);
                AddRow(eventSettingsRootNode, Phrase.SettingsEventFilteringNodeName, new object(), false, true, eventFilteringNode, ConfigNavBarImages.ConfigurationSettingsEvents);
            }

            if (FeatureVisibility.RuleCollectionsEnabled)
            {
                //	add the rule collections node.
                var ruleCollectionsNode = new RuleCollectionsViewController(this, m_config);
                _nodeControllers.Add(ruleCollectionsNode);
                var nodeName2 = m_language.GetString("RuleCollectionsNodeName");
                ruleCollectionsRootNode = AddRow(null, nodeName2, m_config, false, true, ruleCollectionsNode, ConfigNavBarImages.RuleCollections);
            }

            if (FeatureVisibility.MessageSettingsEnabled)
            {
                // The message settings branch needs both the configuration and its message
                // settings. If either is null the whole branch is left out, even when the feature
                // is visible.
                if (m_config != null && m_config.MessageSettings != null)
                {
                    //  add the message settings node.
                    var mesgSettings = AMConsole.Properties.Resources.MessageSettingsTitle;
                    
                    var messageSettingsNode = new AMConsole.MessageBoxSettings.Controllers.AMConfigurationSettingsMessageBoxSettingsViewController(this, m_config.MessageSettings);
                    _nodeControllers.Add(messageSettingsNode);
                    messageSettingsRootNode = AddRow(m_configurationRoot, mesgSettings, new object(), false, true, messageSettingsNode, ConfigNavBarImages.ConfigurationSettingsMessageSettings);
                    // Per-feature message pages are added under message settings only for features
                    // that are also enabled.
                    if (FeatureVisibility.ApplicationAccessEnabled)
                    {
                        var execControlRuleCollectionNodeName = m_language.GetString("ExecutableControlRuleCollectionsNodeName");
                        var execControlMessageSettings = new AMConsole.MessageBoxSettings.Controllers.ExecutableControlMessageSettingsController(this, m_config.MessageSettings);
                         _nodeControllers.Add(execControlMessageSettings);
                         AddRow(messageSettingsRootNode, execControlRuleCollectionNodeName, new object(), false, true, execControlMessageSettings, ConfigNavBarImages.ExecutableControl);
                    }

                    if (FeatureVisibility.URMEnabled)
                    {
                        var userRightsRuleCollectionNodeName = m_language.GetString("UserRightsRuleCollectionsNodeName");
                        var userRightsMessageSettings = new AMConsole.MessageBoxSettings.Controllers.PrivilegeManagementMessageSettingsController(this, m_config.MessageSettings);
                        _nodeControllers.Add(userRightsMessageSettings);
                        AddRow(messageSettingsRootNode, userRightsRuleCollectionNodeName, new object(), false, true, userRightsMessageSettings, ConfigNavBarImages.PrivilegeManagement);
                    }                  
                }
            }

            //  Add the all rules node.
            var allRulesNode = new AMConfigAllRulesViewController(this);
            _nodeControllers.Add(allRulesNode);
            var nodeName3 = m_language.GetString("RulesNodeName");
            // The rules root is added last, so it appears at the bottom of the top-level list.
            m_rulesRoot = AddRow(null, nodeName3, m_config, false, true, allRulesNode, ConfigNavBarImages.AllRules);
        }
       
        private DevExpress.XtraTreeList.Nodes.TreeListNode AddRow(TreeListNode parent, string name, object obj, bool editable, bool enabled, object tag)
        {
            // Values are given in column order: name, backing object, Editable, Enabled. The tag
            // holds the node's controller. The node and its object are recorded so rename and
            // selection code can find the object later.
            var node = m_view.TreeList.AppendNode(new[] {name, obj, editable, enabled}, parent, tag);
            m_nodeDataDictionary.Add(node, obj);
            return node;
        }

        private DevExpress.XtraTreeList.Nodes.TreeListNode AddRow(TreeListNode parent, string name, object obj, bool editable, bool enabled, object tag, ConfigNavBarImages imageIndex)
        {
            var node = AddRow(parent, name, obj, editable, enabled, tag);
            // The same image number is used for both normal and selected states, so a node's icon
            // does not change when it is selected.
            node.ImageIndex = (int) imageIndex;
            node.SelectImageIndex = (int)imageIndex;
            return node;
        }

        /// <summary>
        /// Finds the node whose backing object is the same instance as target (reference equality)
        /// and focuses it. Returns false if none matches. After the first match, later entries are
        /// skipped, and the selected node's tag is stored.
        /// </summary>
        public bool SelectParentNodeFor(object target)
        {
            var foundNode = false;
            foreach (var nodeDict in m_nodeDataDictionary)
            {
                // Entries with a null object are skipped, so passing null never selects a node.
                if (nodeDict.Value == null) continue;
                if (foundNode) continue;
                if (nodeDict.Value == target)
                {
                    foundNode = true;
                    SetCurrentNode(nodeDict.Key);
                    m_view.TreeList.Select();
                    selectedNodeTag = m_view.TreeList.Selection[0].Tag;
                }
            }

            return foundNode;
        }

        public override void WireRibbon()
        {
            // Commands and context menus are wired first. The list of ribbon page names is then
            // cleared and filled again, so calling this more than once gives the same fixed set of
            // pages in this order.
            WireNewRuleCommands();
            WireContextMenus();
            Ribbons.Clear();
            Ribbons.Add("generalFeaturesPage");
            Ribbons.Add("rulesPage");
            Ribbons.Add("ruleItemsPage");
            Ribbons.Add("userRightsPage");
            Ribbons.Add("applicationGroupsRibbon");
            Ribbons.Add("editPage");
            Ribbons.Add("managePage");
            Ribbons.Add("helpPage");
            Ribbons.Add("optionsPage");
            Ribbons.Add("browserControlPage");
        }
    }
}
