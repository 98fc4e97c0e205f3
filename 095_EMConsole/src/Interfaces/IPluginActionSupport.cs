using EMConsole.Controllers;
using UEM;
using UEM.Helpers;
using PlugInActions.Interfaces;

namespace EMConsole.Interfaces
{
	/// <summary>
	/// Interface for plug-in action support in the EM console.
	/// </summary>
	public interface IPluginActionSupport
	{
		/// <summary>
		/// Determines whether an action menu can be shown for the specified event type
		/// and action type flags.
		/// </summary>
		/// <param name="eventType">The event type.</param>
		/// <param name="actionTypeFlags">The action type flags.</param>
		/// <returns><see langword="true"/> if the action menu can be shown; <see langword="false"/> otherwise.</returns>
		bool CanShowActionMenu(EventType eventType, ActionTypeFlags actionTypeFlags);

		/// <summary>
		/// Gets the current event.
		/// </summary>
		EventType CurrentEvent { get; }

		/// <summary>
		/// Determines whether the specified plug-in action is enabled.
		/// </summary>
		/// <param name="plugInAction">The plug-in action.</param>
		/// <returns><see langword="true"/> if the plug-in action is enabled; <see langword="false"/> otherwise.</returns>
		bool IsActionMenuItemEnabled(IBasePlugInAction plugInAction);

		/// <summary>
		/// Gets the main configuration.
		/// </summary>
		object MainConfiguration { get; }

		/// <summary>
		/// Invoked when the state of the plug-in action changes.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">Data for the event.</param>
		void OnPlugInActionCompleteEvent(object sender, PlugInActionBaseController.PlugInActionCompleteEventArgs e);

		/// <summary>
		/// Sets the states of enabled action buttons.
		/// </summary>
		void SetActionButtonStates();

		/// <summary>
		/// Gets or sets whether the Stop on Fail option is being shown.
		/// </summary>
		bool SupportStopIfFails { get; set; }

		/// <summary>
		/// Begins updating the tree list.
		/// </summary>
		void BeginUpdate();

		/// <summary>
		/// Ends updating the tree list.
		/// </summary>
		void EndUpdate();
	}
}
