/*
 * Hosts a two-tab editor for a single rule's accessible and prohibited items, and hands each tab
 * to its own sub-controller while coordinating the ribbon, help, search focus and security level.
 * CreateView must run with a Rule before OnLoadView, because OnLoadView uses the view and rule it
 * stores. CreateView builds the view once, wires events, attaches both sub-views and connects each
 * sub-controller's always-active command set. Tab changes then swap which sub-controller's
 * active-view command set is bound. The security level is kept in step both ways: view edits are
 * written to the rule, and rule changes refresh the view until DestroyView unhooks everything.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using AM;
using AM.Dialogs.Helper_Classes;
using AMConsole.Help;
using AMConsole.Views;
using ValroTro.Aom;
using UIFramework.Controllers;
using UIFramework.Ribbons.Command;
using UIFramework.Interfaces;

namespace AMConsole.Controllers
{
    /// <summary>
    /// Controller for the executable control rule view.  This class handles
    /// the sub-controllers for the accessible and prohibited rule items.
    /// </summary>
    internal class AMConfigurationExecutableControlViewController : BaseGridViewController, ISetItemFocus, AMConsole.Help.IHelpTopicSource,
        IGridUpdateHelper
    {
        #region Private Fields

        /// <summary>
        /// All three help IDs are the same value, so the help topic resolves to 641 whichever tab
        /// is selected.
        /// </summary>
        private const int HelpIdAccessibleItems = 641;
        private const int HelpIdDefault = 641;
        private const int HelpIdProhibitedItems = 641;
        /// <summary>
        /// Reusable wrapper whose MenuHandlers is re-pointed at the accessible controller's
        /// active-view command set each time that tab becomes active.
        /// </summary>
        private readonly MenuHandler _accessibleItemsActiveViewMenuHandler = new MenuHandler();

        // Sub-Controllers
        private readonly AMConfigAccessibleItemsDataViewController _accessibleItemsController;

        /// <summary>
        /// Wrapper for the accessible controller's always-active commands; CreateView connects it
        /// once, and it stays connected whichever tab is shown.
        /// </summary>
        private readonly MenuHandler _accessibleItemsUniqueMenuHandler = new MenuHandler();
        private readonly AM.Configuration _configuration;
        private readonly MenuHandler _prohibitedItemsActiveViewMenuHandler = new MenuHandler();
        private readonly AMConfigProhibitedItemsDataViewController _prohibitedItemsController;
        private readonly MenuHandler _prohibitedItemsUniqueMenuHandler = new MenuHandler();

        /// <summary>
        /// The wrapper currently connected for the active tab, or null; it is disconnected before
        /// another is connected, so at most one active-view set is bound at a time.
        /// </summary>
        private IMenuHandler _activeSubViewBoundCommandSet;

        // Other init params
        private readonly AMNavBarController _parentController;
        /// <summary>
        /// Set by CreateView; null until then, and null again if CreateView receives something that
        /// is not a Rule.
        /// </summary>
        private Rule _rule;

        /// <summary>
        /// Null until the first CreateView and again after DestroyView; a non-null value means
        /// events and sub-views are already wired.
        /// </summary>
        private AMConfigurationExecutableControlView _view;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AMConfigurationExecutableControlViewController"/> class.
        /// </summary>
        /// <param name="inputConfig">The input config.</param>
        /// <param name="parent">The parent.</param>
        internal AMConfigurationExecutableControlViewController(AM.Configuration inputConfig, AMNavBarController parent)
        {
            // Both sub-controllers are created here with the same configuration and outlive view
            // creation and destruction cycles.
            _configuration = inputConfig;
            _parentController = parent;

            // Create the Sub-Controllers
            _accessibleItemsController = new AMConfigAccessibleItemsDataViewController(inputConfig);
            _prohibitedItemsController = new AMConfigProhibitedItemsDataViewController(inputConfig);
        }

        #endregion Public Constructors

        #region Public Methods

        public override object CreateView(object obj)
        {
             // The `as` cast assigns before the check, so a null or non-Rule argument leaves _rule
             // null and throws ArgumentNullException for "obj".
             _rule = obj as Rule;

             if (_rule == null)
             {
                 throw new ArgumentNullException("obj");
             }

            // Can run through this method a few times.  Let's only create once
            //
            if (_view == null)
            {
                // A repeated call while the view exists skips this block and returns the existing
                // view.
                _view = new AMConfigurationExecutableControlView();

                // Wire up events
                _view.ActiveSubViewChanged += ActiveSubViewChanged;
                _view.ItemDroppedOnTab += RuleItemDroppedOnTab;

                // Create the sub-views and pass to the sub-controllers
                _accessibleItemsController.AttachView(_view.AccessibleItemsView, _rule);
                // Adding an item in either grid switches to that grid's tab so the new item is
                // visible.
                _accessibleItemsController.NewRuleItemAdded += NewRuleItemAddedAccessibleItems;

                _prohibitedItemsController.AttachView(_view.ProhibitedItemsView, _rule);
                _prohibitedItemsController.NewRuleItemAdded += NewRuleItemAddedProhibitedItems;

                // Configure Ribbon
                RibbonConfigureGlobalCommands();
                // Global sets are connected first; the active-view set is then chosen from the
                // view's initial ActiveSubView.
                RibbonConfigureForActiveSubView();

                // The second argument is true only when the rule is a ProcessRule.
                _view.UpdateSecurityLevelControl(_rule.SecurityLevel, _rule is ProcessRule);
            }

            return _view;
        }

        public override void DestroyView()
        {
            if (_view != null)
            {
                // Detach views from controllers
                _accessibleItemsController.DetachView();
                _prohibitedItemsController.DetachView();

                // SecurityLevelChanged is subscribed in OnLoadView, not CreateView, so it is
                // removed here alongside the view teardown.
                _view.SecurityLevelChanged -= UpdateSecurityLevel;

                _view.Dispose();
                _view = null;
            }

            // This runs outside the view check and relies on _rule having been set by CreateView.
            _rule.PropertyChanged -= Rule_PropertyChanged;

            // Disconnects the active-view wrapper and both always-active wrappers from the ribbon
            // controller.
            RibbonDetachCommandSets();
        }

        public override void OnLoadView(object sender, EventArgs e)
        {
            // The resource string is a composite format that takes the rule name as its argument,
            // formatted with the current culture.
            _view.BannerCaption = string.Format(CultureInfo.CurrentCulture, Properties.Resources.ExecutableControlViewTitle, _rule.Name);

           // Tells the parent navigation controller that this controller is now the current one.
           _parentController.ControllerChanged(this);

            // Need to wire up HelpRequested to view
            _view.HelpRequested += view_HelpRequested;

            // Load is forwarded to both sub-controllers, not only the one on the visible tab.
            _accessibleItemsController.OnLoadView(sender, e);
            _prohibitedItemsController.OnLoadView(sender, e);

            // View edits flow to the rule through UpdateSecurityLevel; the rule subscription below
            // carries changes back to the view.
            _view.SecurityLevelChanged += UpdateSecurityLevel;

            _rule.PropertyChanged += Rule_PropertyChanged;
        }

        #endregion Public Methods

        #region Public Properties

        public override UserControl View
        {
            get { return _view; }
        }

        public override string AutomationName
        {
            get { return "ExeCtrlRule"; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Only the base ribbon list and page are reset here; command sets are bound through the
        /// ribbon controller in the Ribbon* helpers.
        /// </summary>
        public override void WireRibbon()
        {
            // Clear old commandset
            Ribbons.Clear();

            ActiveRibbonPage = "ruleItemsPage";
        }

        #endregion Public Methods

        /// <summary>
        /// Sets the item focus.  This method implements the ISetItemFocus interface.  Not every controller/view
        /// supports this.  If not there is no focus to set, then the return result is still true.
        /// </summary>
        /// <param name="searchResult">The search result.</param>
        /// <returns></returns>
        public bool SetItemFocus(SearchResult searchResult)
        {
            // AllowedItems maps to the accessible tab and ProhibitedItems to the prohibited tab;
            // the tab is activated before the sub-controller focuses the item. A null result or
            // any other root does nothing, yet true is still returned.
            if ((searchResult != null) && (searchResult.ItemRootEnum == ItemRootType.AllowedItems))
            {
                _view.ActivateSubView(AMConfigurationExecutableControlView.ExecutableControlViewType.AccessibleItems);
                _accessibleItemsController.SetItemFocus(searchResult);
            }
            else if ((searchResult != null) && (searchResult.ItemRootEnum == ItemRootType.ProhibitedItems))
            {
                _view.ActivateSubView(AMConfigurationExecutableControlView.ExecutableControlViewType.ProhibitedItems);
                _prohibitedItemsController.SetItemFocus(searchResult);
            }


            return (true);
        }

        #region IGridUpdateHelper Members

        /// <summary>
        /// Draw suspension fans out to both grids; the casts require both sub-controllers to
        /// implement IGridUpdateHelper.
        /// </summary>
        void AMConsole.Controllers.IGridUpdateHelper.ResumeDraw()
        {
            ((IGridUpdateHelper)_accessibleItemsController).ResumeDraw();
            ((IGridUpdateHelper)_prohibitedItemsController).ResumeDraw();
        }

        void AMConsole.Controllers.IGridUpdateHelper.SuspendDraw()
        {
            ((IGridUpdateHelper)_accessibleItemsController).SuspendDraw();
            ((IGridUpdateHelper)_prohibitedItemsController).SuspendDraw();
        }

        #endregion

        #region IHelpTopicSource Members

        string AMConsole.Help.IHelpTopicSource.Topic
        {
            // The numeric ID is rendered with the invariant culture, so 641 always becomes "641".
            get { return HelpIdForSelectedTab().ToString(CultureInfo.InvariantCulture); }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The ribbon is rebound before the newly active sub-controller is told it was activated.
        /// </summary>
        private void ActiveSubViewChanged(object sender, EventArgs e)
        {
            RibbonConfigureForActiveSubView();

            NotifySubViewActivated();
        }

        private int HelpIdForSelectedTab()
        {
            switch (_view.ActiveSubView)
            {
                case AMConfigurationExecutableControlView.ExecutableControlViewType.AccessibleItems:
                    return HelpIdAccessibleItems;

                case AMConfigurationExecutableControlView.ExecutableControlViewType.ProhibitedItems:
                    return HelpIdProhibitedItems;

                default:
                    return HelpIdDefault;
            }
        }

        private void NewRuleItemAddedAccessibleItems(object sender, EventArgs e)
        {
            _view.ActivateSubView(AMConfigurationExecutableControlView.ExecutableControlViewType.AccessibleItems);
        }

        private void NewRuleItemAddedProhibitedItems(object sender, EventArgs e)
        {
            _view.ActivateSubView(AMConfigurationExecutableControlView.ExecutableControlViewType.ProhibitedItems);
        }

        /// <summary>
        /// Only the controller behind the visible tab is notified; any other view type notifies
        /// neither.
        /// </summary>
        private void NotifySubViewActivated()
        {
            switch (_view.ActiveSubView)
            {
                case AMConfigurationExecutableControlView.ExecutableControlViewType.AccessibleItems:
                    _accessibleItemsController.ViewActivated();
                    break;

                case AMConfigurationExecutableControlView.ExecutableControlViewType.ProhibitedItems:
                    _prohibitedItemsController.ViewActivated();
                    break;
            }
        }

        private void RibbonConfigureForActiveSubView()
        {
            // The ribbon controller comes from the parent view's site services; if none is
            // provided, nothing is rebound and the current binding stays.
            var ribbonController = _parentController.View.Control.Site.GetService(typeof(IRibbonController)) as IRibbonController;
            if (ribbonController != null)
            {
                // The previous tab's commands are disconnected first so they do not stay live on
                // the ribbon for the wrong grid.
                if (_activeSubViewBoundCommandSet != null)
                {
                    ribbonController.DisconnectHandlers(_activeSubViewBoundCommandSet);
                    _activeSubViewBoundCommandSet = null;
                }

                // Moving from accessible to prohibited, the accessible wrapper is disconnected
                // above, and the prohibited wrapper is refreshed from its controller's
                // CommandSetActiveView and connected below. An unrecognised tab leaves nothing
                // bound.
                switch (_view.ActiveSubView)
                {
                    case AMConfigurationExecutableControlView.ExecutableControlViewType.AccessibleItems:
                        _accessibleItemsActiveViewMenuHandler.MenuHandlers = _accessibleItemsController.CommandSetActiveView;
                        _activeSubViewBoundCommandSet = _accessibleItemsActiveViewMenuHandler;
                        break;

                    case AMConfigurationExecutableControlView.ExecutableControlViewType.ProhibitedItems:
                        _prohibitedItemsActiveViewMenuHandler.MenuHandlers = _prohibitedItemsController.CommandSetActiveView;
                        _activeSubViewBoundCommandSet = _prohibitedItemsActiveViewMenuHandler;
                        break;
                }

                if (_activeSubViewBoundCommandSet != null)
                {
                    ribbonController.ConnectHandlersToRibbon(_activeSubViewBoundCommandSet);
                }
            }
        }

        private void RibbonConfigureGlobalCommands()
        {
            var ribbonController = _parentController.View.Control.Site.GetService(typeof(IRibbonController)) as IRibbonController;
            if (ribbonController != null)
            {
                // Both always-active sets are connected together, regardless of which tab is
                // selected.
                _accessibleItemsUniqueMenuHandler.MenuHandlers = _accessibleItemsController.CommandSetAlwaysActive;
                ribbonController.ConnectHandlersToRibbon(_accessibleItemsUniqueMenuHandler);

                _prohibitedItemsUniqueMenuHandler.MenuHandlers = _prohibitedItemsController.CommandSetAlwaysActive;
                ribbonController.ConnectHandlersToRibbon(_prohibitedItemsUniqueMenuHandler);
            }
        }

        private void RibbonDetachCommandSets()
        {
            var ribbonController = _parentController.View.Control.Site.GetService(typeof(IRibbonController)) as IRibbonController;
            if (ribbonController != null)
            {
                ribbonController.DisconnectHandlers(_activeSubViewBoundCommandSet);
                ribbonController.DisconnectHandlers(_accessibleItemsUniqueMenuHandler);
                ribbonController.DisconnectHandlers(_prohibitedItemsUniqueMenuHandler);
            }
        }

        private void Rule_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only an ordinal match on the name "SecurityLevel" refreshes the control; every other
            // property change is ignored.
            if ((string.Compare(e.PropertyName, nameof(_rule.SecurityLevel), StringComparison.Ordinal)) == 0)
            {
                _view.UpdateSecurityLevelControl(_rule.SecurityLevel, _rule is ProcessRule);
            }
        }

        /// <summary>
        /// A drop on a tab goes to the controller for the tab that was the drop target, which need
        /// not be the active tab.
        /// </summary>
        private void RuleItemDroppedOnTab(object sender, AMConfigurationExecutableControlView.RuleItemDroppedEventArgs e)
        {
            switch (e.TargetViewType)
            {
                case AMConfigurationExecutableControlView.ExecutableControlViewType.AccessibleItems:
                    _accessibleItemsController.DoDropRuleItems(e.DragObject);
                    break;

                case AMConfigurationExecutableControlView.ExecutableControlViewType.ProhibitedItems:
                    _prohibitedItemsController.DoDropRuleItems(e.DragObject);
                    break;
            }
        }

        private void UpdateSecurityLevel(object sender, EventArgs e)
        {
            // Copies the level chosen in the view onto the rule.
            _rule.SecurityLevel = _view.SecurityLevel;
        }

        private void view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Passes this controller as the IHelpTopicSource so the launched help uses the Topic
            // ID; marking the event handled stops further processing.
            HelpLinkResolver.Launch(this);
            hlpevent.Handled = true;
        }

        #endregion Private Methods

        #region Nested type: MenuHandler

        /// <summary>
        /// Minimal IMenuHandler carrier: only MenuHandlers is ever assigned here, so
        /// ActiveRibbonPage stays empty and Ribbons stays an empty list.
        /// </summary>
        private sealed class MenuHandler : IMenuHandler
        {
            #region Public Properties

            public CommandSet MenuHandlers { get; set; }

            public string ActiveRibbonPage { get; set; } = string.Empty;
            public List<string> Ribbons { get; } = new List<string>();

            #endregion Public Properties
        }

        #endregion Nested type: MenuHandler
    }
}
