/*
 * Binds one custom rule to its editing view and keeps the two in step. The rule's matching
 * condition is shown in an expression builder placed in the view's panel. Five policy change
 * request check boxes are mirrored both ways with the rule's settings, and the banner follows the
 * rule's name. Ribbon commands cut, copy and paste the condition through the clipboard, import a
 * snippet, or ask the owner to remove the rule. WireRibbon must run before OnLoadView, which sets
 * Enabled on the commands it creates, and CreateView must run before both to supply the view.
 * DeleteDeviceRuleRequestEventArgs carries a device rule to a delete request handler.
 */
namespace AMConsole.Controllers
{
    using AM;
    using AM.Language;
    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using DevExpress.XtraEditors;
    using EMActionManager.Controllers;
    using System;
    using System.ComponentModel;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.Windows.Forms;
    using UIFramework;
    using UIFramework.Controllers;
    using UIFramework.Ribbons.Command;
    using AMConsole.Help;
    using UIFramework.Help;
    using Action = System.Action;

    [HelpLink(@"\AM\Configuration\Views\Rules\IndividualCustomRule")]
    public class AMConfigIndividualCustomDataViewController : BaseGridViewController, IHelpTopicSource
    {
        /// <summary>
        /// The rule being edited. CreateView replaces it, and OnLoadView subscribes to whatever
        /// rule it then holds. DestroyView unsubscribes from the same object, so it must not change
        /// between load and destroy.
        /// </summary>
        private AM.CustomRule data;
        private AMConsole.Views.AMConfigIndividualCustomDataView _view;
        private readonly AM.Configuration configuration;
        private readonly AMNavBarController parentController;
        /// <summary>
        /// Set just before OnConfigurationUpdated writes MatchingCondition, so the change
        /// notification that write produces does not reload the builder the edit came from.
        /// UpdateIfExpressionView clears it again.
        /// </summary>
        private bool _conditionUpdatedViaCommit;
        /// <summary>
        /// Cached QueryPath of the rule, refreshed when Name changes. Rule_PropertyChanging only
        /// tests it for null, which it is until CreateView has run.
        /// </summary>
        private string _strDataQueryPath;
        /// <summary>
        /// Recreated by every LoadExpressionBuilder call, then disposed and nulled by
        /// UnloadExpressionBuilder.
        /// </summary>
        private AMExpressionBuilderViewController amExpressionBuilderViewController;
        /// <summary>
        /// These commands are created in WireRibbon and stay null until then.
        /// </summary>
        private SimpleCommand cmdImportSnippet;
        private SimpleCommand copyCommand;
        private SimpleCommand cutCommand;
        private SimpleCommand pasteCommand;
        private SimpleCommand removeButtonCommand;
        private LanguageSupport language = new LanguageSupport();

        /// <summary>
        /// Raised with the current rule when removal is asked for; this controller never deletes
        /// the rule itself.
        /// </summary>
        public event EventHandler<DeleteCustomRuleRequestEventArgs> OnDeleteRuleRequest;

        /// <summary>
        /// Only stores its arguments; the view is built later by CreateView.
        /// </summary>
        public AMConfigIndividualCustomDataViewController(AM.Configuration config, AMNavBarController parent,
            AM.CustomRule rule)
        {
            this.configuration = config;
            this.parentController = parent;
            this.data = rule;
        }

        /// <summary>
        /// Reads the first attribute returned by GetCustomAttributes(false), which on this class is
        /// the HelpLink attribute above it.
        /// </summary>
        string IHelpTopicSource.Topic
        {
            get
            {
                return (typeof(AMConfigIndividualCustomDataViewController).GetCustomAttributes(false)[0] as HelpLinkAttribute).LinkName;
            }
        }

        public override UserControl View
        {
            get
            {
                return this._view;
            }
        }

        public override string AutomationName
        {
            get
            {
                return this.data.Name;
            }
        }

        /// <summary>
        /// The argument is cast with as, so anything but a CustomRule leaves data null, and the
        /// QueryPath call then throws. An existing view is reused rather than rebuilt.
        /// </summary>
        public override object CreateView(object obj)
        {
            this.data = obj as AM.CustomRule;
            this._strDataQueryPath = this.data.QueryPath();
            if (this._view == null)
            {
                this._view = new AMConsole.Views.AMConfigIndividualCustomDataView();
            }
            return this._view;
        }

        /// <summary>
        /// Does nothing when no view exists. Rule handlers are detached before the view is
        /// disposed, so later rule notifications no longer reach it. Setting _view to null makes
        /// the next CreateView build a fresh view.
        /// </summary>
        public override void DestroyView()
        {
            if (this._view != null)
            {
                this.data.PropertyChanged -= new PropertyChangedEventHandler(this.Rule_PropertyChanged);
                this.data.Changing -= new AomObjectBase.onChangeDelegate(this.Rule_PropertyChanging);
                this.UnloadExpressionBuilder();
                this.data.PolicyChangeRequestRuleSettings.PropertyChanged -=
                                            new PropertyChangedEventHandler(this.PolicyChangeRequestRuleSettings_PropertyChanged);
                this._view.Dispose();
                this._view = null;
            }
        }

        /// <summary>
        /// Passes null for sender and arguments; the click handler reads neither.
        /// </summary>
        public void InternalRemoveRule()
        {
            this.On_bbiRemoveRule_Click(null, null);
        }

        /// <summary>
        /// The order matters: cut and copy are first disabled, and LoadExpressionBuilder re-enables
        /// them when the rule has a condition. Swapping these steps would leave them disabled for a
        /// rule that has one.
        /// </summary>
        public override void OnLoadView(object sender, EventArgs e)
        {
            this.UpdateBanner(this.data.Name);

            this.parentController.ControllerChanged(this);

            this.data.PropertyChanged += new PropertyChangedEventHandler(this.Rule_PropertyChanged);
            this.data.Changing += new AomObjectBase.onChangeDelegate(this.Rule_PropertyChanging);
            this.data.PolicyChangeRequestRuleSettings.PropertyChanged += new PropertyChangedEventHandler(this.PolicyChangeRequestRuleSettings_PropertyChanged);
            this._view.HelpRequested += new HelpEventHandler(view_HelpRequested);

            this.copyCommand.Enabled = false;
            this.cutCommand.Enabled = false;
            this.pasteCommand.Enabled = ClipboardHasData();

            this.LoadExpressionBuilder();

            // The check boxes take the stored values before their CheckedChanged handlers are
            // attached, so filling them does not write back to the rule.
            this._view.AllowEmailRequests.Checked = data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled;
            this._view.AllowImmediateRequests.Checked = data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled;
            this._view.ShowMessageBoxLink.Checked = data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied;
            this._view.ShowContextMenu.Checked = data.PolicyChangeRequestRuleSettings.ShowContextMenuItem;
            this._view.ShowDesktopIcon.Checked = data.PolicyChangeRequestRuleSettings.ShowDesktopIcon;
            this._view.AllowEmailRequests.CheckedChanged += new EventHandler(this.AllowEmailRequests_CheckedChanged);
            this._view.AllowImmediateRequests.CheckedChanged += new EventHandler(this.AllowImmediateRequests_CheckedChanged);
            this._view.ShowMessageBoxLink.CheckedChanged += new EventHandler(this.ShowMessageBoxLink_CheckedChanged);
            this._view.ShowContextMenu.CheckedChanged += new EventHandler(this.ShowContextMenu_CheckedChanged);
            this._view.ShowDesktopIcon.CheckedChanged += new EventHandler(this.ShowDesktopIcon_CheckedChanged);
        }

        /// <summary>
        /// Puts the given text into the localized banner template using the current culture.
        /// </summary>
        public void UpdateBanner(string text) =>
                    this._view.BannerCaption = string.Format(CultureInfo.CurrentCulture, this.language.GetString("CustomRuleBannerText"), text);

        public override void WireRibbon()
        {
            // The set name comes from the runtime type name, for example
            // "AMConfigIndividualCustomDataViewControllerRibbonCommands".
            this.commandSet = new SimpleCommandSet(base.GetType().Name + "RibbonCommands");
            this.cutCommand = new SimpleCommand("bbiCut", new EventHandler<CommandExecuteEventArgs>(this.OnCut));
            this.copyCommand = new SimpleCommand("bbiCopy", new EventHandler<CommandExecuteEventArgs>(this.OnCopy));
            this.pasteCommand = new SimpleCommand("bbiPaste", new EventHandler<CommandExecuteEventArgs>(this.OnPaste));
            this.cmdImportSnippet = new SimpleCommand("bbiImportActiveXTemplate", new EventHandler<CommandExecuteEventArgs>(this.OnImportSnippet));
            this.removeButtonCommand = new SimpleCommand("bbiRemoveRule", new EventHandler<CommandExecuteEventArgs>(this.On_bbiRemoveRule_Click));

            this.commandSet.Add(this.removeButtonCommand);
            this.commandSet.Add(this.cutCommand);
            this.commandSet.Add(this.copyCommand);
            this.commandSet.Add(this.pasteCommand);
            this.commandSet.Add(this.cmdImportSnippet);
            base.ActiveRibbonPage = "rulesPage";
        }

        /// <summary>
        /// Writes only when the values differ. The write raises
        /// PolicyChangeRequestRuleSettings_PropertyChanged, which sets the box to the value it
        /// already has, and this guard makes any repeat call a no-op.
        /// </summary>
        private void AllowEmailRequests_CheckedChanged (object sender, EventArgs e)
        {
            if (data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled != _view.AllowEmailRequests.Checked)
            {
                data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled = _view.AllowEmailRequests.Checked;
            }
        }

        private void AllowImmediateRequests_CheckedChanged (object sender, EventArgs e)
        {
            if (data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled != _view.AllowImmediateRequests.Checked)
            {
                data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled = _view.AllowImmediateRequests.Checked;
            }
        }

        /// <summary>
        /// A null or empty condition is passed on as string.Empty. Cut and copy are enabled only
        /// for a non-empty one. A null returned control adds nothing to the panel, and the update
        /// callback is wired only after the control is placed.
        /// </summary>
        private void LoadExpressionBuilder()
        {
            this.amExpressionBuilderViewController = new AMExpressionBuilderViewController();
            UserControl expressionControl;
            string conditionsXml = this.data.MatchingCondition;
            if (String.IsNullOrEmpty(conditionsXml))
            {
                expressionControl = this.amExpressionBuilderViewController.LoadAMExpressionBuilder(this._view, string.Empty);
            }
            else
            {
                expressionControl = this.amExpressionBuilderViewController.LoadAMExpressionBuilder(this._view, conditionsXml);
                cutCommand.Enabled = true;
                copyCommand.Enabled = true;
            }

            if (expressionControl != null)
            {
                expressionControl.Dock = DockStyle.Fill;
                _view.ExpressionBuilderPanel.Controls.Add(expressionControl);
            }

            this.amExpressionBuilderViewController.ConfigurationUpdated = new Action(this.OnConfigurationUpdated);
        }

        /// <summary>
        /// Raises OnDeleteRuleRequest only when something has subscribed to it.
        /// </summary>
        private void On_bbiRemoveRule_Click(object sender, EventArgs e)
        {
            if (OnDeleteRuleRequest != null)
            {
                OnDeleteRuleRequest(this, new DeleteCustomRuleRequestEventArgs(this.data));
            }
        }

        /// <summary>
        /// Fetches the builder's XML and compares it ordinally with the stored condition. Only a
        /// real difference opens a transaction, sets the flag that suppresses the builder reload,
        /// assigns the condition and commits. Cut and copy follow the new XML even when nothing
        /// changed: empty disables them, anything else enables them.
        /// </summary>
        private void OnConfigurationUpdated()
        {
            string xmlString = this.amExpressionBuilderViewController.UemConfigXml;
            if (String.Compare(xmlString, data.MatchingCondition, StringComparison.Ordinal) != 0)
            {
                this.data.TransactionManager.BeginTransaction(Phrase.TransactionCustomConditionChanged(this.data.Name));
                this._conditionUpdatedViaCommit = true;
                this.data.MatchingCondition = xmlString;
                this.data.TransactionManager.Commit();
            }

            if (string.IsNullOrEmpty(xmlString))
            {
                cutCommand.Enabled = false;
                copyCommand.Enabled = false;
            }
            else
            {
                cutCommand.Enabled = true;
                copyCommand.Enabled = true;
            }
        }

        private void OnImportSnippet(object sender, CommandExecuteEventArgs e)
        {
            // Delegates the snippet import for this rule to the parent navigation controller.
            this.parentController.ImportSnippet(this.data);
        }

        /// <summary>
        /// Copies a changed setting back into its check box. Names are matched ordinally, so case
        /// must be exact, and any other property name is ignored.
        /// </summary>
        private void PolicyChangeRequestRuleSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (String.Compare(e.PropertyName, "ShowDesktopIcon", StringComparison.Ordinal) == 0)
            {
                _view.ShowDesktopIcon.Checked = data.PolicyChangeRequestRuleSettings.ShowDesktopIcon;
            }
            if (String.Compare(e.PropertyName, "ShowContextMenuItem", StringComparison.Ordinal) == 0)
            {
                _view.ShowContextMenu.Checked = data.PolicyChangeRequestRuleSettings.ShowContextMenuItem;
            }
            if (String.Compare(e.PropertyName, "AllowLinkFromAccessDenied", StringComparison.Ordinal) == 0)
            {
                _view.ShowMessageBoxLink.Checked = data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied;
            }
            if (String.Compare(e.PropertyName, "EmailRequestsEnabled", StringComparison.Ordinal) == 0)
            {
                _view.AllowEmailRequests.Checked = data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled;
            }
            if (String.Compare(e.PropertyName, "ImmediateRequestsEnabled", StringComparison.Ordinal) == 0)
            {
                _view.AllowImmediateRequests.Checked = data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled;
            }
        }

        /// <summary>
        /// A Name change refreshes the cached query path and the banner. A MatchingCondition
        /// change, such as one made by paste or a transaction, reloads the builder unless this
        /// controller's own commit caused it.
        /// </summary>
        private void Rule_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (String.Compare(e.PropertyName, "Name", StringComparison.Ordinal) == 0)
            {
                this._strDataQueryPath = this.data.QueryPath();
                this._view.BannerCaption = string.Format(CultureInfo.CurrentCulture, this.language.GetString("CustomRuleBannerText"),
                   this.data.Name);
            }
            if (String.Compare(e.PropertyName, "MatchingCondition", StringComparison.Ordinal) == 0)
            {
                this.UpdateIfExpressionView();
            }
        }

        /// <summary>
        /// Runs before a change is applied. For a Name change it builds the phrase from the name
        /// data still holds, and UpdateBanner puts that phrase into the banner template. It is
        /// skipped until CreateView has set the query path.
        /// </summary>
        private void Rule_PropertyChanging(AomObjectBase sender, AomEventArgsBase eventArgs)
        {
            if (String.Compare(eventArgs.Path, "Name", StringComparison.Ordinal) == 0 && 
                this._strDataQueryPath != null)
            {
                this.UpdateBanner(Phrase.CustomRuleBannerText(this.data.Name));
            }
        }

        private void ShowContextMenu_CheckedChanged(object sender, EventArgs e)
        {
            if (data.PolicyChangeRequestRuleSettings.ShowContextMenuItem != _view.ShowContextMenu.Checked)
            {
                data.PolicyChangeRequestRuleSettings.ShowContextMenuItem = _view.ShowContextMenu.Checked;
            }
        }

        private void ShowDesktopIcon_CheckedChanged(object sender, EventArgs e)
        {
            if (data.PolicyChangeRequestRuleSettings.ShowDesktopIcon != _view.ShowDesktopIcon.Checked)
            {
                data.PolicyChangeRequestRuleSettings.ShowDesktopIcon = _view.ShowDesktopIcon.Checked;
            }
        }

        private void ShowMessageBoxLink_CheckedChanged(object sender, EventArgs e)
        {
            if (data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied != _view.ShowMessageBoxLink.Checked)
            {
                data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied = _view.ShowMessageBoxLink.Checked;
            }
        }

        /// <summary>
        /// Does nothing when no builder is loaded, so a second call in a row has no effect.
        /// </summary>
        private void UnloadExpressionBuilder()
        {
            if (this.amExpressionBuilderViewController != null)
            {
                this.amExpressionBuilderViewController.UnloadAMExpressionBuilder();
                this.amExpressionBuilderViewController.Dispose();
                this.amExpressionBuilderViewController = null;
            }
        }

        /// <summary>
        /// The flag is cleared after every call, so only the first notification after an own commit
        /// is skipped and later external changes still reload the builder.
        /// </summary>
        private void UpdateIfExpressionView()
        {
            if (!this._conditionUpdatedViaCommit)
            {
                this.UnloadExpressionBuilder();
                this.LoadExpressionBuilder();
            }
            this._conditionUpdatedViaCommit = false;
        }

        private void view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(this);
        }

        protected void OnCopy(object sender, EventArgs e)
        {
            DoClipboardAction(false);
        }

        protected void OnCut(object sender, EventArgs e)
        {
            DoClipboardAction(true);
        }

        /// <summary>
        /// Only clipboard objects from a custom rule are accepted; any other source, or a source
        /// rule no longer in the configuration, shows the unable-to-drop message. The clone is
        /// parsed from the clipboard's rule XML to read its identifier. One transaction sets this
        /// rule's condition and, for a cut from another rule, empties that rule's condition. For
        /// example, cutting from rule A and pasting into B gives B A's condition, empties A, clears
        /// the clipboard and disables paste. Pasting a cut back into A only reassigns the same
        /// condition and keeps the clipboard.
        /// </summary>
        private void OnPaste(object sender, EventArgs e)
        {
            if (ClipboardHasData())
            {
                IDataObject ido = Clipboard.GetDataObject();
                string clipFormat = typeof(AMClipboardObject).FullName;
                AMClipboardObject clipObj = ido.GetData(clipFormat) as AMClipboardObject;
                if (clipObj != null)
                {
                    var cannotDrop = false;
                    if (clipObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.CustomRule)
                    {
                        AM.Rule sourceRule = GetSourceRuleFromClipboardObject(clipObj);
                        
                        if (sourceRule != null)
                        {
                            AM.Rule sourceRuleClone;
                            CopyPasteHelper.CreateSourceRuleCopy(sourceRule, out sourceRuleClone);

                            // The parsed clone supplies the identifier compared below to tell a
                            // paste onto the rule itself from a paste onto another rule.
                            sourceRuleClone.ParseXml(clipObj.SourceRule);

                            bool removeFromSource = clipObj.DeleteFromSource;
                            string cutMessage = Phrase.PasteIntoCustomRule(this.data.Name);
                            this.data.TransactionManager.BeginTransaction(cutMessage);
                            this.data.MatchingCondition = clipObj.SourceObjectsCollectionXml;

                            if ((sourceRuleClone != null) && removeFromSource)
                            {
                                // only do a removal if not dropped onto itself
                                if (String.Compare(sourceRuleClone.AomObjectIdentifier, this.data.AomObjectIdentifier, StringComparison.Ordinal) != 0)
                                {
                                    (sourceRule as CustomRule).MatchingCondition = String.Empty;
                                    Clipboard.Clear();
                                    this.pasteCommand.Enabled = false;
                                }
                            }
                            this.data.TransactionManager.Commit();
                        }
                        else
                        {
                            cannotDrop = true;
                        }
                    }
                    else
                    {
                        // the source is not a custom rule
                        cannotDrop = true;
                    }
                    // Shown modally over this view with a stop icon and an OK button.
                    if (cannotDrop)
                    {
                        string text = Phrase.NavBarUnableToDropText;
                        string caption = Phrase.NavBarUnableToDropCaption;
                        XtraMessageBox.Show(_view, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// A cut removes nothing here; it only sets DeleteFromSource, and the source condition is
        /// emptied later by paste. Paste is re-enabled by checking the clipboard after the data is
        /// set.
        /// </summary>
        private void DoClipboardAction(bool isCutAction)
        {
            AMClipboardObject clipboardObj =
                CreateRuleItemSelectionClipboardObject(isCutAction);

            var clipboardFormat = DataFormats.GetFormat(typeof(AMClipboardObject).FullName);
            DataObject dataObject = new DataObject();
            dataObject.SetData(clipboardFormat.Name, true, clipboardObj);
            Clipboard.SetDataObject(dataObject);
            pasteCommand.Enabled = ClipboardHasData();
        }

        /// <summary>
        /// Snapshots the current condition and the whole rule XML. OnPaste later looks up the
        /// source rule by the name found in that XML.
        /// </summary>
        private AMClipboardObject CreateRuleItemSelectionClipboardObject(bool deleteFromThisCollection)
        {
            AMClipboardObject clipboardObj =
            new AMClipboardObject()
            {
                SourceObjectsCollectionXml = this.data.MatchingCondition,
                FromSourceList = AMClipboardObject.DraggingFromSourceList.CustomRule,
                SourceRule = data.Xml,
                DeleteFromSource = deleteFromThisCollection,
                SourceRuleType = typeof(CustomRule),
                ItemType = AMClipboardObject.EItemType.CustomRule
            };

            return clipboardObj;
        }

        private static bool ClipboardHasData()
        {
            // Presence is tested by the full type name of AMClipboardObject, the same format name
            // used by DoClipboardAction and OnPaste.
            IDataObject ido = Clipboard.GetDataObject();
            string clipFormat = typeof(AMClipboardObject).FullName;
            return ido.GetDataPresent(clipFormat);
        }

        /// <summary>
        /// Returns null unless the clipboard says the source is a CustomRule and its XML yields a
        /// non-empty name. Such a name is then looked up in the configuration's custom rules.
        /// </summary>
        private AM.Rule GetSourceRuleFromClipboardObject(AMClipboardObject clipboardObj)
        {
            AM.Rule sourceRule = null;
            string itemKey = FindSourceRuleKey(clipboardObj.SourceRuleType, clipboardObj.SourceRule);

            if ((clipboardObj.SourceRuleType == typeof(CustomRule)) && !string.IsNullOrEmpty(itemKey))
            {
                sourceRule = this.configuration.CustomRules[itemKey];
            }

            return sourceRule;
        }

        /// <summary>
        /// Parses the XML into a fresh instance of the matching type just to read its key.
        /// ApplicationGroup is keyed by Path and the other types by Name. Any unlisted type returns
        /// string.Empty. For example, a CustomRule type with the XML of rule "Finance" returns
        /// "Finance".
        /// </summary>
        private static string FindSourceRuleKey(Type ruleType, string xml)
        {
            string key = string.Empty;

            if (ruleType == typeof(UserRule))
            {
                UserRule rule = UserRule.ManufactureInstance();
                rule.ParseXml(xml);
                key = rule.Name;
            }
            else if (ruleType == typeof(GroupRule))
            {
                GroupRule rule = GroupRule.ManufactureInstance();
                rule.ParseXml(xml);
                key = rule.Name;
            }
            else if (ruleType == typeof(ScriptedRule))
            {
                ScriptedRule rule = ScriptedRule.ManufactureInstance();
                rule.ParseXml(xml);
                key = rule.Name;
            }
            else if (ruleType == typeof(DeviceRule))
            {
                DeviceRule rule = DeviceRule.ManufactureInstance();
                rule.ParseXml(xml);
                key = rule.Name;
            }
            else if (ruleType == typeof(CustomRule))
            {
                CustomRule rule = CustomRule.ManufactureInstance();
                rule.ParseXml(xml);
                key = rule.Name;
            }
            else if (ruleType == typeof(ApplicationGroup))
            {
                ApplicationGroup rule = ApplicationGroup.ManufactureInstance();
                rule.ParseXml(xml);
                key = rule.Path;
            }
            else if (ruleType == typeof(ProcessRule))
            {
                ProcessRule rule = ProcessRule.ManufactureInstance();
                rule.ParseXml(xml);
                key = rule.Name;
            }

            return key;
        }
    }

    /// <summary>
    /// Read-only carrier for a device rule; the rule is fixed at construction and exposed through
    /// Data with no setter.
    /// </summary>
    public class DeleteDeviceRuleRequestEventArgs : EventArgs
    {
        private AM.DeviceRule data;

        public DeleteDeviceRuleRequestEventArgs(AM.DeviceRule data)
        {
            this.data = data;
        }

        public AM.DeviceRule Data
        {
            get
            {
                return this.data;
            }
        }
    }
}
