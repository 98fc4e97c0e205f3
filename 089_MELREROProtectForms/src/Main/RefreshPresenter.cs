/*
 * Listens for two messages once constructed, and stops listening on StopListening or Dispose. A
 * background refresh message triggers a virtual inventory refresh that runs at most once an hour
 * and never overlaps with another. A catalog update message first notifies the administration
 * service, then reloads the catalog models when the imported patch catalog version is newer than
 * the in-memory manifest version. Static helpers refresh one server on demand and read or store
 * the hourly refresh time.
 */
using BusinessObjectsConfiguration = MELRERO.BusinessObjects.Configuration;
using STCore = MELRERO.Core;
using STTrace = MELRERO.Core.Diagnostics;
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using UserInterfaceControllersMachines = MELRERO.UI.Controllers.Machines;

namespace MELRERO.Protect.Forms.Main
{
	using CatalogDataInterface = Data.Protect;
	using MachineGroup = Forms.MachineGroup;
	using UserInterfaceControllers = UI.Controllers;
	using UserInterfaceUserControls = UI.UserControls;

	internal sealed class RefreshPresenter : STCore.Messaging.IListener<UserInterfaceControllersMachines.BackgroundRefreshVirtualInventoryMessage>, STCore.Messaging.IListener, System.IDisposable, STCore.Messaging.IListener<CatalogData.UpdateCachedPatchModelIfNecessaryMessage>
	{
		/// <summary>
		/// The semaphore is static, so it is shared by every instance and allows a single refresh
		/// at a time across the process.
		/// </summary>
		private static readonly SemaphoreSlim _refreshInventoryGuard = new SemaphoreSlim(1, 1);

		internal RefreshPresenter()
		{
			UserInterfaceUserControls.StateEventAggregator.Subscribe(this);
		}

		public void Dispose()
		{
			StopListening();
		}

		public void StopListening()
		{
			UserInterfaceUserControls.StateEventAggregator.Unsubscribe(this);
		}

		public async void Receive(UI.Controllers.Machines.BackgroundRefreshVirtualInventoryMessage receivedEvent)
		{
			await RefreshVirtualInventoryAsync().ConfigureAwait(false);
		}

		public async void Receive(CatalogData.UpdateCachedPatchModelIfNecessaryMessage receivedEvent)
		{
			STCore.Argument.NotNull(receivedEvent, "receivedEvent");

			await UserInterfaceControllers.Configuration.AdministrationServiceController.StartNotifyCatalogChangedAsync(CancellationToken.None).ConfigureAwait(false);
			var importVersion = await UserInterfaceControllers.Configuration.DefinitionVersionStore.FindWindowsPatchCatalogLastImportedVersionAsync().ConfigureAwait(false);
			if (importVersion == null)
			{
				STTrace.Trace.Out().Information("Imported patch catalog version is null.");
				return;
			}

			// A reload happens only when the imported version is strictly newer; an equal or older
			// version leaves the model as it is.
			if (importVersion > UserInterfaceControllers.Configuration.DefinitionVersionStore.FindWindowsCatalogManifestVersion())
			{
				STTrace.Trace.Out().Information("importVersion newer than memory model; reloading");
				await CatalogData.CatalogDataController.ReloadCatalogDataModelsAsync(CancellationToken.None).ConfigureAwait(false);
			}
		}

		internal static void Refresh(IWin32Window owner, UserInterfaceControllersMachines.VirtualServer server)
		{
			MachineGroup.VirtualSystemsPresenter.ConnectAndPersistServerInventory(owner, new[] { server });
		}

		internal static bool ShouldAutoRefreshVMServers()
		{
			// For example, a last refresh 90 minutes ago gives 90 > 60 minutes and returns true,
			// while one 30 minutes ago returns false.
			return DateTime.UtcNow - UserInterfaceControllers.Configuration.Protect.TimeOfLastVMServerAutoRefresh > TimeSpan.FromHours(1);
		}

		internal static void StoreVMServerRefreshTime()
		{
			UserInterfaceControllers.Configuration.Protect.TimeOfLastVMServerAutoRefresh = DateTime.UtcNow;
			STTrace.Trace.Out().Verbose("Time: {0}", UserInterfaceControllers.Configuration.Protect.TimeOfLastVMServerAutoRefresh);
		}

		private static async Task RefreshVirtualInventoryAsync(CatalogDataInterface.Virtual.VirtualInfrastructure infrastructure)
		{
			if (infrastructure == null)
			{
				return;
			}

			// With no connectable endpoints, nothing is published and no refresh time is stored,
			// so the next message tries again.
			var serverCount = infrastructure.ConnectableEndPointCount;
			if (serverCount == 0)
			{
				return;
			}

			var message = string.Format(CultureInfo.CurrentCulture, FormResources.RefreshingXServersHypervisors, serverCount);
			STTrace.Trace.Out().Verbose(message);
			UserInterfaceUserControls.StateEventAggregator.Publish(new UserInterfaceControllers.Notification(message, FormResources.VirtualInventory, UserInterfaceUserControls.SvgImages.VCenter));

			await UserInterfaceControllers.WorkItemFactory.CreateRefreshVirtualInventoryTask(infrastructure, null, UserInterfaceUserControls.StateEventAggregator.Default).RunAsync().ConfigureAwait(false);

			// The time is stored only after the work item finishes; if RunAsync throws, the hourly
			// window is not restarted.
			StoreVMServerRefreshTime();
		}

		private static async Task RefreshVirtualInventoryAsync()
		{
			if (!ShouldAutoRefreshVMServers())
			{
				STTrace.Trace.Out().Verbose("Skipping due to recent refresh.");
				return;
			}

			var servers = await UserInterfaceControllersMachines.VirtualServerController.FindVirtualInfrastructureAsync(CancellationToken.None).ConfigureAwait(false);

			// A caller that finds the guard taken gives up at once instead of queuing behind the
			// running refresh.
			if (_refreshInventoryGuard.CurrentCount == 0)
			{
				STTrace.Trace.Out().Verbose("Skipping due to active refresh.");
				return;
			}

			await _refreshInventoryGuard.WaitAsync().ConfigureAwait(false);

			try
			{
				// The time is checked again under the guard, since another refresh may have
				// finished and stored a new time while this caller was waiting.
				if (!ShouldAutoRefreshVMServers())
				{
					STTrace.Trace.Out().Verbose("Skipping due to recent refresh.");
					return;
				}

				await RefreshVirtualInventoryAsync(servers).ConfigureAwait(false);
			}
			finally
			{
				_refreshInventoryGuard?.Release();
			}
		}
	}
}
