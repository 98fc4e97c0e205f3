/*
 * Carries no data; the message type alone is the signal.
 */
using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms.Main
{
	public sealed class ReloadMainPanelStatisticsMessage : Message
	{
	}
}
