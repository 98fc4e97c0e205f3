using ChangeTracking;
using ChangeTracking.HistoryLogging;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using EMConsole.ExpressionBuilder.View;
using EMConsole.Controllers;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UIFramework.Ribbons.Command;
using UEM;
using Action = UEM.Action;
using Application = UEM.Application;
using EventType = UEM.EventType;

namespace EMConsole.ExpressionBuilder.Controllers
{
    /// <summary>
    /// Expression builder page controller.
    /// </summary>
    public sealed class ExpressionBuilderController : IExpressionBuilderPage, IDisposable
    {
        #region Private Fields

        private readonly EventType _BranchEventType;

        private readonly bool _DescriptionPanelVisible;

        private readonly List<string> _logStatements;

        private readonly CommandSet _MenuItems;

        private readonly bool _NoMenuReadOnlyMode;

        private readonly ParentConsole _ParentConsole;

        private readonly PlugInActionBaseController _PlugInController;

        private readonly ReusableConditionLibraryHelper _ReusableConditionLibraryHelper;

        private readonly BarManager _RibbonBarManager;

        private readonly bool _StopIfFailsVisible;

        private Application _App;

        private EMPlugInActionController.SelectedConfigurationData _ConfigurationData;

        private ExpressionCollection _Data;

        private bool _Enabled;

        private ExpressionBuilderView _View;

        #endregion

        #region Constructors

        public ExpressionBuilderController(
            PlugInActionBaseController plugInController,
            CommandSet menuItems,
            BarManager ribbonBarManager,
            EventType branchEventType,
            BranchCollection reusableConditions,
            bool enabled,
            bool stopIfFailsVisible,
            ParentConsole parentConsole,
            bool descriptionPanelVisible,
            bool noMenuReadOnlyMode)
        {
            _MenuItems = menuItems;
            _RibbonBarManager = ribbonBarManager;
            _ReusableConditionLibraryHelper = new ReusableConditionLibraryHelper(reusableConditions);

            _PlugInController = plugInController;
            _BranchEventType = branchEventType;
            _Enabled = enabled;
            _StopIfFailsVisible = stopIfFailsVisible;
            _ParentConsole = parentConsole;

            _logStatements = new List<string>();
            _DescriptionPanelVisible = descriptionPanelVisible;
            _NoMenuReadOnlyMode = noMenuReadOnlyMode;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The name of the page.
        /// </summary>
        public string PageName => ExpressionBuilder.PageName;

        /// <summary>
        /// The view associated with the page.
        /// </summary>
        public UserControl View => _View;

        /// <summary>
        /// Gets or sets page custom properties.
        /// </summary>
        public object Properties { get; set; }

        /// <summary>
        /// Gets the event data that will be used by the PlugInActionController to configure this Plug-In.
        /// </summary>
        /// <remarks>
        /// Temporary branch collection, this will not get saved to the configuration and it is used by the 
        /// plug-in to add the plug-in action to have it's own controller and edit page.
        /// </remarks>
        public object ConditionConfiguration
        {
            get
            {
                // Every read builds a fresh temporary branch and stores it in _ConfigurationData.
                // PlugInActionCompleteEvent treats a non-null _ConfigurationData as "add a new
                // condition", so reading this property changes what the next completion does.
                _ConfigurationData = new EMPlugInActionController.SelectedConfigurationData(GenerateTemporaryBranchCollection());

                return _ConfigurationData;
            }
        }

        /// <summary>
        /// Creates the view for the page.
        /// </summary>
        public void CreateView()
        {
            CreateView(false, false, string.Empty);
        }

        /// <summary>
        /// Creates the view for the page.
        /// </summary>
        public void CreateView(bool enableAllConditionMenuItems, bool hideReusableConditions, string createdBy)
        {
            // Each call builds a new view and a new empty collection. Any earlier _Data is
            // discarded.
            _View = new ExpressionBuilderView { DescriptionPanelVisible = _DescriptionPanelVisible };

            // Create Expressions collection
            _Data = new ExpressionCollection();

            // Build the menu
            var conditionMenuItems = ConditionMenuBuilder.BuildMenu(
                _MenuItems,
                _RibbonBarManager,
                _View.BarManager,
                ConditionMenuItemClick);

            // Submenu groups that contain no items are hidden rather than shown empty.
            RemoveUnusedMenuGroups(conditionMenuItems);

            if (enableAllConditionMenuItems)
            {
                // When requested, this overrides whatever enabled state the menu builder gave each
                // item.
                Array.ForEach(conditionMenuItems, menuItem => menuItem.Enabled = true);
            }

            _View.AddConditionsMenuItems(conditionMenuItems);

            // If no appropriate reusable conditions check is needed then hide the button
            if (hideReusableConditions)
            {
                _View.ReusableConditionButtonVisible = false;
            }
            else
            {
                // Picking an item from this menu runs ReusableConditionMenuItemClicked. The item's
                // Tag must be a Branch.
                _View.AddReusableConditionItems(_ReusableConditionLibraryHelper.BuildMenu(
                    _View.BarManager, 
                    ReusableConditionMenuItemClicked));
            }

            // Sets the tracking selected item expressions list
            _View.ExpressionBuilderDataSource = _Data;
            // The lambda reads _Enabled when it is called, not when it is set up. Because of that,
            // the read-only switch made later in ViewMode still takes effect.
            _View.ReadOnlyEditorState = () => _Enabled;
            _View.StopIfFailsColumnVisible = _StopIfFailsVisible;

            // Hooking up the events
            _PlugInController.PlugInActionCompleteEvent += PlugInActionCompleteEvent;

            _View.TreeListMouseDownEvent += OnTreeListMouseDownEvent;
            _View.TreeListMouseUpEvent += OnTreeListMouseUpEvent;
            _View.TreeListCustomDrawNodeImages += OnTreeListCustomDrawNodeImages;
            _View.TreeListCustomCustomDrawNodeCell += OnTreeListCustomCustomDrawNodeCell;
            _View.TreeListCustomDrawNodeIndicator += CustomDrawNodeIndicatorController.TreeListCustomDrawNodeIndicator;

            // The button events
            _View.MoveLeftButtonItemClick += OnMoveLeftButtonItemClick;
            _View.MoveRightButtonItemClick += OnMoveRightButtonItemClick;
            _View.MoveDownButtonItemClick += OnMoveDownButtonItemClick;
            _View.MoveUpButtonItemClick += OnMoveUpButtonItemClick;
            _View.DeleteButtonItemClick += OnDeleteButtonItemClick;
            _View.EditButtonItemClick += OnEditButtonItemClick;

            // The node selection event has occurred
            _View.TreeListSelectionChanged += OnTreeListSelectionChanged;

            // The double click event has occurred
            _View.TreeListDoubleClick += OnTreeListDoubleClick;

            // The enabled state events
            _View.EnabledStateChanging += OnEnabledStateChanging;
            _View.EnabledStateChanged += OnEnabledStateChanged;

            // Set the description tab
            if (DescriptionView != null)
            {
                _View.DescriptionView = DescriptionView.View;
            }

            // Generate the view based on the Action collection
            ExpressionCollection.BeginInitializingList();
            // The initial load sits between BeginInitializingList and EndInitializingList. Dirty
            // is read from the same static ExpressionCollection.
            GenerateView(null, Expressions);
            // This must be paired with BeginInitializingList even when Expressions is empty.
            ExpressionCollection.EndInitializingList();

            ButtonActivationControl();
            // ViewMode runs last so that read-only mode forces _Enabled to false after the tree
            // has been built. From then on, the editor state and any new root expression see
            // false.
            ViewMode();
        }

        /// <summary>
        /// Expands the whole node tree.
        /// </summary>
        public void ExpandAll()
        {
            _View.TreeExpandAllNodes();
        }

        /// <summary>
        /// Collapses the whole node tree.
        /// </summary>
        public void CollapseAll()
        {
            _View.TreeCollapseAllNodes();
        }

        /// <summary>
        /// Destroys the view.
        /// </summary>
        public void DestroyView()
        {
            // Unhookup from events
            _PlugInController.PlugInActionCompleteEvent -= PlugInActionCompleteEvent;

            // Unhooking the mouse events for the Tree
            _View.TreeListMouseDownEvent -= OnTreeListMouseDownEvent;
            // The unhooking must mirror the subscriptions in CreateView one for one. Otherwise a
            // destroyed view keeps the controller reachable and its handlers keep firing.
            _View.TreeListMouseUpEvent -= OnTreeListMouseUpEvent;
            _View.TreeListCustomDrawNodeImages -= OnTreeListCustomDrawNodeImages;
            _View.TreeListCustomCustomDrawNodeCell -= OnTreeListCustomCustomDrawNodeCell;
            _View.TreeListCustomDrawNodeIndicator -= CustomDrawNodeIndicatorController.TreeListCustomDrawNodeIndicator;

            // Unhooking the button events
            _View.MoveLeftButtonItemClick -= OnMoveLeftButtonItemClick;
            _View.MoveRightButtonItemClick -= OnMoveRightButtonItemClick;
            _View.MoveDownButtonItemClick -= OnMoveDownButtonItemClick;
            _View.MoveUpButtonItemClick -= OnMoveUpButtonItemClick;
            _View.DeleteButtonItemClick -= OnDeleteButtonItemClick;
            _View.EditButtonItemClick -= OnEditButtonItemClick;

            _View.TreeListSelectionChanged -= OnTreeListSelectionChanged;

            _View.TreeListDoubleClick -= OnTreeListDoubleClick;

            // Unhooking the check events
            _View.EnabledStateChanging -= OnEnabledStateChanging;
            _View.EnabledStateChanged -= OnEnabledStateChanged;

            // Destroy the view
            _View.Dispose();
            // Set to null so that a later Dispose does not dispose the view a second time.
            _View = null;
        }

        /// <summary>
        /// Adds the expressions that have been previously saved.
        /// </summary>
        /// <param name="collection">The conditions.</param>
        /// <returns><c>true</c> if successful, otherwise <c>false</c>.</returns>
        public bool AddExpressions(ActionBaseCollection collection)
        {
            GenerateExpressionConditions(collection, _Data);
            // Saved conditions are appended to the caller's collection, and nothing is cleared
            // first. The result is false only when the page has no expressions at all.
            return _Data.Count > 0;
        }

        /// <summary>
        /// Gets or sets the expressions to populate the page with.
        /// </summary>
        public ActionBaseCollection Expressions { get; set; }

        /// <summary>
        /// Gets or sets the description of the object being configured.
        /// </summary>
        public IDescriptionPanel DescriptionView { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the configured or edited description data is valid.
        /// </summary>
        public bool DescriptionValid { private get; set; }

        /// <summary>
        /// Gets a list of log file statements that describe the actions taken when the plug-in is configured.
        /// </summary>
        public IEnumerable<string> LogStatements => _logStatements;

        public bool Dirty => ExpressionCollection.Dirty;

        /// <summary>
        /// Determines whether this page contains valid user input.
        /// </summary>
        /// <returns><c>true</c> if input is valid, otherwise <c>false</c>.</returns>
        public bool Valid()
        {
            // The description is checked only when its panel is shown. A hidden panel counts as
            // valid.
            if (!_DescriptionPanelVisible || DescriptionValid)
            {
                return ValidateExpressions();
            }

            return false;
        }

        /// <summary>
        /// Cleans up the validation closing any open dialogs.
        /// </summary>
        public void CleanUpValidation()
        {
            // No implementation
        }

        /// <summary>
        /// Gets or sets the event handler that fires when the configuration of a Plug-In Action has been updated.
        /// </summary>
        public System.Action ConfigurationUpdated { get; set; }

        /// <summary>
        /// Gets the parent of the page.
        /// </summary>
        public ParentConsole Parent => _ParentConsole;

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds a new expression node to the current view.
        /// </summary>
        /// <param name="parent">The parent of the node to be added (or null if root node).</param>
        /// <param name="action">The action to be added.</param>
        /// <param name="plugInAction">The action's plug-in.</param>
        /// <param name="setState">Callback to set the enabled state of the expression just created.</param>
        /// <returns>The expression that was added.</returns>
        private Expression AddExpressionsToView(Expression parent, Action action, IBasePlugInAction plugInAction, Action<Expression, bool> setState)
        {
            var expression = new Expression(_ReusableConditionLibraryHelper) { Action = action, PlugInAction = plugInAction };

            if (parent != null)
            {
                expression.Parent = parent;
                parent.Children.Add(expression);
            }
            else
            {
                // Only root expressions receive the page's _Enabled state. Child expressions are
                // left with whatever state the Expression starts with.
                setState(expression, _Enabled);

                _Data.Add(expression);
            }

            return expression;
        }

        /// <summary>
        /// Controls the state of the buttons.
        /// </summary>
        private void ButtonActivationControl()
        {
            // The move buttons are enabled only when every selected node can move that way.
            _View.MoveDownButtonEnabled = CanDoMultiSelectOperation(_Data.CanMoveDown);
            _View.MoveUpButtonEnabled = CanDoMultiSelectOperation(_Data.CanMoveUp);

            _View.MoveLeftButtonEnabled = CanDoMultiSelectOperation(_Data.CanMoveLeft);
            _View.MoveRightButtonEnabled = CanDoMultiSelectOperation(_Data.CanMoveRight);

            _View.DeleteButtonEnabled = CanDelete();
            _View.EditButtonEnabled = CanEdit();

            // The condition buttons need zero or one selected row. The reusable button uses the
            // same check as the conditions button.
            _View.ConditionsButtonEnabled = CanDoSingleSelectOperation(_Data.CanShowConditionMenu);
            _View.ReusableConditionsButtonEnabled = CanDoSingleSelectOperation(_Data.CanShowConditionMenu);
        }

        /// <summary>
        /// Determines whether a branch can be deleted.
        /// </summary>
        /// <returns><c>true</c> if the branch can be deleted, otherwise <c>false</c>.</returns>
        private bool CanDelete()
        {
            var finderSelected = new FindSelectedExpressions();
            _View.PerformNodeIterator(finderSelected);

            return finderSelected.SelectedExpressions.Count > 0;
        }

        /// <summary>
        /// Checks if multi select moving is allowed, checks all selected nodes.
        /// </summary>
        /// <param name="restriction">The restriction to check for.</param>
        /// <returns>
        ///   <c>true</c> if the restriction allows movement, otherwise <c>false</c>.
        /// </returns>
        private bool CanDoMultiSelectOperation(Func<Expression, bool> restriction)
        {
            // This starts out false, so an empty selection disables the operation.
            var expression = false;
            var finderSelected = new FindSelectedExpressions();

            _View.PerformNodeIterator(finderSelected);

            foreach (var item in finderSelected.SelectedExpressions)
            {
                // Every selected expression must pass the check. For example, with three selected
                // nodes where the second fails, the loop stops and returns false.
                if (!restriction(item))
                {
                    expression = false;
                    break;
                }

                expression = true;
            }

            return expression;
        }

        /// <summary>
        /// Checks if single select moving is allowed.
        /// </summary>
        /// <param name="restriction">The restriction to check for.</param>
        /// <returns>
        ///   <c>true</c> if the restriction allows movement, otherwise <c>false</c>.
        /// </returns>
        private bool CanDoSingleSelectOperation(Func<Expression, bool> restriction)
        {
            var finderSelected = new FindSelectedExpressions();
            _View.PerformNodeIterator(finderSelected);

            // If more than one row selected then only restricted to first
            // row which is bizarre, just return false
            if (finderSelected.SelectedExpressions.Count > 1)
            {
                // With several rows selected, the operation is refused outright rather than
                // checked against the first row only.
                return false;
            }

            // With no selection, the restriction receives null.
            return restriction(finderSelected.SelectedExpressions.ElementAtOrDefault(0));
        }

        /// <summary>
        /// Determines whether a single row has been selected that can be edited.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if a single row has been selected, otherwise <c>false</c>.
        /// </returns>
        private bool CanEdit()
        {
            var finderSelected = new FindSelectedExpressions();
            _View.PerformNodeIterator(finderSelected);

            // Resign to the fact that run nodes can't be edited and therefore disable the Edit button is they are selected
            if (finderSelected.SelectedExpressions.Count == 1 &&
                finderSelected.SelectedExpressions[0].Action.Identifier.Equals(
                    "UEM.Action.RunNode", StringComparison.CurrentCultureIgnoreCase))
            {
                // Run-node expressions are references to reusable conditions and have no edit
                // page, so Edit is disabled for them.
                return false;
            }

            // Edit needs exactly one selected row.
            return finderSelected.SelectedExpressions.Count == 1;
        }

        /// <summary>
        /// Handles a condition menu item being clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void ConditionMenuItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag is SimpleCommand simpleCommand)
            {
                simpleCommand.Execute(this, e);
            }
        }

        /// <summary>
        /// Checks if any of the nodes are enabled.
        /// </summary>
        /// <param name="expressions">The list of expressions to check.</param>
        /// <returns><c>true</c> if a node is enabled, otherwise <c>false</c>.</returns>
        private bool DetermineIfAllEnabled(ExpressionCollection expressions)
        {
            foreach (Expression expression in expressions)
            {
                // The search stops at the first enabled expression it finds.
                if (expression.Enabled)
                {
                    return true;
                }

                DetermineIfAllEnabled(expression.Children);
            }

            return false;
        }

        /// <summary>
        /// Edits the selected expression.
        /// </summary>
        /// <param name="expression">The expression to be edited.</param>
        private void EditCondition(Expression expression)
        {
            // Edits are allowed only for plug-ins that implement IPlugInAction. Reusable-condition
            // references are added with no plug-in, so they never reach InvokeAction.
            if (expression != null && expression.PlugInAction is IPlugInAction && !_NoMenuReadOnlyMode)
            {
                var branch = GenerateTemporaryBranchCollection();

                // The plug-in works on a clone, so the expression on the page changes only when
                // the completion event hands back the action through UpdateAction. The clone is
                // added to a temporary branch so that it has a parent within a temporary
                // Application.
                var action = (Action)expression.Action.Clone();

                branch.Actions.Add(action);

                _PlugInController.InvokeAction(expression.PlugInAction as IPlugInAction, action, false, _ParentConsole);
            }
        }

        /// <summary>
        /// Finds any tree nodes associated with the list provided and selects them.
        /// </summary>
        /// <param name="items">The list of items to find.</param>
        private void FindTreeNodesAndSelect(IList<Expression> items)
        {
            // Each expression triggers its own full walk of the tree to find and select its node.
            items.ToList().ForEach(item =>
            {
                _View.PerformNodeIterator(new FindTreeNodeAndSelect(item));
            });
        }

        /// <summary>
        /// Fires the ConfigurationUpdated event.
        /// </summary>
        private void FireUpdatedAction()
        {
            // ConfigurationUpdated is optional, so it is called only when a handler has been set.
            if (ConfigurationUpdated != null)
            {
                ConfigurationUpdated();
            }
        }

        /// <summary>
        /// Generates the expressions into the supplied action collection.
        /// </summary>
        /// <param name="actions">The actions to be converted.</param>
        /// <param name="expressions">The expression collection to be populated from the actions.</param>
        private void GenerateExpressionConditions(ActionBaseCollection actions, ExpressionCollection expressions)
        {
            foreach (Expression expression in expressions)
            {
                var action = (Action)expression.Action.Clone();

                // Each saved copy gets a new LinkID, so the output never shares link identifiers
                // with the expressions on the page. The recursive call keeps the same parent and
                // child shape in action.Actions.
                action.LinkID = Guid.NewGuid().ToString();

                actions.Add(action);

                GenerateExpressionConditions(action.Actions, expression.Children);
            }
        }

        /// <summary>
        /// Generates a branch collection for testing the conditions.
        /// </summary>
        private Branch GenerateTemporaryBranchCollection()
        {
            Branch branch = Branch.ManufactureInstance();
            branch.EventType = _BranchEventType;

            // Crazy stuff to create a copy of the UEM to assign temporary branch to, otherwise the Manufacturing method
            // in Node causes big problems
            _App = new Application();

            switch (branch.EventType)
            {
                case EventType.ComputerProcessStarted:
                    _App.Configuration.Computer.Events.ProcessStarted.Branches.Add(branch);
                    break;
                case EventType.ComputerProcessStopped:
                    _App.Configuration.Computer.Events.ProcessStopped.Branches.Add(branch);
                    break;
                case EventType.ComputerShutdown:
                    _App.Configuration.Computer.Events.Shutdown.Branches.Add(branch);
                    break;
                case EventType.ComputerStartup:
                    _App.Configuration.Computer.Events.Startup.Branches.Add(branch);
                    break;
                case EventType.ComputerNetworkAvailable:
                    _App.Configuration.Computer.Events.NetworkAvailable.Branches.Add(branch);
                    break;
                case EventType.UserLogOff:
                    _App.Configuration.User.Events.Logoff.Branches.Add(branch);
                    break;
                case EventType.UserEarlyLogOn:
                    _App.Configuration.User.Events.UserPreLogon.Branches.Add(branch);
                    break;
                case EventType.UserLogOn:
                    _App.Configuration.User.Events.Logon.Branches.Add(branch);
                    break;
                case EventType.UserPostLogOn:
                    _App.Configuration.User.Events.PostLogon.Branches.Add(branch);
                    break;
                case EventType.UserProcessStarted:
                    _App.Configuration.User.Events.ProcessStarted.Branches.Add(branch);
                    break;
                case EventType.UserProcessStopped:
                    _App.Configuration.User.Events.ProcessStopped.Branches.Add(branch);
                    break;
                case EventType.UserNetworkConnected:
                    _App.Configuration.User.Events.NetworkReconnected.Branches.Add(branch);
                    break;
                case EventType.UserNetworkDisconnected:
                    _App.Configuration.User.Events.NetworkDisconnected.Branches.Add(branch);
                    break;
                case EventType.UserSessionReconnected:
                    _App.Configuration.User.Events.SessionReconnected.Branches.Add(branch);
                    break;
                case EventType.UserSessionDisconnected:
                    _App.Configuration.User.Events.SessionDisconnected.Branches.Add(branch);
                    break;
                case EventType.UserSessionLocked:
                    _App.Configuration.User.Events.SessionLocked.Branches.Add(branch);
                    break;
                case EventType.UserSessionUnlocked:
                    _App.Configuration.User.Events.SessionUnlocked.Branches.Add(branch);
                    break;
                case EventType.ReusableNodes:
                    _App.Configuration.Library.ReusableNodes.Branches.Add(branch);
                    break;
                default:
                    // Any event type without a case here cannot produce a temporary branch, so
                    // neither new conditions nor edits are possible for it.
                    throw new ExpressionBuilderException("Invalid UEM.EventType");
            }

            return branch;
        }

        /// <summary>
        /// Generates the view from the Action collection.
        /// </summary>
        /// <param name="parent">The parent node to add to.</param>
        /// <param name="actions">The Action collection containing the nodes to be added.</param>
        private void GenerateView(Expression parent, ActionBaseCollection actions)
        {
            foreach (Action action in actions)
            {
                var plugInForAction = _PlugInController.FindPlugIn(action.Identifier);

                // Loading passes a no-op state callback, so expressions read from saved actions
                // keep their own state instead of taking _Enabled.
                var expression = AddExpressionsToView(parent, action, plugInForAction, (newNode, enabled) => { });

                GenerateView(expression, action.Actions);
            }
        }

        /// <summary>
        /// Gets the statement for the index position and history statement type.
        /// </summary>
        /// <param name="expression">The expression to get the statement.</param>
        /// <param name="historyStatement">Type of the history statement.</param>
        /// <returns>The history statement.</returns>
        private string GetStatement(Expression expression, HistoryStatement historyStatement)
        {
            // Statements for children are added to _logStatements straight away, while the
            // parent's statement is returned to the caller. As a result, a subtree's child entries
            // always come before the parent entry.
            _logStatements.AddRange(expression.Children.Select(item => GetStatement(item, historyStatement)));

            return LogStatementManager.GetStatement("Expression", historyStatement, new ChangeSet { Name = "Name", NewValue = expression.Name });
        }

        /// <summary>
        /// Handles the delete button item being clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnDeleteButtonItemClick(object sender, ItemClickEventArgs e)
        {
            // In read-only mode the delete and move buttons do nothing, even if they are clicked.
            if (_NoMenuReadOnlyMode)
            {
                return;
            }

            // Perform the node operation
            PerformNodeOperation(
                _Data.Delete, // Node operation
                () => { },  // Refresh operation
                () => { }, // De-select operation
                expression => { }, // Find Operation
                HistoryStatement.Delete); // Statement
        }

        /// <summary>
        /// Handles the edit button item being clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnEditButtonItemClick(object sender, ItemClickEventArgs e)
        {
            EditCondition(_View.CurrentSelected);
        }

        /// <summary>
        /// Handles the tree enabled state changing.
        /// </summary>
        private void OnEnabledStateChanged(object sender, EventArgs e)
        {
            FireUpdatedAction();
        }

        /// <summary>
        /// Handles the before tree node changing status.
        /// </summary>
        private void OnEnabledStateChanging(object sender, CancelEventArgs e)
        {
            // Toggling is cancelled for expressions that do not allow enabling, and a warning is
            // shown instead.
            if (!_View.CurrentSelected.IsEnableAllowed)
            {
                XtraMessageBox.Show(
                    _View,
                    ExpressionBuilder.ReusableConditionCannotEnable,
                    ExpressionBuilder.Warning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                // Cancelling here means EnabledStateChanged does not follow, so no update is
                // fired.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the move down button item being clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnMoveDownButtonItemClick(object sender, ItemClickEventArgs e)
        {
            if (_NoMenuReadOnlyMode)
            {
                return;
            }

            // Perform the node operation
            PerformNodeOperation(
                _Data.MoveDown, // Node operation
                _View.RefreshExpressionTreeDataSource, // Refresh operation
                _View.DeselectCurrentSelection, // De-select operation
                FindTreeNodesAndSelect, // Find Operation
                HistoryStatement.MoveDown); // Statement
        }

        /// <summary>
        /// Handles the move left button item being clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnMoveLeftButtonItemClick(object sender, ItemClickEventArgs e)
        {
            if (_NoMenuReadOnlyMode)
            {
                return;
            }

            // Perform the node operation
            PerformNodeOperation(
                _Data.MoveLeft, // Node operation
                () => { }, // Refresh operation
                _View.DeselectCurrentSelection, // De-select operation
                FindTreeNodesAndSelect, // Find Operation
                HistoryStatement.MoveLeft); // Statement
        }

        /// <summary>
        /// Handles the move right button item being clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnMoveRightButtonItemClick(object sender, ItemClickEventArgs e)
        {
            if (_NoMenuReadOnlyMode)
            {
                return;
            }

            // Perform the node operation
            PerformNodeOperation(
                _Data.MoveRight, // Node operation
                () => { }, // Refresh operation
                _View.DeselectCurrentSelection, // De-select operation
                FindTreeNodesAndSelect, // Find Operation
                HistoryStatement.MoveRight); // Statement
        }

        /// <summary>
        /// Handles the move up button item being clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnMoveUpButtonItemClick(object sender, ItemClickEventArgs e)
        {
            if (_NoMenuReadOnlyMode)
            {
                return;
            }

            // Perform the node operation
            PerformNodeOperation(
                _Data.MoveUp, // Node operation
                _View.RefreshExpressionTreeDataSource, // Refresh operation
                _View.DeselectCurrentSelection, // De-select operation
                FindTreeNodesAndSelect, // Find Operation
                HistoryStatement.MoveUp); // Statement
        }

        /// <summary>
        /// Handles hiding the conditions on disabled nodes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void OnTreeListCustomCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            var node = _View.GetDataRecordFromNode(e.Node);

            // Only condition cells of disabled nodes are drawn here. Other cells keep the default
            // drawing.
            if (_View.IsConditionColumn(e.Column) && node != null && !node.Enabled)
            {
                Brush brush = SystemBrushes.GrayText;

                using (var font = new Font(e.Appearance.Font, FontStyle.Italic))
                {
                    // Disabled conditions are drawn in grey italics. The font is disposed after
                    // each cell, and the system brush is left alone.
                    e.Graphics.DrawString(e.CellText, font, brush, e.Bounds, e.Appearance.GetStringFormat());
                }

                // Handled stops the tree from drawing the cell a second time over this text.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the custom drawing of the image.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void OnTreeListCustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            CustomDrawNodeImageController.TreeListCustomDrawNodeImages(_View, e);
        }

        /// <summary>
        /// Handles the double click event.
        /// </summary>
        private void OnTreeListDoubleClick(object sender, EventArgs e)
        {
            // Edit the condition
            EditCondition(_View.CurrentSelected);
        }

        /// <summary>
        /// Handles the mouse event manually as tree doesn't have MouseDown event and the object selection has to be handled before ApplicationCommandProcessor otherwise
        /// menu items are greyed out until mouse moves over them.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnTreeListMouseDownEvent(object sender, MouseEventArgs e)
        {
            // The focused node is set on mouse down so that command availability is worked out
            // before the context menu opens.
            _View.ControlTreeFocusedNode(e);
        }

        /// <summary>
        /// Handles the tree list mouse up event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void OnTreeListMouseUpEvent(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && !_NoMenuReadOnlyMode)
            {
                // The context menu opens only on a right-click, and never in read-only mode.
                _View.ShowPopupMenu(e.Location, _View.ContextMenu.ToList());
            }
        }

        /// <summary>
        /// Controls the buttons activated on tree selection change.
        /// </summary>
        private void OnTreeListSelectionChanged(object sender, EventArgs e)
        {
            ButtonActivationControl();
        }

        /// <summary>
        /// Performs an operation on a collection of selected nodes.
        /// </summary>
        /// <param name="operation">The operation to Complete.</param>
        /// <param name="refreshDataSource">Refresh the data source.</param>
        /// <param name="deselectCurrentSelection">De-select current selection.</param>
        /// <param name="findTreeNodesAndSelect">Finds any tree nodes corresponding to the expression moved and selects them.</param>
        /// <param name="historyStatement">The history statement type.</param>
        private void PerformNodeOperation(
            Action<IList<Expression>> operation, 
            System.Action refreshDataSource, 
            System.Action deselectCurrentSelection, 
            Action<IList<Expression>> findTreeNodesAndSelect, 
            HistoryStatement historyStatement)
        {
            var finderSelected = new FindSelectedExpressions();
            _View.PerformNodeIterator(finderSelected);

            // The operation, the refresh, the deselect and the reselect all run inside one update
            // block, which ends when the using block is left.
            using (new AutoEndUpdate(_View))
            {
                // The operation runs before logging, so the names logged are read after the delete
                // or move has been applied.
                operation(finderSelected.SelectedExpressions);

                // Add log statements
                _logStatements.AddRange(finderSelected.SelectedExpressions.Select(
                    expression => GetStatement(expression, historyStatement)));

                // Refresh the list
                refreshDataSource();

                // De-select if required
                deselectCurrentSelection();

                // Now need to loop through the tree and identify any nodes that are associated with the moving node and move them too
                findTreeNodesAndSelect(finderSelected.SelectedExpressions);
            }

            // Ensure the dirty flag is set as the operation won't do this automatically
            FireUpdatedAction();
        }

        /// <summary>
        /// Handles Plug-In action completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void PlugInActionCompleteEvent(object sender, PlugInActionBaseController.PlugInActionCompleteEventArgs e)
        {
            // Check if Plug-In wanted the Controller to add a new action
            if (_ConfigurationData != null && _ConfigurationData.SelectedEventBranch.Actions.Count > 0)
            {
                // Normal single action for expression builder, only uses it to check conditions
                var plugIn = e.PlugIn;
                // Plug-in change summaries are copied in before the expression is added: the
                // overview line first, then its detail lines.
                foreach (ChangeSummary changeSummary in plugIn.LogStatements)
                {
                    _logStatements.Add(changeSummary.Overview);
                    _logStatements.AddRange(changeSummary.Detail);
                }
                // The first action of the temporary branch becomes the new expression, under the
                // current selection or at the root when nothing is selected. Only root additions
                // take their enabled state from SetExpressionState.
                AddExpressionsToView(
                    _View.CurrentSelected, _ConfigurationData.SelectedEventBranch.Actions[0] as Action, plugIn, SetExpressionState);

                // Cleared so that the next completion is treated as an edit of the selected
                // expression, unless ConditionConfiguration has been read again in the meantime.
                _ConfigurationData = null;
            }
            else if (_ConfigurationData == null)
            {
                // This is the edit path: the action the plug-in returns in Tag replaces the
                // selected expression's action. If _ConfigurationData is set but its branch holds
                // no actions, neither path runs and only the refresh below happens.
                UpdateAction(e.Tag as Action);
            }

            // Fire the updated event
            FireUpdatedAction();

            // Refresh the action buttons availability
            ButtonActivationControl();
        }

        /// <summary>
        /// Removes any unnecessary menus without children as the condition has no menu item.
        /// </summary>
        /// <param name="barItems">The barItem menu's to remove, not the items within them.</param>
        private static void RemoveUnusedMenuGroups(BarItem[] barItems)
        {
            Array.ForEach(barItems, barItem =>
            {
                if (barItem is BarSubItem subItem && subItem.ItemLinks.Count == 0)
                {
                    barItem.Visibility = BarItemVisibility.Never;
                }
            });
        }

        /// <summary>
        /// Handles a reusable condition menu item being clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event details.</param>
        private void ReusableConditionMenuItemClicked(object sender, ItemClickEventArgs e)
        {
            var action = Action.ManufactureInstance();
            // A reusable condition is stored as a run-node action that refers to the library
            // branch by LinkID. CanEdit keys on this identifier.
            action.Identifier = "UEM.Action.RunNode";
            // New references stop on failure by default.
            action.StopOnFail = true;

            var runConditionReference = RunConditionReference.ManufactureInstance();
            runConditionReference.ReusableConditionNode = ((Branch)e.Item.Tag).LinkID;
            action.RunConditionNodes.Add(runConditionReference);

            // No plug-in is attached, so EditCondition never opens this expression.
            var expression = AddExpressionsToView(_View.CurrentSelected, action, null, SetExpressionState);
            // Only the new expression is logged. Unlike PerformNodeOperation, this path does not
            // fire ConfigurationUpdated.
            _logStatements.Add(LogStatementManager.GetStatement("Expression", HistoryStatement.Add, new ChangeSet { Name = "Name", NewValue = expression.Name }));
        }

        /// <summary>
        /// Sets the state of the new expression.
        /// </summary>
        /// <param name="newNode">The new node being added.</param>
        /// <param name="enabled">Determines whether enabled or not.</param>
        private void SetExpressionState(Expression newNode, bool enabled)
        {
            newNode.Enabled = enabled;
        }

        /// <summary>
        /// Updates the action in the expression builder.
        /// </summary>
        /// <param name="action">The action.</param>
        private void UpdateAction(Action action)
        {
            // A null action or a missing selection leaves the page unchanged.
            if (action != null && _View.CurrentSelected != null)
            {
                _View.CurrentSelected.Action = action;
            }
        }

        /// <summary>
        /// Validates that the expressions are OK for saving.
        /// </summary>
        /// <returns><c>true</c> if valid, otherwise <c>false</c>.</returns>
        private bool ValidateExpressions()
        {
            // Saving needs at least one expression and an enabled one found by
            // DetermineIfAllEnabled. Otherwise the error message is shown and the page reports
            // invalid.
            if (_Data.Count == 0 || !DetermineIfAllEnabled(_Data))
            {
                XtraMessageBox.Show(
                    _View,
                    ExpressionBuilder.ExpressionBuilderEmptyError,
                    ExpressionBuilder.PageName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Enables no menu ready only mode.
        /// </summary>
        private void ViewMode()
        {
            if (_NoMenuReadOnlyMode)
            {
                _View.MenuVisible = false;
                // _Enabled is cleared here, after the view has been built.
                _Enabled = false;
            }
        }
        #endregion

        #region IDisposable Support

        public void Dispose()
        {
            // Null-conditional calls let Dispose run safely both before CreateView and after
            // DestroyView.
            _App?.Dispose();
            _View?.Dispose();
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
