/*
 * Builds the console's ribbon commands and context menus for plug-in actions, and runs plug-in
 * actions, wizards and condition builders against the selected event branch or action.
 * WirePlugInActionsRibbon fills commandSet, which FindCommand and ActionContextMenu then search.
 * The show and invoke paths follow one pattern: call ActionView.BeginUpdate, begin a transaction
 * on the branch's transaction manager, and show the plug-in's dialog or wizard. They then commit,
 * or roll back when the result is not OK. Exceptions go to HandleActionException, which shows an
 * error dialog, rolls back and ends the view update. SelectedConfigurationData carries the branch
 * and optional action that the adding paths take as their configuration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using ValroTro.Aom;
using ValroTro.Aom.Transactions;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using EMConsole.Dialogs.Controllers;
using EMConsole.ExpressionBuilder.Controllers;
using Resources = EMConsole.Properties.Resources;
using UEM;
using EventType = UEM.EventType;
using UEM.Helpers;
using UIFramework.Ribbons;
using UIFramework.Ribbons.Command;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Extensions;
using PlugInActions.Interfaces;
using Action = UEM.Action;

namespace EMConsole.Controllers
{
    /// <summary>
    /// Console-specific controller that fills in the base controller's hooks: it wires ribbon
    /// galleries, checks whether actions are allowed, and opens editors and wizards that either
    /// edit an existing action or append new actions under the current selection.
    /// </summary>
    public class EMPlugInActionController : PlugInActionBaseController
    {
        #region member variables

        /// <summary>
        /// Holds the selection that new actions are added under: the event branch, which always
        /// supplies the transaction manager, and an optional parent action whose child Actions
        /// collection is used instead of the branch's when it is set.
        /// </summary>
        public class SelectedConfigurationData
        {
            /// <summary>
            /// Optional parent action; when null, new actions go directly into the branch's Actions
            /// collection and take the branch's enabled state.
            /// </summary>
            private Action m_SelectedAction;
            /// <summary>
            /// The branch whose TransactionManager begins, commits and rolls back every change made
            /// through this selection, even when the actions are appended under SelectedAction.
            /// </summary>
            private Branch m_SelectedEventBranch;

            public SelectedConfigurationData(Branch selectedEventBranch)
            {
                this.m_SelectedEventBranch = selectedEventBranch;
            }

            public SelectedConfigurationData(Branch selectedEventBranch, Action selectedAction)
            {
                this.m_SelectedEventBranch = selectedEventBranch;
                this.m_SelectedAction = selectedAction;
            }

            public Action SelectedAction
            {
                get { return m_SelectedAction; }
                set { m_SelectedAction = value; }
            }

            public Branch SelectedEventBranch
            {
                get { return m_SelectedEventBranch; }
                set { m_SelectedEventBranch = value; }
            }
        }

        /// <summary>
        /// Flag values handed to the gallery command sets, and to the custom-rule command, in
        /// WirePlugInActionsRibbon; each ribbon button receives its own value, and their meaning is
        /// defined by ActionTypeFlags.
        /// </summary>
        private const ActionTypeFlags RegistryConditionFlags = (ActionTypeFlags)6597069766656L;
        private const ActionTypeFlags ActiveDirectoryFlags = (ActionTypeFlags)50331648L;
        private const ActionTypeFlags ConditionalComputerFlags = (ActionTypeFlags)2281701376L;

        private const ActionTypeFlags ConditionalCustomRuleFlags = (ActionTypeFlags)1073741824L;

        private const ActionTypeFlags ConditionalSessionClientFlags = (ActionTypeFlags)6755400246362112L;
        private const ActionTypeFlags ConditionalUserFlags = (ActionTypeFlags)4362076160L;

        private const ActionTypeFlags EnvironmentConditionFlag = (ActionTypeFlags)549755813888L;

        private const ActionTypeFlags FileFolderConditionFlags = (ActionTypeFlags)1099511627776L;

        private const ActionTypeFlags FlowControlFlags = (ActionTypeFlags)52776558133760L;
        #endregion

        #region constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public EMPlugInActionController(IWin32Window mainWindowHandle, UIFramework.Interfaces.IRibbonController ribbonController, EMConsole.Interfaces.IFindPlugInActionController findPlugInActionController)
            : base(mainWindowHandle, ribbonController, findPlugInActionController)
        {
        }

        #endregion

        #region ribbon methods

        /// <summary>
        /// Function that will enumerate the ribbon commands.
        /// </summary>
        /// <param name="buttonName">The name of the command you are looking for.</param>
        /// <returns>Return the command corresponding to the button name, otherwise null.</returns>
        public override CommandNode FindCommand(string buttonName)
        {
            // Linear search over commandSet with ordinal, case-sensitive string equality;
            // "bbiFlowControl" matches the wired flow-control gallery, but "bbiflowcontrol" falls
            // through and returns null.
            foreach (CommandNode node in commandSet)
            {
                if (node.CommandName == buttonName)
                {
                    return node;
                }
            }

            // No command has this name, so callers such as ActionContextMenu skip the ribbon item.
            return null;
        }

        /// <summary>
        /// A helper function that will build the context menu for the policy treelist.
        /// </summary>
        /// <returns>Return the list of commands associated with the context menu. Null will be returned if the page name is not found.</returns>
        protected override CommandSet ActionContextMenu(string pageName)
        {
            // Passing null for groupName includes every visible group, and a null caption makes
            // the menu fall back to the ribbon page's own text.
            return ActionContextMenu(pageName, null, null);
        }
        /// <summary>
        /// A function that will create a context menu for the treelist based on the groupName.
        /// This allows custom context menus to be built.
        /// </summary>
        /// <param name="pageName">The ribbon page name.</param>
        /// <param name="groupName">Accepts values null or a string representation of the actual page names.</param>
        /// <param name="caption">Set the resulting menu caption.</param>
        /// <returns>Return null if the page name is not found. Otherwise, return a command set.</returns>
        protected override CommandSet ActionContextMenu(string pageName, string groupName, string caption)
        {
            // Looks the page up by name through the ribbon controller; an unknown page name ends
            // here with null rather than an empty menu.
            var page = RibbonController.GetRibbonPage(pageName);
            if (page == null)
            {
                return null;
            }

            // This comparer will allow the menu items to be sorted into alphabetical order (while ignoring upper and lower case letters).
            var commandSet = new SimpleCommandSet(caption ?? page.Text);
            // Keys are item captions and the dictionary sorts them with a case-insensitive
            // current-culture comparison; two items whose captions differ only in case, such as
            // "Files" and "files", make Add throw ArgumentException.
            var tempCommandSetItems = new SortedDictionary<string, CommandNode>(StringComparer.CurrentCultureIgnoreCase);

            // Hidden groups are skipped, so the menu only mirrors what the user can currently see
            // on the ribbon page.
            foreach (RibbonPageGroup group in page.Groups)
            {
                // Only the visible groups are required.
                if (group.Visible)
                {
                    // groupName is compared with case-sensitive Equals against the group's Name,
                    // not its caption; null selects all groups.
                    if ((groupName == null) || (group.Name.Equals(groupName)))
                    {
                        // Get the barItems within the group.
                        foreach (BarItemLink itemLink in group.ItemLinks)
                        {
                            // Find the command operation associated with with each RibbonPage.
                            var command = FindCommand(itemLink.Item.Name);

                            // Only ribbon items whose Name matches a command in commandSet become
                            // menu entries; other buttons on the page are left out.
                            if (command != null)
                            {
                                // Doing this case allows us to sort the contents using the SortedList class.
                                tempCommandSetItems.Add(itemLink.Item.Caption, command);
                            }
                        }
                    }
                }
            }

            // Copy the menu items into the original action menu.
            foreach (var commandSetItem in tempCommandSetItems.Values)
            {
                // Values come out in caption order, so captions "Registry" and "Active Directory"
                // are added with "Active Directory" first.
                commandSet.Add(commandSetItem);
            }

            return commandSet;
        }

        /// <summary>
        /// Builds the nine commands behind the plug-in action ribbon buttons; this must run before
        /// FindCommand or ActionContextMenu can find any of them.
        /// </summary>
        protected override void WirePlugInActionsRibbon()
        {
            // Each gallery shares the GetRegisteredActions callback and differs only in its ribbon
            // item name and flag value, which the gallery passes along when it enumerates entries.
            var registryConditions = new GalleryCommandSet("bbiRegConditions", new EnumeratorObjectCallback(GetRegisteredActions), false, RegistryConditionFlags);
            // The custom rule button is a plain command rather than a gallery; executing it routes
            // to OnSingleActionOrWizard, which uses the command's Tag to look up the plug-in.
            var customRule = new SimpleCommand("bbiCustomRule", string.Empty, new EventHandler<CommandExecuteEventArgs>(OnSingleActionOrWizard), false, ConditionalCustomRuleFlags);
            var flowControl = new GalleryCommandSet("bbiFlowControl", new EnumeratorObjectCallback(GetRegisteredActions), false, FlowControlFlags);
            var activeDirectory = new GalleryCommandSet("bbiADActions", new EnumeratorObjectCallback(GetRegisteredActions), false, ActiveDirectoryFlags);
            var userActions = new GalleryCommandSet("bbiUserActions", new EnumeratorObjectCallback(GetRegisteredActions), false, ConditionalUserFlags);
            var computerActions = new GalleryCommandSet("bbiComputerActions", new EnumeratorObjectCallback(GetRegisteredActions), false, ConditionalComputerFlags);
            var sessionActions = new GalleryCommandSet("bbiSessionActions", new EnumeratorObjectCallback(GetRegisteredActions), false, ConditionalSessionClientFlags);
            var environment = new GalleryCommandSet("bbiEnvironment", new EnumeratorObjectCallback(GetRegisteredActions), false, EnvironmentConditionFlag);
            var fileFolder = new GalleryCommandSet("bbiFileFolder", new EnumeratorObjectCallback(GetRegisteredActions), false, FileFolderConditionFlags);

            // Replaces any earlier command set, so after wiring FindCommand sees exactly these
            // nine command names.
            commandSet = new SimpleCommandSet("EMPlugInActionsControllerRibbonCommands");
            commandSet.AddRange(new CommandNode[] { registryConditions, customRule, flowControl, activeDirectory, userActions, computerActions, sessionActions, environment, fileFolder });
        }

        #endregion

        #region action pane methods

        /// <summary>
        /// Decides whether a plug-in may be added for the event currently shown; a null action or a
        /// missing view always gives false.
        /// </summary>
        protected override bool CanAddAction(IBasePlugInAction action)
        {
            if (action == null)
            {
                return false;
            }

            if (ActionView == null)
            {
                return false;
            }

            // A plug-in that implements IActionPermissionControl makes the decision itself for the
            // current event, and the view's type-based check is then not consulted.
            var controlerAction = action as IActionPermissionControl;
            if (controlerAction != null)
            {
                return controlerAction.IsActionAllowed(ActionView.CurrentEvent);
            }
            // Otherwise the plug-in's ActionType is cast to ActionTypeFlags and the view decides
            // from those flags and the current event.
            return ActionView.CanShowActionMenu(ActionView.CurrentEvent, (ActionTypeFlags)action.ActionType);
        }

        /// <summary>
        /// Opens an existing action for editing; the edits happen inside a transaction on the
        /// action's own manager, so a non-OK result leaves the action as it was.
        /// </summary>
        protected override DialogResult InvokeAction(IWin32Window owner, IPlugInAction plugInAction, object configuration, bool isReadOnly, ParentConsole parentConsole)
        {
            DialogResult result = DialogResult.Cancel;

            var action = configuration as Action;
            // A configuration that is not an Action, not only a null one, is reported as
            // ArgumentNullException before any view update or transaction begins.
            if (action == null)
            {
                throw new ArgumentNullException("configuration");
            }

            GeneralPageController generalPage = null;
            ActionView.BeginUpdate();
            // The transaction is begun before the dialog opens so that every edit made in it can
            // be committed or rolled back as one unit.
            action.TransactionManager.BeginTransaction();
            try
            {
                generalPage = new GeneralPageController();
                result = ShowAction(owner, plugInAction, action.TransactionManager, action,
                                    generalPage, ConfigurationHelpers.GetParentOfType<Branch>(action), isReadOnly, parentConsole);
                if (DialogResult.OK == result)
                {
                    action.TransactionManager.Commit();
                }
                else
                {
                    action.TransactionManager.Rollback();
                }
            }
            catch (Exception exception)
            {
                HandleActionException(exception, owner, action, "EMPlugInActionController::InvokeAction");
            }
            finally
            {
                // The general page is disposed, and the owner window is shown again if it was
                // hidden, whether the dialog succeeded, was cancelled or threw.
                generalPage?.Dispose();
                FinallyHandler(owner);
            }

            ActionView.EndUpdate();
            // Refreshes the plug-in action page after the view update has ended, for both OK and
            // cancelled results.
            UpdatePluginActionPage(plugInAction, configuration);

            return result;
        }

        /// <summary>
        /// Runs a wizard over an existing Action; unlike ShowWizard it edits the action in place
        /// and appends nothing.
        /// </summary>
        protected override DialogResult InvokeWizard(IWin32Window owner, IPlugInActionWizard wizard, object configuration, bool isReadOnly)
        {

            if (wizard == null)
            {
                throw new ArgumentNullException("wizard");
            }

            DialogResult result = DialogResult.Cancel;

            // Direct cast: a configuration that is not an Action throws InvalidCastException here,
            // before BeginUpdate or any transaction.
            var action = (Action)configuration;
            ActionView.BeginUpdate();
            action.TransactionManager.BeginTransaction();
            try
            {
                // The wizard's context is built from the action's nearest parent Branch, the same
                // way InvokeAction builds it.
                wizard.ConfigurationContext = new ConfigurationContext(ConfigurationHelpers.GetParentOfType<Branch>(action));
                result = wizard.ShowWizard(owner, action, isReadOnly);
                if (DialogResult.OK == result)
                {
                    // The wizard's log statements are recorded on the parent branch before Commit,
                    // so the log entry is part of the same transaction as the edit.
                    action.FindParentBranch().TrackChange(wizard.LogStatements);

                    action.TransactionManager.Commit();
                }
                else
                {
                    action.TransactionManager.Rollback();
                }
            }
            catch (Exception exception)
            {
                HandleActionException(exception, owner, action, "EMPlugInActionController::ShowWizard");
            }

            ActionView.EndUpdate();
            UpdatePluginActionPage(wizard, configuration);

            return result;
        }

        protected override bool IsActionMenuItemEnabed(IBasePlugInAction plugInAction)
        {
            // With no action view attached every menu item counts as enabled; otherwise the view
            // decides for each plug-in.
            return ActionView == null ? true : ActionView.IsActionMenuItemEnabled(plugInAction);
        }

        protected override void SetRibbonStates()
        {
            // The plug-in action ribbon group is shown only while the find controller reports
            // plug-ins of the PlugIn type, and hidden otherwise.
            if (ActiveFindPlugInActionController.IsPlugInActionGroupPresent(ActionTypeFlags.PlugIn))
            {
                RibbonController.ShowGroup("ribbonPageGroupPlugInAction");
            }
            else
            {
                RibbonController.HideGroup("ribbonPageGroupPlugInAction");
            }
        }

        /// <summary>
        /// Dispatch order matters: a plug-in that implements both IExpressionBuilder and
        /// IPlugInAction takes the condition-builder path, and a no-dialog plug-in is tried before
        /// the dialog plug-in path.
        /// </summary>
        protected override DialogResult ShowAction(IWin32Window owner, IBasePlugInAction basePlugInAction, object configuration, ParentConsole parentConsole)
        {
            var expressionBuilder = basePlugInAction as IExpressionBuilder;
            if (expressionBuilder != null)
            {
                //A Condition
                return ShowAction(owner, expressionBuilder, configuration);
            }
            var noDialogPlugInAction = basePlugInAction as IPlugInActionNoDialog;
            if (noDialogPlugInAction != null)
            {
                return ShowAction(owner, noDialogPlugInAction, configuration);
            }
            var plugInAction = basePlugInAction as IPlugInAction;
            if (plugInAction != null)
            {
                return ShowAction(owner, plugInAction, configuration, parentConsole);
            }
            var wizard = basePlugInAction as IPlugInActionWizard;
            // A plug-in that matches none of the four interfaces returns None, which tells the
            // caller that nothing was shown.
            return wizard != null ? ShowWizard(owner, wizard, configuration) : DialogResult.None;
        }

        /// <summary>
        /// Runs a wizard that adds new actions under the selection held in a
        /// SelectedConfigurationData; any other configuration cancels at once, with no view update
        /// or transaction begun.
        /// </summary>
        protected override DialogResult ShowWizard(IWin32Window owner, IPlugInActionWizard wizard, object configuration)
        {
            if (wizard == null)
            {
                throw new ArgumentNullException("wizard");
            }

            DialogResult result = DialogResult.Cancel;
            var selectedData = configuration as SelectedConfigurationData;
            if (selectedData == null)
            {
                // This should never happen and if it does, there is a massive failure in deploy cancel the command.
                return DialogResult.Cancel;
            }

            this.ActionView.BeginUpdate();
            selectedData.SelectedEventBranch.TransactionManager.BeginTransaction();
            try
            {
                object configData;
                // The wizard works on the child Actions collection of the selected action when
                // there is one, otherwise on the branch's Actions.
                if (selectedData.SelectedAction != null)
                {
                    configData = selectedData.SelectedAction.Actions;
                }
                else
                {
                    configData = selectedData.SelectedEventBranch.Actions;
                }
                wizard.ConfigurationContext = new ConfigurationContext(selectedData.SelectedEventBranch);
                // The wizard is always opened as editable here; the read-only flag is only
                // honoured in InvokeWizard.
                result = wizard.ShowWizard(owner, configData, false);
                if (DialogResult.OK == result)
                {
                    selectedData.SelectedEventBranch.TrackChange(wizard.LogStatements);

                    // When the object handed to the wizard is a single Action, it gets default
                    // values and is appended under the selection; when it is an
                    // ActionBaseCollection, its entries only get their missing values filled in.
                    var action = configData as Action;
                    if (action != null)
                    {
                        // Values the wizard has already set are kept; only an empty Identifier
                        // takes the wizard's ActionId, and only an ActionType of 0 is treated as
                        // unset.
                        if (string.IsNullOrEmpty(action.Identifier))
                        {
                            action.Identifier = wizard.ActionId;
                        }

                        if (action.ActionType == 0)
                        {
                            action.ActionType = (long)wizard.ActionType;
                        }

                        if (selectedData.SelectedAction != null)
                        {
                            // A new action takes on its parent's enabled state, so adding under a
                            // disabled action or branch yields a disabled action.
                            action.Enabled = selectedData.SelectedAction.Enabled;
                            selectedData.SelectedAction.Actions.Add(action);
                        }
                        else
                        {
                            action.Enabled = selectedData.SelectedEventBranch.Enabled;
                            selectedData.SelectedEventBranch.Actions.Add(action);
                        }
                    }
                    else
                    {
                        var collection = configData as ActionBaseCollection;
                        if (collection != null)
                        {
                            foreach (Action newAction in collection)
                            {
                                if (string.IsNullOrEmpty(newAction.Identifier))
                                {
                                    newAction.Identifier = wizard.ActionId;
                                }

                                if (newAction.ActionType == 0)
                                {
                                    newAction.ActionType = (long)wizard.ActionType;
                                }
                            }
                        }
                    }

                    // The commit also covers the TrackChange call made earlier, so the change log
                    // and the new actions are saved or discarded together.
                    selectedData.SelectedEventBranch.TransactionManager.Commit();
                }
                else
                {
                    selectedData.SelectedEventBranch.TransactionManager.Rollback();
                }
            }
            catch (Exception exception)
            {
                // The handler rolls back through the branch's transaction manager and ends the
                // view update, so a failed wizard leaves the branch as it was.
                HandleActionException(exception, owner, selectedData.SelectedEventBranch, "PlugInActionController::ShowWizard");
            }

            this.ActionView.EndUpdate();

            return result;
        }

        /// <summary>
        /// Handler for the custom-rule ribbon command and for builder pages that raise the same
        /// command; the command's Tag selects which plug-ins to look up.
        /// </summary>
        private void OnSingleActionOrWizard(object sender, CommandExecuteEventArgs e)
        {
            var plugInActions = ActiveFindPlugInActionController.FindPlugIns(e.Command.Tag);
            if (plugInActions != null)
            {
                // Only the first plug-in returned for the Tag is used.
                var plugInAction = plugInActions[0];
                var wizard = plugInAction as IPlugInActionWizard;
                if (wizard != null)
                {
                    // Wizards receive the view's main configuration, so the selection comes from
                    // the action view and not from the sender.
                    ShowWizard(MainWindowHandle, wizard, ActionView.MainConfiguration);
                }
                else
                {
                    var regularPlugIn = plugInAction as IPlugInAction;
                    if (regularPlugIn != null)
                    {
                        var ebc = sender as ExpressionBuilderController;
                        // The parent console is taken from the sender when the sender is an
                        // ExpressionBuilderController; otherwise it is NotSet.
                        var parentConsole = ebc?.Parent ?? ParentConsole.NotSet;

                        // A condition or if/else action.
                        var result = ShowAction(MainWindowHandle, regularPlugIn, (sender as IExpressionBuilderPage)?.ConditionConfiguration ?? ActionView.MainConfiguration, parentConsole);
                        // Completion is reported only for an OK result, so a cancelled dialog
                        // raises no completion notice.
                        if (DialogResult.OK == result)
                        {
                            FirePlugInActionComplete(plugInAction);
                        }
                    }
                    else
                    {
                        // A plug-in that is neither a wizard nor an IPlugInAction is only traced,
                        // and no dialog is shown.
                        Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, "OnSingleActionOrWizard function failed basePlugIn = {0}", plugInAction));
                    }
                }

            }
        }

        /// <summary>
        /// Opens a condition builder with no starting configuration and appends the condition it
        /// builds under the selected action or branch.
        /// </summary>
        private DialogResult ShowAction(IWin32Window owner, IExpressionBuilder plugInAction, object configuration)
        {
            DialogResult result = DialogResult.Cancel;

            var selectedData = configuration as SelectedConfigurationData;
            if (selectedData == null)
            {
                // This should never happen and if it does, there is a massive failure in deploy cancel the command.
                return DialogResult.Cancel;
            }

            this.ActionView.BeginUpdate();
            selectedData.SelectedEventBranch.TransactionManager.BeginTransaction();
            GeneralPageController GeneralPage = null;
            try
            {
                GeneralPage = new GeneralPageController();
                plugInAction.ConfigurationContext = new ConfigurationContext(selectedData.SelectedEventBranch);
                // The parent chosen here decides both where the new actions go and which enabled
                // state the builder starts from.
                NodeBase parentAction = null;
                if (selectedData.SelectedAction != null)
                {
                    parentAction = selectedData.SelectedAction;
                }
                else
                {
                    parentAction = selectedData.SelectedEventBranch;
                }

                // The builder controller gets the context menu built from the
                // "rpConditionalActions" page, the event type from the plug-in's context, and the
                // reusable conditions from the configuration at the root of the branch's
                // transaction manager.
                using (ExpressionBuilderController expressionBuilderController = new ExpressionBuilderController(this, BuildActionContextMenu("rpConditionalActions"),
                        this.RibbonController.BarManager, plugInAction.ConfigurationContext.EventType,
                        ((Configuration)selectedData.SelectedEventBranch.TransactionManager.RootObject).Library.ReusableConditions.Branches,
                        parentAction.Enabled, true, ParentConsole.NotSet, true, false))
                {
                    // A null configuration argument asks the builder to start a new condition
                    // rather than edit one.
                    result = plugInAction.ShowDialog(owner, null, GeneralPage, expressionBuilderController, false);
                }

                if (result == DialogResult.OK)
                {
                    selectedData.SelectedEventBranch.TrackChange(plugInAction.LogStatements);

                    // The callback runs for each action the builder appends and copies the general
                    // page's notes and description onto it, so the page must still be alive at
                    // this point, before it is disposed.
                    plugInAction.ActionAppend(parentAction.Actions, delegate(Action action)
                    {
                        AppendGeneralPageData(action, GeneralPage);
                    });
                }

                selectedData.SelectedEventBranch.TransactionManager.Commit();
            }
            catch (Exception exception)
            {
                HandleActionException(exception, owner, selectedData.SelectedEventBranch, "EMPlugInActionController::ShowAction");
            }
            finally
            {
                // Disposal happens in finally, so the general page is released on success, cancel
                // and failure alike.
                if (GeneralPage != null)
                {
                    GeneralPage.Dispose();
                    GeneralPage = null;
                }
            }
            this.ActionView.EndUpdate();
            // Button states are refreshed after the update ends, so they reflect the newly
            // appended actions.
            this.ActionView.SetActionButtonStates();

            return result;
        }

        /// <summary>
        /// Handles plug-ins that show no dialog: their actions are produced at once and appended
        /// under the selection in a single transaction.
        /// </summary>
        private DialogResult ShowAction(IWin32Window owner, IPlugInActionNoDialog plugInAction, object configuration)
        {
            DialogResult result = DialogResult.Cancel;

            var selectedData = configuration as SelectedConfigurationData;
            if (selectedData == null)
            {
                // This should never happen and if it does, there is a massive failure in deploy cancel the command.
                return DialogResult.Cancel;
            }

            ActionView.BeginUpdate();
            selectedData.SelectedEventBranch.TransactionManager.BeginTransaction();
            try
            {
                // The plug-in fills a fresh collection first, so nothing reaches the configuration
                // until the enabled states have been set.
                var actions = ActionBaseCollection.ManufactureInstance(true);
                plugInAction.ConfigurationContext = new ConfigurationContext(selectedData.SelectedEventBranch);
                
                // This kind of plug-in shows no dialog. Its actions are appended to the selected action
                // or branch, and the result is OK once the commit succeeds.
                plugInAction.ActionAppend(actions);
                // Set the enabled states on the new actions.
                ConfigurationHelpers.SetEnabledStates(actions, (selectedData.SelectedAction == null) ? selectedData.SelectedEventBranch.Enabled : selectedData.SelectedAction.Enabled);
                ((selectedData.SelectedAction == null) ? selectedData.SelectedEventBranch.Actions : selectedData.SelectedAction.Actions).AppendCollection(actions);

                selectedData.SelectedEventBranch.TransactionManager.Commit();
                // OK is set only after Commit returns; if any step throws, the result stays Cancel
                // and the handler rolls back.
                result = DialogResult.OK;
            }
            catch (Exception exception)
            {
                HandleActionException(exception, owner, selectedData.SelectedEventBranch, "EMPlugInActionController::ShowAction");
            }

            ActionView.EndUpdate();
            ActionView.SetActionButtonStates();

            return result;
        }

        /// <summary>
        /// Opens a plug-in's dialog to create new actions and appends them under the selection only
        /// when the dialog returns OK.
        /// </summary>
        private DialogResult ShowAction(IWin32Window owner, IPlugInAction plugInAction, object configuration, ParentConsole parentConsole)
        {
            DialogResult result = DialogResult.Cancel;

            var selectedData = configuration as SelectedConfigurationData;
            if (selectedData == null)
            {
                // This should never happen and if it does, there is a serious plugin controller failure.
                return DialogResult.Cancel;
            }

            GeneralPageController generalPage = null;
            ActionView.BeginUpdate();
            selectedData.SelectedEventBranch.TransactionManager.BeginTransaction();
            try
            {
                generalPage = new GeneralPageController();
                // New actions are built in a separate collection so that a cancelled dialog
                // discards them by rollback, leaving the existing Actions untouched.
                var actions = ActionBaseCollection.ManufactureInstance(true);
                // The general page is given the whole selection object as its properties, not an
                // Action.
                generalPage.Properties = configuration;
                // Stores the parent console on the controller before the dialog opens, so the
                // value is already set while the plug-in runs.
                ParentConsole = parentConsole;
                result = ShowAction(owner, plugInAction, selectedData.SelectedEventBranch.TransactionManager, actions,
                                    generalPage, selectedData.SelectedEventBranch, false, parentConsole);
                if (DialogResult.OK == result)
                {
                    if (selectedData.SelectedAction != null)
                    {
                        // The new actions take the enabled state of the parent they are appended
                        // to before they join its Actions collection.
                        ConfigurationHelpers.SetEnabledStates(actions, selectedData.SelectedAction.Enabled);
                        selectedData.SelectedAction.Actions.AppendCollection(actions);
                    }
                    else
                    {
                        ConfigurationHelpers.SetEnabledStates(actions, selectedData.SelectedEventBranch.Enabled);
                        selectedData.SelectedEventBranch.Actions.AppendCollection(actions);
                    }

                    // For any branch whose event type is not Events, the new actions are passed to
                    // SetConditionalActionStopIfFailsTrue before the commit.
                    if (selectedData.SelectedEventBranch.EventType != EventType.Events)
                    {
                        ConfigurationHelpers.SetConditionalActionStopIfFailsTrue(actions);
                    }

                    selectedData.SelectedEventBranch.TransactionManager.Commit();
                }
                else
                {
                    selectedData.SelectedEventBranch.TransactionManager.Rollback();
                }
            }
            catch (Exception exception)
            {
                HandleActionException(exception, owner, selectedData.SelectedEventBranch, "EMPlugInActionController::ShowAction");
            }
            finally
            {
                generalPage?.Dispose();
                // The owner window is shown again if the dialog left it hidden, whatever the
                // outcome.
                FinallyHandler(owner);
            }

            ActionView.EndUpdate();
            ActionView.SetActionButtonStates();
            return result;
        }

        /// <summary>
        /// Shared dialog step for editing and adding: it opens the plug-in's editor on
        /// actionConfiguration and fills in missing values on OK, but leaves begin, commit and
        /// rollback to its callers.
        /// </summary>
        private DialogResult ShowAction(IWin32Window owner, IPlugInAction plugInAction, Manager transactionManager, AomObjectBase actionConfiguration,
                                        IPlugInActionPage defaultPage, Branch branch, bool readOnly, ParentConsole parentConsole)
        {
            DialogResult result;

            // The transaction manager's root object must be a Configuration; its block text and
            // block message libraries are passed to the plug-in before the dialog opens.
            var configuration = (Configuration)transactionManager.RootObject;
            plugInAction.BlockedTextLibraries(configuration.BlockTextLibrary, configuration.BlockMessageLibrary);

            // Null when actionConfiguration is a collection of new actions rather than a single
            // existing Action.
            var action = actionConfiguration as Action;

            // Every dialog opened through this path starts on the same fixed page index.
            plugInAction.DefaultPageIndex = 3;
            plugInAction.ConfigurationContext = new ConfigurationContext(branch);
            // The event type is read back from the context built from the branch, and is later
            // stamped onto every action the dialog produces.
            EventType eventType = plugInAction.ConfigurationContext.EventType;
            var expressionBuilder = plugInAction as IExpressionBuilder;
            if (expressionBuilder != null)
            {
                // Expression builders open with the view's stop-if-fails support and the enabled
                // state of the configuration being edited; actionConfiguration must therefore be a
                // NodeBase for this cast.
                using (var expressionBuilderController = new ExpressionBuilderController(this, BuildActionContextMenu("rpConditionalActions"), this.RibbonController.BarManager,
                    eventType, configuration.Library.ReusableConditions.Branches, ((NodeBase)actionConfiguration).Enabled, ActionView.SupportStopIfFails, ParentConsole.NotSet, true, false))
                {
                    result = expressionBuilder.ShowDialog(owner, actionConfiguration, defaultPage, expressionBuilderController, readOnly);
                    if (result == DialogResult.OK)
                    {
                        // The builder writes its result into the action only on OK, and before the
                        // default values below are filled in.
                        expressionBuilder.UpdateAction(action);
                    }
                }
            }
            else
            {
                result = plugInAction.ShowDialog(owner, actionConfiguration, parentConsole, defaultPage, null, null, readOnly);
            }
            if (result == DialogResult.OK)
            {
                // Both shapes get the same defaults: a collection of new actions is handled entry
                // by entry, and a single edited action directly. For example, an entry with an
                // empty Identifier and ActionType 0 receives the plug-in's ActionId and
                // ActionType.
                var actions = actionConfiguration as ActionBaseCollection;
                if (actions != null)
                {
                    foreach (Action newAction in actions)
                    {
                        if (string.IsNullOrEmpty(newAction.Identifier))
                        {
                            newAction.Identifier = plugInAction.ActionId;
                        }

                        if (newAction.ActionType == 0)
                        {
                            newAction.ActionType = (long)plugInAction.ActionType;
                        }
                        // EventType is always overwritten, unlike Identifier and ActionType, so
                        // every action matches the branch's current event type.
                        newAction.EventType = plugInAction.ConfigurationContext.EventType;
                    }
                }
                else if (action != null)
                {
                    if (string.IsNullOrEmpty(action.Identifier))
                    {
                        action.Identifier = plugInAction.ActionId;
                    }

                    if (action.ActionType == 0)
                    {
                        action.ActionType = (long)plugInAction.ActionType;
                    }
                  
                    action.EventType = plugInAction.ConfigurationContext.EventType;
                }

                // The change log is recorded only on OK; the caller's commit saves it or its
                // rollback discards it.
                branch.TrackChange(plugInAction.LogStatements);
            }

            return result;
        }

        #endregion

        #region support methods

        /// <summary>
        /// Copies the general page's notes and description text onto an action created by a
        /// condition builder.
        /// </summary>
        private static void AppendGeneralPageData(Action action, GeneralPageController generalPage)
        {
            action.Notes.Text = generalPage.PageData.Notes;
            action.Description.Text = generalPage.PageData.Description;
        }

        private static void FinallyHandler(IWin32Window owner)
        {
            // Control.FromHandle gives null for a handle that does not belong to a Windows Forms
            // control, and in that case nothing is shown.
            var ownerControl = Control.FromHandle(owner.Handle);
            if ((ownerControl != null) && !ownerControl.Visible)
            {
                ownerControl.Show();
            }
        }
        /// <summary>
        /// An exception was caught during the action handling. This function should:
        /// 1) Display an error dialog.
        /// 2) Re-enable the treelist view.
        /// </summary>
        /// <param name="e">Exception raised.</param>
        /// <param name="owner">An IWin32Window control that is used to display the dialog.</param>
        /// <param name="configuration">Transaction manager containing the changes, which need to be rolled back.</param>
        /// <param name="functionName">The name of the calling function (used for debugging).</param>
        private void HandleActionException(Exception e, IWin32Window owner, AomObjectBase configuration, string functionName)
        {
            // The trace names the calling function and records only the first inner exception; the
            // dialog below shows the whole chain.
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Exception occurred in {0}. Error message [{1}], Inner Exception [{2}]", functionName, e.Message, ((e.InnerException != null) ? e.InnerException.Message : string.Empty)));

            // Messages are collected from the outer exception inward; an exception wrapping two
            // levels yields three entries, outermost first.
            var innerExceptions = new List<string> { e.Message };
            var innerException = e.InnerException;
            while (innerException != null)
            {
                innerExceptions.Add(innerException.Message);
                innerException = innerException.InnerException;
            }

            var dialog = new ReusableErrorController();
            dialog.ShowDialog(owner,
                Resources.ErrorDialogTitle,
                (string.Format(CultureInfo.CurrentCulture, Resources.ErrorInAction, functionName)),
                innerExceptions);

            // Rollback uses the transaction manager of the object passed in, so callers pass the
            // object whose transaction they began: the branch in the adding paths, the action
            // itself in the editing paths.
            configuration.TransactionManager.Rollback();
            // Ends the view update that the caller began, so the view is updated again after a
            // failure.
            ActionView.EndUpdate();
        }

        #endregion
    }
}
