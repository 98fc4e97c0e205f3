using System;
using System.Runtime.InteropServices;

using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>
	/// Represents a trigger of a task: when it starts, when it expires, whether it is enabled and how
	/// it repeats.
	/// </summary>
	public class Trigger : IDisposable
	{
		private readonly ITrigger _trigger;

		[CLSCompliant(false)]
		protected Trigger(ITrigger trigger)
		{
			_trigger = trigger;
		}

		/// <summary>Gets or sets the date and time the trigger activates; <see cref="DateTime.MinValue"/> when unset.</summary>
		public DateTime StartBoundary
		{
			get { return TaskConvert.ToDateTime(_trigger.StartBoundary); }
			set { _trigger.StartBoundary = TaskConvert.ToBoundary(value); }
		}

		/// <summary>Gets or sets the date and time the trigger expires; <see cref="DateTime.MinValue"/> when unset.</summary>
		public DateTime EndBoundary
		{
			get { return TaskConvert.ToDateTime(_trigger.EndBoundary); }
			set { _trigger.EndBoundary = TaskConvert.ToBoundary(value); }
		}

		public bool Enabled
		{
			get { return _trigger.Enabled; }
			set { _trigger.Enabled = value; }
		}

		/// <summary>Gets how often the task repeats once the trigger has activated.</summary>
		public RepetitionPattern Repetition
		{
			get { return new RepetitionPattern(_trigger.Repetition); }
		}

		/// <summary>
		/// Rewrites the boundaries as local times to the second. The Task Scheduler of Windows Server
		/// 2012 rejects a task whose boundaries carry fractions of a second or a time zone.
		/// </summary>
		public void ApplyWindows2012Fix()
		{
			if (!string.IsNullOrEmpty(_trigger.StartBoundary))
				_trigger.StartBoundary = TaskConvert.ToBoundary(StartBoundary);
			if (!string.IsNullOrEmpty(_trigger.EndBoundary))
				_trigger.EndBoundary = TaskConvert.ToBoundary(EndBoundary);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				TaskConvert.Release(_trigger);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Wraps the raw trigger in the subclass matching its type; any other type becomes a plain
		/// Trigger.
		/// </summary>
		internal static Trigger Bind(ITrigger trigger)
		{
			switch (trigger.Type)
			{
				case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_DAILY:
					return new DailyTrigger((IDailyTrigger)trigger);
				case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_WEEKLY:
					return new WeeklyTrigger((IWeeklyTrigger)trigger);
				case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLY:
					return new MonthlyTrigger((IMonthlyTrigger)trigger);
				case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLYDOW:
					return new MonthlyDaysOfWeekTrigger((IMonthlyDOWTrigger)trigger);
				case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_TIME:
					return new TimeTrigger((ITimeTrigger)trigger);
				case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_REGISTRATION:
					return new RegistrationTrigger((IRegistrationTrigger)trigger);
				case _TASK_TRIGGER_TYPE2.TASK_TRIGGER_BOOT:
					return new BootTrigger((IBootTrigger)trigger);
				default:
					return new Trigger(trigger);
			}
		}
	}

	/// <summary>How often a task repeats after its trigger activates.</summary>
	public sealed class RepetitionPattern
	{
		private readonly IRepetitionPattern _pattern;

		internal RepetitionPattern(IRepetitionPattern pattern)
		{
			_pattern = pattern;
		}

		/// <summary>Gets or sets the time between runs; <see langword="null"/> when the task does not repeat.</summary>
		public TimeSpan? Interval
		{
			get { return TaskConvert.ToTimeSpan(_pattern.Interval); }
			set { _pattern.Interval = TaskConvert.ToDuration(value); }
		}
	}

	/// <summary>Represents a trigger that starts a task at a specific date and time.</summary>
	public sealed class TimeTrigger : Trigger
	{
		internal TimeTrigger(ITimeTrigger trigger)
			: base(trigger)
		{
		}
	}

	/// <summary>Represents a trigger that starts a task when it is registered or updated.</summary>
	public sealed class RegistrationTrigger : Trigger
	{
		internal RegistrationTrigger(IRegistrationTrigger trigger)
			: base(trigger)
		{
		}
	}
}
