/*
 * Turns summary messages from the state event aggregator into list refreshes in the main window. A
 * SummaryMessage is routed by its SummaryType. Most types publish one RefreshItemsMessage for
 * their list, some templates also refresh favorites when the operation is Save, and scan results
 * and inventory are first handed to the owning MainForm. MultipleSummaryMessage goes straight to
 * the form. Subscription starts in the constructor and ends on Dispose.
 */
using System;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
	/// <summary>
	/// The instance holds the form so that scan results and batched summaries can be delegated to
	/// it; every other handler is static and only publishes messages.
	/// </summary>
	internal sealed class SummaryMessagePresenter : IListener<SummaryMessage>, IListener<MultipleSummaryMessage>, IDisposable
	{
		private readonly MainForm _owner;

		internal SummaryMessagePresenter(MainForm owner)
		{
			_owner = owner;

			StateEventAggregator.Subscribe(this);
		}

		public void Dispose()
		{
			StopListening();
		}

		public void StopListening()
		{
			StateEventAggregator.Unsubscribe(this);
		}

		public async void Receive(MultipleSummaryMessage receivedEvent)
		{
			Argument.NotNull(receivedEvent, nameof(receivedEvent));

			// The form does all the handling for batched summaries; no refresh is published here.
			await _owner.ReceiveMultipleSummaryMessageAsync(receivedEvent).ConfigureAwait(true);
		}

		public async void Receive(SummaryMessage receivedEvent)
		{
			Argument.NotNull(receivedEvent, nameof(receivedEvent));

			// Example: a PatchScanTemplate message with Operation.Save publishes a Favorites
			// refresh and then a PatchConfiguration refresh; with any other operation, only the
			// second is published.
			switch (receivedEvent.SummaryType)
			{
				case SummaryType.Favorite:
					ReceiveFavorite();
					break;
                case SummaryType.MachineGroup:
			        ReceiveMachineGroup();
                    break;
                case SummaryType.PatchGroup:
                    ReceivePatchGroup();
                    break;
                case SummaryType.PatchScanTemplate:
                    ReceivePatchScanTemplate(receivedEvent);
                    break;
                case SummaryType.AssetScanTemplate:
                    ReceiveAssetScanTemplate(receivedEvent);
                    break;
                case SummaryType.PatchDeploymentTemplate:
                    await ReceiveDeploymentTemplateAsync(receivedEvent).ConfigureAwait(true);
                    break;
                case SummaryType.ScanResult:
                // Scan results and inventory share one handler, which lets the form update before
                // the refresh is published.
                case SummaryType.Inventory:
                    await ReceiveScanResultAsync(receivedEvent).ConfigureAwait(true);
                    break;
                // Deployment results are accepted without publishing anything.
                case SummaryType.DeploymentResult:
                    break;
                case SummaryType.PowerStateTemplate:
                    ReceivePowerStateTemplate(receivedEvent);
                    break;
                case SummaryType.ServicePackGroup:
                    ReceiveServicePackGroup();
                    break;
                case SummaryType.CalmeRioTemplate:
                    ReceiveCalmeRiosTemplate();
                    break;
                case SummaryType.NixPatchDeploymentConfiguration:
                    ReceiveNixPatchDeploymentConfiguration();
                    break;
                case SummaryType.NixPatchScanConfiguration:
                    ReceiveNixPatchScanConfiguration();
                    break;
                case SummaryType.NixPatchGroup:
                    ReceiveNixPatchGroup();
                    break;
                // Any type not listed throws, and the message names the Summary's runtime type
                // rather than the SummaryType value.
                default:
					throw new InvalidOperationException("unexpected SummaryMessage: " + receivedEvent.Summary.GetType());
			}
		}

		private static void ReceiveAssetScanTemplate(SummaryMessage receivedEvent)
        {
            // Favorites are refreshed only for a save; other operations refresh just the asset
            // scan list.
            if (receivedEvent.Operation == Operation.Save)
            {
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.Favorites));
            }

            // refresh list
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.AmtAssetScan));
        }

        private static async Task ReceiveDeploymentTemplateAsync(SummaryMessage receivedEvent)
        {
            // The default deploy template check is awaited before the refresh, so the list is
            // reloaded only after the check finishes, and an exception from it skips the refresh.
            if (receivedEvent.Operation == Operation.Save)
            {
                await MainFormPresenter.VerifyDefaultDeployTemplateAsync().ConfigureAwait(true);
            }
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.PatchDeployment));
        }

        private static void ReceiveFavorite()
        {
            // refresh favorites
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.Favorites));
        }

        /// <summary>
        /// Refreshes the CalmeRios list regardless of the operation.
        /// </summary>
        private static void ReceiveCalmeRiosTemplate()
        {
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.CalmeRios));
        }

        /// <summary>
        /// Machine group changes refresh the list for every operation, as do the other group and
        /// configuration handlers.
        /// </summary>
        private static void ReceiveMachineGroup()
		{
			// refresh list
			StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.MachineGroups));
        }

	    private static void ReceiveNixPatchDeploymentConfiguration()
	    {
	        // refresh list
	        StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.NixPatchDeployment));
	    }

	    private static void ReceiveNixPatchGroup()
	    {
	        // refresh list
	        StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.NixPatchGroups));
	    }

	    private static void ReceiveNixPatchScanConfiguration()
	    {
	        // refresh list
	        StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.NixPatchScanConfigurations));
	    }

	    private static void ReceivePatchGroup()
		{
			// refresh list
			StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.PatchGroups));
		}

		private static void ReceivePatchScanTemplate(SummaryMessage receivedEvent)
		{
			if (receivedEvent.Operation == Operation.Save)
			{
				// refresh favorites
				StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.Favorites));
			}

			// refresh list
			StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.PatchConfiguration));
        }

		private static void ReceivePowerStateTemplate(SummaryMessage receivedEvent)
		{
			if (receivedEvent.Operation == Operation.Save)
			{
				// refresh favorites
				StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.Favorites));
			}

            // refresh list
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.PowerStates));
        }

		/// <summary>
		/// The form processes the result first; the refresh then carries the original message along
		/// with the list name.
		/// </summary>
		private async Task ReceiveScanResultAsync(SummaryMessage receivedEvent)
		{
			await _owner.ReceiveScanResultAsync(receivedEvent).ConfigureAwait(true);

			StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.AssetScanResults, receivedEvent));
        }

		private static void ReceiveServicePackGroup()
		{
			// refresh list
			StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.ServicePacks));
        }
	}
}
