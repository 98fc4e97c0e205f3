/*
 * Binds one scripted rule to its detail view. The script text, the run-as context, the wait flag
 * and five policy-change-request settings are each bound both ways: a control event writes into
 * the rule only when the value differs, and the rule's PropertyChanged writes back into the
 * controls. Full edits go through EdcalmeRio, which opens a dialog on a clone of the rule inside a
 * monitored transaction, copies six fields back on OK and commits. Removal is only requested
 * through OnDeleteRuleRequest. CreateView must run before OnLoadView, and DestroyView detaches the
 * rule handlers before disposing the view.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using AM;
using AM.Dialogs;
using AM.Language;

using AMConsole.Help;
using AMConsole.Properties;
using AMConsole.Views;

using ValroTro.Aom.Transactions;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using ICSharpCode.TextEditor.Document;

using UIFramework.Controllers;
using UIFramework.Ribbons.Command;

namespace AMConsole.Controllers
{
	/// <summary>
	/// Carries a process rule to the handler of a delete request.
	/// </summary>
	public class DeleteProcessRuleRequestEventArgs : EventArgs
	{
		private ProcessRule data;

		public DeleteProcessRuleRequestEventArgs(ProcessRule data)
		{
			this.data = data;
		}

		public ProcessRule Data
		{
			get { return this.data; }
		}
	}

	/// <summary>
	/// Carries the scripted rule that On_bbiRemoveRule_Click asks the OnDeleteRuleRequest
	/// subscriber to remove.
	/// </summary>
	public class DeleteScriptedRuleRequestEventArgs : EventArgs
	{
		private ScriptedRule data;

		public DeleteScriptedRuleRequestEventArgs(ScriptedRule data)
		{
			this.data = data;
		}

		public ScriptedRule Data
		{
			get { return this.data; }
		}
	}

	public class AMConfigIndividualScriptedDataViewController : BaseGridViewController, IHelpTopicSource
	{
		#region Public Events

		/// <summary>
		/// With no subscriber, remove requests from the ribbon or InternalRemoveRule have no
		/// effect.
		/// </summary>
		public event EventHandler<DeleteScriptedRuleRequestEventArgs> OnDeleteRuleRequest;

		#endregion Public Events

		#region Private Data Members

		/// <summary>
		/// Replaced by CreateView; every binding in OnLoadView and DestroyView acts on the rule
		/// held here at that time.
		/// </summary>
		private ScriptedRule data;

		private AMConfigIndividualScriptedDataView _view;

		// parent controller
		private readonly AMNavBarController parentController;

		// Ribbon commands
		private SimpleCommand editButtonCommand;

		private SimpleCommand removeButtonCommand;
		private SimpleCommand scriptOptionsCommand;

		/// <summary>
		/// Source of the localized banner template and the run-as combo captions.
		/// </summary>
		private readonly LanguageSupport language = new LanguageSupport();

		#endregion Private Data Members

		#region Public Methods

		public AMConfigIndividualScriptedDataViewController(AMNavBarController parent, ScriptedRule rule)
		{
			//
			// Remember the parent controller - so that we can notify it when a rule has been updated
			// as it needs to refresh it's tree
			//
			this.parentController = parent;

			//
			// Remember the data that we are to be viewing
			//
			this.data = rule;
		}

		string IHelpTopicSource.Topic
		{
			get { return 625.ToString(CultureInfo.InvariantCulture); }
		}

		/// <summary>
		/// Opens the edit dialog with initiallyShowScript true; InternalShowScriptOptions opens the
		/// same dialog with false.
		/// </summary>
		public void InternalEdcalmeRio()
		{
			this.EdcalmeRio(true);
		}

		/// <summary>
		/// The handler ignores sender and e, so passing nulls is fine.
		/// </summary>
		public void InternalRemoveRule()
		{
			this.On_bbiRemoveRule_Click(null, null);
		}

		public void InternalShowScriptOptions()
		{
			this.EdcalmeRio(false);
		}

		/// <summary>
		/// Needs the view from CreateView. Each control is filled from the rule before its change
		/// handler is attached, so loading does not write values back into the rule.
		/// </summary>
		public override void OnLoadView(object sender, EventArgs e)
		{
			// let the parent controller know that its tree probably needs updating.
			this.parentController.ControllerChanged(this);

			this.UpdateBanner(data.Name);

			this._view.ScriptRichEdit.Text = this.data.Script;

			// If a SyntaxHighlighter folder exists under the startup path, its mode files are
			// registered with the shared HighlightingManager before the highlighting is selected.
			string synstaxHighlightingPath = Path.Combine(Application.StartupPath, "SyntaxHighlighter");
			if (Directory.Exists(synstaxHighlightingPath))
			{
				FileSyntaxModeProvider fsmProvider = new FileSyntaxModeProvider(synstaxHighlightingPath);
				HighlightingManager.Manager.AddSyntaxModeFileProvider(fsmProvider);
			}

			// The highlighting mode is chosen by the member name of the rule's ScriptType in
			// ScriptingLanguage.
			this._view.ScriptRichEdit.SetHighlighting(Enum.GetName(typeof(ScriptingLanguage), this.data.ScriptType));

			this._view.WaitForCompletionCheckBox.Checked = this.data.WaitForLogin;

			this.FillRunAsContextCombo();
			// Needs FillRunAsContextCombo to have added its items first, because the context's
			// integer value is used directly as the item index.
			this._view.RunScriptAsComboBox.SelectedIndex = (int)this.data.Context;
			// Waiting for completion is offered only for per-session contexts; for
			// PerComputerAsSystem the box is disabled.
			if (this.data.Context == ExecutionContext.PerComputerAsSystem)
			{
				this._view.WaitForCompletionCheckBox.Enabled = false;
			}
			else
			{
				this._view.WaitForCompletionCheckBox.Enabled = true;
			}

			// register with property changed event so that controls can be updated when name changed
			this.data.PropertyChanged += this.Rule_PropertyChanged;

			this._view.EdcalmeRioLink.HyperlinkClick += this.EdcalmeRioLink_LinkClicked;
			this._view.RunScriptAsComboBox.SelectedIndexChanged += this.RunScriptAsComboBox_SelectedIndexChanged;
			this._view.WaitForCompletionCheckBox.CheckedChanged += this.WaitForCompletionCheckbox_CheckedChanged;

			this._view.HelpRequested += new HelpEventHandler(view_HelpRequested);

			// Event hook for the policy change request view
			this._view.AllowEmailRequests.Checked = this.data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled;
			this._view.AllowImmediateRequests.Checked = this.data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled;
			this._view.ShowMessageBoxLink.Checked = this.data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied;
			this._view.ShowContextMenu.Checked = this.data.PolicyChangeRequestRuleSettings.ShowContextMenuItem;
			this._view.ShowDesktopIcon.Checked = this.data.PolicyChangeRequestRuleSettings.ShowDesktopIcon;

			this._view.AllowEmailRequests.CheckedChanged += AllowEmailRequests_CheckedChanged;
			this._view.AllowImmediateRequests.CheckedChanged += AllowImmediateRequests_CheckedChanged;
			this._view.ShowMessageBoxLink.CheckedChanged += ShowMessageBoxLink_CheckedChanged;
			this._view.ShowContextMenu.CheckedChanged += ShowContextMenu_CheckedChanged;
			this._view.ShowDesktopIcon.CheckedChanged += ShowDesktopIcon_CheckedChanged;

			// Attached after the checkboxes are filled, so the initial fill does not trigger the
			// model-to-view handler.
			this.data.PolicyChangeRequestRuleSettings.PropertyChanged += PolicyChangeRequestRuleSettings_PropertyChanged;
		}

		public void UpdateBanner(string text)
		{
			// Formats the localized ScriptedRuleBannerText template with text under the current
			// culture; OnLoadView passes the rule Name.
			this._view.BannerCaption = string.Format(CultureInfo.CurrentCulture, language.GetString("ScriptedRuleBannerText"), text);
		}

		#endregion Public Methods

		#region Public Properties

		public override UserControl View
		{
			get { return this._view; }
		}

		public override string AutomationName
		{
			get { return this.data.Name; }
		}

		#endregion Public Properties

		/// <summary>
		/// The as cast gives null when obj is not a ScriptedRule. The view is created once and
		/// reused on later calls.
		/// </summary>
		public override object CreateView(object obj)
		{
			this.data = obj as ScriptedRule;

			if (null == _view)
			{
				this._view = new AMConfigIndividualScriptedDataView();
			}
			return this._view;
		}

		/// <summary>
		/// Unhooks the rule and settings handlers so the rule stops calling into a disposed view;
		/// does nothing when no view exists.
		/// </summary>
		public override void DestroyView()
		{
			if (null != this._view)
			{
				this.data.PropertyChanged -= this.Rule_PropertyChanged;
				this.data.PolicyChangeRequestRuleSettings.PropertyChanged -= PolicyChangeRequestRuleSettings_PropertyChanged;
				this._view.Dispose();
				this._view = null;
			}
		}

		/// <summary>
		/// Registers the remove, edit, script-options and import handlers under their ribbon ids in
		/// a set named after the runtime type.
		/// </summary>
		public override void WireRibbon()
		{
			this.commandSet = new SimpleCommandSet(this.GetType().Name + "RibbonCommands");
			this.removeButtonCommand = new SimpleCommand("bbiRemoveRule", On_bbiRemoveRule_Click);
			this.commandSet.Add(this.removeButtonCommand);

			this.editButtonCommand = new SimpleCommand("bbiEdcalmeRio", On_bbiEditRule_Click);
			this.commandSet.Add(this.editButtonCommand);

			this.scriptOptionsCommand = new SimpleCommand("bbiScriptOptions", On_bbiScriptOptions_Click);
			this.commandSet.Add(this.scriptOptionsCommand);

			SimpleCommand importButtCommand = new SimpleCommand("bbiImportActiveXTemplate", OnImportSnippet);
			this.commandSet.Add(importButtCommand);

			this.ActiveRibbonPage = "rulesPage";
		}

		#region Private Methods

		/// <summary>
		/// This view-to-model handler and the ones like it assign only when the values differ,
		/// which ends the echo started when the model updates the checkbox.
		/// </summary>
		private void AllowEmailRequests_CheckedChanged(object sender, EventArgs e)
		{
			if (this.data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled != this._view.AllowEmailRequests.Checked)
			{
				this.data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled = this._view.AllowEmailRequests.Checked;
			}
		}

		private void AllowImmediateRequests_CheckedChanged(object sender, EventArgs e)
		{
			if (this.data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled != this._view.AllowImmediateRequests.Checked)
			{
				this.data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled = this._view.AllowImmediateRequests.Checked;
			}
		}

		/// <summary>
		/// The dialog edits a clone, so cancelling leaves the rule untouched. On OK six fields are
		/// copied back; Name and the policy settings are not. Each assignment raises
		/// PropertyChanged, and Rule_PropertyChanged then refreshes the matching controls.
		/// </summary>
		private void EdcalmeRio(bool initiallyShowScript)
		{
			using (EdcalmeRioDlg edcalmeRioDlg = new EdcalmeRioDlg(initiallyShowScript))
			{
				edcalmeRioDlg.ScriptData = this.data.Clone() as ScriptedRule;

				// The transaction is named with a localized phrase built from the rule name.
				string translatedString = (string)Phrase.EdcalmeRioedRuleTransactionName(data.Name);
				using (Transaction transaction = this.data.TransactionManager.BeginMonitoredTransaction(translatedString))
				{
					if (DialogResult.OK == edcalmeRioDlg.ShowDialog(this._view))
					{
						this.data.Script = edcalmeRioDlg.ScriptData.Script;
						this.data.WaitForLogin = edcalmeRioDlg.ScriptData.WaitForLogin;
						this.data.EntryFunction = edcalmeRioDlg.ScriptData.EntryFunction;
						this.data.Timeout = edcalmeRioDlg.ScriptData.Timeout;
						this.data.Context = edcalmeRioDlg.ScriptData.Context;
						this.data.ScriptType = edcalmeRioDlg.ScriptData.ScriptType;
						// Commit happens only on OK; otherwise the using block disposes the
						// transaction without committing it.
						transaction.Commit();
					}
				}
			}
		}

		private void EdcalmeRioLink_LinkClicked(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
		{
			this.EdcalmeRio(true);
		}

		/// <summary>
		/// Item order fixes index-to-enum mapping: index 0 is PerSessionAsUser, 1 is
		/// PerSessionAsSystem and 2 is PerComputerAsSystem. Both OnLoadView and
		/// RunScriptAsComboBox_SelectedIndexChanged rely on these indexes equalling the
		/// ExecutionContext integer values.
		/// </summary>
		private void FillRunAsContextCombo()
		{
			ImageComboBoxItemCollection items = this._view.RunScriptAsComboBox.Properties.Items;
			items.BeginUpdate();
			items.Add(new ImageComboBoxItem(language.GetString("RunPerSessionAsUserText"), ExecutionContext.PerSessionAsUser));
			items.Add(new ImageComboBoxItem(language.GetString("RunPerSessionAsSystemText"), ExecutionContext.PerSessionAsSystem));
			items.Add(new ImageComboBoxItem(language.GetString("RunPerComputerAsSystemText"), ExecutionContext.PerComputerAsSystem));
			items.EndUpdate();
		}

		private void On_bbiEditRule_Click(object sender, EventArgs e)
		{
			this.EdcalmeRio(true);
		}

		private void On_bbiRemoveRule_Click(object sender, EventArgs e)
		{
			if (null != OnDeleteRuleRequest)
			{
				OnDeleteRuleRequest(this, new DeleteScriptedRuleRequestEventArgs(this.data));
			}
		}

		private void On_bbiScriptOptions_Click(object sender, EventArgs e)
		{
			this.InternalShowScriptOptions();
		}

		private void OnImportSnippet(object sender, CommandExecuteEventArgs e)
		{
			this.parentController.ImportSnippet(this.data);
		}

		/// <summary>
		/// Ordinal, case-exact name checks; each match copies only that one setting into its
		/// checkbox.
		/// </summary>
		private void PolicyChangeRequestRuleSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (0 == string.Compare(e.PropertyName, "ShowDesktopIcon", StringComparison.Ordinal))
			{
				this._view.ShowDesktopIcon.Checked = this.data.PolicyChangeRequestRuleSettings.ShowDesktopIcon;
			}
			if (0 == string.Compare(e.PropertyName, "ShowContextMenuItem", StringComparison.Ordinal))
			{
				this._view.ShowContextMenu.Checked = this.data.PolicyChangeRequestRuleSettings.ShowContextMenuItem;
			}
			if (0 == string.Compare(e.PropertyName, "AllowLinkFromAccessDenied", StringComparison.Ordinal))
			{
				this._view.ShowMessageBoxLink.Checked = this.data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied;
			}
			if (0 == string.Compare(e.PropertyName, "EmailRequestsEnabled", StringComparison.Ordinal))
			{
				this._view.AllowEmailRequests.Checked = this.data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled;
			}
			if (0 == string.Compare(e.PropertyName, "ImmediateRequestsEnabled", StringComparison.Ordinal))
			{
				this._view.AllowImmediateRequests.Checked = this.data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled;
			}
		}

		/// <summary>
		/// Refreshes only the controls tied to the changed property. A "Script" change selects all
		/// the editor text, deletes it through the text area's clipboard handler, then assigns the
		/// new script.
		/// </summary>
		private void Rule_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (0 == string.Compare(e.PropertyName, "Script", StringComparison.Ordinal))
			{
				this._view.ScriptRichEdit.ActiveTextAreaControl.TextArea.ClipboardHandler.SelectAll(null, null);
				this._view.ScriptRichEdit.ActiveTextAreaControl.TextArea.ClipboardHandler.Delete(null, null);
				this._view.ScriptRichEdit.Text = data.Script;
			}

			if (0 == string.Compare(e.PropertyName, "Name", StringComparison.Ordinal))
			{
				this._view.BannerCaption = string.Format(CultureInfo.CurrentCulture, this.language.GetString("ScriptedRuleBannerText"), this.data.Name);
			}

			if (0 == string.Compare(e.PropertyName, "WaitForLogin", StringComparison.Ordinal))
			{
				this._view.WaitForCompletionCheckBox.Checked = this.data.WaitForLogin;
			}

			// Changing the context also changes whether the wait box can be edited, as in
			// OnLoadView.
			if (0 == string.Compare(e.PropertyName, "Context", StringComparison.Ordinal))
			{
				this._view.RunScriptAsComboBox.SelectedIndex = (int)this.data.Context;
				if (this.data.Context == ExecutionContext.PerComputerAsSystem)
				{
					this._view.WaitForCompletionCheckBox.Enabled = false;
				}
				else
				{
					this._view.WaitForCompletionCheckBox.Enabled = true;
				}
			}

			if (0 == string.Compare(e.PropertyName, "ScriptType", StringComparison.Ordinal))
			{
				this._view.ScriptRichEdit.SetHighlighting(Enum.GetName(typeof(ScriptingLanguage), this.data.ScriptType));
			}
		}

		/// <summary>
		/// Casts the selected index to ExecutionContext. For example, picking the third item gives
		/// index 2, and the rule's Context is set to (ExecutionContext)2. That value's
		/// PropertyChanged then reselects index 2, and this handler skips it because the values
		/// already match.
		/// </summary>
		private void RunScriptAsComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._view.RunScriptAsComboBox.SelectedIndex != (int)this.data.Context)
			{
				this.data.Context = (ExecutionContext)this._view.RunScriptAsComboBox.SelectedIndex;
			}
		}

		private void ShowContextMenu_CheckedChanged(object sender, EventArgs e)
		{
			if (this.data.PolicyChangeRequestRuleSettings.ShowContextMenuItem != this._view.ShowContextMenu.Checked)
			{
				this.data.PolicyChangeRequestRuleSettings.ShowContextMenuItem = this._view.ShowContextMenu.Checked;
			}
		}

		private void ShowDesktopIcon_CheckedChanged(object sender, EventArgs e)
		{
			if (this.data.PolicyChangeRequestRuleSettings.ShowDesktopIcon != this._view.ShowDesktopIcon.Checked)
			{
				this.data.PolicyChangeRequestRuleSettings.ShowDesktopIcon = this._view.ShowDesktopIcon.Checked;
			}
		}

		private void ShowMessageBoxLink_CheckedChanged(object sender, EventArgs e)
		{
			if (this.data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied != this._view.ShowMessageBoxLink.Checked)
			{
				this.data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied = this._view.ShowMessageBoxLink.Checked;
			}
		}

		private void view_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			HelpLinkResolver.Launch(this);
		}

		/// <summary>
		/// Writes only on a real difference, so the update coming from Rule_PropertyChanged does
		/// not set WaitForLogin a second time.
		/// </summary>
		private void WaitForCompletionCheckbox_CheckedChanged(object sender, EventArgs e)
		{
			if (this.data.WaitForLogin != this._view.WaitForCompletionCheckBox.Checked)
			{
				this.data.WaitForLogin = this._view.WaitForCompletionCheckBox.Checked;
			}
		}

		#endregion Private Methods
	}

	/// <summary>
	/// Carries a user rule to the handler of a delete request.
	/// </summary>
	public class DeleteUserRuleRequestEventArgs : EventArgs
	{
		private UserRule data;

		public DeleteUserRuleRequestEventArgs(UserRule data)
		{
			this.data = data;
		}

		public UserRule Data
		{
			get { return this.data; }
		}
	}
}
