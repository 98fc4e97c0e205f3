using System;
using System.ComponentModel;
using AM;
using AM.Language;
using AMConsole.Help;
using UIFramework.Controllers;
using UIFramework.Interfaces;
using DevExpress.XtraTreeList.Nodes;

namespace AMConsole.Controllers
{
    /// <summary>
    /// The controller for managing the navigation bar.
    /// </summary>
    public sealed partial class AMNavBarController : ContextBaseController, INavBarViewController, IHelpTopicSource
    {
        #region Events

        /// <summary>
        /// Determine if the given name and node list contain the specified name.
        /// </summary>
        /// <param name="ruleName">The rule name to search for.</param>
        /// <param name="groupRules">The list of rules of the given type.</param>
        /// <returns>true if the name is not found, false if the name is found</returns>
        private static bool IsRuleDeletedFromConfigData(string ruleName, GroupRuleDictionary groupRules)
        {
            // Names are compared with ordinal equality, so names differing only in case count as
            // different rules.
            for (var i = 0; i < groupRules.Count; i++)
                if (groupRules.ArrayView.GetAt(i).Name == ruleName)
                    return false;

            // Reached on an empty collection as well, so every node counts as deleted once all
            // rules of that type are gone.
            return true;
        }

        /// <summary>
        /// Determine if the given name and node list contain the specified name.
        /// </summary>
        /// <param name="ruleName">The rule name to search for.</param>
        /// <param name="ruleGroup">The list of rules of the given type.</param>
        /// <returns>true if the name is not found, false if the name is found</returns>
        private static bool IsRuleDeletedFromConfigData(string ruleName, DeviceRuleDictionary ruleGroup)
        {
            // Names are compared with ordinal equality, so names differing only in case count as
            // different rules.
            for (var i = 0; i < ruleGroup.Count; i++)
                if (ruleGroup.ArrayView.GetAt(i).Name == ruleName)
                    return false;

            // Also returned for an empty collection.
            return true;
        }

        /// <summary>
        /// Determine if the given name and node list contain the specified name.
        /// </summary>
        /// <param name="ruleName">The rule name to search for.</param>
        /// <param name="ruleGroup">The list of rules of the given type.</param>
        /// <returns>true if the name is not found, false if the name is found</returns>
        private static bool IsRuleDeletedFromConfigData(string ruleName, CustomRuleDictionary ruleGroup)
        {
            // Names are compared with ordinal equality, so names differing only in case count as
            // different rules.
            for (var i = 0; i < ruleGroup.Count; i++)
                if (ruleGroup.ArrayView.GetAt(i).Name == ruleName)
                    return false;

            // Also returned for an empty collection.
            return true;
        }

        /// <summary>
        /// Determine if the given name and node list contain the specified name.
        /// </summary>
        /// <param name="ruleName">The rule name to search for.</param>
        /// <param name="ruleGroup">The list of rules of the given type.</param>
        /// <returns>true if the name is not found, false if the name is found</returns>
        private static bool IsRuleDeletedFromConfigData(string ruleName, ScriptedRuleDictionary ruleGroup)
        {
            // Names are compared with ordinal equality, so names differing only in case count as
            // different rules.
            for (var i = 0; i < ruleGroup.Count; i++)
                if (ruleGroup.ArrayView.GetAt(i).Name == ruleName)
                    return false;

            // Also returned for an empty collection.
            return true;
        }

        /// <summary>
        /// Determine if the given name and node list contain the specified name.
        /// </summary>
        /// <param name="ruleName">The rule name to search for.</param>
        /// <param name="ruleGroup">The list of rules of the given type.</param>
        /// <returns>true if the name is not found, false if the name is found</returns>
        private static bool IsRuleDeletedFromConfigData(string ruleName, ProcessRuleDictionary ruleGroup)
        {
            // Names are compared with ordinal equality, so names differing only in case count as
            // different rules.
            for (var i = 0; i < ruleGroup.Count; i++)
                if (ruleGroup.ArrayView.GetAt(i).Name == ruleName)
                    return false;

            // Also returned for an empty collection.
            return true;
        }

        /// <summary>
        /// Event handler for when Group rules are changed/deleted from the
        /// configuration data.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">What happened.</param>
        private void GroupChanged(object sender, ListChangedEventArgs e)
        {
            // Deletions come in two ways: from the tree, where the nodes were queued in
            // NodesToDelete first, or from elsewhere in the configuration, where nothing is queued
            // and the tree must be compared with the remaining rules.
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // If deletion was not from tree, get rid of any nodes not
                // part of the rule set anymore - if all rules were deleted
                // then we get a bit lost since node will not exist in config
                if (NodesToDelete.Count == 0)
                {
                    // Each child is matched to a rule only by its display text, so a node whose
                    // text differs from every remaining rule name is treated as deleted.
                    for (var j = 0; j < groupRulesNode.Nodes.Count; j++)
                    {
                        var child = groupRulesNode.Nodes[j];
                        if (IsRuleDeletedFromConfigData(child.GetDisplayText(0), m_config.GroupRules))
                            groupRulesNode.Nodes.Remove(child);
                    }
                }
                else
                    RemoveRuleNodes(groupRulesNode);
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // NewIndex is the position in ArrayView, the same view the deletion scan walks.
                var rule = m_config.GroupRules.ArrayView.GetAt(e.NewIndex);
                var childNode = GetChangedRuleNode(rule, groupRulesNode);
                // When the rename came from editing in the tree, the node already shows the new
                // text, so it is only rewritten for changes made outside the tree; the
                // culture-aware comparison also skips rewriting a node that already matches.
                if ((childNode != null) && !_treeEditing && !rule.Name.Equals(childNode.GetDisplayText(0), StringComparison.CurrentCulture))
                    childNode.SetValue(0, rule.Name);
                // The flag is cleared after each change event, so a tree edit suppresses only the
                // one update that follows it.
                _treeEditing = false;
            }
            else if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                var rule = m_config.GroupRules.ArrayView.GetAt(e.NewIndex);
                // The new node is expanded so the added rule shows at once.
                AddNodesForNewRule(rule).Expanded = true;
            }
        }

        /// <summary>
        /// Event handler for when device rules are changed/deleted from the
        /// configuration data.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">What happened.</param>
        private void DeviceChanged(object sender, ListChangedEventArgs e)
        {
            // Deletions come in two ways: from the tree, where the nodes were queued in
            // NodesToDelete first, or from elsewhere in the configuration, where nothing is queued
            // and the tree must be compared with the remaining rules.
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // If deletion was not from tree, get rid of any nodes not
                // part of the rule set anymore - if all rules were deleted
                // then we get a bit lost since node will not exist in config
                if (NodesToDelete.Count == 0)
                {
                    for (var j = 0; j < deviceRulesNode.Nodes.Count; j++)
                    {
                        var child = deviceRulesNode.Nodes[j];
                        if (IsRuleDeletedFromConfigData(child.GetDisplayText(0), m_config.DeviceRules))
                            deviceRulesNode.Nodes.Remove(child);
                    }
                }
                else
                    RemoveRuleNodes(deviceRulesNode);
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                var rule = m_config.DeviceRules.ArrayView.GetAt(e.NewIndex);
                var childNode = GetChangedRuleNode(rule, deviceRulesNode);
                // Tree edits already show the new name, so only renames made elsewhere are copied
                // onto the node, and only when the text differs.
                if ((childNode != null) && !_treeEditing && !rule.Name.Equals(childNode.GetDisplayText(0), StringComparison.CurrentCulture))
                    childNode.SetValue(0, rule.Name);
                // Cleared on every change event, so a tree edit suppresses just the one update
                // that follows it.
                _treeEditing = false;
            }
            else if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                var rule = m_config.DeviceRules.ArrayView.GetAt(e.NewIndex);
                AddNodesForNewRule(rule).Expanded = true;
            }
        }

        /// <summary>
        /// Event handler for when Custom rules are changed/deleted from the
        /// configuration data.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">What happened.</param>
        private void CustomChanged(object sender, ListChangedEventArgs e)
        {
            // Deletions come in two ways: from the tree, where the nodes were queued in
            // NodesToDelete first, or from elsewhere, where the tree must be compared with the
            // remaining custom rules.
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // If deletion was not from tree, get rid of any nodes not
                // part of the rule set anymore - if all rules were deleted
                // then we get a bit lost since node will not exist in config
                if (NodesToDelete.Count == 0)
                {
                    for (var j = 0; j < customRulesNode.Nodes.Count; j++)
                    {
                        var child = customRulesNode.Nodes[j];
                        if (IsRuleDeletedFromConfigData(child.GetDisplayText(0), m_config.CustomRules))
                            customRulesNode.Nodes.Remove(child);
                    }
                }
                else
                    RemoveRuleNodes(customRulesNode);
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                var rule = m_config.CustomRules.ArrayView.GetAt(e.NewIndex);
                var childNode = GetChangedRuleNode(rule, customRulesNode);
                // Tree edits already show the new name, so only renames made elsewhere are copied
                // onto the node, and only when the text differs.
                if ((childNode != null) && !_treeEditing && !rule.Name.Equals(childNode.GetDisplayText(0), StringComparison.CurrentCulture))
                    childNode.SetValue(0, rule.Name);
                // Cleared on every change event, so a tree edit suppresses just the one update
                // that follows it.
                _treeEditing = false;
            }
            else if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                var rule = m_config.CustomRules.ArrayView.GetAt(e.NewIndex);
                AddNodesForNewRule(rule).Expanded = true;
            }
        }

        /// <summary>
        /// Event handler for when scripted rules are changed/deleted from the
        /// configuration data.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">What happened.</param>
        private void ScriptedChanged(object sender, ListChangedEventArgs e)
        {
            // Deletions come in two ways: from the tree, where the nodes were queued in
            // NodesToDelete first, or from elsewhere, where the tree must be compared with the
            // remaining scripted rules.
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // If deletion was not from tree, get rid of any nodes not
                // part of the rule set anymore - if all rules were deleted
                // then we get a bit lost since node will not exist in config
                if (NodesToDelete.Count == 0)
                {
                    for (var j = 0; j < scriptedRulesNode.Nodes.Count; j++)
                    {
                        var child = scriptedRulesNode.Nodes[j];
                        if (IsRuleDeletedFromConfigData(child.GetDisplayText(0), m_config.ScriptedRules))
                            scriptedRulesNode.Nodes.Remove(child);
                    }
                }
                else
                    RemoveRuleNodes(scriptedRulesNode);
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                var rule = m_config.ScriptedRules.ArrayView.GetAt(e.NewIndex);
                var childNode = GetChangedRuleNode(rule, scriptedRulesNode);
                // Tree edits already show the new name, so only renames made elsewhere are copied
                // onto the node, and only when the text differs.
                if ((childNode != null) && !_treeEditing && !rule.Name.Equals(childNode.GetDisplayText(0), StringComparison.CurrentCulture))
                    childNode.SetValue(0, rule.Name);
                // Cleared on every change event, so a tree edit suppresses just the one update
                // that follows it.
                _treeEditing = false;
            }
            else if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                var rule = m_config.ScriptedRules.ArrayView.GetAt(e.NewIndex);
                AddNodesForNewRule(rule).Expanded = true;
            }
        }

        /// <summary>
        /// Event handler for when process rules are changed/deleted from the
        /// configuration data.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">What happened.</param>
        private void ProcessChanged(object sender, ListChangedEventArgs e)
        {
            // Deletions come in two ways: from the tree, where the nodes were queued in
            // NodesToDelete first, or from elsewhere, where the tree must be compared with the
            // remaining process rules.
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // If deletion was not from tree, get rid of any nodes not
                // part of the rule set anymore - if all rules were deleted
                // then we get a bit lost since node will not exist in config
                if (NodesToDelete.Count == 0)
                {
                    for (var j = 0; j < processRulesNode.Nodes.Count; j++)
                    {
                        var child = processRulesNode.Nodes[j];
                        if (IsRuleDeletedFromConfigData(child.GetDisplayText(0), m_config.ProcessRules))
                            processRulesNode.Nodes.Remove(child);
                    }
                }
                else
                    RemoveRuleNodes(processRulesNode);
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                var rule = m_config.ProcessRules.ArrayView.GetAt(e.NewIndex);
                var childNode = GetChangedRuleNode(rule, processRulesNode);
                // Tree edits already show the new name, so only renames made elsewhere are copied
                // onto the node, and only when the text differs.
                if ((childNode != null) && !_treeEditing && !rule.Name.Equals(childNode.GetDisplayText(0), StringComparison.CurrentCulture))
                    childNode.SetValue(0, rule.Name);
                // Cleared on every change event, so a tree edit suppresses just the one update
                // that follows it.
                _treeEditing = false;
            }
            else if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                var rule = m_config.ProcessRules.ArrayView.GetAt(e.NewIndex);
                AddNodesForNewRule(rule).Expanded = true;
            }
        }

        /// <summary>
        /// Controller menu handler to add a new rule based on what is selected
        /// in the tree.
        /// </summary>
        /// <param name="sender">Object invoking the event handler.</param>
        /// <param name="e">Arguments for the event.</param>
        private void On_bbi_AddRule_Click(object sender, EventArgs e)
        {
            if (groupRulesNode.Selected)
                On_bbi_AddGroupRule_Click(sender, e);
            else if (userRulesNode.Selected)
                On_bbi_AddUserRule_Click(sender, e);
            else if (customRulesNode.Selected)
                On_bbi_AddCustomRule_Click(sender, e);
            else if (deviceRulesNode.Selected)
                On_bbi_AddDeviceRule_Click(sender, e);
            else if (scriptedRulesNode.Selected)
                On_bbi_AddScriptedRule_Click(sender, e);
            else if (processRulesNode.Selected)
                On_bbi_AddProcessRule_Click(sender, e);
            else
                On_bbi_AddGroupRule_Click(sender, e); // no selection, don't know what to do, so send to group.
        }

        /// <summary>
        /// Controller menu handler to add a user rule
        /// </summary>
        /// <param name="sender">Object invoking the event handler.</param>
        /// <param name="e">Arguments for the event.</param>
        private void On_bbi_AddUserRule_Click(object sender, EventArgs e)
        {
            RenameExtended dlg = new RenameExtended();
            dlg.Init(m_config, m_view, m_language, m_activeController);
            dlg.EditMode = RenameExtended.Mode.Add;
            dlg.EditRuleArea = RenameExtended.RuleArea.User;
            dlg.ParentNode = userRulesNode;
            // User rules added from the menu are never shared.
            dlg.Shared = false;

            // The wait cursor covers only the dialog action and is switched back off once it
            // returns.
            this.EnableWaitCursor(true);
            dlg.PerformAction(null, null);
            this.EnableWaitCursor(false);
        }

        /// <summary>
        /// Controller menu handler to rename a rule.
        /// </summary>
        /// <param name="shared">is this a shared rule</param>
        /// <param name="rule">The rule to rename</param>
        /// <param name="ruleArea">Which rule area is this</param>
        /// <returns>true if the command executed successfully, false otherwise</returns>
        public bool InternalRenameRule(bool shared, object rule, RenameExtended.RuleArea ruleArea)
        {
            RenameExtended dlg = new RenameExtended();
            dlg.Init(m_config, m_view, m_language, m_activeController);
            dlg.EditMode = RenameExtended.Mode.Rename;
            dlg.EditRuleArea = ruleArea;
            // The rule arrives as object, so its name is read through dynamic binding and the
            // member must exist at run time.
            dlg.EditAccountText = ((dynamic)rule).DisplayName;
            dlg.MultiSelect = false;
            dlg.OldRule = rule;
            dlg.Shared = shared;

            // Only group and user renames get a parent node; other areas leave ParentNode unset.
            switch (ruleArea)
            {
                case RenameExtended.RuleArea.Group:
                    dlg.ParentNode = groupRulesNode;
                    break;
                case RenameExtended.RuleArea.User:
                    dlg.ParentNode = userRulesNode;
                    break;
            }

            //find and store the rule's node in case it is collapsed and then expanded
            TreeListNode currentRuleNode = null;
            // The node is looked up by the old display name before the dialog runs, because after
            // the rename that name no longer matches; shared rules get no node lookup and no
            // update here.
            if (!shared)
                currentRuleNode =
                    m_view.TreeList.FindNodeByFieldValue("Name", ((dynamic)rule).DisplayName);

            this.EnableWaitCursor(true);
            // The return value is passed back to the caller unchanged.
            var retval = dlg.PerformAction(null, null);

            //update the rule node's text after the rename
            if (!shared && currentRuleNode != null)
                currentRuleNode.SetValue(0, ((dynamic)dlg.OldRule).Name);

            this.EnableWaitCursor(false);

            return retval;
        }

        /// <summary>
        /// Controller menu handler to add a new group rule.
        /// </summary>
        /// <param name="sender">Object invoking the event handler.</param>
        /// <param name="e">Arguments for the event.</param>
        private void On_bbi_AddGroupRule_Click(object sender, EventArgs e)
        {
            RenameExtended dlg = new RenameExtended();
            dlg.Init(m_config, m_view, m_language, m_activeController);
            dlg.EditMode = RenameExtended.Mode.Add;
            dlg.EditRuleArea = RenameExtended.RuleArea.Group;
            // Group rules added from the menu are never shared.
            dlg.Shared = false;
            dlg.ParentNode = groupRulesNode;

            this.EnableWaitCursor(true);
            dlg.PerformAction(null, null);
            this.EnableWaitCursor(false);
        }

        /// <summary>
        /// Internal method to add a new Scripted rule
        /// </summary>
        /// <returns>true if the rule is successfully added, false otherwise</returns>
        public bool InternalAddScriptedRule()
        {
            // The second argument is true here and false for custom and device rules, matching the
            // argument each area passes to New in its menu handler.
            var newRule = AddRule(m_config.ScriptedRules, true);

            return newRule;
        }

        /// <summary>
        /// Controller menu handler to add a new scripted rule.
        /// </summary>
        /// <param name="sender">Object invoking the event handler.</param>
        /// <param name="e">Arguments for the event.</param>
        private void On_bbi_AddScriptedRule_Click(object sender, EventArgs e)
        {
            // The new rule and its script settings are committed as one transaction, so the
            // configuration never holds a scripted rule without its default script.
            m_config.TransactionManager.BeginTransaction();
            var scriptRule = m_config.ScriptedRules.New(true);
            scriptRule.ScriptType = ScriptingLanguage.PowerShell;
            scriptRule.Script = (string)Phrase.PowerShellDefaultScript;
            m_config.TransactionManager.Commit();

            // The lookup runs after Commit, when the new rule has its name and a node can be found
            // for it; if none is found, focus stays where it was.
            var foundNode = m_view.TreeList.FindNodeByFieldValue("Name", scriptRule.Name);
            if (foundNode != null)
                m_view.TreeList.SetFocusedNode(foundNode);
        }

        public bool InternalAddCustomRule()
        {
            var newRule = AddRule(m_config.CustomRules, false);

            return newRule;
        }

        /// <summary>
        /// Controller menu handler to add a new custom rule.
        /// </summary>
        /// <param name="sender">Object invoking the event handler.</param>
        /// <param name="e">Arguments for the event.</param>
        private void On_bbi_AddCustomRule_Click(object sender, EventArgs e)
        {
            var customRule = m_config.CustomRules.New(true);

            // If no node carries the new rule's name, focus stays where it was.
            var foundNode = m_view.TreeList.FindNodeByFieldValue("Name", customRule.Name);
            if (foundNode != null)
                m_view.TreeList.SetFocusedNode(foundNode);
        }

        /// <summary>
        /// Internal method to add a new device rule.
        /// </summary>
        /// <returns>true if the rule is added, false otherwise</returns>
        public bool InternalAddDeviceRule()
        {
            var rule = AddRule(m_config.DeviceRules, false);

            return rule;
        }

        #endregion
    }
}
