/*
 * Builds a navigation bar with one group per exported type in the main view's assembly that
 * carries NavBarViewControllerAttribute, ordered by the attribute's Order. When the active group
 * changes, the handlers tied to the old group's controller (tree-list focus, ribbon, transaction
 * manager) are removed and the same set is attached to the new one. A focus change in the group's
 * tree destroys the current content view controller, creates the one stored on the focused node,
 * shows it in the main panel and records a back/forward history entry. Each committed transaction
 * is tagged with a navigation target (group, target, selected tab index), so that undo or redo can
 * bring the screen back to where the change was made. The undo/redo buttons follow the transaction
 * manager's counts, and the performingAction flag blocks reentry while an undo or redo is running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using AM.Utilities;
using CommonDialogs.ExceptionHandling;
using DevExpress.Utils.Gesture;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using UIFramework.Attributes;
using UIFramework.Interfaces;
using UIFramework.Properties;
using UIFramework.Views;

namespace UIFramework.Controllers
{
	public class NavBarGroupController : BaseController, INavBarGroupController, IDisposable
	{
		/// <summary>
		/// Nav bar view controller of the active group. It is replaced in
		/// NavBarActiveGroupChangedEventHandler, which first detaches every handler that was hooked
		/// to the previous one.
		/// </summary>
		protected INavBarViewController currentNavBarViewController;

		/// <summary>
		/// Content view controller for the focused tree node. It is destroyed and replaced on each
		/// focus change.
		/// </summary>
		protected IViewController currentViewController;

		protected IMainViewController mainviewController;

		protected NavBarGroupView navbargroupView;

		protected Ribbons.Command.SimpleCommand redoButton;

		protected IRibbonController ribbonController;

		protected Ribbons.Command.SimpleCommand undoButton;

		/// <summary>
		/// The active controller's Data when it is an AomObjectBase. Its TransactionManager drives
		/// undo/redo. While it is null, Undo and Redo do nothing.
		/// </summary>
		private AomObjectBase config;

		/// <summary>
		/// Group activated most recently. It is the Item of new history entries and lets
		/// SetActiveGroup skip a group that is already current.
		/// </summary>
		private NavBarGroup currentGroup;

		private bool disposed;

		/// <summary>
		/// The active nav bar view controller's After handler is added here when it implements
		/// INavBarViewFocusedNodeChange, and removed when the group changes.
		/// </summary>
		private EventHandler<FocusedNodeChangedEventArgs> m_AfterFocusedNodeChangedEventHandler;

		/// <summary>
		/// Counterpart of the After delegate. It is invoked before the old content view is torn
		/// down.
		/// </summary>
		private EventHandler<FocusedNodeChangedEventArgs> m_BeforeFocusedNodeChangedEventHandler;

		/// <summary>
		/// Reentry guard held during Undo, Redo and the drop-down list commands, so a click made
		/// while one of them is running is ignored.
		/// </summary>
		private bool performingAction;

		/// <summary>
		/// Upper bound on the number of entries shown in the undo and redo drop-down lists.
		/// </summary>
		protected int maxVisibleTransactionList = 20;

		/// <summary>
		/// Back/forward history of group and target pairs, constructed with 10.
		/// </summary>
		private readonly NavigationController<NavBarGroup, object> navigationHistory = new NavigationController<NavBarGroup, object>(10);

		/// <summary>
		/// Set for each active group from SupportsUndoRedoAttribute. When false, changes in the
		/// transaction counts leave the undo/redo buttons untouched.
		/// </summary>
		private bool supportsUndoRedo = true;

		/// <summary>
		/// The ribbon service comes from the main view's Site and may be null, in which case no
		/// ribbon wiring happens anywhere in this class.
		/// </summary>
		protected internal NavBarGroupController(IMainViewController mainviewController)
		{
			if (mainviewController == null)
			{
				throw new ArgumentNullException("mainviewController");
			}
			this.mainviewController = mainviewController;
			navbargroupView = new NavBarGroupView();
			mainviewController.AddGroupControl(navbargroupView.NavBarControl);
			// Subscribed before AddNavGroups, so activating the first group in SetActiveGroup
			// already runs the full wiring in the group-change handler.
			navbargroupView.NavBarControl.ActiveGroupChanged += NavBarActiveGroupChangedEventHandler;
			ribbonController = (IRibbonController)mainviewController.Site.GetService(typeof(IRibbonController));
			if (ribbonController != null)
			{
				ribbonController.ConnectHandlersToRibbon(this);
			}
			AddNavGroups();
			// When the config nav bar header feature is off, a custom navigation pane view is
			// registered and the control's paint style is switched to it.
			if (!FeatureVisibility.ConfigNavBarHeaderEnabled)
			{
				CustomNavigationPaneViewInfoRegistrator customNavigationPaneViewInfoRegistrator = new CustomNavigationPaneViewInfoRegistrator();
				navbargroupView.NavBarControl.AvailableNavBarViews.Add(customNavigationPaneViewInfoRegistrator);
				navbargroupView.NavBarControl.PaintStyleName = customNavigationPaneViewInfoRegistrator.ViewName;
			}
		}

		public void NavBarActiveGroupChangedEventHandler(object sender, NavBarGroupEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			// Teardown mirrors the setup further down step by step, so that no handler from the
			// previous group fires after the switch.
			if (currentNavBarViewController != null)
			{
				currentNavBarViewController.View.TreeList.FocusedNodeChanged -= NavBarViewFocusedNodeChangedEventHandler;
				if (currentNavBarViewController is INavBarViewFocusedNodeChange)
				{
					m_BeforeFocusedNodeChangedEventHandler -= ((INavBarViewFocusedNodeChange)currentNavBarViewController).OnNavBarViewBeforeFocusedNodeChangedEventHandler;
					m_AfterFocusedNodeChangedEventHandler -= ((INavBarViewFocusedNodeChange)currentNavBarViewController).OnNavBarViewAfterFocusedNodeChangedEventHandler;
				}
				if (ribbonController != null)
				{
					if (currentNavBarViewController is INavBarViewShortcutClick)
					{
						ribbonController.BarManager.ShortcutItemClick -= (currentNavBarViewController as INavBarViewShortcutClick).OnBarManagerShortcutItemClick;
					}
					ribbonController.DisconnectHandlers(currentNavBarViewController as IMenuHandler);
					if (currentViewController != null)
					{
						ribbonController.DisconnectHandlers(currentViewController as IMenuHandler);
					}
				}
				if (currentNavBarViewController is ContextBaseController)
				{
					((Control)(object)currentNavBarViewController.View.TreeList).Enter -= OnNavGroupViewEnter;
				}
				// Config is re-read from the outgoing controller, so the handlers are removed from
				// the same transaction manager they were added to.
				config = currentNavBarViewController.Data as AomObjectBase;
				if (config != null)
				{
					((AomObjectBase)config.TransactionManager).PropertyChanged -= TransactionManager_PropertyChanged;
					config.TransactionManager.Committing -= TransactionManager_Committing;
					config.TransactionManager.RollingBack -= TransactionManager_RollbackAndRedo;
					config.TransactionManager.Redoing -= TransactionManager_RollbackAndRedo;
					config.TransactionManager.FatalError -= TransactionManager_FatalError;
				}
				if (currentViewController != null)
				{
					currentViewController.Destroy();
					currentViewController = null;
				}
				// The panel is cleared before the null-group check, so no stale view remains even
				// when nothing new is activated.
				mainviewController.ClearMainViewPanel();
			}
			if (e.Group == null)
			{
				return;
			}
			currentGroup = e.Group;
			// e.Group is not null here; a null group returns above.
			INavBarView navBarView = ((Control)(object)e.Group.ControlContainer).Controls[0] as INavBarView;
			if (navBarView != null)
			{
				currentNavBarViewController = navBarView.Controller;
			}
			if (currentNavBarViewController == null)
			{
				return;
			}
			// Without SupportsNavigationAttribute, history is suspended while SetCurrentNode runs,
			// so focus changes made while setting the initial node happen with history suspended.
			bool supportsNavigation = SupportsNavigation(currentNavBarViewController);
			if (!supportsNavigation)
			{
				navigationHistory.Suspend();
			}
			if (currentNavBarViewController is ContextBaseController)
			{
				((Control)(object)currentNavBarViewController.View.TreeList).Enter += OnNavGroupViewEnter;
			}
			// Subscribed before SetCurrentNode, so the initial node's focus change creates and
			// shows its content view.
			currentNavBarViewController.View.TreeList.FocusedNodeChanged += NavBarViewFocusedNodeChangedEventHandler;
			currentNavBarViewController.SetCurrentNode();
			if (!supportsNavigation)
			{
				navigationHistory.Resume();
			}
			// For controllers without the attribute, this also disables both undo/redo buttons.
			supportsUndoRedo = SupportsUndoRedo(currentNavBarViewController);
			if (ribbonController != null)
			{
				ribbonController.ConnectHandlersToRibbon(currentNavBarViewController as IMenuHandler);
				if (currentNavBarViewController is INavBarViewShortcutClick)
				{
					ribbonController.BarManager.ShortcutItemClick += (currentNavBarViewController as INavBarViewShortcutClick).OnBarManagerShortcutItemClick;
				}
			}
			config = currentNavBarViewController.Data as AomObjectBase;
			if (config != null)
			{
				config.TransactionManager.FatalError += TransactionManager_FatalError;
				((AomObjectBase)config.TransactionManager).PropertyChanged += TransactionManager_PropertyChanged;
				config.TransactionManager.Committing += TransactionManager_Committing;
				config.TransactionManager.RollingBack += TransactionManager_RollbackAndRedo;
				config.TransactionManager.Redoing += TransactionManager_RollbackAndRedo;
				// Raised by hand so that the buttons reflect the counts of the newly attached
				// transaction manager at once.
				TransactionManager_PropertyChanged(null, new PropertyChangedEventArgs("UndoCount"));
				TransactionManager_PropertyChanged(null, new PropertyChangedEventArgs("RedoCount"));
			}
			if (currentNavBarViewController is INavBarViewFocusedNodeChange)
			{
				m_BeforeFocusedNodeChangedEventHandler += ((INavBarViewFocusedNodeChange)currentNavBarViewController).OnNavBarViewBeforeFocusedNodeChangedEventHandler;
				m_AfterFocusedNodeChangedEventHandler += ((INavBarViewFocusedNodeChange)currentNavBarViewController).OnNavBarViewAfterFocusedNodeChangedEventHandler;
			}
			// The completion callback comes last, after every handler for the new group is
			// attached.
			IRequireCallbackOnNavChangeComplete requireCallbackOnNavChangeComplete = currentNavBarViewController as IRequireCallbackOnNavChangeComplete;
			if (requireCallbackOnNavChangeComplete != null)
			{
				requireCallbackOnNavChangeComplete.NavChangeComplete();
			}
		}

		public void NavBarViewFocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			// Before handlers run while the old content view still exists. After handlers run at
			// the end, including the early return for a node without a view controller and after a
			// shown error.
			BeforeFocusedNodeChanged(e);
			try
			{
				// The old view is destroyed only when a node had focus before. The first focus in
				// a group has nothing to tear down.
				if (e.OldNode != null && currentViewController != null)
				{
					if (currentViewController is ContextBaseController && currentViewController.View != null)
					{
						currentViewController.View.Enter -= OnViewEnter;
					}
					if (ribbonController != null)
					{
						ribbonController.DisconnectHandlers(currentViewController as IMenuHandler);
					}
					currentViewController.Destroy();
				}
				mainviewController.ClearMainViewPanel();
				if (e.Node != null)
				{
					try
					{
						// The history entry captures the group and the nav controller's Target.
						// Going back later invokes navigateTo_NavigateToEventHandler with them. A
						// NullReferenceException while building it is ignored, so the node change
						// still proceeds.
						NavigateTo<NavBarGroup, object> navigateTo = new NavigateTo<NavBarGroup, object>(currentGroup, currentNavBarViewController.Target);
						navigateTo.NavigateToEventHandler += navigateTo_NavigateToEventHandler;
						navigationHistory.AddItem(navigateTo);
					}
					catch (NullReferenceException)
					{
					}
					// The view controller is taken from the node's Tag, or else from its
					// "ViewController" column. With neither, the panel stays empty and only the
					// After handlers run.
					currentViewController = e.Node.Tag as IViewController;
					if (currentViewController == null)
					{
						currentViewController = e.Node["ViewController"] as IViewController;
						if (currentViewController == null)
						{
							AfterFocusedNodeChanged(e);
							return;
						}
					}
					try
					{
						// Create receives the node's "Object" column value. Failures that
						// ExceptionHandler does not ask to rethrow are dropped, and the view is
						// still shown if it exists.
						object obj = e.Node["Object"];
						currentViewController.Create(obj);
					}
					catch (Exception createException)
					{
						if (ExceptionHandler.ShouldRethrow(createException))
						{
							throw;
						}
					}
				}
				if (currentViewController != null && currentViewController.View != null)
				{
					mainviewController.AddViewToPanel(currentViewController);
					if (currentViewController is ContextBaseController)
					{
						currentViewController.View.Enter += OnViewEnter;
					}
					if (ribbonController != null)
					{
						ribbonController.ConnectHandlersToRibbon(currentViewController as IMenuHandler);
					}
				}
			}
			catch (Exception exception)
			{
				// Errors that are not rethrown are reported in a message box parented to the nav
				// bar control, and processing continues to the After handlers.
				if (ExceptionHandler.ShouldRethrow(exception))
				{
					throw;
				}
				ExtendedMessageBoxController.Show(navbargroupView.NavBarControl, exception.Message, Resources.ConsoleError, MessageBoxButtons.OK, MessageBoxIcon.Hand, exception);
			}
			AfterFocusedNodeChanged(e);
		}

		public int UndoRedoVisibleCount
		{
			get
			{
				return maxVisibleTransactionList;
			}
			set
			{
				maxVisibleTransactionList = value;
			}
		}

		/// <summary>
		/// Back and forward start disabled and are toggled by the history's button-state event.
		/// Each undo/redo button shares its id with a dynamic command set that fills the matching
		/// drop-down list.
		/// </summary>
		public override void WireRibbon()
		{
			if (commandSet == null)
			{
				commandSet = new Ribbons.Command.SimpleCommandSet("NavBarGroupControllerRibbonCommands");
			}
			Ribbons.Command.SimpleCommand backButton = new Ribbons.Command.SimpleCommand("bbiBack", navigationHistory.NavigateBack, false);
			Ribbons.Command.SimpleCommand forwardButton = new Ribbons.Command.SimpleCommand("bbiForward", navigationHistory.NavigateForward, false);
			commandSet.AddRange(new Ribbons.Command.CommandNode[]
			{
				backButton,
				forwardButton
			});
			navigationHistory.SetButtonStatusEventHandler += delegate(object sender, ButtonStateEventArgs e)
			{
				backButton.Enabled = e.BackState;
				forwardButton.Enabled = e.ForwardState;
			};
			undoButton = new Ribbons.Command.SimpleCommand("bbiUndo", Undo, false);
			redoButton = new Ribbons.Command.SimpleCommand("bbiRedo", Redo, false);
			commandSet.AddRange(new Ribbons.Command.CommandNode[]
			{
				undoButton,
				redoButton,
				new Ribbons.Command.DynamicCommandSet("bbiUndo", UndoList, false),
				new Ribbons.Command.DynamicCommandSet("bbiRedo", RedoList, false)
			});
		}

		protected void AfterFocusedNodeChanged(FocusedNodeChangedEventArgs e)
		{
			// Copied to a local before the null check, so the delegate that is tested is the one
			// that gets invoked.
			EventHandler<FocusedNodeChangedEventArgs> afterFocusedNodeChangedEventHandler = m_AfterFocusedNodeChangedEventHandler;
			if (afterFocusedNodeChangedEventHandler != null)
			{
				afterFocusedNodeChangedEventHandler(this, e);
			}
		}

		protected void BeforeFocusedNodeChanged(FocusedNodeChangedEventArgs e)
		{
			EventHandler<FocusedNodeChangedEventArgs> beforeFocusedNodeChangedEventHandler = m_BeforeFocusedNodeChangedEventHandler;
			if (beforeFocusedNodeChangedEventHandler != null)
			{
				beforeFocusedNodeChangedEventHandler(this, e);
			}
		}

		/// <summary>
		/// The content view controller is destroyed before it is disposed. The disposed flag is set
		/// even when disposing is false, so a later call with true skips the cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!disposed && disposing)
			{
				if (currentViewController != null)
				{
					currentViewController.Destroy();
					currentViewController.Dispose();
				}
				if (currentNavBarViewController != null)
				{
					currentNavBarViewController.Dispose();
				}
				if (navbargroupView != null)
				{
					((Component)(object)navbargroupView).Dispose();
				}
			}
			disposed = true;
			base.Dispose(disposing);
		}

		/// <summary>
		/// Built again on every read by reflecting over the main view controller's assembly.
		/// Entries are keyed by Order, so attributes with Order 3, 1, 2 come out as 1, 2, 3. A
		/// duplicate Order makes SortedList.Add throw.
		/// </summary>
		protected virtual SortedList<int, NavBarViewControllerAttribute> SupportedNavBars
		{
			get
			{
				SortedList<int, NavBarViewControllerAttribute> sortedList = new SortedList<int, NavBarViewControllerAttribute>();
				Type[] exportedTypes = mainviewController.GetType().Assembly.GetExportedTypes();
				for (int i = 0; i < exportedTypes.Length; i++)
				{
					NavBarViewControllerAttribute navBarViewControllerAttribute = Attribute.GetCustomAttribute(exportedTypes[i], typeof(NavBarViewControllerAttribute)) as NavBarViewControllerAttribute;
					if (navBarViewControllerAttribute != null)
					{
						sortedList.Add(navBarViewControllerAttribute.Order, navBarViewControllerAttribute);
					}
				}
				return sortedList;
			}
		}

		/// <summary>
		/// The resource name is the controller assembly's simple name, a dot and LargeImageName,
		/// for example "Nav" and "img.big.png" giving "Nav.img.big.png". An empty name or a missing
		/// resource leaves the image unset.
		/// </summary>
		private static void AddLargeImage(NavBarViewControllerAttribute controller, NavBarGroup navGroup)
		{
			if (controller.LargeImageName.Length <= 0)
			{
				return;
			}
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(controller.NavBarGroup.Assembly.GetName().Name);
			stringBuilder.Append(".");
			stringBuilder.Append(controller.LargeImageName);
			Stream manifestResourceStream = controller.NavBarGroup.Assembly.GetManifestResourceStream(stringBuilder.ToString());
			if (manifestResourceStream != null)
			{
				navGroup.LargeImage = Image.FromStream(manifestResourceStream);
			}
		}

		/// <summary>
		/// One group is created for each attribute in Order. Its controller is built with the
		/// group, its Data is taken from the site service of ConfigType, and its view is added to
		/// the main view. SetActiveGroup then activates the first group.
		/// </summary>
		private void AddNavGroups()
		{
			SortedList<int, NavBarViewControllerAttribute> supportedNavBars = SupportedNavBars;
			foreach (NavBarViewControllerAttribute value in supportedNavBars.Values)
			{
				NavBarGroup navBarGroup = NewNavBarGroup();
				navBarGroup.GroupCaptionUseImage = NavBarImage.Large;
				INavBarViewController navBarViewController = CreateModule(value.NavBarGroup, navBarGroup) as INavBarViewController;
				if (value.ConfigType != null)
				{
					navBarViewController.Data = mainviewController.Site.GetService(value.ConfigType);
				}
				AddSmallImage(value, navBarGroup);
				AddLargeImage(value, navBarGroup);
				mainviewController.AddControl(navBarViewController.View.Control);
				// Index 0 is the lowest Order. Only that group's tree list sets the splitter
				// position, using its preferred width.
				if (supportedNavBars.IndexOfValue(value) == 0)
				{
					mainviewController.Splitter.SplitPosition = ((Control)(object)navBarViewController.View.TreeList).PreferredSize.Width;
				}
			}
			SetActiveGroup();
		}

		/// <summary>
		/// Same naming scheme as AddLargeImage, built from ImageName, and it sets the small image.
		/// </summary>
		private static void AddSmallImage(NavBarViewControllerAttribute controller, NavBarGroup navGroup)
		{
			if (controller.ImageName.Length <= 0)
			{
				return;
			}
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(controller.NavBarGroup.Assembly.GetName().Name);
			stringBuilder.Append(".");
			stringBuilder.Append(controller.ImageName);
			Stream manifestResourceStream = controller.NavBarGroup.Assembly.GetManifestResourceStream(stringBuilder.ToString());
			if (manifestResourceStream != null)
			{
				navGroup.SmallImage = Image.FromStream(manifestResourceStream);
			}
		}

		/// <summary>
		/// Looks up a public constructor that takes a NavBarGroup and invokes it with the group,
		/// then registers the instance with the main view's site under moduleType. It returns null
		/// when no such constructor exists.
		/// </summary>
		private object CreateModule(Type moduleType, NavBarGroup group)
		{
			ConstructorInfo constructor = moduleType.GetConstructor(new Type[] { typeof(NavBarGroup) });
			if (null != constructor)
			{
				object obj = constructor.Invoke(new object[] { group });
				if (obj != null)
				{
					mainviewController.AddSite(moduleType, obj);
				}
				return obj;
			}
			return null;
		}

		/// <summary>
		/// Depth-first search in control order. Each control is checked before its children, and
		/// the first XtraTabControl found is returned.
		/// </summary>
		private XtraTabControl FindTabControl(Control.ControlCollection collection)
		{
			foreach (Control item in collection)
			{
				if (item is XtraTabControl xtraTabControl)
				{
					return xtraTabControl;
				}
				if (item.HasChildren)
				{
					XtraTabControl xtraTabControl2 = FindTabControl(item.Controls);
					if (xtraTabControl2 != null)
					{
						return xtraTabControl2;
					}
				}
			}
			return null;
		}

		private NavBarGroup NewNavBarGroup()
		{
			return navbargroupView.NavBarControl.Groups.Add();
		}

		/// <summary>
		/// EndEditor runs first so a pending cell edit is committed before the single-step redo.
		/// </summary>
		private void Redo(object sender, EventArgs e)
		{
			if (performingAction)
			{
				return;
			}
			try
			{
				performingAction = true;
				if (currentViewController != null)
				{
					currentViewController.EndEditor();
				}
				if (config != null)
				{
					config.TransactionManager.Redo();
				}
			}
			finally
			{
				performingAction = false;
			}
		}

		/// <summary>
		/// Runs lazily, so EndEditor runs on the first MoveNext. Each item's index is looked up
		/// again when it is clicked, and then index + 1 transactions are redone, so the third entry
		/// (index 2) calls Redo(3).
		/// </summary>
		private IEnumerator RedoList()
		{
			if (currentViewController != null)
			{
				currentViewController.EndEditor();
			}
			// The list holds at most maxVisibleTransactionList entries. With 20 and 25 pending
			// redos, the loop stops after 20, and the 21st pass makes remaining -1.
			int count = maxVisibleTransactionList;
			foreach (Record redoRecord in config.TransactionManager.RedoTransactionsInStackOrder)
			{
				int remaining = count - 1;
				count = remaining;
				if (remaining < 0)
				{
					break;
				}
				// A per-iteration copy for the delegate to capture.
				Record redoTransaction = redoRecord;
				yield return new Ribbons.Command.SimpleCommand("commandRedo", redoTransaction.Description, delegate
				{
					if (!performingAction)
					{
						try
						{
							performingAction = true;
							if (currentViewController != null)
							{
								currentViewController.EndEditor();
							}
							int index = config.TransactionManager.RedoTransactionsInStackOrder.IndexOf(redoTransaction);
							config.TransactionManager.Redo(index + 1);
						}
						finally
						{
							performingAction = false;
						}
					}
				}, true);
			}
		}

		/// <summary>
		/// True only when the controller's runtime type carries SupportsNavigationAttribute.
		/// </summary>
		private static bool SupportsNavigation(INavBarViewController currentNavBarViewController)
		{
			if (Attribute.GetCustomAttribute(currentNavBarViewController.GetType(), typeof(SupportsNavigationAttribute)) is SupportsNavigationAttribute)
			{
				return true;
			}
			return false;
		}

		private bool SupportsUndoRedo(INavBarViewController navBarViewController)
		{
			if (Attribute.GetCustomAttribute(navBarViewController.GetType(), typeof(SupportsUndoRedoAttribute)) is SupportsUndoRedoAttribute)
			{
				return true;
			}
			undoButton.Enabled = false;
			redoButton.Enabled = false;
			return false;
		}

		/// <summary>
		/// Removals and states with no group, controller or target are left untagged. Otherwise the
		/// record's Tag stores where the change happened, including the selected tab index of the
		/// first tab control in the view.
		/// </summary>
		private void TransactionManager_Committing(object sender, CompletionEventArgs eventArgs)
		{
			if (currentGroup == null || currentNavBarViewController == null || currentNavBarViewController.Target == null || eventArgs.TransactionRecord.InitiatingEvent is RemoveArgs)
			{
				return;
			}
			NavigateTo<NavBarGroup, object> navigateTo = new NavigateTo<NavBarGroup, object>(currentGroup, currentNavBarViewController.Target);
			navigateTo.NavigateToEventHandler += navigateTo_NavigateToEventHandler;
			if (currentViewController != null)
			{
				XtraTabControl xtraTabControl = FindTabControl(currentViewController.View.Controls);
				if (xtraTabControl != null)
				{
					navigateTo.Tag = xtraTabControl.SelectedTabPageIndex;
				}
			}
			eventArgs.TransactionRecord.Tag = navigateTo;
		}

		/// <summary>
		/// The detail text is the exception message, a dashed separator line and the stack trace.
		/// </summary>
		private void TransactionManager_FatalError(object sender, FatalErrorArgs e)
		{
			string detail = string.Format(CultureInfo.CurrentCulture, "{0}\r\n------------------------------\r\n{1}", e.Exception.Message, e.Exception.StackTrace);
			ExtendedMessageBoxController.Show(navbargroupView, Resources.FatalErrorMessage, Resources.FatalErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, detail);
		}

		/// <summary>
		/// Each button is enabled exactly when its count is nonzero. Property names other than the
		/// two counts are ignored.
		/// </summary>
		private void TransactionManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!supportsUndoRedo)
			{
				return;
			}
			if (e.PropertyName.Equals("UndoCount"))
			{
				if (config.TransactionManager.UndoCount == 0)
				{
					undoButton.Enabled = false;
				}
				else
				{
					undoButton.Enabled = true;
				}
			}
			else if (e.PropertyName.Equals("RedoCount"))
			{
				if (config.TransactionManager.RedoCount == 0)
				{
					redoButton.Enabled = false;
				}
				else
				{
					redoButton.Enabled = true;
				}
			}
		}

		private void TransactionManager_RollbackAndRedo(object sender, CompletionEventArgs eventArgs)
		{
			// Navigation happens only when Current equals Maximum. Records without a tag cast to
			// null and are skipped.
			if (eventArgs.Current == eventArgs.Maximum)
			{
				NavigateTo<NavBarGroup, object> navigateTo = (NavigateTo<NavBarGroup, object>)eventArgs.TransactionRecord.Tag;
				if (navigateTo != null)
				{
					navigateTo.GoTo();
					// Pauses 20 ms before and after updating the main view.
					Thread.Sleep(20);
					mainviewController.Update();
					Thread.Sleep(20);
				}
			}
		}

		/// <summary>
		/// Single-step counterpart of Redo, with the same guard and the same EndEditor step.
		/// </summary>
		private void Undo(object sender, EventArgs e)
		{
			if (performingAction)
			{
				return;
			}
			try
			{
				performingAction = true;
				if (currentViewController != null)
				{
					currentViewController.EndEditor();
				}
				if (config != null)
				{
					config.TransactionManager.Undo();
				}
			}
			finally
			{
				performingAction = false;
			}
		}

		/// <summary>
		/// Works like RedoList, except that clicking an entry passes the record itself to Undo.
		/// </summary>
		private IEnumerator UndoList()
		{
			if (currentViewController != null)
			{
				currentViewController.EndEditor();
			}
			int count = maxVisibleTransactionList;
			foreach (Record undoRecord in config.TransactionManager.UndoTransactionsInStackOrder)
			{
				int remaining = count - 1;
				count = remaining;
				if (remaining < 0)
				{
					break;
				}
				Record undoTransaction = undoRecord;
				yield return new Ribbons.Command.SimpleCommand("commandUndo", undoTransaction.Description, delegate
				{
					if (!performingAction)
					{
						try
						{
							performingAction = true;
							if (currentViewController != null)
							{
								currentViewController.EndEditor();
							}
							config.TransactionManager.Undo(undoTransaction);
						}
						finally
						{
							performingAction = false;
						}
					}
				}, true);
			}
		}

		/// <summary>
		/// Activating a different group triggers the group-change handler, which replaces
		/// currentNavBarViewController before NavigateTo is called on it. A tag, when present,
		/// holds a tab index to reselect.
		/// </summary>
		private void navigateTo_NavigateToEventHandler(object sender, NavigateHistoryEventArgs<NavBarGroup, object> e)
		{
			NavBarGroup item = e.Item;
			if (currentGroup != item)
			{
				SetActiveGroup(item);
			}
			currentNavBarViewController.NavigateTo(e.Subitem);
			if (e.Tag == null)
			{
				return;
			}
			XtraTabControl xtraTabControl = FindTabControl(currentViewController.View.Controls);
			if (xtraTabControl != null)
			{
				int selectedTabPageIndex = (int)e.Tag;
				if (xtraTabControl.SelectedTabPageIndex != selectedTabPageIndex)
				{
					xtraTabControl.SelectedTabPage = xtraTabControl.TabPages[selectedTabPageIndex];
				}
			}
		}

		/// <summary>
		/// Clears the active group, then activates the first group, if there is one.
		/// </summary>
		private void SetActiveGroup()
		{
			navbargroupView.NavBarControl.ActiveGroup = null;
			if (navbargroupView.NavBarControl.Groups.Count > 0)
			{
				SetActiveGroup(navbargroupView.NavBarControl.Groups[0]);
			}
		}

		/// <summary>
		/// Assigning ActiveGroup raises ActiveGroupChanged, which runs all the rewiring. The
		/// currentGroup check skips that when the group is already current.
		/// </summary>
		private void SetActiveGroup(NavBarGroup newGroup)
		{
			if (currentGroup != newGroup)
			{
				navbargroupView.NavBarControl.ActiveGroup = newGroup;
			}
		}

		/// <summary>
		/// On focus entry, the nav bar controller becomes its own ViewContext.
		/// </summary>
		private void OnNavGroupViewEnter(object sender, EventArgs e)
		{
			(currentNavBarViewController as ContextBaseController).ViewContext = currentNavBarViewController;
		}

		/// <summary>
		/// Same as OnNavGroupViewEnter, but for the content view controller.
		/// </summary>
		private void OnViewEnter(object sender, EventArgs e)
		{
			(currentViewController as ContextBaseController).ViewContext = currentViewController;
		}
	}
}
