/*
 * Event payload that pairs a sender with the Directives whose counters and stage describe
 * progress.
 */
namespace ValroTro.Aom.Xml.Serialization
{
	/// <summary>
	/// Description of ProgressArgs.
	/// </summary>
	public class ProgressArgs
	{
		public readonly object Sender;
		public readonly Directives Directives;

		public ProgressArgs(object sender, Directives directives) {
			Sender = sender;
			Directives = directives;
		}
	}	
}
