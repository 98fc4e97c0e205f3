/*
 * Holds the title text to show, as a message that cannot change after it is built; the text is
 * stored exactly as given.
 */
using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms
{
	public sealed class ChangeTitleTextMessage : Message
	{
		private readonly string _titleText;

		public ChangeTitleTextMessage(string titleText)
		{
			_titleText = titleText;
		}

		public string TitleText => _titleText;
	}
}
