/*
 * Loads patch deployment tracking data and binds it to a deployment picker, a per-machine list and
 * a per-patch list. LoadDeploymentsAsync has to finish first: it builds the id-to-Uid map that
 * SetDeploymentId needs and picks a deployment. FindDeploymentTrackingInfoAsync then fetches
 * either that one deployment or everything since a chosen number of days back, rebuilds both
 * caches and rebinds the views. Recoverable load errors are published and replaced by empty data,
 * while any other error propagates. The static Filter methods narrow rows by state for display.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.UserControls;
using Configuration = MELRERO.UI.Controllers.Configuration;

namespace MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment
{
	internal sealed class TrackerPresenter
	{
		/// <summary>
		/// Individual fetches one deployment by its Uid; Days fetches everything from
		/// ComputeStartTime onward.
		/// </summary>
		internal enum ViewState
		{
			Individual,
			Days
		}

		/// <summary>
		/// Static, so every presenter instance takes the same lock when reading or writing the
		/// selection.
		/// </summary>
		private static readonly object _assignState = new object();

		private readonly IBind<PatchDeployDisplayItem>? _deploymentView;

		private readonly IBind<MachineDeploymentStatusItem> _machineView;

		private readonly IBind<TrackerItem> _patchView;

		private readonly ConcurrentDictionary<int, MachineDeploymentStatusItem> _machineCache = new ConcurrentDictionary<int, MachineDeploymentStatusItem>();

		private readonly ConcurrentDictionary<long, TrackerItem> _patchCache = new ConcurrentDictionary<long, TrackerItem>();

		/// <summary>
		/// 1 means today only; see ComputeStartTime.
		/// </summary>
		private int _daysInThePast = 1;

		private int _deploymentId;

		private System.Guid _deploymentUid;

		/// <summary>
		/// Null until LoadDeploymentsAsync has run; SetDeploymentId refuses to change anything
		/// while it is null.
		/// </summary>
		private Dictionary<int, System.Guid>? _patchDeployUidById;

		internal int DeploymentId => _deploymentId;

		internal IReadOnlyCollection<MachineDeploymentStatusItem> MachineCache => _machineCache.Values.AsReadOnlyCollection();

		internal IReadOnlyCollection<TrackerItem> PatchCache => _patchCache.Values.AsReadOnlyCollection();

		internal TrackerPresenter(IBind<MachineDeploymentStatusItem> machineView, IBind<TrackerItem> patchView, IBind<PatchDeployDisplayItem>? deploymentView, System.Guid deploymentUid, int deploymentId)
		{
			Argument.NotNull(machineView, "machineView");
			Argument.NotNull(patchView, "patchView");
			_machineView = machineView;
			_patchView = patchView;
			_deploymentView = deploymentView;
			_deploymentId = deploymentId;
			_deploymentUid = deploymentUid;
		}

		internal int CountMachinesPushed()
		{
			return _machineCache.Values.Count((MachineDeploymentStatusItem m) => m.PackageAndPushCompleted);
		}

		internal static IReadOnlyList<MachineDeploymentStatusItem> Filter(IEnumerable<MachineDeploymentStatusItem> items, bool showDone, bool showFailed, bool showInProgress)
		{
			return items.Where(delegate(MachineDeploymentStatusItem item)
				{
					// A row is kept when its state matches an enabled switch, so a done row passes
					// only with showDone, a failed row only with showFailed.
					if (!showDone || !item.IsDone)
					{
						if (showFailed && item.IsFailure)
						{
							return true;
						}
						return showInProgress && item.IsInProgress;
					}
					// After filtering, rows sharing a UniqueId collapse to the one with the latest
					// StartTime.
					return true;
				}).GroupBy((MachineDeploymentStatusItem item) => item.UniqueId).Select(FindMostRecentPatchDeployment).ToArray();
		}

		internal static IReadOnlyList<TrackerItem> Filter(IEnumerable<TrackerItem> items, bool showDone, bool showFailed, bool showInProgress)
		{
			return (from item in items
				where (showDone && item.IsDone) || (showFailed && item.IsFailure) || (showInProgress && item.IsInProgress)
				select item).ToArray();
		}

		internal async Task FindDeploymentTrackingInfoAsync(ViewState view, CancellationToken cancellationToken)
		{
			TrackerViewModel model2;
			try
			{
				if (view == ViewState.Individual)
				{
					// Uses the Uid set by SetDeploymentId, which can be Guid.Empty when no
					// deployment matched.
					model2 = await DeploymentController.FindDeploymentTrackingModelAsync(_deploymentUid, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				}
				else
				{
					System.DateTime dateTime = ComputeStartTime();
					model2 = await DeploymentController.FindDeploymentTrackingInfoAfterAsync(dateTime, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				}
			}
			catch (Exception e)
			{
				CheckedExceptionResult result = RecoverableExceptionChecker.Check(e);
				if (!result.Recoverable)
				{
					throw;
				}
				RecoverableExceptionChecker.PublishError(result, StateEventAggregator.Default);
				// An empty model makes UpdateCacheAndView clear both caches and bind empty lists
				// instead of leaving old rows showing.
				model2 = CreateEmptyModel();
			}
			UpdateCacheAndView(model2, view);
		}

		internal async Task LoadDeploymentsAsync(CancellationToken cancellationToken)
		{
			IReadOnlyList<PatchDeploySummary> allDeployments;
			try
			{
				allDeployments = await DeploymentController.FindAllNonAgentDeploymentsAsync(Configuration.Protect.DaysInRecentEvents, Configuration.Protect.UserNameForCreatedItems, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			}
			catch (Exception e)
			{
				CheckedExceptionResult result = RecoverableExceptionChecker.Check(e);
				if (!result.Recoverable)
				{
					throw;
				}
				// With no deployments the map ends up empty, so the SetDeploymentId call below
				// clears the selection to 0 and Guid.Empty.
				allDeployments = Array.Empty<PatchDeploySummary>();
				RecoverableExceptionChecker.PublishError(result, StateEventAggregator.Default);
			}
			lock (_assignState)
			{
				// ToDictionary throws if two summaries share an Id.
				_patchDeployUidById = allDeployments.ToDictionary((PatchDeploySummary k) => k.Id, (PatchDeploySummary k) => k.Uid);
				// Keeps the current deployment if it is still listed, otherwise falls back to the
				// first one; -1 is used for an empty list and matches no entry.
				SetDeploymentId(_deploymentId, allDeployments.FirstOrDefault()?.Id ?? (-1));
				this._deploymentView?.Bind(allDeployments.Select((PatchDeploySummary deploy) => new PatchDeployDisplayItem(deploy)).AsReadOnlyCollection());
			}
		}

		internal void SetDaysInThePast(int value)
		{
			// Not checked here; ComputeStartTime subtracts value minus one days, so values below 1
			// move the start past today.
			_daysInThePast = value;
		}

		/// <summary>
		/// Tries the requested id, then the fallback, which defaults to the current id. If neither
		/// is in the map, the selection is cleared to 0 and Guid.Empty. Returns whether the id
		/// changed; e.g. current 5, request 7 unknown, no fallback: stays 5 if 5 is mapped, returns
		/// false.
		/// </summary>
		internal bool SetDeploymentId(int deploymentId, int? fallbackDeploymentId = null)
		{
			lock (_assignState)
			{
				if (_patchDeployUidById == null)
				{
					Trace.Out().Warning("Tried to set a deployment before the view state is ready: {0}, {1}", deploymentId, fallbackDeploymentId);
					return false;
				}
				int deploymentId2 = _deploymentId;
				Guid value;
				if (_patchDeployUidById.TryGetValue(deploymentId, out value))
				{
					_deploymentId = deploymentId;
					_deploymentUid = value;
					return deploymentId2 != _deploymentId;
				}
				if (!fallbackDeploymentId.HasValue)
				{
					fallbackDeploymentId = deploymentId2;
				}
				if (_patchDeployUidById.TryGetValue(fallbackDeploymentId.Value, out value))
				{
					_deploymentId = fallbackDeploymentId.Value;
					_deploymentUid = value;
					return deploymentId2 != _deploymentId;
				}
				_deploymentId = 0;
				_deploymentUid = Guid.Empty;
				return deploymentId2 != _deploymentId;
			}
		}

		private void BuildMachineView(TrackerViewModel model, Func<MachineDeploymentModel, IReadOnlyList<DeploymentTrackingInfo>> findPatches)
		{
			// Machines with no matching deployment target are skipped, so they drop out of the
			// list.
			_machineCache.Clear();
			foreach (MachineDeploymentModel item in model.MachineDeploymentModels)
			{
				DeploymentTarget? machine = model.FindTargetsByScanMachineId(item.ScanMachineId).FirstOrDefault();
				if (machine != null)
				{
					IReadOnlyList<DeploymentTrackingInfo> patches = findPatches(item);
					// Only patches whose status reports that they have executed are counted.
					int executedPatches = patches.Count((DeploymentTrackingInfo p) => p.Status.HasExecuted());
					HashSet<DeploymentIdentity> associatedDeployments = new HashSet<DeploymentIdentity>();
					foreach (DeploymentTrackingInfo patch in patches)
					{
						// The set keeps one identity per deployment even when several patches
						// share it.
						associatedDeployments.Add(new DeploymentIdentity(model.FindUid(patch.DeploymentId), patch.DeploymentId));
					}
					// Keyed by scan machine id, so a second model entry for the same machine
					// replaces the first.
					_machineCache[item.ScanMachineId] = new MachineDeploymentStatusItem(machine, item.MachineDeploymentStatuses, executedPatches, patches, associatedDeployments);
				}
			}
			// The machine view is bound before the patch cache is rebuilt, so the patch view
			// updates after it.
			_machineView.Bind(MachineCache);
			BuildPatchesView(model);
		}

		private void BuildPatchesView(TrackerViewModel model)
		{
			_patchCache.Clear();
			foreach (DeploymentTrackingInfo patchStatus in model.PatchStatus)
			{
				// Keyed by record Id; a repeated Id keeps only the last record.
				_patchCache[patchStatus.Id] = new TrackerItem(patchStatus);
			}
			_patchView.Bind(PatchCache);
		}

		private DateTime ComputeStartTime()
		{
			// Midnight local time; e.g. 1 gives today, 7 gives today minus 6 days.
			return DateTime.Today.AddDays(-(_daysInThePast - 1));
		}

		private static TrackerViewModel CreateEmptyModel()
		{
			return new TrackerViewModel(new DeploymentTrackingModel());
		}

		private static MachineDeploymentStatusItem FindMostRecentPatchDeployment(IGrouping<int, MachineDeploymentStatusItem> machineDeploymentStatusGroups)
		{
			return (from item in machineDeploymentStatusGroups
				orderby item.StartTime ?? DateTime.MinValue descending
				select item).First();
		}

		private void UpdateCacheAndView(TrackerViewModel model, ViewState view)
		{
			// Individual limits each machine's patches to the machine's own deployment; Days takes
			// that machine's patches from every deployment in the model.
			Func<MachineDeploymentModel, IReadOnlyList<DeploymentTrackingInfo>> findPatches = ((view == ViewState.Individual) ? ((Func<MachineDeploymentModel, IReadOnlyList<DeploymentTrackingInfo>>)((MachineDeploymentModel machineDeploy) => model.FindPatches(machineDeploy.ScanMachineId, machineDeploy.DeploymentId))) : ((Func<MachineDeploymentModel, IReadOnlyList<DeploymentTrackingInfo>>)((MachineDeploymentModel machineDeploy) => model.FindPatches(machineDeploy.ScanMachineId))));
			BuildMachineView(model, findPatches);
		}
	}
}
