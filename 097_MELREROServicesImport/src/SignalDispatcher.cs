/*
 * Forwards the new-result signal to the receiver component's static notifier.
 */
using MELRERO.Services.Import.BatchImporter;

namespace MELRERO.Services.Import
{
	internal sealed class SignalDispatcher : ISignalResultAvailable
	{
		public void NewResultAvailable() => ResultsReceiverServiceComponent.NewResultAvailable();
	}
}
