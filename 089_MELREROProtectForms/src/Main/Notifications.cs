/*
 * Defines two messages carried by the messaging layer. One reports a deleted named item together
 * with its id; the other asks for navigation.
 */
using STCore = MELRERO.Core;

namespace MELRERO.Protect.Forms.Main
{
	using UserInterfaceControllers = UI.Controllers;

	public sealed class ItemDeletedMessage : STCore.Messaging.Message
	{
		private readonly int _id;
		private readonly UserInterfaceControllers.NamedItem _namedItem;

		internal ItemDeletedMessage(UserInterfaceControllers.NamedItem namedItem, int id)
		{
			_namedItem = namedItem;
			_id = id;
		}

		internal int Id => _id;

		internal UserInterfaceControllers.NamedItem NamedItem => _namedItem;
	}

	public sealed class NavigateToMessage : STCore.Messaging.Message
	{
		public NavigateToMessage(UserInterfaceControllers.NamedItem namedItem)
		{
			NamedItem = namedItem;
		}

		/// <summary>
		/// Each constructor sets only one target, so Category or NamedItem stays null and the
		/// receiver can tell which kind of navigation was asked for.
		/// </summary>
		public NavigateToMessage(string category)
		{
			Category = category;
		}

		public string Category
		{
			get;
		}

		public UserInterfaceControllers.NamedItem NamedItem
		{
			get;
		}
	}
}
