/*
 * Prunes excess or old snapshots on VMware servers and logs each step.
 * ProcessSnapshotMaintenanceAsync resolves each task to a known vCenter or unmanaged hypervisor,
 * builds a manager with that task's count and age limits, and calls SnapshotCleanupAsync, which
 * connects, lists the hosts and hands each one to ProcessHostAsync. For each virtual machine,
 * AnySnapshotsToRemove decides whether work is needed; a template is turned into a virtual
 * machine, pruned and turned back. The host, machine and removed-snapshot totals live on the
 * manager instance, so each server's summary covers only that server.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Branding;
using MELRERO.Core;
using MELRERO.Data.Protect.Virtual;
using MELRERO.BusinessObjects;
using MELRERO.Data.Services.Logging;
using MELRERO.Services.Interfaces.Console.Administration.Maintenance;
using MELRERO.BusinessObjects.Security;
using MELRERO.Deployment.Protect.Properties;
using MELRERO.Virtual.Vim;

namespace MELRERO.Deployment.Protect
{
	public sealed class SnapshotMaintenanceManager
	{
		private readonly TimeSpan? _maxAge;
		private readonly Int32? _maxSnapshots;
		private readonly OperationLogTracker _tracker;
		private Int32 _totalHostCount;
		private Int32 _totalSnapshotsRemoved;
		private Int32 _totalVirtualMachineCount;

		/// <summary>
		/// At least one limit is required; either one may be absent, and an absent limit is skipped
		/// when pruning.
		/// </summary>
		private SnapshotMaintenanceManager(OperationLogTracker tracker, Int32? maxSnapshots, TimeSpan? maxAge)
		{
			if (!maxSnapshots.HasValue && !maxAge.HasValue)
			{
				// Value must be set by API when request is submitted by UI
				throw new InvalidOperationException(Resources.MaxSnapshotsAndMaxAgeNull);
			}

			_tracker = tracker;
			_maxSnapshots = maxSnapshots;
			_maxAge = maxAge;
		}

		public static async Task ProcessSnapshotMaintenanceAsync(WindowsIdentity credentialOwner, OperationLogTracker tracker, SnapshotMaintenanceTaskDto snapshotMaintenanceDto, VirtualInfrastructure virtualInfrastructure, CancellationToken cancellationToken)
		{
			Argument.NotNull(credentialOwner, "credentialOwner");
			Argument.NotNull(tracker, "tracker");
			Argument.NotNull(snapshotMaintenanceDto, "snapshotMaintenanceDto");
			Argument.NotNull(virtualInfrastructure, "virtualInfrastructure");

			// Keyed by server id; duplicate ids make ToDictionary throw before any task runs.
			Dictionary<Int32, VCenterFacade> vCenterDictionary = virtualInfrastructure.VCenterServers.ToDictionary(facade => facade.VCenter.Id);
			Dictionary<Int32, HypervisorFacade> unmanagedHypervisorDictionary = virtualInfrastructure.SelectUnmanagedHypervisors().ToDictionary(facade => facade.Hypervisor.Id);

			foreach (SnapshotMaintenanceDto snapshotMaintenance in snapshotMaintenanceDto.Tasks)
			{
				cancellationToken.ThrowIfCancellationRequested();
				// A task naming an unknown server is logged as failed and skipped, while a task
				// with neither id set throws and ends the rest of the batch.
				if (snapshotMaintenance.VCenterId != null)
				{
					VCenterFacade vCenterFacade;
					if (!vCenterDictionary.TryGetValue(snapshotMaintenance.VCenterId.Value, out vCenterFacade))
					{
						await tracker
							.AddFailedStepAsync(snapshotMaintenance.ServerName, Resources.VirtualServerNotFound)
							.ConfigureAwait(false);
						continue;
					}

					MELRERO.Core.Security.Credential serverCredential = vCenterFacade.ServerCredential?.ToCredential(credentialOwner);
					var snapshotMaintenanceManager = new SnapshotMaintenanceManager(
						tracker,
						snapshotMaintenance.MaxSnapshots,
						snapshotMaintenance.MaxAge);

					// The vCenter path and the hypervisor path both connect on the same fixed
					// port.
					await snapshotMaintenanceManager
						.SnapshotCleanupAsync(
							vCenterFacade.Name,
							vCenterFacade.GetCertificateThumbprint(),
							serverCredential,
							443,
							cancellationToken)
						.ConfigureAwait(false);
				}
				else
				{
					if (snapshotMaintenance.HypervisorId == null)
					{
						throw new InvalidOperationException(Resources.VCenterAndHypervisorNotSet);
					}
					else
					{
						HypervisorFacade hypervisorFacade;
						if (!unmanagedHypervisorDictionary.TryGetValue(
							snapshotMaintenance.HypervisorId.Value,
							out hypervisorFacade))
						{
							await tracker
								.AddFailedStepAsync(snapshotMaintenance.ServerName, Resources.VirtualServerNotFound)
								.ConfigureAwait(false);
							continue;
						}

						// The hypervisor credential is converted while impersonating the
						// credential owner, whereas the vCenter path passes the owner to
						// ToCredential instead.
						MELRERO.Core.Security.Credential serverCredential = WindowsIdentity.RunImpersonated(
							credentialOwner.AccessToken,
							() => hypervisorFacade.ServerCredential?.ToCredential());
						var snapshotMaintenanceManager = new SnapshotMaintenanceManager(
							tracker,
							snapshotMaintenance.MaxSnapshots,
							snapshotMaintenance.MaxAge);

						await snapshotMaintenanceManager
							.SnapshotCleanupAsync(
								hypervisorFacade.Name,
								hypervisorFacade.GetCertificateThumbprint(),
								serverCredential,
								443,
								cancellationToken)
							.ConfigureAwait(false);
					}
				}
			}
		}

		/// <summary>
		/// True when the count limit is below the snapshot count, or when any snapshot is older
		/// than the age limit. For example, a limit of 3 with 5 snapshots returns true at once;
		/// with only a 30-day age limit, a snapshot created 31 days ago makes it true.
		/// </summary>
		private bool AnySnapshotsToRemove(SnapshotCollection snapshotCollection)
		{
			if (_maxSnapshots.HasValue && (_maxSnapshots.Value < snapshotCollection.Count))
			{
				return true;
			}

			if (!_maxAge.HasValue)
			{
				return false;
			}

			DateTime minCreateTime = DateTime.UtcNow.Subtract(_maxAge.Value);
			return snapshotCollection.Any(item => item.CreateTime < minCreateTime);
		}

		private async Task ProcessHostAsync(OperationLogStep parentStep, HostSystem host, CancellationToken cancellationToken)
		{
			Trace.Out().Information("Starting host snapshot cleanup = {0}", host.Name);
			OperationLogStep step = await _tracker.AddStepAsync(host.Name, DateTime.UtcNow, parentStep).ConfigureAwait(false);
			try
			{
				VirtualMachine[] virtualMachines = host.FindVirtualMachines().ToArray();
				// Totals add up across every host of this manager's server and feed the final
				// summary.
				_totalVirtualMachineCount += virtualMachines.Length;
				foreach (VirtualMachine vm in virtualMachines)
				{
					cancellationToken.ThrowIfCancellationRequested();
					// Only the collection filtered by the branded snapshot names is counted and
					// pruned.
					SnapshotCollection snapshots = vm.GetSnapshotTree(false).GetSnapshotCollection(Branded.SnapshotNames);
					Trace.Out().Information("Virtual machine name {0} Snapshot count {1}", vm.Name, snapshots.Count);
					// A machine with nothing to remove still gets a success entry reporting zero
					// removed.
					if (!AnySnapshotsToRemove(snapshots))
					{
						await _tracker.AddSuccessStepAsync(vm.Name, String.Format(CultureInfo.InvariantCulture, Resources.SnapshotsRemoved_1, 0), step).ConfigureAwait(false);
					}
					else
					{
						if (!vm.Config.Template)
						{
							await ProcessRemoveSnapshotsAsync(step, vm, snapshots).ConfigureAwait(false);
						}
						else
						{
							// Snapshots on a template are removed only after it is marked as a
							// virtual machine; if that marking fails, the template is left
							// untouched.
							bool convertedToVm = await ProcessMarkTemplateAsVirtualMachineAsync(step, vm).ConfigureAwait(false);
							if (convertedToVm)
							{
								try
								{
									await ProcessRemoveSnapshotsAsync(step, vm, snapshots).ConfigureAwait(false);
									// convertedToVm stays true when marking back fails, so the
									// finally block tries once more; it also marks back if removal
									// throws. For example, a removal that succeeds followed by a
									// failed first mark-back leads to a second mark-back attempt.
									convertedToVm = !await ProcessMarkVirtualMachineAsTemplateAsync(step, vm).ConfigureAwait(false);
								}
								finally
								{
									if (convertedToVm)
									{
										await ProcessMarkVirtualMachineAsTemplateAsync(step, vm).ConfigureAwait(false);
									}
								}
							}
						}
					}
				}

				step.SetSuccess(null);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
			}
			catch (VMware.Vim.VimException e)
			{
				step.SetFailed(e.Message);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
				throw;
			}
			catch (OperationCanceledException e)
			{
				step.SetFailed(e.Message);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
				throw;
			}
			catch (Exception e)
			{
				step.SetFailed(e.Message);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
				throw;
			}

			Trace.Out().Information("Finished host snapshot cleanup = {0}", host.Name);
		}

		/// <summary>
		/// Returns true on success; a VMware error or a cancellation is logged and returns false,
		/// and any other exception is logged and rethrown.
		/// </summary>
		private async Task<Boolean> ProcessMarkTemplateAsVirtualMachineAsync(OperationLogStep parentStep, VirtualMachine virtualMachine)
		{
			OperationLogStep step = await _tracker.AddStepAsync(virtualMachine.Name, DateTime.UtcNow, parentStep).ConfigureAwait(false);
			try
			{
				virtualMachine.MarkAsVirtualMachine();
				step.SetSuccess(Resources.Snapshot_MarkAsVirtualMachine);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
				return true;
			}
			catch (VMware.Vim.VimException e)
			{
				step.SetFailed(e.Message);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
			}
			catch (OperationCanceledException)
			{
				step.SetCanceled(null);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
			}
			catch (Exception e)
			{
				step.SetFailed(e.Message);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
				throw;
			}

			return false;
		}

		/// <summary>
		/// Follows the same outcome rules as the conversion to a virtual machine, and the caller
		/// relies on the false result to retry.
		/// </summary>
		private async Task<Boolean> ProcessMarkVirtualMachineAsTemplateAsync(OperationLogStep parentStep, VirtualMachine virtualMachine)
		{
			OperationLogStep step = await _tracker.AddStepAsync(virtualMachine.Name, DateTime.UtcNow, parentStep).ConfigureAwait(false);
			try
			{
				virtualMachine.MarkAsVirtualTemplate();
				step.SetSuccess(Resources.Snapshot_MarkAsTemplate);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
				return true;
			}
			catch (VMware.Vim.VimException e)
			{
				step.SetFailed(e.Message);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
			}
			catch (OperationCanceledException)
			{
				step.SetCanceled(null);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
			}
			catch (Exception e)
			{
				step.SetFailed(e.Message);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
				throw;
			}

			return false;
		}

		/// <summary>
		/// Applies the count limit first and then the age limit to the same collection, adding the
		/// counts each call reports. A VMware error or a cancellation is logged without rethrowing,
		/// so the host loop moves on to the next machine.
		/// </summary>
		private async Task ProcessRemoveSnapshotsAsync(OperationLogStep parentStep, VirtualMachine virtualMachine, SnapshotCollection snapshots)
		{
			OperationLogStep step = await _tracker.AddStepAsync(virtualMachine.Name, DateTime.UtcNow, parentStep).ConfigureAwait(false);
			try
			{
				Int32 snapshotsRemoved = 0;
				if (_maxSnapshots.HasValue)
				{
					snapshotsRemoved = snapshots.Remove(_maxSnapshots.Value);
				}

				if (_maxAge.HasValue)
				{
					snapshotsRemoved += snapshots.Remove(DateTime.UtcNow.Subtract(_maxAge.Value));
				}

				_totalSnapshotsRemoved += snapshotsRemoved;
				step.SetSuccess(String.Format(CultureInfo.InvariantCulture, Resources.SnapshotsRemoved_1, snapshotsRemoved));
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
				Trace.Out().Information("Virtual machine name {0} Snapshots removed {1}", virtualMachine.Name, snapshotsRemoved);
			}
			catch (VMware.Vim.VimException e)
			{
				step.SetFailed(e.Message);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
			}
			catch (OperationCanceledException)
			{
				step.SetCanceled(null);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
			}
			catch (Exception e)
			{
				step.SetFailed(e.Message);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
				throw;
			}
		}

		private async Task SnapshotCleanupAsync(
			String serverName,
			Byte[] certificateThumbprint,
			Core.Security.Credential serverCredential,
			Int32 port,
			CancellationToken cancellationToken)
		{
			OperationLogStep step = await _tracker.AddStepAsync(serverName, DateTime.UtcNow).ConfigureAwait(false);
			try
			{
				using (var model = new VirtualInventoryModel(serverName, certificateThumbprint, serverCredential, port))
				{
					await model.ConnectAsync(cancellationToken).ConfigureAwait(false);
					IList<HostSystem> hosts = model.FindAllHosts();
					// Assigned rather than added, because one manager handles exactly one server.
					_totalHostCount = hosts.Count;
					foreach (HostSystem host in hosts)
					{
						await ProcessHostAsync(step, host, cancellationToken).ConfigureAwait(false);
					}
				}

				step.SetSuccess(String.Format(
					CultureInfo.CurrentCulture,
					Resources.SnapshotSummary_3,
					_totalHostCount,
					_totalVirtualMachineCount,
					_totalSnapshotsRemoved));

				await _tracker.UpdateAsync(step).ConfigureAwait(false);
			}
			catch (VirtualServerConnectionException e)
			{
				step.SetFailed(e.Message);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
			}
			catch (VimClientException e)
			{
				step.SetFailed(e.Message);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
			}
			catch (OperationCanceledException)
			{
				step.SetCanceled(null);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
			}
			catch (Exception e)
			{
				step.SetFailed(e.Message);
				await _tracker.UpdateAsync(step).ConfigureAwait(false);
				throw;
			}

			Trace.Out().Information("Finished server snapshot cleanup.");
		}
	}
}
