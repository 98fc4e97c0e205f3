/*
 * Carries no data; publishing it is the whole signal.
 */
using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms.Main
{
	public sealed class CloseMainWindowMessage : Message
	{
		public CloseMainWindowMessage() { }
	}
}
