/*
 * Queues policy-change messages and, when no other pass is running and the policy editor is idle,
 * saves each affected policy with a new version, sends agent check-ins and queues a full remote
 * policy sync. It subscribes to the state event aggregator on construction and must be disposed to
 * unsubscribe. Full-sync messages reach the synchronization controller only for users who can
 * manage agents and only when remote sync is configured. Credential-change messages are handed to
 * PossibleSynchronizedEntityPresenter.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using MELRERO.BusinessObjects;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
	// Listens for PolicyComponentChangedMessages and pushes them to Cloud if the user has Cloud configured
	internal sealed class CloudSyncPresenter :
		IListener<PolicyComponentChangedMessage>,
		IListener<QueueFullPolicySyncMessage>,
		IListener<FullPolicySyncMessage>,
		IListener<PossibleSynchronizedEntityChangedMessage>,
		IDisposable
	{
		/// <summary>
		/// Static, so every instance shares it. A pass runs only when its increment returns 1, and
		/// passes that lose the race leave their messages queued.
		/// </summary>
		private static readonly ThreadSafeCounter _activeSyncCount = new ThreadSafeCounter();

		/// <summary>
		/// Used as a concurrent set: key and value are the same message, and a message equal to one
		/// already queued is not added twice.
		/// </summary>
		private readonly ConcurrentDictionary<PolicyComponentChangedMessage, PolicyComponentChangedMessage> _queue = new ConcurrentDictionary<PolicyComponentChangedMessage, PolicyComponentChangedMessage>();
		private readonly EditorPresenter _editorPresenter;
		private readonly Form _owner;
		private readonly TaskScheduler _uiScheduler;

		internal CloudSyncPresenter(Form owner, TaskScheduler uiScheduler, EditorPresenter editorPresenter)
		{
			_owner = owner;
			_uiScheduler = uiScheduler;
			_editorPresenter = editorPresenter;

			StateEventAggregator.Subscribe(this);
		}

		// while editing, queues the changes
		// when stopped editing, gets the queue and processes it
		public async Task ProcessPendingChangeMessagesAsync()
		{
			try
			{
				// Snapshotting the keys lets the loop remove entries while it iterates; messages
				// added afterward wait for the next call.
				await ReceiveInternalAsync(_queue.Keys.ToArray()).ConfigureAwait(true);
			}
			catch (UserViewableException ex)
			{
				StateEventAggregator.Publish(new DelegatedExceptionMessage(ex));
			}
			catch (Exception ex)
			{
				// The message stays queued and is retried on the next pass.
				Trace.Out().Warning("Processing policy change failed: '{0}'", ex);
			}
		}

		public void Dispose()
		{
			StopListening();
		}

		public void StopListening()
		{
			StateEventAggregator.Unsubscribe(this);
		}

		public async void Receive(FullPolicySyncMessage receivedEvent)
		{
			if (!ClientPermissions.CanManageAgents)
			{
				return;
			}

			if (await EnvironmentSettingsController.IsRemoteSyncConfiguredAsync().ConfigureAwait(false) == false)
			{
				return;
			}

			try
			{
				await PolicySynchronizationController.ScheduleFullPolicySyncAsync(TimeSpan.Zero).ConfigureAwait(false);
			}

			catch (UserViewableException ex)
			{
				StateEventAggregator.Publish(new DelegatedExceptionMessage(ex));
			}
		}

		public async void Receive(PolicyComponentChangedMessage receivedEvent)
		{
			// The message is queued first so that, if a pass is already running or the editor is
			// busy, it stays pending for a later call.
			_queue.TryAdd(receivedEvent, receivedEvent);

			await ProcessPendingChangeMessagesAsync().ConfigureAwait(true);
		}

		public async void Receive(PossibleSynchronizedEntityChangedMessage receivedEvent)
		{
			if (!ClientPermissions.CanManageAgents)
			{
				return;
			}

			await PossibleSynchronizedEntityPresenter.CheckCredentialsAsync(receivedEvent, System.Threading.CancellationToken.None).ConfigureAwait(true);
		}

		public async void Receive(QueueFullPolicySyncMessage receivedEvent)
		{
			if (!ClientPermissions.CanManageAgents)
			{
				return;
			}

			if (await EnvironmentSettingsController.IsRemoteSyncConfiguredAsync().ConfigureAwait(false) == false)
			{
				return;
			}

			try
			{
				await PolicySynchronizationController.QueueFullPolicySyncAsync().ConfigureAwait(false);
			}

			catch (UserViewableException ex)
			{
				StateEventAggregator.Publish(new DelegatedExceptionMessage(ex));
			}
		}

		private async Task ReceiveInternalAsync(IReadOnlyCollection<PolicyComponentChangedMessage> events)
		{
			// These early returns skip the counter entirely. Without the permission, queued
			// messages are neither processed nor removed.
			if (!ClientPermissions.CanManageAgents ||
			    events.Count == 0)
			{
				return;
			}

			try
			{
				if (_activeSyncCount.Increment() == 1)
				{
					var controller = await PolicyController.CreatePolicyControllerAsync().ConfigureAwait(false);

					foreach (var pcev in events)
					{
						if (pcev.Policies.IsEmpty())
						{
							_queue.TryRemove(pcev, out _);

							continue;
						}

						// While the editor is busy, each remaining message is skipped and kept;
						// messages without policies are still dropped.
						if (_editorPresenter.Editing)
						{
							continue;
						}

						await ReceivePolicyComponentChangedMessageAsync(pcev, controller).ConfigureAwait(false);

						// Removal happens only after success, so a message whose processing throws
						// stays queued and the rest of the snapshot is abandoned.
						_queue.TryRemove(pcev, out _);
					}
				}
			}
			finally
			{
				// The decrement runs for losing and failing passes too, so the counter returns to
				// its prior value after every call.
				_activeSyncCount.Decrement();
			}
		}

		// performs the actual work of saving and checking in the policy
		private async Task ReceivePolicyComponentChangedMessageAsync(PolicyComponentChangedMessage receivedEvent, PolicyController controller)
		{
			Trace.Out().Verbose("Processing: '{0}'", receivedEvent.Option);

			var checkinRequests = new List<Policy>();

			// Options map to steps as follows: SaveAndUpdatePolicyAndAgents saves and checks in,
			// SaveAndUpdatePolicy only saves, and SyncPolicyAndSendCheckIn only checks in. Any
			// other option does neither and only triggers the full sync below.
			var requestedCheckin = receivedEvent.Option == PolicyComponentSaveOption.SaveAndUpdatePolicyAndAgents ||
			                       receivedEvent.Option == PolicyComponentSaveOption.SyncPolicyAndSendCheckIn;

			var incrementPolicyVersionAndSave = receivedEvent.Option == PolicyComponentSaveOption.SaveAndUpdatePolicyAndAgents ||
			                                    receivedEvent.Option == PolicyComponentSaveOption.SaveAndUpdatePolicy;

			foreach (var p in receivedEvent.Policies)
			{
				var policy = await controller.GetPolicyAsync(p.Uid).ConfigureAwait(false);
				if (policy == null)
				{
					continue;
				}

				if (incrementPolicyVersionAndSave)
				{
					policy.AssignNewVersion();

					bool saved = false;

					// Earlier awaits use ConfigureAwait(false), so the save, which is given the
					// owner form, is marshalled onto the UI scheduler and its result is captured
					// through the closure.
					await ThreadingExtensions.RunOnSchedulerAsync<bool>(async () => saved = await MultiUserPresenter.TrySaveAsync(_owner, controller.SavePolicyDataModelAsync, FormResources.AgentPolicy, policy.Name).ConfigureAwait(true), _uiScheduler).ConfigureAwait(false);
					
					if (!saved)
					{
						// A policy whose save fails gets neither the version log entry nor a
						// check-in.
						continue;
					}

					Trace.Out().Verbose("Updated the version of policy '{0}'", policy.Name);

					if (requestedCheckin)
					{
						checkinRequests.Add(policy);
					}
				}
				else if (requestedCheckin)
				{
					checkinRequests.Add(policy);
				}
			}

			if (await EnvironmentSettingsController.IsRemoteSyncConfiguredAsync().ConfigureAwait(false))
			{
				// Queued once per message when remote sync is configured, even if no policy was
				// saved.
				PolicyChangePresenter.QueueFullPolicySync();
			}

			if (checkinRequests.Count > 0)
			{
				// Check-ins for all collected policies go out in one batched call.
				await AgentPresenter.BackgroundSendCheckInAsync(checkinRequests, System.Threading.CancellationToken.None).ConfigureAwait(false);
			}
		}
	}
}
