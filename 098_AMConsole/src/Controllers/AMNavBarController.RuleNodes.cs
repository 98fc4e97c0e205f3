/*
 * Builds and maintains the navigation tree rows for rules, rule collections and privilege policies
 * in the nav bar controller. Each AddNodesFor method creates a data view controller, keeps it in
 * _nodeControllers and attaches it with AddRow under the matching root node; rule rows also get
 * feature child rows, each gated by a FeatureVisibility flag. The toolbar handlers create rules
 * through the configuration collections, then focus the tree row whose Name field matches the new
 * rule, if one is found. The delete handlers ask the user to confirm, record the focused row's
 * first-column text in NodesToDelete and then remove the rule from its configuration collection.
 */
using System;
using System.Globalization;
using UIFramework.Attributes;
using UIFramework.Controllers;
using AM;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;
using System.Collections.Generic;
using AM.Language;
using DevExpress.XtraEditors;
using AM.Utilities;
using System.Windows.Forms;
using AMConsole.NavBars;
using DevExpress.XtraTreeList.Nodes.Operations;
using System.IO;
using AMConsole.Help;
using UIFramework.Help;
using UIFramework.Interfaces;
using UIFramework.Views;

namespace AMConsole.Controllers
{
	public sealed partial class AMNavBarController : ContextBaseController, INavBarViewController, IHelpTopicSource
	{
		/// <summary>
		/// Because rules is dynamic, New, ScriptType, Script and Name are resolved at run time. A
		/// collection without those members makes the call throw a RuntimeBinderException instead
		/// of failing to compile. The method never returns false; any failure shows up only as an
		/// exception.
		/// </summary>
		private bool AddRule(dynamic rules, bool bScriptedRules = false)
		{
			var newRule = rules.New(true);
			// Scripted rules are set to PowerShell and given the default script text before the
			// tree lookup. The rule is therefore already filled in when its row is focused.
			if (bScriptedRules)
			{
				newRule.ScriptType = ScriptingLanguage.PowerShell;
				newRule.Script = Phrase.PowerShellDefaultScript;
			}

			// The lookup matches on the Name field only. If two rows share a name, the row found
			// may not be the new rule's row. If no row is found, the current focus stays as it is.
			TreeListNode newRuleNode = m_view.TreeList.FindNodeByFieldValue("Name", newRule.Name);
			if (newRuleNode != null)
			{
				m_view.TreeList.SetFocusedNode(newRuleNode);
			}

			return true;
		}

		private void On_bbi_AddDeviceRule_Click(object sender, EventArgs e)
		{
			// Same steps as AddRule without the script setup. The handler returns nothing, so the
			// caller gets no success flag.
			var r = m_config.DeviceRules.New(true);
			TreeListNode newRuleNode = m_view.TreeList.FindNodeByFieldValue("Name", r.Name);
			if (newRuleNode != null)
			{
				m_view.TreeList.SetFocusedNode(newRuleNode);
			}
		}

		/// <summary>
		/// Called to internally add process rules.
		/// </summary>
		public bool InternalAddProcessRule()
		{
			// Takes the non-scripted path of AddRule, so the result is always true.
			return AddRule(m_config.ProcessRules);
		}

		private void On_bbi_AddProcessRule_Click(object sender, EventArgs e)
		{
			var r = m_config.ProcessRules.New(true);
			TreeListNode newRuleNode = m_view.TreeList.FindNodeByFieldValue("Name", r.Name);
			if (newRuleNode != null)
			{
				m_view.TreeList.SetFocusedNode(newRuleNode);
			}
		}

		private void On_bbi_SortAscending_Click(object sender, EventArgs e)
		{
			// Only the first column's sort order is set. Rows are reordered by that column's
			// values within each parent.
			m_view.TreeList.Columns[0].SortOrder = SortOrder.Ascending;
		}

		private void On_bbi_SortDescending_Click(object sender, EventArgs e)
		{
			m_view.TreeList.Columns[0].SortOrder = SortOrder.Descending;
		}

		private void On_bbi_ExpandAll_Click(object sender, EventArgs e)
		{
			// Needs a focused node; that node and all of its descendants are expanded.
			m_view.TreeList.FocusedNode.ExpandAll();
		}

		private void On_bbi_CollapseAll_Click(object sender, EventArgs e)
		{
			TreeListNode node = m_view.TreeList.FocusedNode;
			// The collapse runs as an iterator operation built around the focused node, so it
			// reaches that node's descendants as well as the node itself.
			m_view.TreeList.NodesIterator.DoOperation(new TreeListNodeCollapseAll(node));
		}

		#region Add RuleCollection Nodes

		private void AddNodesForNewRuleCollection(ApplicationGroup group)
		{
			// The controller is added to _nodeControllers before the row exists and is passed to
			// AddRow as the row's controller. The row is labelled with group.Path rather than a
			// name.
			var recData = new AMConfigIndividualAppGroupDataViewController(m_config, group, this);
			_nodeControllers.Add(recData);
			AddRow(
				ruleCollectionsRootNode, group.Path, group, true, true, recData,
				ConfigNavBarImages.RuleCollectionItem
			);

			// The root is expanded so the new collection row is visible right away.
			ruleCollectionsRootNode.Expanded = true;
		}

		#endregion

		private void LoadNodesForNewRuleCollection(ApplicationGroup group)
		{
			// Same steps as AddNodesForNewRuleCollection: one new controller and one new row under
			// ruleCollectionsRootNode for each call.
			var recData = new AMConfigIndividualAppGroupDataViewController(m_config, group, this);
			_nodeControllers.Add(recData);
			AddRow(
				ruleCollectionsRootNode, group.Path, group, true, true, recData,
				ConfigNavBarImages.RuleCollectionItem
			);

			ruleCollectionsRootNode.Expanded = true;
		}

		#region Add URM Policy Nodes

		private void AddNodesForNewURMPolicy(URMPolicy policy)
		{
			// Only user-defined policies get a row. For any other policy type, neither a
			// controller nor a row is created.
			if (policy.PolicyType == URMPolicyType.UserDefined)
			{
				var policyData = new AMConfigIndividualURMDataViewController(this, policy);
				_nodeControllers.Add(policyData);
				// AddRow returns the new node, and that node is made visible explicitly.
				AddRow(
					urmRoot, policy.Name, policy, true, true, policyData,
					ConfigNavBarImages.PrivilegePolicyLibrary
				).Visible = true;

				urmRoot.Expanded = true;
			}
		}

		#endregion

		#region Add Rule Nodes

		private TreeListNode AddNodesForNewRule(GroupRule rule)
		{
			// Each call creates a fresh controller and a fresh row. Calling it twice for the same
			// rule gives two rows and two delete subscriptions.
			var ruleData = new AMConfigIndividualGroupDataViewController(m_config, this, rule);
			_nodeControllers.Add(ruleData);
			// The delete request raised from this rule's view is routed to DeleteGroupRuleRequest,
			// which confirms with the user and then removes the rule.
			ruleData.OnDeleteRuleRequest += DeleteGroupRuleRequest;
			var trlGroupRule = AddRow(
				groupRulesNode, rule.Name, rule, false, true, ruleData,
				ConfigNavBarImages.GroupRules
			);

			// The feature children are added in a fixed order: executable control, trusted
			// vendors, user privileges, browser control. That call order becomes the order of the
			// child rows. Each child is skipped when its feature flag is off.
			AddNodeForRuleExecutableControl(rule, trlGroupRule);
			AddNodeForRuleTrustedVendors(rule, trlGroupRule);
			AddNodeForRuleUserPrivileges(rule, trlGroupRule);
			AddNodeForRuleBrowserControl(rule, trlGroupRule);

			groupRulesNode.Expanded = true;

			return trlGroupRule;
		}

		private TreeListNode AddNodesForNewRule(UserRule rule)
		{
			var ruleData = new AMConfigIndividualUserDataViewController(
				m_config, this, rule);
			_nodeControllers.Add(ruleData);
			ruleData.OnDeleteRuleRequest += DeleteUserRuleRequest;
			var trlUserRule = AddRow(
				userRulesNode, rule.Name, rule, false, true, ruleData,
				ConfigNavBarImages.UserRules
			);

			AddNodeForRuleExecutableControl(rule, trlUserRule);
			AddNodeForRuleTrustedVendors(rule, trlUserRule);
			AddNodeForRuleUserPrivileges(rule, trlUserRule);
			AddNodeForRuleBrowserControl(rule, trlUserRule);

			userRulesNode.Expanded = true;

			return trlUserRule;
		}

		private TreeListNode AddNodesForNewRule(ScriptedRule rule)
		{
			// Unlike the group and user rule controllers, this controller is built without
			// m_config.
			var ruleData = new AMConfigIndividualScriptedDataViewController(this, rule);
			_nodeControllers.Add(ruleData);

			ruleData.OnDeleteRuleRequest += DeleteScriptedRuleRequest;
			var trlScriptedRule = AddRow(
				scriptedRulesNode, rule.Name, rule, true, true, ruleData,
				ConfigNavBarImages.ScriptedRules
			);

			// Scripted rules get the same four feature children as the other rule types.
			AddNodeForRuleExecutableControl(rule, trlScriptedRule);
			AddNodeForRuleTrustedVendors(rule, trlScriptedRule);
			AddNodeForRuleUserPrivileges(rule, trlScriptedRule);
			AddNodeForRuleBrowserControl(rule, trlScriptedRule);

			scriptedRulesNode.Expanded = true;

			return trlScriptedRule;
		}

		private TreeListNode AddNodesForNewRule(DeviceRule rule)
		{
			// Like scripted rules, the device rule controller is built without m_config.
			var ruleData = new AMConfigIndividualDeviceDataViewController(this, rule);
			_nodeControllers.Add(ruleData);
			ruleData.OnDeleteRuleRequest += DeleteDeviceRuleRequest;
			var trlDeviceRule = AddRow(
				deviceRulesNode, rule.Name, rule, true, true, ruleData,
				ConfigNavBarImages.DeviceRules
			);

			AddNodeForRuleExecutableControl(rule, trlDeviceRule);
			AddNodeForRuleTrustedVendors(rule, trlDeviceRule);
			AddNodeForRuleUserPrivileges(rule, trlDeviceRule);
			AddNodeForRuleBrowserControl(rule, trlDeviceRule);

			deviceRulesNode.Expanded = true;

			return trlDeviceRule;
		}

		private TreeListNode AddNodesForNewRule(CustomRule rule)
		{
			// The custom rule controller gets m_config, the nav bar controller and the rule.
			var ruleData = new AMConfigIndividualCustomDataViewController(m_config, this, rule);
			_nodeControllers.Add(ruleData);
			ruleData.OnDeleteRuleRequest += DeleteCustomRuleRequest;
			var trlCustomRule = AddRow(
				customRulesNode, rule.Name, rule, true, true, ruleData,
				ConfigNavBarImages.CustomRules
			);
			AddNodeForRuleExecutableControl(rule, trlCustomRule);
			AddNodeForRuleTrustedVendors(rule, trlCustomRule);
			AddNodeForRuleUserPrivileges(rule, trlCustomRule);
			AddNodeForRuleBrowserControl(rule, trlCustomRule);

			customRulesNode.Expanded = true;

			return trlCustomRule;
		}

		private TreeListNode AddNodesForNewRule(ProcessRule rule)
		{
			var ruleData = new AMConfigIndividualProcessRuleDataViewController(
				m_config, this, rule);
			_nodeControllers.Add(ruleData);
			// Deletions raised from this rule's view are routed to DeleteProcessRuleRequest.
			ruleData.OnDeleteRuleRequest += DeleteProcessRuleRequest;
			var trlProcessRule = AddRow(
				processRulesNode, rule.Name, rule, true, true, ruleData,
				ConfigNavBarImages.ProcessRules
			);

			// Process rules get only three feature children; no browser control row is added for
			// them.
			AddNodeForRuleExecutableControl(rule, trlProcessRule);
			AddNodeForRuleTrustedVendors(rule, trlProcessRule);
			AddNodeForRuleUserPrivileges(rule, trlProcessRule);

			// The parent is expanded so the new rule and its children show without an extra click.
			processRulesNode.Expanded = true;

			return trlProcessRule;
		}

		#endregion

		#region Add Features Nodes

		private void AddNodeForRuleBrowserControl(Rule rule, TreeListNode ruleNode)
		{
			// The controller is built from the customUrlsBrowserControl field, not from the rule.
			// The rule itself is used only as the row's data.
			if (FeatureVisibility.BrowserControlRulesNodeEnabled)
			{
				var customUrlsData = new AMBrowserControlDataViewController(
					m_config, this, customUrlsBrowserControl);
				_nodeControllers.Add(customUrlsData);
				AddRow(
					ruleNode, Properties.Resources.BrowserControlItemsName, rule,
					false, true, customUrlsData, ConfigNavBarImages.BrowserControl
				);
			}
		}

		private void AddNodeForRuleUserPrivileges(Rule rule, TreeListNode ruleNode)
		{
			if (FeatureVisibility.UserPrivilegesRulesNodeEnabled)
			{
				// A new user privileges controller is created for each rule row. It gets no
				// reference to the rule; the rule is passed only as row data.
				var urmData = new AMURMDataViewController(m_config, this);
				_nodeControllers.Add(urmData);
				AddRow(
					ruleNode, Properties.Resources.UserRightsManagementItemsName,
					rule, false, true, urmData,
					ConfigNavBarImages.PrivilegeManagement
				);
			}
		}

		private void AddNodeForRuleTrustedVendors(Rule rule, TreeListNode ruleNode)
		{
			if (FeatureVisibility.TrustedVendorsRulesNodeEnabled)
			{
				var trustedVendorsData = new AMConfigTrustedVendorsDataViewController(
					m_config, this);
				_nodeControllers.Add(trustedVendorsData);
				// The controller gets the whole rule through its Rule property, while the row's
				// data is only rule.TrustedVendors.
				trustedVendorsData.Rule = rule;
				AddRow(
					ruleNode, Properties.Resources.TrustedVendorsName,
					rule.TrustedVendors, false,
					true, trustedVendorsData,
					ConfigNavBarImages.TrustedVendors
				);
			}
		}

		private void AddNodeForRuleExecutableControl(Rule rule, TreeListNode ruleNode)
		{
			if (FeatureVisibility.ExecutableControlRulesNodeEnabled)
			{
				// Every rule row gets its own executable control controller, and each one is added
				// to _nodeControllers.
				var executableControlData = new AMConfigurationExecutableControlViewController(
					m_config, this);
				_nodeControllers.Add(executableControlData);
				AddRow(
					ruleNode, Properties.Resources.ExecutableControlItemsName, rule,
					false, true, executableControlData,
					ConfigNavBarImages.ExecutableControl
				);
			}
		}

		#endregion

		#region Delete Rule Requests

		private void DeleteUserRuleRequest(object sender, DeleteUserRuleRequestEventArgs e)
		{
			// A request with no rule data is ignored: no prompt is shown and nothing is removed.
			if (e.Data != null)
			{
				string caption = m_language.GetString("RemoveRuleCaption"),
					message = string.Format(
						CultureInfo.CurrentCulture,
						m_language.GetString("RemoveSelectedRuleText"),
						e.Data.Name);
				//
				// Check to see if the user want's to remove this node.
				//
				if (XtraMessageBox.Show(
					    m_view, message, caption, MessageBoxButtons.YesNo,
					    MessageBoxIcon.Question
				    ) == DialogResult.Yes)
				{
					// The name recorded comes from the focused row's first column, not from
					// e.Data. The rule's row therefore has to be focused when the request arrives.
					// The name is recorded before the rule is removed from the configuration.
					NodesToDelete.Add(m_view.TreeList.FocusedNode.GetDisplayText(0));
					// The rule is removed only after the user answers Yes; answering No leaves
					// both the configuration and NodesToDelete unchanged.
					m_config.UserRules.Remove(e.Data);
				}
			}
		}

		private void DeleteGroupRuleRequest(object sender, DeleteGroupRuleRequestEventArgs e)
		{
			if (e.Data != null)
			{
				string caption = m_language.GetString("RemoveRuleCaption"),
					message = string.Format(
						CultureInfo.CurrentCulture,
						m_language.GetString("RemoveSelectedRuleText"),
						e.Data.Name);
				//
				// Check to see if the user want's to remove this node.
				//
				if (XtraMessageBox.Show(
					    m_view, message, caption, MessageBoxButtons.YesNo,
					    MessageBoxIcon.Question
				    ) == DialogResult.Yes)
				{
					// As with user rules, the name comes from the focused row and is recorded
					// before the removal from GroupRules.
					NodesToDelete.Add(m_view.TreeList.FocusedNode.GetDisplayText(0));
					m_config.GroupRules.Remove(e.Data);
				}
			}
		}

		private void DeleteDeviceRuleRequest(object sender, DeleteDeviceRuleRequestEventArgs e)
		{
			if (e.Data != null)
			{
				string
					caption = m_language.GetString("RemoveRuleCaption"),
					message = string.Format(
						CultureInfo.CurrentCulture,
						m_language.GetString("RemoveSelectedRuleText"),
						e.Data.Name);
				//
				// Check to see if the user want's to remove this node.
				//
				if (XtraMessageBox.Show(
					    m_view, message, caption, MessageBoxButtons.YesNo,
					    MessageBoxIcon.Question
				    ) == DialogResult.Yes)
				{
					// Records the focused row's first-column text, then removes the rule from
					// DeviceRules.
					NodesToDelete.Add(m_view.TreeList.FocusedNode.GetDisplayText(0));
					m_config.DeviceRules.Remove(e.Data);
				}
			}
		}

		private void DeleteCustomRuleRequest(object sender, DeleteCustomRuleRequestEventArgs e)
		{
			if (e.Data != null)
			{
				string caption = m_language.GetString("RemoveRuleCaption"),
					message = string.Format(
						CultureInfo.CurrentCulture,
						m_language.GetString("RemoveSelectedRuleText"),
						e.Data.Name);
				//
				// Check to see if the user want's to remove this node.
				//
				if (XtraMessageBox.Show(
					    m_view, message, caption, MessageBoxButtons.YesNo,
					    MessageBoxIcon.Question
				    ) == DialogResult.Yes)
				{
					// Records the focused row's first-column text, then removes the rule from
					// CustomRules.
					NodesToDelete.Add(m_view.TreeList.FocusedNode.GetDisplayText(0));
					m_config.CustomRules.Remove(e.Data);
				}
			}
		}

		private void DeleteScriptedRuleRequest(object sender,
			DeleteScriptedRuleRequestEventArgs e)
		{
			if (e.Data != null)
			{
				string caption = m_language.GetString("RemoveRuleCaption"),
					message = string.Format(
						CultureInfo.CurrentCulture,
						m_language.GetString("RemoveSelectedRuleText"),
						e.Data.Name);
				//
				// Check to see if the user want's to remove this node.
				//
				if (XtraMessageBox.Show(
					    m_view, message, caption, MessageBoxButtons.YesNo,
					    MessageBoxIcon.Question
				    ) == DialogResult.Yes)
				{
					// Records the focused row's first-column text, then removes the rule from
					// ScriptedRules.
					NodesToDelete.Add(m_view.TreeList.FocusedNode.GetDisplayText(0));
					m_config.ScriptedRules.Remove(e.Data);
				}
			}
		}

		private void DeleteProcessRuleRequest(object sender, DeleteProcessRuleRequestEventArgs e)
		{
			if (e.Data != null)
			{
				string caption = m_language.GetString("RemoveRuleCaption"),
					message = string.Format(
						CultureInfo.CurrentCulture,
						m_language.GetString("RemoveSelectedRuleText"),
						e.Data.Name);
				//
				// Check to see if the user want's to remove this node.
				//
				if (XtraMessageBox.Show(
					    m_view, message, caption, MessageBoxButtons.YesNo,
					    MessageBoxIcon.Question
				    ) == DialogResult.Yes)
				{
					// Records the focused row's first-column text, then removes the rule from
					// ProcessRules.
					NodesToDelete.Add(m_view.TreeList.FocusedNode.GetDisplayText(0));
					m_config.ProcessRules.Remove(e.Data);
				}
			}
		}

		#endregion

		#region INavBarViewController Members

		public void ControllerChanged(ViewController currentController)
		{
			// Only the reference is stored. No view is switched or refreshed here.
			m_activeController = currentController;
		}

		#endregion
	}
}
