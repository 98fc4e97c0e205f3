/*
 * Adapts one deployment tracking record into a row for the patch deployment tracker. Record times
 * are shown in local time. The status text, machine icon and status-changed time are worked out on
 * first read and then cached. The operational state is derived once in the constructor and drives
 * the done, failed and in-progress flags that the presenter's filters and state ordering use.
 * Equality and hashing both use the record Id, so rows for the same record match across reloads.
 */
using System;
using System.Net;
using System.Threading;
using DevExpress.Utils.Svg;
using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment
{
	public sealed class TrackerItem : IKeyedType<long>, IEquatable<TrackerItem>
	{
		private readonly DeploymentTrackingInfo _item;

		private readonly DeploymentState _operationState;

		/// <summary>
		/// Mode None adds no locking, so concurrent first reads are not synchronized with each
		/// other.
		/// </summary>
		private readonly Lazy<DateTime?> _statusChanged;

		private SvgImage? _machineNameImage;

		private string? _state;

		internal TrackerItem(DeploymentTrackingInfo item)
		{
			Argument.NotNull(item, "item");
			_item = item;
			// Computed once, so later changes to the wrapped record do not move the row between
			// the done, failed and in-progress flags.
			_operationState = ToDeploymentState(item);
			_statusChanged = new Lazy<DateTime?>(() =>
			{
				DateTime? statusChanged = _item.StatusChanged;
				if (!statusChanged.HasValue)
				{
					return null;
				}
				return statusChanged.GetValueOrDefault().ToLocalTime();
			}, LazyThreadSafetyMode.None);
		}

		public string? BulletinId => _item.Bulletin;

		public DateTime DeploymentTime => _item.DeploymentTime.ToLocalTime();

		public string? Description => StatusMessage;

		public string? DomainName => _item.MachineDomainName;

		public DateTime? EndTime
		{
			get
			{
				DateTime? endTime = _item.EndTime;
				if (!endTime.HasValue)
				{
					return null;
				}
				return endTime.GetValueOrDefault().ToLocalTime();
			}
		}

		public int? ErrorCode => _item.NativeCode;

		public IPAddress? IPAddress => _item.IPAddress;

		public bool IsDone => _operationState == DeploymentState.Success;

		public bool IsFailure => _operationState == DeploymentState.Failed;

		public bool IsInProgress => _operationState == DeploymentState.NotFinished;

		/// <summary>
		/// A non-empty service pack name takes priority; only when it is null or empty does the
		/// record's KB value show.
		/// </summary>
		public string KB
		{
			get
			{
				if (!string.IsNullOrEmpty(_item.DeployedServicePackName))
				{
					return _item.DeployedServicePackName;
				}
				return _item.KB;
			}
		}

		public string? MachineName => _item.MachineName;

		/// <summary>
		/// The icon is picked by machine type on first read and then reused.
		/// </summary>
		public SvgImage MachineNameImage => LazyInitializer.EnsureInitialized(ref _machineNameImage, SelectMachineNameImage);

		public DateTime? Scheduled => _item.ScheduledTime;

		public DateTime? StartTime
		{
			get
			{
				DateTime? startTime = _item.StartTime;
				if (!startTime.HasValue)
				{
					return null;
				}
				return startTime.GetValueOrDefault().ToLocalTime();
			}
		}

		/// <summary>
		/// The status text depends on whether the record is an uninstall and is cached after the
		/// first read.
		/// </summary>
		public string State => LazyInitializer.EnsureInitialized(ref _state, () => _item.Status.GetDeploymentStatus(_item.IsUninstall));

		public SvgImage StateImage => _operationState.ToStatusImage();

		public DateTime? StatusChanged => _statusChanged.Value;

		public string? StatusMessage
		{
			get
			{
				if (!_item.NativeCode.HasValue)
				{
					return _item.TargetPath;
				}
				// When the record has a native code, the target path and code are joined through
				// the resource format; otherwise the target path is shown alone and may be null.
				return string.Format(FormResources.XreturnedY_2, _item.TargetPath, _item.NativeCode.Value);
			}
		}

		/// <summary>
		/// Orders two rows by their operational state, in the order the states are declared; a
		/// missing row sorts first.
		/// </summary>
		internal int CompareOperationalStates(TrackerItem? other)
		{
			return other == null ? 1 : _operationState.CompareTo(other._operationState);
		}

		public override bool Equals(object? obj)
		{
			return Equals(obj as TrackerItem);
		}

		public override int GetHashCode()
		{
			return UniqueId.GetHashCode();
		}

		public bool Equals(TrackerItem? other)
		{
			// Reference check first; the operator is not overloaded, so this is identity.
			if (this == other)
			{
				return true;
			}
			if (other == null)
			{
				return false;
			}
			return UniqueId.Equals(other.UniqueId);
		}

		/// <summary>
		/// Both GetHashCode and Equals rely on this key.
		/// </summary>
		public long UniqueId => _item.Id;

		private SvgImage SelectMachineNameImage()
		{
			// Any machine type not listed, including unknown ones, gets the generic machine icon.
			return _item.MachineType switch
			{
				MachineType.VMTemplate => SvgImages.VMTemplate, 
				MachineType.VirtualMachine => SvgImages.VirtualMachine, 
				MachineType.Folder => SvgImages.FolderBlue, 
				_ => SvgImages.Machine, 
			};
		}

		private static DeploymentState ToDeploymentState(DeploymentTrackingInfo item)
		{
			// A superseded result overrides the record's overall state and counts as failed, so it
			// shows under the failure filter.
			if (item != null && item.Status == DeploymentResult.Superseded)
			{
				return DeploymentState.Failed;
			}
			if (item != null)
			{
				return item.OverallState;
			}
			return DeploymentState.Unknown;
		}
	}
}
