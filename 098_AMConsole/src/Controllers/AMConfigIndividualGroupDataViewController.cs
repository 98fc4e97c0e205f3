/*
 * Binds one group rule to its detail view in the console. The rule's five policy-change-request
 * settings are bound both ways: checkbox edits write into the rule's settings, and PropertyChanged
 * on those settings writes back into the checkboxes. The banner caption tracks the rule Name, and
 * three feature panels take their enabled state from the configuration's default rules. The
 * ribbon's remove command, and InternalRemoveRule, only raise OnDeleteRuleRequest, leaving the
 * actual removal to the subscriber. The expected call order is WireRibbon, then CreateView, then
 * OnLoadView, with DestroyView detaching the rule handlers before the view is disposed.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using AM;
using AMConsole.Help;
using AMConsole.Helper_Classes;
using AMConsole.Properties;
using AMConsole.Views;
using ValroTro.Aom.Transactions;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using UIFramework.Controllers;
using UIFramework.Ribbons.Command;

namespace AMConsole.Controllers
{
	/// <summary>
	/// Carries the group rule that a delete request refers to, from the controller to the
	/// OnDeleteRuleRequest subscriber.
	/// </summary>
	public class DeleteGroupRuleRequestEventArgs : EventArgs
	{
		private GroupRule data;

		public DeleteGroupRuleRequestEventArgs(GroupRule data)
		{
			this.data = data;
		}

		public GroupRule Data
		{
			get { return this.data; }
		}
	}

	public class AMConfigIndividualGroupDataViewController : BaseGridViewController, IHelpTopicSource, IGridUpdateHelper
	{
		#region Private Data Members

		private readonly Configuration configuration;
		/// <summary>
		/// The rule on display, replaced by CreateView; DestroyView unhooks the handlers from
		/// whatever rule this field holds at that time.
		/// </summary>
		private GroupRule data;

		private AMConfigIndividualGroupDataView view;

		// Ribbon commands
		private SimpleCommand removeButtonCommand;

		private readonly AMNavBarController parentController;

		#endregion Private Data Members

		#region Public Events

		/// <summary>
		/// Raised by the ribbon remove command and by InternalRemoveRule; with no subscriber the
		/// request is dropped and nothing is removed.
		/// </summary>
		public event EventHandler<DeleteGroupRuleRequestEventArgs> OnDeleteRuleRequest;

		#endregion Public Events

		public AMConfigIndividualGroupDataViewController(Configuration inputConfig, AMNavBarController parent, GroupRule rule)
		{
			this.configuration = inputConfig;
			this.parentController = parent;
			this.data = rule;
		}

		public override UserControl View
		{
			get { return this.view; }
		}

		public override string AutomationName
		{
			get { return this.data.Name; }
		}

		/// <summary>
		/// Needs CreateView to have built the view. Checkbox values are copied from the rule before
		/// their CheckedChanged handlers are attached, so this initial fill does not write back
		/// into the rule.
		/// </summary>
		public override void OnLoadView(object sender, EventArgs e)
		{
			this.UpdateBannerCaption();

			// These three enabled states come from the configuration's DefaultRules, not from this
			// group rule.
			this.view.SetApplicationAccessControlEnabledState(this.configuration.DefaultRules.ApplicationAccessEnabled);
			this.view.SetUserPrivilegesEnabledState(this.configuration.DefaultRules.URMEnabled);
			this.view.SetBrowserControlEnabledState(this.configuration.DefaultRules.URLRedirectionEnabled);

			this.parentController.ControllerChanged(this);

			this.data.PropertyChanged += this.Rule_PropertyChanged;
			this.data.PolicyChangeRequestRuleSettings.PropertyChanged += PolicyChangeRequestRuleSettings_PropertyChanged;

			// Event hook for the policy change request view
			this.view.AllowEmailRequests.Checked = this.data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled;
			this.view.AllowImmediateRequests.Checked = this.data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled;
			this.view.ShowMessageBoxLink.Checked = this.data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied;
			this.view.ShowContextMenu.Checked = this.data.PolicyChangeRequestRuleSettings.ShowContextMenuItem;
			this.view.ShowDesktopIcon.Checked = this.data.PolicyChangeRequestRuleSettings.ShowDesktopIcon;

			this.view.AllowEmailRequests.CheckedChanged += AllowEmailRequests_CheckedChanged;
			this.view.AllowImmediateRequests.CheckedChanged += AllowImmediateRequests_CheckedChanged;
			this.view.ShowMessageBoxLink.CheckedChanged += ShowMessageBoxLink_CheckedChanged;
			this.view.ShowContextMenu.CheckedChanged += ShowContextMenu_CheckedChanged;
			this.view.ShowDesktopIcon.CheckedChanged += ShowDesktopIcon_CheckedChanged;

			this.view.HelpRequested += view_HelpRequested;
		}

		/// <summary>
		/// Model-to-view half of the binding: each matching property name copies only that setting
		/// into its checkbox. Names are compared ordinally, so an exact-case match is needed.
		/// Setting Checked fires CheckedChanged, whose equality test then stops a write back.
		/// </summary>
		private void PolicyChangeRequestRuleSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (0 == string.Compare(e.PropertyName, "ShowDesktopIcon", StringComparison.Ordinal))
			{
				this.view.ShowDesktopIcon.Checked = this.data.PolicyChangeRequestRuleSettings.ShowDesktopIcon;
			}
			if (0 == string.Compare(e.PropertyName, "ShowContextMenuItem", StringComparison.Ordinal))
			{
				this.view.ShowContextMenu.Checked = this.data.PolicyChangeRequestRuleSettings.ShowContextMenuItem;
			}
			if (0 == string.Compare(e.PropertyName, "AllowLinkFromAccessDenied", StringComparison.Ordinal))
			{
				this.view.ShowMessageBoxLink.Checked = this.data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied;
			}
			if (0 == string.Compare(e.PropertyName, "EmailRequestsEnabled", StringComparison.Ordinal))
			{
				this.view.AllowEmailRequests.Checked = this.data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled;
			}
			if (0 == string.Compare(e.PropertyName, "ImmediateRequestsEnabled", StringComparison.Ordinal))
			{
				this.view.AllowImmediateRequests.Checked = this.data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled;
			}
		}

		/// <summary>
		/// View-to-model half: it assigns only when the values differ, so a checkbox change caused
		/// by the model does not set the property again and raise another PropertyChanged.
		/// </summary>
		private void ShowDesktopIcon_CheckedChanged(object sender, EventArgs e)
		{
			if (this.data.PolicyChangeRequestRuleSettings.ShowDesktopIcon != this.view.ShowDesktopIcon.Checked)
			{
				this.data.PolicyChangeRequestRuleSettings.ShowDesktopIcon = this.view.ShowDesktopIcon.Checked;
			}
		}

		private void ShowContextMenu_CheckedChanged(object sender, EventArgs e)
		{
			if (this.data.PolicyChangeRequestRuleSettings.ShowContextMenuItem != this.view.ShowContextMenu.Checked)
			{
				this.data.PolicyChangeRequestRuleSettings.ShowContextMenuItem = this.view.ShowContextMenu.Checked;
			}
		}

		private void ShowMessageBoxLink_CheckedChanged(object sender, EventArgs e)
		{
			if (this.data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied != this.view.ShowMessageBoxLink.Checked)
			{
				this.data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied = this.view.ShowMessageBoxLink.Checked;
			}
		}

		private void AllowImmediateRequests_CheckedChanged(object sender, EventArgs e)
		{
			if (this.data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled != this.view.AllowImmediateRequests.Checked)
			{
				this.data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled = this.view.AllowImmediateRequests.Checked;
			}
		}

		private void AllowEmailRequests_CheckedChanged(object sender, EventArgs e)
		{
			if (this.data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled != this.view.AllowEmailRequests.Checked)
			{
				this.data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled = this.view.AllowEmailRequests.Checked;
			}
		}

		/// <summary>
		/// Fills the rename action with the current display name and this rule, as a single
		/// selection. Returns the display name read after a successful PerformAction, or an empty
		/// string when it reports false.
		/// </summary>
		public string InternalEditRule(RenameExtended groupRename, object sender, EventArgs e)
		{
			groupRename.EditAccountText = this.data.DisplayName;
			groupRename.OldRule = this.data;
			groupRename.MultiSelect = false;

			if (groupRename.PerformAction(sender, e))
			{
				return this.data.DisplayName;
			}
			return string.Empty;
		}

		public void InternalRemoveRule()
		{
			if (null != OnDeleteRuleRequest)
			{
				OnDeleteRuleRequest(this, new DeleteGroupRuleRequestEventArgs(this.data));
			}
		}

		/// <summary>
		/// True when the rule's SID is the well-known World SID, the Everyone group.
		/// </summary>
		public bool IsGroupEveryone()
		{
			return SIDIdentifier.IsValidWellKnownSID(this.data.SID, WellKnownSidType.WorldSid);
		}

		public void SetRibbonDeleteButtonEnabled(bool enabled)
		{
			this.removeButtonCommand.Enabled = enabled;
		}

		public void UpdateBannerCaption()
		{
			// Formats the localized GroupRuleBannerText resource with the rule Name under the
			// current culture; Rule_PropertyChanged calls this again whenever Name changes.
			this.view.BannerCaption = string.Format(CultureInfo.CurrentCulture, Resources.GroupRuleBannerText, this.data.Name);
		}

		private void Rule_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (0 == string.Compare(e.PropertyName, "Name", StringComparison.Ordinal))
			{
				this.UpdateBannerCaption();
			}
		}

		/// <summary>
		/// The as cast gives null when obj is not a GroupRule. For the Everyone group the remove
		/// command is disabled, which needs WireRibbon to have created removeButtonCommand already.
		/// The view is created once and reused on later calls.
		/// </summary>
		public override object CreateView(object obj)
		{
			this.data = obj as GroupRule;

			if (this.IsGroupEveryone())
			{
				// Disable the 'Remove rule' button because you cannot remove everyone from all rule types.
				this.removeButtonCommand.Enabled = false;
			}

			if (null == this.view)
			{
				this.view = new AMConfigIndividualGroupDataView();
			}

			return this.view;
		}

		/// <summary>
		/// Unhooks both rule handlers before disposing, so the rule no longer calls into this
		/// controller; does nothing when no view exists.
		/// </summary>
		public override void DestroyView()
		{
			if (null != this.view)
			{
				this.data.PropertyChanged -= this.Rule_PropertyChanged;
				this.data.PolicyChangeRequestRuleSettings.PropertyChanged -= PolicyChangeRequestRuleSettings_PropertyChanged;
				this.view.Dispose();
				this.view = null;
			}
		}

		/// <summary>
		/// The command set is named from the runtime type, for example
		/// "AMConfigIndividualGroupDataViewControllerRibbonCommands". Handlers are registered under
		/// the ids bbiRemoveRule and bbiImportActiveXTemplate.
		/// </summary>
		public override void WireRibbon()
		{
			this.commandSet = new SimpleCommandSet(this.GetType().Name + "RibbonCommands");
			this.removeButtonCommand = new SimpleCommand("bbiRemoveRule", On_bbiRemoveRule_Click);
			this.commandSet.Add(this.removeButtonCommand);

			SimpleCommand importButtCommand = new SimpleCommand("bbiImportActiveXTemplate", OnImportSnippet);
			this.commandSet.Add(importButtCommand);

			this.ActiveRibbonPage = "rulesPage";
		}

		private void OnImportSnippet(object sender, CommandExecuteEventArgs e)
		{
			this.parentController.ImportSnippet(this.data);
		}

		private void On_bbiRemoveRule_Click(object sender, EventArgs e)
		{
			if (null != OnDeleteRuleRequest)
			{
				OnDeleteRuleRequest(this, new DeleteGroupRuleRequestEventArgs(this.data));
			}
		}

		private void view_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			HelpLinkResolver.Launch(this);
		}

		string IHelpTopicSource.Topic
		{
			// Fixed help topic id, formatted with the invariant culture so the string does not
			// depend on the user's locale.
			get { return 602.ToString(CultureInfo.InvariantCulture); }
		}

		void IGridUpdateHelper.SuspendDraw()
		{
			SuspendDraw();
		}

		void IGridUpdateHelper.ResumeDraw()
		{
			ResumeDraw();
		}

		protected static void SuspendDraw()
		{
		}

		protected static void ResumeDraw()
		{
		}
	}
}
