using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>
	/// Represents a trigger that starts a task on specific days of specific months.
	/// </summary>
	public sealed class MonthlyDaysOfWeekTrigger : Trigger
	{
		private readonly IMonthlyDOWTrigger _trigger;

		internal MonthlyDaysOfWeekTrigger(IMonthlyDOWTrigger trigger)
			: base(trigger)
		{
			_trigger = trigger;
		}

		/// <summary>
		/// Gets or sets the days of the week the task is scheduled to run during.
		/// </summary>
		/// <value>
		/// The days of the week the task is scheduled to run during.
		/// </value>
		public DaysOfWeek DaysOfWeek
		{
			get { return (DaysOfWeek)_trigger.DaysOfWeek; }
			// The enumeration is narrowed to short for the COM property, so only flag values that
			// fit in 16 bits survive.
			set { _trigger.DaysOfWeek = (short)value; }
		}

		/// <summary>
		/// Gets or sets the months of the year the task is scheduled to run during.
		/// </summary>
		/// <value>
		/// The months of the year the task is scheduled to run during.
		/// </value>
		public MonthsOfYear MonthsOfYear
		{
			get { return (MonthsOfYear)_trigger.MonthsOfYear; }
			// The months flags are narrowed to short in the same way as the days of the week.
			set { _trigger.MonthsOfYear = (short)value; }
		}

		/// <summary>
		/// Gets a value that indicates if the task runs during the last week of the month.
		/// </summary>
		/// <value>
		/// If <c>true</c>, the task runs during the last week of the month.
		/// </value>
		public bool RunOnLastWeekOfMonth
		{
			// Read-only here, so this wrapper cannot change the last-week setting.
			get { return _trigger.RunOnLastWeekOfMonth; }
		}

		/// <summary>
		/// Gets or sets the weeks of the month the task is scheduled to run during.
		/// </summary>
		/// <value>
		/// The weeks of the month the task is scheduled to run during.
		/// </value>
		public WeeksOfMonth WeeksOfMonth
		{
			get { return (WeeksOfMonth)_trigger.WeeksOfMonth; }
			set { _trigger.WeeksOfMonth = (short)value; }
		}
	}
}
