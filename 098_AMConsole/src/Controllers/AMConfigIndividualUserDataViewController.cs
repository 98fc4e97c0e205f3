/*
 * Edits one user rule's policy change request settings through a view of checkboxes, and offers
 * ribbon commands to remove the rule or import a snippet into it. CreateView makes the view if
 * none exists yet and takes the rule to show. OnLoadView then fills the banner and checkboxes from
 * the rule and subscribes in both directions: checkbox clicks write into
 * PolicyChangeRequestRuleSettings, and model property changes update the checkboxes. DestroyView
 * detaches the model handlers before disposing the view. Removal is not done here; the ribbon
 * button and InternalRemoveRule both raise OnDeleteRuleRequest with the current rule for a
 * subscriber to act on.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using AM;
using AMConsole.Help;
using AMConsole.Properties;
using AMConsole.Views;

using UIFramework.Controllers;
using UIFramework.Ribbons.Command;

namespace AMConsole.Controllers
{
    public class AMConfigIndividualUserDataViewController : BaseGridViewController, IHelpTopicSource, IGridUpdateHelper
    {
        private readonly Configuration configuration;
        /// <summary>
        /// The rule being shown. The constructor sets it, and every CreateView call replaces it.
        /// The banner, automation name, checkbox handlers, import and removal requests all read it.
        /// </summary>
        private UserRule data;
        private AMConfigIndividualUserDataView view;
        private SimpleCommand removeButtonCommand;
        private readonly AMNavBarController parentController;

        /// <summary>
        /// Raised with the current rule by both the ribbon remove command and InternalRemoveRule;
        /// when nothing is subscribed, neither does anything.
        /// </summary>
        public event EventHandler<DeleteUserRuleRequestEventArgs> OnDeleteRuleRequest;

        public AMConfigIndividualUserDataViewController(Configuration inputConfig, AMNavBarController parent, UserRule rule)
        {
            configuration = inputConfig;
            parentController = parent;
            data = rule;
        }

        #region Overrides

        public override UserControl View
        {
            get { return view; }
        }

        /// <summary>
        /// Gets the name of the rule for use as the control's automation name
        /// </summary>
        public override string AutomationName
        {
            get { return data.Name; }
        }

        /// <summary>
        /// Expects CreateView to have run already, since every step here touches the view.
        /// </summary>
        public override void OnLoadView(object sender, EventArgs e)
        {
            UpdateBannerCaption();
            parentController.ControllerChanged(this);

            data.PolicyChangeRequestRuleSettings.PropertyChanged += PolicyChangeRequestRuleSettings_PropertyChanged;

            // The enabled state of each section comes from the configuration's default rules, not
            // from this rule.
            view.SetApplicationAccessControlEnabledState(configuration.DefaultRules.ApplicationAccessEnabled);
            view.SetUserPrivilegesEnabledState(configuration.DefaultRules.URMEnabled);
            view.SetBrowserControlEnabledState(configuration.DefaultRules.URLRedirectionEnabled);

            // The checkboxes are filled before their CheckedChanged handlers are attached below,
            // so these first assignments do not write back into the rule.
            view.AllowEmailRequests.Checked = data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled;
            view.AllowImmediateRequests.Checked = data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled;
            view.ShowMessageBoxLink.Checked = data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied;
            view.ShowContextMenu.Checked = data.PolicyChangeRequestRuleSettings.ShowContextMenuItem;
            view.ShowDesktopIcon.Checked = data.PolicyChangeRequestRuleSettings.ShowDesktopIcon;

            view.AllowEmailRequests.CheckedChanged += AllowEmailRequests_CheckedChanged;
            view.AllowImmediateRequests.CheckedChanged += AllowImmediateRequests_CheckedChanged;
            view.ShowMessageBoxLink.CheckedChanged += ShowMessageBoxLink_CheckedChanged;
            view.ShowContextMenu.CheckedChanged += ShowContextMenu_CheckedChanged;
            view.ShowDesktopIcon.CheckedChanged += ShowDesktopIcon_CheckedChanged;

            view.HelpRequested += view_HelpRequested;
            data.PropertyChanged += Rule_PropertyChanged;
        }

        /// <summary>
        /// The view is created on the first call and reused afterwards, while data is replaced on
        /// every call with obj cast to UserRule.
        /// </summary>
        public override object CreateView(object obj)
        {
            data = obj as UserRule;
            if (view == null)
            {
                view = new AMConfigIndividualUserDataView();
            }

            return view;
        }

        public override void DestroyView()
        {
            if (view != null)
            {
                // The rule outlives the view, so its handlers are removed first; otherwise later
                // changes to the rule would still reach the disposed view.
                data.PropertyChanged -= Rule_PropertyChanged;
                data.PolicyChangeRequestRuleSettings.PropertyChanged -= PolicyChangeRequestRuleSettings_PropertyChanged;

                view.Dispose();
                view = null;
            }
        }

        /// <summary>
        /// Wires ribbons
        /// </summary>
        public override void WireRibbon()
        {
            // The command set is named after the class plus a suffix, for example
            // AMConfigIndividualUserDataViewControllerRibbonCommands.
            commandSet = new SimpleCommandSet(GetType().Name + "RibbonCommands");

            removeButtonCommand = new SimpleCommand("bbiRemoveRule", On_bbiRemoveRule_Click);
            commandSet.Add(removeButtonCommand);

            SimpleCommand importSnippetCommand = new SimpleCommand("bbiImportActiveXTemplate", OnImportSnippet);
            commandSet.Add(importSnippetCommand);

            ActiveRibbonPage = "rulesPage";
        }

        void IGridUpdateHelper.SuspendDraw()
        {
            SuspendDraw();
        }

        void IGridUpdateHelper.ResumeDraw()
        {
            ResumeDraw();
        }

        #endregion Overrides

        #region IHelpTopicSource Members

        /// <summary>
        /// The topic number is formatted with the invariant culture so the help key never picks up
        /// culture-specific digits.
        /// </summary>
        string IHelpTopicSource.Topic { get { return 603.ToString(CultureInfo.InvariantCulture); } }

        #endregion

        #region Public

        /// <summary>
        /// Seeds the rename action with the rule's current display name, the rule itself and single
        /// selection. When PerformAction reports success, the rule's DisplayName is read back and
        /// returned; otherwise the empty string is returned, which callers can tell apart from a
        /// new name.
        /// </summary>
        public string InternalEditRule(RenameExtended userRename, object sender, EventArgs e)
        {
            userRename.EditAccountText = data.DisplayName;
            userRename.OldRule = data;
            userRename.MultiSelect = false;

            if (userRename.PerformAction(sender, e))
            {
                return data.DisplayName;
            }

            return string.Empty;
        }

        public void InternalRemoveRule()
        {
            if (OnDeleteRuleRequest != null)
            {
                OnDeleteRuleRequest(this, new DeleteUserRuleRequestEventArgs(data));
            }
        }

        public void UpdateBannerCaption()
        {
            // Fills the banner template resource with the rule's Name under the current culture;
            // Rule_PropertyChanged calls this again whenever Name changes, so the view must
            // already exist.
            view.BannerCaption = string.Format(CultureInfo.CurrentCulture, Resources.UserRuleBannerText, data.Name);
        }

        #endregion Public

        #region Private & Protected

        protected static void SuspendDraw()
        {
        }

        protected static void ResumeDraw()
        {
        }

        private void ShowDesktopIcon_CheckedChanged(object sender, EventArgs e)
        {
            // Writes only when the rule and checkbox differ. When the checkbox was just set from
            // the model by PolicyChangeRequestRuleSettings_PropertyChanged, the values already
            // match, so the round trip stops here. The four handlers below use the same guard.
            if (data.PolicyChangeRequestRuleSettings.ShowDesktopIcon != view.ShowDesktopIcon.Checked)
            {
                data.PolicyChangeRequestRuleSettings.ShowDesktopIcon = view.ShowDesktopIcon.Checked;
            }
        }

        private void ShowContextMenu_CheckedChanged(object sender, EventArgs e)
        {
            if (data.PolicyChangeRequestRuleSettings.ShowContextMenuItem != view.ShowContextMenu.Checked)
            {
                data.PolicyChangeRequestRuleSettings.ShowContextMenuItem = view.ShowContextMenu.Checked;
            }
        }

        private void ShowMessageBoxLink_CheckedChanged(object sender, EventArgs e)
        {
            if (data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied != view.ShowMessageBoxLink.Checked)
            {
                data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied = view.ShowMessageBoxLink.Checked;
            }
        }

        private void AllowImmediateRequests_CheckedChanged(object sender, EventArgs e)
        {
            if (data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled != view.AllowImmediateRequests.Checked)
            {
                data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled = view.AllowImmediateRequests.Checked;
            }
        }

        private void AllowEmailRequests_CheckedChanged(object sender, EventArgs e)
        {
            if (data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled != view.AllowEmailRequests.Checked)
            {
                data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled = view.AllowEmailRequests.Checked;
            }
        }

        private void PolicyChangeRequestRuleSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Maps each settings property name, compared ordinally, to its checkbox. If the
            // checkbox already holds the value, WinForms raises no CheckedChanged. If it changes,
            // the guarded handler finds the values equal, so no update loop forms. Other property
            // names are ignored.
            if (string.Compare(e.PropertyName, "ShowDesktopIcon", StringComparison.Ordinal) == 0)
            {
                view.ShowDesktopIcon.Checked = data.PolicyChangeRequestRuleSettings.ShowDesktopIcon;
            }

            if (string.Compare(e.PropertyName, "ShowContextMenuItem", StringComparison.Ordinal) == 0)
            {
                view.ShowContextMenu.Checked = data.PolicyChangeRequestRuleSettings.ShowContextMenuItem;
            }

            if (string.Compare(e.PropertyName, "AllowLinkFromAccessDenied", StringComparison.Ordinal) == 0)
            {
                view.ShowMessageBoxLink.Checked = data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied;
            }

            if (string.Compare(e.PropertyName, "EmailRequestsEnabled", StringComparison.Ordinal) == 0)
            {
                view.AllowEmailRequests.Checked = data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled;
            }

            if (string.Compare(e.PropertyName, "ImmediateRequestsEnabled", StringComparison.Ordinal) == 0)
            {
                view.AllowImmediateRequests.Checked = data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled;
            }
        }

        private void Rule_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a Name change affects the banner; other rule properties are ignored.
            if (string.Compare(e.PropertyName, "Name", StringComparison.Ordinal) == 0)
            {
                UpdateBannerCaption();
            }
        }

        private void OnImportSnippet(object sender, CommandExecuteEventArgs e)
        {
            // Hands the import to the navigation controller together with the rule currently
            // shown.
            parentController.ImportSnippet(data);
        }

        /// <summary>
        /// Handles the click of the remove rule button
        /// </summary>
        private void On_bbiRemoveRule_Click(object sender, EventArgs e)
        {
            if (OnDeleteRuleRequest != null)
            {
                OnDeleteRuleRequest(this, new DeleteUserRuleRequestEventArgs(data));
            }
        }

        private void view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Help is resolved from this controller, whose IHelpTopicSource.Topic supplies the
            // topic.
            HelpLinkResolver.Launch(this);
        }

        #endregion Private & Protected
    }
}
