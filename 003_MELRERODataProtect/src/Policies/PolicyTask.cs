#nullable disable
namespace MELRERO.Data.Protect.Policies
{
	using System;
	using System.Data;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;

	using MELRERO.Core;
	using MELRERO.Data.DbAccessLayer;
	using MELRERO.Data.Protect.Policies.DbAccess;
	using MELRERO.Data.Protect.Properties;

	/// <summary>
	/// Defines a Task that belongs to a Policy.
	/// </summary>
	public abstract class PolicyTask : ITaskSchedule
	{
		/// <summary>
		/// The default value for the <see cref="AtStartup"/> property is false.
		/// </summary>
		public const bool DefaultAtStartup = false;

		/// <summary>
		/// The default value for the <see cref="Interval"/> property is four hours.
		/// </summary>
		public const int DefaultIntervalHours = 4;

		/// <summary>
		/// The default value of the <see cref="IntervalType"/> property is Daily-On-Specified Days.
		/// </summary>
		public const ScheduleIntervalType DefaultIntervalType = ScheduleIntervalType.DailyOnSpecifiedDays;

		/// <summary>
		/// The default value for the <see cref="MonthDay"/> property is the first.
		/// </summary>
		public const short DefaultMonthDay = 1;

		/// <summary>
		/// The default value for the <see cref="RandomizedOffset"/> property is one minute.
		/// </summary>
		public const int DefaultRandomizedOffsetMinutes = 1;

		/// <summary>
		/// The default value for <see cref="RelativeDayAdditionalDays"/> is 0.
		/// </summary>
		public const short DefaultRelativeDayAdditionalDays = 0;

		/// <summary>
		/// The default value for the <see cref="RelativeDayOffset"/> property is the first.
		/// </summary>
		public const short DefaultRelativeDayOffset = 0;

		/// <summary>
		/// The default value for the <see cref="StartupOffset"/> property is one minute.
		/// </summary>
		public const int DefaultStartupOffsetMinutes = 1;

		/// <summary>
		/// The default value for the <see cref="TimeOfDay"/> property is midnight.
		/// </summary>
		public const int DefaultTimeOfDayMilliseconds = 0;

		/// <summary>
		/// The default value for the <see cref="Weekdays"/> property is all.
		/// </summary>
		public const SelectedWeekdays DefaultWeekdays = SelectedWeekdays.All;

		/// <summary>
		/// The maximum value for <see cref="RelativeDayAdditionalDays"/> is 100.
		/// </summary>
		public const short ManRelativeDayAdditionalDays = 100;

		/// <summary>
		/// The maximum interval is 100.
		/// </summary>
		public const int MaxIntervalHours = 100;

		/// <summary>
		/// The maximum month day is 31.
		/// </summary>
		public const short MaxMonthDay = 31;

		/// <summary>
		/// The maximum length of the <see cref="Name"/> property.
		/// </summary>
		public const int MaxNameLength = 256;

		/// <summary>
		/// The maximum value for the <see cref="RandomizedOffset"/> property is 100 minutes.
		/// </summary>
		public const int MaxRandomizedOffsetMinutes = 100;

		/// <summary>
		/// The maximum value for <see cref="RelativeDayAdditionalDays"/> is 100.
		/// </summary>
		public const short MaxRelativeDayAdditionalDays = 100;

		/// <summary>
		/// The maximum value for the <see cref="RelativeDayOffset"/> property is 4.
		/// </summary>
		public const short MaxRelativeDayOffset = 4;

		/// <summary>
		/// The maximum value for the <see cref="StartupOffset"/> property is 100 minutes.
		/// </summary>
		public const int MaxStartupOffsetMinutes = 100;

		/// <summary>
		/// The minimum value for <see cref="RelativeDayAdditionalDays"/> is 0.
		/// </summary>
		public const short MinRelativeDayAdditionalDays = 0;

		/// <summary>
		/// The minimum interval is one hour.
		/// </summary>
		public const short MinIntervalHours = 1;

		/// <summary>
		/// The minimum month day is one.
		/// </summary>
		public const short MinMonthDay = 1;

		/// <summary>
		/// The minimum value for the <see cref="RandomizedOffset"/> property is one minute.
		/// </summary>
		public const int MinRandomizedOffsetMinutes = 1;

		/// <summary>
		/// The minimum value for the <see cref="RelativeDayOffset"/> property is the first.
		/// </summary>
		public const short MinRelativeDayOffset = 0;

		/// <summary>
		/// The minimum value for the <see cref="StartupOffset"/> property is no minutes.
		/// </summary>
		public const int MinStartupOffsetMinutes = 0;

		/// <summary>
		/// Wraps the database row; every schedule property reads and writes through it, so its
		/// dirty flags drive IsDirty and SaveAsync.
		/// </summary>
		private readonly TaskAccessor _accessor;
		/// <summary>
		/// Mappings that were already persisted and must be deleted on the next save; added only by
		/// RemovePartMapping.
		/// </summary>
		private readonly System.Collections.Generic.IList<TaskPolicyPartAccessor> _deletedMappings;
		/// <summary>
		/// Mappings created since the last save; they are inserted by SaveAsync and cleared by
		/// SetPostInsertState.
		/// </summary>
		private readonly System.Collections.Generic.IList<TaskPolicyPartAccessor> _newMappings;
		/// <summary>
		/// Current part mappings keyed by part Uid, so a part is mapped to a task at most once.
		/// </summary>
		private readonly System.Collections.Generic.IDictionary<Guid, TaskPolicyPartAccessor> _partMappings;
		private bool _isNew;

		/// <summary>
		/// Gets the parts that require cloning.
		/// </summary>
		/// <value>
		/// The parts that require cloning.
		/// </value>
		public abstract System.Collections.Generic.IReadOnlyList<PolicyPart> CloneableParts { get; }

		/// <summary>
		/// Gets the parts.
		/// </summary>
		/// <value>
		/// The parts.
		/// </value>
		public abstract System.Collections.Generic.IReadOnlyList<PolicyPart> Parts { get; }

		/// <summary>
		/// Use to associate part to Task.
		/// </summary>
		/// <param name="part">The part.</param>
		internal abstract void AssociatePart(PolicyPart part);

		/// <summary>
		/// Initializes a new instance of the <see cref="PolicyTask"/> class.
		/// </summary>
		/// <param name="existingInstance">The existing instance.</param>
		/// <exception cref="MELRERO.Core.ArgumentNullException">Argument 'existingInstance' is null.</exception>
		protected internal PolicyTask(PolicyTask existingInstance)
		{
			Argument.NotNull(existingInstance, "existingInstance");

			// A fresh accessor gets the same data but starts clean, so MaintainIncomingDirtyBit
			// must run next to carry over which fields were modified; otherwise edits made on the
			// source would not count as dirty.
			_accessor = new TaskAccessor { _data = existingInstance._accessor._data };
			this.MaintainIncomingDirtyBit(existingInstance);

			// The mapping collections are shared by reference, not copied, so mapping changes on
			// either instance show up on both.
			_deletedMappings = existingInstance._deletedMappings;
			_isNew = existingInstance._isNew;
			_newMappings = existingInstance._newMappings;
			_partMappings = existingInstance._partMappings;
		}

		/// <summary>
		/// Prevents a default instance of the <see cref="PolicyTask"/> class from being created.
		/// </summary>
		protected PolicyTask()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PolicyTask"/> class.
		/// </summary>
		/// <param name="accessor">The database accessor.</param>
		/// <exception cref="MELRERO.Core.ArgumentNullException">Argument 'accessor' is null.</exception>
		internal PolicyTask(TaskAccessor accessor)
		{
			Argument.NotNull(accessor, "accessor");

			_accessor = accessor;

			// Only this constructor creates the mapping collections; the parameterless constructor
			// leaves them null, so IsDirty and the mapping methods need one of the other
			// constructors.
			_partMappings = new System.Collections.Generic.Dictionary<Guid, TaskPolicyPartAccessor>();
			_newMappings = new System.Collections.Generic.List<TaskPolicyPartAccessor>();
			_deletedMappings = new System.Collections.Generic.List<TaskPolicyPartAccessor>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PolicyTask"/> class.
		/// </summary>
		/// <param name="id">The unique id.</param>
		/// <param name="name">The name.</param>
		/// <param name="policyId">The policy's unique id for which this part should be associated.</param>
		/// <param name="type">The task type.</param>
		protected PolicyTask(Guid id, string name, Guid policyId, PolicyTaskType type)
			: this(new TaskAccessor())
		{
			_isNew = true;

			_accessor.Id = id;
			_accessor.Name = name;
			// A new task gets a fresh version at once; SaveAsync replaces it again on every save.
			_accessor.Version = Guid.NewGuid();
			_accessor.PolicyId = policyId;
			_accessor.Type = (int)type;

			// Defaults are set through the property setters so that range checks apply and the
			// fields are marked modified.
			this.InitializeDefaults();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PolicyTask"/> class from an existing schedule.
		/// </summary>
		/// <param name="id">The unique id.</param>
		/// <param name="name">The name.</param>
		/// <param name="policyId">The policy's unique id for which this part should be associated.</param>
		/// <param name="taskSchedule">The schedule to copy.</param>
		/// <param name="type">The task type.</param>
		protected PolicyTask(Guid id, string name, Guid policyId, ITaskSchedule taskSchedule, PolicyTaskType type)
			: this(new TaskAccessor())
		{
			// Checked before any field is set, so a null schedule leaves nothing partly built.
			Argument.NotNull(taskSchedule, nameof(taskSchedule));

			_isNew = true;

			_accessor.Id = id;
			_accessor.Name = name;
			_accessor.Version = Guid.NewGuid();
			_accessor.PolicyId = policyId;
			_accessor.Type = (int)type;

			// Each value goes through its setter, so an out-of-range value in the source schedule
			// throws here rather than being copied as it is.
			this.IntervalType = taskSchedule.IntervalType;
			this.Interval = taskSchedule.Interval;
			this.InitialStartTime = taskSchedule.InitialStartTime;
			this.TimeOfDay = taskSchedule.TimeOfDay;
			this.Weekdays = taskSchedule.Weekdays;
			this.MonthDay = taskSchedule.MonthDay;
			this.RelativeDayOffset = taskSchedule.RelativeDayOffset;
			this.AtStartup = taskSchedule.AtStartup;
			this.StartupOffset = taskSchedule.StartupOffset;
			this.RandomizedOffset = taskSchedule.RandomizedOffset;
			this.RelativeDayAdditionalDays = taskSchedule.RelativeDayAdditionalDays;
		}

		/// <summary>
		/// Gets the unique id.
		/// </summary>
		/// <value>
		/// The unique id.
		/// </value>
		public Guid Id
		{
			get { return _accessor.Id; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is dirty (needs saving).
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
		/// </value>
		public bool IsDirty
		{
			get
			{
				// A task also counts as dirty when only its part mappings changed, even if no
				// column value did.
				return _accessor.IsDirty() || _newMappings.Count > 0 || _deletedMappings.Count > 0;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is new (not saved).
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is new; otherwise, <c>false</c>.
		/// </value>
		public bool IsNew
		{
			get { return _isNew; }
		}

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		public string Name
		{
			get
			{
				return _accessor.Name;
			}

			set
			{
				_accessor.Name = value;
			}
		}

		/// <summary>
		/// Gets or sets the policy id.
		/// </summary>
		/// <value>
		/// The policy id.
		/// </value>
		public Guid PolicyId
		{
			get
			{
				return _accessor.PolicyId;
			}

			protected set
			{
				_accessor.PolicyId = value;
			}
		}

		/// <summary>
		/// Gets the type of the task.
		/// </summary>
		/// <value>
		/// The type of the task.
		/// </value>
		public PolicyTaskType TaskType
		{
			get
			{
				// Cast without checking; an undefined stored value comes back as that raw number.
				// MapTaskValue maps such values to None instead.
				return (PolicyTaskType)_accessor.Type;
			}
		}

		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		/// <value>
		/// The version.
		/// </value>
		public Guid Version
		{
			get
			{
				return _accessor.Version;
			}

			protected set
			{
				_accessor.Version = value;
			}
		}

		/// <summary>
		/// Maps the weekday selection.
		/// </summary>
		/// <param name="weekdayMask">The weekday mask.</param>
		/// <returns>The select weekdays.</returns>
		public static SelectedWeekdays MapWeekdaySelection(short weekdayMask)
		{
			// Bit 0 is Sunday up to bit 6 for Saturday; higher bits are ignored. Example: mask 5
			// (1 + 4) gives Sunday and Tuesday, and mask 0 gives None.
			var selection = SelectedWeekdays.None;

			if ((weekdayMask & (int)SelectedWeekdays.Sunday) != 0)
			{
				selection |= SelectedWeekdays.Sunday;
			}

			if ((weekdayMask & (int)SelectedWeekdays.Monday) != 0)
			{
				selection |= SelectedWeekdays.Monday;
			}

			if ((weekdayMask & (int)SelectedWeekdays.Tuesday) != 0)
			{
				selection |= SelectedWeekdays.Tuesday;
			}

			if ((weekdayMask & (int)SelectedWeekdays.Wednesday) != 0)
			{
				selection |= SelectedWeekdays.Wednesday;
			}

			if ((weekdayMask & (int)SelectedWeekdays.Thursday) != 0)
			{
				selection |= SelectedWeekdays.Thursday;
			}

			if ((weekdayMask & (int)SelectedWeekdays.Friday) != 0)
			{
				selection |= SelectedWeekdays.Friday;
			}

			if ((weekdayMask & (int)SelectedWeekdays.Saturday) != 0)
			{
				selection |= SelectedWeekdays.Saturday;
			}

			return selection;
		}

		/// <summary>
		/// Gets or sets a value indicating whether at start up.
		/// </summary>
		/// <value>
		/// <c>true</c> if at start up; otherwise, <c>false</c>.
		/// </value>
		public bool AtStartup
		{
			get
			{
				return _accessor.AtStartUp;
			}

			set
			{
				_accessor.AtStartUp = value;
			}
		}

		/// <summary>
		/// Gets or sets the initial start time property.
		/// </summary>
		/// <value>
		/// The initial start time.
		/// </value>
		public TimeSpan? InitialStartTime
		{
			get
			{
				if (!_accessor.InitialStartTime.HasValue)
				{
					return null;
				}

				// Stored as ticks, so the value round-trips exactly.
				return new TimeSpan(_accessor.InitialStartTime.Value);
			}

			set
			{
				if (value != null)
				{
					// Allows exactly 24 hours; only values above it throw. Negative values are not
					// rejected here.
					if (value.Value.TotalHours > 24)
					{
						throw new ArgumentOutOfRangeException("value");
					}

					_accessor.InitialStartTime = value.Value.Ticks;
				}
				else
				{
					_accessor.InitialStartTime = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the interval duration, rounded to whole minutes.
		/// </summary>
		/// <value>
		/// The interval.
		/// </value>
		public TimeSpan? Interval
		{
			get
			{
				if (_accessor.Interval.HasValue)
				{
					return TimeSpan.FromMinutes(_accessor.Interval.Value);
				}

				return null;
			}

			set
			{
				if (value != null)
				{
					// Stored as whole minutes, rounded by Convert.ToInt32, which rounds halves to
					// even. Example: 90.5 minutes is stored as 90, and 91.5 as 92.
					_accessor.Interval = Convert.ToInt32(value.Value.TotalMinutes);
				}
				else
				{
					_accessor.Interval = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the type of the interval.
		/// </summary>
		/// <value>
		/// The type of the interval.
		/// </value>
		public ScheduleIntervalType IntervalType
		{
			get
			{
				return (ScheduleIntervalType)_accessor.IntervalType;
			}

			set
			{
				_accessor.IntervalType = (int)value;
			}
		}

		/// <summary>
		/// Gets the week month day that this task is scheduled to run. The value may be null.
		/// </summary>
		/// <value>
		/// The week monthday.
		/// </value>
		public short? MonthDay
		{
			get
			{
				return _accessor.MonthDay;
			}

			set
			{
				// Only the upper limit is checked; zero or negative days pass. Null is allowed and
				// clears the day.
				if (value.HasValue && value.Value > MaxMonthDay)
				{
					throw new ArgumentOutOfRangeException("value", string.Empty);
				}

				_accessor.MonthDay = value;
			}
		}

		/// <summary>
		/// Gets the randomized offset to add to each run time. The value may be null, which also means no offset.
		/// </summary>
		/// <value>
		/// The randomized offset.
		/// </value>
		public TimeSpan? RandomizedOffset
		{
			get
			{
				if (_accessor.RandomizeOffsetMinutes.HasValue)
				{
					return TimeSpan.FromMinutes(_accessor.RandomizeOffsetMinutes.Value);
				}

				return null;
			}

			set
			{
				if (value != null)
				{
					// Rounded to whole minutes the same way as Interval. The Min and Max offset
					// constants are not enforced here.
					_accessor.RandomizeOffsetMinutes = Convert.ToInt32(value.Value.TotalMinutes);
				}
				else
				{
					_accessor.RandomizeOffsetMinutes = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the relative day additional days.
		/// </summary>
		/// <value>
		/// The relative day additional days offset.
		/// </value>
		public int? RelativeDayAdditionalDays
		{
			get
			{
				return _accessor.RelativeDayAdditionalDays;
			}

			set
			{
				// A null value compares as false, so null is accepted and clears the field.
				if (value < MinRelativeDayAdditionalDays)
				{
					throw new ArgumentOutOfRangeException("value");
				}

				_accessor.RelativeDayAdditionalDays = value;
			}
		}

		/// <summary>
		/// Gets or sets the relative day offset. The value may be null.
		/// </summary>
		/// <value>
		/// The relative day offset.
		/// </value>
		public short? RelativeDayOffset
		{
			get
			{
				return _accessor.RelativeDayOffset;
			}

			set
			{
				// Allowed range is 0 to 4; null passes both comparisons and is stored.
				if (value < MinRelativeDayOffset || value > MaxRelativeDayOffset)
				{
					throw new ArgumentOutOfRangeException("value");
				}

				_accessor.RelativeDayOffset = value;
			}
		}

		/// <summary>
		/// Gets the startup offset to add to the startup run time. The value may be null, which also means no offset.
		/// </summary>
		/// <value>
		/// The startup offset.
		/// </value>
		public TimeSpan? StartupOffset
		{
			get
			{
				if (_accessor.StartupOffsetMinutes.HasValue)
				{
					return TimeSpan.FromMinutes(_accessor.StartupOffsetMinutes.Value);
				}

				return null;
			}

			set
			{
				if (value != null)
				{
					// Rounded to whole minutes like Interval; the startup offset limits are not
					// checked here.
					_accessor.StartupOffsetMinutes = Convert.ToInt32(value.Value.TotalMinutes);
				}
				else
				{
					_accessor.StartupOffsetMinutes = null;
				}
			}
		}

		/// <summary>
		/// Gets the time of day this task is scheduled to run. The value may be null.
		/// </summary>
		/// <value>
		/// The time of day.
		/// </value>
		public TimeSpan? TimeOfDay
		{
			get
			{
				if (!_accessor.TimeOfDay.HasValue)
				{
					return null;
				}

				return new TimeSpan(_accessor.TimeOfDay.Value);
			}

			set
			{
				if (value != null)
				{
					// Same 24-hour limit as InitialStartTime; exactly 24:00 is accepted.
					if (value.Value.TotalHours > 24)
					{
						throw new ArgumentOutOfRangeException("value");
					}

					_accessor.TimeOfDay = value.Value.Ticks;
				}
				else
				{
					_accessor.TimeOfDay = null;
				}
			}
		}

		/// <summary>
		/// Gets the weekday selection. The value may be null.
		/// </summary>
		/// <value>
		/// The weekday selection.
		/// </value>
		public SelectedWeekdays? Weekdays
		{
			get
			{
				if (!_accessor.WeekdayMask.HasValue)
				{
					return null;
				}

				return MapWeekdaySelection(_accessor.WeekdayMask.Value);
			}

			set
			{
				// The enum is cast straight to the mask, so it must keep the bit layout read back
				// by MapWeekdaySelection.
				_accessor.WeekdayMask = (short?)value;
			}
		}

		/// <summary>
		/// Sets the policy part mapping.
		/// </summary>
		/// <param name="existingValue">The existing value.</param>
		/// <param name="newValue">The new value.</param>
		/// <param name="stepType">Type of the step.</param>
		/// <returns>The new value.</returns>
		protected PolicyPart SetPolicyPartMapping(PolicyPart existingValue, PolicyPart newValue, StepType stepType)
		{
			// Returns the value the caller should keep. If the new part has the same Uid as the
			// existing one, the existing instance is kept and no mapping changes.
			var rc = existingValue;

			// We never set a part EntityId because its associated
			// entity could exist in one of many lookup tables.
			if (newValue == null)
			{
				if (existingValue != null)
				{
					// The old mapping is removed before the new one is added, so swapping parts
					// leaves exactly one mapping.
					RemovePartMapping(existingValue.Uid);
				}

				rc = null;
			}
			else
			if (existingValue == null || existingValue.Uid != newValue.Uid)
			{
				if (existingValue != null)
				{
					RemovePartMapping(existingValue.Uid);
				}

				AddNewMapping(newValue.Uid, newValue.PartType, stepType);
				rc = newValue;
			}

			return rc;
		}

		/// <summary>
		/// Used to bind part into Task.
		/// </summary>
		/// <param name="part">The part.</param>
		/// <param name="mappingAccessor">The task to policy part accessor.</param>
		internal virtual void BindPart(
			PolicyPart part, TaskPolicyPartAccessor mappingAccessor)
		{
			// Records a mapping loaded from the database without marking it new, so loading does
			// not make the task dirty. A duplicate part id is ignored.
			if (!_partMappings.ContainsKey(mappingAccessor.PartId))
			{
				_partMappings.Add(mappingAccessor.PartId, mappingAccessor);
			}
		}

		/// <summary>
		/// Deletes this instance if not new.
		/// </summary>
		/// <param name="connection">The connection.</param>
		internal void Delete(Connection connection)
		{
			// A task that was never saved has no row to delete.
			if (!_isNew)
			{
				var persistManager = new TaskPersistManager(connection);

				persistManager.DeleteObject(new TaskKey(_accessor.Id));
			}
		}

		/// <summary>
		/// Deletes the task and related parts.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		internal async Task DeleteTaskAndRelatedPartsAsync(Connection connection, CancellationToken cancellationToken)
		{
			// Deletes the task row first and then each cloneable part, one at a time on the same
			// connection.
			this.Delete(connection);

			// Remove the parts, if any
			foreach (var part in CloneableParts)
			{
				await part.DeleteAsync(connection, cancellationToken).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Maps the task value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The policy task type.</returns>
		internal static PolicyTaskType MapTaskValue(int value)
		{
			// Unknown stored values become None, which PolicyTaskFactory rejects.
			return Enum.IsDefined(typeof(PolicyTaskType), value)
				? (PolicyTaskType)value
				: PolicyTaskType.None;
		}

		/// <summary>
		/// Saves the specified tasks to save.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="tasksToSave">The task to save.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		internal static async Task SaveAsync(
			Connection connection,
			System.Collections.Generic.IReadOnlyCollection<PolicyTask> tasksToSave,
			CancellationToken cancellationToken)
		{
			try
			{
				// Clean, already-saved tasks are skipped, so their versions stay the same.
				var persistableTasks = tasksToSave.Where(task => task.IsNew || task.IsDirty).ToArray();

				// Give them new version ids
				foreach (var task in persistableTasks)
				{
					// Each save gives every persisted task a new version, including tasks whose
					// only change is a mapping.
					task.Version = Guid.NewGuid();
				}

				// Save
				var persistManager = new TaskPersistManager(connection);
				await persistManager.MergeAsync(
					persistableTasks.Select(task => task._accessor).ToArray(),
					persistableTasks.SelectMany(task => task._newMappings).ToArray(),
					persistableTasks.SelectMany(task => task._deletedMappings).ToArray(),
					cancellationToken).ConfigureAwait(false);
			}
			catch (DbAccessLayerException exception)
			{
				// Logged and rethrown; the tasks keep IsNew set, so a later save will try them
				// again.
				Trace.Out().Error(exception);

				throw;
			}

			// After we persist the tasks, we're no longer new
			foreach (var task in tasksToSave)
			{
				// Runs only if the merge succeeded. It covers every task passed in, even those
				// that were skipped. The mapping lists are not cleared here; that is done by
				// SetPostInsertState.
				task._isNew = false;
			}
		}

		/// <summary>
		/// Sets the post insert state.
		/// </summary>
		internal void SetPostInsertState()
		{
			// Call after a successful save; otherwise the same mapping inserts and deletes would
			// be sent again and IsDirty would stay true.
			_deletedMappings.Clear();
			_newMappings.Clear();
		}

		private void AddNewMapping(Guid partId, PolicyPartType partType, StepType stepType)
		{
			// If we already exist in the mapping list, don't add it again
			if (!_partMappings.ContainsKey(partId))
			{
				var mappingAccessor = new TaskPolicyPartAccessor
				{
					PartId = partId,
					TaskId = this.Id,
					StepType = (int)stepType,
					PolicyPartType = (byte)partType
				};

				_partMappings.Add(partId, mappingAccessor);
				_newMappings.Add(mappingAccessor);
			}
		}

		/// <summary>
		/// DefaultTimeOfDayMilliseconds is 0, so new tasks start at midnight on every weekday.
		/// </summary>
		private void InitializeDefaults()
		{
			IntervalType = DefaultIntervalType;
			Interval = null;
			InitialStartTime = null;
			TimeOfDay = TimeSpan.FromMilliseconds(DefaultTimeOfDayMilliseconds);
			Weekdays = DefaultWeekdays;
			MonthDay = null;
			RelativeDayOffset = null;
			AtStartup = DefaultAtStartup;
			StartupOffset = null;
			RandomizedOffset = null;
			RelativeDayAdditionalDays = null;
		}

		/// <summary>
		/// Copies only the fields the source marked as modified, so the new accessor carries the
		/// same modified flags into IsDirty.
		/// </summary>
		private void MaintainIncomingDirtyBit(PolicyTask existingInstance)
		{
			if (existingInstance._accessor.IsNameModified())
			{
				_accessor.Name = existingInstance._accessor.Name;
			}

			if (existingInstance._accessor.IsVersionModified())
			{
				_accessor.Version = existingInstance._accessor.Version;
			}

			if (existingInstance._accessor.IsIntervalTypeModified())
			{
				_accessor.IntervalType = existingInstance._accessor.IntervalType;
			}

			if (existingInstance._accessor.IsIntervalModified())
			{
				_accessor.Interval = existingInstance._accessor.Interval;
			}

			if (existingInstance._accessor.IsInitialStartTimeModified())
			{
				_accessor.InitialStartTime = existingInstance._accessor.InitialStartTime;
			}

			if (existingInstance._accessor.IsTimeOfDayModified())
			{
				_accessor.TimeOfDay = existingInstance._accessor.TimeOfDay;
			}

			if (existingInstance._accessor.IsWeekdayMaskModified())
			{
				_accessor.WeekdayMask = existingInstance._accessor.WeekdayMask;
			}

			if (existingInstance._accessor.IsMonthDayModified())
			{
				_accessor.MonthDay = existingInstance._accessor.MonthDay;
			}

			if (existingInstance._accessor.IsRelativeDayOffsetModified())
			{
				_accessor.RelativeDayOffset = existingInstance._accessor.RelativeDayOffset;
			}

			if (existingInstance._accessor.IsAtStartUpModified())
			{
				_accessor.AtStartUp = existingInstance._accessor.AtStartUp;
			}

			if (existingInstance._accessor.IsStartupOffsetMinutesModified())
			{
				_accessor.StartupOffsetMinutes = existingInstance._accessor.StartupOffsetMinutes;
			}

			if (existingInstance._accessor.IsRandomizeOffsetMinutesModified())
			{
				_accessor.RandomizeOffsetMinutes = existingInstance._accessor.RandomizeOffsetMinutes;
			}

			if (existingInstance._accessor.IsRelativeDayAdditionalDaysModified())
			{
				_accessor.RelativeDayAdditionalDays = existingInstance._accessor.RelativeDayAdditionalDays;
			}
		}

		private void RemovePartMapping(Guid partId)
		{
			TaskPolicyPartAccessor mappingAccessor;
			if (_partMappings.TryGetValue(partId, out mappingAccessor))
			{
				_partMappings.Remove(partId);

				// If before save was called (no post insert state set),
				// remove from the new collection. Otherwise add to the
				// deleted list as we need to delete the mapping.
				if (_newMappings.Contains(mappingAccessor))
				{
					_newMappings.Remove(mappingAccessor);
				}
				else
				{
					_deletedMappings.Add(mappingAccessor);
				}
			}
		}
	}
}
