using System;
using System.Windows.Forms;
using EMConsole.Controllers;
using UEM;

using UEM.Helpers;
using PlugInActions;
using PlugInActions.Interfaces;
using UIFramework.Ribbons.Command;


namespace EMConsole.Interfaces
{
	/// <summary>
	/// Contract for the controller that hosts plug-in actions: attaching views, building menus,
	/// finding and invoking actions.
	/// </summary>
	public interface IPlugInActionController
	{
		/// <summary>
		/// Attaches the specified console window to the plug-in action controller.
		/// Note: The console window must implement the <see cref="IPluginActionSupport"/> interface.
		/// </summary>
		/// <param name="view">The console window.</param>
		void AttachView(IPluginActionSupport view);

		/// <summary>
		/// Builds an action context menu for the specified page name.
		/// </summary>
		/// <param name="pageName">The name of the page.</param>
		/// <returns>The command set of the context menu.</returns>
		CommandSet BuildActionContextMenu(string pageName);

		/// <summary>
		/// Builds the action group menu for the specified page name and group name.
		/// </summary>
		/// <param name="pageName">The name of the page.</param>
		/// <param name="groupName">The group name.</param>
		/// <param name="caption">Used to set the submenu caption.</param>
		/// <returns>The command set of the action menu.</returns>
		CommandSet BuildGroupMenu(string pageName, string groupName, string caption);

		/// <summary>
		/// Detaches the specified console window from the plug-in action controller.
		/// </summary>
		/// <param name="view">The console window.</param>
		void DetachView(IPluginActionSupport view);

		/// <summary>
		/// Finds the command corresponding to the specified button name.
		/// </summary>
		/// <param name="buttonName">The button name.</param>
		/// <returns>The <see cref="CommandNode"/> corresponding to the button name, if found;
		/// <see langword="null"/> otherwise.</returns>
		CommandNode FindCommand(string buttonName);

		/// <summary>
		/// Finds a plug-in action by its identifier.
		/// </summary>
		/// <param name="actionId">The action identifier.</param>
		/// <returns>The <see cref="IBasePlugInAction"/> corresponding to the identifier;
		/// <see langword="null"/> otherwise.</returns>
		IBasePlugInAction FindPlugIn(string actionId);

		/// <summary>
		/// Finds a plug-in action by its <see cref="UEM.Helpers.ActionTypeFlags"/>.
		/// </summary>
		/// <param name="actionId">The action identifier.</param>
		/// <param name="actionGroup">The action group.</param>
		/// <returns></returns>
		IBasePlugInAction FindPlugIn(string actionId, ActionTypeFlags actionGroup);

		/// <summary>
		/// Invokes the action.
		/// </summary>
		/// <param name="plugInAction">The plug-in action.</param>
		/// <param name="configuration">The configuration.</param>
		/// <param name="isReadOnly">Whether the configuration is being used in/for a read-only context.</param>
		/// <param name="parentConsole">The console window.</param>
		/// <returns>A dialog result.</returns>
		DialogResult InvokeAction(IPlugInAction plugInAction, object configuration, bool isReadOnly, ParentConsole parentConsole);

		/// <summary>
		/// Invokes the wizard.
		/// </summary>
		/// <param name="wizard">The wizard.</param>
		/// <param name="configuration">The configuration.</param>
		/// <param name="isReadOnly">Whether the configuration is being used in/for a read-only context.</param>
		/// <returns>A dialog result.</returns>
		DialogResult InvokeWizard(IPlugInActionWizard wizard, object configuration, bool isReadOnly);

		/// <summary>
		/// Reports whether any action group in the given flags is currently active.
		/// </summary>
		bool IsActionGroupActive(ActionTypeFlags actionTypeFlags);

		/// <summary>
		/// Occurs when the state of the plug-in action changes.
		/// </summary>
		event EventHandler<PlugInActionBaseController.PlugInActionCompleteEventArgs> PlugInActionCompleteEvent;

		/// <summary>
		/// Sets the ribbon button states.
		/// </summary>
		void SetRibbonButtonStates();

		/// <summary>
		/// Shows the action.
		/// </summary>
		/// <param name="basePlugInAction">The action to show.</param>
		/// <param name="configuration">The configuration.</param>
		/// <param name="parentConsole">The console window.</param>
		/// <returns>A dialog result.</returns>
		DialogResult ShowAction(IBasePlugInAction basePlugInAction, object configuration, ParentConsole parentConsole);
	}
}
