using System.Collections.Generic;
using UIFramework.Ribbons.Command;

namespace UIFramework.Interfaces
{
	/// <summary>
	/// This interface defines a collection of Event Handlers that can be attached to new menu items.
	/// </summary>
	public interface IMenuHandler
	{
		/// <summary>
		/// Gets and set the Ribbon Page (via ShowPage) that is active for this Form.
		/// </summary>
		string ActiveRibbonPage { get; set; }

		/// <summary>
		/// Gets the CommandSet that contains the MenuItems and their handlers.
		/// </summary>
		CommandSet MenuHandlers { get; }

		/// <summary>
		/// Gets the Ribbon-Pages for this Parent that the IMenuHandler connects.
		/// </summary>
		List<string> Ribbons { get; }

	}
}
