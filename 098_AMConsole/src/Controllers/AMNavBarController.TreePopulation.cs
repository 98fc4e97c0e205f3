/*
 * Builds the console's navigation tree of rule categories and keeps it in step with the loaded
 * configuration. WireNewRuleCommands registers the ribbon and context-menu commands. PopulateTree
 * clears the tree, disposes the per-category controllers and adds one category node for each
 * enabled rule type, then subscribes to each configuration collection's ListChanged event.
 * PopulateRulesPortionOfTree then fills those category nodes with one node per item, so it must
 * run after PopulateTree. The ListChanged handlers remove, relabel or add item nodes as the
 * collections change, with _treeEditing and NodesToDelete shared between them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

using UIFramework.Ribbons;
using UIFramework.Ribbons.Command;
using UIFramework.Attributes;
using UIFramework.Interfaces;
using UIFramework.Controllers;
using UIFramework.Views;

using AM.Language;
using AM.Controls;
using AM.Dialogs;
using AMConsole.Help;
using AMConsole.Properties;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using Common.Deployment;

using AM;
using AM.ObjectModel;
using AM.Utilities;
using EMActionManager;
using Common.Auditing;
using Resources = AMConsole.Properties.Resources;

namespace AMConsole.Controllers
{
	/// <summary>
	/// AMNavBarController, an action controller for NavBarView
	/// </summary>
    public sealed partial class AMNavBarController : ContextBaseController,
        INavBarViewController,
        IDisposable,
        IHelpTopicSource
    {
        #region Subelement Controller Methods

        /// <summary>
        /// Replaces commandSet with a new set named after the runtime type plus "RibbonCommands".
        /// Each SimpleCommand pairs a bar item name with its click handler. The add-rule commands
        /// are kept in fields, while the two sort commands are locals that stay reachable only
        /// through commandSet.
        /// </summary>
        private void WireNewRuleCommands()
        {
            commandSet = new SimpleCommandSet(GetType().Name + "RibbonCommands");
            this._cmdAddRule = new SimpleCommand("bbiAddRule", On_bbi_AddRule_Click);
            this._cmdAddUserRule = new SimpleCommand("bbiAddUserRule", On_bbi_AddUserRule_Click);
            this._cmdAddGroupRule = new SimpleCommand("bbiAddGroupRule", On_bbi_AddGroupRule_Click);
            this._cmdAddDeviceRule = new SimpleCommand("bbiAddDeviceRule", On_bbi_AddDeviceRule_Click);
            this._cmdAddScriptedRule = new SimpleCommand("bbiAddScriptedRule", On_bbi_AddScriptedRule_Click);
            this._cmdAddCustomRule = new SimpleCommand("bbiAddCustomRule", On_bbi_AddCustomRule_Click);
            this._cmdAddProcessRule = new SimpleCommand("bbiAddProcessRule", On_bbi_AddProcessRule_Click);
            SimpleCommand _cmdSortAscending = new SimpleCommand("bbiSortAscending", On_bbi_SortAscending_Click);
            SimpleCommand _cmdSortDescending = new SimpleCommand("bbiSortDescending", On_bbi_SortDescending_Click);

            this._expandAllNodes = new SimpleCommand("bbiExpandAll", On_bbi_ExpandAll_Click);
            this._collapseAllNodes = new SimpleCommand("bbiCollapseAll", On_bbi_CollapseAll_Click);

            // These context-menu variants carry their own item names but reuse the same handlers
            // as the ribbon add-rule commands, so either entry point runs the same action.
            this.addUserRule = new SimpleCommand("bbiAddUserRuleContext", On_bbi_AddUserRule_Click);
            this.addGroupRule = new SimpleCommand("bbiAddGroupRuleContext", On_bbi_AddGroupRule_Click);
            this.addDeviceRule = new SimpleCommand("bbiAddDeviceRuleContext", On_bbi_AddDeviceRule_Click);
            this.addCustomRule = new SimpleCommand("bbiAddCustomRuleContext", On_bbi_AddCustomRule_Click);
            this.addScriptedRule = new SimpleCommand("bbiAddScriptedRuleContext", On_bbi_AddScriptedRule_Click);
            this.addProcessRule = new SimpleCommand("bbiAddProcessRuleContext", On_bbi_AddProcessRule_Click);

            // Every command must be added to commandSet to be part of the set. Creating a
            // SimpleCommand and storing it in a field does not add it.
            this.commandSet.Add(this._cmdAddUserRule);
            this.commandSet.Add(this._cmdAddGroupRule);
            this.commandSet.Add(this._cmdAddDeviceRule);
            this.commandSet.Add(this._cmdAddScriptedRule);
            this.commandSet.Add(this._cmdAddCustomRule);
            this.commandSet.Add(this._cmdAddProcessRule);
            this.commandSet.Add(this._cmdAddRule);
            this.commandSet.Add(_cmdSortAscending);
            this.commandSet.Add(_cmdSortDescending);
            this.commandSet.Add(_expandAllNodes);
            this.commandSet.Add(_collapseAllNodes);

            // dummy as yet unimplemented commands
            this.commandSet.Add(new SimpleCommand("bciLocalDrivesAccessible", DummyFunction));
            // All of these bci items share the single DummyFunction handler, so invoking any of
            // them has the same effect.
            this.commandSet.Add(new SimpleCommand("bciIgnoreRestrictionsDuringLogon", DummyFunction));
            this.commandSet.Add(new SimpleCommand("bciAllowCmdForBatchFiles", DummyFunction));
            this.commandSet.Add(new SimpleCommand("bciExtractZips", DummyFunction));
            this.commandSet.Add(new SimpleCommand("bciValidateSystemProcesses", DummyFunction));
            this.commandSet.Add(new SimpleCommand("bciValidateMSIs", DummyFunction));
            this.commandSet.Add(new SimpleCommand("bciValidateWSHScripts", DummyFunction));
            this.commandSet.Add(new SimpleCommand("bciValidateRegistryFiles", DummyFunction));

            // context sensitive help
            this.commandSet.Add(new SimpleCommand("bbiContextSensitiveHelp", OnContextSensitiveHelp));
            // The six context-menu add-rule commands go into the same set as their ribbon twins,
            // so one command set serves both the ribbon and the tree's context menu.
            this.commandSet.Add(this.addUserRule);
            this.commandSet.Add(this.addGroupRule);
            this.commandSet.Add(this.addDeviceRule);
            this.commandSet.Add(this.addCustomRule);
            this.commandSet.Add(this.addScriptedRule);
            this.commandSet.Add(this.addProcessRule);
        }


        #endregion

        #region Message Settings

        /// <summary>
        /// Ignores sender and event data and forwards to ShowContextSensitiveHelp, so every source
        /// bound to bbiContextSensitiveHelp shows the same help.
        /// </summary>
        void OnContextSensitiveHelp(object sender, EventArgs e)
        {
            ShowContextSensitiveHelp();
        }

        /// <summary>
        /// General message settings dialog help request handler.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="hlpevent">help request data</param>
        private void messageSettings_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Setting Handled after launching stops WinForms from passing the help request on to
            // parent controls' HelpRequested handlers.
            HelpLinkResolver.Launch("\\AM\\Configuration\\Dialogs\\MessageSettings");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Global message settings dialog help request handler.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="hlpevent">help request data</param>
        private void messageSettingsGlobalAdvancedDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the same help path as the general message settings dialog, so both dialogs
            // lead to one topic.
            HelpLinkResolver.Launch("\\AM\\Configuration\\Dialogs\\MessageSettings");
            hlpevent.Handled = true;
        }

        #endregion

        #region Tree View Population Methods and Helpers

        /// <summary>
        /// Event handler to update display following an undo or redo command.
        /// </summary>
        void TransactionManager_Resumed(object sender)
        {
            // This update was added to ensure the node count in the rules display is updated when a global rule 
            // is added, then undone. (EMFSP-8913)
            m_config.DefaultRules.PropertyChanged += ConfigurationDefaultRules_PropertyChanged;
            // The PropertyChanged handlers are attached before the rebuild. The tree is then
            // rebuilt from the configuration as it stands after the undo or redo and fully
            // expanded.
            auditingConfiguration.PropertyChanged += AuditingConfiguration_PropertyChanged;

            // PopulateTree must run first: it creates userRulesNode, groupRulesNode and the other
            // category nodes that the per-rule nodes added by PopulateRulesPortionOfTree belong
            // to.
            PopulateTree(); 
            PopulateRulesPortionOfTree();
            m_view.TreeList.ExpandAll();
        }

        /// <summary>
        /// Does nothing when no configuration is loaded, leaving the current tree and subscriptions
        /// as they are.
        /// </summary>
        void PopulateTree()
        {
            if (m_config != null)
            {
                // A non-empty tree means an earlier population attached the ListChanged handlers,
                // so they are detached before being attached again below. Removing a handler that
                // was never attached does nothing in C#.
                if (m_view.TreeList.Nodes.Count > 0)
                {
                    DisconnectBindingDelegates();
                }

                // re-add the list items
                //
                // clear existing nodes to avoid duplicating item names
                ClearTree();

                // ClearTree has emptied the tree, so the static nodes are added first. Each
                // category node below is parented to m_rulesRoot.
                AddStaticNodes();
                
                // add the rules
                if (FeatureVisibility.GroupRulesEnabled)
                {
                    AMConfigGroupDataViewController groupController = new AMConfigGroupDataViewController(this);
                    _nodeControllers.Add(groupController);
                    groupRulesNode = AddRow(m_rulesRoot, Resources.GroupName, m_config.GroupRules, false, true, groupController, ConfigNavBarImages.GroupRules);
                    m_config.GroupRules.ArrayView.ListChanged += GroupChanged;
                }
                else
                {
                    // When a rule type is disabled, the field still gets a fresh node that is not
                    // attached to the tree. Handlers that read userRulesNode and its siblings then
                    // find a node instead of null.
                    groupRulesNode = new TreeListNode();
                }
                if (FeatureVisibility.UserRulesEnabled)
                {
                    AMConfigUserDataViewController userController = new AMConfigUserDataViewController(this);
                    _nodeControllers.Add(userController);
                    userRulesNode = AddRow(m_rulesRoot, Resources.UserName, m_config.UserRules, false, true, userController, ConfigNavBarImages.UserRules);
                    m_config.UserRules.ArrayView.ListChanged += UserChanged;
                }
                else
                {
                    userRulesNode = new TreeListNode();
                }

                if (FeatureVisibility.DeviceRulesEnabled)
                {
                    AMConfigDeviceDataViewController deviceController = new AMConfigDeviceDataViewController(this);
                    _nodeControllers.Add(deviceController);
                    deviceRulesNode = AddRow(m_rulesRoot, Resources.DeviceName, m_config.DeviceRules, false, true, deviceController, ConfigNavBarImages.DeviceRules);
                    m_config.DeviceRules.ArrayView.ListChanged += DeviceChanged;
                }
                else
                {
                    deviceRulesNode = new TreeListNode();
                }

                if (FeatureVisibility.CustomRulesEnabled)
                {
                    AMConfigCustomDataViewController customController = new AMConfigCustomDataViewController(this);
                    _nodeControllers.Add(customController);
                    customRulesNode = AddRow(m_rulesRoot, Resources.CustomName, m_config.CustomRules, false, true, customController, ConfigNavBarImages.CustomRules);
                    m_config.CustomRules.ArrayView.ListChanged += CustomChanged;
                }
                else
                {
                    customRulesNode = new TreeListNode();
                }

                if (FeatureVisibility.ScriptedRulesEnabled)
                {
                    AMConfigScriptedDataViewController scriptedController = new AMConfigScriptedDataViewController(this);
                    _nodeControllers.Add(scriptedController);
                    scriptedRulesNode = AddRow(m_rulesRoot, Resources.ScriptedName, m_config.ScriptedRules, false, true, scriptedController, ConfigNavBarImages.ScriptedRules);
                    m_config.ScriptedRules.ArrayView.ListChanged += ScriptedChanged;
                }
                else
                {
                    scriptedRulesNode = new TreeListNode();
                }

                if(FeatureVisibility.ProcessRulesEnabled)
                {
                    AMConfigProcessRuleDataViewController processController = new AMConfigProcessRuleDataViewController(this);
                    _nodeControllers.Add(processController);
                    processRulesNode = AddRow(m_rulesRoot, Resources.ProcessRulesName, m_config.ProcessRules, false, true, processController, ConfigNavBarImages.ProcessRules);
                    m_config.ProcessRules.ArrayView.ListChanged += ProcessChanged;
                }
                else
                {
                    processRulesNode = new TreeListNode();
                }

                // These two subscriptions do not depend on any feature flag, so application groups
                // and URM policies are always tracked.
                m_config.ApplicationGroups.ArrayView.ListChanged += ListChanged_RuleCollections;
                m_config.URMPolicies.ArrayView.ListChanged += ListChanged_URMPolicies;

                // Extract the list of unique custom urls from all of the rules for use in the
                // Browser controls for any rules that specify a custom URL.
                PopulateCustomUrlList();
            }
        }

        /// <summary>
        /// Clears the visible nodes, then the node-to-data lookup, then disposes and forgets the
        /// controllers created by PopulateTree. After this call no category controller from the
        /// previous population remains.
        /// </summary>
        void ClearTree()
        {
            m_view.TreeList.Nodes.Clear();

            m_nodeDataDictionary.Clear();

            // Each controller is disposed before the list is cleared, because clearing alone would
            // drop the references without disposing them.
            this._nodeControllers.ForEach(x => x.Dispose());
            this._nodeControllers.Clear();
        }

        /// <summary>
        /// Extract all of the Custom Urls and add to the Browser Control List
        /// </summary>
        private void ExtractCustomUrls(URLRedirectionDictionary urlDict)
        {
            foreach (URLRedirectionItem item in urlDict)
            {
                if (item.RedirectToCustomUrl)
                {
                    customUrlsBrowserControl.Add(item.CustomRedirectionUrl);
                }
            }
        }

        /// <summary>
        /// Populate the Custom Url list with all of the unique URLs in the current configuration
        /// </summary>
        private void PopulateCustomUrlList()
        {
            foreach (GroupRule rule in m_config.GroupRules)
            {
                ExtractCustomUrls(rule.URLRedirectionURLs);
            }

            foreach (UserRule rule in m_config.UserRules)
            {
                ExtractCustomUrls(rule.URLRedirectionURLs);
            }

            foreach (DeviceRule rule in m_config.DeviceRules)
            {
                ExtractCustomUrls(rule.URLRedirectionURLs);
            }

            foreach (ScriptedRule rule in m_config.ScriptedRules)
            {
                ExtractCustomUrls(rule.URLRedirectionURLs);
            }

            foreach (CustomRule rule in m_config.CustomRules)
            {
                ExtractCustomUrls(rule.URLRedirectionURLs);
            }

        }

        /// <summary>
        /// We do this to prevent changes to the tree being repeatedly loaded and re-populated.
        /// </summary>
        void DisconnectBindingDelegates()
        {
            m_config.UserRules.ArrayView.ListChanged -= UserChanged;
            m_config.GroupRules.ArrayView.ListChanged -= GroupChanged;
            m_config.DeviceRules.ArrayView.ListChanged -= DeviceChanged;
            m_config.CustomRules.ArrayView.ListChanged -= CustomChanged;
            m_config.ScriptedRules.ArrayView.ListChanged -= ScriptedChanged;
            m_config.ProcessRules.ArrayView.ListChanged -= ProcessChanged;
            m_config.ApplicationGroups.ArrayView.ListChanged -= ListChanged_RuleCollections;
            m_config.URMPolicies.ArrayView.ListChanged -= ListChanged_URMPolicies;
        }

        /// <summary>
        /// Adds item nodes for all six rule collections whatever the feature flags are. Rule
        /// collections are added only when RuleCollectionsEnabled is set. URM policies are always
        /// added.
        /// </summary>
        void PopulateRulesPortionOfTree()
        {
            // re-add the list items

            // add the user rules
            foreach (UserRule rule in m_config.UserRules)
            {
                AddNodesForNewRule(rule);
            }

            // add the group rules
            foreach (GroupRule rule in m_config.GroupRules)
            {
                AddNodesForNewRule(rule);
            }

            // add the scripted rules
            foreach (ScriptedRule rule in m_config.ScriptedRules)
            {
                AddNodesForNewRule(rule);
            }

            // add the device rules
            foreach (DeviceRule rule in m_config.DeviceRules)
            {
                AddNodesForNewRule(rule);
            }

            // add the custom rules
            foreach (CustomRule rule in m_config.CustomRules)
            {
                AddNodesForNewRule(rule);
            }

            //add the process rules 
            foreach (ProcessRule rule in m_config.ProcessRules)
            {
                AddNodesForNewRule(rule);
            }

            if (FeatureVisibility.RuleCollectionsEnabled)
            {
                // add the rule collections
                foreach (ApplicationGroup appGroup in m_config.ApplicationGroups)
                {
                    LoadNodesForNewRuleCollection(appGroup);
                }
            }

            // add the URM policies
            foreach (URMPolicy policy in m_config.URMPolicies)
            {
                AddNodesForNewURMPolicy(policy);
            }

        }

        #endregion

        #region AM Configuration Object Event Handlers

        /// <summary>
        /// Handle updating of URM policy list.
        /// </summary>
        private void ListChanged_URMPolicies(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                TreeListNode nodeToFocus = null;

                // remove any deleted nodes
                for (int i = 0; i < this.urmRoot.Nodes.Count; i++)
                {
                    TreeListNode nodeCheck = this.urmRoot.Nodes[i];

                    if (IsPolicyDeletedFromConfigData(nodeCheck.GetDisplayText(0), m_config.URMPolicies))
                    {
                        // nodeToFocus is overwritten on each removal, so the focus lands on the
                        // node that was visible just before the last removed one.
                        nodeToFocus = nodeCheck.PrevVisibleNode;
                        this.urmRoot.Nodes.Remove(nodeCheck);
                    }
                }

                if (nodeToFocus != null)
                {
                    m_view.TreeList.SetFocusedNode(nodeToFocus);

                }
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // e.NewIndex is the changed policy's position in ArrayView, and that policy is
                // then located in the tree by reference.
                AM.URMPolicy changedPolicy = m_config.URMPolicies.ArrayView.GetAt(e.NewIndex);

                TreeListNode changedNode = GetChangedPolicyNode(changedPolicy, this.urmRoot);

                // When no node holds this policy, the method returns here, so neither _treeEditing
                // is reset nor the tree refitted.
                if (changedNode == null) return;

                //Only set the name if it is not in edit mode.
                if (!_treeEditing
                    && !changedPolicy.Name.Equals(
                        changedNode.GetDisplayText(0), StringComparison.CurrentCulture))
                {
                    changedNode.SetValue(0, changedPolicy.Name);
                }

                // The flag is cleared after the first change event, so the next change made
                // elsewhere relabels the node again.
                _treeEditing = false;

            }
            else if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                URMPolicy newPolicy = m_config.URMPolicies.ArrayView.GetAt(e.NewIndex);
                AddNodesForNewURMPolicy(newPolicy);
            }

            this.TreeList_Refit(null, null);
        }

        /// <summary>
        /// Get the Policy node in the tree to update its label
        /// </summary>
        static TreeListNode GetChangedPolicyNode(URMPolicy changedPolicy, TreeListNode policyListNode)
        {
            TreeListNode changedNode = null;

            for (int i = 0; i < policyListNode.Nodes.Count; i++)
            {
                if (policyListNode.Nodes[i].GetValue(1) == changedPolicy)
                {
                    changedNode = policyListNode.Nodes[i];
                    break;
                }
            }

            return changedNode;
        }

        /// <summary>
        /// Mirrors the URM handler but matches groups by Path. Deletions use the names queued in
        /// NodesToDelete when there are any, and otherwise reconcile the children against the
        /// remaining groups.
        /// </summary>
        void ListChanged_RuleCollections(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                if (NodesToDelete.Count == 0)
                {
                    // remove any deleted nodes
                    for (int i = 0; i < this.ruleCollectionsRootNode.Nodes.Count; i++)
                    {
                        TreeListNode nodeCheck = this.ruleCollectionsRootNode.Nodes[i];

                        if (IsAppGroupDeletedFromConfigData(nodeCheck.GetDisplayText(0), m_config.ApplicationGroups))
                        {
                            this.ruleCollectionsRootNode.Nodes.Remove(nodeCheck);
                        }
                    }
                }
                else
                {
                    // Removes the nodes named in NodesToDelete from the rule collections root and
                    // then empties the queue.
                    RemoveRuleNodesFromList(ruleCollectionsRootNode);
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // Unlike the URM handler, the group lookup happens only when not in tree-edit
                // mode. The flag is still reset afterwards in either case.
                if (!_treeEditing)
                {
                    AM.ApplicationGroup changedGroup = m_config.ApplicationGroups.ArrayView.GetAt(e.NewIndex);

                    TreeListNode changedNode = GetChangedAppGroupNode(changedGroup, this.ruleCollectionsRootNode);

                    if (changedNode != null && !changedGroup.Path.Equals(changedNode.GetDisplayText(0), StringComparison.CurrentCulture))
                    {
                        changedNode.SetValue(0, changedGroup.Path);
                    }
                }

                _treeEditing = false;
            }
            else if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                AM.ApplicationGroup newGroup = m_config.ApplicationGroups.ArrayView.GetAt(e.NewIndex);
                // New groups go through AddNodesForNewRuleCollection, while initial population
                // uses LoadNodesForNewRuleCollection.
                AddNodesForNewRuleCollection(newGroup);
            }

            this.TreeList_Refit(null, null);
        }

        /// <summary>
        /// Follows the same deletion, change and addition pattern for user rules, matching by Name.
        /// Unlike the two handlers above, it does not refit the tree.
        /// </summary>
        void UserChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                if (NodesToDelete.Count == 0)
                {
                    // remove any deleted nodes
                    for (int i = 0; i < this.userRulesNode.Nodes.Count; i++)
                    {
                        TreeListNode nodeCheck = this.userRulesNode.Nodes[i];

                        if (IsRuleDeletedFromConfigData(nodeCheck.GetDisplayText(0), m_config.UserRules))
                        {
                            this.userRulesNode.Nodes.Remove(nodeCheck);
                        }

                    }
                }
                else
                {
                    RemoveRuleNodes(this.userRulesNode);
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                UserRule changedRule = m_config.UserRules.ArrayView.GetAt(e.NewIndex);

                TreeListNode changedNode = GetChangedRuleNode(changedRule, this.userRulesNode);

                if (changedNode != null && !_treeEditing && !changedRule.Name.Equals(changedNode.GetDisplayText(0), StringComparison.CurrentCulture))
                {
                    changedNode.SetValue(0, changedRule.Name);
                }

                _treeEditing = false;
            }
            else if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                UserRule newRule = m_config.UserRules.ArrayView.GetAt(e.NewIndex);
                // The node returned for the new rule is expanded at once so its child nodes are
                // visible.
                AddNodesForNewRule(newRule).Expanded = true;
            }
        }

        /// <summary>
        /// Get the RuleCollection node in the tree to update its label
        /// </summary>
        static TreeListNode GetChangedAppGroupNode(AM.ApplicationGroup changedAppGroup, TreeListNode treeNodes)
        {
            TreeListNode changedNode = null;

            for (int i = 0; i < treeNodes.Nodes.Count; i++)
            {
                if (treeNodes.Nodes[i].GetValue(1) == changedAppGroup)
                {
                    changedNode = treeNodes.Nodes[i];
                    break;
                }
            }

            return changedNode;
        }

        /// <summary>
        /// Get the rule node in the tree to update its label
        /// </summary>
        static TreeListNode GetChangedRuleNode(Rule changedRule, TreeListNode rulesNode)
        {
            TreeListNode changedNode = null;

            for (int i = 0; i < rulesNode.Nodes.Count; i++)
            {
                if (rulesNode.Nodes[i].GetValue(1) == changedRule)
                {
                    changedNode = rulesNode.Nodes[i];
                    break;
                }
            }

            return changedNode;
        }

        /// <summary>
        /// For each queued name, removes the first direct child whose column-0 text equals it
        /// exactly (ordinal ==). Names with no match are skipped. With NodesToDelete {"R1","R2"}
        /// and children R1, R2, R3, only R3 remains.
        /// </summary>
        void DeleteRuleNodes(TreeListNode rulesNode)
        {
            // remove this rule's presence from the treelist
            foreach (string deletedRuleName in NodesToDelete)
            {
                TreeListNode nodeToDelete = null;

                for (int i = 0; i < rulesNode.Nodes.Count; i++)
                {
                    if (rulesNode.Nodes[i].GetDisplayText(0) == deletedRuleName)
                    {
                        nodeToDelete = rulesNode.Nodes[i];
                        break;
                    }
                }

                if (nodeToDelete != null)
                {
                    rulesNode.Nodes.Remove(nodeToDelete);
                }
            }
        }

        /// <summary>
        /// A single-node form of RemoveRuleNodesFromList, so it also empties NodesToDelete.
        /// </summary>
        void RemoveRuleNodes(TreeListNode rulesNode)
        {
            RemoveRuleNodesFromList(rulesNode);
        }

        /// <summary>
        /// Every root passed in is processed against the same queued names. The queue is cleared
        /// only after all of them, so the names are used once per call.
        /// </summary>
        void RemoveRuleNodesFromList(params TreeListNode[] rulesNodes)
        {
            foreach (TreeListNode rulesNode in rulesNodes)
            {
                DeleteRuleNodes(rulesNode);
            }

            NodesToDelete.Clear();
        }

        /// <summary>
        /// Returns false as soon as any group's Path equals the name (ordinal ==), and true
        /// otherwise. An empty dictionary returns true, so every node is then treated as deleted.
        /// </summary>
        static bool IsAppGroupDeletedFromConfigData(string appGroupName, ApplicationGroupDictionary appGroupList)
        {
            for (int i = 0; i < appGroupList.Count; i++)
            {
                if (appGroupList.ArrayView.GetAt(i).Path == appGroupName)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Matches policies by Name with ordinal equality. An empty policy list makes every name
        /// count as deleted.
        /// </summary>
        static bool IsPolicyDeletedFromConfigData(string policyName, URMPolicyDictionary urmPolicyList)
        {
            for (int i = 0; i < urmPolicyList.Count; i++)
            {
                if (urmPolicyList.ArrayView.GetAt(i).Name == policyName)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Typed to UserRuleDictionary, so here it reconciles only user rule nodes. The ordinal
        /// Name check means a node whose text differs only in case from the rule's name counts as
        /// deleted.
        /// </summary>
        static bool IsRuleDeletedFromConfigData(string ruleName, UserRuleDictionary ruleGroup)
        {
            for (int i = 0; i < ruleGroup.Count; i++)
            {
                if (ruleGroup.ArrayView.GetAt(i).Name == ruleName)
                    return false;
            }

            return true;
        }

        #endregion
    }

}
