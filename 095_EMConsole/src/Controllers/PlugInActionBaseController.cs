/*
 * Serves as the base for controllers that offer plug-in actions in ribbon galleries and context
 * menus and run them against a configuration. It looks plug-ins up through an
 * IFindPlugInActionController, filters them against the attached view's current event, orders them
 * by menu order and turns them into gallery commands. Clicking a command takes the configuration
 * from the sender or the attached view and calls the derived ShowAction; on OK it raises
 * PlugInActionCompleteEvent. Derived classes supply the dialogs, the ribbon wiring and optional
 * menus. AttachView must run before commands are built or clicked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using EMConsole.Interfaces;
using Resources = EMConsole.Properties.Resources;
using PlugInActions;
using PlugInActions.Interfaces;
using PlugInActions.Controllers;
using UIFramework.Controllers;
using UIFramework.Interfaces;
using UIFramework.Ribbons;
using UIFramework.Ribbons.Command;
using UEM.Helpers;
using EMConsole.ExpressionBuilder.Controllers;

namespace EMConsole.Controllers
{
    public abstract class PlugInActionBaseController : BaseController, IPlugInActionController
    {
	#region Private Fields

	private IPluginActionSupport m_ActionView;
	private IFindPlugInActionController m_FindPlugInActionController;
	private IWin32Window m_MainWindowHandle;
	private IRibbonController m_RibbonController;
	/// <summary>
	/// Backing delegate for PlugInActionCompleteEvent, raised by both FirePlugInActionComplete and
	/// UpdatePluginActionPage.
	/// </summary>
	private EventHandler<PlugInActionCompleteEventArgs> m_PlugInActionCompleteEventHandler;

	#endregion

	#region Public Classes

	/// <summary>
	/// Carries the finished plug-in and an optional tag; FirePlugInActionComplete always passes a
	/// null tag.
	/// </summary>
	public class PlugInActionCompleteEventArgs : EventArgs
	{
	    #region Private Fields

	    private IBasePlugInAction m_PlugIn;
	    private object m_Tag;

	    #endregion

	    #region Public Constructors

	    public PlugInActionCompleteEventArgs(IBasePlugInAction plugIn, object tag)
	    {
		m_PlugIn = plugIn;
		m_Tag = tag;
	    }

	    #endregion

	    #region Public Properties

	    public IBasePlugInAction PlugIn
	    {
		get { return m_PlugIn; }
		set { m_PlugIn = value; }
	    }

	    public object Tag
	    {
		get { return m_Tag; }
		set { m_Tag = value; }
	    }

	    #endregion
	}

	#endregion

	#region Public Events

	public event EventHandler<PlugInActionCompleteEventArgs> PlugInActionCompleteEvent
	{
	    add { m_PlugInActionCompleteEventHandler += value; }
	    remove { m_PlugInActionCompleteEventHandler -= value; }
	}

	#endregion

	/// <summary>
	/// Orders plug-ins by ascending MenuOrder.
	/// </summary>
	protected class PlugInActionCompare : IComparer<IBasePlugInAction>
	{
	    #region Public Methods

	    public int Compare(IBasePlugInAction x, IBasePlugInAction y)
	    {
		// A null on either side counts as equal, so nulls get no fixed place.
		if (x != null && y != null)
		{
		    if (x.MenuOrder == y.MenuOrder)
		    {
			return 0;
		    }
		    // Example: MenuOrder 5 against 2 gives 1, so the plug-in with 2 comes first.
		    if (x.MenuOrder > y.MenuOrder)
		    {
			return 1;
		    }
		    if (x.MenuOrder < y.MenuOrder)
		    {
			return -1;
		    }
		}

		return 0;
	    }

	    #endregion
	}

	#region Public Methods

	protected PlugInActionBaseController(IWin32Window mainWindowHandle,
	    IFindPlugInActionController findPlugInActionController)
	{
	    m_MainWindowHandle = mainWindowHandle;
	    m_FindPlugInActionController = findPlugInActionController;
	    // A virtual call from the constructor runs before any derived constructor body, so an
	    // override must not rely on state that body sets.
	    SetRibbonStates();
	}

	protected PlugInActionBaseController(IWin32Window mainWindowHandle, IRibbonController ribbonController,
	    IFindPlugInActionController findPlugInActionController)
	{
	    m_MainWindowHandle = mainWindowHandle;
	    m_FindPlugInActionController = findPlugInActionController;
	    m_RibbonController = ribbonController;
	    // Here the ribbon controller is already stored when the override runs; the other
	    // constructor leaves it null.
	    SetRibbonStates();
	}

	public void AttachView(IPluginActionSupport view)
	{
	    m_ActionView = view;
	}

	public void DetachView(IPluginActionSupport view)
	{
	    // Clears the attached view whatever view is passed in.
	    m_ActionView = null;
	}

	public DialogResult InvokeAction(IPlugInAction plugInAction,
	    object configuration, bool isReadOnly, ParentConsole parentConsole)
	{
	    // The public entry points use the stored main window as dialog owner and delegate to the
	    // protected overloads.
	    return InvokeAction(m_MainWindowHandle, plugInAction, configuration, isReadOnly, parentConsole);
	}

	public DialogResult InvokeWizard(IPlugInActionWizard wizard, object configuration, bool isReadOnly)
	{
	    return InvokeWizard(m_MainWindowHandle, wizard, configuration, isReadOnly);
	}

	public DialogResult ShowAction(IBasePlugInAction basePlugInAction, object configuration, ParentConsole parentConsole)
	{
	    return ShowAction(m_MainWindowHandle, basePlugInAction, configuration, parentConsole);
	}

        public void SetRibbonButtonStates()
        {
            SetRibbonStates();
        }

        public IBasePlugInAction FindPlugIn(string actionId)
	{
	    return m_FindPlugInActionController.FindPlugIn(actionId);
	}

	public IBasePlugInAction FindPlugIn(string actionId, UEM.Helpers.ActionTypeFlags actionGroup)
	{
	    // Looks only in the group stored under exactly this flag value, so a combination of flags
	    // matches only if plug-ins were filed under that combination.
	    var plugIns = m_FindPlugInActionController.FindPlugIns(actionGroup);

	    if (plugIns != null)
	    {
		foreach (var actionPlugIn in plugIns)
		{
		    // Ordinal, case-sensitive comparison of ids.
		    if (actionPlugIn.ActionId.Equals(actionId))
		    {
			return actionPlugIn;
		    }
		}
	    }

	    return null;
	}

	public bool IsActionGroupActive(UEM.Helpers.ActionTypeFlags actionTypeFlags)
	{
	    // True only when every set bit has a group present. Example: 5 has bits 0 and 2, so groups
	    // 1 and 4 are checked; 0 returns true without any check.
	    bool retVal = true;
	    // Loop through all the bits and determine if we have all the actions we need.
	    ulong actionsFlags = (ulong)actionTypeFlags;
	        for (int shiftCount = 0; shiftCount < 64; shiftCount++)
	    {
		// Tests the lowest bit; the shift at the end of the loop moves the next bit into place.
		if ((actionsFlags & 0x1) == 1)
		{
		    // Rebuilds the single flag from the bit position; for example, shiftCount 2 gives 4.
		    UEM.Helpers.ActionTypeFlags actionFlags = (UEM.Helpers.ActionTypeFlags)(1L << shiftCount);

		    // look for actions that belong to the specified groups
		    if (!m_FindPlugInActionController.IsPlugInActionGroupPresent(actionFlags))
		    {
			Trace.WriteLine(string.Format(CultureInfo.CurrentCulture,
			    "The following action could not be found on the system --- {0}",
			    actionFlags));

			// quit the loop because we have no actions to add later
			retVal = false;
			// The first missing group ends the scan, so only that one is traced.
			break;
		    }
		}

		actionsFlags >>= 1;
	    }

	    return retVal;
	}

	#endregion

	#region Protected Methods

	protected abstract DialogResult InvokeAction(IWin32Window owner, IPlugInAction plugInAction,
	    object configuration, bool isReadOnly, ParentConsole parentConsole);

	protected abstract DialogResult ShowAction(IWin32Window owner, IBasePlugInAction basePlugInAction,
	    object configuration, ParentConsole parentConsole);

	public virtual CommandNode FindCommand(string buttonName)
	{
	    // By default no command is found; derived classes override this.
	    return null;
	}

	public CommandSet BuildGroupMenu(string pageName, string groupName, string caption)
	{
	    // Returns null unless a derived class overrides ActionContextMenu.
	    return ActionContextMenu(pageName, groupName, caption);
	}

	public CommandSet BuildActionContextMenu(string pageName)
	{
	    return ActionContextMenu(pageName);
	}

	/// <summary>
	/// Set on each command click from the sender; it takes the default value when the sender is not
	/// an ExpressionBuilderController.
	/// </summary>
	public ParentConsole ParentConsole { get; protected set; }

	#endregion

	#region Protected Properties

	protected IFindPlugInActionController ActiveFindPlugInActionController
	{
	    get { return m_FindPlugInActionController; }
	    set { m_FindPlugInActionController = value; }
	}

	protected IPluginActionSupport ActionView
	{
	    get { return m_ActionView; }
	    set { m_ActionView = value; }
	}

	protected IWin32Window MainWindowHandle
	{
	    get { return m_MainWindowHandle; }
	    set { m_MainWindowHandle = value; }
	}

	protected IRibbonController RibbonController
	{
	    get { return m_RibbonController; }
	    set { m_RibbonController = value; }
	}

	#endregion

	#region Public Methods

	/// <summary>
	/// As an iterator, nothing runs until the caller enumerates, so the attached view is read at
	/// that time. The tag must unbox to ActionTypeFlags.
	/// </summary>
	public IEnumerator GetRegisteredActions(Object tag)
	{
	    var actions = (UEM.Helpers.ActionTypeFlags) tag;
            var splitter = new Regex(@",");
            // When the flags text lists several names separated by commas, each one is parsed back
            // and looked up as its own group.
            var actionGroups = splitter.Split(actions.ToString());

	    // Roll the different group types
	    List<IBasePlugInAction> plugIns = new List<IBasePlugInAction>();
	    foreach (var group in actionGroups)
	    {
		List<IBasePlugInAction> plugInsByGroup = m_FindPlugInActionController.FindPlugIns(Enum.Parse(typeof(UEM.Helpers.ActionTypeFlags), group, true));
		// Groups with no plug-ins give null and are skipped.
		if (plugInsByGroup != null)
		{
		    plugIns.AddRange(plugInsByGroup);
		}
	    }

	    // Sorting after merging orders plug-ins across all groups by MenuOrder. List.Sort is
	    // unstable, so plug-ins with equal order may come out in any order.
	    plugIns.Sort(new PlugInActionCompare());

	    foreach (var plugIn in plugIns)
	    {
		// A plug-in is offered only if the current event allows its action type and the derived
		// class enables it.
		if (CanAddAction(plugIn) && IsActionMenuItemEnabed(plugIn))
		{
		    string commandText = string.Format(Resources.MenuCommandEllipsisFormat, plugIn.ActionCaption);
		    // The command name is "PlugInAction_" plus the id. The plug-in goes in as the last
		    // argument, and ActionClickEventHandler reads it back from the command's Tag.
		    yield return new GalleryCommand("PlugInAction_" + plugIn.ActionId,
			commandText,
			plugIn.ActionDescription, plugIn.ActionImage, ActionClickEventHandler, true, plugIn);
		}
	    }
	}

	public override void WireRibbon()
	{
	    WirePlugInActionsRibbon();
	}

	#endregion

	#region Protected Methods

	protected void ActionClickEventHandler(object sender, CommandExecuteEventArgs e)
	{
	    if (e == null)
	    {
		throw new ArgumentNullException("e");
	    }

	    object displayConfiguration = null;
	    // need to identify if we are being called from the ExpressionBuilder
	    if (sender is IExpressionBuilderPage)
	    {
		IExpressionBuilderPage exPage = (IExpressionBuilderPage)sender;
		displayConfiguration = exPage.ConditionConfiguration;
	    }
	    else // we are not, so we are assumming that we can get the configuration from the DisplayEventsActionControl
	    {
		// Needs an attached view; without AttachView the field is null.
		displayConfiguration = this.m_ActionView.MainConfiguration;
	    }

	    ExpressionBuilderController controller = sender as ExpressionBuilderController;
	    // Reset on each click, so a value from an earlier expression builder click is not kept.
	    ParentConsole = controller != null ? controller.Parent : default(ParentConsole);

	    // Pass the configuration to the plug-ins.
	    DialogResult result = ShowAction(m_MainWindowHandle, ((CommandNode)e.Command).Tag as IBasePlugInAction, displayConfiguration, ParentConsole);

	    // Only OK raises completion; any other result ends here.
	    if (DialogResult.OK == result)
	    {
		FirePlugInActionComplete(((CommandNode)e.Command).Tag as IBasePlugInAction);
	    }
	}

	protected virtual CommandSet ActionContextMenu(string pageName, string groupName, string caption)
	{
	    return null;
	}

	protected virtual CommandSet ActionContextMenu(string pageName)
	{
	    return null;
	}

	protected virtual bool CanAddAction(IBasePlugInAction action)
	{
	    // With no attached view, no action can be offered.
	    if (action == null || m_ActionView == null)
	    {
		return false;
	    }
            // Checked against the view's current event with no existing action; the message in
            // Item2 is not used.
            Tuple<bool , string> isActionAllowed = EventActionControl.IsActionAllowed(m_ActionView.CurrentEvent, (ActionTypeFlags)action.ActionType, (UEM.Action)null);
            return isActionAllowed.Item1;
	}

	protected void FirePlugInActionComplete(IBasePlugInAction plugInAction)
	{
	    // Copying to a local means the null check and the call use the same delegate, even if a
	    // handler is removed in between.
	    var handler = m_PlugInActionCompleteEventHandler;
	    if (handler != null)
	    {
		var e = new PlugInActionCompleteEventArgs(plugInAction, null);
		handler(this, e);
	    }
	}

	protected virtual DialogResult InvokeWizard(IWin32Window owner, IPlugInActionWizard wizard,
	    object configuration, bool isReadOnly)
	{
	    // By default this cancels; derived classes that support wizards override it.
	    return DialogResult.Cancel;
	}

	protected virtual bool IsActionMenuItemEnabed(IBasePlugInAction plugInAction)
	{
	    return true;
	}

	protected abstract void WirePlugInActionsRibbon();

	protected virtual void SetRibbonStates()
	{
	}

	protected virtual DialogResult ShowWizard(IWin32Window owner, IPlugInActionWizard wizard, object configuration)
	{
	    // Not called from this class; by default it cancels.
	    return DialogResult.Cancel;
	}

	protected void UpdatePluginActionPage(IBasePlugInAction plugIn, object tag)
	{
	    // Raises the same event as FirePlugInActionComplete but passes the caller's tag.
	    var handler = m_PlugInActionCompleteEventHandler;
	    if (handler != null)
	    {

		var e = new PlugInActionCompleteEventArgs(plugIn, tag);
		handler(this, e);
	    }
	}

	#endregion
    }
}
