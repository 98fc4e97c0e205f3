#nullable disable
namespace MELRERO.Data.Protect.Policies
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;

	using MELRERO.Core;
	using MELRERO.Data.DbAccessLayer;
	using MELRERO.Data.Protect.Policies.DbAccess;
	using MELRERO.Data.Protect.Scans;

	/// <summary>
	/// Defines an Asset Task
	/// </summary>
	/// <remarks>
	/// Calling the <c>AssetTask(string, Guid)</c> constructor will set sane defaults for the task.
	/// </remarks>
	public sealed class AssetTask : PolicyTask
	{
		private AssetScanTemplate _assetScanOptionsPart;

		/// <summary>
		/// Initializes a new instance of the <see cref="AssetTask"/> class.
		/// </summary>
		/// <param name="existingInstance">The existing instance.</param>
		/// <exception cref="MELRERO.Core.ArgumentNullException">Argument 'existingInstance' is null.</exception>
		internal AssetTask(AssetTask existingInstance)
			: base(existingInstance)
		{
			// The part reference is shared, not cloned; mapping state comes through the base
			// constructor.
			_assetScanOptionsPart = existingInstance._assetScanOptionsPart;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AssetTask"/> class.
		/// </summary>
		/// <param name="accessor">The accessor.</param>
		internal AssetTask(TaskAccessor accessor)
			: base(accessor)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AssetTask"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="policyId">The policy's unique id for which this part should be associated.</param>
		/// <param name="taskSchedule">The schedule to copy.</param>
		public AssetTask(string name, Guid policyId, ITaskSchedule taskSchedule)
			: base(Guid.NewGuid(), name, policyId, taskSchedule, PolicyTaskType.Asset)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AssetTask"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="policyId">The policy's unique id for which this part should be associated.</param>
		public AssetTask(string name, Guid policyId)
			: base(Guid.NewGuid(), name, policyId, PolicyTaskType.Asset)
		{
			// Runs after the base defaults and overrides them: at startup plus 10 minutes, and
			// 12:00 on Wednesdays.
			SetDefaultSchedule();
		}

		/// <summary>
		/// Gets or sets the asset scan options part for this task. The value may be null.
		/// </summary>
		/// <value>
		/// The asset scan options part.
		/// </value>
		public PolicyPart AssetScanOptionsPart
		{
			get
			{
				return _assetScanOptionsPart;
			}

			set
			{
				// The cast fails for any part that is not an AssetScanTemplate, so callers should
				// go through AssociatePart, which checks the part type first.
				_assetScanOptionsPart = (AssetScanTemplate)SetPolicyPartMapping(_assetScanOptionsPart, value, StepType.None);
			}
		}

		/// <summary>
		/// Clones the specified new name.
		/// </summary>
		/// <param name="newName">The new name.</param>
		/// <returns>A clone of this task.</returns>
		public PolicyTask Clone(string newName)
		{
			// The clone stays in the same policy; it has a new id and copies both the schedule and
			// the options part mapping.
			return Copy(newName, this.PolicyId);
		}

		/// <summary>
		/// Use to associate part to Task.
		/// </summary>
		/// <param name="part">The policy part to associate.</param>
		/// <exception cref="MELRERO.Core.ArgumentNullException">Argument 'part' is null</exception>
		/// <exception cref="System.InvalidOperationException">The part type is invalid for an Asset Task.</exception>
		internal override void AssociatePart(PolicyPart part)
		{
			Argument.NotNull(part, nameof(part));

			if (part.PartType == PolicyPartType.AssetAssessmentOptions)
			{
				this.AssetScanOptionsPart = part;
			}
			else
			{
				throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Policy part type '{0}' is invalid for an Asset Task", part.PartType));
			}
		}

		/// <summary>
		/// Binds the part.
		/// </summary>
		/// <param name="part">The part.</param>
		/// <param name="mappingAccessor">The mapping accessor.</param>
		/// <exception cref="System.InvalidOperationException">The part type is invalid for an Asset Task.</exception>
		internal override void BindPart(PolicyPart part, TaskPolicyPartAccessor mappingAccessor)
		{
			if (part.PartType == PolicyPartType.AssetAssessmentOptions)
			{
				// Assigned directly, not through the property, so binding adds no new mapping and
				// does not make the task dirty.
				_assetScanOptionsPart = (AssetScanTemplate)part;
			}
			else
			{
				throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Policy part type '{0}' is invalid for an Asset Task", part.PartType));
			}

			base.BindPart(part, mappingAccessor);
		}

		/// <summary>
		/// Gets the parts that require cloning.
		/// </summary>
		/// <value>
		/// The parts that require cloning.
		/// </value>
		public override System.Collections.Generic.IReadOnlyList<PolicyPart> CloneableParts
		{
			// Empty, so deleting an asset task never deletes its options part; the part is only
			// shared.
			get { return Array.Empty<PolicyPart>(); }
		}

		/// <summary>
		/// Gets the parts.
		/// </summary>
		/// <value>
		/// The parts.
		/// </value>
		public override System.Collections.Generic.IReadOnlyList<PolicyPart> Parts
		{
			get
			{
				var rc = new List<PolicyPart>(CloneableParts);

				if (_assetScanOptionsPart != null)
				{
					rc.Add(_assetScanOptionsPart);
				}

				return rc;
			}
		}

		/// <summary>
		/// Copies the specified new name.
		/// </summary>
		/// <param name="newName">The new name.</param>
		/// <param name="newPolicyId">The new policy id.</param>
		/// <returns>A copy in a new policy part name.</returns>
		internal AssetTask Copy(string newName, Guid newPolicyId)
		{
			// Setting the part through the property records a new mapping for the copy's own id.
			return new AssetTask(newName, newPolicyId, this)
			{
				AssetScanOptionsPart = _assetScanOptionsPart,
			};
		}

		private void SetDefaultSchedule()
		{
			AtStartup = true;
			IntervalType = ScheduleIntervalType.DailyOnSpecifiedDays;
			StartupOffset = new TimeSpan(0, 10, 0);
			TimeOfDay = new TimeSpan(12, 0, 0);
			Weekdays = SelectedWeekdays.Wednesday;
		}
	}
}
