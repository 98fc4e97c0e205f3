using System;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.PSModule.Protect
{
	/// <summary>
	/// Provides information about the state of a patch deployment in an overall deploy operation.
	/// </summary>
	[Serializable]
	public sealed class PatchDeployState
	{
		private readonly string? _bulletin;
		private readonly string? _kb;
		private readonly DateTime? _lastUpdated;
		private readonly DeploymentState _overallState;
		private readonly DateTime? _statedOn;
		private readonly DeploymentResult _status;

		/// <summary>
		/// Initializes a new instance of the <see cref="PatchDeployState"/> class.
		/// </summary>
		internal PatchDeployState(DeploymentTrackingInfo info)
		{
			_bulletin = info.Bulletin;
			_kb = info.KB;
			_overallState = info.OverallState;
			_status = info.Status;
			_statedOn = info.StartTime;
			// The end time is preferred; when it is null the last status change is used, so the
			// value is null only when both are null.
			_lastUpdated = info.EndTime ?? info.StatusChanged;
		}

		/// <summary>
		/// Gets the security bulletin associated with the patch, if any.
		/// </summary>
		public string? Bulletin
		{
			get { return _bulletin; }
		}

		/// <summary>
		/// Gets the knowledge base article unique identifier associated with the patch.
		/// </summary>
		public string? KB
		{
			get { return _kb; }
		}

		/// <summary>
		/// Gets the last time the state of the patch deployment was updated.
		/// </summary>
		public DateTime? LastUpdated
		{
			get { return _lastUpdated; }
		}

		/// <summary>
		/// Gets the status of the deploy operation.
		/// </summary>
		public DeploymentState OverallState
		{
			get { return _overallState; }
		}

		/// <summary>
		/// Gets the localized textual description of the overall state of the deploy operation.
		/// </summary>
		public string OverallStateDescription
		{
			// Localized on each read, so the text follows the culture of the caller.
			get { return _overallState.ToLocalizedString(); }
		}

		/// <summary>
		/// Gets the starting time for this patch deployment.
		/// </summary>
		public DateTime? StartedOn
		{
			get { return _statedOn; }
		}

		/// <summary>
		/// Gets the localized textual description of the status of the patch.
		/// </summary>
		public string StatusDescription
		{
			get { return _status.ToLocalizedString(); }
		}

		/// <summary>
		/// Determines whether the status means a result (e.g pass/fail) was returned.
		/// </summary>
		internal bool HasExecuted()
		{
			// Delegates to the result enum; a still-pending status counts as not executed.
			return _status.HasExecuted();
		}
	}
}
